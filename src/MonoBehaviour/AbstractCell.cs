/*
 * Spawns the attack objects and drives the teleport moves of a Cell fighter built on
 * AbstractPlayer. Skill methods choose a Phai or Trai anchor by sr.flipX, instantiate a prefab
 * there and tag it by whether this GameObject is named CellPlayer. TeleportSkill methods set
 * isFlashSkill, a gravity scale and the positionTeleport target. Update clamps the target on x and
 * passes it to TeleportToTarget each frame. The other methods push rig2D or toggle effectDiToi.
 */
using UnityEngine;

public class AbstractCell : AbstractPlayer
{
	/// <summary>
	/// Each pair is picked by sr.flipX: Phai when it is true, Trai otherwise.
	/// </summary>
	public Transform positionSkill11Phai;
	public Transform positionSkill11Trai;
	public Transform positionSkill13Phai;
	public Transform positionSkill13Trai;
	public Transform positionSkill17Phai;
	public Transform positionSkill17Trai;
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
	public Transform positionTeleportSkill18Phai;
	public Transform positionTeleportSkill18Trai;

	/// <summary>
	/// Skill18 has separate Phai and Trai prefabs, while the Skill17 prefab serves both facings.
	/// </summary>
	public GameObject skillDragonBallNormalPhai;
	public GameObject skillDragonBallNormalTrai;
	public GameObject skillDragonBall17;
	public GameObject skillDragonBall18Phai;
	public GameObject skillDragonBall18Trai;

	/// <summary>
	/// Set by the TeleportSkill methods and consumed by Update after clamping.
	/// </summary>
	public Vector3 positionTeleport;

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
		base.Update ();
		// Keeps target x between chan2.x and chan1.x; for example, 12 with chan1.x = 9 becomes 9.
		// The chan2 check comes second, so it wins if the two bounds ever cross.
		if (positionTeleport.x > chan1.position.x) {
			positionTeleport.x = chan1.position.x;
		}

		if (positionTeleport.x < chan2.position.x) {
			positionTeleport.x = chan2.position.x;
		}

		// Called every frame; isFlashSkill goes by ref so TeleportToTarget can clear or keep the
		// pending flag.
		TeleportToTarget (ref isFlashSkill, positionTeleport);
	}

	/// <summary>
	/// Tilted shot: movement Type6, size 1.5, swap negated. The z rotation is overwritten to 55
	/// degrees when flipX is true and 123 otherwise.
	/// </summary>
	public virtual void Skill11 ()
	{
		if (sr.flipX) {	
			GameObject skillDragonBallNormalGO = Instantiate (skillDragonBallNormalPhai, positionSkill11Phai.position, skillDragonBallNormalPhai.transform.rotation) as GameObject;
			skillDragonBallNormalGO.GetComponent<SkillDragonBallNormal> ().swap = swap * -1;
			skillDragonBallNormalGO.GetComponent<SkillDragonBallNormal> ().size = 1.5f;
			skillDragonBallNormalGO.transform.eulerAngles = new Vector3 (0, 0, 55);
			skillDragonBallNormalGO.GetComponent<SkillDragonBallNormal> ().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;

			// Only an object named exactly CellPlayer yields SkillPlayer, which AbstractEnemy
			// reacts to; every other name yields SkillEnemy.
			if (gameObject.name == "CellPlayer") {
				skillDragonBallNormalGO.tag = "SkillPlayer";
			} else {
				skillDragonBallNormalGO.tag = "SkillEnemy";
			}

		} else {
			GameObject skillDragonBallNormalGO = Instantiate (skillDragonBallNormalTrai, positionSkill11Trai.position, skillDragonBallNormalTrai.transform.rotation) as GameObject;
			skillDragonBallNormalGO.GetComponent<SkillDragonBallNormal> ().swap = swap * -1;	
			skillDragonBallNormalGO.GetComponent<SkillDragonBallNormal> ().size = 1.5f;
			skillDragonBallNormalGO.transform.eulerAngles = new Vector3 (0, 0, 123);
			skillDragonBallNormalGO.GetComponent<SkillDragonBallNormal> ().controllerMovement = SkillDragonBallNormal.TypeMovement.Type6;
			if (gameObject.name == "CellPlayer") {
				skillDragonBallNormalGO.tag = "SkillPlayer";
			} else {
				skillDragonBallNormalGO.tag = "SkillEnemy";
			}
		}
	}

	/// <summary>
	/// Plain shot: size 1.5 and negated swap, but the prefab's own rotation and movement.
	/// </summary>
	public virtual void Skill13 ()
	{
		if (sr.flipX) {	
			GameObject skillDragonBallNormalGO = Instantiate (skillDragonBallNormalPhai, positionSkill13Phai.position, skillDragonBallNormalPhai.transform.rotation) as GameObject;
			skillDragonBallNormalGO.GetComponent<SkillDragonBallNormal> ().swap = swap * -1;
			skillDragonBallNormalGO.GetComponent<SkillDragonBallNormal> ().size = 1.5f;
			if (gameObject.name == "CellPlayer") {
				skillDragonBallNormalGO.tag = "SkillPlayer";
			} else {
				skillDragonBallNormalGO.tag = "SkillEnemy";
			}
		} else {
			GameObject skillDragonBallNormalGO = Instantiate (skillDragonBallNormalTrai, positionSkill13Trai.position, skillDragonBallNormalTrai.transform.rotation) as GameObject;
			skillDragonBallNormalGO.GetComponent<SkillDragonBallNormal> ().swap = swap * -1;	
			skillDragonBallNormalGO.GetComponent<SkillDragonBallNormal> ().size = 1.5f;
			if (gameObject.name == "CellPlayer") {
				skillDragonBallNormalGO.tag = "SkillPlayer";
			} else {
				skillDragonBallNormalGO.tag = "SkillEnemy";
			}
		}
	}

	/// <summary>
	/// Only the non-flipped branch forces the spawned sprite's flipX off; the flipped branch keeps
	/// the prefab's flip.
	/// </summary>
	public virtual void Skill17 ()
	{
		if (sr.flipX) {	
			GameObject skillDragonBall17GO = Instantiate (skillDragonBall17, positionSkill17Phai.position, skillDragonBall17.transform.rotation) as GameObject;

			if (gameObject.name == "CellPlayer") {
				skillDragonBall17GO.tag = "SkillPlayer";
			} else {
				skillDragonBall17GO.tag = "SkillEnemy";
			}
		} else {
			GameObject skillDragonBall17GO = Instantiate (skillDragonBall17, positionSkill17Trai.position, skillDragonBall17.transform.rotation) as GameObject;
			skillDragonBall17GO.GetComponent<SpriteRenderer> ().flipX = false;
			if (gameObject.name == "CellPlayer") {
				skillDragonBall17GO.tag = "SkillPlayer";
			} else {
				skillDragonBall17GO.tag = "SkillEnemy";
			}
		}
	}

	/// <summary>
	/// Here the facing chooses the prefab as well as the anchor, and no sprite flip is changed.
	/// </summary>
	public virtual void Skill18 ()
	{
		if (sr.flipX) {	
			GameObject skillDragonBall18GO = Instantiate (skillDragonBall18Phai, positionSkill18Phai.position, skillDragonBall18Phai.transform.rotation) as GameObject;

			if (gameObject.name == "CellPlayer") {
				skillDragonBall18GO.tag = "SkillPlayer";
			} else {
				skillDragonBall18GO.tag = "SkillEnemy";
			}
		} else {
			GameObject skillDragonBall18GO = Instantiate (skillDragonBall18Trai, positionSkill18Trai.position, skillDragonBall18Trai.transform.rotation) as GameObject;
			if (gameObject.name == "CellPlayer") {
				skillDragonBall18GO.tag = "SkillPlayer";
			} else {
				skillDragonBall18GO.tag = "SkillEnemy";
			}
		}
	}

	/// <summary>
	/// Gravity-off teleport straight to the anchor position, y included; TeleportSkill14 and 15 do
	/// the same.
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

	/// <summary>
	/// Gravity 5 with y fixed at -2.5, so an anchor at (-4, 2, 0) gives (-4, -2.5, 0);
	/// TeleportSkill13, 16, 17 and 18 follow this pattern.
	/// </summary>
	public virtual void TeleportSkill12 ()
	{
		if (sr.flipX) {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill12Phai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		} else {	
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill12Trai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		}
	}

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
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill14Phai.position;
		} else {
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill14Trai.position;
		}
	}

	public virtual void TeleportSkill15 ()
	{
		if (sr.flipX) {
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill15Phai.position;
		} else {
			isFlashSkill = true;
			rig2D.gravityScale = 0;
			positionTeleport = positionTeleportSkill15Trai.position;
		}
	}

	public virtual void TeleportSkill16 ()
	{
		if (sr.flipX) {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill16Phai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		} else {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill16Trai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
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

	public virtual void TeleportSkill18 ()
	{
		if (sr.flipX) {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill18Phai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		} else {
			isFlashSkill = true;
			rig2D.gravityScale = 5;
			Vector3 pos = positionTeleportSkill18Trai.position;
			pos.y = -2.5f;
			positionTeleport = pos;
		}
	}

	public virtual void EffectDiToi ()
	{
		effectDiToi.SetActive (true);
	}

	/// <summary>
	/// The only shown way to set gravity to a value other than the 0 or 5 used by the teleports.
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
	/// Force on x opposite to swap: swap -1 with force 150 adds (150, 0).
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
	/// Zeroes velocity only; gravity scale stays as last set.
	/// </summary>
	public virtual void SetVelecityZero ()
	{
		rig2D.velocity = new Vector2 (0, 0);
	}

	/// <summary>
	/// Same sign as SetAddForceX, scaled by the GotenksNormalAttack constant.
	/// </summary>
	public virtual void AddForceNormalAttack ()
	{
		rig2D.AddForce (Vector2.left * Constant.instance.GotenksNormalAttack * (float)swap);
	}

}
