/*
 * Routes rewarded video ad events to static listeners set from game code. Events arrive as strings
 * on a persistent GameObject created by InitReceiver. Most static calls, including InitSDK, create
 * that object first. Each public one-string instance method is a receiving end: it skips the event
 * when its listener is null, and otherwise forwards the message whole, splits it on the literal
 * "<&&>" or on a comma, or turns a YES/NO part into a bool for the reward listener.
 */
using System;
using AggregationAdsSDK;
using UnityEngine;
using UnityEngine.Events;

namespace AggregationAdsSDK
{
    /// <summary>
    /// Rewarded video entry point. Each event kind keeps one static listener, and setting it again
    /// replaces the earlier one.
    /// </summary>
    public class AggregationVideoAd : MonoBehaviour
    {
        // VideoAd-Delegate
        public delegate void VideoAdLoadSuccessListener();
        /// <summary>
        /// The load-failed listener gets only an error message with no blockid, and the
        /// load-success listener gets no arguments at all.
        /// </summary>
        public delegate void VideoAdLoadFailedListener(string errormsg);
        public delegate void VideoAdShowSuccessListener(string blockid);
        public delegate void VideoAdShowFailedListener(string blockid, string errormsg);
        public delegate void VideoAdDidClickedListener(string blockid);
        public delegate void VideoAdIsRewardListener(string blockid, bool isReward);
        public delegate void VideoAdDidClosedListener(string blockid);
        /// <summary>
        /// SetCallback feeds VideoAdListener a (msg, blockid) pair. SetErrorMsgCallback passes the
        /// raw message to VideoAdErrorMsgListener.
        /// </summary>
        public delegate void VideoAdListener(string msg, string blockid);
        public delegate void VideoAdErrorMsgListener(string msg);


        /// <summary>
        /// A null field means its receiving method drops events of that kind.
        /// </summary>
        private static VideoAdLoadSuccessListener videoAdLoadSuccessListener;
        private static VideoAdLoadFailedListener videoAdLoadFailedListener;
        private static VideoAdShowSuccessListener videoAdShowSuccessListener;
        private static VideoAdShowFailedListener videoAdShowFailedListener;
        private static VideoAdDidClickedListener videoAdDidClickedListener;
        private static VideoAdIsRewardListener videoAdIsRewardListener;
        private static VideoAdDidClosedListener videoAdDidClosedListener;
        private static VideoAdListener  videoAdListener;
        private static VideoAdErrorMsgListener  videoAdErrorMsgListener;

        // 单例模式
        private static AggregationVideoAd _instance;

        public static void InitSDK(string appkey, string[] blockids)
        {
            // Unlike the interstitial InitSDK, this one creates the receiver, so events can be
            // received right after init.
            InitReceiver();

                Debug.Log("AggregationVideoAd:InitSDK");
        }

        /// <summary>
        /// Unlike the other setters, this one does not create the receiver object.
        /// </summary>
        public static void SetDefaultLogPrint(bool isEnable)
        {
        }

        public static void SetDebug(bool isDebug)
        {
            InitReceiver();

                Debug.Log("AggregationVideoAd:SetDebug:" + isDebug);
        }

        public static void SetWriteLogFile(bool isWriteLogFile)
        {
            InitReceiver();

                Debug.Log("AggregationVideoAd:SetWriteLogFile:"+isWriteLogFile);
        }

        public static void Show(string blockid)
        {
            // The receiver exists before a show is requested, so the show, reward and close events
            // have an object to arrive on.
            InitReceiver();

                Debug.Log("AggregationVideoAd:Show");
        }

        public static bool IsAvailable(string blockid)
        {
            InitReceiver();
                Debug.Log("AggregationVideoAd:IsAvailable");
                // No video ad is ever reported as available.
                return false;
        }

        public static void ValidateIntergration()
        {
            InitReceiver();
                Debug.Log("AggregationVideoAd:ValidateIntergration");
        }

        // set Ｃallback function
        //VideoAdLoadSuccessListener
        public static  void  SetVideoAdLoadSuccessListener(VideoAdLoadSuccessListener listener)
        {
            // Each setter below overwrites one static field after ensuring the receiver exists.
            // Passing null clears it, and the matching callback then skips that event.
            InitReceiver();

            videoAdLoadSuccessListener = listener;
        }

        //VideoAdLoadFailedListener
        public static void SetVideoAdLoadFailedListener(VideoAdLoadFailedListener listener)
        {
            InitReceiver();

            videoAdLoadFailedListener = listener;
        }

        //VideoAdShowSuccessListener
        public static void SetVideoAdShowSuccessListener(VideoAdShowSuccessListener listener)
        {
            InitReceiver();

            videoAdShowSuccessListener = listener;
        }

        //VideoAdShowFailedListener
        public static void SetVideoAdShowFailedListener(VideoAdShowFailedListener listener)
        {
            InitReceiver();

            videoAdShowFailedListener = listener;
        }

        //VideoAdDidClickedListener
        public static void SetVideoAdDidClickedListener(VideoAdDidClickedListener listener)
        {
            InitReceiver();

            videoAdDidClickedListener = listener;
        }

        //VideoAdIsRewardListener
        public static void SetVideoAdIsRewardListener(VideoAdIsRewardListener listener)
        {
            InitReceiver();

            videoAdIsRewardListener = listener;
        }

        //VideoAdDidClosedListener
        public static void SetVideoAdDidClosedListener(VideoAdDidClosedListener listener)
        {
            InitReceiver();

            videoAdDidClosedListener = listener;
        }

        /// <summary>
        /// This sets the listener that SetCallback feeds with (msg, blockid) pairs split on a
        /// comma.
        /// </summary>
        public static  void SetVideoAdListener(VideoAdListener listener)
        {
            InitReceiver();

            videoAdListener = listener;
        }

        public static  void SetVideoAdErrorMsgListener(VideoAdErrorMsgListener listener)
        {
            InitReceiver();

            videoAdErrorMsgListener = listener;
        }


        // 初始化，创建一个名为AggregationVideoAd的游戏对象，这样可以用来接收安卓原生传给Unity的消息
        // 此方法只会调用一次
        public static void InitReceiver()
        {
            // Creation happens only while _instance is null. A destroyed receiver compares equal
            // to null under Unity's overloaded operator, so the next call would rebuild it.
            if (_instance == null)
            {
                // The native side addresses callbacks to this GameObject by name.
                GameObject go = new GameObject("AggregationVideoAd");
                // The receiver is kept across scene loads, so the object stays reachable by name.
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<AggregationVideoAd>();
            }
        }

        // 提供个方法给到安卓原生调用，将广告的事件传递给Unity
        //VideoAdLoadSuccessListener
        public void SetVideoAdLoadSuccessCallback(string message)
        {
            if (videoAdLoadSuccessListener != null)
            {
                // The message is ignored, because this listener takes no arguments.
                videoAdLoadSuccessListener();
            }
        }

        //VideoAdLoadFailedListener
        public void SetVideoAdLoadFailedCallback(string message)
        {
            if (videoAdLoadFailedListener != null)
            {
                // The whole message becomes the error text. No blockid is extracted.
                videoAdLoadFailedListener(message);
            }
        }

        //VideoAdShowSuccessListener
        public void SetVideoAdShowSuccessCallback(string message)
        {
            if (videoAdShowSuccessListener != null)
				{
					// The whole message is passed as the blockid, unsplit.
					videoAdShowSuccessListener(message);
				}
        }

        //VideoAdShowFailedListener
        public void SetVideoAdShowFailedCallback(string message)
        {
            if (videoAdShowFailedListener != null)
				{
					// This is a two-part literal split. For "v1<&&>no fill" the listener gets
					// ("v1", "no fill"). Extra parts are dropped, and a message without the
					// separator throws on strList[1].
					var strList = System.Text.RegularExpressions.Regex.Split(message,"<&&>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					var blockid = strList[0];
					var errormsg = strList[1];
					
					videoAdShowFailedListener(blockid, errormsg);
				}
        }

        //VideoAdDidClickedListener
        public void SetVideoAdDidClickedCallback(string message)
        {
            if (videoAdDidClickedListener != null)
            {
                videoAdDidClickedListener(message);
            }
        }

        //VideoAdIsRewardListener
        public void SetVideoAdIsRewardCallback(string message)
        {
            if (videoAdIsRewardListener != null)
            {
                // Expects "blockid<&&>YES" or "blockid<&&>NO". A missing separator throws on
                // strList[1].
                var strList = System.Text.RegularExpressions.Regex.Split(message, "<&&>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var blockid = strList[0];
                var reward = strList[1];
                // Any value other than "NO" counts as rewarded. Matching is case-sensitive, so
                // "no" and "" both count as true.
                var isReward = true;

                // For "v1<&&>NO" the listener gets ("v1", false). "v1<&&>NO<&&>x" also gives
                // false, because only strList[1] is checked. "v1<&&>YES" gives ("v1", true).
                if (reward == "YES")
                {
                    isReward = true;
                }
                else if (reward == "NO")
                {
                    isReward = false;
                }

                videoAdIsRewardListener(blockid, isReward);
            }
        }

        //VideoAdDidClosedListener
        public void SetVideoAdDidClosedCallback(string message)
        {
            if (videoAdDidClosedListener != null)
              {
                  videoAdDidClosedListener(message);
              }
        }


        public void SetCallback(string message)
        {
			// Expects "msg,blockid". Without a comma, strList[1] throws.
			var strList = message.Split(',');
			// For "loaded,v1" the listener gets ("loaded", "v1"). A third comma field is ignored,
			// and a comma inside the blockid cuts it short.
			SetCallbackForBlockid(strList[0], strList[1]);
        }

        public void SetErrorMsgCallback(string message)
        {
            if (videoAdErrorMsgListener != null)
            {
                // The message is passed unsplit, so any separators stay in the text.
                videoAdErrorMsgListener(message);
            }
        }

        /// <summary>
        /// Being static, this reads the shared videoAdListener whichever instance received the
        /// message. It does nothing when that field is null.
        /// </summary>
        protected  static void SetCallbackForBlockid(string msg, string blockid)
		{
			if (videoAdListener != null)
			{
                videoAdListener(msg, blockid);
            }
		}

    }
}
