using UnityEngine;

public class MuteAllSound : MonoBehaviour
{
    public static bool isMuteAll;
    public static void MuteAllSounds() { }
    public static void PlayAllSounds() { }
}
