using UnityEngine;

public class ChangeScene : MonoBehaviour
{
    public void GoToNameScene(string name) { }
    public void GoToNextGame() { }
}
