/*
 * Publishes itself as the static Instance in Awake; holds attackPlayer and levelPlayer.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;

    public float attackPlayer = 10;
    public GameObject levelPlayer;

    void Awake()
    {
        Instance = this;
    }
}
