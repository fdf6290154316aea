/*
 * Gives a second fighter the same structure as AbstractAdultGohan, with more spawn and teleport
 * markers. Skills pick the Phai or Trai variant from sr.flipX and spawn a tagged projectile, while
 * teleports arm positionTeleport for Update to clamp and pass to TeleportToTarget. Skill14 and
 * Skill15 work in two calls: the spawn call keeps the projectile in a private field, and the
 * matching Run call later switches that instance to Type8 movement and sets its swap. Tags depend
 * on the object's name being exactly "Android18Player".
 */
using UnityEngine;

public class AbstractAndroid18 : AbstractPlayer
{
	public Transform positionSkill11Phai;
	public Transform positionSkill11Trai;
	public Transform positionSkill13Phai;
	public Transform positionSkill13Trai;
	public Transform positionSkill14Phai;
	public Transform positionSkill14Trai;
	public Transform positionSkill15Phai;
	public Transform positionSkill15Trai;
	public Transform positionSkill18Phai;
	public Transform positionSkill18Trai;
	public Transform positionSkill19Phai;
	public Transform positionSkill19Trai;

	public Transform positionTeleportSkill11Phai;
	public Transform positionTeleportSkill11Trai;
	public Transform positionTeleportSkill13Phai;
	public Transform positionTeleportSkill13Trai;
	public Transform positionTeleportSkill14Phai;
	public Transform positionTeleportSkill14Trai;
	public Transform positionTeleportSkill15Phai;
	public Transform positionTeleportSkill15Trai;
	public Transform positionTeleportSkill16Phai;
	public Transform positionTeleportSkill16Trai;
	public Transform positionTeleportSkill17Phai;
	public Transform positionTeleportSkill17Trai;
	public Transform positionTeleportSkill18Phai;
	public Transform positionTeleportSkill18Trai;

	public GameObject skillDragonBallNormalPhai;
	public GameObject skillDragonBallNormalTrai;

	public GameObject skillDragonBall14;
	public GameObject skillDragonBall18Phai;
	public GameObject skillDragonBall18Trai;
	public GameObject skillDragonBall19;

	/// <summary>
	/// Pending teleport target, clamped and applied on each Update.
	/// </summary>
	public Vector3 positionTeleport;
	/// <summary>
	/// Holds the projectile from the latest Skill14 until Skill14Run configures it. Each Skill14
	/// call overwrites it, so an earlier instance is never launched by Skill14Run.
	/// </summary>
	private GameObject skillDragonBall14GO;
	/// <summary>
	/// Same role as skillDragonBall14GO, but for Skill15 and Skill15Run.
	/// </summary>
	private GameObject skillDragonBall15GO;

	/// <summary>
	/// Must be assigned, because the gravity, force and velocity helpers use it directly.
	/// </summary>
	public Rigidbody2D rig2D;
	void Start()
	{
		
	}

	/// <summary>
	/// Each frame runs the base logic, clamps the target's x into [chan2.x, chan1.x] (for example,
	/// 9 with chan1 at 6 becomes 6), then passes isFlashSkill by ref to TeleportToTarget.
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
		TeleportToTarget(ref isFlashSkill, positionTeleport);
	}

	/// <summary>
	/// Straight shot from the Skill11 point, with swap set to the negated facing sign and size 1.5.
	/// Only an object named exactly "Android18Player" produces "SkillPlayer" projectiles.
	/// </summary>
	public virtual void Skill11()
	{
		if (sr.flipX)
		{
			GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation);
			skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
			skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
			if (gameObject.name == "Android18Player")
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
			skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
			if (gameObject.name == "Android18Player")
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
	/// Angled shot: the rotation is overwritten to 55° on the flipX side or 123° on the other, and
	/// movement switches to Type6.
	/// </summary>
	public virtual void Skill13()
	{
		if (sr.flipX)
		{
			GameObject skill = Instantiate(skillDragonBallNormalPhai, positionSkill13Phai.position, skillDragonBallNormalPhai.transform.rotation);
			skill.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
			skill.GetComponent<SkillDragonBallNormal>().size = 1.5f;
			skill.transform.eulerAngles = new Vector3(0, 0, 55);
			skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
			if (gameObject.name == "Android18Player")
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
			skill.transform.eulerAngles = new Vector3(0, 0, 123);
			skill.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
			if (gameObject.name == "Android18Player")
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
	/// Spawns skillDragonBall14 at this side's Skill14 point and tags it, but leaves its movement
	/// as the prefab sets it. Skill14Run must follow to launch it.
	/// </summary>
	public virtual void Skill14()
	{
		if (sr.flipX)
		{
			skillDragonBall14GO = Instantiate(skillDragonBall14, positionSkill14Phai.position, skillDragonBall14.transform.rotation);
		}
		else
		{
			skillDragonBall14GO = Instantiate(skillDragonBall14, positionSkill14Trai.position, skillDragonBall14.transform.rotation);
		}
		if (gameObject.name == "Android18Player")
		{
			skillDragonBall14GO.tag = "SkillPlayer";
		}
		else
		{
			skillDragonBall14GO.tag = "SkillEnemy";
		}
	}

	/// <summary>
	/// Requires an earlier Skill14. With nothing spawned yet the field is null and the first
	/// GetComponent throws, and if the instance has been destroyed Unity throws a
	/// MissingReferenceException. swap is read at this call rather than at spawn time, so a facing
	/// change between the two calls changes the projectile's direction.
	/// </summary>
	public virtual void Skill14Run()
	{
		skillDragonBall14GO.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type8;
		skillDragonBall14GO.GetComponent<SkillDragonBallNormal>().isStartType8 = true;
		skillDragonBall14GO.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
	}
	/// <summary>
	/// Follows the same two-step pattern as Skill14 and reuses the skillDragonBall14 prefab, but
	/// spawns from the Skill15 points and stores into its own field, so both projectiles can be
	/// pending at once.
	/// </summary>
	public virtual void Skill15()
	{
		if (sr.flipX)
		{
			skillDragonBall15GO = Instantiate(skillDragonBall14, positionSkill15Phai.position, skillDragonBall14.transform.rotation);
		}
		else
		{
			skillDragonBall15GO = Instantiate(skillDragonBall14, positionSkill15Trai.position, skillDragonBall14.transform.rotation);
		}
		if (gameObject.name == "Android18Player")
		{
			skillDragonBall15GO.tag = "SkillPlayer";
		}
		else
		{
			skillDragonBall15GO.tag = "SkillEnemy";
		}
	}

	/// <summary>
	/// Launch half of Skill15, with the same requirements as Skill14Run.
	/// </summary>
	public virtual void Skill15Run()
	{
		skillDragonBall15GO.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type8;
		skillDragonBall15GO.GetComponent<SkillDragonBallNormal>().isStartType8 = true;
		skillDragonBall15GO.GetComponent<SkillDragonBallNormal>().swap = swap * -1;
	}

	/// <summary>
	/// Only the non-flipX branch forces the instance's SpriteRenderer.flipX to false; the flipX
	/// branch keeps the prefab's setting. The prefab therefore needs a SpriteRenderer for the
	/// non-flipX branch.
	/// </summary>
	public virtual void Skill19()
	{
		if (sr.flipX)
		{
			GameObject skill = Instantiate(skillDragonBall19, positionSkill19Phai.position, skillDragonBall19.transform.rotation);
			if (gameObject.name == "Android18Player")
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
			GameObject skill = Instantiate(skillDragonBall19, positionSkill19Trai.position, skillDragonBall19.transform.rotation);
			skill.GetComponent<SpriteRenderer>().flipX = false;
			if (gameObject.name == "Android18Player")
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
	/// Uses separate Phai and Trai prefabs and sets only the tag, leaving swap and movement as the
	/// prefabs define them.
	/// </summary>
	public virtual void Skill18()
	{
		if (sr.flipX)
		{
			GameObject skill = Instantiate(skillDragonBall18Phai, positionSkill18Phai.position, skillDragonBall18Phai.transform.rotation);
			if (gameObject.name == "Android18Player")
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
			GameObject skill = Instantiate(skillDragonBall18Trai, positionSkill18Trai.position, skillDragonBall18Trai.transform.rotation);
			if (gameObject.name == "Android18Player")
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
	/// Arms a teleport with isFlashSkill on, gravity at 0, and the target taken from the Skill11
	/// markers.
	/// </summary>
	public virtual void TeleportSkill11()
	{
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
	
	/// <summary>
	/// Sets gravity to 5 and pins the target's y to -2.5. The value is edited in the local copy
	/// posi because C# rejects assigning to transform.position.y directly.
	/// </summary>
	public virtual void TeleportSkill13()
	{
		if (sr.flipX)
		{
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 posi = positionTeleportSkill13Phai.position;
			posi.y = -2.5f;
			positionTeleport = posi;
		}
		else
		{
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 posi = positionTeleportSkill13Trai.position;
			posi.y = -2.5f;
			positionTeleport = posi;
		}
	}
	
	/// <summary>
	/// TeleportSkill14, 15 and 16 repeat TeleportSkill11, each using its own pair of markers.
	/// </summary>
	public virtual void TeleportSkill14()
	{
		if (sr.flipX)
		{
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill14Phai.position;
		}
		else
		{
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill14Trai.position;
		}
	}
	
	public virtual void TeleportSkill15()
	{
		if (sr.flipX)
		{
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill15Phai.position;
		}
		else
		{
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill15Trai.position;
		}
	}

	public virtual void TeleportSkill16()
	{
		if (sr.flipX)
		{
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill16Phai.position;
		}
		else
		{
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill16Trai.position;
		}
	}

	/// <summary>
	/// Same as TeleportSkill13, but using the Skill17 markers.
	/// </summary>
	public virtual void TeleportSkill17()
	{
		if (sr.flipX)
		{
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 posi = positionTeleportSkill17Phai.position;
			posi.y = -2.5f;
			positionTeleport = posi;
		}
		else
		{
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 posi = positionTeleportSkill17Trai.position;
			posi.y = -2.5f;
			positionTeleport = posi;
		}
	}

	/// <summary>
	/// Same as TeleportSkill13, but using the Skill18 markers.
	/// </summary>
	public virtual void TeleportSkill18()
	{
		if (sr.flipX)
		{
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 posi = positionTeleportSkill18Phai.position;
			posi.y = -2.5f;
			positionTeleport = posi;
		}
		else
		{
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 posi = positionTeleportSkill18Trai.position;
			posi.y = -2.5f;
			positionTeleport = posi;
		}
	}

    /// <summary>
    /// Has the same effect as SetEffectDiToi(0).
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
	/// 0 activates effectDiToi; any other value deactivates it.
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
    /// With force 50, swap 1 adds (-50, 0) and swap -1 adds (50, 0).
    /// </summary>
    public virtual void SetAddForceX(float force)
    {
        rig2D.AddForce(Vector2.right * force * (float)swap * - 1);
    }
    public virtual void SetAddForceY(float force)
    {
        rig2D.AddForce(Vector2.up * force);
    }
    public virtual void SetVelecityZero()
    {
        rig2D.velocity = new Vector2(0, 0);
    }
    /// <summary>
    /// Reads GotenksNormalAttack from Constant.instance; the push matches SetAddForceX called with
    /// that value.
    /// </summary>
    public virtual void AddForceNormalAttack()
    {
        rig2D.AddForce(Vector2.left * Constant.instance.GotenksNormalAttack * (float)swap);
    }
}
