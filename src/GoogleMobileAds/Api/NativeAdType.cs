namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the format of the native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom native ads are displayed with assets defined and rendered by the publisher.
        /// </summary>
        CustomTemplate = 0
    }
}
