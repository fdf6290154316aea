/*
 * Counts hits on an enemy from trigger contacts with objects tagged AttackPlayer or SkillPlayer.
 * Each counted hit shows a hit effect, updates the combo text and is passed to
 * tgPlayer.XuLyVaChamEnemy. Melee contacts are gated by count and isXuLy, skill contacts by
 * countSkill. OnTriggerExit2D re-arms both gates, and Update zeroes count while boxCollider2D is
 * disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbstractEnemy : MonoBehaviour
{
	public int count;
	public int countSkill;

	public Text comboEnemyText;
	public int countCombo;

	public float timeCombo;

	public TrungGianPlayer tgPlayer;

	public GameObject damagedEffefct;
	public Transform positionDamagedEffect;
	public bool isXuLy;

	public BoxCollider2D boxCollider2D;

	public float hpEnemy = 100;
	public float maxHpEnemy = 100;

	public float manaEnemy;
	public float maxManaEnemy = 50;

	public bool vangNguoc = true;

	public bool death;

	public int bestCombo;

	public Animator anim;

	public Rigidbody2D rig2D;

	public int swap = 1;

	public virtual void Update ()
	{
		// In this class count is reset only here, not on exit.
		if (!boxCollider2D.enabled) {
			count = 0;
		}
	}

	public virtual void OnTriggerEnter2D (Collider2D other)
	{
		// Any matching contact shakes the camera.
		if (other.gameObject.tag == "AttackPlayer" || other.gameObject.tag == "SkillPlayer") {
			FindObjectOfType<CameraStage> ().GetComponent<CameraStage> ().isShake = true;
			if (other.gameObject.tag == "AttackPlayer") {
				count++;
			}
			if (other.gameObject.tag == "SkillPlayer") {
				countSkill++;
			}
			// An attack is processed only on the first counted attack contact; a second attack
			// collider entering while count is 1 raises it to 2 and is ignored.
			if (isXuLy && count == 1) {	
				isXuLy = false;
				if (other.gameObject.tag == "AttackPlayer") {
					// Random tilt of 0 to 179 degrees shared by children 3 and 6, so the effect
					// prefab needs at least seven children.
					int random = Random.Range (0, 180);
					GameObject damaged = Instantiate (damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation) as GameObject;
					damaged.transform.GetChild (3).eulerAngles = new Vector3 (0, 0, random);
					damaged.transform.GetChild (6).eulerAngles = new Vector3 (0, 0, random);
					countCombo++;
					timeCombo = 0;
					// For example, countCombo 4 shows "4 Hits".
					comboEnemyText.text = countCombo.ToString () + " Hits";
				}

				tgPlayer.XuLyVaChamEnemy (other, countCombo, LevelManager.Instance.attackPlayer);
			}

			// A skill registers only when countSkill has just reached 1.
			if (countSkill == 1) {
				if (other.gameObject.tag == "SkillPlayer") {

					int random = Random.Range (0, 180);
					GameObject damaged = Instantiate (damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation) as GameObject;
					damaged.transform.GetChild (3).eulerAngles = new Vector3 (0, 0, random);
					damaged.transform.GetChild (6).eulerAngles = new Vector3 (0, 0, random);
					countCombo++;
					timeCombo = 0;
					comboEnemyText.text = countCombo.ToString () + " Hits";

					// Sound index 0 to 3.
					int randomSnd = Random.Range (0, 4);
					AudioPlay.PlaySound (randomSnd);

				}

				tgPlayer.XuLyVaChamEnemy (other, countCombo, LevelManager.Instance.attackPlayer);
			}
		}
	}

	public virtual void OnTriggerStay2D (Collider2D other)
	{
		// Raises the counters every physics step of contact, so after the first step both exceed 1
		// and their gates stay shut.
		if (other.gameObject.tag == "AttackPlayer") {
			count++;
		}
		if (other.gameObject.tag == "SkillPlayer") {
			countSkill++;
		}

		if (countSkill == 1) {	
			if (other.gameObject.tag == "SkillPlayer") {
				int random = Random.Range (0, 180);
				GameObject damaged = Instantiate (damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation) as GameObject;
				damaged.transform.GetChild (3).eulerAngles = new Vector3 (0, 0, random);
				damaged.transform.GetChild (6).eulerAngles = new Vector3 (0, 0, random);
				countCombo++;
				timeCombo = 0;
				comboEnemyText.text = countCombo.ToString () + " Hits";

				int randomSnd = Random.Range (0, 4);
				AudioPlay.PlaySound (randomSnd);
			}

			tgPlayer.XuLyVaChamEnemy (other, countCombo, LevelManager.Instance.attackPlayer);
		}
	}

	public virtual void OnTriggerExit2D (Collider2D other)
	{
		if (other.gameObject.tag == "AttackPlayer") {
			isXuLy = true;
		}
		if (other.gameObject.tag == "SkillPlayer") {
			// Retagging to Finish stops this projectile matching SkillPlayer, so this code will
			// not count it again; countSkill returns to 0 for the next skill.
			other.gameObject.tag = "Finish";
			countSkill = 0;
		}
	}
}
