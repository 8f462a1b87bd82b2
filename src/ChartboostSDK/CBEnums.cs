namespace ChartboostSDK
{
    /// <summary>
    /// Specifies the Chartboost click error types.
    /// </summary>
    public enum CBClickError
    {
        /// <summary>
        /// URL link parsing failed.
        /// </summary>
        UriInvalid,

        /// <summary>
        /// Could not find a valid app to open the URL.
        /// </summary>
        UriUnrecognized,

        /// <summary>
        /// There was a privacy error. It can happen when user is less than age limit and hit on an ad.
        /// </summary>
        AgeGateFailure,

        /// <summary>
        /// Other errors that aren't covered above.
        /// </summary>
        Internal
    };

    /// <summary>
    /// Specifies the types of level parameters.
    /// </summary>
    public enum CBLevelType
    {
        /// <summary>
        /// The user has reached a new level of character power
        /// </summary>
        CHARACTER_LEVEL = 3,

        /// <summary>
        /// The user has reached the next top achievement of the game
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,

        /// <summary>
        /// The user has reached a new area of the game
        /// </summary>
        CURRENT_AREA = 2,

        /// <summary>
        /// The user reached some other game defined progression sequence
        /// </summary>
        OTHER_SEQUENTIAL = 4,

        /// <summary>
        /// The user reached a non-linear achievement
        /// </summary>
        OTHER_NONSEQUENTIAL = 5
    };

    /// <summary>
    /// Specifies whether the user has consented to behavioral or non-behavioral advertising.
    /// </summary>
    public enum CBPIDataUseConsent
    {
        /// <summary>
        /// The user has not been asked whether they consent to behavioral or non-behavioral advertising.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// The user is not willing to share their personally identifiable information (PII) for category-enhanced content.
        /// </summary>
        NoBehavioral = 0,

        /// <summary>
        /// The user is willing to share their personally identifiable information (PII) for category-enhanced content.
        /// </summary>
        YesBehavioral = 1,
    }

    /// <summary>
    /// Specifies the Android status bar behavior options.
    /// For iOS this setting will be ignored.
    /// </summary>
    public enum CBStatusBarBehavior
    {
        /// <summary>
        /// Ignore the status bar settings from the Controller class (CBAndroid) and follow the app defaults.
        /// </summary>
        Ignore = 0,

        /// <summary>
        /// Respect the system software buttons behavior set in the CBAndroid class.
        /// </summary>
        RespectButtons = 1,

        /// <summary>
        /// Respect the system status bar behavior set in the CBAndroid class.
        /// </summary>
        Respect = 2
    }
}
