using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The results screen. UIManager fills the texts when the game ends.
/// </summary>
public class GameComplete : MonoBehaviour {

    public Text killsText;
    public Text assistsText;
    public Text rankText;
}
