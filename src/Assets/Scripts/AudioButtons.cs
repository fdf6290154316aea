using UnityEngine;

public class AudioButtons : MonoBehaviour
{
    static AudioSource audioSource;
    static AudioClip audio1;
    static AudioClip audio2;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        audio1 = Resources.Load<AudioClip>("button1");
        audio2 = Resources.Load<AudioClip>("button2");
    }

    // A button is pressed.
    public static void PlayAudio1()
    {
        Play(audio1);
    }

    // A locked choice is refused.
    public static void PlayAudio2()
    {
        Play(audio2);
    }

    static void Play(AudioClip clip)
    {
        // A scene with no AudioButtons (the fight) has no click sound.
        if (audioSource == null || MuteAllSound.isMuteAll) return;
        audioSource.PlayOneShot(clip);
    }
}
