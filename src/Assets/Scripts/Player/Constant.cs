// Các lực dùng chung cho nhân vật
public class Constant
{
    public static readonly Constant instance = new Constant();

    public float jumpTaiCho = 1600f;
    public float jumpToiLui = 500f;
    public float NormalAttack = 400f;
    public float GotenksNormalAttack = 450f;
    public float damaged1 = 200f;
    public float damaged2x = 3000f;
    public float damaged2y = 1500f;
}
