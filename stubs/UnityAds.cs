// Stand-in for the Unity Ads SDK (not its code). No ad server is reached: Initialize makes one
// video ready, and showing it consumes it. AdServer holds what each stand-in network has ready.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static string gameId;

        public static bool isSupported => true;

        public static void Initialize(string appId)
        {
            gameId = appId;
            AdServer.Cache("Unity Ads video at " + gameId);
        }

        public static bool IsReady() => AdServer.IsReady("Unity Ads video at " + gameId);

        public static void Show() => AdServer.Show("Unity Ads video at " + gameId);
    }

    /// <summary>The ads the stand-in networks have ready, each named by network, kind and location.</summary>
    internal static class AdServer
    {
        private static readonly HashSet<string> ready = new HashSet<string>();

        internal static void Cache(string ad) => ready.Add(ad);
        internal static bool IsReady(string ad) => ready.Contains(ad);

        internal static bool Show(string ad)
        {
            if (!ready.Remove(ad)) return false;
            Console.WriteLine("[ad] " + ad);
            return true;
        }

        internal static void Reset() => ready.Clear();
    }
}
