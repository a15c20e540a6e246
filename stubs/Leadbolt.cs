// Stand-in for the Leadbolt AppTracker SDK for Android (not its code). No ad server is reached: a
// module asked for is ready at once, and loading a ready module shows and consumes it.
using System;
using UnityEngine.Advertisements;

namespace AppTrackerUnitySDK
{
    public static class AppTrackerAndroid
    {
        public static void startSession(string appKey) => Console.WriteLine("[Leadbolt] session " + appKey);

        public static void loadModuleToCache(string location) => AdServer.Cache(Ad(location));

        public static bool isAdReady(string location) => AdServer.IsReady(Ad(location));

        public static void loadModule(string location) => AdServer.Show(Ad(location));

        private static string Ad(string location) => "Leadbolt " + (location == "video" ? "video" : "interstitial") + " at " + location;
    }
}
