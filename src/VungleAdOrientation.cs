/// <summary>
/// AdOrientation indicates the preferred orientation to display ads.
/// </summary>
public enum VungleAdOrientation
{
    /// <summary>
    /// Select this if you want the ad to auto-rotate based on device orientation
    /// (will be in landscape mode for tablets).
    /// The ad will always match the app's orientation.
    /// </summary>
    AutoRotate,

    /// <summary>
    /// Select this if you want the ad to always match the video's orientation.
    /// </summary>
    MatchVideo
}
