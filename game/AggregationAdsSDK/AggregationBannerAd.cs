/*
 * Static facade for banner ads plus the Unity-side receiver for native banner events. Every public
 * static call first runs InitReceiver, which lazily creates one persistent GameObject carrying
 * this component. The SetXxxListener methods store one static delegate per event, and the instance
 * callback methods, invoked by name on that object, parse the incoming string and forward it to
 * the matching delegate if one is set. The ad-control methods only log a tag and return fixed
 * values. Failure events arrive as one string joining block id and error text with "<&&>".
 */
using System;
using AggregationAdsSDK;
using UnityEngine;
using UnityEngine.Events;

namespace AggregationAdsSDK
{
    public class AggregationBannerAd : MonoBehaviour
    {
        // BannerAd-Delegate
        public delegate void BannerAdLoadSuccessListener(string blockid);
        public delegate void BannerAdLoadFailListener(string blockid, string errormsg);
        public delegate void BannerAdDidPresentListener(string blockid);
        public delegate void BannerAdShowFailListener(string blockid, string errormsg);
        public delegate void BannerAdAutoRefreshSuccessListener(string blockid);
        public delegate void BannerAdAutoRefreshFailedListener(string blockid, string errormsg);
        public delegate void BannerAdDidClickedListener(string blockid);
        public delegate void BannerAdDidDismissListener(string blockid);

        /// <summary>
        /// Listeners are static, so they survive receiver recreation and are shared by all callers.
        /// Each setter assigns rather than adds, so only the last delegate registered per event
        /// receives calls.
        /// </summary>
        private static BannerAdLoadSuccessListener bannerAdLoadSuccessListener;
        private static BannerAdLoadFailListener bannerAdLoadFailListener;
        private static BannerAdDidPresentListener bannerAdDidPresentListener;
        private static BannerAdShowFailListener bannerAdShowFailListener;
        private static BannerAdAutoRefreshSuccessListener bannerAdAutoRefreshSuccessListener;
        private static BannerAdAutoRefreshFailedListener bannerAdAutoRefreshFailedListener;
        private static BannerAdDidClickedListener bannerAdDidClickedListener;
        private static BannerAdDidDismissListener bannerAdDidDismissListener;


        // 单例模式
        private static AggregationBannerAd _instance;

        /// <summary>
        /// Ensures the receiver exists and logs a tag; appkey and blockids are not read.
        /// </summary>
        public static void InitSDK(string appkey, string[] blockids)
        {
            InitReceiver();

                Debug.Log("AggregationBannerAd:InitSDK");
        }

        public static void ShowAd(string blockid)
        {
            InitReceiver();
                Debug.Log("AggregationBannerAd:ShowAd");
        }

        /// <summary>
        /// Returns false for any blockid, after logging.
        /// </summary>
        public static bool IsAvailable(string blockid)
        {
            InitReceiver();
                Debug.Log("AggregationBannerAd:IsAvailable");
                return false;
        }

        public static void Preload(string blockid, string[] location)
        {

            InitReceiver();

                Debug.Log("AggregationBannerAd:Preload");
        }

        public static void CloseAd(string blockid)
        {
            InitReceiver();
                Debug.Log("AggregationBannerAd:CloseAd");
        }

        /// <summary>
        /// Returns an empty string rather than null, so callers can compare or print it without a
        /// null check.
        /// </summary>
        public static string GetCurrentSDKVersion()
        {
            InitReceiver();
                Debug.Log("AggregationBannerAd:GetCurrentSDKVersion");
                return string.Empty;
        }

        public static void ValidateIntergration()
        {
            InitReceiver();

                Debug.Log("AggregationBannerAd:ValidateIntergration");

        }

        /// <summary>
        /// This and the next two setters only ensure the receiver exists; their arguments are not
        /// read.
        /// </summary>
        public static void SetDebug(bool isDebug)
        {
            InitReceiver();
        }

        public static void SetDefaultLogPrint(bool isEnable) {
            InitReceiver();
        }

        public static void SetWriteLogFile(bool isWriteLogFile) {
            InitReceiver();
        }

        public static void SetLogLevel(string logLevel)
        {
            InitReceiver();

                Debug.Log("AggregationBannerAd:SetLogLevel");
        }




        /// <summary>
        /// Registering also creates the receiver object, so the callback target exists before any
        /// event for it arrives.
        /// </summary>
        public static void SetBannerAdLoadSuccessListener(BannerAdLoadSuccessListener listener)
        {
            InitReceiver();

            bannerAdLoadSuccessListener = listener;
        }

        public static void SetBannerAdLoadFailListener(BannerAdLoadFailListener listener)
        {
            InitReceiver();

            bannerAdLoadFailListener = listener;
        }

        public static void SetBannerAdDidPresentListener(BannerAdDidPresentListener listener)
        {
            InitReceiver();

            bannerAdDidPresentListener = listener;
        }

        public static void SetBannerAdShowFailedListener(BannerAdShowFailListener listener)
        {
            InitReceiver();

            bannerAdShowFailListener = listener;
        }

        public static void SetBannerAdAutoRefreshSuccessListener(BannerAdAutoRefreshSuccessListener listener)
        {
            InitReceiver();

            bannerAdAutoRefreshSuccessListener = listener;
        }

        public static void SetBannerAdAutoRefreshFailedListener(BannerAdAutoRefreshFailedListener listener)
        {
            InitReceiver();

            bannerAdAutoRefreshFailedListener = listener;
        }

        public static void SetBannerAdDidClickedListener(BannerAdDidClickedListener listener)
        {
            InitReceiver();

            bannerAdDidClickedListener = listener;
        }

        public static void SetBannerAdDidDismissListener(BannerAdDidDismissListener listener)
        {
            InitReceiver();

            bannerAdDidDismissListener = listener;
        }


        // 初始化，创建一个名为AggregationBannerAd的游戏对象，这样可以用来接收安卓原生传给Unity的消息
        // 此方法只会调用一次
        public static void InitReceiver()
        {
            // Unity's overloaded == treats a destroyed component as null, so if the object is
            // destroyed the next call builds a fresh one. The static listeners stay registered
            // across that.
            if (_instance == null)
            {
                GameObject go = new GameObject("AggregationBannerAd");
                // Keeps the receiver, and with it event delivery, alive across scene loads.
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<AggregationBannerAd>();
            }
        }

        // 提供个方法给到安卓原生调用，将广告的事件传递给Unity
        //BannerAdLoadSuccessListener
        public void SetBannerAdLoadSuccessCallback(string message)
        {
            // The whole message is passed on as the block id, with no parsing.
            if (bannerAdLoadSuccessListener != null)
            {
                bannerAdLoadSuccessListener(message);
            }
        }

        //BannerAdLoadFailListener
        public void SetBannerAdLoadFailCallback(string message)
        {
            if (bannerAdLoadFailListener != null)
            {
                // The message is expected as blockid<&&>errormsg. None of <, & or > is a regex
                // metacharacter, so the pattern matches that literal text. For "b1<&&>timeout" the
                // split gives ["b1", "timeout"].
                var strList = System.Text.RegularExpressions.Regex.Split(message, "<&&>",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var blockid = strList[0];
                // Without the separator the split yields one element, and this index throws
                // IndexOutOfRangeException. Text after a second separator is dropped, because only
                // the first two pieces are used.
                var errormsg = strList[1];

                bannerAdLoadFailListener(blockid, errormsg);
            }
        }

        //BannerAdDidPresentListener
        public void SetBannerAdDidPresentCallback(string message)
        {
            if (bannerAdDidPresentListener != null)
            {
                bannerAdDidPresentListener(message);
            }
        }

        //BannerAdShowFailListener
        public void SetBannerAdShowFailCallback(string message)
        {
            if (bannerAdShowFailListener != null)
            {
                // Uses the same blockid<&&>errormsg format and parsing as the load-fail callback,
                // so the same single-element exception applies.
                var strList = System.Text.RegularExpressions.Regex.Split(message, "<&&>",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var blockid = strList[0];
                var errormsg = strList[1];

                bannerAdShowFailListener(blockid, errormsg);
            }
        }

        //BannerAdAutoRefreshSuccessListener
        public void SetBannerAdAutoRefreshSuccessCallback(string message)
        {
            // Success events carry just the block id, unlike the failure events.
            if (bannerAdAutoRefreshSuccessListener != null)
            {
                bannerAdAutoRefreshSuccessListener(message);
            }
        }

        //BannerAdAutoRefreshFailedListener
        public void SetBannerAdAutoRefreshFailedCallback(string message)
        {
            if (bannerAdAutoRefreshFailedListener != null)
            {
                // Parsed like the other failure callbacks: "b1<&&>no fill" reaches the listener as
                // ("b1", "no fill").
                var strList = System.Text.RegularExpressions.Regex.Split(message, "<&&>",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var blockid = strList[0];
                var errormsg = strList[1];
                bannerAdAutoRefreshFailedListener(blockid, errormsg);
            }
        }

        //BannerAdDidClickedListener
        public void SetBannerAdDidClickedCallback(string message)
        {
            if (bannerAdDidClickedListener != null)
            {
                bannerAdDidClickedListener(message);
            }
        }

        //BannerAdDidDismissListener
        public void SetBannerAdDidDismissCallback(string message)
        {
            if (bannerAdDidDismissListener != null)
            {
                bannerAdDidDismissListener(message);
            }
        }
    }
}
