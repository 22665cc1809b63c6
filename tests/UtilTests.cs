/*
 * Exercises the Util helpers against a simulated Unity host, with a 1920x1080 screen and Android
 * DPI set before the first Util call. Coroutine helpers are started on a Util component and driven
 * by Scene.RunFrames or Host.RunFrame in quarter-second frames, and each callback they invoke is
 * recorded as a string in seen so the whole sequence can be compared. The other tests call static
 * helpers directly and compare results with values worked out from the inputs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UtilTests
{
    // Util caches its screen figures and DPI on first use, so the device is set before any call.
    static UtilTests()
    {
        Screen.SetResolution(1920, 1080, true, 60);
        AndroidJavaObject.Xdpi = 400;
        AndroidJavaObject.Ydpi = 440;
    }

    /// <summary>
    /// Each test gets a new instance, so this record starts empty; tests that run several routines
    /// clear it between them.
    /// </summary>
    readonly List<string> seen = new List<string>();
    readonly Util runner = new GameObject("Util").AddComponent<Util>();

    /// <summary>
    /// Starts the routine and keeps advancing frames until no coroutine is left waiting, so the
    /// asserts that follow see every callback.
    /// </summary>
    void Run(System.Collections.IEnumerator routine)
    {
        runner.StartCoroutine(routine);
        Scene.RunFrames();
    }

    [Fact]
    public void ScreenScaleAndAspect()
    {
        Assert.Equal(1920 / 1334f, Util.GetRealScreenRate().x, 5);
        Assert.Equal(1920 / 1334f, Util.GetRealScreenRate().y, 5);
        Assert.True(Util.IsGetRealScreenRate());
        Assert.Equal(1920f, Util.GetPlayDisplaySizeW());
        Assert.Equal(1080f, Util.GetPlayDisplaySizeH());
        Util.CalcScreenAspect();
        // 1920x1080 reduces to 16:9 by dividing both by their common factor of 120.
        Assert.Equal((16, 9), (Util.AspectX, Util.AspectY));
        Assert.Equal(new Rect(0, 0, 1920, 1080), Util.GetScreenRect());
        Assert.Equal(1.125f, Util.GetScrennRate());
        Assert.False(Util.CheckUseSafeArea());
        Assert.False(Util.CheckiPhoneX());

        // Asking for 540 from 1920x1080 gives 960x540; asking for 2160 afterwards leaves the
        // screen at 960x540.
        Util.ChangeAspect(540);
        Assert.Equal((960, 540), (Screen.width, Screen.height));
        Util.ChangeAspect(2160);
        Assert.Equal((960, 540), (Screen.width, Screen.height));
        // Puts the screen back so other tests see the size the static constructor set.
        Screen.SetResolution(1920, 1080, true, 60);
    }

    [Fact]
    public void PhysicalSizeFromTheActivityDpi()
    {
        // The expected 420 lies midway between the 400 and 440 set above.
        Assert.Equal(420f, Util.GetDPI());
        // Pixels divided by DPI give inches, and 25.4 converts inches to millimetres, so 1920 /
        // 420 × 25.4 ≈ 116.1.
        Assert.Equal(1920 / 420f * 25.4f, Util.GetDisplayWidthMM(), 3);
        Assert.Equal(1080 / 420f * 25.4f, Util.GetDisplayHeightMM(), 3);
        // At 420 DPI, 25.4 mm is one inch, so 420 pixels, and 50.8 mm is 840.
        Assert.Equal(new Vector2(420, 840), Util.GetPixelRequiredTargetSize2D(new Vector2(25.4f, 50.8f)));
        Assert.Equal(8.4f, Util.GetScaleResuiredTargetSize2D(new Vector2(25.4f, 25.4f), new Vector2(100, 100), new Vector2(2, 2)).x, 3);
        Assert.Equal(420f, Util.GetDisplayPixelRequiredTargetSize(25.4f), 3);
    }

    [Fact]
    public void ShakeWalksThePairsAndEndsAtTheStart()
    {
        Run(Util.ShakeProc(1, 1f, new Vector2(10, 20), (x, y) => seen.Add(x + "," + y)));
        // At quarter-second frames over one second the callback runs six times: offsets of +1/−1
        // and −1/+1 alternate with the start position, and the last call lands on the start.
        Assert.Equal(new[] { "11,19", "10,20", "9,21", "10,20", "11,19", "10,20" }, seen);

        Action<float, float>[] actions = { (x, y) => seen.Add("a" + x + "," + y), (x, y) => seen.Add("b" + x + "," + y) };
        seen.Clear();
        Run(Util.MultiShakeProc(2, 0.25f, new[] { new Vector2(0, 0), new Vector2(5, 5) }, actions));
        // With a quarter second and a strength of 2, each action gets its own base position
        // shifted by +2/−2 once, then its base position twice.
        Assert.Equal(new[] { "a2,-2", "b7,3", "a0,0", "b5,5", "a0,0", "b5,5" }, seen);

        seen.Clear();
        // A strength of zero produces no callback at all.
        Run(Util.ShakeProc(0, 1f, new Vector2(0, 0), (x, y) => seen.Add("never")));
        Assert.Empty(seen);
    }

    [Fact]
    public void FadeMovesLinearlyAndEndsExactlyAtTheTarget()
    {
        Run(Util.FadeProc(1f, 0.2f, 0.7f, a => seen.Add(a.ToString("0.000"))));
        // 0.2 to 0.7 over one second moves 0.125 per quarter-second frame, giving five values; the
        // target is then reported once more.
        Assert.Equal(new[] { "0.200", "0.325", "0.450", "0.575", "0.700", "0.700" }, seen);

        seen.Clear();
        // Equal start and end values produce no callback.
        Run(Util.FadeProc(1f, 0.5f, 0.5f, a => seen.Add("never")));
        Assert.Empty(seen);
    }

    [Fact]
    public void DelaysWaitTheirFramesAndSeconds()
    {
        runner.StartCoroutine(Util.DelayMethodFrame(2, () => seen.Add("frames")));
        runner.StartCoroutine(Util.DelayMethodTime(0.5f, () => seen.Add("real time")));
        runner.StartCoroutine(Util.DelayMethodTime(0.75f, () => seen.Add("game time"), false));
        Host.RunFrame(0.25f);
        Assert.Empty(seen);
        Host.RunFrame(0.25f);
        // After two frames, half a second has passed, so the two-frame and 0.5-second delays fire
        // together, while the 0.75-second one waits a third frame.
        Assert.Equal(new[] { "frames", "real time" }, seen);
        Host.RunFrame(0.25f);
        Assert.Equal(new[] { "frames", "real time", "game time" }, seen);
    }

    [Fact]
    public void AnglesBetweenVectors()
    {
        Vector2 right = new Vector2(1, 0), up = new Vector2(0, 2);
        Assert.Equal(Mathf.PI / 2, Util.AngleVector2(right, up), 5);
        Assert.Equal(90f, Util.AngleDegreeVector2(right, up), 3);
        // The signed angle from right to up is −π/2, and swapping the arguments gives +90 degrees,
        // so order fixes the sign.
        Assert.Equal(-Mathf.PI / 2, Util.AngleSignVector2(right, up), 5);
        Assert.Equal(90f, Util.AngleDegreeSignVector2(up, right), 3);
        // The cross product is 1 × 2 − 0 × 0 = 2.
        Assert.Equal(2f, Util.CrossVector2(right, up));
        // A zero vector still yields π/2 here rather than an error.
        Assert.Equal(Mathf.PI / 2, Util.AngleVector2(new Vector2(0, 0), right), 5);
    }

    [Fact]
    public void ComponentHelpersAddFindAndRemove()
    {
        GameObject obj = new GameObject("holder");
        Util.AddSafeComponent<SpriteRenderer>(obj, false);
        Util.AddSafeComponent<SpriteRenderer>(obj, false);
        // With false, a second add on a holder that already has the component leaves a single one;
        // true adds another.
        Assert.Single(Util.GetSafeComponents<SpriteRenderer>(obj));
        Util.AddSafeComponent<SpriteRenderer>(obj, true);
        Assert.Equal(2, Util.GetSafeComponents<SpriteRenderer>(obj).Length);

        obj.AddComponent<RectTransform>();
        Assert.NotNull(Util.GetSafeComponentTypeof<RectTransform>(obj));
        // Asking for Transform returns null even though RectTransform is present.
        Assert.Null(Util.GetSafeComponentTypeof<Transform>(obj));
        Assert.Null(Util.GetSafeComponentTypeof<Canvas>(obj));

        Util.RemoveComponent<SpriteRenderer>(obj, true);
        Assert.Single(Util.GetSafeComponents<SpriteRenderer>(obj));
        // With false the removal only takes effect after the next frame, which is why the
        // component is still found until RunFrame.
        Util.RemoveComponent<SpriteRenderer>(obj, false);
        Assert.NotNull(Util.GetSafeComponent<SpriteRenderer>(obj));
        Host.RunFrame(0.25f);
        Assert.Null(Util.GetSafeComponent<SpriteRenderer>(obj));

        string output = Scene.Output(() => Util.RemoveComponent<SpriteRenderer>(obj, true));
        // Removing a component that is no longer there writes a message that starts with a red
        // colour tag.
        Assert.StartsWith("<color=#FF0000>", output);
    }

    [Fact]
    public void SpriteSizeAndColour()
    {
        GameObject obj = new GameObject("sprite");
        obj.AddComponent<SpriteRenderer>().sprite = new Sprite(new Rect(0, 0, 200, 100), 100);

        // A 200x100 pixel rectangle at 100 pixels per unit measures 2 by 1 units.
        Assert.Equal(new Vector2(2, 1), Util.GetSpriteSize(obj));
        Assert.Equal(100f, Util.GetSpritePixelsPerUnit(obj));
        Util.SetSpriteAlpha(obj, 0.5f);
        // 0.5 + 0.5 reaches 1 and returns true; 1 − 0.25 = 0.75 returns false; 0.75 − 0.75 reaches
        // 0 and returns true.
        Assert.True(Util.AddSpriteAlpha(obj, 0.5f));
        Assert.False(Util.AddSpriteAlpha(obj, -0.25f));
        Assert.True(Util.AddSpriteAlpha(obj, -0.75f));
        Util.SetSpriteColor(obj, new Color(1, 0, 0, 0.5f));
        Util.SetSpriteColorNotAlpha(obj, Color.blue);
        // The colour change without alpha keeps the 0.5 alpha set just before.
        Assert.Equal(new Color(0, 0, 1, 0.5f), obj.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void ListsEnumsAndStrings()
    {
        List<int> list = new List<int> { 3, 1, 2, 4 };
        Util.SortList(list, (a, b) => a - b);
        Assert.Equal(new[] { 1, 2, 3, 4 }, list);
        Assert.Equal(new[] { 2, 4 }, Util.FindList(list, i => i % 2 == 0));
        Util.RemoveList(list, i => i > 2);
        Assert.Equal(new[] { "1", "2" }, Util.ConvertList(list, i => i.ToString()));
        Assert.Equal(13, Util.GetEnumLength<Util.eColorList>());
        Assert.True(Util.IsEnumDefined<Util.eColorList>(12));
        Assert.False(Util.IsEnumDefined<Util.eColorList>(13));
        // "a----b" ends as "a-b", so the replacement is applied more than once.
        Assert.Equal("a-b", Util.StringReplace("a----b", "--", "-"));
        // Run on a task with a five-second wait so that a replacement containing the search text
        // cannot hang the test run; the result "a--b" shows one pass.
        var doubled = System.Threading.Tasks.Task.Run(() => Util.StringReplace("a-b", "-", "--"));
        Assert.True(doubled.Wait(5000));
        Assert.Equal("a--b", doubled.Result);
    }

    [Fact]
    public void NetworkCheck()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.False(Util.IsCheckAccess());
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        Assert.True(Util.IsCheckAccess());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Assert.True(Util.IsCheckAccess());
    }

    [Fact]
    public void AndroidActivityAndPermissions()
    {
        AndroidJavaObject.SdkVersion = 33;
        Assert.Same(AndroidJavaClass.currentActivity, Util.GetCurrentActivity());
        Assert.Equal("android.content.Context", Util.GetCurrentContext().className);
        Util.PermissionResultSet("Title", "OnPermit", "OnDeny");
        // The last call recorded on the activity shows the three names passed straight through.
        Assert.Equal("setPermissionMethod(Title, OnPermit, OnDeny)", AndroidJavaClass.currentActivity.Calls[^1]);
        Assert.Equal(33, Util.GetAndroidSDKVersion());
        Util.PermissionRequest(Util.PERMISSION_WRITE_STORAGE);
        Assert.True(Util.PermissionCheck(Util.PERMISSION_WRITE_STORAGE));
    }

    [Fact]
    public void RectToWorldPointOnAnOverlayCanvas()
    {
        Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
        RectTransform rect = new GameObject("Button").AddComponent<RectTransform>();
        rect.position = new Vector3(3, 4, 5);

        // On this canvas the returned world point equals the rect's own position.
        Assert.Equal(new Vector3(3, 4, 5), Util.ConvertRectToWorldPoint(canvas, rect));
    }
}
