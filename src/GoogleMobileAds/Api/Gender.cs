namespace GoogleMobileAds.Api
{
    // Defines constants for different scenarios where an ad request can be made.
    public enum Gender
    {
        // Gender is not specified.
        Unknown,

        // Ad is targeted towards males.
        Male,

        // Ad is targeted towards females.
        Female
    };
}
