using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state, as they do in one Unity player, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scene that Unity would load: one PlatformControl and one AudioManager, created once.
/// </summary>
static class Scene
{
    public static readonly PlatformControl First = Load();

    static PlatformControl Load()
    {
        new GameObject("AudioManager").AddComponent<AudioManager>();
        return new GameObject("PlatformControl").AddComponent<PlatformControl>();
    }

    /// <summary>Delivers a message as the phone's native side does.</summary>
    public static void Send(string objectName, string method, string message)
    {
        GameObject.Find(objectName).SendMessage(method, message);
    }

    /// <summary>Runs frames of a quarter second until no coroutine waits.</summary>
    public static void RunFrames()
    {
        while (Host.HasCoroutines) Host.RunFrame(0.25f);
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }
}
