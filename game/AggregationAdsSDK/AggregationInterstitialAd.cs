/*
 * Routes interstitial ad events to static listeners that game code registers. Events arrive as
 * strings on one persistent GameObject. Most static calls first run InitReceiver, so that object
 * exists before any event can land. Setters then overwrite a shared static field, which replaces
 * the listener for every caller. Each public one-string instance method is a receiving end: it
 * drops the event if its listener is null, and otherwise forwards the message whole or split on
 * the literal "<&&>" or on commas. Two listener schemes run side by side, and one event reaches
 * only the scheme whose receiving method handles it.
 */
using System;
using AggregationAdsSDK;
using UnityEngine;
using UnityEngine.Events;

namespace AggregationAdsSDK
{
    /// <summary>
    /// Interstitial entry point with two callback schemes. One uses typed per-event delegates; the
    /// other uses Action fields that also carry a position id.
    /// </summary>
    public class AggregationInterstitialAd : MonoBehaviour
    {
        // interstitialAd-Delegate
        public delegate void InterstitialAdLoadSuccessListener(string blockid);
        /// <summary>
        /// The typed delegates take only blockid and, on failures, an error message. The Action
        /// fields below also carry a position id.
        /// </summary>
        public delegate void InterstitialAdLoadFailedListener(string blockid, string errormsg);
        public delegate void InterstitialAdShowSuccessListener(string blockid);
        public delegate void InterstitialAdShowFailedListener(string blockid, string errormsg);
        public delegate void InterstitialAdDidClickedListener(string blockid);
        public delegate void InterstitialAdDidClosedListener(string blockid);

        /// <summary>
        /// Each typed field holds at most one delegate. Its Set...Listener method overwrites it,
        /// and the matching Set...Callback instance method reads it.
        /// </summary>
        private static InterstitialAdLoadSuccessListener interstitialAdLoadSuccessListener;
        private static InterstitialAdLoadFailedListener interstitialAdLoadFailedListener;
        private static InterstitialAdShowSuccessListener interstitialAdShowSuccessListener;
        private static InterstitialAdShowFailedListener interstitialAdShowFailedListener;
        private static InterstitialAdDidClickedListener interstitialAdDidClickedListener;
        private static InterstitialAdDidClosedListener interstitialAdDidClosedListener;

        /// <summary>
        /// These public Action fields can be assigned directly, without InitReceiver, so no
        /// receiver object exists until some other call creates it.
        /// </summary>
        public static Action<string, string> AdInterstitialListener;
        /// <summary>
        /// The parameter order is (blockid, positionid, errormsg), the same order
        /// SetLoadFailCallback and SetShowFailCallback split the message into.
        /// </summary>
        public static Action<string, string, string>  InterstitialAdLoadFailListener;
        public static Action<string, string, string> InterstitialAdShowFailListener;
        /// <summary>
        /// The parameter order is (blockid, positionid). ShowCache fills these fields, and
        /// SetDidPresentCallback and SetDidDismissCallback read them.
        /// </summary>
        public static Action<string, string> InterstitialAdDidPresentListener;
        public static Action<string, string> InterstitialAdDidDismissListener;


        // 单例模式
        private static AggregationInterstitialAd _instance;

        /// <summary>
        /// Unlike the other ad types, this InitSDK does not create the receiver object.
        /// </summary>
        public static void InitSDK(string appkey)
        {
            Debug.Log("Version of the runtime: " + Application.unityVersion);
        }

        public static void SetDefaultLogPrint(bool isEnable)
        {
        }

        public static void SetDebug(bool isDebug)
        {
        }

        public static void SetWriteLogFile(bool isWriteLogFile)
        {
        }

        public static void ValidateIntergration()
        {
            // Building the receiver here means a later event for this type has an object to arrive
            // on.
            InitReceiver();
                Debug.Log("AggregationInterstitialAd:ValidateIntergration");
        }

        public static void ShowCache(string blockid)
        {
        }

        public static void ShowCache(string blockid, Action<string, string> interstitialAdDidPresentListener, Action<string, string> interstitialAdDidDismissListener, Action<string, string, string> interstitialAdShowFailListener)
        {
            // The receiver is created before the listeners are stored, so the object exists by the
            // time any show event could be delivered.
            InitReceiver();

            // These listeners are global, not per blockid. A later ShowCache for another blockid
            // replaces them for every blockid. Fields assigned directly beforehand are
            // overwritten, and passing null clears them.
            InterstitialAdDidPresentListener = interstitialAdDidPresentListener;
            InterstitialAdDidDismissListener = interstitialAdDidDismissListener;
            InterstitialAdShowFailListener = interstitialAdShowFailListener;
        }

        public static void Preload(string blockid)
        {
        }

        /// <summary>
        /// Only the load-fail listener is stored here. A null argument clears it, after which
        /// SetLoadFailCallback drops load-fail events.
        /// </summary>
        public static void Preload(string blockid, Action<string, string, string> interstitialAdLoadFailListener)
        {
            InitReceiver();

            InterstitialAdLoadFailListener = interstitialAdLoadFailListener;
        }

        public static bool IsAvailable(string blockid)
        {
            InitReceiver();
                Debug.Log("AggregationInterstitialAd:IsAvailable");
                // Every call returns false, whatever the blockid.
                return false;
        }

        public static void SetLogLevel(string logLevel)
        {
            InitReceiver();

                Debug.Log("AggregationInterstitialAd:SetLogLevel");
        }

        public static void SetGameVersion(string gameVersion)
        {
            InitReceiver();

                Debug.Log("AggregationInterstitialAd:SetGameVersion");
        }

        /// <summary>
        /// Each setter below assigns one typed static field after ensuring the receiver exists.
        /// Passing null clears the field, and the matching callback method then skips that event.
        /// </summary>
        public static void SetInterstitialAdLoadSuccessListener(InterstitialAdLoadSuccessListener listener)
        {
            InitReceiver();

            interstitialAdLoadSuccessListener = listener;
        }

        public static void SetInterstitialAdLoadFailedListener(InterstitialAdLoadFailedListener listener)
        {
            InitReceiver();

            interstitialAdLoadFailedListener = listener;
        }

        public static void SetInterstitialAdShowSuccessListener(InterstitialAdShowSuccessListener listener)
        {
            InitReceiver();

            interstitialAdShowSuccessListener = listener;
        }

        public static void SetInterstitialAdShowFailedListener(InterstitialAdShowFailedListener listener)
        {
            InitReceiver();

            interstitialAdShowFailedListener = listener;
        }

        public static void SetInterstitialAdDidClickedListener(InterstitialAdDidClickedListener listener)
        {
            InitReceiver();

            interstitialAdDidClickedListener = listener;
        }

        public static void SetInterstitialAdDidClosedListener(InterstitialAdDidClosedListener listener)
        {
            InitReceiver();

            interstitialAdDidClosedListener = listener;
        }


        /// <summary>
        /// This sets the combined listener that SetCallback feeds with (callbackName, blockid)
        /// pairs split on a comma.
        /// </summary>
        public static void SetInterstitialListener(Action<string, string> listener)
        {
            InitReceiver();

            AdInterstitialListener = listener;
        }
            
            
        // 初始化，创建一个名为AggregationInterstitialAd的游戏对象，这样可以用来接收安卓原生传给Unity的消息
        // 此方法只会调用一次
        public static void InitReceiver()
        {
            // Later calls skip creation while _instance is set. A destroyed receiver compares
            // equal to null under Unity's overloaded operator, so the next call would build a
            // fresh object.
            if (_instance == null)
            {
                // The native side addresses callbacks to this GameObject by name, so the name must
                // not change.
                GameObject go = new GameObject("AggregationInterstitialAd");
                // The receiver is kept across scene loads, so events that arrive after a scene
                // change still find it.
                DontDestroyOnLoad(go);
                // The component holds no state of its own. All listeners are static, so any
                // instance that receives a message reads the same fields.
                _instance = go.AddComponent<AggregationInterstitialAd>();
            }
        }

        // 提供个方法给到安卓原生调用，将广告的事件传递给Unity
        //InterstitialAdLoadSuccessListener
        public void SetInterstitialAdLoadSuccessCallback(string message)
        {
            if (interstitialAdLoadSuccessListener != null)
            {
                // The whole message is passed on unparsed as the blockid.
                interstitialAdLoadSuccessListener(message);
            }
        }

        //InterstitialAdLoadFailedListener
        public void SetInterstitialAdLoadFailedCallback(string message)
        {
            if (interstitialAdLoadFailedListener != null)
            {
                // Expects "blockid<&&>errormsg". A missing separator throws on strList[1].
                var strList = System.Text.RegularExpressions.Regex.Split(message, "<&&>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var blockid = strList[0];
                var errormsg = strList[1];

                interstitialAdLoadFailedListener(blockid, errormsg);
            }
        }

        //InterstitialAdShowSuccessListener
        public void SetInterstitialAdShowSuccessCallback(string message)
        {
            if (interstitialAdShowSuccessListener != null)
				{
					// No splitting happens here, so any separator text stays inside the blockid.
					interstitialAdShowSuccessListener(message);
				}
        }

        //InterstitialAdShowFailedListener
        public void SetInterstitialAdShowFailedCallback(string message)
        {
            if (interstitialAdShowFailedListener != null)
				{
					// This is the same two-part split as the load-failed path. The separator is
					// matched literally, because <, & and > are not regex metacharacters, and
					// IgnoreCase has no effect on them. For "b1<&&>timeout<&&>x" the listener gets
					// ("b1", "timeout"), and the third part is dropped.
					var strList = System.Text.RegularExpressions.Regex.Split(message,"<&&>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					var blockid = strList[0];
					var errormsg = strList[1];
					
					interstitialAdShowFailedListener(blockid, errormsg);
				}
        }

        //InterstitialAdDidClickedListener
        public void SetInterstitialAdDidClickedCallback(string message)
        {
            if (interstitialAdDidClickedListener != null)
            {
                // This forwards the message unchanged as the blockid.
                interstitialAdDidClickedListener(message);
            }
        }

        //InterstitialAdDidClosedListener
        public void SetInterstitialAdDidClosedCallback(string message)
        {
            if (interstitialAdDidClosedListener != null)
            {
                // This forwards the message unchanged as the blockid.
                interstitialAdDidClosedListener(message);
            }
        }


        public void SetCallback(string message)
        {
			// Expects "callbackName,blockid". For "onShow,b2" the listener gets ("onShow", "b2").
			// Without a comma, strList[1] throws. Extra commas cut the blockid short.
			var strList = message.Split(',');
			SetInterstitialStateAndBlockid(strList[0], strList[1]);
        }

        /// <summary>
        /// Being static, this reads the shared AdInterstitialListener no matter which instance
        /// received the message. It does nothing when that field is null.
        /// </summary>
        protected static void SetInterstitialStateAndBlockid(string interstitialCallbackFunction, string blockid)
		{
			if (AdInterstitialListener != null)
			{
				AdInterstitialListener(interstitialCallbackFunction, blockid);
			}
		}

        //* LoadFailed
        public void SetLoadFailCallback(string message)
        {
            if (InterstitialAdLoadFailListener != null)
            {
                // Three-part format "blockid<&&>positionid<&&>errormsg". With fewer than two
                // separators, strList[2] throws.
                var  strList = System.Text.RegularExpressions.Regex.Split(message, "<&&>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var blockid = strList[0];
                var positionid = strList[1];
                var  errormsg = strList[2];

                // For "b1<&&>p1<&&>no fill" the listener receives ("b1", "p1", "no fill"). A
                // fourth part would be ignored.
                InterstitialAdLoadFailListener(blockid, positionid, errormsg);
            }
        }

        //* ShowFailed
        public void SetShowFailCallback(string message)
        {

            if (InterstitialAdShowFailListener != null)
            {
                // This uses the same three-part split and index rules as SetLoadFailCallback. A
                // message with only one separator throws on strList[2].
                var  strList = System.Text.RegularExpressions.Regex.Split(message, "<&&>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var blockid = strList[0];
                var positionid = strList[1];
                var  errormsg = strList[2];

                InterstitialAdShowFailListener(blockid, positionid, errormsg);
            }
        }

        //* DidPresent
        public void SetDidPresentCallback(string message)
        {

            if (InterstitialAdDidPresentListener != null)
            {
                // Two-part format "blockid<&&>positionid". Any further parts are ignored.
                var  strList = System.Text.RegularExpressions.Regex.Split(message, "<&&>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var blockid = strList[0];
                var positionid = strList[1];

                // For "b1<&&>p1" the listener receives ("b1", "p1").
                InterstitialAdDidPresentListener(blockid, positionid);
            }
        }

        //* DidDismiss
        public void SetDidDismissCallback(string message)
        {

            if (InterstitialAdDidDismissListener != null)
            {
                // This is the same two-part split as SetDidPresentCallback. A message without the
                // separator throws on strList[1] before the listener runs.
                var  strList = System.Text.RegularExpressions.Regex.Split(message, "<&&>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var blockid = strList[0];
                var positionid = strList[1];

                InterstitialAdDidDismissListener(blockid, positionid);
            }
        }
    }
}
