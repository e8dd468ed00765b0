using UnityEngine;

namespace GoogleMobileAds.Common
{
    // This interface gets the Ad events for both banner and interstitial ads.

    internal interface IAdListener
    {
        // Raised when an ad is loaded.
        void FireAdLoaded ();

        // Raised when an ad fails to load.
        void FireAdFailedToLoad (string message);

        // The following are Android specific events for an ad.
        // Raised when an ad opens an overlay that covers the screen.
        void FireAdOpened ();

        // Raised when an ad overlay is closed.
        void FireAdClosing ();

        // Raised when an ad is closed.
        void FireAdClosed ();

        // Raised when an ad is triggers an application exit.
        void FireAdLeftApplication ();
    }
}
