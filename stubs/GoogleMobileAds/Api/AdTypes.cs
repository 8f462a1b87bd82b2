// Stand-in for the ad SDK's types that the ad SDK interfaces in src/ name. Nothing calls any
// member, so they have none.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
