using System.Collections.Generic;
using UnityEngine;

// Trung gian phía người chơi: cho các script của người chơi tác động lên đối thủ (ngược với TrungGianEnemy).
public class TrungGianPlayer : MonoBehaviour
{
    public List<AbstractPlayer> listPlayer;
    public List<AbstractPlayer> listEnemy;

    public Vector2 velocity;

    // Update is called once per frame
    void Update()
    {
        // Each frame this keeps the velocity of the last non-null enemy in the list. With an empty
        // or all-null list it keeps its last value. Every enemy must carry a Rigidbody2D.
        foreach (AbstractPlayer enemy in listEnemy)
        {
            if (enemy != null)
            {
                velocity = enemy.gameObject.GetComponent<Rigidbody2D>().velocity;
            }
        }
    }

    public void SetAnimatorSpeedEnemy(float temp)
    {
        foreach (AbstractPlayer enemy in listEnemy)
        {
            if (enemy != null)
            {
                enemy.animator.speed = temp;
            }
        }
    }

    public void SetRig2DVelocity(Vector2 temp)
    {
        foreach (AbstractPlayer enemy in listEnemy)
        {
            if (enemy != null)
            {
                enemy.gameObject.GetComponent<Rigidbody2D>().velocity = temp;
            }
        }
    }

    public void SetGravityScale(float temp)
    {
        foreach (AbstractPlayer enemy in listEnemy)
        {
            if (enemy != null)
            {
                enemy.gameObject.GetComponent<Rigidbody2D>().gravityScale = temp;
            }
        }
    }

    public void SetIsStopUpdate(bool temp)
    {
        foreach (AbstractPlayer enemy in listEnemy)
        {
            if (enemy != null)
            {
                enemy.isStopUpdate = temp;
            }
        }
    }

    // Bật/tắt bộ não AI của đối thủ
    public void SetEnableAIScript(bool temp)
    {
        foreach (AbstractPlayer enemy in listEnemy)
        {
            if (enemy != null)
            {
                // Each listed enemy must carry an AbstractAI component.
                enemy.gameObject.GetComponent<AbstractAI>().enabled = temp;
            }
        }
    }

    // Tạm dừng: người chơi không điều khiển được nữa, tiếp tục thì điều khiển lại
    public void SetEnablePause(bool temp)
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                player.enabled = temp;
            }
        }
    }

    // Đòn đánh (AttackPlayer) hoặc chiêu (SkillPlayer) của người chơi trúng đối thủ: trừ máu, đối thủ bị đánh, hết máu thì chết
    public void XuLyVaChamEnemy(Collider2D other, int countCombo, float attackPlayer)
    {
        foreach (AbstractPlayer enemy in listEnemy)
        {
            if (enemy != null)
            {
                // The blow lands on every non-null entry of listEnemy, not only the one touched.
                // The collider only picks the animation.
                AbstractEnemy enemyScript = enemy.gameObject.GetComponent<AbstractEnemy>();
                enemyScript.hpEnemy -= attackPlayer;
                // Health is clamped at zero on the killing blow. For example, 4 health hit for 10
                // gives 0 and sets death.
                if (enemyScript.hpEnemy <= 0)
                {
                    enemyScript.hpEnemy = 0;
                    enemyScript.death = true;
                }
                // Only the tag "SkillPlayer" plays Damaged2; any other tag plays Damaged1. The
                // bool is set even on the killing blow.
                if (other.gameObject.tag == "SkillPlayer")
                {
                    enemyScript.anim.SetBool("Damaged2", true);
                }
                else
                {
                    enemyScript.anim.SetBool("Damaged1", true);
                }
            }
        }
    }
}
