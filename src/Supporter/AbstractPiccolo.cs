/*
 * Drives one fighter's ranged attacks, teleport dashes and physics nudges on top of the inherited
 * player behaviour. Each Skill method spawns a projectile prefab at a marker Transform chosen by
 * sr.flipX. Where the prefab carries SkillDragonBallNormal, it sets that component's fields, then
 * tags the clone SkillPlayer or SkillEnemy from this object's name. Each TeleportSkill method only
 * records a destination in positionTeleport, sets isFlashSkill and picks a gravity scale. The move
 * itself happens in Update, which clamps the destination's x and hands it to TeleportToTarget
 * every frame. The remaining methods apply forces, velocity, gravity or the effectDiToi toggle to
 * the shared rig2D body.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbstractPiccolo : AbstractPlayer
{
    /// <summary>
    /// Markers come in pairs, and every method below reads the Phai member when sr.flipX is true
    /// and the Trai member otherwise, so both members of each pair must be assigned.
    /// </summary>
    public Transform positionSkill11Phai, positionSkill11Trai;
    public Transform positionSkill12Phai, positionSkill12Trai;
    public Transform positionTeleportSkill11Phai, positionTeleportSkill11Trai;
    public Transform positionTeleportSkill12Phai, positionTeleportSkill12Trai;
    public Transform positionTeleportSkill13Phai, positionTeleportSkill13Trai;
    public GameObject skillDragonBallNormalPhai, skillDragonBallNormalTrai;

    public Transform positionSkill51Phai, positionSkill51Trai;
    public Transform positionSkill52Phai, positionSkill52Trai;
    public Transform positionTeleportSkill51Phai, positionTeleportSkill51Trai;
    public Transform positionTeleportSkill52Phai, positionTeleportSkill52Trai;
    public GameObject skillDragonBall51Phai, skillDragonBall51Trai;
    /// <summary>
    /// Pending teleport destination, written only by the TeleportSkill methods and read every frame
    /// by Update. Nothing here resets it after a teleport, so Update keeps passing the last
    /// destination it was given.
    /// </summary>
    Vector3 positionTeleport;
    /// <summary>
    /// Physics body used by the force, velocity and gravity methods and by every TeleportSkill
    /// method; it must be assigned before any of them run.
    /// </summary>
    public Rigidbody2D rig2D;

    void Start()
    {
    }
    public override void Update()
    {
        // The inherited update runs first, so the clamp and the teleport call below see whatever
        // the base logic changed this frame.
        base.Update();
        // Clamps the destination's x between chan2 and chan1. With chan1.x = 8 and chan2.x = -8, a
        // target at x = 10 becomes 8 and one at -12 becomes -8. The chan2 test runs second, so its
        // bound wins if the two ever cross, and y is never clamped.
        if (positionTeleport.x > chan1.position.x)
        {
            positionTeleport.x = chan1.position.x;

        }
        if (positionTeleport.x < chan2.position.x)
        {
            positionTeleport.x = chan2.position.x;

        }

        // isFlashSkill is passed by reference every frame, so the called method can write the flag
        // that the TeleportSkill methods set.
        TeleportToTarget(ref isFlashSkill, positionTeleport);
    }

    
    public virtual void AddForceAttack15()
    {
        // Pushes along +x scaled by 400 and swap, while AddForceAttack14 uses -x with 450, so for
        // the same swap the two push in opposite directions.
        rig2D.AddForce(Vector2.right * 400f * (float)swap);
    }

    public virtual void AddForceAttack14()
    {
        rig2D.AddForce(Vector2.left * 450f * (float)swap);
    }

    public virtual void EffectDiToi()
    {
        // Only switches the effect on; turning it off takes SetEffectDiToi with a non-zero
        // argument.
        effectDiToi.SetActive(true);
    }
    // Skill
    public virtual void Skill11()
    {
        // Straight shot: the clone keeps the prefab's rotation and movement mode and receives the
        // negated swap and a size of 1.5. The name test is an exact match, so any name other than
        // PiccoloPlayer, including a renamed copy, tags the clone SkillEnemy.
        if (sr.flipX == true)
        {
            GameObject temp = (GameObject)Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation);
            // The projectile always gets the opposite sign of this fighter's swap; for example,
            // swap = 1 gives the projectile -1.
            temp.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            temp.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "PiccoloPlayer")
            {
                temp.tag = "SkillPlayer";
            }
            else
            {
                temp.tag = "SkillEnemy";
            }

        }
        else
        {
            GameObject temp = (GameObject)Instantiate(skillDragonBallNormalTrai, positionSkill11Trai.position, skillDragonBallNormalTrai.transform.rotation);
            temp.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            temp.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "PiccoloPlayer")
            {
                temp.tag = "SkillPlayer";
            }
            else
            {
                temp.tag = "SkillEnemy";
            }

        }
    }
    public virtual void Skill12()
    {
        // Same set-up as Skill11 from the Skill12 markers, with two changes: the clone's rotation
        // is overwritten to z = 59 when sr.flipX is true or 120 otherwise, discarding the prefab's
        // rotation, and its movement is switched to Type6.
        if (sr.flipX == true)
        {
            GameObject temp = (GameObject)Instantiate(skillDragonBallNormalPhai, positionSkill12Phai.position, skillDragonBallNormalPhai.transform.rotation);
            temp.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            temp.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            temp.transform.eulerAngles = new Vector3(0, 0, 59);

            temp.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "PiccoloPlayer")
            {
                temp.tag = "SkillPlayer";
            }
            else
            {
                temp.tag = "SkillEnemy";
            }
        }
        else
        {

            GameObject temp = (GameObject)Instantiate(skillDragonBallNormalTrai, positionSkill12Trai.position, skillDragonBallNormalTrai.transform.rotation);
            temp.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            temp.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            temp.transform.eulerAngles = new Vector3(0, 0, 120);

            temp.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "PiccoloPlayer")
            {
                temp.tag = "SkillPlayer";
            }
            else
            {
                temp.tag = "SkillEnemy";
            }

        }
    }

    //Teleport
    public virtual void TeleportSkill11()
    {
        if (sr.flipX == true)
        {
            // Sets the flag that Update hands to TeleportToTarget, plus a gravity scale of 5;
            // TeleportSkill13 and TeleportSkill51 use gravity 0 instead.
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            // Vector3 is a value type, so this is a snapshot of the marker's full position, y
            // included; moving the marker later does not move the target.
            positionTeleport = positionTeleportSkill11Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            positionTeleport = positionTeleportSkill11Trai.position;
        }
    }
    public virtual void TeleportSkill12()
    {
        if (sr.flipX == true)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            Vector3 vt = positionTeleportSkill12Phai.position;
            positionTeleport = vt;
        }
        else
        {

            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            Vector3 vt = positionTeleportSkill12Trai.position;
            positionTeleport = vt;
        }
    }
    public virtual void TeleportSkill13()
    {
        if (sr.flipX == true)
        {
            // Zero gravity stays in force after the teleport until SetGravity or another
            // TeleportSkill method changes it.
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            Vector3 vt = positionTeleportSkill13Phai.position;
            positionTeleport = vt;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            Vector3 vt = positionTeleportSkill13Trai.position;
            positionTeleport = vt;
        }
    }

    public virtual void Skill51()
    {
        // Like Skill12 from the Skill51 markers, with angles 57 and 125 in place of 59 and 120.
        if (sr.flipX == true)
        {
            GameObject temp = (GameObject)Instantiate(skillDragonBallNormalPhai, positionSkill51Phai.position, skillDragonBallNormalPhai.transform.rotation);
            temp.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            temp.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            temp.transform.eulerAngles = new Vector3(0, 0, 57);

            temp.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "PiccoloPlayer")
            {
                temp.tag = "SkillPlayer";
            }
            else
            {
                temp.tag = "SkillEnemy";
            }

        }
        else
        {
            GameObject temp = (GameObject)Instantiate(skillDragonBallNormalTrai, positionSkill51Trai.position, skillDragonBallNormalTrai.transform.rotation);
            temp.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            temp.GetComponent<SkillDragonBallNormal>().size = 1.5f;

            temp.transform.eulerAngles = new Vector3(0, 0, 125);

            temp.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "PiccoloPlayer")
            {
                temp.tag = "SkillPlayer";
            }
            else
            {
                temp.tag = "SkillEnemy";
            }

        }
    }

    public virtual void Skill52()
    {
        // Uses separate prefabs and sets no SkillDragonBallNormal fields, so size, swap and
        // movement come from each prefab as authored; only the tag is assigned here.
        if (sr.flipX == true)
        {
            GameObject temp = (GameObject)Instantiate(skillDragonBall51Phai, positionSkill52Phai.position, skillDragonBall51Phai.transform.rotation);
            if (gameObject.name == "PiccoloPlayer")
            {
                temp.tag = "SkillPlayer";
            }
            else
            {
                temp.tag = "SkillEnemy";
            }
        }
        else
        {
            GameObject temp = (GameObject)Instantiate(skillDragonBall51Trai, positionSkill52Trai.position, skillDragonBall51Trai.transform.rotation);
            if (gameObject.name == "PiccoloPlayer")
            {
                temp.tag = "SkillPlayer";
            }
            else
            {
                temp.tag = "SkillEnemy";
            }
        }
    }

    public virtual void TeleportSkill51()
    {
        if (sr.flipX == true)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            Vector3 vt = positionTeleportSkill51Phai.position;
            positionTeleport = vt;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            Vector3 vt = positionTeleportSkill51Trai.position;
            positionTeleport = vt;
        }
    }
    public virtual void TeleportSkill52()
    {
        if (sr.flipX == true)
        {
            // The height is forced to -2.5 whatever the marker's y, so only x comes from the
            // marker. A marker at (3, 1, 0) gives a target of (3, -2.5, 0) before Update clamps x.
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            Vector3 vt = positionTeleportSkill52Phai.position;
            vt.y = -2.5f;
            positionTeleport = vt;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            Vector3 vt = positionTeleportSkill52Trai.position;
            vt.y = -2.5f;
            positionTeleport = vt;
        }
    }


    public virtual void SetGravity(float gravity)
    {
        rig2D.gravityScale = gravity;
    }
    
    public virtual void SetEffectDiToi(int isOn)
    {
        // 0 shows the effect, and 1, -1 or any other value hides it.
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
        // The sign is the negated swap: force 300 with swap 1 gives (-300, 0), and with swap -1 it
        // gives (300, 0).
        rig2D.AddForce(Vector2.right * force * (float)swap * -1);
    }

    public virtual void SetAddForceY(float force)
    {
        // The force acts along +y only and ignores swap, so a negative argument pushes downward.
        rig2D.AddForce(Vector2.up * force);
    }

    public virtual void SetVelecityZero()
    {
        // Clears both axes, stopping a rise or fall as well as horizontal motion; gravity still
        // acts afterwards unless its scale is 0.
        rig2D.velocity = new Vector2(0, 0);
    }

    public virtual void AddForceNormalAttack()
    {
        // The magnitude comes from the shared Constant.instance.GotenksNormalAttack value and is
        // applied along -x times swap, the opposite sign convention to AddForceAttack15.
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * (float)swap);
    }
}
