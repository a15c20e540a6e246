// Stand-in for the Chartboost SDK (not its code). No ad server is reached: a cache request makes
// the ad ready at once and fires didCache…; a show asks shouldDisplay…, obeys it, consumes the ad
// and fires didDisplay…. The other events are the SDK's, attached by the game and never fired here.
using System;
using UnityEngine.Advertisements;

namespace ChartboostSDK
{
    /// <summary>
    /// Only two named locations exist here. The SDK's CBLocation has many more, such as Default and
    /// MainMenu, and can also make one from any name.
    /// </summary>
    public sealed class CBLocation
    {
        private readonly string name;
        private CBLocation(string name) => this.name = name;

        public static readonly CBLocation LevelComplete = new CBLocation("Level Complete");
        public static readonly CBLocation GameScreen = new CBLocation("Game Screen");

        public override string ToString() => name;
    }

    public enum CBImpressionError { Internal, NoAdFound }

    public static class Chartboost
    {
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToLoadMoreApps,
            didFailToLoadRewardedVideo, didFailToLoadInPlay;
        public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial,
            didCacheInterstitial, didDisplayInterstitial;
        public static event Action<CBLocation> didDismissMoreApps, didCloseMoreApps, didClickMoreApps,
            didCacheMoreApps, didDisplayMoreApps;
        public static event Action<CBLocation> didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo,
            didCacheRewardedVideo, didDisplayRewardedVideo, didCacheInPlay, willDisplayVideo;
        public static event Func<CBLocation, bool> shouldDisplayInterstitial, shouldDisplayMoreApps, shouldDisplayRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action didPauseClickForConfirmation;

        public static void cacheInterstitial(CBLocation location) => Cache("interstitial", location, didCacheInterstitial);

        public static bool hasInterstitial(CBLocation location) => AdServer.IsReady(Ad("interstitial", location));

        public static void showInterstitial(CBLocation location) =>
            Show("interstitial", location, shouldDisplayInterstitial, didDisplayInterstitial);

        public static void cacheRewardedVideo(CBLocation location) => Cache("rewarded video", location, didCacheRewardedVideo);

        public static bool hasRewardedVideo(CBLocation location) => AdServer.IsReady(Ad("rewarded video", location));

        public static void showRewardedVideo(CBLocation location) =>
            Show("rewarded video", location, shouldDisplayRewardedVideo, didDisplayRewardedVideo);

        private static string Ad(string kind, CBLocation location) => "Chartboost " + kind + " at " + location;

        private static void Cache(string kind, CBLocation location, Action<CBLocation> didCache)
        {
            AdServer.Cache(Ad(kind, location));
            didCache?.Invoke(location);
        }

        private static void Show(string kind, CBLocation location, Func<CBLocation, bool> shouldDisplay, Action<CBLocation> didDisplay)
        {
            if ((shouldDisplay?.Invoke(location) ?? true) && AdServer.Show(Ad(kind, location)))
                didDisplay?.Invoke(location);
        }
    }
}
