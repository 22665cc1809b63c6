/*
 * Bridges consent handling between native code and Unity. Static calls lazily create one
 * persistent receiver object, and a native message delivered to SetConsentSetListenerCallback is
 * turned into a bool for the single registered listener. updateConsent and showPrivacyPolicy only
 * ensure the receiver exists and log a tag.
 */
using AggregationAdsSDK;
using UnityEngine;
using UnityEngine.Events;

namespace AggregationAdsSDK
{
    public class AdsBasicFrameworkManager : MonoBehaviour
    {
        public delegate void ConsentSetListener(bool consent);

        /// <summary>
        /// Only one listener is held. Each SetConsentSetListener call replaces it, and passing null
        /// clears it.
        /// </summary>
        private static ConsentSetListener consentSetListener;

        // 单例模式
        private static AdsBasicFrameworkManager _instance;

        public static void updateConsent(bool consent)
        {
            InitReceiver();

                Debug.Log("AdsBasicFrameworkManager:updateConsent");
        }

        public static void showPrivacyPolicy()
        {
            InitReceiver();

                Debug.Log("AdsBasicFrameworkManager:showPrivacyPolicy");
        }

        public static void SetConsentSetListener(ConsentSetListener listener)
        {
            InitReceiver();

            consentSetListener = listener;
        }

        // 初始化，创建一个名为AdsBasicFrameworkManager的游戏对象，这样可以用来接收安卓原生传给Unity的消息
        // 此方法只会调用一次
        public static void InitReceiver()
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("AdsBasicFrameworkManager");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<AdsBasicFrameworkManager>();
            }
        }

        // 提供个方法给到安卓原生调用，将广告的事件传递给Unity
        public void SetConsentSetListenerCallback(string message)
        {
            if (consentSetListener != null)
            {
                // Only the exact text "0" maps to false. "1", an empty string, null or any other
                // text maps to true.
                consentSetListener(message != "0");
            }
        }
    }
}
