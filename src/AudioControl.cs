using UnityEngine;

/// <summary>
/// The background music, which goes on from scene to scene.
/// </summary>
public class AudioControl
{
    public const string BGM_BACKGROUND = "bgm_background";

    private static AudioSource bgm;

    // Plays the track while music is on, and stops the music while it is off.
    public static void BgMusicPlay(string track)
    {
        if (!bgm)
        {
            GameObject obj = new GameObject(track);
            Object.DontDestroyOnLoad(obj);
            bgm = obj.AddComponent<AudioSource>();
        }
        bgm.name = track;
        if (MainInfro.isMusic)
        {
            bgm.Play();
        }
        else
        {
            bgm.Stop();
        }
    }
}
