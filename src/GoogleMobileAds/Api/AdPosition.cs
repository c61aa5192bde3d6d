namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the ad's position on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Explicit values 0 to 6 stay fixed even if members are reordered.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
    };
}
