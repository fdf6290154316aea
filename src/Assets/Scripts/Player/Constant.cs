using UnityEngine;

public class Constant : MonoBehaviour
{
    public static Constant instance;
    public float jumpTaiCho, jumpToiLui, NormalAttack, GotenksNormalAttack, damaged1, damaged2x, damaged2y;
}
