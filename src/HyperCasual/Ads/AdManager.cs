/*
 * Ad access held in a settings asset: Init starts AppLovin once, and the show methods hand their
 * callbacks to MobileAds. SettingsObject.Instance calls Init because the class is IInitializable.
 */
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.AppLovin;

namespace HyperCasual.Ads
{
    /// <summary>
    /// 広告の表示を管理するクラス
    /// </summary>
    public class AdManager : SettingsObject<AdManager>, IInitializable
    {
        public void Init()
        {
            if (IsInitialized)
            {
                return;
            }
            // Set before initializing, so any later call returns at once.
            IsInitialized = true;
            AppLovin.Initialize();
        }

        public void ShowInterstitial(Action onClosed, Action<string> onError)
        {
            MobileAds.ShowInterstitial(onClosed, onError);
        }

        /// <summary>
        /// percent の確率でインタースティシャルを表示します 表示しない時は onError に伝えます
        /// </summary>
        public void ShowInterstitialByPercent(float percent, Action onClosed, Action<string> onError)
        {
            // Random.Range gives 0 to 100, so percent 30 shows about three times in ten, and 0 or
            // less never shows.
            if (UnityEngine.Random.Range(0f, 100f) < percent)
            {
                ShowInterstitial(onClosed, onError);
            }
            else
            {
                onError?.Invoke("not shown this time");
            }
        }

        public void ShowRewardBasedVideo(Action<Reward> onRewarded, Action<string> onError)
        {
            MobileAds.ShowRewardedVideo(onRewarded, onError);
        }
    }
}
