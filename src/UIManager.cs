/*
 * Turns in-game UI button names into pause, resume, restart and menu actions, adds kill-feed
 * entries, updates the start countdown and fills the end-of-match results screen. OnButton freezes
 * or restores time through Time.timeScale. For scene changes it shows the loading screen before
 * calling its LoadScene. When an AdsManager instance exists, each action except Resume also fires
 * the pause ad placement and records an event name. GameComplete freezes time, shows the results
 * panel, then reads the player's kills, assists and death state through GameController.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    [Header("Screens References")]
    public GameComplete gameComplete;
    public GameObject rankings;
    public GameObject pauseMenu;
    public GameObject loading;
    [Space(10)]
    [Header("Gameplay References")]
    public Text gameStartCountdown;
    public GameObject countdown;
    public Transform killInfoParent;
    public GameObject killInforPrefab;
    public GameObject pickupPopup;
    public Text popupHealthText;
    public Text popupSizeText;

    [Space(10)]
    [Header("Player Specific References")]
    public Image sizeBar;
    public Text killsText;
    public Text sizeValText;

    /// <summary>
    /// The name must match a case label exactly, including capitals; any other string falls to the
    /// default case and does nothing.
    /// </summary>
    public void OnButton(string name)
    {
        switch(name)
        {
            case "Pause":
                    // A time scale of 0 halts time-scaled updates while the pause menu is open;
                    // Resume sets it back to 1.
                    Time.timeScale = 0;
                    pauseMenu.SetActive(true);

                    // Performing ad opertaion
                    if (AdsManager.Instance)
                    {
                        AdsManager.Instance.OnGamePause();
                        AdsManager.Instance.SetEvent("Pause Screen");
                    }
                break;
            case "Resume":
                    Time.timeScale = 1;
                    pauseMenu.SetActive(false);
                break;
            case "Restart":
                    // Time.timeScale carries over between scene loads, so it is reset to 1 first;
                    // otherwise a restart from a paused or completed match would open frozen.
                    Time.timeScale = 1;
                    loading.SetActive(true);
                    loading.GetComponent<Loading>().LoadScene("Gameplay");

                    // Performing ad opertaion
                    if (AdsManager.Instance)
                    {
                        // Restart, Menu and Next all use the OnGamePause placement; only the event
                        // name passed to SetEvent tells them apart.
                        AdsManager.Instance.OnGamePause();
                        AdsManager.Instance.SetEvent("Restart");
                    }

                break;
            case "Menu":
                    Time.timeScale = 1;
                    loading.SetActive(true);
                    loading.GetComponent<Loading>().LoadScene("MainMenu");

                    // Performing ad opertaion
                    if (AdsManager.Instance)
                    {
                        AdsManager.Instance.OnGamePause();
                        AdsManager.Instance.SetEvent("Home Button");
                    }

                break;
            // Next loads MainMenu, just as Menu does; the two cases differ only in the event name
            // sent to AdsManager.
            case "Next":
                    Time.timeScale = 1;
                    loading.SetActive(true);
                    loading.GetComponent<Loading>().LoadScene("MainMenu");

                    // Performing ad opertaion
                    if (AdsManager.Instance)
                    {
                        AdsManager.Instance.OnGamePause();
                        AdsManager.Instance.SetEvent("Next Button");
                    }
                break;
            default:break;
        }
    }

    public void SetKillInfo(string killedBy, string assistedBy, string killedPlayer, bool isAssisted = false)
    {
        // Each call creates a new entry parented under killInfoParent and hands all four values to
        // its KillInfo component.
        GameObject newKillInfo = Instantiate(killInforPrefab, killInfoParent);
        newKillInfo.GetComponent<KillInfo>().SetInformation(killedBy, assistedBy, killedPlayer, isAssisted);
    }

    public void UpdateStartCountdown(string val)
    {
        gameStartCountdown.text = val;
    }

    public void GameComplete()
    {
        // Time stays frozen after this until an OnButton case sets the time scale back to 1.
        Time.timeScale = 0;
        gameComplete.gameObject.SetActive(true);
        FillGameResultsData();
    }

    private void FillGameResultsData()
    {
        // GameController.Instance.player must carry PlayerStatsHandler and Health components; if
        // either is missing, these lookups throw.
        gameComplete.killsText.text = GameController.Instance.player.GetComponent<PlayerStatsHandler>().kills.ToString();
        gameComplete.assistsText.text = GameController.Instance.player.GetComponent<PlayerStatsHandler>().assists.ToString();

        int rank = 0;

        // A surviving player is ranked first; a dead player ranks one below the players still
        // active. For example, with Constants.activePlayers at 4, a dead player is shown as "#5".
        if (GameController.Instance.player.GetComponent<Health>().dead == false)
        {
            rank = 1;
        }
        else
        {
            rank = Constants.activePlayers + 1;
        }

        
        gameComplete.rankText.text = "#" + rank.ToString();
    }
}
