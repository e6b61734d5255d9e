using GoogleMobileAds.Common;


namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The types of native ads.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Template ad unit defined by the publisher.
        /// </summary>
        CustomTemplate
    }
}
