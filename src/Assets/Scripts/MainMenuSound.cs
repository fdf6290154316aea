using UnityEngine;

public class MainMenuSound : MonoBehaviour
{
    public static void PlaySound() { }
}
