using UnityEngine;

public class LoadStage : MonoBehaviour
{
    public static LoadStage Instance;
    public GameObject playerActive;
    public GameObject hud;
    public float curTime;
}
