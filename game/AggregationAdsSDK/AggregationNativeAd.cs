/*
 * Static facade for native ads in which every call first ensures one persistent receiver
 * GameObject exists. The configuration and reporting methods do nothing further, GetNativeAdData
 * returns a fixed sample NativeAdDataInfo, and the report methods return false. Unlike the banner
 * class, it keeps no listeners.
 */
using AggregationAdsSDK;
using UnityEngine;
using UnityEngine.Events;

namespace AggregationAdsSDK
{
    public class AggregationNativeAd : MonoBehaviour
    {

        // 单例模式
        private static AggregationNativeAd _instance;
        
        public static void InitSDK(string appkey, string[] blockids)
        {
            InitReceiver();
        }

        public static void SetDefaultLogPrint(bool isEnable)
        {
            InitReceiver();
        }

        public static void SetDebug(bool isDebug)
        {
            InitReceiver();
        }

        public static void SetWriteLogFile(bool isWriteLogFile)
        {
            InitReceiver();
        }

        public static void ValidateIntergration()
        {
            InitReceiver();
                Debug.Log("AggregationNativeAd:ValidateIntergration");

        }

        public static string GetCurrentSDKVersion()
        {
            InitReceiver();
                Debug.Log("AggregationNativeAd:GetCurrentSDKVersion");
                return string.Empty;
        }

        public static void SetLogLevel(string logLevel)
        {
            InitReceiver();

                Debug.Log("AggregationNativeAd:SetLogLevel");
        }

        public static void SetOptionInfo(NativeAdExtraOptionInfo optionInfo)
        {
            InitReceiver();
        }

        /// <summary>
        /// Ignores blockid and builds a new object with fixed sample text, rating 5 and two empty
        /// image paths. Each call returns a fresh instance.
        /// </summary>
        public static NativeAdDataInfo GetNativeAdData(string blockid)
        {
            InitReceiver();

            NativeAdDataInfo nativeAdDataInfo = new NativeAdDataInfo();
            nativeAdDataInfo.blockid = "demo_blockid";
            nativeAdDataInfo.adName = "demo_adName";
            nativeAdDataInfo.title = "demo_title";
            nativeAdDataInfo.iconLocalURL = "demo_iconLocalURL";
            nativeAdDataInfo.iconLocalURL = string.Empty;
            string[] img = new string[] {string.Empty,string.Empty};
            nativeAdDataInfo.mainfigureLocalImgUrls = img;
            nativeAdDataInfo.descriptionText = "demo_descriptionText";
            nativeAdDataInfo.rating = 5;
            nativeAdDataInfo.actionLanguageText = "立即安装";
            return nativeAdDataInfo;
        }

        public static void SetIsCanClick(string blockid,bool isCanClick)
        {
            InitReceiver();
        }

        /// <summary>
        /// Only ensures the receiver exists; the click is not recorded anywhere in this class.
        /// </summary>
        public static void ReportNativeAdClick(string blockid)
        {
            InitReceiver();

        }

        /// <summary>
        /// Returns false for any blockid. ReportNativeAdShow below does the same and ignores
        /// location and detailsInfo.
        /// </summary>
        public static bool ReportNativeAdClose(string blockid)
        {
            InitReceiver();

            return false;
        }

        public static bool ReportNativeAdShow(string blockid,string[] location,NativeAdDetailsInfo detailsInfo)
        {
            InitReceiver();

            return false;
        }


        // 初始化，创建一个名为AggregationNativeAd的游戏对象，这样可以用来接收安卓原生传给Unity的消息
        // 此方法只会调用一次
        public static void InitReceiver()
        {
            // Unity overloads == so that a destroyed component also counts as null, which makes
            // this recreate the receiver rather than reuse a dead one.
            if (_instance == null)
            {
                GameObject go = new GameObject("AggregationNativeAd");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<AggregationNativeAd>();
            }
        }

        /// <summary>
        /// Nested empty class with no members.
        /// </summary>
        public class AggregationNativeAdAndroid
        {
        }
    }
}
