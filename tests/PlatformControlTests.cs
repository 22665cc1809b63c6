/*
 * Tests PlatformControl through the first instance in the scene. The constructor routes its bool
 * sdkCallBack and its string nativeCallBack into seen. Each test then sends native messages or
 * calls its methods, and checks the list, the sound and the calls made on Android.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlatformControlTests
{
    readonly List<string> seen = new List<string>();
    readonly PlatformControl platform = Scene.First;

    public PlatformControlTests()
    {
        platform.sdkCallBack = result => seen.Add(result.ToString());
        platform.nativeCallBack = result => seen.Add(result);
    }

    [Fact]
    public void FirstInstanceSurvivesAndASecondDestroysItself()
    {
        PlatformControl second = new GameObject("PlatformControl").AddComponent<PlatformControl>();

        Assert.Same(Scene.First, PlatformControl.Instance);
        // The second object is gone at once, without a frame running.
        Assert.True(second.gameObject == null);
        Assert.Same(Scene.First.gameObject, GameObject.Find("PlatformControl"));
    }

    [Fact]
    public void AdRequestsReachTheSdkAndItsResultReachesTheCallback()
    {
        string output = Scene.Output(() =>
        {
            foreach (int id in new[] { 999, -3, 5, 100, 200 }) platform.SDKCallBack(id);
        });

        Assert.Equal(new[] { "OneSDK.showBanner", "OneSDK.playVideoAd(-3)", "OneSDK.playScreenAd(5)" },
            output.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        Assert.Equal(new[] { "False", "False" }, seen);
    }

    [Fact]
    public void NativeMessagesSetTheChannelAndReachTheCallbacks()
    {
        // The text after the channel name must be an int, or a FormatException is thrown.
        Scene.Send("PlatformControl", "AndroidCallUnity", "channel_xyz_2");
        Scene.Send("PlatformControl", "AndroidCallUnity", "CLICK_4");
        Scene.Send("PlatformControl", "AndroidCallUnity", "other");
        // MUSIC pauses the sound, and "0" lets it play again and reports False. CLICK_4 and other
        // pass through unchanged.
        Scene.Send("PlatformControl", "AndroidCallUnity", "MUSIC");
        Assert.True(AudioListener.pause);
        Scene.Send("PlatformControl", "AndroidCallUnity", "0");
        Assert.False(AudioListener.pause);

        Assert.Equal("xyz", PlatformControl.channel);
        Assert.Equal(new[] { "CLICK_4", "other", "False" }, seen);
        Assert.Throws<FormatException>(() => Scene.Send("PlatformControl", "AndroidCallUnity", "channel_xyz_abc"));
    }

    [Fact]
    public void RewardStartsOneCooldownThatEndsAfterAdsTime()
    {
        Scene.Send("PlatformControl", "AndroidCallUnity", "channel_xyz_2");
        Scene.Send("PlatformControl", "AndroidCallUnity", "MUSIC");
        Scene.Send("PlatformControl", "AndroidCallUnity", "1");
        Assert.False(AudioListener.pause);

        // A second reward during the cooldown calls back and plays the sound again but starts nothing.
        Scene.Send("PlatformControl", "AndroidCallUnity", "MUSIC");
        Scene.Send("PlatformControl", "AndroidCallUnity", "1");
        Assert.False(AudioListener.pause);

        // The cooldown outlasts one 1-second frame and has ended by the second.
        Host.RunFrame(1f);
        Assert.True(Host.HasCoroutines);
        Host.RunFrame(1f);
        Assert.False(Host.HasCoroutines);
        // After the cooldown a reward still calls back True.
        Scene.Send("PlatformControl", "AndroidCallUnity", "1");
        Assert.False(AudioListener.pause);
        Scene.RunFrames();

        Assert.Equal(new[] { "True", "True", "True" }, seen);
    }

    [Fact]
    public void IOSResultReachesTheCallback()
    {
        Scene.Send("PlatformControl", "IOSCallBack", "x,1");
        Scene.Send("PlatformControl", "IOSCallBack", "x,0");
        // Only 1 and 0 after the comma call back; 2 gives nothing.
        Scene.Send("PlatformControl", "IOSCallBack", "x,2");

        Assert.Equal(new[] { "True", "False" }, seen);
    }

    [Fact]
    public void CallsToAndroidReachTheCurrentActivity()
    {
        platform.UnityCallAndroid("hello");
        platform.NativeCallBack("3");

        // currentActivity is one static object that keeps the calls from every test, so only the
        // last two are compared.
        Assert.Equal(new[] { "UnityCallAndroid(hello)", "NativeCallBack(3)" }, AndroidJavaClass.currentActivity.Calls.TakeLast(2));
    }
}
