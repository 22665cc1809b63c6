// Stand-in for the phone's Android side reached through AndroidJavaClass/AndroidJavaObject. The
// device is not rebuilt: UnityPlayer.currentActivity is one object that prints and keeps each
// call, answers the display metrics, the SDK version and an application context, and nothing more.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        // The stand-in device's display density and SDK version; a test may set them.
        public static float Xdpi = 160f;
        public static float Ydpi = 160f;
        public static int SdkVersion = 30;

        public readonly string className;
        public readonly List<string> Calls = new List<string>();
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Debug.Log(className + "." + call);
            switch (methodName)
            {
                case "getWindowManager": return (T)(object)new AndroidJavaObject("android.view.WindowManager");
                case "getDefaultDisplay": return (T)(object)new AndroidJavaObject("android.view.Display");
                case "getApplicationContext": return (T)(object)new AndroidJavaObject("android.content.Context");
                case "GetAndroidSDKVersion": return (T)(object)SdkVersion;
                case "getMetrics":
                    AndroidJavaObject metrics = (AndroidJavaObject)args[0];
                    metrics.fields["xdpi"] = Xdpi;
                    metrics.fields["ydpi"] = Ydpi;
                    break;
            }
            return default;
        }

        // The stand-in holds no JNI reference, so there is nothing to release.
        public void Dispose() { }

        public T Get<T>(string fieldName) => fields.TryGetValue(fieldName, out object value) ? (T)value : default;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public static readonly AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");

        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) =>
            className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? (T)(object)currentActivity : default;
    }
}
