using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This interface is used to get data from CustomNativeTemplateAds and check on
    // certain aspects, such as its AdLoader or what assets it has. The native specific
    // ad object will have a reference to a ICustomNativeTemplateClient object that
    // it is calling to simulate object oriented composition.
    //
    // Ideally, this would be named ICustomNativeTemplateAdUnit, but to maintain
    // naming consistency it is named ICustomNativeTemplateClient
    //
    // see: IBannerClient, IInterstitialClient,  INativeExpressAdClient
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Assets are looked up by name; GetAvailableAssetNames lists the keys accepted by
        /// GetImageByteArray and GetText.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        /// <summary>
        /// Click and impression calls report user activity on this ad back to the ad platform.
        /// </summary>
        void PerformClick(string assetName);

        void RecordImpression();
    }
}
