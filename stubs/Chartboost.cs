// Stand-in for the Chartboost SDK (an ad service, not rebuilt): each call prints what it did.
namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new("Default");
        readonly string name;
        CBLocation(string name) => this.name = name;
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) => Say("cacheInterstitial", location);
        public static void showInterstitial(CBLocation location) => Say("showInterstitial", location);
        public static void cacheMoreApps(CBLocation location) => Say("cacheMoreApps", location);
        public static void showMoreApps(CBLocation location) => Say("showMoreApps", location);
        /// <summary>
        /// Each call only prints a line, while the real SDK caches and shows ads.
        /// </summary>
        static void Say(string call, CBLocation location) => Console.WriteLine($"Chartboost: {call} {location}");
    }
}
