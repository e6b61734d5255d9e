/*
 * Declares the client contracts behind ad loading: a loader takes an AdRequest and reports failure
 * or a loaded custom native template ad through events, and a template client exposes that ad's
 * text, image bytes and asset names and records clicks and impressions.
 */
using System;
using System.Collections.Generic;

using GoogleMobileAds.Api;
using UnityEngine;


namespace GoogleMobileAds.Common
{
    /// <summary>
    /// IAdLoaderClient.
    /// </summary>
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }

    /// <summary>
    /// ICustomNativeTemplateClient.
    /// </summary>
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
