/*
 * Drives a fighter whose skills either spawn projectiles at facing-matched markers or arm
 * teleports that Update carries out. Each skill chooses Phai or Trai assets by sr.flipX and tags
 * its spawn SkillPlayer or SkillEnemy by this object's name. Skill52 and Skill52Run form a
 * two-step move: the first spawns an object and keeps it in skillDragonBall51GO, and the second
 * changes that same object's movement. Teleport methods set isFlashSkill, gravity and
 * positionTeleport; Update clamps the target's x between chan2 and chan1 and passes it to
 * TeleportToTarget each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using DanielLochner.Assets.SimpleScrollSnap;

public class AbstractBroly : AbstractPlayer
{

    /// <summary>
    /// Markers are paired by facing: the Phai entry is used when sr.flipX is true, and the Trai
    /// entry otherwise.
    /// </summary>
    public Transform positionSkill11Phai,
                    positionSkill11Trai,
                    positionSkill12Phai,
                    positionSkill12Trai,

                    positionTeleportSkill11Phai, positionTeleportSkill11Trai,
                    positionTeleportSkill12Phai, positionTeleportSkill12Trai;

    public GameObject skillDragonBallNormalPhai,
                      skillDragonBallNormalTrai;


    /// <summary>
    /// The second group of markers is read only by Skill51 to Skill53 and TeleportSkill51 to
    /// TeleportSkill53.
    /// </summary>
    public Transform positionSkill51Phai,
                    positionSkill51Trai,
                    positionSkill52Phai,
                    positionSkill52Trai,
                    positionSkill53Phai,
                    positionSkill53Trai,

                    positionTeleportSkill51Phai, positionTeleportSkill51Trai,
                    positionTeleportSkill52Phai, positionTeleportSkill52Trai,
                    positionTeleportSkill53Phai, positionTeleportSkill53Trai;

    /// <summary>
    /// Spawned by Skill52, not Skill51.
    /// </summary>
    public GameObject skillDragonBall51;

    /// <summary>
    /// Spawned by Skill53, not Skill52.
    /// </summary>
    public GameObject skillDragonBall52;

    /// <summary>
    /// Set by the teleport methods and clamped in place by Update, so the stored x may differ from
    /// the marker it came from.
    /// </summary>
    public Vector3 positionTeleport;
    public Rigidbody2D rig2D;

    /// <summary>
    /// Holds only the latest Skill52 spawn, and each new Skill52 call overwrites it. It is null
    /// until Skill52 has run at least once.
    /// </summary>
    GameObject skillDragonBall51GO;
    void Start()
    {
    }
    public override void Update()
    {
        base.Update();
        // Clamps x with chan1 as the upper bound and chan2 as the lower one. With chan1.x = 5 and
        // chan2.x = -5, x = 7 becomes 5. chan2 is checked last, so it decides if the bounds cross.
        if (positionTeleport.x > chan1.position.x)
        {
            positionTeleport.x = chan1.position.x;
        }
        if (positionTeleport.x < chan2.position.x)
        {
            positionTeleport.x = chan2.position.x;
        }
        // Runs every frame. isFlashSkill is passed by ref so the base method can change it.
        TeleportToTarget(ref isFlashSkill, positionTeleport);
    }
    /// <summary>
    /// An angled shot: euler z is 55 when flipped and 123 otherwise, overriding the prefab rotation
    /// given to Instantiate, and it moves with Type6.
    /// </summary>
    public virtual void Skill11()
    {
        if (sr.flipX)
        {
            var skill11 = Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation);
            // The projectile's swap is the opposite of this fighter's: 1 becomes -1.
            skill11.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill11.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill11.transform.eulerAngles = new Vector3(0, 0, 55);
            skill11.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            // An exact name match on BrolyPlayer is required, and anything else tags the spawn
            // SkillEnemy.
            if (gameObject.name == "BrolyPlayer") skill11.tag = "SkillPlayer";
            else skill11.tag = "SkillEnemy";
        }
        else
        {
            var skill11 = Instantiate(skillDragonBallNormalTrai, positionSkill11Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill11.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill11.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill11.transform.eulerAngles = new Vector3(0, 0, 123);
            skill11.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
            if (gameObject.name == "BrolyPlayer") skill11.tag = "SkillPlayer";
            else skill11.tag = "SkillEnemy";
        }
    }
    /// <summary>
    /// A plain shot with the prefab's own rotation and movement.
    /// </summary>
    public virtual void Skill12()
    {
        if (sr.flipX)
        {
            var skill12 = Instantiate(skillDragonBallNormalPhai, positionSkill12Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill12.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill12.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "BrolyPlayer") skill12.tag = "SkillPlayer";
            else skill12.tag = "SkillEnemy";
        }
        else
        {
            var skill12 = Instantiate(skillDragonBallNormalTrai, positionSkill12Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill12.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill12.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "BrolyPlayer") skill12.tag = "SkillPlayer";
            else skill12.tag = "SkillEnemy";
        }
    }
    /// <summary>
    /// Gravity is set to 0 and the marker is used unchanged, so the target keeps the marker's
    /// height.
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
    /// Gravity is set to 5 and y is replaced by -2.5 whatever the marker height: a marker at (2,
    /// 0.8, 0) gives (2, -2.5, 0).
    /// </summary>
    public virtual void TeleportSkill12()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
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
    /// A straight shot with movement Type7. Euler z is 0 when flipped and 180 otherwise, so the two
    /// facings point in opposite directions.
    /// </summary>
    public virtual void Skill51()
    {
        if (sr.flipX)
        {
            var skill51 = Instantiate(skillDragonBallNormalPhai, positionSkill51Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill51.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill51.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill51.transform.eulerAngles = new Vector3(0, 0, 0);
            skill51.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type7;
            if (gameObject.name == "BrolyPlayer") skill51.tag = "SkillPlayer";
            else skill51.tag = "SkillEnemy";
        }
        else
        {
            var skill51 = Instantiate(skillDragonBallNormalTrai, positionSkill51Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill51.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill51.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            skill51.transform.eulerAngles = new Vector3(0, 0, 180);
            skill51.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type7;
            if (gameObject.name == "BrolyPlayer") skill51.tag = "SkillPlayer";
            else skill51.tag = "SkillEnemy";
        }
    }
    /// <summary>
    /// The spawn keeps the prefab's rotation and gets no swap or movement yet. Skill52Run supplies
    /// those later.
    /// </summary>
    public virtual void Skill52()
    {
        if (sr.flipX)
        {
            skillDragonBall51GO = Instantiate(skillDragonBall51, positionSkill52Phai.position, skillDragonBall51.transform.rotation);
        }
        else
        {
            skillDragonBall51GO = Instantiate(skillDragonBall51, positionSkill52Trai.position, skillDragonBall51.transform.rotation);
        }
        // Tagging happens once after the branch, since both branches store into the same field.
        if (gameObject.name == "BrolyPlayer") skillDragonBall51GO.tag = "SkillPlayer";
        else skillDragonBall51GO.tag = "SkillEnemy";
    }
    /// <summary>
    /// Must follow Skill52. Before any Skill52 the field is null and these calls throw. It also
    /// reads swap now, so a facing change between the two steps changes the direction.
    /// </summary>
    public virtual void Skill52Run()
    {
        skillDragonBall51GO.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type8;
        // isStartType8 is set alongside the Type8 movement on the same component, so both are
        // applied together.
        skillDragonBall51GO.GetComponent<SkillDragonBallNormal>().isStartType8 = true;
        skillDragonBall51GO.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
    }
    /// <summary>
    /// Both branches spawn one prefab. Only the non-flipped branch sets flipX to false, and the
    /// flipped branch keeps the prefab's saved flipX.
    /// </summary>
    public virtual void Skill53()
    {
        if (sr.flipX)
        {
            var pos = positionSkill53Phai.position;
            var skill52 = Instantiate(skillDragonBall52, positionSkill53Phai.position, skillDragonBall52.transform.rotation);
            if (gameObject.name == "BrolyPlayer") skill52.tag = "SkillPlayer";
            else skill52.tag = "SkillEnemy";
        }
        else
        {
            var skill52 = Instantiate(skillDragonBall52, positionSkill53Trai.position, skillDragonBall52.transform.rotation);
            skill52.GetComponent<SpriteRenderer>().flipX = false;
            if (gameObject.name == "BrolyPlayer") skill52.tag = "SkillPlayer";
            else skill52.tag = "SkillEnemy";
        }
    }
    /// <summary>
    /// Gravity 0, with the marker's own height kept.
    /// </summary>
    public virtual void TeleportSkill51()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0.0f;
            positionTeleport = positionTeleportSkill51Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0.0f;
            positionTeleport = positionTeleportSkill51Trai.position;
        }
    }
    /// <summary>
    /// Same as TeleportSkill51 but with the 52 markers.
    /// </summary>
    public virtual void TeleportSkill52()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0.0f;
            positionTeleport = positionTeleportSkill52Phai.position;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 0.0f;
            positionTeleport = positionTeleportSkill52Trai.position;
        }
    }
    /// <summary>
    /// Gravity 5 with y pinned to -2.5, following the same pattern as TeleportSkill12.
    /// </summary>
    public virtual void TeleportSkill53()
    {
        if (sr.flipX)
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill53Phai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
        else
        {
            isFlashSkill = true;
            rig2D.gravityScale = 5.0f;
            var teleport = positionTeleportSkill53Trai.position;
            teleport.y = -2.5f;
            positionTeleport = teleport;
        }
    }
    /// <summary>
    /// This only activates the effect. SetEffectDiToi can also deactivate it.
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
    /// An isOn of 0 turns the effect on, and any other value turns it off.
    /// </summary>
    public virtual void SetEffectDiToi(int isOn)
    {
        if (isOn == 0) effectDiToi.SetActive(true);
        else effectDiToi.SetActive(false);
    }
    public virtual void SetAddForceX(float force)
    {
        // Uses the negated swap: force 100 with swap = 1 gives (-100, 0).
        rig2D.AddForce(Vector2.right * force * swap * -1);
    }
    public virtual void SetAddForceY(float force)
    {
        rig2D.AddForce(Vector2.up * force);
    }
    public virtual void SetVelecityZero()
    {
        // Clears linear velocity only and leaves gravityScale unchanged.
        rig2D.velocity = new Vector2(0, 0);
    }
    public virtual void AddForceNormalAttack()
    {
        // left times swap has the same sign as SetAddForceX. The strength comes from the shared
        // Constant instance.
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * swap);
    }
}
