/*
 * Counts kills and assists for one player or AI, and for each adds XP through XpLevelHandler when
 * present and coins to the stored total: 10 XP and 50 coins per kill, 5 XP and 20 coins per
 * assist.
 */
using UnityEngine;

public class PlayerStatsHandler : MonoBehaviour {

    public string playerName;

    public int kills;
    public int assists;

    public bool isPlayer;

    private void Awake()
    {
        // Only the human player takes the stored name; for others the Inspector value stays.
        if(isPlayer)
            playerName = PlayerPrefs.GetString("PlayerName");

        kills = 0;
        assists = 0;
    }

    public void UpdateKills()
    {

        if(XpLevelHandler.Instance)
        {
            XpLevelHandler.Instance.AddXP(10);
        }
       
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 50);
        Constants.currentCash = PlayerPrefs.GetInt("TotalCash");

        kills++;
    }

    public void UpdateAssists()
    {
        if (XpLevelHandler.Instance)
        {
            XpLevelHandler.Instance.AddXP(5);
        }

        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 20);
        Constants.currentCash = PlayerPrefs.GetInt("TotalCash");

        assists++;

    }




}
