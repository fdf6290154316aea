/*
 * Runs the character's skill moves. It spawns projectile prefabs at Phai or Trai anchor
 * transforms, picked by sr.flipX, and tags each projectile by this object's name. The
 * TeleportSkill methods queue a teleport by setting isFlashSkill, setting rig2D gravity scale 5
 * and writing the target into positionTeleport. Update then clamps that target's x between chan2
 * and chan1 every frame and hands it to TeleportToTarget. countSkill1 ties the Skill11 volley to
 * the three Skill1x teleports, so those calls must stay in step with each other. The rest push
 * rig2D with forces, zero its velocity or change its gravity.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AbstractGotenks : AbstractPlayer
{
    /// <summary>
    /// Anchors come in Phai and Trai pairs, and each skill reads one of the pair depending on
    /// sr.flipX.
    /// </summary>
    public Transform positionSkill11Phai, positionSkill11Trai;
    public Transform positionTeleportSkill11Phai;
    public Transform positionTeleportSkill11Trai;
    public Transform positionTeleportSkill12Phai;
    public Transform positionTeleportSkill12Trai;
    public Transform positionTeleportSkill13Phai;
    public Transform positionTeleportSkill13Trai;
    public GameObject skillDragonBallNormalPhai;
    public GameObject skillDragonBallNormalTrai;
    public Transform positionSkill51Phai, positionSkill51Trai;
    public Transform positionSkill52Phai, positionSkill52Trai;
    public Transform positionSkill53Phai, positionSkill53Trai;
    public Transform positionTeleportSkill51Phai;
    public Transform positionTeleportSkill51Trai;
    public Transform positionTeleportSkill52Phai;
    public Transform positionTeleportSkill52Trai;
    public Transform positionTeleportSkill53Phai;
    public Transform positionTeleportSkill53Trai;
    public GameObject skillDragonBall51, skillDragonBall52Phai, skillDragonBall52Trai, skillDragonBall53;
    /// <summary>
    /// Only the TeleportSkill methods set this target. Update keeps clamping it and passing it on
    /// every frame, even after a teleport has finished.
    /// </summary>
    private Vector3 positionTeleport;
    public GameObject skillDragonBall51GO, skillDragonBall53GO;
    /// <summary>
    /// Counts Skill11 shots since the last reset. TeleportSkill11, 12 and 13 act only when it is
    /// exactly 0, 2 or 4. Only TeleportSkill12 sets it back to 0, and only when it reads 6.
    /// </summary>
    public int countSkill1;
    public Rigidbody2D rig2D;

    void Start()
    {

    }

    public override void Update()
    {
        base.Update();
        // Clamps x to the range from chan2.x to chan1.x. With chan1 at x 8 and chan2 at x -8, a
        // target at 10 becomes 8 and one at -12 becomes -8. The upper check runs first, so if
        // chan2 lies right of chan1 the target ends at chan2's x. y and z are never clamped.
        if (positionTeleport.x > chan1.position.x)
        {
            positionTeleport.x = chan1.position.x;
        }
        if (positionTeleport.x < chan2.position.x)
        {
            positionTeleport.x = chan2.position.x;
        }
        // isFlashSkill is passed by reference, so TeleportToTarget can change the same flag the
        // teleport methods set to true.
        TeleportToTarget(ref isFlashSkill, positionTeleport);
    }

    public virtual void EffectDiToi()
    {
        effectDiToi.SetActive(true);
    }

    public virtual void Skill11()
    {
        // The count goes up before the spawn, so the first call moves it from 0 to 1 and
        // TeleportSkill11 stops matching until the next reset.
        countSkill1++;
        // The two branches differ only in prefab and spawn anchor. Both give the projectile the
        // negated swap and size 1.5.
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            // The tag depends on this object's exact name. Only "GotenksPlayer" yields
            // SkillPlayer, so renaming the object turns its shots into SkillEnemy.
            if (gameObject.name == "GotenksPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
        else
        {
            GameObject skill = Instantiate(skillDragonBallNormalTrai, positionSkill11Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "GotenksPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }

    public virtual void TeleportSkill11()
    {
        // Teleports only while no Skill11 shot has been counted. The target is a Vector3 copy of
        // the anchor's position at this moment, so moving the anchor later does not change it.
        if (countSkill1 == 0)
        {
            if (sr.flipX)
            {
                isFlashSkill = true;
                rig2D.gravityScale = 5;
                positionTeleport = positionTeleportSkill11Phai.position;
            }
            else
            {
                isFlashSkill = true;
                rig2D.gravityScale = 5;
                positionTeleport = positionTeleportSkill11Trai.position;
            }
        }
    }

    public virtual void TeleportSkill12()
    {
        // Two Skill11 calls take countSkill1 from 0 to 2, so this teleports. After six calls the
        // check below resets it to 0, and TeleportSkill11 can fire again.
        if (countSkill1 == 2)
        {
            if (sr.flipX)
            {
                isFlashSkill = true;
                rig2D.gravityScale = 5;
                positionTeleport = positionTeleportSkill12Phai.position;
            }
            else
            {
                isFlashSkill = true;
                rig2D.gravityScale = 5;
                positionTeleport = positionTeleportSkill12Trai.position;
            }
        }
        // This is the only reset of countSkill1. If this method isn't called while the count is
        // exactly 6, the count keeps rising and none of the three teleports matches again.
        if (countSkill1 == 6)
        {
            countSkill1 = 0;
        }
    }

    public virtual void TeleportSkill13()
    {
        // Fires after exactly four Skill11 calls.
        if (countSkill1 == 4)
        {
            if (sr.flipX)
            {
                isFlashSkill = true;
                rig2D.gravityScale = 5;
                positionTeleport = positionTeleportSkill13Phai.position;
            }
            else
            {
                isFlashSkill = true;
                rig2D.gravityScale = 5;
                positionTeleport = positionTeleportSkill13Trai.position;
            }
        }
    }

    public virtual void Skill51()
    {
        // Both sides use the same prefab and differ only in spawn point. The newest instance
        // replaces any earlier reference in skillDragonBall51GO.
        if (sr.flipX)
        {
            skillDragonBall51GO = Instantiate(skillDragonBall51, positionSkill51Phai.position, skillDragonBall51.transform.rotation);
        }
        else
        {
            skillDragonBall51GO = Instantiate(skillDragonBall51, positionSkill51Trai.position, skillDragonBall51.transform.rotation);
        }
        if (gameObject.name == "GotenksPlayer")
        {
            skillDragonBall51GO.tag = "SkillPlayer";
        }
        else
        {
            skillDragonBall51GO.tag = "SkillEnemy";
        }
    }

    public virtual void Skill52()
    {
        if (sr.flipX)
        {
            // The instance is held only in a local, so nothing else in this class can reach it
            // after spawning.
            GameObject skillDragonBall52GO = Instantiate(skillDragonBall52Phai, positionSkill52Phai.position, skillDragonBall52Phai.transform.rotation);
            if (gameObject.name == "GotenksPlayer")
            {
                skillDragonBall52GO.tag = "SkillPlayer";
            }
            else
            {
                skillDragonBall52GO.tag = "SkillEnemy";
            }
        }
        else
        {
            GameObject skillDragonBall52GO = Instantiate(skillDragonBall52Trai, positionSkill52Trai.position, skillDragonBall52Trai.transform.rotation);
            if (gameObject.name == "GotenksPlayer")
            {
                skillDragonBall52GO.tag = "SkillPlayer";
            }
            else
            {
                skillDragonBall52GO.tag = "SkillEnemy";
            }
        }
    }

    public virtual void Skill53()
    {
        // The sprite is flipped to match sr.flipX, and the projectile gets the negated swap and
        // Type9 movement. Skill53Run and Skill53Run2 act on the stored instance, so Skill53 must
        // run first, and a second Skill53 points them at the newer projectile.
        if (sr.flipX)
        {
            skillDragonBall53GO = Instantiate(skillDragonBall53, positionSkill53Phai.position, skillDragonBall53.transform.rotation);
            skillDragonBall53GO.GetComponent<SpriteRenderer>().flipX = true;
        }
        else
        {
            skillDragonBall53GO = Instantiate(skillDragonBall53, positionSkill53Trai.position, skillDragonBall53.transform.rotation);
            skillDragonBall53GO.GetComponent<SpriteRenderer>().flipX = false;
        }
        skillDragonBall53GO.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
        skillDragonBall53GO.GetComponent<SkillDragonBallNormal>().controllerMovement=SkillDragonBallNormal.TypeMovement.Type9;
        if(gameObject.name == "GotenksPlayer")
        {
            skillDragonBall53GO.tag = "SkillPlayer";
        }
        else
        {
            skillDragonBall53GO.tag = "SkillEnemy";
        }
    }

    public virtual void Skill53Run()
    {
        // Sets the flag that starts the Type9 movement chosen in Skill53.
        skillDragonBall53GO.GetComponent<SkillDragonBallNormal>().isStartType9 = true;
    }

    public virtual void Skill53Run2()
    {
        // Sets the projectile Animator's "Run" bool. Nothing in this class clears it.
        skillDragonBall53GO.GetComponent<Animator>().SetBool("Run",true);
    }

    /// <summary>
    /// Unlike the Skill1x teleports, the 5x teleports don't check countSkill1 and fire on every
    /// call.
    /// </summary>
    public virtual void TeleportSkill51()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            positionTeleport = positionTeleportSkill51Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            positionTeleport = positionTeleportSkill51Trai.position;
        }
    }

    public virtual void TeleportSkill52()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            positionTeleport = positionTeleportSkill52Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            positionTeleport = positionTeleportSkill52Trai.position;
        }
    }

    public virtual void TeleportSkill53()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            positionTeleport = positionTeleportSkill53Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            positionTeleport = positionTeleportSkill53Trai.position;
        }
    }

    /// <summary>
    /// The teleport methods leave gravity scale at 5. This method is the class's way to set any
    /// other value.
    /// </summary>
    public virtual void SetGravity(float gravity)
    {
        rig2D.gravityScale = gravity;
    }

    /// <summary>
    /// An inverted flag: 0 shows effectDiToi, and any other value, such as 1, hides it.
    /// </summary>
    public virtual void SetEffectDiToi(int isOn)
    {
        if (isOn == 0)
        {
            effectDiToi.SetActive(true);
        }
        else
        {
            effectDiToi.SetActive(false);
        }
    }

    public virtual void SetAddForceX(float force)
    {
        // A horizontal push scaled by -swap. Force 200 with swap 1 gives (-200, 0), and with swap
        // -1 gives (200, 0).
        rig2D.AddForce(Vector2.right * force * swap * -1);
    }

    public virtual void SetAddForceY(float force)
    {
        rig2D.AddForce(Vector2.up * force);
    }

    public virtual void SetVelecityZero()
    {
        // Clears linear velocity only. Angular velocity is left as it was.
        rig2D.velocity = new Vector2(0, 0);
    }

    public virtual void AddForceNormalAttackForward()
    {
        // x is -NormalAttack * swap, the same sign as SetAddForceX. The Back variant pushes the
        // other way with 50 less. For example, NormalAttack 300 gives -300*swap forward and
        // +250*swap back.
        rig2D.AddForce(Vector2.left * Constant.instance.NormalAttack * swap);
    }

    public virtual void AddForceNormalAttackBack()
    {
        rig2D.AddForce(Vector2.right * (Constant.instance.NormalAttack - 50) * swap);
    }

    public virtual void AddForceAttack15()
    {
        // Fixed magnitudes: Attack15 pushes +400*swap on x, and Attack14 pushes -450*swap, the
        // opposite way.
        rig2D.AddForce(Vector2.right * 400 * swap);
    }

    public virtual void AddForceAttack14()
    {
        rig2D.AddForce(Vector2.left * 450 * swap);
    }

    public virtual void AddForceNormalAttack()
    {
        // Same direction as AddForceNormalAttackForward, but sized by GotenksNormalAttack.
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * swap);
    }
}
