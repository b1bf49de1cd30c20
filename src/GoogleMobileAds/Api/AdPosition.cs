namespace GoogleMobileAds.Api
{
    // The position of an ad in publisher defined coordinates.
    public enum AdPosition
    {
        /// <summary>
        /// No explicit values, so Top is 0, Bottom 1, and later members count up in order.
        /// </summary>
        Top,
        Bottom,
        // Positioned in the top left corner of the screen.
        TopLeft,
        // Positioned in the top right corner of the screen.
        TopRight,
        // Positioned in the bottom left corner of the screen.
        BottomLeft,
        // Positioned in the bottom right corner of the screen.
        BottomRight,
        // Positioned in the center of the screen.
        Center
    }
}
