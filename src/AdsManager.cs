using System;
using UnityEngine;
using Services;

/// <summary>
/// The one door to the ad network, the store and analytics, kept across scenes. Each AdsPlacement
/// hook shows an interstitial unless ads were removed by a purchase.
/// </summary>
public class AdsManager : MonoBehaviour, AdsPlacement {

    public static AdsManager Instance;

    public event Action<bool, string> OnItemPurchased;
    public event Action<RewardVideoResults, RewardType, int> OnRewardedVideoCallBack;

    private void Awake()
    {
        // The menu scene holds a copy each time it loads; only the first one stays.
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SetEvent(string name)
    {
        Analytics.LogEvent(name);
    }

    public void PurchaseProduct(string productID)
    {
        Store.Purchase(productID, (result, id) => OnItemPurchased?.Invoke(result, id));
    }

    public bool HasRewardedVideo()
    {
        return AdNetwork.IsRewardedVideoReady();
    }

    public void ShowRewardedVideo(RewardType rewardType, int valueOfReward)
    {
        AdNetwork.ShowRewardedVideo(result => OnRewardedVideoCallBack?.Invoke(result, rewardType, valueOfReward));
    }

    private void ShowInterstitial()
    {
        if (!PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            AdNetwork.ShowInterstitial();
        }
    }

    public void OnLoading() { ShowInterstitial(); }
    public void OnHomeButton() { ShowInterstitial(); }
    public void OnNextButton() { ShowInterstitial(); }
    public void OnReplayButton() { ShowInterstitial(); }
    public void OnGamePause() { ShowInterstitial(); }
    public void OnGameFail() { ShowInterstitial(); }
    public void OnGameComplete() { ShowInterstitial(); }
    public void OnMoreGames() { ShowInterstitial(); }
    public void OnExitScreen() { ShowInterstitial(); }
    public void OnSettingsScreen() { ShowInterstitial(); }
}
