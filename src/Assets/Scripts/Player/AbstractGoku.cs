/*
 * Spawns Goku's projectile skills and runs its teleports, including a four-step teleport chain for
 * skill 5 that is ordered by the TypeSkill5 state in controller. Skill methods instantiate prefabs
 * at Phai or Trai anchors depending on sr.flipX and tag them by this object's name. Teleport
 * methods write positionTeleport and isFlashSkill, which Update clamps and passes to the inherited
 * TeleportToTarget every frame. SkillDragonBall51 keeps its spawned object, so
 * StartSkillDragonBall51 can release it later.
 */
using UnityEngine;

public class AbstractGoku : AbstractPlayer {

    public GameObject skillDragonBallNormalPhai;
    public GameObject skillDragonBallNormalTrai;

    /// <summary>
    /// The positionSkill1 anchors are shared by SkillDragonBallNormal and Skill12, so moving them
    /// shifts both skills.
    /// </summary>
    public Transform positionSkill1Phai;
    public Transform positionSkill1Trai;

    public Transform positionSkill11Phai;
    public Transform positionSkill11Trai;

    public Transform positionTeleportSkill1Phai;
    public Transform positionTeleportSkill1Trai;

    public GameObject skillDragonBall5;
    public Transform positionSkill5Phai;
    public Transform positionSkill5Trai;

    public GameObject skillDragonBall51;
    public Transform positionSkill51Phai;
    public Transform positionSkill51Trai;

    public Transform positionTeleportSkill5Phai;
    public Transform positionTeleportSkill5Trai;
    public Transform positionTeleportSkill51;
    public Transform positionTeleportSkill52Phai;
    public Transform positionTeleportSkill52Trai;
    public Transform positionTeleportSkill53Phai;
    public Transform positionTeleportSkill53Trai;

    //Controller Skill
    public enum TypeSkill5 {type1,type2,type3,stop}
    /// <summary>
    /// Chain state for skill 5: TeleportSkill51 sets type1, then TeleportSkill5, 52 and 53 each run
    /// only in their own state and move it forward one step, ending at stop.
    /// </summary>
    public TypeSkill5 controller;

    /// <summary>
    /// Private here, so only the teleport methods in this class and Update change it; its x is
    /// clamped between chan2 and chan1 every frame.
    /// </summary>
    Vector3 positionTeleport;

    /// <summary>
    /// Holds only the most recent SkillDragonBall51 spawn; a second spawn replaces the reference,
    /// and the earlier object is no longer reachable from here.
    /// </summary>
    GameObject skillDragonBall51GO;

    public Rigidbody2D rig2D;

    void Start() {
        
    }
    
    public override void Update() {
        base.Update();
        // Clamp example: with chan1 at x 6 and chan2 at x -6, a target at x 9 is moved to 6 before
        // TeleportToTarget sees it.
        if (positionTeleport.x > chan1.position.x) {
            positionTeleport.x = chan1.position.x;
        }
        if (positionTeleport.x < chan2.position.x) {
            positionTeleport.x = chan2.position.x;
        }
        TeleportToTarget(ref isFlashSkill,positionTeleport);
    }

    public virtual void AddForceNormalAttack() {
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * swap);
    }

    public virtual void AddForceAttack15() {
        // The two attack pushes point in opposite directions; with swap 1, AddForceAttack15 adds
        // (400, 0) and AddForceAttack14 adds (-450, 0).
        rig2D.AddForce(Vector2.right * 400f * swap);
    }

    public virtual void AddForceAttack14() {
        rig2D.AddForce(Vector2.left * 450f * swap);
    }

    public virtual void EffectDiToi() {
        effectDiToi.SetActive(true);
    }

    public virtual void SkillDragonBallNormal() {
        // This method has the same name as the projectile component, which is why Skill11 and
        // Skill12 reach the component's TypeMovement enum through global::.
        if (sr.flipX == true) {
            GameObject go = (GameObject)Instantiate(skillDragonBallNormalPhai, positionSkill1Phai.position, skillDragonBallNormalPhai.transform.rotation);
            go.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            go.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "GokuPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
        else {
            GameObject go = (GameObject)Instantiate(skillDragonBallNormalTrai, positionSkill1Trai.position, skillDragonBallNormalTrai.transform.rotation);
            go.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            go.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            // Only the Trai branch resets the spawned sprite's flipX; the Phai branch keeps
            // whatever flip the prefab has.
            go.GetComponent<SpriteRenderer>().flipX = false;
            if (gameObject.name == "GokuPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
    }

    public virtual void Skill11() {
        if (sr.flipX == true) {
            GameObject go = (GameObject)Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation);
            // The shot is angled at 50 degrees for Phai and 130 for Trai, which mirrors 50 across
            // the vertical, and it uses movement Type2.
            go.transform.eulerAngles = new Vector3(0f, 0f, 50f);
            go.GetComponent<SkillDragonBallNormal>().controllerMovement = global::SkillDragonBallNormal.TypeMovement.Type2;
            // The caster also pushes itself: 200 down plus 200 along x with the sign of -swap, so
            // swap 1 gives (-200, -200) in total.
            rig2D.AddForce(Vector2.down * 200f);
            rig2D.AddForce(Vector2.left * 200f * swap * -1);
            go.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            go.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "GokuPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
        else {
            GameObject go = (GameObject)Instantiate(skillDragonBallNormalTrai, positionSkill11Trai.position, skillDragonBallNormalTrai.transform.rotation);
            go.transform.eulerAngles = new Vector3(0f, 0f, 130f);
            go.GetComponent<SpriteRenderer>().flipX = false;
            go.GetComponent<SkillDragonBallNormal>().controllerMovement = global::SkillDragonBallNormal.TypeMovement.Type2;
            rig2D.AddForce(Vector2.down * 200f);
            rig2D.AddForce(Vector2.left * 200f * swap * -1);
            go.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            go.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "GokuPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
    }

    public virtual void Skill12() {
        if (sr.flipX == true) {
            GameObject go = (GameObject)Instantiate(skillDragonBallNormalPhai, positionSkill1Phai.position, skillDragonBallNormalPhai.transform.rotation);
            go.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            // Skill12 fires from the positionSkill1 anchors with movement Type3, so it starts from
            // the same point as SkillDragonBallNormal and only the projectile's movement differs.
            go.GetComponent<SkillDragonBallNormal>().controllerMovement = global::SkillDragonBallNormal.TypeMovement.Type3;
            go.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            if (gameObject.name == "GokuPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
        else {
            GameObject go = (GameObject)Instantiate(skillDragonBallNormalTrai, positionSkill1Trai.position, skillDragonBallNormalTrai.transform.rotation);
            go.GetComponent<SpriteRenderer>().flipX = false;
            go.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            go.GetComponent<SkillDragonBallNormal>().controllerMovement = global::SkillDragonBallNormal.TypeMovement.Type3;
            go.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            if (gameObject.name == "GokuPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
    }

    /// <summary>
    /// The skill 5 projectile gets a tag but no swap or size from this method.
    /// </summary>
    public virtual void SkillDragonBall5() {
        if (sr.flipX == true) {
            Vector3 positionChuong = positionSkill5Phai.position;
            GameObject go = (GameObject)Instantiate(skillDragonBall5, positionSkill5Phai.position, skillDragonBall5.transform.rotation);
            if (gameObject.name == "GokuPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
        else {
            GameObject go = (GameObject)Instantiate(skillDragonBall5, positionSkill5Trai.position, skillDragonBall5.transform.rotation);
            go.GetComponent<SpriteRenderer>().flipX = false;
            if (gameObject.name == "GokuPlayer") {
                go.tag = "SkillPlayer";
            }
            else {
                go.tag = "SkillEnemy";
            }
        }
    }

    public virtual void SkillDragonBall51() {
        if (sr.flipX == true) {
            // The reference is kept so StartSkillDragonBall51 can set up this same instance later.
            skillDragonBall51GO = (GameObject)Instantiate(skillDragonBall51, positionSkill51Phai.position, skillDragonBall51.transform.rotation);
        }
        else {
            skillDragonBall51GO = (GameObject)Instantiate(skillDragonBall51, positionSkill51Trai.position, skillDragonBall51.transform.rotation);
        }
        // Tagging is done once, after either branch, because both branches write to the same
        // field.
        if (gameObject.name == "GokuPlayer") {
            skillDragonBall51GO.tag = "SkillPlayer";
        }
        else {
            skillDragonBall51GO.tag = "SkillEnemy";
        }
    }

    public virtual void StartSkillDragonBall51() {
        // Must run after SkillDragonBall51; if skillDragonBall51GO was never assigned, these calls
        // throw a NullReferenceException. The swap is read at this moment, so turning around
        // between spawn and start changes the shot's direction.
        skillDragonBall51GO.GetComponent<SkillDragonBallNormal>().isStartType4 = true;
        skillDragonBall51GO.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
    }

    /// <summary>
    /// Same as Frieza's zero-gravity teleports: the full anchor position is the target, and gravity
    /// stays at 0 until SetGravity changes it.
    /// </summary>
    public virtual void TeleportSkill1() {
        if (sr.flipX == true) {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            positionTeleport = positionTeleportSkill1Phai.position;
        }
        else {
            isFlashSkill = true;
            rig2D.gravityScale = 0f;
            positionTeleport = positionTeleportSkill1Trai.position;
        }
    }

    public virtual void TeleportSkill5() {
        // isFlashSkill is set before the state check, so calling this out of order still sets the
        // flag, with positionTeleport left at its previous target.
        isFlashSkill = true;
        if (controller == TypeSkill5.type1) {
            if (sr.flipX == true) {
                positionTeleport = positionTeleportSkill5Phai.position;
            }
            else {
                positionTeleport = positionTeleportSkill5Trai.position;
            }
            // Advancing the state makes a second call of TeleportSkill5 leave the target alone, so
            // each step of the chain can fire only once.
            controller = TypeSkill5.type2;
        }
    }

    public virtual void TeleportSkill52() {
        isFlashSkill = true;
        if (controller == TypeSkill5.type2) {
            if (sr.flipX == true) {
                positionTeleport = positionTeleportSkill52Phai.position;
            }
            else {
                positionTeleport = positionTeleportSkill52Trai.position;
            }
            controller = TypeSkill5.type3;
        }
    }

    public virtual void TeleportSkill53() {
        // In any state other than type3, this call only sets the flag; in type3 it sets the target
        // and ends the chain at stop.
        isFlashSkill = true;
        if (controller == TypeSkill5.type3) {
            if (sr.flipX == true) {
                positionTeleport = positionTeleportSkill53Phai.position;
            }
            else {
                positionTeleport = positionTeleportSkill53Trai.position;
            }
            controller = TypeSkill5.stop;
        }
    }

    public virtual void TeleportSkill51() {
        // Starts the skill 5 chain: it uses a single anchor with no flip, sets gravity to 0, and
        // resets controller to type1 even in the middle of a chain.
        isFlashSkill = true;
        rig2D.gravityScale = 0f;
        positionTeleport = positionTeleportSkill51.position;
        controller = TypeSkill5.type1;
    }

    /// <summary>
    /// No teleport here restores gravity after setting it to 0, so this setter is the only way
    /// shown to change it back.
    /// </summary>
    public virtual void SetGravity(float gravity) {
        rig2D.gravityScale = gravity;
    }

    public virtual void SetAddForceX(float force) {
        // The push follows -swap; for example, with force 250 and swap -1 it adds (250, 0).
        rig2D.AddForce(Vector2.right * force * swap * -1f);
    }

    public virtual void SetAddForceY(float force) {
        // Adds the force straight up, whatever the facing.
        rig2D.AddForce(Vector2.up * force);
    }

    public virtual void SetVelecityZero() {
        // Stops all motion at once, including pushes from Skill11 and the attack forces.
        rig2D.velocity = new Vector2(0f, 0f);
    }
}
