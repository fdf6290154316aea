/*
 * Loads clips by name from Resources into static fields and stores this object's AudioSource in a
 * static field. This lets any code play effects through the static methods without holding a
 * reference. Every play method checks MuteAllSound.isMuteAll first and does nothing when it is
 * set.
 */
using UnityEngine;

public class AudioPlay : MonoBehaviour
{
    public static AudioClip punchAudio1;
    public static AudioClip punchAudio2;
    public static AudioClip punchAudio3;
    public static AudioClip punchAudio4;
    public static AudioClip ko;
    public static AudioClip jump1;
    public static AudioClip jump2;
    public static AudioClip beforePunch;
    public static AudioClip skill;
    public static AudioClip running;

    /// <summary>
    /// Static, so the last AudioPlay to run Start owns it; play calls made before any Start has run
    /// find it null.
    /// </summary>
    private static AudioSource audioSource;
    public AudioSource backgroundSource;
    



    void Start()
    {
        punchAudio1 = Resources.Load<AudioClip>("0");
        punchAudio2 = Resources.Load<AudioClip>("1");
        punchAudio3 = Resources.Load<AudioClip>("2");
        punchAudio4 = Resources.Load<AudioClip>("3");
        ko = Resources.Load<AudioClip>("ko");
        jump1 = Resources.Load<AudioClip>("jump1");
        jump2 = Resources.Load<AudioClip>("jump2");
        beforePunch = Resources.Load<AudioClip>("BeforePunch");
        skill = Resources.Load<AudioClip>("skill");
        running = Resources.Load<AudioClip>("running");
        audioSource = GetComponent<AudioSource>();
        // The mute flag is read only once here for the background music; changing it later does
        // not reach backgroundSource through this class.
        if (MuteAllSound.isMuteAll)
        {
            backgroundSource.mute = true;//Tắt nhạc nền
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public static void PlaySound(int number)
    {
        if (!MuteAllSound.isMuteAll)
        {
            // Maps 0 and 2 to the first punch clip and 1 and 3 to the second; any other number
            // plays nothing.
            switch (number)
            {
                case 0:
                    audioSource.PlayOneShot(punchAudio1);
                    break;
                case 1:
                    audioSource.PlayOneShot(punchAudio2);
                    break;
                case 2:
                    audioSource.PlayOneShot(punchAudio1);
                    break;
                case 3:
                    audioSource.PlayOneShot(punchAudio2);
                    break;
            }
        }
    }
    public static void PlaySoundJump(int number)
    {
        if (!MuteAllSound.isMuteAll)
        {
            // Only 0 and 1 play a clip, both at full volume; other numbers are ignored.
            switch (number)
            {
                case 0:
                    audioSource.PlayOneShot(jump1, 1f);
                    break;
                case 1:
                    audioSource.PlayOneShot(jump2, 1f);
                    break;
            }
        }
    }
    public static void PlaySoundKO()
    {
        if (!MuteAllSound.isMuteAll)
        {
            // Plays at a 0.3 volume scale, quieter than the 1.0 used for jumps and the pre-punch
            // cue.
            audioSource.PlayOneShot(ko, 0.3f);
        }
    }
    public static void PlaySoundBeforePunch()
    {
        if (!MuteAllSound.isMuteAll)
        {
            audioSource.PlayOneShot(beforePunch, 1f);
        }
    }
    public static void PlaySoundSkill()
    {
        if (!MuteAllSound.isMuteAll)
        {
            audioSource.PlayOneShot(skill, 0.6f);
        }
    }
}
