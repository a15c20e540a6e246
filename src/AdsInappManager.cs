/*
 * Keeps one ad controller alive across scenes and sends each show request through several ad SDKs
 * in a fixed fallback order. Awake keeps the first instance and destroys later copies. Start opens
 * the AppTracker session, initializes Unity Ads where supported and starts loadAds, which after a
 * short wait loads a banner and caches interstitials and videos on each network.
 * showInterstitialAd tries Chartboost, AppTracker and AdMob, then falls back to showVideoAd, which
 * tries Unity Ads, Chartboost rewarded video and AppTracker video. A network that shows an ad is
 * asked to cache another, and the Chartboost callbacks only log, with the shouldDisplay ones
 * returning true.
 */
using UnityEngine;

using UnityEngine.Advertisements;

using System.Collections;

using GoogleMobileAds.Api;

using ChartboostSDK;



public class AdsInappManager : MonoBehaviour {

    /// <summary>
    /// Replaced by a new InterstitialAd on every loadAdmobInterstitial call. The show paths read
    /// it, so they expect loadAds to have run first, which happens at least 0.03 s after Start.
    /// </summary>
    private InterstitialAd interstitial;

    /// <summary>
    /// Holds only the latest banner, because each showAdmobBanner call builds a new BannerView and
    /// overwrites this reference.
    /// </summary>
    private BannerView bannerView;

    [Header("Android Settings")]
    public bool BraviTix;

    public bool PritaVan;

    public bool CyleTo;

    /// <summary>
    /// Ad unit IDs set in the Inspector and read each time a banner or interstitial is created.
    /// </summary>
    public string AdmobAndroidBannerID;
    public string AdmobAndroidInterstitialID;

    /// <summary>
    /// Passed to the AppTracker session in Start.
    /// </summary>
    public string LeadboltAndroidID;

    /// <summary>
    /// Used as the game ID for Advertisement.Initialize when the platform supports Unity Ads.
    /// </summary>
    public string UnityAndroidID;



    /// <summary>
    /// Static, so every copy of this component in every scene sees the same kept instance.
    /// </summary>
    private static AdsInappManager instance = null;



    void Awake()
    {
        // A copy placed in a scene that loads later finds instance already set and removes its
        // whole game object at once, so only the first manager survives.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            // Survives scene loads, so the result screens can find it with
            // GameObject.Find("AdsInAppManager") whichever scene they are in.
            DontDestroyOnLoad(gameObject);
            instance = this;

        }

    }

    // Use this for initialization
    void Start() {
        // The session is opened before loadAds queues AppTracker modules for caching.
        AppTrackerUnitySDK.AppTrackerAndroid.startSession(LeadboltAndroidID);

        if (Advertisement.isSupported) {
            Advertisement.Initialize(UnityAndroidID);
        }


        // Loading runs in a coroutine so that it can wait before starting.
        StartCoroutine(loadAds());
        DontDestroyOnLoad(this.gameObject);

    }




    private IEnumerator loadAds()
    {
        // Moves every load to a later frame, which means interstitial stays null until this wait
        // ends.
        yield return new WaitForSeconds(0.03f);
        // The banner request comes first, followed by one cache request per network and ad type.
        showAdmobBanner();
        loadChartboostInterstitial();
        loadAdmobInterstitial();
        loadLeadboltInterstitial();
        loadLeadboltVideo();
        loadChartboostVideo();

        
    }

    void OnDestroy()
    { 
        // Clears the static reference only when this is the kept instance. A duplicate destroyed
        // in Awake leaves it untouched, so the survivor stays registered.
        if (instance == this)
        {
            instance = null;
        }
    }

  
   


    /// <summary>
    /// Shows at most one video, stopping at the first ready source in this order: Unity Ads, then
    /// Chartboost rewarded video at GameScreen, then AppTracker "video".
    /// </summary>
    public void showVideoAd()
    {
        if (isUnityAdsVideoAvailable())
        {
            showUnityAdsVideo();
            return;
        }
        // After showing, it caches the next Chartboost video at the same location so a later call
        // can find one ready.
        if (Chartboost.hasRewardedVideo(CBLocation.GameScreen))
        {
            Chartboost.showRewardedVideo(CBLocation.GameScreen);

            loadChartboostVideo();
            return;
        }
        // This branch has no return, so the AppTracker video is cached again below whether or not
        // one was ready. When nothing is ready, no ad shows.
        if (AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("video")) {
            AppTrackerUnitySDK.AppTrackerAndroid.loadModule("video");  
        } 
        loadLeadboltVideo();
  

    }

    /// <summary>
    /// Shows one interstitial from the first ready source in this order: Chartboost at
    /// LevelComplete, AppTracker "inapp", then AdMob. If none is ready, it falls back to a video.
    /// </summary>
    public void showInterstitialAd()
    {
		if (Chartboost.hasInterstitial(CBLocation.LevelComplete)) {
			Chartboost.showInterstitial(CBLocation.LevelComplete);
			loadChartboostInterstitial ();
			return;
		}
        // Each branch refills the cache of the network it just used before it returns.
        if (AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp")) {
            AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
            loadLeadboltInterstitial();
            return;            
        }
        // Reaching this check needs interstitial to have been created by loadAdmobInterstitial.
        if (interstitial.IsLoaded())
        {
        	interstitial.Show();
            // A fresh InterstitialAd replaces the one just shown.
            loadAdmobInterstitial();
			return;
		}

        // With no interstitial ready, one call can still show a video. The result screens call
        // showVideoAd right after this method as well, so both calls may end in videos.
        showVideoAd();

        
    }

    /// <summary>
    /// Checks the flags in this order and opens at most one store page.
    /// </summary>
    public void showMoreApps()
    {
        if (BraviTix)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio+A");
        }
        else if (PritaVan)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio+B");
        }
        else if (CyleTo)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio+C");
        }
    }

    public void showRateUs()
    {
        // The market scheme with this app's bundle identifier opens the store listing of the
        // running app.
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
    }



    public void showAdmobBanner()
    {
        string adUnitId = AdmobAndroidBannerID;

        // A SmartBanner fills the screen width and is anchored to the top edge.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Builds a new InterstitialAd every time and starts loading it with an empty request. The
    /// field then points to it even before loading ends.
    /// </summary>
    public void loadAdmobInterstitial()
    {
        string adUnitId = AdmobAndroidInterstitialID;
        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// Follows the AdMob branch of showInterstitialAd without any fallback. If the ad is not
    /// loaded, nothing happens.
    /// </summary>
    public void showAdmobInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            loadAdmobInterstitial();
        }
    }

    /// <summary>
    /// Returns Advertisement.IsReady() for the default placement.
    /// </summary>
    public bool isUnityAdsVideoAvailable()
    {
        if (Advertisement.IsReady())
          return true;
        return false;
    }

    public void showUnityAdsVideo()
    {
        Advertisement.Show();
    }

    /// <summary>
    /// The names "inapp" and "video" must match those used by isAdReady and loadModule in the show
    /// methods.
    /// </summary>
    public void loadLeadboltInterstitial()
    {
        AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp");
    }

    public void loadLeadboltVideo()
    {
        AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("video");
    }

    public bool isLeadboltVideoAvailable()
    {
        if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("video"))
        {
            return true;     
        }
        return false;
    }



    //Chartboost Secondary ADS
    public void loadChartboostInterstitial()
    {
		// Caches at LevelComplete, the same location that showInterstitialAd checks.
		Chartboost.cacheInterstitial (CBLocation.LevelComplete);
    }

    public bool _isChartboostHasRewardedVideo()
    {
        if(Chartboost.hasRewardedVideo(CBLocation.GameScreen))
            return true;
        return false;
    }

    public void loadChartboostVideo()
    {
		// Caches at GameScreen, the same location that showVideoAd and
		// _isChartboostHasRewardedVideo check.
		Chartboost.cacheRewardedVideo (CBLocation.GameScreen);
    }


    #region callbacks
    /// <summary>
    /// Attaches 26 handlers to Chartboost's static events, and OnDisable removes exactly the same
    /// 26.
    /// </summary>
    void OnEnable()
    {

        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial += didDismissInterstitial;
        Chartboost.didCloseInterstitial += didCloseInterstitial;
        Chartboost.didClickInterstitial += didClickInterstitial;
        Chartboost.didCacheInterstitial += didCacheInterstitial;
        // The handler returns true, so Chartboost goes ahead with the display.
        Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial += didDisplayInterstitial;

        Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
        Chartboost.didDismissMoreApps += didDismissMoreApps;
        Chartboost.didCloseMoreApps += didCloseMoreApps;
        Chartboost.didClickMoreApps += didClickMoreApps;
        Chartboost.didCacheMoreApps += didCacheMoreApps;
        Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
        Chartboost.didDisplayMoreApps += didDisplayMoreApps;

        Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;


        Chartboost.didCacheInPlay += didCacheInPlay;
        Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;

        Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
        Chartboost.willDisplayVideo += willDisplayVideo;
    }
    /// <summary>
    /// Removing the handlers means a disabled or destroyed manager is no longer called by the
    /// static Chartboost events.
    /// </summary>
    void OnDisable()
    {
        

        Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial -= didDismissInterstitial;
        Chartboost.didCloseInterstitial -= didCloseInterstitial;
        Chartboost.didClickInterstitial -= didClickInterstitial;
        Chartboost.didCacheInterstitial -= didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial -= didDisplayInterstitial;

        Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
        Chartboost.didDismissMoreApps -= didDismissMoreApps;
        Chartboost.didCloseMoreApps -= didCloseMoreApps;
        Chartboost.didClickMoreApps -= didClickMoreApps;
        Chartboost.didCacheMoreApps -= didCacheMoreApps;
        Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps;
        Chartboost.didDisplayMoreApps -= didDisplayMoreApps;

        Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;

        Chartboost.didCacheInPlay -= didCacheInPlay;
        Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;

        Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
        Chartboost.willDisplayVideo -= willDisplayVideo;
    }

   
    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
    }

    void didDismissInterstitial(CBLocation location)
    {
        Debug.Log("didDismissInterstitial: " + location);
    }

    void didCloseInterstitial(CBLocation location)
    {
        Debug.Log("didCloseInterstitial: " + location);
    }

    void didClickInterstitial(CBLocation location)
    {
        Debug.Log("didClickInterstitial: " + location);
    }

    void didCacheInterstitial(CBLocation location)
    {
        Debug.Log("didCacheInterstitial: " + location);
    }

    bool shouldDisplayInterstitial(CBLocation location)
    {
        Debug.Log("shouldDisplayInterstitial: " + location);
        return true;
    }

    void didDisplayInterstitial(CBLocation location)
    {
        Debug.Log("didDisplayInterstitial: " + location);
    }

    #endregion

    #region MoreApps callbacks
    void didFailToLoadMoreApps(CBLocation location, CBImpressionError error)
    {
        Debug.Log(string.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location));
    }

    void didDismissMoreApps(CBLocation location)
    {
        Debug.Log(string.Format("didDismissMoreApps at location: {0}", location));
    }

    void didCloseMoreApps(CBLocation location)
    {
        Debug.Log(string.Format("didCloseMoreApps at location: {0}", location));
    }

    void didClickMoreApps(CBLocation location)
    {
        Debug.Log(string.Format("didClickMoreApps at location: {0}", location));
    }

    void didCacheMoreApps(CBLocation location)
    {
        Debug.Log(string.Format("didCacheMoreApps at location: {0}", location));
    }

    bool shouldDisplayMoreApps(CBLocation location)
    {
        Debug.Log(string.Format("shouldDisplayMoreApps at location: {0}", location));

        return true;
    }

    void didDisplayMoreApps(CBLocation location)
    {
        Debug.Log("didDisplayMoreApps: " + location);
    }

    #endregion

    void didFailToRecordClick(CBLocation location, CBImpressionError error)
    {
        Debug.Log(string.Format("didFailToRecordClick: {0} at location: {1}", error, location));
    }

    #region Rewarded Video callbacks

    void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
    {
        Debug.Log(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
    }

    void didDismissRewardedVideo(CBLocation location)
    {
        Debug.Log("didDismissRewardedVideo: " + location);
    }

    void didCloseRewardedVideo(CBLocation location)
    {
        Debug.Log("didCloseRewardedVideo: " + location);
    }

    void didClickRewardedVideo(CBLocation location)
    {
        Debug.Log("didClickRewardedVideo: " + location);
    }

    void didCacheRewardedVideo(CBLocation location)
    {
        Debug.Log("didCacheRewardedVideo: " + location);
    }

    bool shouldDisplayRewardedVideo(CBLocation location)
    {
        Debug.Log("shouldDisplayRewardedVideo: " + location);
        return true;
    }

    /// <summary>
    /// Logs the reward that Chartboost reports for a completed video at GameScreen.
    /// </summary>
    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        Debug.Log(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
    }

    void didDisplayRewardedVideo(CBLocation location)
    {
        Debug.Log("didDisplayRewardedVideo: " + location);
    }

    #endregion

    #region In-Play callbacks

    void didCacheInPlay(CBLocation location)
    {
        Debug.Log("didCacheInPlay called: " + location);
    }

    void didFailToLoadInPlay(CBLocation location, CBImpressionError error)
    {
        Debug.Log(string.Format("didFailToLoadInPlay: {0} at location: {1}", error, location));
    }

    void didPauseClickForConfirmation()
    {
        Debug.Log("didPauseClickForConfirmation called");
    }

    void willDisplayVideo(CBLocation location)
    {
        Debug.Log("willDisplayVideo: " + location);
    }

    #endregion



}
