/*
 * Drives one fighter's projectile skills and dash-style teleports on top of AbstractPlayer state.
 * Each skill method checks sr.flipX to pick the Phai or Trai prefab and spawn point, instantiates
 * a projectile, configures its SkillDragonBallNormal component, and tags it according to this
 * object's name. The teleport methods do not move anything themselves: they store a target in
 * positionTeleport, raise isFlashSkill and set gravity. Update then clamps that target between
 * chan2 and chan1 on each frame and hands it to TeleportToTarget. The remaining helpers push or
 * stop rig2D and toggle effectDiToi, using swap as the facing sign.
 */
using UnityEngine;

public class AbstractAdultGohan : AbstractPlayer
{
    public Transform positionSkill11Phai;
    public Transform positionSkill11Trai;
    public Transform positionSkill12Phai;
    public Transform positionSkill12Trai;
    public Transform positionSkill13Phai;
    public Transform positionSkill13Trai;
	public Transform positionTeleportSkill1Phai;
	public Transform positionTeleportSkill1Trai;

    public GameObject skillDragonBallNormalPhai;
    public GameObject skillDragonBallNormalTrai;

    public Transform positionSkill5Phai;
    public Transform positionSkill5Trai;
	public Transform positionTeleportSkill51Phai;
	public Transform positionTeleportSkill51Trai;
	public Transform positionTeleportSkill52Phai;
	public Transform positionTeleportSkill52Trai;
    public GameObject skillDragonBall5Phai;
    public GameObject skillDragonBall5Trai;
	/// <summary>
	/// Pending teleport target. The Teleport methods write it, and Update re-clamps it on each
	/// frame, so a new value takes effect over the following frames rather than at once.
	/// </summary>
	public Vector3 positionTeleport;
	/// <summary>
	/// Must be assigned in the Inspector, because every gravity, force and velocity helper below
	/// dereferences it directly.
	/// </summary>
	public Rigidbody2D rig2D;
	void Start()
	{
		
	}
	/// <summary>
	/// base.Update runs first so AbstractPlayer's per-frame logic comes before the teleport step.
	/// The two checks clamp x into [chan2.x, chan1.x]: with chan1 at 8 and chan2 at -8, a target x
	/// of 10 becomes 8 and -12 becomes -8, while y and z pass through unchanged. If chan1 lies left
	/// of chan2, the second check runs last and x always ends at chan2.x.
	/// </summary>
	public override void Update () {
		base.Update();
		if(positionTeleport.x > chan1.position.x)
		{
			positionTeleport.x = chan1.position.x;
		}
		if(positionTeleport.x < chan2.position.x)
		{
			positionTeleport.x = chan2.position.x;
		}
		// isFlashSkill is passed by ref, so TeleportToTarget can change it. This call is made on
		// every Update, whether or not a teleport was armed.
		TeleportToTarget(ref isFlashSkill, positionTeleport);
    }
    /// <summary>
    /// Spawns a straight projectile at the Skill11 point on the side chosen by sr.flipX. The
    /// projectile's swap is the negation of this fighter's (swap 1 gives -1), and its size is fixed
    /// at 1.5. The tag is "SkillPlayer" only when the name equals "AdultGohanPlayer" exactly; any
    /// other name, including one carrying Unity's "(Clone)" suffix, gets "SkillEnemy".
    /// </summary>
    public virtual void Skill11()
    {
        if (sr.flipX)
        {
            // Both normal prefabs need a SkillDragonBallNormal component for these assignments to
            // work.
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap* - 1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "AdultGohanPlayer")
            {
                skill.tag = "SkillPlayer";
            }else
            {
                skill.tag = "SkillEnemy";
            }
        }
        else
        {
            GameObject skill = Instantiate(skillDragonBallNormalTrai, positionSkill11Trai.position, skillDragonBallNormalTrai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "AdultGohanPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
    /// <summary>
    /// Same as Skill11, but spawned from the Skill12 points.
    /// </summary>
    public virtual void Skill12()
    {
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill12Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "AdultGohanPlayer")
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
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "AdultGohanPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
    /// <summary>
    /// Angled variant of Skill11. Setting eulerAngles after spawning replaces the prefab rotation
    /// with 50° on the flipX side or 128° on the other. controllerMovement is also set to Type2.
    /// </summary>
    public virtual void Skill13()
    {
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill13Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill.transform.eulerAngles = new Vector3(0, 0, 50);
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type2;
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "AdultGohanPlayer")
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
            skill.transform.eulerAngles = new Vector3(0, 0, 128);
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type2;
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "AdultGohanPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
    /// <summary>
    /// Identical to Skill12, including the Skill12 spawn points, so the two calls produce the same
    /// projectile.
    /// </summary>
    public virtual void Skill14()
    {
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill12Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "AdultGohanPlayer")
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
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "AdultGohanPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
	/// <summary>
	/// Arms a teleport: sets isFlashSkill, sets gravity to 0 so the body is not pulled down while
	/// Update moves it, and stores this side's target. This method does not restore gravity
	/// afterwards; SetGravity can do that.
	/// </summary>
	public virtual void TeleportSkill1()
	{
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
	/// <summary>
	/// Spawns the Skill5 prefab for the current side and only tags it. Unlike the other skills it
	/// sets no swap, size or movement type, so those come from the prefab as authored.
	/// </summary>
	public virtual void Skill54()
    {
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBall5Phai, positionSkill5Phai.position, skillDragonBall5Phai.transform.rotation);
            if (gameObject.name == "AdultGohanPlayer")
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
            if (gameObject.name == "AdultGohanPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
	/// <summary>
	/// Same as Skill13, except that the non-flipX angle is 140° instead of 128°.
	/// </summary>
	public virtual void Skill52()
    {
        if (sr.flipX)
        {
            GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill13Phai.position, skillDragonBallNormalPhai.transform.rotation);
            skill.transform.eulerAngles = new Vector3(0, 0, 50);
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type2;
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "AdultGohanPlayer")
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
            skill.transform.eulerAngles = new Vector3(0, 0, 140);
            skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type2;
            skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
            skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
            if (gameObject.name == "AdultGohanPlayer")
            {
                skill.tag = "SkillPlayer";
            }
            else
            {
                skill.tag = "SkillEnemy";
            }
        }
    }
	/// <summary>
	/// Same arming as TeleportSkill1, but using the Skill51 targets.
	/// </summary>
	public virtual void TeleportSkill51()
	{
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
	/// <summary>
	/// Unlike the other teleports, sets gravity to 5 instead of 0. It pins the target's y to -2.5
	/// whatever the marker's height, while x still comes from the marker and is clamped later by
	/// Update.
	/// </summary>
	public virtual void TeleportSkill52()
	{
		if (sr.flipX)
		{
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			positionTeleport = positionTeleportSkill52Phai.position;
			positionTeleport.y = -2.5f;
		}
		else
		{
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			positionTeleport = positionTeleportSkill52Trai.position;
			positionTeleport.y = -2.5f;
		}
	}
	/// <summary>
	/// Writes gravityScale directly, which lets gravity come back after TeleportSkill1 or
	/// TeleportSkill51 set it to 0.
	/// </summary>
	public virtual void SetGravity(float gravity)
	{
		rig2D.gravityScale = gravity;
	}
	/// <summary>
	/// Treats the int as a flag: 0 activates effectDiToi, and every other value, including 1,
	/// deactivates it.
	/// </summary>
	public virtual void SetEffectDiToi(int isOn)
	{
		if (isOn == 0)
		{
            effectDiToi.SetActive(true);
		} else
		{
            effectDiToi.SetActive(false);
        }
	}
    /// <summary>
    /// Pushes against the sign of swap. With force 100, swap 1 adds (-100, 0) and swap -1 adds
    /// (100, 0). AddForce uses the default Force mode here, so the resulting motion depends on mass
    /// and the physics step.
    /// </summary>
    public virtual void SetAddForceX(float force)
    {
        rig2D.AddForce(Vector2.right * force * (float)swap * -1);
    }
    public virtual void SetAddForceY(float force)
    {
        rig2D.AddForce(Vector2.up * force);
    }
    /// <summary>
    /// Clears both axes at once, including any downward speed gained from gravity.
    /// </summary>
    public virtual void SetVelecityZero()
    {
        rig2D.velocity = new Vector2(0, 0);
    }
    /// <summary>
    /// Turns effectDiToi on unconditionally, with the same effect as SetEffectDiToi(0).
    /// </summary>
    public virtual void EffectDiToi()
    {
        effectDiToi.SetActive(true);
    }
    /// <summary>
    /// Vector2.left * k * swap equals Vector2.right * k * swap * -1, so this pushes the same way as
    /// SetAddForceX with a positive force of k. Constant.instance must exist when this runs.
    /// </summary>
    public virtual void AddForceNormalAttack()
    {
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * (float)swap);
    }
}
