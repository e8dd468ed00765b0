using System;
using System.Linq;

using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for a single interstitial ad. IsLoaded lets callers check that it is ready
    /// before ShowInterstitial.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Initializes the interstitial ad with a publisher code.
        void CreateInterstitialAd(String adUnitId);

        // Loads an ad with the specified ad request settings.
        void LoadAd(AdRequest request);

        // Checks to see if the ad is loaded.
        bool IsLoaded();

        // Displays the ad immediately.
        void ShowInterstitial();

        // Removes the ad from view and frees up resources associated with it.
        void DestroyInterstitial();
    }
}
