using UnityEngine;

public class CameraStage : MonoBehaviour
{
    public static CameraStage instance;
    public bool isShake;
}
