namespace GoogleMobileAds.Api
{
    // The screen position for ads displayed in a BannerView.

    public enum AdPosition
    {
        // Ad position is at the top of the screen.
        Top,

        // Ad position is at the bottom of the screen.
        Bottom
    }
}
