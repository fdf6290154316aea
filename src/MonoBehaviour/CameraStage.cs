using UnityEngine;

public class CameraStage : MonoBehaviour
{
    public static CameraStage instance;
    //bat len khi co don danh trung hay skill lon: camera rung mot chut roi ve dung cho cu
    public bool isShake;

    float shakeTime = 0.2f; // thoi gian rung
    float shakeAmount = 0.1f; // do lech toi da
    float time;
    bool isPositionBeforeShake = true;
    Vector3 positionBeforeShake;

    void Awake ()
    {
        instance = this;
    }

    void Update ()
    {
        if (!isShake)
        {
            return;
        }
        if (isPositionBeforeShake)
        {
            positionBeforeShake = transform.position;
            isPositionBeforeShake = false;
        }
        time += Time.deltaTime;
        if (time < shakeTime)
        {
            transform.position = positionBeforeShake + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
        }
        else
        {
            //het rung: tra camera ve cho cu
            transform.position = positionBeforeShake;
            time = 0;
            isPositionBeforeShake = true;
            isShake = false;
        }
    }
}
