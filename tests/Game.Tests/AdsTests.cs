/*
 * Checks the ads manager on the object AdsInAppManager by reading the "[ad]" lines printed when
 * ads are shown and by asking each network's class what it holds cached. Calling a network's own
 * show or load method directly makes the manager's next call fall through to the next network, and
 * the tests walk the fallback order this way. The last test uses no scene object and checks only
 * the iOS request conversion.
 */
using System;
using System.Linq;
using AppTrackerUnitySDK;
using ChartboostSDK;
using GoogleMobileAds.Api;
using GoogleMobileAds.iOS;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : GameTest
{
    AdsInappManager ads => Find<AdsInappManager>("AdsInAppManager");

    /// <summary>The ads shown since the last call.</summary>
    string[] Shown() => Printed().Where(line => line.StartsWith("[ad]")).ToArray();

    [Fact]
    public void StartOpensTheNetworksAndCachesEveryAd()
    {
        // The Leadbolt session must be the second line printed since the host started, so any new
        // line printed before it would move it out of index 1.
        string[] printed = Printed();
        Assert.Equal("[Leadbolt] session leadbolt-app-key", printed[1]);
        Assert.Contains("[ad] AdMob banner SmartBanner at Top (admob-banner-id)", printed);
        Assert.True(Advertisement.IsReady());
        Assert.True(Chartboost.hasInterstitial(CBLocation.LevelComplete) && Chartboost.hasRewardedVideo(CBLocation.GameScreen));
        Assert.True(AppTrackerAndroid.isAdReady("inapp") && ads.isLeadboltVideoAvailable());
        ads.showAdmobInterstitial();
        Assert.Equal(new[] { "[ad] AdMob interstitial at admob-interstitial-id" }, Shown());
    }

    [Fact]
    public void InterstitialGoesToChartboostThenLeadboltThenAdMobAndAsksForANewOne()
    {
        Printed();
        ads.showInterstitialAd();
        Assert.Equal(new[] { "[ad] Chartboost interstitial at Level Complete" }, Shown());
        // Chartboost still holds an interstitial after the manager showed one, so the manager
        // asked for another; showing that one directly, with no new request, sends the next call
        // on to Leadbolt.
        Assert.True(Chartboost.hasInterstitial(CBLocation.LevelComplete));
        Chartboost.showInterstitial(CBLocation.LevelComplete);
        Printed();
        ads.showInterstitialAd();
        Assert.Equal(new[] { "[ad] Leadbolt interstitial at inapp" }, Shown());
        Assert.True(AppTrackerAndroid.isAdReady("inapp"));
        // Leadbolt is used up the same way; AdMob then serves both following calls, so it is the
        // last fallback and stays available.
        AppTrackerAndroid.loadModule("inapp");
        Printed();
        ads.showInterstitialAd();
        ads.showInterstitialAd();
        Assert.Equal(new[] { "[ad] AdMob interstitial at admob-interstitial-id", "[ad] AdMob interstitial at admob-interstitial-id" }, Shown());
    }

    [Fact]
    public void VideoGoesToUnityAdsThenChartboostThenLeadbolt()
    {
        Printed();
        ads.showVideoAd();
        ads.showVideoAd();
        Assert.Equal(new[] { "[ad] Unity Ads video at unity-game-id", "[ad] Chartboost rewarded video at Game Screen" }, Shown());
        Assert.True(ads._isChartboostHasRewardedVideo());
        Chartboost.showRewardedVideo(CBLocation.GameScreen);
        AppTrackerAndroid.loadModule("video");
        Printed();
        // Unity Ads, Chartboost and Leadbolt are all used up here, so this call shows nothing, yet
        // the next call, with no frame between, shows Leadbolt, so a Leadbolt video is cached by
        // then.
        ads.showVideoAd();
        Assert.Empty(Shown());
        ads.showVideoAd();
        Assert.Equal(new[] { "[ad] Leadbolt video at video" }, Shown());
        Assert.True(ads.isLeadboltVideoAvailable());
    }

    [Fact]
    public void MoreAppsOpensTheFirstFlaggedDeveloperPageOrNothing()
    {
        Printed();
        // CyleTo alone opens Example Studio B; with BraviTix set as well, Example Studio A opens,
        // so BraviTix is checked first; with all three flags cleared nothing is printed.
        ads.CyleTo = true;
        ads.showMoreApps();
        ads.BraviTix = true;
        ads.showMoreApps();
        ads.BraviTix = ads.PritaVan = ads.CyleTo = false;
        ads.showMoreApps();
        Assert.Equal(new[] { "[url] https://play.google.com/store/apps/developer?id=Example+Studio+B",
            "[url] https://play.google.com/store/apps/developer?id=Example+Studio+A" }, Printed());
    }

    [Fact]
    public void IosAdRequestCarriesEverySetFieldAndOnlyThose()
    {
        AdRequest request = new AdRequest.Builder().Build();
        request.Keywords.AddRange(new[] { "rescue", "helicopter" });
        request.TestDevices.Add("device-1");
        request.Extras["color_bg"] = "000000";
        request.Birthday = new DateTime(1990, 4, 5);
        request.Gender = Gender.Female;
        request.TagForChildDirectedTreatment = false;
        NativeAdRequest native = Externs.Request(Utils.BuildAdRequest(request));
        Assert.Equal(new[] { "rescue", "helicopter" }, native.Keywords);
        Assert.Equal(new[] { "device-1" }, native.TestDevices);
        Assert.Equal("000000", native.Extras["color_bg"]);
        Assert.Equal(new DateTime(1990, 4, 5), native.Birthday);
        Assert.Equal((int)Gender.Female, native.Gender);
        Assert.False(native.ChildDirected);
        Assert.Equal("unity-3.0.3", native.RequestAgent);

        // With nothing set, birthday, gender and child-directed come out null rather than as
        // defaults, and the request agent is still filled in.
        NativeAdRequest plain = Externs.Request(Utils.BuildAdRequest(new AdRequest.Builder().Build()));
        Assert.True(plain.Birthday == null && plain.Gender == null && plain.ChildDirected == null);
        Assert.Empty(plain.Keywords);
        Assert.Equal("unity-3.0.3", plain.RequestAgent);
    }
}
