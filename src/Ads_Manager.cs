using GoogleMobileAds.Api;

/// <summary>
/// AdMob interstitials: one is requested as a scene starts and shown on some taps.
/// </summary>
public static class Ads_Manager
{
    static InterstitialAd interstitial;

    public static void ADMOB_INT_REQUEST()
    {
        // Google's published test id for Android interstitials.
        interstitial = new InterstitialAd("ca-app-pub-3940256099942544/1033173712");
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public static void ShowInterstitial()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
