namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender options for use with <see cref="AdRequest.Gender"/>.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Used for ad requests that don't specify a gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Gender male option to be set on an ad request.
        /// </summary>
        Male,

        /// <summary>
        /// Gender female option to be set on an ad request.
        /// </summary>
        Female,
    };
}
