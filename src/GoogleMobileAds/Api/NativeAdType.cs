namespace GoogleMobileAds.Api
{
    // Represents different types of native ads.
    public enum NativeAdType
    {
        // An ad template that's configured in the AdMob UI.
        CustomTemplate
    };
}
