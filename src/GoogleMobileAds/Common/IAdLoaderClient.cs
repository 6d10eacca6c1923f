/*
 * Contract for a platform ad loader: LoadAd takes a request, and the outcome arrives through one
 * of the two events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        #region Callbacks

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        #endregion

        void LoadAd(AdRequest request);
    }
}
