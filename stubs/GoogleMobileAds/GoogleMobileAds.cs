// Stand-in for the Google Mobile Ads SDK and its AppLovin mediation adapter: no ad network is reached.
// MobileAds shows each ad at once and answers closed or rewarded, or, while NoFill is on, with an error.
using System;
using GoogleMobileAds.Common.Mediation.AppLovin;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class CustomNativeTemplateAd { }

    public static class MobileAds
    {
        public static bool NoFill;

        public static void ShowInterstitial(Action onClosed, Action<string> onError)
        {
            if (Unfilled(onError)) return;
            Debug.Log("Ads: interstitial shown");
            onClosed?.Invoke();
        }

        public static void ShowRewardedVideo(Action<Reward> onRewarded, Action<string> onError)
        {
            if (Unfilled(onError)) return;
            Debug.Log("Ads: rewarded video shown");
            onRewarded?.Invoke(new Reward { Type = "continue", Amount = 1 });
        }

        private static bool Unfilled(Action<string> onError)
        {
            if (NoFill) onError?.Invoke("no fill");
            return NoFill;
        }
    }
}

namespace GoogleMobileAds.Mediation
{
    public static class AppLovinClientFactory
    {
        public static IAppLovinClient AppLovinInstance() => new AppLovinClient();

        private class AppLovinClient : IAppLovinClient
        {
            public void Initialize() => Debug.Log("AppLovin: initialized");
        }
    }
}
