namespace GoogleMobileAds.Api.Mediation.AppLovin
{
    using UnityEngine;

    using GoogleMobileAds.Mediation;
    using GoogleMobileAds.Common.Mediation.AppLovin;
    using GoogleMobileAds.Common;

    /// <summary>
    /// This class provides methods for initializing AppLovin settings.
    /// </summary>
    public class AppLovin
    {
        /// <summary>
        /// Fetched once by the static initializer and shared by every Initialize call. If the
        /// factory throws, each later use fails with TypeInitializationException.
        /// </summary>
        private static readonly IAppLovinClient client = GetAppLovinClient();

        public static void Initialize()
        {
            client.Initialize();
        }

        private static IAppLovinClient GetAppLovinClient()
        {
            // The platform is set to default here, we just need to fetch the API
            // to initialize AppLovin settings.
            return AppLovinClientFactory.AppLovinInstance();
        }
    }
}
