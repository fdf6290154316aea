/*
 * Gives another fighter its projectile attacks, teleport dashes and physics helpers on top of the
 * inherited player behaviour. Skill methods spawn a prefab at a marker picked by sr.flipX and set
 * SkillDragonBallNormal fields on the generic projectiles. Each clone is tagged SkillPlayer only
 * when this object is named exactly MisterBuuPlayer. TeleportSkill methods store a destination in
 * the public positionTeleport, set isFlashSkill and choose a gravity scale. Update clamps that
 * destination's x every frame and passes it with the flag to TeleportToTarget. The remaining
 * methods drive rig2D forces, velocity and gravity and the effectDiToi toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbstractMisterBuu : AbstractPlayer
{
    /// <summary>
    /// Marker pairs: every method reads the Phai member when sr.flipX is true and the Trai member
    /// otherwise.
    /// </summary>
    public Transform positionSkill11Phai, positionSkill11Trai;
    public Transform positionSkill12Phai, positionSkill12Trai;
    public Transform positionSkill16Phai, positionSkill16Trai;
    public Transform positionSkill17Phai, positionSkill17Trai;
    public Transform positionTeleportSkill11Phai, positionTeleportSkill11Trai;
    public Transform positionTeleportSkill12Phai, positionTeleportSkill12Trai;
    public Transform positionTeleportSkill13Phai, positionTeleportSkill13Trai;
    public Transform positionTeleportSkill14Phai, positionTeleportSkill14Trai;
    public Transform positionTeleportSkill15Phai, positionTeleportSkill15Trai;
    public Transform positionTeleportSkill16Phai, positionTeleportSkill16Trai;

    public GameObject skillDragonBallNormalPhai, skillDragonBallNormalTrai;
    public GameObject skillDragonBall16Phai, skillDragonBall16Trai;
    /// <summary>
    /// One prefab serves both facings of Skill17; only the branch where sr.flipX is false changes
    /// the clone's sprite flip.
    /// </summary>
    public GameObject skillDragonBall17;
    /// <summary>
    /// Being public, this can be written from outside as well as by the TeleportSkill methods;
    /// Update clamps and uses whatever value it holds each frame.
    /// </summary>
    public Vector3 positionTeleport;

    GameObject  skillDragonBall14GO, skillDragonBall15GO;
    public Rigidbody2D rig2D;

    void Start()
    {        
    }
    public override void Update()
    {
        base.Update();
        // Clamps x into the range from chan2 to chan1; for example, with chan1.x = 6 and chan2.x =
        // -6, a target at x = 7.5 becomes 6. The chan2 test runs last, so it wins if the two
        // bounds ever cross.
        if (positionTeleport.x > chan1.position.x)
        {
            positionTeleport.x = chan1.position.x;

        }
        if (positionTeleport.x < chan2.position.x)
        {
            positionTeleport.x = chan2.position.x;

        }

        // isFlashSkill goes by reference, so the called method can write the flag back.
        TeleportToTarget(ref isFlashSkill, positionTeleport);
    }
    public virtual void Skill11()
    {
        // Straight shot: the clone gets the negated swap and a size of 1.5 and keeps its prefab
        // rotation and movement mode. The name test is exact, so any name other than
        // MisterBuuPlayer tags the clone SkillEnemy.
        if (sr.flipX == true)
        {
            GameObject temp = (GameObject)Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation);
            temp.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            temp.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "MisterBuuPlayer")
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
            if (gameObject.name == "MisterBuuPlayer")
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
        // Angled shot: the rotation is overwritten to z = 55 when sr.flipX is true or 123
        // otherwise, and movement is set to Type6. Because eulerAngles is set after spawning, the
        // prefab's own rotation is discarded.
        if (sr.flipX == true)
        {
            GameObject temp = (GameObject)Instantiate(skillDragonBallNormalPhai, positionSkill12Phai.position, skillDragonBallNormalPhai.transform.rotation);
            temp.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            temp.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            temp.transform.eulerAngles = new Vector3(0, 0, 55);

            temp.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "MisterBuuPlayer")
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
            temp.transform.eulerAngles = new Vector3(0, 0, 123);

            temp.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "MisterBuuPlayer")
            {
                temp.tag = "SkillPlayer";
            }
            else
            {
                temp.tag = "SkillEnemy";
            }

        }
    }

    public virtual void Skill16()
    {
        // Spawns the facing-specific Skill16 prefabs as authored and sets no SkillDragonBallNormal
        // fields; only the tag is assigned.
        if (sr.flipX == true)
        {
            GameObject temp = (GameObject)Instantiate(skillDragonBall16Phai, positionSkill16Phai.position, skillDragonBall16Phai.transform.rotation);
            if (gameObject.name == "MisterBuuPlayer")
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

            GameObject temp = (GameObject)Instantiate(skillDragonBall16Trai, positionSkill16Trai.position, skillDragonBall16Trai.transform.rotation);
            if (gameObject.name == "MisterBuuPlayer")
            {
                temp.tag = "SkillPlayer";
            }
            else
            {
                temp.tag = "SkillEnemy";
            }
        }
    }
    public virtual void Skill17()
    {
        // The flipX-true branch leaves the clone's sprite flip as the prefab has it, while the
        // other branch forces it to false, so that side's look depends on the prefab setting
        // alone.
        if (sr.flipX == true)
        {
            GameObject temp = (GameObject)Instantiate(skillDragonBall17, positionSkill17Phai.position, skillDragonBall17.transform.rotation);

            if (gameObject.name == "MisterBuuPlayer")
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
            GameObject temp = (GameObject)Instantiate(skillDragonBall17, positionSkill17Trai.position, skillDragonBall17.transform.rotation);
            // Needs a SpriteRenderer on the prefab root; without one, GetComponent finds nothing
            // and this assignment fails.
            temp.GetComponent<SpriteRenderer>().flipX = false;

            if (gameObject.name == "MisterBuuPlayer")
            {
                temp.tag = "SkillPlayer";
            }
            else
            {
                temp.tag = "SkillEnemy";
            }
        }
    }

    public virtual void TeleportSkill11()
    {
        // Gravity is set to 0 and the marker's own height is kept, unlike TeleportSkill12, 14, 15
        // and 16, which pin y to -2.5.
        if (sr.flipX == true)
        {

            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            positionTeleport = positionTeleportSkill11Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            positionTeleport = positionTeleportSkill11Trai.position;
        }
    }
    public virtual void TeleportSkill12()
    {
        if (sr.flipX == true)
        {
            // The height is forced to -2.5, so only the marker's x matters: a marker at (4, 0.8)
            // gives a target of (4, -2.5) before Update clamps x. Gravity 5 is set alongside.
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            Vector3 vt = positionTeleportSkill12Phai.position;
            vt.y = -2.5f;
            positionTeleport = vt;
        }
        else
        {

            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            Vector3 vt = positionTeleportSkill12Trai.position;
            vt.y = -2.5f;
            positionTeleport = vt;
        }
    }
    public virtual void TeleportSkill13()
    {
        if (sr.flipX == true)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            positionTeleport = positionTeleportSkill13Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            positionTeleport = positionTeleportSkill13Trai.position;
        }
    }


    public virtual void TeleportSkill14()
    {
        if (sr.flipX == true)
        {
            // Pins y to -2.5 like TeleportSkill12 but sets gravity 0, so gravity stops pulling the
            // body until SetGravity or another teleport changes it.
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            Vector3 vt = positionTeleportSkill14Phai.position;
            vt.y = -2.5f;
            positionTeleport = vt;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            Vector3 vt = positionTeleportSkill14Trai.position;
            vt.y = -2.5f;
            positionTeleport = vt;
        }
    }
    public virtual void TeleportSkill15()
    {
        if (sr.flipX == true)
        {
            // TeleportSkill15 and TeleportSkill16 repeat TeleportSkill12 with their own markers:
            // gravity 5 and y pinned to -2.5.
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            Vector3 vt = positionTeleportSkill15Phai.position;
            vt.y = -2.5f;
            positionTeleport = vt;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            Vector3 vt = positionTeleportSkill15Trai.position;
            vt.y = -2.5f;
            positionTeleport = vt;
        }
    }
    public virtual void TeleportSkill16()
    {
        if (sr.flipX == true)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            Vector3 vt = positionTeleportSkill16Phai.position;
            vt.y = -2.5f;
            positionTeleport = vt;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            Vector3 vt = positionTeleportSkill16Trai.position;
            vt.y = -2.5f;
            positionTeleport = vt;
        }
    }
    public virtual void EffectDiToi()
    {
        // Only switches the effect on; turning it off needs SetEffectDiToi with a non-zero value.
        effectDiToi.SetActive(true);
    }

    public virtual void SetGravity(float gravity)
    {
        rig2D.gravityScale = gravity;
    }

    public virtual void SetEffectDiToi(int isOn)
    {
        // 0 shows the effect, and every other value hides it.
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
        // The sign comes from the negated swap; force 200 with swap 1 yields (-200, 0).
        rig2D.AddForce(Vector2.right * force * (float)swap * -1);
    }

    public virtual void SetAddForceY(float force)
    {
        // Vertical force ignores swap; a negative argument pushes down.
        rig2D.AddForce(Vector2.up * force);
    }

    public virtual void SetVelecityZero()
    {
        // Both axes are zeroed, which also cancels any vertical motion.
        rig2D.velocity = new Vector2(0, 0);
    }

    public virtual void AddForceNormalAttack()
    {
        // Uses Constant.instance.GotenksNormalAttack as the magnitude along -x times swap, the
        // same direction SetAddForceX gives a positive force.
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * (float)swap);
    }
}
