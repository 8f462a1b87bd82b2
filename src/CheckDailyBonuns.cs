using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Decides on launch whether to show the daily bonus popup: on first launch, or when more than 24
/// hours have passed since the stored "LoginDayTime".
/// </summary>
public class CheckDailyBonuns : MonoBehaviour 
{
    public GameObject DailyBonus;  // assign pop up screen from editor

    DailyBonusUiController refDailyBonusUIController;

    void Start () 
    {
        DateTime currentDate = DateTime.Now;

        // "HasLogin" is only written by RewardCollected, so the popup keeps appearing on every
        // launch until a reward is actually collected.
        if(!PlayerPrefs.HasKey("HasLogin"))
        {  // only if app launch first and user has not login first time  
            print("user has login first time");

            PlayerPrefs.SetString("LoginDayTime",currentDate.ToString(CultureInfo.InvariantCulture)); // set current time

            print("use is login first time . give reward");

            // these functions show the daily bonus popup and reward button after 1 second
            Invoke("ShowDailyBonusPopUp",1);
            Invoke("ShowRewardButton",1);

            // hide the main menu and showcase while the daily bonus is shown
            MainMenuHandler.Instance.mainMenu.SetActive(false);
            MainMenuHandler.Instance.showcase.SetActive(false);
            
           
        }
        else if(PlayerPrefs.HasKey("HasLogin"))
        {  // only if user has been already login previously
            print("pprevious time is :  "+Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime"), CultureInfo.InvariantCulture));
            // The stored time is written and parsed back in the invariant culture, so a change of
            // the device's language or region between launches still reads it.
            TimeSpan span = currentDate - Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime"), CultureInfo.InvariantCulture); 
            print("time difference is : "+span.Hours+" dfsd"+span.TotalHours+"days : "+span.TotalDays);

            // TotalDays > 1 already implies TotalHours > 24, so in practice the hours check alone
            // decides. For example, 25 hours gives 25 > 24 and the popup is shown.
            if(span.TotalHours > 24 || span.TotalDays > 1)
            {
                print("it is login after 24 hours");

                // these functions show the daily bonus popup and reward button after 1 second
                Invoke("ShowDailyBonusPopUp",1);
                Invoke("ShowRewardButton",1);

                // hide the main menu and showcase while the daily bonus is shown
                MainMenuHandler.Instance.mainMenu.SetActive(false);
                MainMenuHandler.Instance.showcase.SetActive(false);
            }

        }

    }

   
    /// <summary>
    /// Awake runs before Start, so the controller reference is already set by the time the Invoke
    /// callbacks fire.
    /// </summary>
    void Awake()
    {
        refDailyBonusUIController = DailyBonus.GetComponent<DailyBonusUiController>();
    }

    public void ShowDailyBonusPopUp()
    {
        DailyBonus.SetActive(true);
    }

    public void ShowRewardButton()
    {
        if(refDailyBonusUIController != null)
            refDailyBonusUIController.ActiveRewardImage();

    }

    public int CurrentGiftStatus()
    {
        int currentGift = PlayerPrefs.GetInt("CurrentGiftCollected",0);
        print("current gift status is : "+currentGift);
        return currentGift;
    }

    /// <summary>
    /// Adds the reward to "TotalCash", moves the gift counter forward and restarts the 24-hour
    /// window.
    /// </summary>
    public void RewardCollected(int reward)
    {
        PlayerPrefs.SetInt("HasLogin",0);

        int currentGift = PlayerPrefs.GetInt("CurrentGiftCollected",0);
        PlayerPrefs.SetInt("CurrentGiftCollected",currentGift+1);

        int cash = PlayerPrefs.GetInt("TotalCash",0); // get total cash
         print("cash before addition is : "+cash);
        cash =cash+ reward; // add wallet amount
        PlayerPrefs.SetInt("TotalCash", cash); // set cash
        cash = PlayerPrefs.GetInt("TotalCash",0); // get total cash
        print("current after addition is : "+cash);

        // currentGift holds the value from before the increment. When it was 6, the stored counter
        // has just become 7 and is reset to 0, so the gift index cycles through 0..6.
        if(currentGift >= 6)
            PlayerPrefs.SetInt("CurrentGiftCollected",0);
        ResetTime();

        MainMenuHandler.Instance.UpdateCoins();
    }

    public void ResetTime()
    {
       DateTime currentDate = DateTime.Now;
       PlayerPrefs.SetString("LoginDayTime",currentDate.ToString(CultureInfo.InvariantCulture));
    }
}
