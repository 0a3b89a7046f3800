using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Abstract interface for a CustomNativeTemplateAd
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the identifier for the custom native ad.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets the image asset with a certain key.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns all available asset names
        /// </summary>
        /// <returns>A list containing all names of available image and text assets.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the text asset with a certain key.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// The action which should be performed when the ad is clicked.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression with Google Mobile Ads.
        /// </summary>
        void RecordImpression();
    }
}
