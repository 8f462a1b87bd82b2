/*
 * Exposes a loaded custom native template ad: its template id, image bytes and text by asset name,
 * asset listing, click and impression recording.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Defines a NativeAd client interface.
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}
