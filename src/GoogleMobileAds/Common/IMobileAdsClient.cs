namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface is required by the MobileAds class. It centralizes global functionality related
    /// to ad targeting attributes.
    /// </summary>
    public interface IMobileAdsClient
    {
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        /// <summary>
        /// Muting is a separate call from volume, which takes a float.
        /// </summary>
        void SetApplicationMuted(bool muted);
    }
}
