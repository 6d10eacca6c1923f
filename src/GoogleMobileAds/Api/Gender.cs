namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the possible gender options.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender is unknown. This is the default value.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Gender is male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Gender is female.
        /// </summary>
        Female = 2
    }
}
