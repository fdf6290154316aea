/*
 * Spawns the attack objects and drives the teleport moves of a Captain Ginyu fighter built on
 * AbstractPlayer. Each SkillNN method picks a Phai or Trai anchor by sr.flipX, instantiates a
 * prefab there and tags it SkillPlayer or SkillEnemy from this GameObject's name. Each
 * TeleportSkillNN method only sets isFlashSkill, a gravity scale and the positionTeleport target.
 * Update then clamps that target on x and hands it to TeleportToTarget every frame. Skill14 and
 * Skill14Run share skillDragonBall14GO, so Skill14 must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbstractCaptainGinyu : AbstractPlayer
{
	/// <summary>
	/// Anchors come in pairs: the Phai one is used when sr.flipX is true, the Trai one otherwise.
	/// </summary>
	public Transform positionSkill11Phai;
	public Transform positionSkill11Trai;
	public Transform positionSkill12Phai;
	public Transform positionSkill12Trai;
	public Transform positionSkill13Phai;
	public Transform positionSkill13Trai;
	public Transform positionSkill14Phai;
	public Transform positionSkill14Trai;
	public Transform positionSkill18Phai;
	public Transform positionSkill18Trai;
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
	public Transform positionTeleportSkill17Phai;
	public Transform positionTeleportSkill17Trai;

	/// <summary>
	/// The Normal pair is also chosen by sr.flipX, while the 14 and 18 prefabs serve both facings.
	/// </summary>
	public GameObject skillDragonBallNormalPhai;
	public GameObject skillDragonBallNormalTrai;
	public GameObject skillDragonBall14;
	public GameObject skillDragonBall18;

	/// <summary>
	/// Written by the TeleportSkill methods and read, after clamping, by every Update.
	/// </summary>
	public Vector3 positionTeleport;

	/// <summary>
	/// Holds the last Skill14 object for Skill14Run; each Skill14 call overwrites it, so an earlier
	/// object can no longer be reached from here.
	/// </summary>
	GameObject skillDragonBall14GO;


	/// <summary>
	/// Body whose gravity, velocity and forces the teleport and force methods change.
	/// </summary>
	public Rigidbody2D rig2D;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	public override void Update ()
	{
		// Clamps target x to the range from chan2.x to chan1.x. For example, with chan1.x = 8 and
		// chan2.x = -8, a target at 10 becomes 8 and one at -12 becomes -8. The chan2 check runs
		// last, so if chan2 lay right of chan1 the target would end at chan2.x.
		base.Update ();
		if (positionTeleport.x > chan1.position.x) {
			positionTeleport.x = chan1.position.x;
		}

		if (positionTeleport.x < chan2.position.x) {
			positionTeleport.x = chan2.position.x;
		}

		// Runs every frame whether or not a teleport is pending; isFlashSkill is passed by ref so
		// TeleportToTarget can change it.
		TeleportToTarget (ref isFlashSkill, positionTeleport);
	}

	/// <summary>
	/// Fires the normal projectile at size 1.5 with its prefab rotation; its swap is the negation
	/// of this fighter's, so swap 1 gives -1.
	/// </summary>
	public virtual void Skill11 ()
	{
		if (sr.flipX) {	
			GameObject skillDragonBall11GO = Instantiate (skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation) as GameObject;
			skillDragonBall11GO.GetComponent<SkillDragonBallNormal> ().swap = swap * -1;
			skillDragonBall11GO.GetComponent<SkillDragonBallNormal> ().size = 1.5f;
			// The tag decides who is hit: AbstractEnemy reacts to SkillPlayer, so only an object
			// named exactly CaptainGinyuPlayer makes player skills, and any other name makes
			// SkillEnemy.
			if (gameObject.name == "CaptainGinyuPlayer") {
				skillDragonBall11GO.tag = "SkillPlayer";

			} else {
				skillDragonBall11GO.tag = "SkillEnemy";

			}
		} else {
			GameObject skillDragonBall11GO = Instantiate (skillDragonBallNormalTrai, positionSkill11Trai.position, skillDragonBallNormalTrai.transform.rotation) as GameObject;
			skillDragonBall11GO.GetComponent<SkillDragonBallNormal> ().swap = swap * -1;	
			skillDragonBall11GO.GetComponent<SkillDragonBallNormal> ().size = 1.5f;
			if (gameObject.name == "CaptainGinyuPlayer") {
				skillDragonBall11GO.tag = "SkillPlayer";

			} else {
				skillDragonBall11GO.tag = "SkillEnemy";

			}
		}
	}

	/// <summary>
	/// Like Skill11, but it switches to movement Type6. It also overrides the prefab rotation with
	/// a z tilt of 55 degrees when flipX is true and 123 otherwise.
	/// </summary>
	public virtual void Skill12 ()
	{
		if (sr.flipX) {	
			GameObject skillDragonBall12GO = Instantiate (skillDragonBallNormalPhai, positionSkill12Phai.position, skillDragonBallNormalPhai.transform.rotation) as GameObject;
			skillDragonBall12GO.GetComponent<SkillDragonBallNormal> ().swap = swap * -1;
			skillDragonBall12GO.GetComponent<SkillDragonBallNormal> ().size = 1.5f;
			skillDragonBall12GO.transform.eulerAngles = new Vector3 (0, 0, 55);
			skillDragonBall12GO.GetComponent<SkillDragonBallNormal> ().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;

			if (gameObject.name == "CaptainGinyuPlayer") {
				skillDragonBall12GO.tag = "SkillPlayer";
			} else {
				skillDragonBall12GO.tag = "SkillEnemy";
			}

		} else {
			GameObject skillDragonBall12GO = Instantiate (skillDragonBallNormalTrai, positionSkill12Trai.position, skillDragonBallNormalTrai.transform.rotation) as GameObject;
			skillDragonBall12GO.GetComponent<SkillDragonBallNormal> ().swap = swap * -1;	
			skillDragonBall12GO.GetComponent<SkillDragonBallNormal> ().size = 1.5f;
			skillDragonBall12GO.transform.eulerAngles = new Vector3 (0, 0, 123);
			skillDragonBall12GO.GetComponent<SkillDragonBallNormal> ().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
			if (gameObject.name == "CaptainGinyuPlayer") {
				skillDragonBall12GO.tag = "SkillPlayer";
			} else {
				skillDragonBall12GO.tag = "SkillEnemy";
			}
		}
	}

	/// <summary>
	/// Identical to Skill12 except for the Skill13 anchors.
	/// </summary>
	public virtual void Skill13 ()
	{
		if (sr.flipX) {	
			GameObject skillDragonBall13GO = Instantiate (skillDragonBallNormalPhai, positionSkill13Phai.position, skillDragonBallNormalPhai.transform.rotation) as GameObject;
			skillDragonBall13GO.GetComponent<SkillDragonBallNormal> ().swap = swap * -1;
			skillDragonBall13GO.GetComponent<SkillDragonBallNormal> ().size = 1.5f;
			skillDragonBall13GO.transform.eulerAngles = new Vector3 (0, 0, 55);
			skillDragonBall13GO.GetComponent<SkillDragonBallNormal> ().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;

			if (gameObject.name == "CaptainGinyuPlayer") {
				skillDragonBall13GO.tag = "SkillPlayer";
			} else {
				skillDragonBall13GO.tag = "SkillEnemy";
			}
		} else {
			GameObject skillDragonBall13GO = Instantiate (skillDragonBallNormalTrai, positionSkill13Trai.position, skillDragonBallNormalTrai.transform.rotation) as GameObject;
			skillDragonBall13GO.GetComponent<SkillDragonBallNormal> ().swap = swap * -1;	
			skillDragonBall13GO.GetComponent<SkillDragonBallNormal> ().size = 1.5f;
			skillDragonBall13GO.transform.eulerAngles = new Vector3 (0, 0, 123);
			skillDragonBall13GO.GetComponent<SkillDragonBallNormal> ().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
			if (gameObject.name == "CaptainGinyuPlayer") {
				skillDragonBall13GO.tag = "SkillPlayer";
			} else {
				skillDragonBall13GO.tag = "SkillEnemy";
			}
		}
	}

	/// <summary>
	/// Leaves the spawned object's movement as the prefab set it until Skill14Run is called.
	/// </summary>
	public virtual void Skill14 ()
	{
		
		if (sr.flipX) {	
			skillDragonBall14GO = Instantiate (skillDragonBall14, positionSkill14Phai.position, skillDragonBall14.transform.rotation) as GameObject;
		} else {
			skillDragonBall14GO = Instantiate (skillDragonBall14, positionSkill14Trai.position, skillDragonBall14.transform.rotation) as GameObject;
		}
		if (gameObject.name == "CaptainGinyuPlayer") {
			skillDragonBall14GO.tag = "SkillPlayer";
		} else {
			skillDragonBall14GO.tag = "SkillEnemy";
		}
	}

	/// <summary>
	/// Reads skillDragonBall14GO, so it fails if Skill14 has not run. It reads swap now, not at
	/// spawn, so a turn between the two calls changes the direction.
	/// </summary>
	public virtual void Skill14Run ()
	{
		skillDragonBall14GO.GetComponent<SkillDragonBallNormal> ().controllerMovement = SkillDragonBallNormal.TypeMovement.Type8;
		skillDragonBall14GO.GetComponent<SkillDragonBallNormal> ().isStartType8 = true;
		skillDragonBall14GO.GetComponent<SkillDragonBallNormal> ().swap = swap * -1;
	}

	/// <summary>
	/// Only the non-flipped branch forces the spawned sprite's flipX off; the flipped branch keeps
	/// the prefab's flip.
	/// </summary>
	public virtual void Skill18 ()
	{
		if (sr.flipX) {	
			GameObject skillDragonBall18GO = Instantiate (skillDragonBall18, positionSkill18Phai.position, skillDragonBall18.transform.rotation) as GameObject;

			if (gameObject.name == "CaptainGinyuPlayer") {
				skillDragonBall18GO.tag = "SkillPlayer";
			} else {
				skillDragonBall18GO.tag = "SkillEnemy";
			}
		} else {
			GameObject skillDragonBall18GO = Instantiate (skillDragonBall18, positionSkill18Trai.position, skillDragonBall18.transform.rotation) as GameObject;
			skillDragonBall18GO.GetComponent<SpriteRenderer> ().flipX = false;
			if (gameObject.name == "CaptainGinyuPlayer") {
				skillDragonBall18GO.tag = "SkillPlayer";
			} else {
				skillDragonBall18GO.tag = "SkillEnemy";
			}
		}
	}

	/// <summary>
	/// Gravity-off teleport: the target is the anchor's position as is, including its y.
	/// </summary>
	public virtual void TeleportSkill11 ()
	{
		if (sr.flipX) {
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill11Phai.position;
		} else {
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill11Trai.position;
		}
	}

	public virtual void TeleportSkill12 ()
	{
		if (sr.flipX) {
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill12Phai.position;
		} else {
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill12Trai.position;
		}
	}

	/// <summary>
	/// Sets gravity scale 5 and keeps the anchor's x but fixes y at -2.5, so an anchor at (3, 1, 0)
	/// gives (3, -2.5, 0). TeleportSkill14, 15 and 17 follow the same pattern.
	/// </summary>
	public virtual void TeleportSkill13 ()
	{
		if (sr.flipX) {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill13Phai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		} else {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill13Trai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		}
	}

	public virtual void TeleportSkill14 ()
	{
		if (sr.flipX) {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill14Phai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		} else {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill14Trai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		}
	}

	public virtual void TeleportSkill15 ()
	{
		if (sr.flipX) {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill15Phai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		} else {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill15Trai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		}
	}

	/// <summary>
	/// Gravity 0 and the unchanged anchor position, like TeleportSkill11 and 12.
	/// </summary>
	public virtual void TeleportSkill16 ()
	{
		if (sr.flipX) {
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill16Phai.position;
		} else {
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill16Trai.position;
		}
	}

	public virtual void TeleportSkill17 ()
	{
		if (sr.flipX) {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill17Phai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		} else {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill17Trai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		}
	}

	public virtual void EffectDiToi ()
	{
		effectDiToi.SetActive (true);
	}

	/// <summary>
	/// The teleport methods leave gravity at 0 or 5; this is the only shown setter taking an
	/// arbitrary value.
	/// </summary>
	public virtual void SetGravity (float gravity)
	{
		rig2D.gravityScale = gravity;

	}

	/// <summary>
	/// 0 switches the effect on and any other value switches it off.
	/// </summary>
	public virtual void SetEffectDiToi (int isOn)
	{
		if (isOn == 0) {
			effectDiToi.SetActive (true);
		} else {
			effectDiToi.SetActive (false);
		}
	}

	/// <summary>
	/// Pushes along x opposite to swap: swap 1 with force 200 adds (-200, 0), and swap -1 adds
	/// (200, 0).
	/// </summary>
	public virtual void SetAddForceX (float force)
	{
		rig2D.AddForce (Vector2.right * force * (float)swap * -1);
	}

	public virtual void SetAddForceY (float force)
	{
		rig2D.AddForce (Vector2.up * force); 
	}

	/// <summary>
	/// Clears linear velocity but leaves gravity scale as it was.
	/// </summary>
	public virtual void SetVelecityZero ()
	{
		rig2D.velocity = new Vector2 (0, 0);
	}

	/// <summary>
	/// Vector2.left times swap gives the same sign as SetAddForceX, so swap 1 pushes toward
	/// negative x by the GotenksNormalAttack constant.
	/// </summary>
	public virtual void AddForceNormalAttack ()
	{
		rig2D.AddForce (Vector2.left * Constant.instance.GotenksNormalAttack * (float)swap);
	}

}
