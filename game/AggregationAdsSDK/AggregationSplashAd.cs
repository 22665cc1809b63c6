/*
 * Splash-ad entry point: initAndShowAd only creates the persistent receiver object through
 * InitReceiver and does nothing with the app key or block id.
 */
using AggregationAdsSDK;
using UnityEngine;
using UnityEngine.Events;

namespace AggregationAdsSDK
{
    public class AggregationSplashAd : MonoBehaviour
    {
   
        // 单例模式
        private static AggregationSplashAd _instance;

        public static void initAndShowAd(string appkey, string blockid)
        {
            InitReceiver();
        }

        // 初始化，创建一个名为AggregationSplashAd的游戏对象，这样可以用来接收安卓原生传给Unity的消息
        // 此方法只会调用一次
        public static void InitReceiver()
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("AggregationSplashAd");
                // Without this, a scene load would destroy the object, and the next call would
                // build a new one.
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<AggregationSplashAd>();
            }
        }

        public class AggregationSplashAdAndroid
        {
        }
    }
}
