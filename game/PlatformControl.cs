/*
 * Bridges the game and a native ad layer. A singleton that persists across scenes sends ad
 * requests through SDK or by calling Java methods on the Android activity. It turns string
 * messages sent back from Android or iOS into calls to the sdkCallBack and nativeCallBack
 * delegates, and mutes or resumes audio through AudioManager around reward results. A "channel"
 * message sets the channel name and the length of the reward cooldown that ADSTIME counts down.
 */
using Facebook.MiniJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using OneSDK;


public class PlatformControl : MonoBehaviour
{
    public static PlatformControl Instance { get; private set; }
    /// <summary>
    /// Keeps one instance: a copy that arrives later, for example with a newly loaded scene,
    /// destroys its own GameObject at once.
    /// </summary>
    private void Awake()
    {
        if (Instance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }

    void Start()
    {

    }

    public delegate void ADSDKDelegate(bool result);
    public ADSDKDelegate sdkCallBack;

    public delegate void NATIVESDKDelegate(string result);
    public NATIVESDKDelegate nativeCallBack;

    public static int GuideValue = -1;


    public static string channel;
    /// <summary>
    /// Cooldown length in seconds, set only by a "channel" message; curTime counts up toward it.
    /// </summary>
    private int adsTime = 0;
    private int curTime = 0;

    /// <summary>
    /// False while ADSTIME is running.
    /// </summary>
    private static bool isVideoPlay = true;

    public void nullCallBack(bool result) { }
    /// <summary>
    /// With adsTime 30 this waits 30 one-second steps; with 0 or less the loop is skipped and
    /// isVideoPlay turns true again at once.
    /// </summary>
    IEnumerator ADSTIME()
    {
        while (adsTime - curTime > 0)
        {
            curTime++;
            yield return new WaitForSeconds(1);
        }
        curTime = 0;
        isVideoPlay = true;
    }

    public AndroidJavaObject GetAndroidObject()
    {
        using AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }



    //调用sdk函数
    public void SDKCallBack(params object[] args)
    {
        // Unboxes the code, so args[0] must be a boxed int. Code 0 matches no branch and does
        // nothing.
        if ((int)args[0] == 999)
            SDK.showBanner();
        else
        {
            if ((int)args[0] == 100 || 200 == (int)args[0])
            {

            }
            else if ((int)args[0] < 0)
            {
                // Negative codes request a rewarded video and positive ones an interstitial;
                // either result is passed on to sdkCallBack.
                SDK.playVideoAd((int)args[0], (ret) => { this.sdkCallBack(ret); });
            }
            else if ((int)args[0] > 0)
            {
                SDK.playScreenAd((int)args[0], (ret) => { this.sdkCallBack(ret); });
            }
        }
    }


    //CALL SDK 在调用一个SDK Android方法的时候
    public void UnityCallAndroid(params object[] args)
    {
        using AndroidJavaObject jo = GetAndroidObject();
        // Sends only the first argument, as a string, to the activity's UnityCallAndroid method.
        jo.Call("UnityCallAndroid", args[0].ToString());

    }

    public void NativeCallBack(string adIndex)
    {
        using AndroidJavaObject jo = GetAndroidObject();
        jo.Call("NativeCallBack", adIndex);
    }

    public void AndroidCallUnity(string value)
    {
        // For example "channel_store_30" gives channel "store" and adsTime 30; a non-numeric third
        // part makes int.Parse throw.
        string[] parts=value.Split('_');
        switch(parts[0])
        {
            case "channel"://渠道信息
                if (parts.Length > 1)
                    channel = parts[1];
                if (parts.Length > 2)
                    adsTime = int.Parse(parts[2]);
                break;
            case "CLICK":
                nativeCallBack(value);//原生广告点击
                break;
            case "MUSIC":
                Debug.LogError("music===");
                AudioManager.Instance.SetAdsMuteStop();
                break;
            case "1":
                sdkCallBack(true);//激励视频播放
                // Only the first reward starts the cooldown; later rewards still call back and
                // play the sound again but start no second timer until ADSTIME sets isVideoPlay again.
                if (isVideoPlay)
                {
                    isVideoPlay = false;
                    StartCoroutine(ADSTIME());
                }
                AudioManager.Instance.SetAdsMutePlay();
                break;
            case "0":
                sdkCallBack(false);//激励视频未播放
                AudioManager.Instance.SetAdsMutePlay();
                break;
            // "2", and any prefix not matched above, passes the whole raw message to
            // nativeCallBack.
            case "2":
                nativeCallBack(value);
                break;
            default:
                nativeCallBack(value);
                break;
        }
    }

    public void IOSCallBack(string value)
    {
        // Expects at least two comma-separated fields, such as "video,1"; a result other than 0 or
        // 1 calls nothing back.
        int res = int.Parse(value.Split(',')[1]);

        if (1 == res)
        {
            sdkCallBack(true);//激励视频播放
        }
        else if (0 == res)
        {
            sdkCallBack(false);//激励视频未播放
        }
    }

    void Update()
    {

    }

}
