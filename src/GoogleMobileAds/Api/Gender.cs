namespace GoogleMobileAds.Api
{
    // The gender of a user.
    public enum Gender
    {
        /// <summary>
        /// Explicit values fix each gender's number. Unknown is 0, the enum's default.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
