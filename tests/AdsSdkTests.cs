/*
 * Tests drive the ad SDK classes the way the native side does: each test registers listeners that
 * append to the seen list, sends messages by object and method name through Scene.Send, and
 * compares the list in order. Message fields are joined by "<&&>", or by a comma for SetCallback.
 * Extra fields are dropped. Too few fields throw IndexOutOfRangeException, and that exception
 * reaches the test.
 */
using System;
using System.Collections.Generic;
using AggregationAdsSDK;
using UnityEngine;
using Xunit;

public class AdsSdkTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts with an empty list.
    /// </summary>
    readonly List<string> seen = new List<string>();

    [Fact]
    public void ConsentMessageReachesTheListenerAsFalseOnlyForZero()
    {
        // Called only to show they run without throwing before any listener is set.
        AdsBasicFrameworkManager.updateConsent(true);
        AdsBasicFrameworkManager.showPrivacyPolicy();
        AdsBasicFrameworkManager.SetConsentSetListener(consent => seen.Add(consent.ToString()));

        // Only "0" means refused: "", "1" and even "false" all come through as True.
        foreach (string message in new[] { "0", "1", "", "false" })
            Scene.Send("AdsBasicFrameworkManager", "SetConsentSetListenerCallback", message);

        Assert.Equal(new[] { "False", "True", "True", "True" }, seen);
    }

    [Fact]
    public void BannerCallsShareOneReceiverAndItsEightListenersFire()
    {
        AggregationBannerAd.InitSDK("key", new[] { "b1" });
        // InitSDK creates the receiver. ShowAd and CloseAd must reuse it rather than add a second
        // object or component.
        GameObject receiver = GameObject.Find("AggregationBannerAd");
        AggregationBannerAd.ShowAd("b1");
        Assert.False(AggregationBannerAd.IsAvailable("b1"));
        AggregationBannerAd.CloseAd("b1");
        Assert.Same(receiver, GameObject.Find("AggregationBannerAd"));
        Assert.Single(receiver.GetComponents<AggregationBannerAd>());

        AggregationBannerAd.SetBannerAdLoadSuccessListener(b => seen.Add("loaded " + b));
        AggregationBannerAd.SetBannerAdLoadFailListener((b, e) => seen.Add("load failed " + b + " " + e));
        AggregationBannerAd.SetBannerAdDidPresentListener(b => seen.Add("presented " + b));
        AggregationBannerAd.SetBannerAdShowFailedListener((b, e) => seen.Add("show failed " + b + " " + e));
        AggregationBannerAd.SetBannerAdAutoRefreshSuccessListener(b => seen.Add("refreshed " + b));
        AggregationBannerAd.SetBannerAdAutoRefreshFailedListener((b, e) => seen.Add("refresh failed " + b + " " + e));
        AggregationBannerAd.SetBannerAdDidClickedListener(b => seen.Add("clicked " + b));
        AggregationBannerAd.SetBannerAdDidDismissListener(b => seen.Add("dismissed " + b));

        Scene.Send("AggregationBannerAd", "SetBannerAdLoadSuccessCallback", "b1");
        // The id and the error are split at "<&&>", so "b1<&&>timeout" gives b1 and timeout.
        Scene.Send("AggregationBannerAd", "SetBannerAdLoadFailCallback", "b1<&&>timeout");
        Scene.Send("AggregationBannerAd", "SetBannerAdDidPresentCallback", "b1");
        Scene.Send("AggregationBannerAd", "SetBannerAdShowFailCallback", "b1<&&>no fill");
        Scene.Send("AggregationBannerAd", "SetBannerAdAutoRefreshSuccessCallback", "b1");
        // Only the first two fields are used, so "dropped" never reaches the listener.
        Scene.Send("AggregationBannerAd", "SetBannerAdAutoRefreshFailedCallback", "b1<&&>busy<&&>dropped");
        Scene.Send("AggregationBannerAd", "SetBannerAdDidClickedCallback", "b1");
        Scene.Send("AggregationBannerAd", "SetBannerAdDidDismissCallback", "b1");

        Assert.Equal(new[] { "loaded b1", "load failed b1 timeout", "presented b1", "show failed b1 no fill",
            "refreshed b1", "refresh failed b1 busy", "clicked b1", "dismissed b1" }, seen);
    }

    [Fact]
    public void FailMessageWithoutSeparatorThrows()
    {
        AggregationBannerAd.SetBannerAdLoadFailListener((b, e) => seen.Add(b));
        // With no "<&&>" the split yields one field, so reading the error throws before the
        // listener runs.
        Assert.Throws<IndexOutOfRangeException>(() => Scene.Send("AggregationBannerAd", "SetBannerAdLoadFailCallback", "b1"));
        Assert.Empty(seen);
    }

    [Fact]
    public void InterstitialTypedListenersFire()
    {
        AggregationInterstitialAd.SetInterstitialAdLoadSuccessListener(b => seen.Add("loaded " + b));
        AggregationInterstitialAd.SetInterstitialAdLoadFailedListener((b, e) => seen.Add("load failed " + b + " " + e));
        AggregationInterstitialAd.SetInterstitialAdShowSuccessListener(b => seen.Add("shown " + b));
        AggregationInterstitialAd.SetInterstitialAdShowFailedListener((b, e) => seen.Add("show failed " + b + " " + e));
        AggregationInterstitialAd.SetInterstitialAdDidClickedListener(b => seen.Add("clicked " + b));
        AggregationInterstitialAd.SetInterstitialAdDidClosedListener(b => seen.Add("closed " + b));

        Scene.Send("AggregationInterstitialAd", "SetInterstitialAdLoadSuccessCallback", "i1");
        Scene.Send("AggregationInterstitialAd", "SetInterstitialAdLoadFailedCallback", "i1<&&>timeout");
        Scene.Send("AggregationInterstitialAd", "SetInterstitialAdShowSuccessCallback", "i1");
        Scene.Send("AggregationInterstitialAd", "SetInterstitialAdShowFailedCallback", "i1<&&>no fill");
        Scene.Send("AggregationInterstitialAd", "SetInterstitialAdDidClickedCallback", "i1");
        Scene.Send("AggregationInterstitialAd", "SetInterstitialAdDidClosedCallback", "i1");

        Assert.Equal(new[] { "loaded i1", "load failed i1 timeout", "shown i1", "show failed i1 no fill", "clicked i1", "closed i1" }, seen);
    }

    [Fact]
    public void InterstitialActionListenersGivenToShowCacheAndPreloadFire()
    {
        // Called only to show it runs without throwing before listeners are set.
        AggregationInterstitialAd.ValidateIntergration();
        AggregationInterstitialAd.SetInterstitialListener((name, b) => seen.Add(name + " " + b));
        AggregationInterstitialAd.ShowCache("i2", (b, p) => seen.Add("presented " + b + " " + p),
            (b, p) => seen.Add("dismissed " + b + " " + p), (b, p, e) => seen.Add("show failed " + b + " " + p + " " + e));
        AggregationInterstitialAd.Preload("i2", (b, p, e) => seen.Add("load failed " + b + " " + p + " " + e));

        // SetCallback splits at a comma into the event name and the ad, so "onShow,i2" gives
        // onShow and i2.
        Scene.Send("AggregationInterstitialAd", "SetCallback", "onShow,i2");
        // The listeners given to ShowCache and Preload take three fields, and the third is the
        // error.
        Scene.Send("AggregationInterstitialAd", "SetLoadFailCallback", "i2<&&>p1<&&>timeout");
        Scene.Send("AggregationInterstitialAd", "SetShowFailCallback", "i2<&&>p1<&&>no fill");
        // A third field on a present message is dropped.
        Scene.Send("AggregationInterstitialAd", "SetDidPresentCallback", "i2<&&>p1<&&>ignored");
        Scene.Send("AggregationInterstitialAd", "SetDidDismissCallback", "i2<&&>p1");

        Assert.Equal(new[] { "onShow i2", "load failed i2 p1 timeout", "show failed i2 p1 no fill", "presented i2 p1", "dismissed i2 p1" }, seen);
        Assert.Throws<IndexOutOfRangeException>(() => Scene.Send("AggregationInterstitialAd", "SetCallback", "onShow"));
        // Two fields are too few for a load fail, which needs three.
        Assert.Throws<IndexOutOfRangeException>(() => Scene.Send("AggregationInterstitialAd", "SetLoadFailCallback", "i2<&&>timeout"));
    }

    [Fact]
    public void VideoListenersFireAndOnlyNoDeniesTheReward()
    {
        AggregationVideoAd.SetVideoAdLoadSuccessListener(() => seen.Add("loaded"));
        AggregationVideoAd.SetVideoAdLoadFailedListener(e => seen.Add("load failed " + e));
        AggregationVideoAd.SetVideoAdShowSuccessListener(b => seen.Add("shown " + b));
        AggregationVideoAd.SetVideoAdShowFailedListener((b, e) => seen.Add("show failed " + b + " " + e));
        AggregationVideoAd.SetVideoAdDidClickedListener(b => seen.Add("clicked " + b));
        AggregationVideoAd.SetVideoAdIsRewardListener((b, r) => seen.Add("reward " + b + " " + r));
        AggregationVideoAd.SetVideoAdDidClosedListener(b => seen.Add("closed " + b));
        AggregationVideoAd.SetVideoAdListener((m, b) => seen.Add(m + " " + b));
        AggregationVideoAd.SetVideoAdErrorMsgListener(m => seen.Add("error " + m));

        Scene.Send("AggregationVideoAd", "SetVideoAdLoadSuccessCallback", "v1");
        // Load fail passes the whole message as the error, with no ad id.
        Scene.Send("AggregationVideoAd", "SetVideoAdLoadFailedCallback", "timeout");
        Scene.Send("AggregationVideoAd", "SetVideoAdShowSuccessCallback", "v1");
        Scene.Send("AggregationVideoAd", "SetVideoAdShowFailedCallback", "v1<&&>no fill");
        Scene.Send("AggregationVideoAd", "SetVideoAdDidClickedCallback", "v1");
        // Only "NO" exactly denies the reward: "YES" and lowercase "no" both give True.
        Scene.Send("AggregationVideoAd", "SetVideoAdIsRewardCallback", "v1<&&>YES");
        Scene.Send("AggregationVideoAd", "SetVideoAdIsRewardCallback", "v1<&&>NO");
        Scene.Send("AggregationVideoAd", "SetVideoAdIsRewardCallback", "v1<&&>no");
        Scene.Send("AggregationVideoAd", "SetVideoAdDidClosedCallback", "v1");
        Scene.Send("AggregationVideoAd", "SetCallback", "finished,v1");
        Scene.Send("AggregationVideoAd", "SetErrorMsgCallback", "broken");

        Assert.Equal(new[] { "loaded", "load failed timeout", "shown v1", "show failed v1 no fill", "clicked v1",
            "reward v1 True", "reward v1 False", "reward v1 True", "closed v1", "finished v1", "error broken" }, seen);
        // Without "<&&>" the reward flag is missing and the split index is out of range.
        Assert.Throws<IndexOutOfRangeException>(() => Scene.Send("AggregationVideoAd", "SetVideoAdIsRewardCallback", "v1"));
    }

    [Fact]
    public void NativeAdAnswersItsSampleData()
    {
        AggregationNativeAd.SetOptionInfo(new NativeAdExtraOptionInfo { logoLocation = NativeLogoLocation.BottomRight });
        // The id n1 has never been loaded, yet sample data comes back, with empty strings for the
        // local image paths.
        NativeAdDataInfo data = AggregationNativeAd.GetNativeAdData("n1");

        Assert.Equal("demo_blockid", data.blockid);
        Assert.Equal("demo_title", data.title);
        Assert.Equal(string.Empty, data.iconLocalURL);
        Assert.Equal(new[] { "", "" }, data.mainfigureLocalImgUrls);
        Assert.Equal(5, data.rating);
        // Reporting a show or a close returns false here.
        Assert.False(AggregationNativeAd.ReportNativeAdShow("n1", new string[0], new NativeAdDetailsInfo { isGame = true }));
        Assert.False(AggregationNativeAd.ReportNativeAdClose("n1"));
        Assert.NotNull(GameObject.Find("AggregationNativeAd").GetComponent<AggregationNativeAd>());
    }

    [Fact]
    public void SplashCreatesItsReceiver()
    {
        // Showing a splash ad is enough to create its receiver object.
        AggregationSplashAd.initAndShowAd("key", "s1");
        Assert.NotNull(GameObject.Find("AggregationSplashAd").GetComponent<AggregationSplashAd>());
    }
}
