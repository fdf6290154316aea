/*
 * Tracks four cutscene steps as public enum fields, each running Step1, Step2, then End, plus an
 * isFlash flag; nothing here reads or changes them.
 */
using UnityEngine;

public class DramaVegeta : MonoBehaviour
{
    public enum Step1Detail
    {
        Step1,
        Step2,
        End
    }
    public enum Step2Detail
    {
        Step1,
        Step2,
        End
    }
    public enum Step3Detail
    {
        Step1,
        Step2,
        End
    }
    public enum Step4Detail
    {
        Step1,
        Step2,
        End
    }

    public Step1Detail controllerStep1;
    public Step2Detail controllerStep2;
    public Step3Detail controllerStep3;
    public Step4Detail controllerStep4;

    public bool isFlash;
}
