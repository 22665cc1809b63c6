// Example program: plays Unity's part and the phone's. It loads the scene, registers listeners that
// print what reaches them, asks for the ad ids given as arguments, and delivers each line of
// standard input ("GameObjectName Method message") as a native message, one frame after each.
using System;
using AggregationAdsSDK;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        // AddComponent runs Awake straight away, so each Instance is set as soon as its line ends.
        // PlatformControl.Instance is read just below, so these two lines must come first.
        new GameObject("AudioManager").AddComponent<AudioManager>();
        new GameObject("PlatformControl").AddComponent<PlatformControl>();

        // sdkCallBack gets the bool outcome of an ad or reward. nativeCallBack gets native text
        // that PlatformControl passes through unchanged, such as CLICK_4.
        PlatformControl.Instance.sdkCallBack = result => Console.WriteLine("sdkCallBack: " + result);
        PlatformControl.Instance.nativeCallBack = result => Console.WriteLine("nativeCallBack: " + result);
        AdsBasicFrameworkManager.SetConsentSetListener(consent => Console.WriteLine("consent: " + consent));

        AggregationBannerAd.SetBannerAdLoadSuccessListener(b => Console.WriteLine("banner loaded: " + b));
        AggregationBannerAd.SetBannerAdLoadFailListener((b, e) => Console.WriteLine("banner load failed: " + b + ", " + e));
        AggregationBannerAd.SetBannerAdDidPresentListener(b => Console.WriteLine("banner presented: " + b));
        AggregationBannerAd.SetBannerAdShowFailedListener((b, e) => Console.WriteLine("banner show failed: " + b + ", " + e));
        AggregationBannerAd.SetBannerAdAutoRefreshSuccessListener(b => Console.WriteLine("banner refreshed: " + b));
        AggregationBannerAd.SetBannerAdAutoRefreshFailedListener((b, e) => Console.WriteLine("banner refresh failed: " + b + ", " + e));
        AggregationBannerAd.SetBannerAdDidClickedListener(b => Console.WriteLine("banner clicked: " + b));
        AggregationBannerAd.SetBannerAdDidDismissListener(b => Console.WriteLine("banner dismissed: " + b));

        AggregationInterstitialAd.SetInterstitialAdLoadSuccessListener(b => Console.WriteLine("interstitial loaded: " + b));
        AggregationInterstitialAd.SetInterstitialAdLoadFailedListener((b, e) => Console.WriteLine("interstitial load failed: " + b + ", " + e));
        AggregationInterstitialAd.SetInterstitialAdShowSuccessListener(b => Console.WriteLine("interstitial shown: " + b));
        AggregationInterstitialAd.SetInterstitialAdShowFailedListener((b, e) => Console.WriteLine("interstitial show failed: " + b + ", " + e));
        AggregationInterstitialAd.SetInterstitialAdDidClickedListener(b => Console.WriteLine("interstitial clicked: " + b));
        AggregationInterstitialAd.SetInterstitialAdDidClosedListener(b => Console.WriteLine("interstitial closed: " + b));
        AggregationInterstitialAd.SetInterstitialListener((name, b) => Console.WriteLine("interstitial " + name + ": " + b));
        // These listeners fire on three-field messages, such as "interstitial<&&>p1<&&>timeout"
        // for SetLoadFailCallback.
        AggregationInterstitialAd.ShowCache("interstitial",
            (b, p) => Console.WriteLine("interstitial presented: " + b + ", " + p),
            (b, p) => Console.WriteLine("interstitial dismissed: " + b + ", " + p),
            (b, p, e) => Console.WriteLine("interstitial show failed: " + b + ", " + p + ", " + e));
        AggregationInterstitialAd.Preload("interstitial", (b, p, e) => Console.WriteLine("interstitial load failed: " + b + ", " + p + ", " + e));

        AggregationVideoAd.SetVideoAdLoadSuccessListener(() => Console.WriteLine("video loaded"));
        AggregationVideoAd.SetVideoAdLoadFailedListener(e => Console.WriteLine("video load failed: " + e));
        AggregationVideoAd.SetVideoAdShowSuccessListener(b => Console.WriteLine("video shown: " + b));
        AggregationVideoAd.SetVideoAdShowFailedListener((b, e) => Console.WriteLine("video show failed: " + b + ", " + e));
        AggregationVideoAd.SetVideoAdDidClickedListener(b => Console.WriteLine("video clicked: " + b));
        AggregationVideoAd.SetVideoAdIsRewardListener((b, r) => Console.WriteLine("video reward: " + b + ", " + r));
        AggregationVideoAd.SetVideoAdDidClosedListener(b => Console.WriteLine("video closed: " + b));
        AggregationVideoAd.SetVideoAdListener((m, b) => Console.WriteLine("video " + m + ": " + b));
        AggregationVideoAd.SetVideoAdErrorMsgListener(m => Console.WriteLine("video error: " + m));

        foreach (string id in args)
        {
            PlatformControl.Instance.SDKCallBack(int.Parse(id));
        }

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // The split stops at three parts, so the message keeps its spaces:
            // "AggregationBannerAd SetBannerAdLoadFailCallback b1<&&>no fill" gives the message
            // "b1<&&>no fill".
            string[] parts = line.Split(' ', 3);
            GameObject receiver = GameObject.Find(parts[0]);
            if (receiver == null)
            {
                // An unknown object name is logged, and the line still counts as a frame.
                Debug.LogError("SendMessage: object " + parts[0] + " not found!");
            }
            else
            {
                try
                {
                    // A missing method name becomes "" and is logged as having no receiver. A
                    // missing message becomes "", which a fail callback rejects by throwing.
                    receiver.SendMessage(parts.Length > 1 ? parts[1] : "", parts.Length > 2 ? parts[2] : "");
                }
                catch (Exception e)
                {
                    // Exceptions arrive here with their own type, such as IndexOutOfRangeException
                    // for a fail message without "<&&>". They are logged so that one bad line does
                    // not end the run.
                    Debug.LogError(e.GetType().Name + ": " + e.Message);
                }
            }
            // Each line is one frame of 1/60 s, so a reward cooldown or a pending Destroy moves
            // forward with the input.
            Host.RunFrame(1 / 60f);
        }

        // After input ends, frames keep running until every coroutine has finished, such as a
        // reward cooldown that outlasts one second.
        while (Host.HasCoroutines)
        {
            Host.RunFrame(1 / 60f);
        }
        // Game time is the number of frames times 1/60 s, so three input lines and no coroutines
        // print 0.05 s.
        Console.WriteLine("game time: " + Time.time.ToString("0.00") + " s");
        return 0;
    }
}
