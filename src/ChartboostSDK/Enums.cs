namespace ChartboostSDK
{
    /// <summary>
    /// An Error indicating why your Callback involving URI's and Age Gates was unsuccessful
    /// </summary>
    public enum CBClickError {

        /// <summary>
        /// Error for when URI is invalid or unsupported
        /// </summary>
        UriInvalid,

        /// <summary>
        /// Error for when URI is valid, but not recognized
        /// i.e., http://www.someURIexample.com
        /// </summary>
        UriUnrecognized,

        /// <summary>
        /// Error for when an Age Gate failed to load
        /// </summary>
        AgeGateFailure,

        /// <summary>
        /// Error for unknown internal error
        /// </summary>
        Internal
    }

    /// <summary>
    /// App level structure.
    /// </summary>    
    [System.Serializable]
    public enum CBLevelType
    {
        /// <summary>
        /// Highest level reached
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,

        /// <summary>
        /// The name or number corresponding with the players current area
        /// </summary>
        CURRENT_AREA,

        /// <summary>
        /// Character's current level
        /// </summary>
        CHARACTER_LEVEL,

        /// <summary>
        /// Sequential numerical level progression
        /// </summary>
        OTHER_SEQUENTIAL,

        /// <summary>
        /// Level progression is unknown. Levels may not be strictly sequential
        /// </summary>
        OTHER_NONSEQUENTIAL
    }

    /// <summary>
    /// Settings flags that change how native status bar is treatedon iOS
    /// </summary>
    public enum CBStatusBarBehavior
    {
        /// <summary>
        /// The SDK ignores the native status bar state
        /// </summary>
        Ignore = 0,      
        
        /// <summary>
        /// The SDK hides/shows the status bar as necessary, but reveals the status bar
        /// when the user touches it
        ///  </summary>
        RespectButtons = 1,      
        
        /// <summary>
        /// The SDK hides/shows the status bar as necessary
        /// </summary>
        Respect = 2             
    }

    /// <summary>
    /// Enums for COPPA
    /// </summary>
    public enum CBPIDataUseConsent
    {
        /// <summary>
        /// Consent value not set. Default state. Behavior will be the same as that of NoBehavioral
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// no behavioral
        /// </summary>
        NoBehavioral = 0,

        /// <summary>
        /// yes behavioral
        /// </summary>
        YesBehavioral = 1,
    }
}
