using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;
    public float attackPlayer;
    public GameObject levelPlayer;
}
