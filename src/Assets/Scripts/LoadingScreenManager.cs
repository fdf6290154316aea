using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreenManager : MonoBehaviour
{
    // Loads the named scene (the loading screen itself is art, not here).
    public static void LoadSceneName(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
