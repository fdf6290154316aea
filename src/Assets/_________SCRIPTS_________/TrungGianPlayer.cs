using UnityEngine;

public class TrungGianPlayer : MonoBehaviour
{
    public Vector2 velocity;

    public void SetAnimatorSpeedEnemy(float temp) { }
    public void SetRig2DVelocity(Vector2 temp) { }
    public void SetGravityScale(float temp) { }
    public void SetIsStopUpdate(bool temp) { }
    public void SetEnableAIScript(bool temp) { }
    public void SetEnablePause(bool temp) { }
    public void XuLyVaChamEnemy(Collider2D other, int countCombo, float attackPlayer) { }
}
