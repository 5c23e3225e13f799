namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Screen edge a banner is anchored to.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The top of the screen.
        /// </summary>
        Top,
        /// <summary>
        /// The bottom of the screen.
        /// </summary>
        Bottom
    }
}
