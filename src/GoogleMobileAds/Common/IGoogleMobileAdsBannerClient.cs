using System;
using System.Linq;

using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for a single banner ad view. It is driven through create, load, show, hide
    /// and destroy.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner ad with the specified publisher code, ad size, and ad position.
        void CreateBannerView(String adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad with the specified ad request settings.
        void LoadAd(AdRequest request);

        // Displays an ad.
        void ShowBannerView();

        // Hides an ad without actually removing it.
        void HideBannerView();

        // Removes an ad from view and frees up resources associated with it.
        void DestroyBannerView();
    }
}
