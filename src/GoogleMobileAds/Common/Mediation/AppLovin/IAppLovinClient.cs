namespace GoogleMobileAds.Common.Mediation.AppLovin
{
    /// <summary>
    /// AppLovin network extras client interface.
    /// </summary>
    public interface IAppLovinClient
    {
        /// <summary>
        /// Initializes the AppLovin SDK.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Set whether or not the publisher has user consent for AppLovin SDK.
        /// </summary>
        /// <param name="hasUserConsent"></param>
        void SetHasUserConsent(bool hasUserConsent);

        /// <summary>
        /// Set whether or not the publisher has marked the user as age-restricted for AppLovin SDK.
        /// </summary>
        /// <param name="isAgeRestrictedUser"></param>
        void SetIsAgeRestrictedUser(bool isAgeRestrictedUser);
    }
}
