// Stand-in for the rest of the Google Mobile Ads plug-in: the two types that src/GoogleMobileAds names.
// Nothing calls a member of them, and the game shows no ad.
namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest { }
}
