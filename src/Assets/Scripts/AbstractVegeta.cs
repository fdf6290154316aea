/*
 * Vegeta's counterpart of the Trunks controller. The same AbstractPlayer state (sr.flipX, swap,
 * chan1, chan2, isFlashSkill) chooses between "Phai" and "Trai" prefabs and anchors, and spawned
 * projectiles are tagged "SkillPlayer" only when this object is named "VegetaPlayer". Teleport
 * methods stage a target in positionTeleport, raise the flag and set gravity; Update clamps that
 * target and hands it to TeleportToTarget every frame. Skill12 is split into two calls: Skill12
 * spawns and keeps a projectile, and Skill12Run finishes its setup later, so the two must run in
 * that order.
 */
using UnityEngine;
using UnityEngine.UI;
public class AbstractVegeta : AbstractPlayer
{
    //skill normal
    public Transform positionSkill1Phai;
    public Transform positionSkill1Trai;
    public Transform positionSkill12Phai;
    public Transform positionSkill12Trai;
    public Transform positionSkill13Phai;
    public Transform positionSkill13Trai;
    public Transform positionTeleportSkill1Phai;
    public Transform positionTeleportSkill1Trai;
    public Transform positionTeleportSkill13Phai;
    public Transform positionTeleportSkill13Trai;
    public GameObject skillDragonBallNormalPhai;
    public GameObject skillDragonBallNormalTrai;
    //skill 5
    public Transform positionSkill5Phai;
    public Transform positionSkill5Trai;
    public Transform positionTeleportSkill5Phai;
    public Transform positionTeleportSkill5Trai;
    public GameObject skillDragonBall5Phai;
    public GameObject skillDragonBall5Trai;
    /// <summary>
    /// Public here, so outside code can set it as well as the teleport methods. Update clamps
    /// whatever value it holds.
    /// </summary>
    public Vector3 positionTeleport;
    /// <summary>
    /// Holds the projectile from the latest Skill12 call so Skill12Run can finish its setup. A
    /// second Skill12 before Skill12Run replaces it, and the earlier clone is never finished.
    /// </summary>
    private GameObject skill12GO;
    public Rigidbody2D rig2D;
    void Start()
    {
        
    }
    public override void Update()
    {
        base.Update();
        // Keeps the target x between chan2.x and chan1.x. For example, chan1.x = 6 and chan2.x =
        // -6 turn a staged x of 7.5 into 6.
        if (positionTeleport.x > chan1.position.x)
        {
            positionTeleport.x = chan1.position.x;
        }
        if (positionTeleport.x < chan2.position.x)
        {
            positionTeleport.x = chan2.position.x;
        }
        TeleportToTarget(ref isFlashSkill, positionTeleport);
    }
    //-----------------Skill normal
    public virtual void Skill1()
    {
        // When flipX is true this uses Phai at 50 degrees; when false it uses Trai at 130 degrees,
        // which mirrors 50 across the vertical (180 - 50 = 130). Both use Type2 movement at size
        // 1.5 and take the opposite of swap.
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill1Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill.transform.eulerAngles = new Vector3(0, 0, 50);
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type2;
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "VegetaPlayer")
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
            GameObject skill = Instantiate(skillDragonBallNormalTrai, positionSkill1Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill.transform.eulerAngles = new Vector3(0, 0, 130);
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type2;
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "VegetaPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
    public virtual void Skill12()
    {
        
        if (sr.flipX)
        {
            // Sets only Type5 movement and the flipped swap here; rotation, size and isStartType5
            // are left to Skill12Run.
            skill12GO = Instantiate(skillDragonBallNormalPhai, positionSkill12Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill12GO.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type5;
            skill12GO.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            if (gameObject.name == "VegetaPlayer")
            {
                skill12GO.tag = "SkillPlayer";
            }
            else
            {
                skill12GO.tag = "SkillEnemy";
            }
        }
        else
        {
            skill12GO = Instantiate(skillDragonBallNormalTrai, positionSkill12Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill12GO.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type5;
            skill12GO.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            if (gameObject.name == "VegetaPlayer")
            {
                skill12GO.tag = "SkillPlayer";
            }
            else
            {
                skill12GO.tag = "SkillEnemy";
            }
        }
        
    }

    public virtual void Skill12Run()
    {
        // Reads skill12GO without a check, so calling this before any Skill12 throws. Facing is
        // read now, not at spawn time, so turning between the two calls changes the angle but not
        // which prefab was spawned.
        if (sr.flipX)
        {
            skill12GO.transform.eulerAngles = new Vector3(0, 0, 50);
        }
        else
        {
            skill12GO.transform.eulerAngles = new Vector3(0, 0, 130);
        }
        skill12GO.GetComponent<SkillDragonBallNormal>().size = 1.5f;
        // A flag read by SkillDragonBallNormal; nothing in this class clears it.
        skill12GO.GetComponent<SkillDragonBallNormal>().isStartType5 = true;

    }
    public virtual void Skill13()
    {
        // Same spawn pattern but with no rotation or movement type set, so the prefab's own values
        // remain.
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill13Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "VegetaPlayer")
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
            GameObject skill = Instantiate(skillDragonBallNormalTrai, positionSkill13Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "VegetaPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
    public virtual void AddForceSkill13()
    {
        // Left times swap times -1 equals right times swap, so swap = 1 gives a force of (300, 0).
        rig2D.AddForce(Vector2.left * 300f * swap * -1);
    }
    //----------------- Skill teleport
    public virtual void TeleportSkill1()
    {
        // Gravity 0 from this point on, with the target taken from the skill 1 anchors.
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0;
            positionTeleport = positionTeleportSkill1Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0;
            positionTeleport = positionTeleportSkill1Trai.position;
        }
    }
    public virtual void TeleportSkill13()
    {
        // Gravity 5, and unlike the Trunks TeleportSkill12, the anchor's y is used as is.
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

    //----------------skill 5
    public virtual void Skill54()
    {
        // The skill 5 projectile is only positioned and tagged.
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBall5Phai, positionSkill5Phai.position, skillDragonBall5Phai.transform.rotation);
            if (gameObject.name == "VegetaPlayer")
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
            GameObject skill = Instantiate(skillDragonBall5Trai, positionSkill5Trai.position, skillDragonBall5Trai.transform.rotation);
            if (gameObject.name == "VegetaPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
    public virtual void TeleportSkill15()
    {
        // Reads the skill 5 anchors even though its name says 15, and uses gravity 5.
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            positionTeleport = positionTeleportSkill5Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            positionTeleport = positionTeleportSkill5Trai.position;
        }
    }

    public virtual void AddForceSkill1()
    {
        // Applies two forces in one call: 900 downward regardless of facing, plus 400 horizontally
        // opposite to swap. With swap = 1 the combined force is (-400, -900).
        rig2D.AddForce(Vector2.down * 900);
        rig2D.AddForce(Vector2.right * 400f * swap * -1);
    }

    //----- Function  perform-------- 
    public virtual void SetGravity(float gravity)
    {
        rig2D.gravityScale = gravity;
    }
    public virtual void SetEffectDiToi(int isOn)
    {
        // 0 shows the effect; any other value hides it.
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

        // The sign is the reverse of swap: force 150 with swap = -1 gives (150, 0).
        rig2D.AddForce(Vector2.right * force * swap * -1);
    }
    public virtual void SetAddForceY(float force)
    {
        rig2D.AddForce(Vector2.up * force);
    }
    public virtual void SetVelecityZero()
    {
        rig2D.velocity = new Vector2(0, 0);
    }
    public virtual void AddForceNormalAttack()
    {
        // Uses the same Constant.instance.GotenksNormalAttack value as AbstractTrunks, so changing
        // it affects both characters.
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * swap);
    }

    /// <summary>
    /// Hàm này được gọi trong animation dịch chuyển
    /// </summary>
    public virtual void EffectDiToi()
    {
        // Gives the same result as SetEffectDiToi(0).
        effectDiToi.SetActive(true);
    }
}
