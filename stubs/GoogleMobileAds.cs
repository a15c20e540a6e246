// Stand-in for the Google Mobile Ads SDK (not its code). No ad server is reached: a loaded
// interstitial is ready at once and showing consumes it; a banner prints its size and position.
// Externs stands in for the iOS native calls: it builds each native request as a record in memory.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public enum Gender { Unknown, Male, Female }

    public sealed class AdSize
    {
        private readonly string name;
        private AdSize(string name) => this.name = name;

        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        public override string ToString() => name;
    }

    public class AdRequest
    {
        public List<string> Keywords { get; } = new List<string>();
        public List<string> TestDevices { get; } = new List<string>();
        public DateTime? Birthday { get; set; }
        public Gender? Gender { get; set; }
        public bool? TagForChildDirectedTreatment { get; set; }
        public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();

        public class Builder
        {
            /// <summary>
            /// Build always gives an empty request here. The SDK's Builder also has setters such as
            /// AddKeyword, AddTestDevice and SetGender, whose values go into the request.
            /// </summary>
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        private readonly string adUnitId;
        private readonly AdSize size;
        private readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            size = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Console.WriteLine("[ad] AdMob banner " + size + " at " + position + " (" + adUnitId + ")");
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("[ad] AdMob interstitial at " + adUnitId);
        }
    }
}

namespace GoogleMobileAds.iOS
{
    /// <summary>What the native side holds for one request.</summary>
    public sealed class NativeAdRequest
    {
        public readonly List<string> Keywords = new List<string>();
        public readonly List<string> TestDevices = new List<string>();
        public readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
        public DateTime? Birthday;
        public int? Gender;
        public bool? ChildDirected;
        public string RequestAgent;
    }

    public static class Externs
    {
        private static readonly List<NativeAdRequest> requests = new List<NativeAdRequest>();

        /// <summary>The native request a handle points to.</summary>
        public static NativeAdRequest Request(IntPtr handle) => requests[(int)handle - 1];

        /// <summary>
        /// Handles here count from one in creation order, so any handle not made by this method,
        /// zero included, makes Request throw. The native call returns a pointer instead.
        /// </summary>
        public static IntPtr GADUCreateRequest()
        {
            requests.Add(new NativeAdRequest());
            return (IntPtr)requests.Count;
        }

        public static void GADUAddKeyword(IntPtr request, string keyword) => Request(request).Keywords.Add(keyword);

        public static void GADUAddTestDevice(IntPtr request, string deviceId) => Request(request).TestDevices.Add(deviceId);

        public static void GADUSetBirthday(IntPtr request, int year, int month, int day) =>
            Request(request).Birthday = new DateTime(year, month, day);

        public static void GADUSetGender(IntPtr request, int genderCode) => Request(request).Gender = genderCode;

        public static void GADUTagForChildDirectedTreatment(IntPtr request, bool childDirectedTreatment) =>
            Request(request).ChildDirected = childDirectedTreatment;

        public static void GADUSetExtra(IntPtr request, string key, string value) => Request(request).Extras[key] = value;

        public static void GADUSetRequestAgent(IntPtr request, string requestAgent) => Request(request).RequestAgent = requestAgent;
    }
}
