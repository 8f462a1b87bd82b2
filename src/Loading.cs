using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits on the loading screen, which is shown while the next scene loads.
/// </summary>
public class Loading : MonoBehaviour {

    public void LoadScene(string name)
    {
        SceneManager.LoadScene(name);
    }
}
