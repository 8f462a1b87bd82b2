// Stand-in for the ad network: it cannot be reached here, so an interstitial is a printed line and
// a rewarded video always plays through to the end.
using System;
using UnityEngine;

namespace Services
{
    public static class AdNetwork
    {
        public static bool IsRewardedVideoReady()
        {
            return true;
        }

        public static void ShowInterstitial()
        {
            Debug.Log("Ad: interstitial");
        }

        public static void ShowRewardedVideo(Action<RewardVideoResults> onFinished)
        {
            Debug.Log("Ad: rewarded video");
            onFinished(RewardVideoResults.Completed);
        }
    }
}
