/*
 * Plays a scripted sequence between the player and an enemy in stages chosen by controllerMain,
 * each split into a three-value sub-state. Each frame, Update keeps the HUD hidden and the enemy
 * AI disabled, then runs one case. Four stages do work: each begins with a timed teleport through
 * a TeleportToTarget overload, which turns its sub-state from Step1 to Step2, and then drives an
 * animator bool. The End stage has only empty cases, so the sequence rests there. All teleports
 * share tempTime and isFlash; Start sets isFlash true and the first finished teleport clears it.
 */
using UnityEngine;
using Prime31.StateKit;

public class DramaTrunks : MonoBehaviour {

	public GameObject player;
	public GameObject enemy;

	AbstractPlayer playerScript;
	EnemyNakoruru enemyScript;

	public enum Step { Step1, Step2, Step3, Step4, End }/*5*/
	public enum Step1Detail { Step1, Step2, End }/*3*/
	public enum Step2Detail { Step1, Step2, End }/*3*/
	public enum Step3Detail { Step1, Step2, End }/*3*/
	public enum Step4Detail { Step1, Step2, End }/*3*/
	public enum StepEndDetail { Step1, Step2, End }/*3*/

	Rigidbody2D rigPlayer;
	Rigidbody2D rigEnemy;
	public GameObject playerBoxcollider;

	public LoadStage loadStage;
	Animator animator;
	SpriteRenderer sr;
	int swap;
	/// <summary>
	/// Step1, Step2 and Step3 advance from their End sub-states. Step4 advances from its Step2
	/// sub-state once a timer runs out.
	/// </summary>
	public Step controllerMain;
	public Step1Detail controllerStep1;
	public Step2Detail controllerStep2;
	public Step3Detail controllerStep3;
	public Step4Detail controllerStep4;
	public StepEndDetail controllerStepEnd;
	/// <summary>
	/// These timers add frame time and are never reset; each one is read only in its own stage.
	/// </summary>
	float timeEndStep1Detail;
	float timeEndStep2Detail;
	float timeEndStep3Detail;
	float timeEndStep4Detail;
	float timeEndStepEndDetail;

	Vector2 beforeVelocity;
	public bool isFlash;
	float tempTime;
	GameObject teleportion;

	public Transform positionDramaTrunks1_1;
	public Transform positionDramaTrunks2_1;
	public Transform positionDramaTrunks3_1;
	public Transform positionDramaTrunks4_1;

	/// <summary>
	/// References are copied once, so later reassignment on the PlayerTrunks component is not seen
	/// here.
	/// </summary>
	void Start () {
		playerScript = player.GetComponent<PlayerTrunks>();
		rigPlayer = player.GetComponent<Rigidbody2D>();
		animator = playerScript.animator;
		teleportion = playerScript.teleportion;
		sr = playerScript.sr;
		swap = playerScript.swap;

		enemyScript = enemy.GetComponent<EnemyNakoruru>();
		rigEnemy = enemy.GetComponent<Rigidbody2D>();
		controllerMain = Step.Step1;
		isFlash = true;
	}

	void Update () {
		loadStage.hud.SetActive(false);
		enemyScript.aiScript.enabled = false;

		switch(controllerMain) {
			case Step.Step1:
				switch(controllerStep1) {
					// Unlike later stages, Step1 does not change gravity, so the player keeps
					// whatever gravityScale it starts with.
					case Step1Detail.Step1:
						TeleportToTarget(ref isFlash, positionDramaTrunks1_1.position, ref controllerStep1);
						break;
					case Step1Detail.Step2:
						animator.SetBool("Drama1", true);
						break;
					case Step1Detail.End:
						// Once more than 0.22 s has passed in End, the same frame clears Drama1,
						// switches to Step2 and stops the enemy.
						timeEndStep1Detail += Time.deltaTime;
						if(timeEndStep1Detail > 0.22f){
							animator.SetBool("Drama1", false);
							controllerMain = Step.Step2;
							rigEnemy.velocity = new Vector2(0, 0);
						}
						break;
				}
				break;
			case Step.Step2:
				switch(controllerStep2) {
					case Step2Detail.Step1:
						rigPlayer.gravityScale = 0;
						TeleportToTarget(ref isFlash, positionDramaTrunks2_1.position, ref controllerStep2);
						break;
					case Step2Detail.Step2:
						animator.SetBool("Drama2", true);
						break;
					case Step2Detail.End:
						animator.SetBool("Drama2", false);
						controllerMain = Step.Step3;
						break;
				}
				break;
			case Step.Step3:
				switch(controllerStep3) {
					case Step3Detail.Step1:
						rigPlayer.gravityScale = 0;
						// This runs on every frame of the teleport, cancelling any enemy velocity,
						// though gravity still acts on the enemy.
						rigEnemy.velocity = new Vector2(0, 0);
						TeleportToTarget(ref isFlash, positionDramaTrunks3_1.position, ref controllerStep3);
						break;
					case Step3Detail.Step2:
						animator.SetBool("Drama3", true);
						break;
					case Step3Detail.End:
						timeEndStep3Detail += Time.deltaTime;
						// Same pattern as Step1's End, but with a 0.2 s wait before moving to
						// Step4.
						if(timeEndStep3Detail > 0.2f){
							animator.SetBool("Drama3", false);
							controllerMain = Step.Step4;
							rigEnemy.velocity = new Vector2(0, 0);
						}
						break;
				}
				break;
			case Step.Step4:
				switch(controllerStep4) {
					case Step4Detail.Step1:
						// These run on each frame of the teleport: the enemy's hp stays 0, and the
						// player gets gravity 5 with its velocity cleared.
						enemyScript.hpEnemy = 0;
						rigPlayer.gravityScale = 5;
						rigPlayer.velocity = new Vector2(0, 0);
						Vector3 position = positionDramaTrunks4_1.position;
						// The marker gives x and z; y is fixed at -2.5.
						position.y = -2.5f;
						TeleportToTarget(ref isFlash, position, ref controllerStep4);
						break;
					case Step4Detail.Step2:
						animator.SetBool("Drama4", true);
						timeEndStep4Detail += Time.deltaTime;
						// Once past 0.42 s, controllerMain becomes End in this same frame. Drama4
						// is therefore cleared and enemy gravity set just once, even though
						// controllerStep4 stays Step2.
						if(timeEndStep4Detail > 0.42f){
							animator.SetBool("Drama4", false);
							controllerMain = Step.End;
							rigEnemy.gravityScale = 5;
						}
						break;
					case Step4Detail.End:
						break;
				}
				break;
			// Only the HUD and AI lines at the top of Update still take effect in this stage.
			case Step.End:
				switch(controllerStepEnd) {
					case StepEndDetail.Step1:
						break;
					case StepEndDetail.Step2:
						break;
					case StepEndDetail.End:
						break;
				}
				break;
		}
	}

	/// <summary>
	/// Steps a 0.3 s teleport by frame time. Take 0.04 s frames: tempTime reads 0.04 (sets
	/// ChayLui), 0.08 (spawns an effect and hides the sprite), then 0.12 to 0.24 (places the object
	/// on the target). After that the second effect window and, past 0.3 s, the reset that shows
	/// the sprite and sets Step2 follow.
	/// </summary>
	void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step1Detail controllerStep1){
		if(isFlash){
			tempTime += Time.deltaTime;
			if(tempTime <= 0.05f)
				animator.SetBool("ChayLui", true);
			if(tempTime > 0.05f && tempTime <= 0.1f){
				Instantiate(teleportion, transform.position, transform.rotation);
				sr.enabled = false;
			}
			if(tempTime > 0.1f && tempTime <= 0.25f){
				// Moves this component's own GameObject, not player, and reapplies the target on
				// every frame inside the window.
				gameObject.transform.position = target;
			}
			if(tempTime > 0.25f && tempTime <= 0.28f)
				Instantiate(teleportion, transform.position, transform.rotation);
			if(tempTime > 0.3f){
				tempTime = 0;
				animator.SetBool("ChayLui", false);
				sr.enabled = true;
				isFlash = false;
				controllerStep1 = Step1Detail.Step2;
			}
		}
	}

	/// <summary>
	/// Same windows as the Step1Detail overload, ending with Step2Detail.Step2.
	/// </summary>
	void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step2Detail controllerStep2){
		if(isFlash){
			tempTime += Time.deltaTime;
			if(tempTime <= 0.05f)
				animator.SetBool("ChayLui", true);
			if(tempTime > 0.05f && tempTime <= 0.1f){
				Instantiate(teleportion, transform.position, transform.rotation);
				sr.enabled = false;
			}
			if(tempTime > 0.1f && tempTime <= 0.25f){
				gameObject.transform.position = target;
			}
			if(tempTime > 0.25f && tempTime <= 0.28f)
				Instantiate(teleportion, transform.position, transform.rotation);
			if(tempTime > 0.3f){
				tempTime = 0;
				animator.SetBool("ChayLui", false);
				sr.enabled = true;
				isFlash = false;
				controllerStep2 = Step2Detail.Step2;
			}
		}
	}

	void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step3Detail controllerStep3){
		if(isFlash){
			tempTime += Time.deltaTime;
			if(tempTime <= 0.05f)
				animator.SetBool("ChayLui", true);
			if(tempTime > 0.05f && tempTime <= 0.1f){
				Instantiate(teleportion, transform.position, transform.rotation);
				sr.enabled = false;
			}
			if(tempTime > 0.1f && tempTime <= 0.25f){
				gameObject.transform.position = target;
			}
			if(tempTime > 0.25f && tempTime <= 0.28f)
				Instantiate(teleportion, transform.position, transform.rotation);
			if(tempTime > 0.3f){
				tempTime = 0;
				animator.SetBool("ChayLui", false);
				sr.enabled = true;
				isFlash = false;
				controllerStep3 = Step3Detail.Step2;
			}
		}
	}
	/// <summary>
	/// Here the move window is only 0.1 to 0.15 s, so a single frame longer than 0.05 s can step
	/// over it and leave the object where it was.
	/// </summary>
	void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step4Detail controllerStep4){
		if(isFlash){
			tempTime += Time.deltaTime;
			if(tempTime <= 0.05f)
				animator.SetBool("ChayLui", true);
			if(tempTime > 0.05f && tempTime <= 0.1f){
				Instantiate(teleportion, transform.position, transform.rotation);
				sr.enabled = false;
			}
			if(tempTime > 0.1f && tempTime <= 0.15f){
				gameObject.transform.position = target;
			}
			if(tempTime > 0.25f && tempTime <= 0.28f)
				Instantiate(teleportion, transform.position, transform.rotation);
			if(tempTime > 0.3f){
				tempTime = 0;
				animator.SetBool("ChayLui", false);
				sr.enabled = true;
				isFlash = false;
				controllerStep4 = Step4Detail.Step2;
			}
		}
	}

	/// <summary>
	/// Same short move window as the Step4Detail overload; when finished it sets
	/// StepEndDetail.Step2.
	/// </summary>
	void TeleportToTarget(ref bool isFlash, Vector3 target, ref StepEndDetail controllerStepEnd){
		if(isFlash){
			tempTime += Time.deltaTime;
			if(tempTime <= 0.05f)
				animator.SetBool("ChayLui", true);
			if(tempTime > 0.05f && tempTime <= 0.1f){
				Instantiate(teleportion, transform.position, transform.rotation);
				sr.enabled = false;
			}
			if(tempTime > 0.1f && tempTime <= 0.15f){
				gameObject.transform.position = target;
			}
			if(tempTime > 0.25f && tempTime <= 0.28f)
				Instantiate(teleportion, transform.position, transform.rotation);
			if(tempTime > 0.3f){
				tempTime = 0;
				animator.SetBool("ChayLui", false);
				sr.enabled = true;
				isFlash = false;
				controllerStepEnd = StepEndDetail.Step2;
			}
		}
	}
}
