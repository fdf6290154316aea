using UnityEngine;

public class AudioButtons : MonoBehaviour
{
    public static void PlayAudio1() { }
    public static void PlayAudio2() { }
}
