// Stand-in for the Chartboost SDK (not its code). No ad server is reached: a cache request makes
// the ad ready at once and fires didCache…; a show asks shouldDisplay…, obeys it, consumes the ad
// and fires didDisplay…. The other events are the SDK's, attached by the game and never fired here.
using System;
using UnityEngine.Advertisements;

namespace ChartboostSDK
{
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

        public static void cacheInterstitial(CBLocation location)
        {
            AdServer.Cache("Chartboost interstitial at " + location);
            didCacheInterstitial?.Invoke(location);
        }

        public static bool hasInterstitial(CBLocation location) => AdServer.IsReady("Chartboost interstitial at " + location);

        public static void showInterstitial(CBLocation location)
        {
            if ((shouldDisplayInterstitial?.Invoke(location) ?? true) && AdServer.Show("Chartboost interstitial at " + location))
                didDisplayInterstitial?.Invoke(location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            AdServer.Cache("Chartboost rewarded video at " + location);
            didCacheRewardedVideo?.Invoke(location);
        }

        public static bool hasRewardedVideo(CBLocation location) => AdServer.IsReady("Chartboost rewarded video at " + location);

        public static void showRewardedVideo(CBLocation location)
        {
            if ((shouldDisplayRewardedVideo?.Invoke(location) ?? true) && AdServer.Show("Chartboost rewarded video at " + location))
                didDisplayRewardedVideo?.Invoke(location);
        }
    }
}
