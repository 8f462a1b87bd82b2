/*
 * Lets the player choose a map by index, showing a tick on the chosen entry, then stores the index
 * in Constants.mapIndex and starts loading the Gameplay scene through the Loading screen.
 */
using UnityEngine;

public class MapSelection : MonoBehaviour {

    int selectedMap;
    public GameObject[] ticks;

    private void Awake()
    {
        Constants.mapIndex = 0;
    }

    private void OnEnable()
    {
        ShowMap();

        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Map Selection Screen");
        }

    }

    void ShowMap()
    {
        for(int i=0;i<ticks.Length;i++)
        {
            ticks[i].SetActive(false);
        }

        // selectedMap must be a valid index into ticks; it starts at 0, and OnMapClick stores the
        // button's index unchecked.
        ticks[selectedMap].SetActive(true);
    }

    public void OnMapClick(int index)
    {
        selectedMap = index;
        ShowMap();
    }

    public void OnSelect()
    {
        Constants.mapIndex = selectedMap;
        MainMenuHandler.Instance.loading.SetActive(true);
        MainMenuHandler.Instance.header.SetActive(false);
        MainMenuHandler.Instance.loading.GetComponent<Loading>().LoadScene("Gameplay");

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnLoading();
            AdsManager.Instance.SetEvent("Going to Gameplay");
        }

        gameObject.SetActive(false);
    }
}
