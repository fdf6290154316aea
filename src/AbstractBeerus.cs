/*
 * Drives a fighter with five projectile skills and eight teleport moves on top of the shared
 * player base. Skill methods choose a prefab and spawn marker by sr.flipX, spawn the projectile
 * and tag it SkillPlayer or SkillEnemy by this object's name. Teleport methods set isFlashSkill,
 * gravity and positionTeleport, and all but TeleportSkill11 also force the target height to -2.5.
 * Update then clamps the target's x between chan2 and chan1 and passes it to TeleportToTarget each
 * frame. The physics helpers at the end work on rig2D without going through that teleport path.
 */
using UnityEngine;
using UnityEngine.UI;
using DanielLochner.Assets.SimpleScrollSnap;

public class AbstractBeerus : AbstractPlayer
{

    /// <summary>
    /// Markers are paired by facing: the Phai entry is read when sr.flipX is true, and the Trai
    /// entry otherwise. There is no Skill11-to-18 marker for 13 to 16 or 18 outside teleports;
    /// those skills exist only as teleports.
    /// </summary>
    public Transform positionSkill11Phai,
                    positionSkill11Trai,
                    positionSkill12Phai,
                    positionSkill12Trai,

                    positionSkill17Phai,
                    positionSkill17Trai,

                    positionSkill19Phai,
                    positionSkill19Trai,

                    positionTeleportSkill11Phai, positionTeleportSkill11Trai,
                    positionTeleportSkill12Phai, positionTeleportSkill12Trai,
                    positionTeleportSkill13Phai, positionTeleportSkill13Trai,
                    positionTeleportSkill14Phai, positionTeleportSkill14Trai,
                    positionTeleportSkill15Phai, positionTeleportSkill15Trai,
                    positionTeleportSkill16Phai, positionTeleportSkill16Trai,
                    positionTeleportSkill17Phai, positionTeleportSkill17Trai,
                    positionTeleportSkill18Phai, positionTeleportSkill18Trai;


    /// <summary>
    /// The normal projectile pair is shared by Skill11 and Skill12.
    /// </summary>
    public GameObject skillDragonBallNormalPhai,
                      skillDragonBallNormalTrai;


    /// <summary>
    /// A single prefab is used for both facings. Skill17 mirrors it by touching its SpriteRenderer
    /// instead of swapping prefabs.
    /// </summary>
    public GameObject skillDragonBall17;

    public GameObject skillDragonBall19Phai,
                      skillDragonBall19Trai; // 2 prefab

    /// <summary>
    /// This is the only channel between the teleport methods and Update. It persists after a
    /// teleport, so Update keeps passing the last target.
    /// </summary>
    public Vector3 positionTeleport;
    public Rigidbody2D rig2D;
    void Start()
    {
    }
    public override void Update()
    {
        base.Update();
        // For example, with chan1.x = 6 and chan2.x = -6, a stored x of -9 becomes -6. The
        // lower-bound check runs second, so chan2 wins if the bounds cross.
        if (positionTeleport.x > chan1.position.x)
        {
            positionTeleport.x = chan1.position.x;
        }
        if (positionTeleport.x < chan2.position.x)
        {
            positionTeleport.x = chan2.position.x;
        }
        // isFlashSkill goes by ref, so TeleportToTarget can clear it. This method never resets the
        // flag itself.
        TeleportToTarget(ref isFlashSkill, positionTeleport);
    }
    /// <summary>
    /// A plain shot that keeps the prefab's rotation and movement, unlike Skill12.
    /// </summary>
    public virtual void Skill11()
    {
        if (sr.flipX)
        {
            var skill11 = Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation);
            // The mirrored swap is handed over: swap 1 becomes -1, and -1 becomes 1.
            skill11.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill11.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            // Only a name of exactly BeerusPlayer counts as the player, so any renamed or cloned
            // object fires SkillEnemy shots.
            if (gameObject.name == "BeerusPlayer") skill11.tag = "SkillPlayer";
            else skill11.tag = "SkillEnemy";
        }
        else
        {

            var skill11 = Instantiate(skillDragonBallNormalTrai, positionSkill11Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill11.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill11.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "BeerusPlayer") skill11.tag = "SkillPlayer";
            else skill11.tag = "SkillEnemy";
        }
    }
    /// <summary>
    /// The angled shot uses euler z 55 when flipped and 123 otherwise. Setting eulerAngles after
    /// Instantiate replaces the rotation the prefab supplied, and movement is switched to Type6.
    /// </summary>
    public virtual void Skill12()
    {
        if (sr.flipX)
        {
            var skill12 = Instantiate(skillDragonBallNormalPhai, positionSkill12Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill12.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill12.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill12.transform.eulerAngles = new Vector3(0, 0, 55);
            skill12.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "BeerusPlayer") skill12.tag = "SkillPlayer";
            else skill12.tag = "SkillEnemy";
        }
        else
        {
            var skill12 = Instantiate(skillDragonBallNormalTrai, positionSkill12Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill12.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill12.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill12.transform.eulerAngles = new Vector3(0, 0, 123);
            skill12.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "BeerusPlayer") skill12.tag = "SkillPlayer";
            else skill12.tag = "SkillEnemy";
        }
    }
    /// <summary>
    /// Both branches spawn the same prefab at different markers. Only the non-flipped branch sets
    /// the sprite's flipX to false, so the flipped branch keeps whatever flipX the prefab was saved
    /// with.
    /// </summary>
    public virtual void Skill17()
    {
        if (sr.flipX)
        {
            var skill17 = Instantiate(skillDragonBall17, positionSkill17Phai.position, skillDragonBall17.transform.rotation);
            if (gameObject.name == "BeerusPlayer") skill17.tag = "SkillPlayer";
            else skill17.tag = "SkillEnemy";
        }
        else
        {
            var skill17 = Instantiate(skillDragonBall17, positionSkill17Trai.position, skillDragonBall17.transform.rotation);
            skill17.GetComponent<SpriteRenderer>().flipX = false;
            if (gameObject.name == "BeerusPlayer") skill17.tag = "SkillPlayer";
            else skill17.tag = "SkillEnemy";
        }
    }
    /// <summary>
    /// Unlike Skill17, each facing has its own prefab, and its rotation comes from that prefab.
    /// </summary>
    public virtual void Skill19()
    {
        if (sr.flipX)
        {
            var skill19 = Instantiate(skillDragonBall19Phai, positionSkill19Phai.position, skillDragonBall19Phai.transform.rotation);
            if (gameObject.name == "BeerusPlayer") skill19.tag = "SkillPlayer";
            else skill19.tag = "SkillEnemy";
        }
        else
        {
            var skill19 = Instantiate(skillDragonBall19Trai, positionSkill19Trai.position, skillDragonBall19Trai.transform.rotation);
            if (gameObject.name == "BeerusPlayer") skill19.tag = "SkillPlayer";
            else skill19.tag = "SkillEnemy";
        }
    }
    /// <summary>
    /// The marker's x is used as is, while y is always replaced with -2.5. For example, a marker at
    /// (3, 1.2, 0) gives a target of (3, -2.5, 0) before Update clamps x.
    /// </summary>
    public virtual void TeleportSkill12()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            // Gravity 5 is set for this move, and it remains in effect after the teleport until
            // something changes it.
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill12Phai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill12Trai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
    }
    /// <summary>
    /// The only teleport here that keeps the marker's own height and sets gravity to 0, so the body
    /// is not pulled down toward -2.5 the way the others are.
    /// </summary>
    public virtual void TeleportSkill11()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0.0f;
            positionTeleport = positionTeleportSkill11Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0.0f;
            positionTeleport = positionTeleportSkill11Trai.position;
        }
    }
    /// <summary>
    /// Same pattern as TeleportSkill12: the facing-matched marker, gravity 5 and y pinned to -2.5.
    /// </summary>
    public virtual void TeleportSkill13()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill13Phai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill13Trai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
    }
    /// <summary>
    /// Same pattern again. Only the marker pair differs, so a change to the pinned height must be
    /// repeated in every sibling method.
    /// </summary>
    public virtual void TeleportSkill14()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill14Phai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill14Trai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
    }
    /// <summary>
    /// Same as TeleportSkill12 but with the 15 markers.
    /// </summary>
    public virtual void TeleportSkill15()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill15Phai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill15Trai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
    }
    /// <summary>
    /// Same as TeleportSkill12 but with the 16 markers.
    /// </summary>
    public virtual void TeleportSkill16()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill16Phai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill16Trai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
    }
    /// <summary>
    /// Same as TeleportSkill12 but with the 17 markers. This teleport does not spawn anything;
    /// Skill17 does that separately.
    /// </summary>
    public virtual void TeleportSkill17()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill17Phai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill17Trai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
    }
    /// <summary>
    /// Same as TeleportSkill12 but with the 18 markers, and it is the last of the pinned-height
    /// teleports.
    /// </summary>
    public virtual void TeleportSkill18()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill18Phai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill18Trai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
    }
    /// <summary>
    /// This only switches the effect on. SetEffectDiToi is the way to switch it off.
    /// </summary>
    public virtual void EffectDiToi()
    {
        effectDiToi.SetActive(true);
    }
    public virtual void SetGravity(float gravity)
    {
        rig2D.gravityScale = gravity;
    }
    /// <summary>
    /// An isOn of 0 turns the effect on, and any other value such as 1 turns it off.
    /// </summary>
    public virtual void SetEffectDiToi(int isOn)
    {
        if (isOn == 0) effectDiToi.SetActive(true);
        else effectDiToi.SetActive(false);
    }
    public virtual void SetAddForceX(float force)
    {
        // The force direction follows the negated swap: force 150 with swap = -1 gives (150, 0).
        rig2D.AddForce(Vector2.right * force * swap * -1);
    }
    public virtual void SetAddForceY(float force)
    {
        // The vertical push does not depend on swap or facing.
        rig2D.AddForce(Vector2.up * force);
    }
    public virtual void SetVelecityZero()
    {
        // Clears linear velocity only. Gravity and later forces apply again afterwards.
        rig2D.velocity = new Vector2(0, 0);
    }
    public virtual void AddForceNormalAttack()
    {
        // left times swap equals right times -swap, so this pushes the same way as SetAddForceX,
        // scaled by the shared Constant value.
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * swap);
    }
}
