/*
 * Drives a player-derived fighter's skill and movement hooks. Each skill method spawns a
 * projectile prefab at one of two anchor transforms chosen by sr.flipX, configures its
 * SkillDragonBallNormal component where one is used, and tags it by whether this object is named
 * RaditzPlayer. Teleport methods only set isFlashSkill, the body's gravity scale and the shared
 * positionTeleport target. The move itself happens in Update, which clamps that target's x between
 * chan2 and chan1 and hands both to the inherited TeleportToTarget every frame. Skill51 or Skill52
 * must run before Skill51Run or Skill52Run, since those act on the instance the first pair stores.
 */
using UnityEngine;

public class AbstractRaditz : AbstractPlayer
{
	//skill11
	public Transform positionSkill11Phai;
	public Transform positionSkill11Trai;
	//skil12
	public Transform positionSkill12Phai;
	public Transform positionSkill12Trai;

	//PositionTeleport
	public Transform positionTeleportSkill11Phai;
	public Transform positionTeleportSkill11Trai;
	public Transform positionTeleportSkill12Phai;
	public Transform positionTeleportSkill12Trai;
	public Transform positionTeleportSkill13Phai;
	public Transform positionTeleportSkill13Trai;
	//Prefab 
	public GameObject skillDragonBallNormalPhai;
	public GameObject skillDragonBallNormalTrai;
	/// <summary>
	/// Teleport target shared by every TeleportSkill method and Update; it keeps its last value
	/// between teleports, and Update's clamping writes back into it.
	/// </summary>
	private Vector3 positionTeleport;

	public Transform positionSkill51Phai;
	public Transform positionSkill51Trai;
	public Transform positionSkill52Phai;
	public Transform positionSkill52Trai;
	public Transform positionSkill53Phai;
	public Transform positionSkill53Trai;


	//PositionTeleport
	public Transform positionTeleportSkill51Phai;
	public Transform positionTeleportSkill51Trai;
	public Transform positionTeleportSkill52Phai;
	public Transform positionTeleportSkill52Trai;
	public Transform positionTeleportSkill53Phai;
	public Transform positionTeleportSkill53Trai;
	//Prefab 
	public GameObject skillDragonBall51;
	public GameObject skillDragonBall52Phai;
	public GameObject skillDragonBall52Trai;
	/// <summary>
	/// Last projectile spawned by Skill51 or Skill52; Skill51Run and Skill52Run act on it, so one
	/// of those must have run first. A second spawn replaces the reference, so the earlier instance
	/// is no longer reachable from the Run methods.
	/// </summary>
	private GameObject skillDragonBall51GO;
	public Rigidbody2D rig2D;
	// Use this for initialization
	void Start()
	{

	}
	public override void Update ()
	{
		base.Update();
		//if yatate skill o tren ko qua khoi chan1
		if (positionTeleport.x > chan1.position.x)
		{
			// Pulls x back to chan1's x; e.g. chan1.x = 6 and target x = 9 gives 6. The clamped
			// value stays in the field.
			positionTeleport.x = chan1.position.x;
		}
		//if yatate skill o tren ko qua khoi chan2
		if (positionTeleport.x < chan2.position.x)
		{
			// Checked after the chan1 bound, so this one wins if the two bounds ever cross; e.g.
			// chan2.x = -6 and target x = -9 gives -6.
			positionTeleport.x = chan2.position.x;
		}
		// Runs every frame with the clamped target; isFlashSkill is passed by ref so the inherited
		// method can change the flag that the TeleportSkill methods raise.
		TeleportToTarget(ref isFlashSkill,positionTeleport);	
	}
	public virtual void AddForceNormalAttack()
	{
		// Vector2.left scaled by the shared constant and swap: with swap = 1 the push points left,
		// with swap = -1 right. SetAddForceX follows the same direction convention.
		rig2D.AddForce(Vector2.left*Constant.instance.GotenksNormalAttack*swap);	
	}
	public virtual void AddForceAttack15()
	{
		// Fixed 400 along +x times swap, the opposite direction to AddForceAttack14 and
		// AddForceNormalAttack for the same swap.
		rig2D.AddForce(Vector2.right*400*swap);	
	}
	public virtual void AddForceAttack14()
	{
		rig2D.AddForce(Vector2.left*450*swap);	
	}
	public virtual void Skill11()
	{		
		// The two branches differ only in prefab and anchor; swap is passed negated, so with swap
		// = 1 the projectile gets -1.
		if (sr.flipX)
		{
			GameObject tam = GameObject.Instantiate(skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation) as GameObject;
			tam.GetComponent<SkillDragonBallNormal>().swap = swap*-1;
			tam.GetComponent<SkillDragonBallNormal>().size = 1.5f;
			// Only an object named exactly RaditzPlayer tags its shots SkillPlayer; any other
			// name, including one with the "(Clone)" suffix Unity adds on Instantiate, gives
			// SkillEnemy.
			if (gameObject.name == "RaditzPlayer")
			{
				tam.tag = "SkillPlayer";

			}
			else
			{
				tam.tag = "SkillEnemy";
			}
		}
		else 
		{
			GameObject tam = GameObject.Instantiate(skillDragonBallNormalTrai, positionSkill11Trai.position, skillDragonBallNormalTrai.transform.rotation) as GameObject;
			tam.GetComponent<SkillDragonBallNormal>().swap = swap*-1;
			tam.GetComponent<SkillDragonBallNormal>().size = 1.5f;
			if (gameObject.name == "RaditzPlayer")
			{
				tam.tag = "SkillPlayer";
			}
			else
			{
				tam.tag = "SkillEnemy";
			}
		}
	}
	public virtual void Skill12()
	{		
		if (sr.flipX)
		{
			GameObject tam = GameObject.Instantiate(skillDragonBallNormalPhai, positionSkill12Phai.position, skillDragonBallNormalPhai.transform.rotation) as GameObject;
			tam.GetComponent<SkillDragonBallNormal>().swap = swap*-1;
			tam.GetComponent<SkillDragonBallNormal>().size = 1.5f;
			// Replaces the prefab rotation with a 50 degree z tilt on this side and 128 on the
			// other, and switches the projectile to movement Type6.
			tam.transform.eulerAngles = new Vector3(0,0,50);
			tam.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
			if (gameObject.name == "RaditzPlayer")
			{
				tam.tag = "SkillPlayer";
			}
			else
			{
				tam.tag = "SkillEnemy";
			}
		}
		else 
		{
			GameObject tam = GameObject.Instantiate(skillDragonBallNormalTrai, positionSkill12Trai.position, skillDragonBallNormalTrai.transform.rotation) as GameObject;
			tam.GetComponent<SkillDragonBallNormal>().swap = swap*-1;
			tam.GetComponent<SkillDragonBallNormal>().size = 1.5f;
			tam.transform.eulerAngles = new Vector3(0,0,128);
			tam.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
			if (gameObject.name == "RaditzPlayer")
			{
				tam.tag = "SkillPlayer";
			}
			else
			{
				tam.tag = "SkillEnemy";
			}
		}
	}
	public virtual void TeleportSkill11()
	{
		// Only arms the teleport; Update then moves the body toward positionTeleport. This skill
		// sets gravity to 5, while TeleportSkill12 and 13 zero it.
		if (sr.flipX)
		{
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			positionTeleport = positionTeleportSkill11Phai.position;
		}
		else 
		{
			isFlashSkill = true;	
			rig2D.gravityScale = 5;
			positionTeleport = positionTeleportSkill11Trai.position;
		}
	}
	public virtual void TeleportSkill12()
	{
		if (sr.flipX)
		{
			isFlashSkill = true;	
			rig2D.gravityScale = 0;
			Vector3 temp = positionTeleportSkill12Phai.position;
			// Keeps the anchor's x but forces y to -2.5 whatever the anchor's height.
			temp.y = -2.5f;
			positionTeleport = temp;
		}
		else 
		{
			isFlashSkill = true;	
			rig2D.gravityScale = 0;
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
			Vector3 temp = positionTeleportSkill13Phai.position;
			positionTeleport = temp;
		}
		else 
		{
			isFlashSkill = true;	
			rig2D.gravityScale = 0;
			Vector3 temp = positionTeleportSkill13Trai.position;
			positionTeleport = temp;
		}
	}
	public virtual void Skill51()
	{
		if (sr.flipX)
		{
			// Unlike the other spawns, no SkillDragonBallNormal setup happens here; Skill51Run
			// does it later.
			skillDragonBall51GO = GameObject.Instantiate(skillDragonBall51, positionSkill51Phai.position, skillDragonBall51.transform.rotation) as GameObject;
		}
		else 
		{
			skillDragonBall51GO = GameObject.Instantiate(skillDragonBall51, positionSkill51Trai.position, skillDragonBall51.transform.rotation) as GameObject;
		}

		if (gameObject.name == "RaditzPlayer")
		{
			skillDragonBall51GO.tag = "SkillPlayer";
		}
		else
		{
			skillDragonBall51GO.tag = "SkillEnemy";
		}
	}
	public virtual void Skill51Run()
	{
		// Switches the stored ball to Type8 movement, starts it and gives it swap negated. Fails
		// if neither Skill51 nor Skill52 has stored an instance, or if that instance has no
		// SkillDragonBallNormal.
		skillDragonBall51GO.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type8;
		skillDragonBall51GO.GetComponent<SkillDragonBallNormal>().isStartType8 = true;
		skillDragonBall51GO.GetComponent<SkillDragonBallNormal>().swap = swap*-1;
	}

	public virtual void Skill52()
	{		
		if (sr.flipX)
		{			
			// Spawns the same skillDragonBall51 prefab as Skill51, only at the Skill52 anchors,
			// into the same field, so either Run method acts on whichever ball was spawned last.
			skillDragonBall51GO = GameObject.Instantiate(skillDragonBall51, positionSkill52Phai.position, skillDragonBall51.transform.rotation) as GameObject;
		}
		else 
		{
			skillDragonBall51GO = GameObject.Instantiate(skillDragonBall51, positionSkill52Trai.position, skillDragonBall51.transform.rotation) as GameObject;
		}

		if (gameObject.name == "RaditzPlayer")
		{
			skillDragonBall51GO.tag = "SkillPlayer";
		}
		else
		{
			skillDragonBall51GO.tag = "SkillEnemy";
		}
	}
	public virtual void Skill52Run()
	{
		skillDragonBall51GO.GetComponent<SkillDragonBallNormal>().controllerMovement = SkillDragonBallNormal.TypeMovement.Type8;
		skillDragonBall51GO.GetComponent<SkillDragonBallNormal>().isStartType8 = true;
		skillDragonBall51GO.GetComponent<SkillDragonBallNormal>().swap = swap*-1;
	}
	public virtual void Skill53()
	{		
		if (sr.flipX)
		{

			// These spawns are tagged only, with no SkillDragonBallNormal setup.
			GameObject tam = GameObject.Instantiate(skillDragonBall52Phai, positionSkill53Phai.position, skillDragonBall52Phai.transform.rotation) as GameObject;
			if (gameObject.name == "RaditzPlayer")
			{
				tam.tag = "SkillPlayer";
			}
			else
			{
				tam.tag = "SkillEnemy";
			}
		}
		else 
		{
			// This branch takes its rotation from the positionSkill53Trai anchor, while the other
			// branch uses the prefab's own rotation.
			GameObject tam = GameObject.Instantiate(skillDragonBall52Trai, positionSkill53Trai.position, positionSkill53Trai.rotation) as GameObject;
			if (gameObject.name == "RaditzPlayer")
			{
				tam.tag = "SkillPlayer";
			}
			else
			{
				tam.tag = "SkillEnemy";
			}
		}
	}
	public virtual void TeleportSkill51()
	{
		if (sr.flipX)
		{
			isFlashSkill = true;	
			// Gravity is zeroed and the anchor position is used unchanged, y included.
			rig2D.gravityScale = 0;
			Vector3 temp = positionTeleportSkill51Phai.position;
			positionTeleport = temp;
		}
		else 
		{
			isFlashSkill = true;	
			rig2D.gravityScale = 0;
			Vector3 temp = positionTeleportSkill51Trai.position;
			positionTeleport = temp;
		}
	}
	public virtual void TeleportSkill52()
	{
		if (sr.flipX)
		{
			isFlashSkill = true;	
			rig2D.gravityScale = 5;
			Vector3 temp = positionTeleportSkill52Phai.position;
			temp.y = -2.5f;
			positionTeleport = temp;
		}
		else 
		{
			isFlashSkill = true;	
			rig2D.gravityScale = 5;
			Vector3 temp = positionTeleportSkill52Trai.position;
			temp.y = -2.5f;
			positionTeleport = temp;
		}
	}
	public virtual void TeleportSkill53()
	{
		if (sr.flipX)
		{
			isFlashSkill = true;	
			// Gravity 5 with y forced to -2.5, the same as TeleportSkill52.
			rig2D.gravityScale = 5;
			Vector3 temp = positionTeleportSkill53Phai.position;
			temp.y = -2.5f;
			positionTeleport = temp;
		}
		else 
		{
			isFlashSkill = true;	
			rig2D.gravityScale = 5;
			Vector3 temp = positionTeleportSkill53Trai.position;
			temp.y = -2.5f;
			positionTeleport = temp;
		}
	}
	public virtual void EffectDiToi()
	{
		effectDiToi.SetActive(true);
	}

	public virtual void SetGravity(float gravity)
	{
		// Any value is passed straight through; the teleport methods set only 0 or 5.
		rig2D.gravityScale = gravity;
	}
	public virtual void SetEffectDiToi(int isOn)
	{
		// 0 turns effectDiToi on; any other value turns it off.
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
		// Equivalent to Vector2.left*force*swap; e.g. force 300 with swap 1 gives (-300, 0).
		rig2D.AddForce(Vector2.right*force*swap*-1);
	}
	public virtual void SetAddForceY(float force)
	{
		rig2D.AddForce(Vector2.up*force);
	}

	public virtual void SetVelecityZero()
	{
		// Clears both velocity components; gravity and later forces keep acting afterwards.
		rig2D.velocity = new Vector2(0,0);
	}
}
