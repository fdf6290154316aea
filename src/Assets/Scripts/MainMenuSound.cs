using UnityEngine;

public class MainMenuSound : MonoBehaviour
{
    static AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // The menus' background music: muted like AudioPlay's background while the sound is off.
    public static void PlaySound()
    {
        if (audioSource == null) return;
        audioSource.mute = MuteAllSound.isMuteAll;
        if (!audioSource.isPlaying)
        {
            audioSource.clip = Resources.Load<AudioClip>("MainMenu");
            audioSource.Play();
        }
    }
}
