// Stand-in for the OneSDK ad service, which is not rebuilt: each request is printed, and as no
// ad is shown here, the callback answers false.
using System;
using UnityEngine;

namespace OneSDK
{
    public static class SDK
    {
        public static void showBanner()
        {
            Debug.Log("OneSDK.showBanner");
        }

        public static void playVideoAd(int id, Action<bool> callback)
        {
            Debug.Log("OneSDK.playVideoAd(" + id + ")");
            callback(false);
        }

        public static void playScreenAd(int id, Action<bool> callback)
        {
            Debug.Log("OneSDK.playScreenAd(" + id + ")");
            callback(false);
        }
    }
}
