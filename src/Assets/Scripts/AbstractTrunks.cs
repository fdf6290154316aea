/*
 * Spawns the Trunks character's ki projectiles and drives its teleports and physics pushes, using
 * facing (sr.flipX), direction sign (swap), arena limits (chan1, chan2) and the flash flag
 * inherited from AbstractPlayer. Each skill method picks the "Phai" prefab and anchors when
 * sr.flipX is true and the "Trai" ones otherwise, then configures the spawned
 * SkillDragonBallNormal and tags it by owner. Teleport methods only stage a move: they raise
 * isFlashSkill, set gravity and store a target in positionTeleport. Update clamps that target
 * horizontally and passes it to TeleportToTarget every frame. The remaining methods apply forces,
 * gravity and velocity to rig2D.
 */
using UnityEngine;
using UnityEngine.UI;
public class AbstractTrunks : AbstractPlayer
{
    //skill normal
    public Transform positionSkill11Phai;
    public Transform positionSkill11Trai;
    public Transform positionSkill12Phai;
    public Transform positionSkill12Trai;
    public Transform positionSkill13Phai;
    public Transform positionSkill13Trai;
    /// <summary>
    /// Teleport anchors. A teleport method copies their world position into positionTeleport, so
    /// moving these transforms in the scene moves the landing spot.
    /// </summary>
    public Transform positionTeleportSkill11Phai;
    public Transform positionTeleportSkill11Trai;
    public Transform positionTeleportSkill12Phai;
    public Transform positionTeleportSkill12Trai;
    public Transform positionTeleportSkill13Phai;
    public Transform positionTeleportSkill13Trai;
    public Transform positionTeleportSkill14Phai;
    public Transform positionTeleportSkill14Trai;
    /// <summary>
    /// Prefabs cloned by Skill11 to Skill14. They must carry a SkillDragonBallNormal component,
    /// because every branch calls GetComponent on the clone and writes to the result directly.
    /// </summary>
    public GameObject skillDragonBallNormalPhai;
    public GameObject skillDragonBallNormalTrai;
    //skill 5
    public Transform positionSkill5Phai;
    public Transform positionSkill5Trai;
    public Transform positionTeleportSkill51Phai;
    public Transform positionTeleportSkill51Trai;
    public Transform positionTeleportSkill52Phai;
    public Transform positionTeleportSkill52Trai;
    /// <summary>
    /// Prefabs cloned by Skill52. Unlike the normal ones, the clone is only positioned and tagged,
    /// with no component setup.
    /// </summary>
    public GameObject skillDragonBall5Phai;
    public GameObject skillDragonBall5Trai;
    /// <summary>
    /// Pending teleport target, written by the TeleportSkill methods and read every frame by
    /// Update. It keeps its last value after a teleport, so Update keeps passing that value on.
    /// </summary>
    private Vector3 positionTeleport;
    public Rigidbody2D rig2D;
    void Start()
    {
        
    }
    public override void Update()
    {
        base.Update();
        // Clamps the target's x into [chan2.x, chan1.x] before use. With chan1.x = 8 and chan2.x =
        // -8, a staged x of 10 becomes 8 and -12 becomes -8. The y value is not clamped, so the
        // fixed -2.5 set by TeleportSkill12 and TeleportSkill14 passes through. The lower bound is
        // applied last, so it wins if chan2 ever sits to the right of chan1.
        if (positionTeleport.x > chan1.position.x)
        {
            positionTeleport.x = chan1.position.x;
        }
        if (positionTeleport.x < chan2.position.x)
        {
            positionTeleport.x = chan2.position.x;
        }
        // Runs every frame, not only after a teleport method. isFlashSkill is passed by ref, so
        // the inherited TeleportToTarget can change the flag that the teleport methods raised.
        TeleportToTarget(ref isFlashSkill, positionTeleport);
    }
    /// <summary>
    /// Hàm này được gọi trong animation các đòn đánh    
    /// </summary>
    public virtual void AddForceAttack15()
    {
        // Pushes along +x times swap, so swap = 1 gives a rightward force of 400; AddForceAttack14
        // pushes the opposite way with 450.
        rig2D.AddForce(Vector2.right * 400f * swap);
    }
    public virtual void AddForceAttack14()
    {
        rig2D.AddForce(Vector2.left * 450f * swap);
    }
    /// <summary>
    /// Hàm này được gọi trong animation dịch chuyển
    /// </summary>
    public virtual void EffectDiToi()
    {
        // Gives the same result as SetEffectDiToi(0); nothing in this method turns the effect back
        // off.
        effectDiToi.SetActive(true);
    }
    //------------skill normal
    public virtual void Skill11()
    {
        // When flipX is true this uses the Phai prefab and anchor with a 62 degree z rotation;
        // when false it uses Trai with 122 degrees. Both launch with movement Type2 and size 1.5.
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation);
            // The projectile gets the opposite sign of this character's swap, so swap = 1 gives
            // the skill swap = -1.
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.transform.eulerAngles = new Vector3(0, 0, 62);
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type2;
            // Ownership comes from the object name. Only an object named exactly "TrunksPlayer"
            // makes player skills; any other name, including one carrying Unity's "(Clone)"
            // suffix, produces "SkillEnemy".
            if (gameObject.name == "TrunksPlayer")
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
            skill.transform.eulerAngles = new Vector3(0, 0, 122);
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type2;
            if (gameObject.name == "TrunksPlayer")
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
        // Same setup as Skill11, but spawned at the Skill12 anchors and using movement Type6.
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill12Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.transform.eulerAngles = new Vector3(0, 0, 62);
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "TrunksPlayer")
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
            GameObject skill = Instantiate(skillDragonBallNormalTrai, positionSkill12Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.transform.eulerAngles = new Vector3(0, 0, 122);
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "TrunksPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
    public virtual void Skill13()
    {
        // Unlike the other three normal skills, this sets neither rotation nor controllerMovement,
        // so the clone keeps the prefab's rotation and whatever movement type the prefab holds.
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill13Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "TrunksPlayer")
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
            if (gameObject.name == "TrunksPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
    public virtual void Skill14()
    {
        // Uses the Skill11 anchors (this class has no positionSkill14 fields) together with
        // Skill12's Type6 movement.
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.transform.eulerAngles = new Vector3(0, 0, 62);
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "TrunksPlayer")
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
            skill.transform.eulerAngles = new Vector3(0, 0, 122);
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "TrunksPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
    //-------------------Skill teleport
    public virtual void TeleportSkill11()
    {
        // Both branches stage the same state and differ only in the anchor they read. Gravity 0
        // stops gravity acting on the body from this point on.
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0;
            positionTeleport = positionTeleportSkill11Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0;
            positionTeleport = positionTeleportSkill11Trai.position;
        }
    }
    public virtual void TeleportSkill12()
    {
        // Sets gravity back to scale 5. It overwrites y with -2.5, so only the anchor's x is used,
        // and Update then clamps that x.
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            Vector3 temp = positionTeleportSkill12Phai.position;
            temp.y = -2.5f;
            positionTeleport = temp;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            Vector3 temp = positionTeleportSkill12Trai.position;
            temp.y = -2.5f;
            positionTeleport = temp;
        }
    }
    public virtual void TeleportSkill13()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0;
            positionTeleport = positionTeleportSkill13Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0;
            positionTeleport = positionTeleportSkill13Trai.position;
        }
    }
    /// <summary>
    /// Same as TeleportSkill12, but reads the Skill14 anchors.
    /// </summary>
    public virtual void TeleportSkill14()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            Vector3 temp = positionTeleportSkill14Phai.position;
            temp.y = -2.5f;
            positionTeleport = temp;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5;
            Vector3 temp = positionTeleportSkill14Trai.position;
            temp.y = -2.5f;
            positionTeleport = temp;
        }
    }
    //----------------------- skill 5
    public virtual void Skill52()
    {
        // Spawns the skill 5 prefab at the skill 5 anchor and tags it by owner the same way as the
        // normal skills.
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBall5Phai, positionSkill5Phai.position, skillDragonBall5Phai.transform.rotation);
            if (gameObject.name == "TrunksPlayer")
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
            if (gameObject.name == "TrunksPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }

    public virtual void TeleportSkill51()
    {
        // Gravity 0, as in TeleportSkill11, with the target taken from the skill 51 anchors.
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0;
            positionTeleport = positionTeleportSkill51Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0;
            positionTeleport = positionTeleportSkill51Trai.position;
        }
    }
    public virtual void TeleportSkill52()
    {
        // Gravity 5 as in TeleportSkill12, but this keeps the anchor's y instead of forcing it to
        // -2.5.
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
    //----- Function  perform
    public virtual void SetGravity(float gravity)
    {
        rig2D.gravityScale = gravity;
    }
    public virtual void SetEffectDiToi(int isOn)
    {
        // Only 0 shows the effect; any other value, such as 1, hides it.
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
        // Pushes opposite to swap: force 200 with swap = 1 gives (-200, 0), and with swap = -1
        // gives (200, 0). This is the reverse sign of AddForceAttack15.
        rig2D.AddForce(Vector2.right * force * swap * -1);
    }
    public virtual void SetAddForceY(float force)
    {
        // Vertical only and independent of facing; a negative force pushes down.
        rig2D.AddForce(Vector2.up * force);
    }
    public virtual void SetVelecityZero()
    {
        // Clears both axes, which also cancels motion left over from earlier AddForce calls.
        rig2D.velocity = new Vector2(0, 0);
    }
    public virtual void AddForceNormalAttack()
    {
        // Takes its magnitude from the shared Constant singleton, so Constant.instance must exist
        // when this runs. With swap = 1 the push is toward -x.
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * swap);
    }
}
