// Stands in for the Android side of the ad bridge (the Java activity and its ad SDK); it is not
// rebuilt. It answers only from the calls it gets, with no fixed answer.
using System;
using System.Collections.Generic;

namespace com.unity3d.player
{
    /// <summary>
    /// The activity that AndroidCallHelper calls. A placement, rewarded or interstitial, starts
    /// loading the first time it is asked about or asked to load, and is ready from the next ask
    /// on. Showing a ready rewarded placement sends the finish message, then the close message,
    /// each as "reward,placement", and the placement loads again; showing one not ready sends
    /// nothing.
    /// </summary>
    public class UnityPlayerActivity
    {
        public const string RECEIVER_OBJECT = "AndroidCallHelper";
        public const string FINISH_METHOD = "OnRewardAdFinished";
        public const string CLOSE_METHOD = "OnRewardAdClosed";

        // Absent: never asked. false: loading. true: ready.
        private Dictionary<string, bool> rewardAds = new Dictionary<string, bool>();
        private Dictionary<string, bool> instatialAds = new Dictionary<string, bool>();

        public bool isRewardAdLoaded(string id)
        {
            return Ask(rewardAds, id);
        }

        public void loadRewardAd(string id)
        {
            Ask(rewardAds, id);
        }

        public void showRewardAd(string id)
        {
            if (!IsReady(rewardAds, id))
            {
                return;
            }
            string msg = "reward," + id;
            UnityPlayer.UnitySendMessage(RECEIVER_OBJECT, FINISH_METHOD, msg);
            UnityPlayer.UnitySendMessage(RECEIVER_OBJECT, CLOSE_METHOD, msg);
            rewardAds[id] = false;
        }

        public bool isInstatialAdLoaded(string id)
        {
            return Ask(instatialAds, id);
        }

        public void loadInstatialAd(string id)
        {
            Ask(instatialAds, id);
        }

        public void showInstatialAd(string id)
        {
            if (!IsReady(instatialAds, id))
            {
                return;
            }
            Console.WriteLine("[ad] interstitial " + id + " shown");
            instatialAds[id] = false;
        }

        public void logEvent(string name, string value)
        {
            Console.WriteLine("[analytics] " + name + " " + value);
        }

        public void vibrate(long milliseconds)
        {
            Console.WriteLine("[vibrate] " + milliseconds + " ms");
        }

        // The first ask starts loading and answers false; every later ask finds it ready.
        private static bool Ask(Dictionary<string, bool> ads, string id)
        {
            if (!ads.ContainsKey(id))
            {
                ads[id] = false;
                return false;
            }
            ads[id] = true;
            return true;
        }

        private static bool IsReady(Dictionary<string, bool> ads, string id)
        {
            bool ready;
            return ads.TryGetValue(id, out ready) && ready;
        }
    }
}
