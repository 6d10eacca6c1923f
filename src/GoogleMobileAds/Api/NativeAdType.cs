namespace GoogleMobileAds.Api
{
    /// <summary>
    /// CustomTemplate is the only native ad format listed.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Creative Template Ads: A delightful design and user experience serving custom formats
        /// with standardized and approachable styling.
        /// </summary>
        CustomTemplate
    }
}
