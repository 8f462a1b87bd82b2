using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily bonus popup. CheckDailyBonuns shows it, and shows the collect button when a gift is
/// due; collecting pays the reward of the current gift day (0..6).
/// </summary>
public class DailyBonusUiController : MonoBehaviour {

    public CheckDailyBonuns checkDailyBonus;
    // Coins for each of the 7 gift days.
    public int[] rewards;
    public GameObject collectButton;
    public Text rewardText;

    public void ActiveRewardImage()
    {
        collectButton.SetActive(true);
        rewardText.text = rewards[checkDailyBonus.CurrentGiftStatus()].ToString();
    }

    public void Collect()
    {
        checkDailyBonus.RewardCollected(rewards[checkDailyBonus.CurrentGiftStatus()]);
        collectButton.SetActive(false);
        Close();
    }

    public void Close()
    {
        gameObject.SetActive(false);
        MainMenuHandler.Instance.mainMenu.SetActive(true);
        MainMenuHandler.Instance.showcase.SetActive(true);
    }
}
