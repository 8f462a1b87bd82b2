/*
 * Holds references to the menu screens and header widgets, exposes itself as a static Instance for
 * the other menu scripts, and on Awake seeds first-launch PlayerPrefs, loads the cash total and
 * picks the first screen depending on whether a player name is stored. It also grants coins from
 * rewarded videos and runs the unlock-all purchase through AdsManager events, each handler
 * unsubscribing itself after one result. PlayerPrefs "TotalCash" is the stored coin total, and
 * UpdateCoins redraws the header from it. OnBackButton checks the open screens in a fixed order
 * and steps back one level.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuHandler : MonoBehaviour {

    public static MainMenuHandler Instance;

    [Header("Screens References")]
    public GameObject mainMenu;
    public GameObject characterSelection;
    public GameObject mapSelection;
    public GameObject exitScreen;
    public GameObject settings;
    public GameObject loading;
    public GameObject store;
    public GameObject userNamePopup;
    public GameObject dailyBonus;
    public GameObject header;
    public GameObject showcase;
    public GameObject removeAdsButton;
    public GameObject unlockAllButton;

    [Header("Header References")]
    [Space(10)]
    public Text coinsText;
    public Text levelText;
    public Image xpFillBar;
    public Text userName;

    [Header("Sounds References")]
    public Sprite soundsOn;
    public Sprite soundsOff;
    public Image soundsButton;

    bool isSoundOn = true;
    
    private void Awake()
    {
        // Only the first instance assigns itself; a later one leaves Instance unchanged but still
        // runs the rest of Awake.
        if (!Instance)
        {
            Instance = this;
        }

        Constants.playerIndex = 0;
        Constants.mapIndex = 0;

        // "FirstTime" marks that defaults were written; character 0 and map 0 are stored as
        // unlocked so a new player starts with one of each.
        if(!PlayerPrefs.HasKey("FirstTime"))
        {
            InitializeSettings();
        }

        if (!PlayerPrefs.HasKey("TotalCash"))
        {
            PlayerPrefs.SetInt("TotalCash", 0);
        }
        Constants.currentCash = PlayerPrefs.GetInt("TotalCash", 0);
        UpdateCoins();

        // Without a stored name the name popup comes first; UserNameOK later hides it and opens
        // the daily bonus screen.
        if (!PlayerPrefs.HasKey("PlayerName"))
        {
            userNamePopup.SetActive(true);
            mainMenu.SetActive(false);
        }
        else
        {
            mainMenu.SetActive(true);
        }

        UpdateUserName();

        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            removeAdsButton.SetActive(false);
        }

        

        if (PlayerPrefs.GetString("UnlockAll").Equals("true"))
        {
            unlockAllButton.SetActive(false);
        }
    }

    public void UpdateXpUI()
    {
        levelText.text = "LVL\t\t" + Constants.level.ToString() + "/10";
        // The cast to float makes the division a fraction, e.g. 30 xp of 120 required gives 0.25,
        // where integer division would give 0.
        xpFillBar.fillAmount = (float)Constants.xp / Constants.xpRequiredForNextLevel;

    }

    public void UserNameOK()
    {
        userNamePopup.SetActive(false);
        UpdateUserName();
        dailyBonus.SetActive(true);
    }

    public void UpdateUserName()
    {
        userName.text = PlayerPrefs.GetString("PlayerName");
    }
    void InitializeSettings()
    {
        PlayerPrefs.SetString("FirstTime", "true");
        PlayerPrefs.SetString("Character"+0, "true");
        PlayerPrefs.SetString("Map"+0, "true");
    }

    public void RewardAdFunction()
    {
        if (AdsManager.Instance && AdsManager.Instance.HasRewardedVideo())
        {
            // Subscribed only when a video is available; the callback unsubscribes itself, so one
            // press handles one result.
            AdsManager.Instance.OnRewardedVideoCallBack += Instance_OnRewardedVideoCallBack;
            AdsManager.Instance.ShowRewardedVideo(RewardType.Coins,100);
        }
    }

    private void Instance_OnRewardedVideoCallBack(RewardVideoResults _result, RewardType _rewardType, int _valueOfReward)
    {
        if (_result == RewardVideoResults.Completed && _rewardType == RewardType.Coins)
        {
            // Adds the reward value (100, as requested in RewardAdFunction) to the stored total,
            // then redraws the header.
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + _valueOfReward);
            UpdateCoins();
        }
        AdsManager.Instance.OnRewardedVideoCallBack -= Instance_OnRewardedVideoCallBack;
    }

    public void UnlockAll()
    {
        
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased;
            AdsManager.Instance.PurchaseProduct("unlock_all");
        }
       
    }

    private void Instance_OnItemPurchased(bool _result, string _productID)
    {
        if (_result && _productID == "unlock_all")
        {
            // The unlock-all purchase also sets the ad-removal flag, so Awake hides both buttons
            // on later launches.
            PlayerPrefs.SetString("RemoveAds", "true");
            PlayerPrefs.SetString("UnlockAll", "true");
            characterSelection.GetComponent<CharacterSelection>().UnlockAll();
        }
        AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased;
    }

    public void UpdateCoins()
    {
        print("current coins " + Constants.currentCash);
        // The label reads PlayerPrefs directly; Constants.currentCash is only printed.
        coinsText.text = PlayerPrefs.GetInt("TotalCash", 0).ToString();
    }

    public void OnExitButton(string name)
    {
        switch(name)
        {
            case "Yes":
                Application.Quit();
                break;
            case "No":
                exitScreen.SetActive(false);
                mainMenu.SetActive(true);
                showcase.SetActive(true);
                break;
            default:
                break;
        }
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.identifier);
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("https://www.gamestudio.example/privacy-policy/");
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("More Games");
        }
    }

    public void OnBackButton()
    {
        // Only the first active screen in this order is handled; from mapSelection it returns to
        // characterSelection rather than the main menu.
        if(mainMenu.activeSelf)
        {
            exitScreen.SetActive(true);
            mainMenu.SetActive(false);
            showcase.SetActive(false);
            if (AdsManager.Instance)
            {
                AdsManager.Instance.OnExitScreen();
                AdsManager.Instance.SetEvent("Exit Screen");
            }
        }
        else if(characterSelection.activeSelf)
        {
            characterSelection.SetActive(false);
            mainMenu.SetActive(true);
            showcase.SetActive(true);
        }
        else if(mapSelection.activeSelf)
        {
            mapSelection.SetActive(false);
            characterSelection.SetActive(true);
        }
        else if(settings.activeSelf)
        {
            settings.SetActive(false);
            mainMenu.SetActive(true);
            showcase.SetActive(true);
        }
        else if(store.activeSelf)
        {
            store.SetActive(false);
            mainMenu.SetActive(true);
            showcase.SetActive(true);
        }
        else if(exitScreen.activeSelf)
        {
            exitScreen.SetActive(false);
            mainMenu.SetActive(true);
            showcase.SetActive(true);
        }
    }

    public void OnSettingsBack()
    {
        showcase.SetActive(true);
        mainMenu.SetActive(true);
        settings.SetActive(false);
    }

    public void SetSounds()
    {
        // Muting sets the global AudioListener volume; isSoundOn starts true on each load and is
        // not stored.
        if(isSoundOn)
        {
            isSoundOn = false;
            soundsButton.sprite = soundsOff;
            AudioListener.volume = 0;
        }
        else
        {
            isSoundOn = true;
            soundsButton.sprite = soundsOn;
            AudioListener.volume = 1;
        }
    }
}
