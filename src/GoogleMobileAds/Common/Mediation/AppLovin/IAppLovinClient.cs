namespace GoogleMobileAds.Common.Mediation.AppLovin
{
    using GoogleMobileAds.Api.Mediation.AppLovin;

    /// <summary>
    /// Platform side of the AppLovin mediation setup; Initialize is the only operation it exposes.
    /// </summary>
    public interface IAppLovinClient
    {
        /// <summary>
        /// Initializes the AppLovin.
        /// </summary>
        void Initialize();
    }
}
