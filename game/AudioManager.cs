using UnityEngine;

/// <summary>
/// The game's sound; PlatformControl stops it while an ad plays and lets it play again after.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }
    private void Awake()
    {
        Instance = this;
    }

    public void SetAdsMuteStop()
    {
        AudioListener.pause = true;
    }

    public void SetAdsMutePlay()
    {
        AudioListener.pause = false;
    }
}
