/*
 * Stores the player's XP and level in PlayerPrefs, mirrors them into static Constants fields, and
 * raises the level once XP reaches the amount that Constants.requiredXP gives for the current
 * level. Awake loads the stored values and seeds defaults. AddXP saves each gain, then
 * CheckForNextLevel promotes the player and refreshes the main menu display when that scene is
 * active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class XpLevelHandler : MonoBehaviour {

    public static XpLevelHandler Instance;

    private void Awake()
    {
        if (!Instance)
        {
            Instance = this;
            // Only the first instance becomes the persistent singleton. Later copies are not
            // destroyed and still run the loading below.
            DontDestroyOnLoad(this);
        }

        if(!PlayerPrefs.HasKey("Xp"))
        {
            PlayerPrefs.SetInt("Xp", 0);
        }

        if (!PlayerPrefs.HasKey("Level"))
        {
            PlayerPrefs.SetInt("Level", 1);
        }

        Constants.level = PlayerPrefs.GetInt("Level");
        Constants.xp = PlayerPrefs.GetInt("Xp");
        // requiredXP is indexed by level, so it needs an entry at every reachable level; a fresh
        // save reads requiredXP[1].
        Constants.xpRequiredForNextLevel = Constants.requiredXP[Constants.level];
    }

    void Start () {
		if(SceneManager.GetActiveScene().name.Equals("MainMenu"))
        {
            UpdateXpLevelUI();
        }
	}

    public void AddXP(int val)
    {
        Constants.xp += val;
        PlayerPrefs.SetInt("Xp", Constants.xp);
        CheckForNextLevel();
    }

    public void CheckForNextLevel()
    {
        // At most one level is gained per call, and XP resets to 0. With a requirement of 100 and
        // XP at 250, the level rises by one and the extra 150 is dropped.
        if(Constants.xp >= Constants.xpRequiredForNextLevel)
        {
            Constants.level++;
            Constants.xp = 0;
            Constants.xpRequiredForNextLevel = Constants.requiredXP[Constants.level];
            PlayerPrefs.SetInt("Level", Constants.level);
            PlayerPrefs.SetInt("Xp", Constants.xp);
        }

        if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
        {
            UpdateXpLevelUI();
        }
    }

    private void UpdateXpLevelUI()
    {
        // MainMenuHandler.Instance must already exist while MainMenu is active.
        MainMenuHandler.Instance.UpdateXpUI();
    }
}
