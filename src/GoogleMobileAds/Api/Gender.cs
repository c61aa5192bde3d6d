namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the declared gender of the user for the purpose of targeting ads. Set this value
    /// when making an ad request via AdRequest.gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Sets gender to unknown for the purpose of targeting ads.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Sets gender to male for the purposes of targeting ads.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Sets gender to female for the purpose of targeting ads.
        /// </summary>
        Female = 2,
    }
}
