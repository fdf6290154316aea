using UnityEngine;

// The game's sound switch: AudioPlay, RunningAudio, AudioButtons... play nothing while it is on.
public class MuteAllSound : MonoBehaviour
{
    public static bool isMuteAll;

    public static void MuteAllSounds()
    {
        isMuteAll = true;
        SetMute(true);
    }

    public static void PlayAllSounds()
    {
        isMuteAll = false;
        SetMute(false);
    }

    // Sources already playing (the background music) follow the switch at once.
    static void SetMute(bool mute)
    {
        // Only sources that exist and are active now are reached; sources made later must check
        // isMuteAll themselves.
        foreach (AudioSource source in FindObjectsOfType<AudioSource>())
        {
            source.mute = mute;
        }
    }
}
