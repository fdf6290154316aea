using UnityEngine;

public class LoadingScreenManager : MonoBehaviour
{
    public static void LoadSceneName(string sceneName) { }
}
