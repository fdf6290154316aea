/*
 * The same frame-driven sprite controller as Koromaru, except that facing and x direction come
 * from the swap value on positionKen's PlayerKenAI, attack 3 does not wait for isCanBang, and
 * attack 3 walks back with a 0.2 tolerance. Update reads the Animator state, realigns the anchors,
 * steps whichever isAttack flags are true, then starts a follow walk when the sprite strays from
 * positionKen. Every attack is a setup frame followed by two phases, and it ends by clearing its
 * own flag.
 */
using UnityEngine.UI;
using UnityEngine;

public class KoromaruEnemy : MonoBehaviour
{
	/// <summary>
	/// Must carry a PlayerKenAI component, which is fetched with GetComponent on each use, several
	/// times per frame.
	/// </summary>
	public Transform positionKen;
	public Transform positionPet;
	public Transform positionAttack1;
	public Transform positionAttack2;

	Vector3 beforePositionPet;
	Vector3 beforePositionAttack1;
	Vector3 beforePositionAttack2;
	Vector3 beforePositionPetNormal;

	Animator animator;
	SpriteRenderer sr;
	public bool isMove1 = false;
	public bool isMove2 = false;
	/// <summary>
	/// Height-restore flag; because attack 3 runs regardless of it here, a new arc can begin while
	/// a snap back is pending, and both blocks then move y in the same frame.
	/// </summary>
	bool isCanBang = false;
	public bool isIdleAction = false;
	bool isStartAttack1 = false;
	bool isStartAttack2 = false;
	bool isStartAttack3 = false;
	float timeIdle;

	float timeNemNgang = 0;
	public bool isNemNgang = false;
	/// <summary>
	/// The arcs add v·cos(alpha) and v·sin(alpha) − a·t per frame, not per second, while t itself
	/// counts seconds.
	/// </summary>
	public float v;
	public float a;
	public float alpha;

	public bool isAttack1 = false;
	/// <summary>
	/// Armed in Start; the first attack 1 frame clears it after latching tempVector, and the end of
	/// the attack re-arms it.
	/// </summary>
	bool isDistanceAttack1 = false;
	public Vector3 tempVector;
	bool isStep1;
	bool isStep2;

	public bool isAttack2 = false;
	bool isDistanceAttack2 = false;
	public Vector3 tempVector2;
	bool isStep12;
	bool isStep22;

	public bool isAttack3 = false;
	bool isDistanceAttack3 = false;
	public Vector3 tempVector3;
	bool isStep13;
	bool isStep23;

	/// <summary>
	/// Only ever set to true in this class, when attack 1 lands or when TestCallback receives "ok".
	/// </summary>
	public bool isDone = false;

	public delegate void WorkCompletedCallBack (string result);

	private WorkCompletedCallBack callback1,callback2;

	// Use this for initialization
	void Start ()
	{
		animator = GetComponent<Animator> ();
		sr = GetComponent<SpriteRenderer> ();	
		callback1 = new WorkCompletedCallBack (TestCallback);
		callback2 = new WorkCompletedCallBack (TestCallback2);
		isDistanceAttack1 = true;
		isDistanceAttack2 = true;
		isDistanceAttack3 = true;

		// Start runs before the first Update, so these are the unmirrored local offsets that FlipX
		// later negates.
		beforePositionPet = positionPet.localPosition;
		beforePositionAttack1 = positionAttack1.localPosition;
		beforePositionAttack2 = positionAttack2.localPosition;
		beforePositionPetNormal = positionPet.position;
	}
	// Update is called once per frame
	void Update ()
	{
		// Entering any other state resets timeIdle, so Idle1 is set only after 1.5 s of
		// uninterrupted Idle.
		if (animator.GetCurrentAnimatorStateInfo (0).IsName ("Idle")) {
			isIdleAction = true;
		} else {
			isIdleAction = false;
			timeIdle = 0;
		}
		if (animator.GetCurrentAnimatorStateInfo (0).IsName ("StartAttack1")) {
			isStartAttack1 = true;
		} else {
			isStartAttack1 = false; 
		}

		if (animator.GetCurrentAnimatorStateInfo (0).IsName ("StartAttack2")) {
			isStartAttack2 = true;
		} else {
			isStartAttack2 = false; 
		}

		if (animator.GetCurrentAnimatorStateInfo (0).IsName ("StartAttack3")) {
			isStartAttack3 = true;
		} else {
			isStartAttack3 = false; 
		}
		FlipX ();

		if (isIdleAction) {
			timeIdle += Time.deltaTime;
			if (timeIdle > 1.5f) {
				animator.SetTrigger ("Idle1");
			}
		}

		if (isCanBang) {
			if (transform.position.y != beforePositionPetNormal.y) {
				float distance = beforePositionPetNormal.y - transform.position.y;
				transform.position = new Vector3 (transform.position.x, transform.position.y + distance, transform.position.z);
			} else {
				isCanBang = false;
			}
		}
		if (isAttack1) {
			// Setup frame: latch positionAttack1, enter the dash phase and cancel both follow
			// walks, which the follow checks do not re-arm while any attack flag is set.
			if (isDistanceAttack1) {
				tempVector = positionAttack1.position;
				isDistanceAttack1 = false;
				isStep1 = true;
				isStep2 = false;
				isMove1 = false;
				isMove2 = false;
				animator.SetBool ("Attack1", true);
			}
			if (isStep1) {
				if (!isStep2) {
					// There is no movement while StartAttack1 plays; afterwards the dash moves 18
					// units per second (0.3 units in a 60 fps frame) until it lands on tempVector.
					if (!isStartAttack1) {
						if (tempVector != transform.position) {
							transform.position = Vector3.MoveTowards (transform.position, tempVector, Time.deltaTime * 18);		
						} else {
							isStep1 = false;
							isStep2 = true;
						}
					}
				}
			}
			if (!isStep1) {
				if (isStep2) {
					animator.SetBool ("Attack1", false);

					isNemNgang = true;
					if (isNemNgang) {
						transform.position = new Vector3 (transform.position.x + v * Mathf.Cos (alpha) * positionKen.gameObject.GetComponent<PlayerKenAI> ().swap, transform.position.y + (v * Mathf.Sin (alpha) - a * timeNemNgang), transform.position.z);
						timeNemNgang += Time.deltaTime;
						// At least 0.2 s of arc must pass before the height check can end the
						// attack.
						if (timeNemNgang > 0.2f) {
							if ((transform.position.y - beforePositionPetNormal.y) < 0.2f) {
								timeNemNgang = 0;
								isNemNgang = false;
								isDone = true;
								isStep1 = true;
								isStep2 = false;
								isAttack1 = false;
								isDistanceAttack1 = true;
								isCanBang = true;
							}
						}
					}
				}
			}
		}

		if (isAttack2) {
			if (isDistanceAttack2) {
				tempVector2 = positionAttack2.position;
				isDistanceAttack2 = false;
				isStep12 = true;
				isStep22 = false;
				isMove1 = false;
				isMove2 = false;
				animator.SetBool ("Attack2", true);
			}
			if (isStep12) {
				if (!isStep22) {
					if (!isStartAttack2) {
						if (tempVector2 != transform.position) {
							transform.position = Vector3.MoveTowards (transform.position, tempVector2, Time.deltaTime * 10);
						} else {
							isStep12 = false;
							isStep22 = true;
						}
					}
				}
			}
			if (!isStep12) {
				if (isStep22) {
					animator.SetBool ("Attack2", false);

					// Walk back in the +swap direction at 10 units per second. On arrival within
					// 0.2 of positionPet, the facing is set opposite to the walking facing and
					// attack 2 rearms, with no height restore.
					if (Mathf.Abs (transform.position.x - positionPet.position.x) > 0.2f) {
						if (positionKen.gameObject.GetComponent<PlayerKenAI> ().swap == 1) {
							sr.flipX = true;
						} else {
							sr.flipX = false;
						}
						animator.SetBool ("Move", true);
						transform.position = new Vector3 (transform.position.x + Time.deltaTime * 10 * positionKen.gameObject.GetComponent<PlayerKenAI> ().swap, transform.position.y, transform.position.z);
					} else {
						if (positionKen.gameObject.GetComponent<PlayerKenAI> ().swap == 1) {
							sr.flipX = false;
						} else {
							sr.flipX = true;
						}
						animator.SetBool ("Move", false);

						isStep12 = true;
						isStep22 = false;
						isAttack2 = false;
						isDistanceAttack2 = true;
					}
				}
			}
		}

		if (isAttack3) {
			if (isDistanceAttack3) {
				tempVector3 = positionAttack1.position;
				isDistanceAttack3 = false;
				isStep13 = true;
				isStep23 = false;
				isMove1 = false;
				isMove2 = false;
				animator.SetBool ("Attack3", true);
			}
			if (isStep13) {
				if (!isStep23) {
					if (!isStartAttack3) {
						// The arc is mirrored by the −1 factor relative to attack 1, and the same
						// 0.2 s and 0.2 height rule hands over to the walk back.
						isNemNgang = true;
						if (isNemNgang) {
							transform.position = new Vector3 (transform.position.x + v * Mathf.Cos (alpha) * positionKen.gameObject.GetComponent<PlayerKenAI> ().swap * -1, transform.position.y + (v * Mathf.Sin (alpha) - a * timeNemNgang), transform.position.z);
							timeNemNgang += Time.deltaTime;
							if (timeNemNgang > 0.2f) {
								if ((transform.position.y - beforePositionPetNormal.y) < 0.2f) {
									timeNemNgang = 0;
									isNemNgang = false;
									isStep13 = false;
									isStep23 = true;
								}
							}
						}	
					}
				}
			}
			if (!isStep13) {
				if (isStep23) {
					animator.SetBool ("Attack3", false);
					// Arrival ends attack 3 and sets isCanBang, so the height restore starts on
					// the next frame.
					if (Mathf.Abs (transform.position.x - positionPet.position.x) > 0.2f) {
						if (positionKen.gameObject.GetComponent<PlayerKenAI> ().swap == 1) {
							sr.flipX = true;
						} else {
							sr.flipX = false;
						}
						animator.SetBool ("Move", true);
						transform.position = new Vector3 (transform.position.x + Time.deltaTime * 10 * positionKen.gameObject.GetComponent<PlayerKenAI> ().swap, transform.position.y, transform.position.z);
					} else {
						if (positionKen.gameObject.GetComponent<PlayerKenAI> ().swap == 1) {
							sr.flipX = false;
						} else {
							sr.flipX = true;
						}
						animator.SetBool ("Move", false);

						isStep13 = true;
						isStep23 = false;
						isAttack3 = false;
						isDistanceAttack3 = true;
						isCanBang = true;
					}
				}
			}
		}
			
		// Follow distances: with swap 1, being more than 3 right or 2 left of positionKen starts a
		// walk; otherwise the limits are 2 right or 3 left.
		if (positionKen.gameObject.GetComponent<PlayerKenAI> ().swap == 1) {
			if ((transform.position.x - positionKen.position.x) > 3f && !isAttack1 && !isAttack2 && !isAttack3) {
				isMove1 = true;
			}
			if ((transform.position.x - positionKen.position.x) < -2f && !isAttack1 && !isAttack2 && !isAttack3) {
				isMove2 = true;
			}
		} else {
			if ((transform.position.x - positionKen.position.x) > 2f && !isAttack1 && !isAttack2 && !isAttack3) {
				isMove1 = true;
			}
			if ((transform.position.x - positionKen.position.x) < -3f && !isAttack1 && !isAttack2 && !isAttack3) {
				isMove2 = true;
			}
		}

		// Both walks move 8 units per second and stop within 0.2 of positionPet in x; isMove1
		// always heads left and isMove2 always heads right.
		if (isMove1) {
			if (Mathf.Abs (transform.position.x - positionPet.position.x) > 0.2f) {
				sr.flipX = false;
				animator.SetBool ("Move", true);
				transform.position = new Vector3 (transform.position.x + Time.deltaTime * 8 * -1, transform.position.y, transform.position.z);
			} else {
				animator.SetBool ("Move", false);
				isMove1 = false;
			}
		}

		if (isMove2) {
			if (Mathf.Abs (transform.position.x - positionPet.position.x) > 0.2f) {
				sr.flipX = true;
				animator.SetBool ("Move", true);
				transform.position = new Vector3 (transform.position.x + Time.deltaTime * 8 * 1, transform.position.y, transform.position.z);
			} else {
				sr.flipX = false;
				animator.SetBool ("Move", false);
				isMove2 = false;
			}
		}

	}

	/// <summary>
	/// Steps a full arc and ends when t exceeds 2·v·sin(alpha)/a, then calls the callback with
	/// "ok". If a is 0 and v·sin(alpha) is positive, the float limit is infinite and the arc never
	/// ends.
	/// </summary>
	void NemNgang (WorkCompletedCallBack callback, int direction)
	{
		if (isNemNgang) {
			timeNemNgang += Time.deltaTime;
			if (timeNemNgang <= 2 * (v * Mathf.Sin (alpha) / a)) {
				transform.position = new Vector3 (transform.position.x + v * Mathf.Cos (alpha) * direction, transform.position.y + (v * Mathf.Sin (alpha) - a * timeNemNgang), transform.position.z);
			} else {
				timeNemNgang = 0;
				isNemNgang = false;
				callback.Invoke ("ok");
			}
		}
	}

	/// <summary>
	/// Repeats the inline attack 1 ending from Update, including the height restore; any other
	/// string is ignored.
	/// </summary>
	public void TestCallback(string result) 
	{
		if (result == "ok")
		{
			isDone = true;
			isStep1 = true;
			isStep2 = false;
			isAttack1 = false;
			isDistanceAttack1 = true;
			isCanBang = true;
		}
	}

	/// <summary>
	/// On "ok", switches attack 3 from its arc phase to its walk-back phase.
	/// </summary>
	public void TestCallback2(string result) 
	{
		if (result == "ok")
		{
			isStep13 = false;
			isStep23 = true;
		}
	}

	/// <summary>
	/// Called first in Update, so the anchors match the current swap before any attack latches a
	/// target; for example, a saved local x of 1.5 becomes −1.5 whenever swap is not 1.
	/// </summary>
	void FlipX ()
	{
		PlayerKenAI kenTemp = positionKen.gameObject.GetComponent<PlayerKenAI> ();
		if (kenTemp.swap == 1) {
			gameObject.GetComponent<SpriteRenderer> ().flipX = false;
		} else {
			gameObject.GetComponent<SpriteRenderer> ().flipX = true;
		}
		if (gameObject.GetComponent<SpriteRenderer> ().flipX) {
			positionPet.localPosition = new Vector3 (beforePositionPet.x * -1, beforePositionPet.y, beforePositionPet.z);
			positionAttack1.localPosition = new Vector3 (beforePositionAttack1.x * -1, beforePositionAttack1.y, beforePositionAttack1.z);
			positionAttack2.localPosition = new Vector3 (beforePositionAttack2.x * -1, beforePositionAttack2.y, beforePositionAttack2.z);
		} else {
			positionPet.localPosition = new Vector3 (beforePositionPet.x, beforePositionPet.y, beforePositionPet.z);
			positionAttack1.localPosition = new Vector3 (beforePositionAttack1.x, beforePositionAttack1.y, beforePositionAttack1.z);
			positionAttack2.localPosition = new Vector3 (beforePositionAttack2.x, beforePositionAttack2.y, beforePositionAttack2.z);
		}
	}

	public string typeSkill;

	void SetTypeSkill (string typeSkill)
	{
		this.typeSkill = typeSkill;
	}

}
