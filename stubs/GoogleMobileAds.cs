// Stand-in for AdMob's GoogleMobileAds.Api (an ad service, not rebuilt): an interstitial that,
// once loaded, shows once and prints what it did.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("AdMob: LoadAd " + adUnitId);
        }
        public bool IsLoaded() => loaded;
        public void Show()
        {
            loaded = false;
            Console.WriteLine("AdMob: Show " + adUnitId);
        }
    }
}
