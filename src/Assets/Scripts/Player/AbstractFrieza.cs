/*
 * Spawns Frieza's projectile skills and runs its teleport moves on top of AbstractPlayer. Each
 * skill method instantiates a prefab at an anchor transform and sets its fields and tag. Each
 * teleport method sets isFlashSkill, the body's gravity and the shared positionTeleport. Update
 * clamps positionTeleport's x between chan2 and chan1 every frame and hands it to the inherited
 * TeleportToTarget, so a teleport takes effect on the frames after its method runs. The remaining
 * setters change the Rigidbody2D or the effectDiToi object directly.
 */
using UnityEngine;

public class AbstractFrieza : AbstractPlayer {

    /// <summary>
    /// Skills and teleports come in Phai/Trai pairs; every method here uses the Phai anchor when
    /// sr.flipX is true and the Trai anchor otherwise, so both fields of a pair must be assigned.
    /// </summary>
    public Transform positionSkill11Phai;
    public Transform positionSkill11Trai;

    public Transform positionSkill12Phai;
    public Transform positionSkill12Trai;

    public Transform positionSkill16Phai;
    public Transform positionSkill16Trai;

    public Transform positionSkill17Phai;
    public Transform positionSkill17Trai;

    public Transform positionTeleportSkill11Phai;
    public Transform positionTeleportSkill11Trai;

    public Transform positionTeleportSkill12Phai;
    public Transform positionTeleportSkill12Trai;

    public Transform positionTeleportSkill13Phai;
    public Transform positionTeleportSkill13Trai;

    public Transform positionTeleportSkill14Phai;
    public Transform positionTeleportSkill14Trai;

    public Transform positionTeleportSkill15Phai;
    public Transform positionTeleportSkill15Trai;

    public Transform positionTeleportSkill16Phai;
    public Transform positionTeleportSkill16Trai;

    // Normal skill
    public GameObject skillDragonBallNormalPhai;
    public GameObject skillDragonBallNormalTrai;

    // Skill 16
    public GameObject skillDragonBall16Phai;
    public GameObject skillDragonBall16Trai;
    
    // Skill 17
    public GameObject skillDragonBall17;

    /// <summary>
    /// Teleport target shared by the TeleportSkill methods, which write it, and Update, which
    /// clamps it and passes it on each frame; it keeps its last value between teleports.
    /// </summary>
    public Vector3 positionTeleport;

    /// <summary>
    /// Every teleport, gravity and force method below goes through this body, so it must be
    /// assigned before any of them runs.
    /// </summary>
    public Rigidbody2D rig2D;

    void Start() {

    }

    public override void Update() {
        base.Update();
        // Clamps the target's x into [chan2.x, chan1.x]; for example, with chan1 at x 8 and chan2
        // at x -8, a target at x 10 becomes 8 and one at x -12 becomes -8, while y and z are left
        // unchanged.
        if (positionTeleport.x > chan1.position.x) {
            positionTeleport.x = chan1.position.x;
        }
        if (positionTeleport.x < chan2.position.x) {
            positionTeleport.x = chan2.position.x;
        }
        // Called every frame whether or not a teleport was started; isFlashSkill is passed by ref,
        // so the base method can change the flag that the TeleportSkill methods set.
        TeleportToTarget(ref isFlashSkill,positionTeleport);
    }

    public virtual void Skill11() {
        if (sr.flipX == true) {
            GameObject go = (GameObject)Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation);
            // The projectile receives the negated swap value, so its swap sign is always the
            // opposite of the caster's.
            go.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            go.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            
            // The tag depends only on the exact GameObject name: "FriezaPlayer" gives
            // "SkillPlayer", and any other name, including a renamed player, gives "SkillEnemy".
            if (gameObject.name == "FriezaPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
        else {
            GameObject go = (GameObject)Instantiate(skillDragonBallNormalTrai, positionSkill11Trai.position, skillDragonBallNormalTrai.transform.rotation);
            go.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            go.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            
            if (gameObject.name == "FriezaPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
    }

    public virtual void Skill12() {
        if (sr.flipX == true) {
            GameObject go = (GameObject)Instantiate(skillDragonBallNormalPhai, positionSkill12Phai.position, skillDragonBallNormalPhai.transform.rotation);
            go.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            go.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            // The Phai shot is set to 55 degrees and the Trai shot to 123 degrees; both use
            // movement Type6, which is what sets Skill12 apart from Skill11.
            go.transform.eulerAngles = new Vector3(0f, 0f, 55f);
            go.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            
            if (gameObject.name == "FriezaPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
        else {
            GameObject go = (GameObject)Instantiate(skillDragonBallNormalTrai, positionSkill12Trai.position, skillDragonBallNormalTrai.transform.rotation);
            go.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            go.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            go.transform.eulerAngles = new Vector3(0f, 0f, 123f);
            go.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            
            if (gameObject.name == "FriezaPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
    }

    public virtual void Skill16() {
        if (sr.flipX == true) {
            // Skill16 has a separate prefab for each side, so no flip is applied to the spawned
            // object.
            GameObject go = (GameObject)Instantiate(skillDragonBall16Phai, positionSkill16Phai.position, skillDragonBall16Phai.transform.rotation);
            
            if (gameObject.name == "FriezaPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
        else {
            GameObject go = (GameObject)Instantiate(skillDragonBall16Trai, positionSkill16Trai.position, skillDragonBall16Trai.transform.rotation);
            
            if (gameObject.name == "FriezaPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
    }

    public virtual void Skill17() {
        if (sr.flipX == true) {
            // Skill17 uses one prefab for both sides; this branch keeps the prefab's own flip, and
            // only the Trai branch forces flipX to false.
            GameObject go = (GameObject)Instantiate(skillDragonBall17, positionSkill17Phai.position, skillDragonBall17.transform.rotation);
            
            if (gameObject.name == "FriezaPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
        else {
            GameObject go = (GameObject)Instantiate(skillDragonBall17, positionSkill17Trai.position, skillDragonBall17.transform.rotation);
            go.GetComponent<SpriteRenderer>().flipX = false;
            
            if (gameObject.name == "FriezaPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
    }

    public virtual void TeleportSkill11() {
        if (sr.flipX == true) {
            // Zero gravity keeps the body from falling while it moves to the full anchor position,
            // including its height; TeleportSkill13 does the same with its own anchors.
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            positionTeleport = positionTeleportSkill11Phai.position;
        }
        else {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            positionTeleport = positionTeleportSkill11Trai.position;
        }
    }

    public virtual void TeleportSkill12() {
        if (sr.flipX == true) {
            isFlashSkill = true;
            // Gravity 5 with a fixed y of -2.5 means only the anchor's x is used, and the body
            // comes down after arriving; for example, an anchor at (3, 1) gives the target (3,
            // -2.5).
            rig2D.gravityScale = 5f;
            var pos = positionTeleportSkill12Phai.position;
            pos.y = -2.5f;
            positionTeleport = pos;
        }
        else {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            var pos = positionTeleportSkill12Trai.position;
            pos.y = -2.5f;
            positionTeleport = pos;
        }
    }

    public virtual void TeleportSkill13() {
        if (sr.flipX == true) {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            var pos = positionTeleportSkill13Phai.position;
            positionTeleport = pos;
        }
        else {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            var pos = positionTeleportSkill13Trai.position;
            positionTeleport = pos;
        }
    }

    /// <summary>
    /// TeleportSkill14, 15 and 16 repeat TeleportSkill12 with their own anchors.
    /// </summary>
    public virtual void TeleportSkill14() {
        if (sr.flipX == true) {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            var pos = positionTeleportSkill14Phai.position;
            pos.y = -2.5f;
            positionTeleport = pos;
        }
        else {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            var pos = positionTeleportSkill14Trai.position;
            pos.y = -2.5f;
            positionTeleport = pos;
        }
    }

    public virtual void TeleportSkill15() {
        if (sr.flipX == true) {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            var pos = positionTeleportSkill15Phai.position;
            pos.y = -2.5f;
            positionTeleport = pos;
        }
        else {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            var pos = positionTeleportSkill15Trai.position;
            pos.y = -2.5f;
            positionTeleport = pos;
        }
    }

    public virtual void TeleportSkill16() {
        if (sr.flipX == true) {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            var pos = positionTeleportSkill16Phai.position;
            pos.y = -2.5f;
            positionTeleport = pos;
        }
        else {
            isFlashSkill = true;
            rig2D.gravityScale = 5f;
            var pos = positionTeleportSkill16Trai.position;
            pos.y = -2.5f;
            positionTeleport = pos;
        }
    }

    public virtual void EffectDiToi() {
        effectDiToi.SetActive(true);
    }

    /// <summary>
    /// Sets gravity directly, for example to restore it after a zero-gravity teleport, because no
    /// teleport method restores it.
    /// </summary>
    public virtual void SetGravity(float gravity) {
        rig2D.gravityScale = gravity;
    }

    /// <summary>
    /// The value is inverted: 0 turns effectDiToi on, and any other value, such as 1 or -1, turns
    /// it off.
    /// </summary>
    public virtual void SetEffectDiToi(int isOn) {
        if (isOn == 0) {
            effectDiToi.SetActive(true);
        }
        else {
            effectDiToi.SetActive(false);
        }
    }

    public virtual void SetAddForceX(float force) {
        // The force points against swap; for example, with swap 1 and force 300 the push is (-300,
        // 0), and with swap -1 it is (300, 0).
        rig2D.AddForce(Vector2.right * force * swap * -1f);
    }

    public virtual void SetAddForceY(float force) {
        rig2D.AddForce(Vector2.up * force);
    }

    public virtual void SetVelecityZero() {
        // Clears all motion at once, so forces added earlier no longer act on later frames.
        rig2D.velocity = new Vector2(0f, 0f);
    }

    public virtual void AddForceNormalAttack() {
        // Vector2.left times swap gives the same sign as SetAddForceX, but the strength comes from
        // the shared Constant.instance.GotenksNormalAttack value.
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * swap);
    }
}
