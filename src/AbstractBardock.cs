/*
 * Drives one fighter's projectile and dash moves on top of the shared player base. Each skill
 * method picks a prefab and spawn marker by whether sr.flipX is set, spawns a projectile, gives it
 * the mirrored swap value and tags it as a player or enemy attack based on this object's name.
 * Teleport methods do not move the body. They arm isFlashSkill, set gravity and store a target in
 * positionTeleport, which Update clamps and hands to TeleportToTarget every frame. The remaining
 * helpers act directly on the Rigidbody2D and on effectDiToi.
 */
using UnityEngine;
using UnityEngine.UI;
using DanielLochner.Assets.SimpleScrollSnap;

public class AbstractBardock : AbstractPlayer
{
    /// <summary>
    /// Spawn and teleport markers come in facing pairs: the Phai entry is used when sr.flipX is
    /// true, and the Trai entry otherwise.
    /// </summary>
    public Transform positionSkill1Phai,
                    positionSkill1Trai,

                    positionTeleportSkill11Phai, positionTeleportSkill11Trai,
                    positionTeleportSkill12Phai, positionTeleportSkill12Trai,
                    positionTeleportSkill13Phai, positionTeleportSkill13Trai;
    /// <summary>
    /// Projectile prefabs are chosen the same way, by sr.flipX.
    /// </summary>
    public GameObject skillDragonBallNormalPhai,
                      skillDragonBallNormalTrai;

    public Transform positionSkill51Phai,
                    positionSkill51Trai,
                    positionSkill52Phai,
                    positionSkill52Trai,

                    positionTeleportSkill51Phai, positionTeleportSkill51Trai,
                    positionTeleportSkill52Phai, positionTeleportSkill52Trai;
    public GameObject skillDragonBall5Phai, skillDragonBall5Trai;

    /// <summary>
    /// Written by the teleport methods and read by Update every frame. Its x is clamped in place,
    /// so the field keeps the clamped value.
    /// </summary>
    public Vector3 positionTeleport;
    /// <summary>
    /// Every physics helper here changes this body's gravity, force or velocity, so those calls
    /// fail if it is left unassigned.
    /// </summary>
    public Rigidbody2D rig2D;
    void Start()
    {
    }
    public override void Update()
    {
        base.Update();
        // Clamps x with chan1 as the upper bound and chan2 as the lower one. For example, with
        // chan1.x = 8 and chan2.x = -8, a target at x = 10 becomes 8. The chan2 check runs last,
        // so it wins if the two bounds ever cross.
        if (positionTeleport.x > chan1.position.x)
        {
            positionTeleport.x = chan1.position.x;
        }
        if (positionTeleport.x < chan2.position.x)
        {
            positionTeleport.x = chan2.position.x;
        }
        // Called every frame whether or not a teleport is armed. isFlashSkill is passed by ref so
        // the base method can change it.
        TeleportToTarget(ref isFlashSkill, positionTeleport);
    }
    /// <summary>
    /// Fires an angled shot with movement Type6. Euler z is set to 50 when flipped and 128
    /// otherwise, which overwrites the prefab rotation passed to Instantiate.
    /// </summary>
    public virtual void Skill11()
    {
        if (sr.flipX)
        {
            var skill11 = Instantiate(skillDragonBallNormalPhai, positionSkill1Phai.position, skillDragonBallNormalPhai.transform.rotation);
            // The projectile gets the opposite sign of this fighter's swap, so swap 1 gives -1.
            skill11.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill11.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill11.transform.eulerAngles = new Vector3(0, 0, 50);
            skill11.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            // Only an object named exactly BardockPlayer tags its shots SkillPlayer. Any other
            // name, including a "(Clone)" suffix, yields SkillEnemy.
            if (gameObject.name == "BardockPlayer") skill11.tag = "SkillPlayer";
            else skill11.tag = "SkillEnemy";
        }
        else
        {
            var skill11 = Instantiate(skillDragonBallNormalTrai, positionSkill1Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill11.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill11.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill11.transform.eulerAngles = new Vector3(0, 0, 128);
            skill11.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "BardockPlayer") skill11.tag = "SkillPlayer";
            else skill11.tag = "SkillEnemy";
        }
    }
    /// <summary>
    /// Arms a teleport with gravity 5 toward the facing-matched marker. The marker position is
    /// copied here as a Vector3 value, so later marker movement is not followed.
    /// </summary>
    public virtual void TeleportSkill11()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            positionTeleport = positionTeleportSkill11Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            positionTeleport = positionTeleportSkill11Trai.position;
        }
    }
    /// <summary>
    /// Same as TeleportSkill11 but with gravity 0. Gravity stays 0 until another call, such as
    /// SetGravity, sets it again.
    /// </summary>
    public virtual void TeleportSkill12()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0.0f;
            positionTeleport = positionTeleportSkill12Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0.0f;
            positionTeleport = positionTeleportSkill12Trai.position;
        }
    }
    public virtual void TeleportSkill13()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            positionTeleport = positionTeleportSkill13Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            positionTeleport = positionTeleportSkill13Trai.position;
        }
    }
    /// <summary>
    /// Same projectile setup as Skill11 but from the 51 markers. There is no angle or movement
    /// override, so the prefab's rotation and its own controllerMovement stay in effect.
    /// </summary>
    public virtual void Skill51()
    {
        if (sr.flipX)
        {
            var skill51 = Instantiate(skillDragonBallNormalPhai, positionSkill51Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill51.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill51.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "BardockPlayer") skill51.tag = "SkillPlayer";
            else skill51.tag = "SkillEnemy";
        }
        else
        {
            var skill51 = Instantiate(skillDragonBallNormalTrai, positionSkill51Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill51.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill51.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "BardockPlayer") skill51.tag = "SkillPlayer";
            else skill51.tag = "SkillEnemy";
        }
    }
    /// <summary>
    /// Spawns the separate 5 prefab with its rotation taken from the spawn marker rather than the
    /// prefab. No swap or size is set on it.
    /// </summary>
    public virtual void Skill52()
    {
        if (sr.flipX)
        {
            var skill52 = Instantiate(skillDragonBall5Phai, positionSkill52Phai.position, positionSkill52Phai.transform.rotation);
            if (gameObject.name == "BardockPlayer") skill52.tag = "SkillPlayer";
            else skill52.tag = "SkillEnemy";
        }
        else
        {
            var skill52 = Instantiate(skillDragonBall5Trai, positionSkill52Trai.position, positionSkill52Trai.transform.rotation);
            if (gameObject.name == "BardockPlayer") skill52.tag = "SkillPlayer";
            else skill52.tag = "SkillEnemy";
        }
    }
    public virtual void TeleportSkill51()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            positionTeleport = positionTeleportSkill51Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            positionTeleport = positionTeleportSkill51Trai.position;
        }
    }
    public virtual void TeleportSkill52()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            positionTeleport = positionTeleportSkill52Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            positionTeleport = positionTeleportSkill52Trai.position;
        }
    }
    public virtual void EffectDiToi()
    {
        effectDiToi.SetActive(true);
    }
    public virtual void SetGravity(float gravity)
    {
        rig2D.gravityScale = gravity;
    }
    public virtual void SetEffectDiToi(int isOn)
    {
        // An isOn of 0 turns the effect on, and any other value turns it off.
        if (isOn == 0) effectDiToi.SetActive(true);
        else effectDiToi.SetActive(false);
    }
    public virtual void SetAddForceX(float force)
    {
        // The push uses the negated swap: with swap = 1 and force = 200, it is (-200, 0).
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
        // Vector2.left times swap has the same sign as SetAddForceX, so swap = 1 pushes left. The
        // strength is read from the shared Constant instance.
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * swap);
    }
}
