/*
 * Drives a boss character that bobs in place while idle, fades out and back in to teleport, and
 * runs chains of timed attacks selected by public flags. Each frame, Update first calls FlipX,
 * which mirrors every anchor Transform and effect object to face the side given by the PlayerYu
 * component's swap value, using snapshots taken in Start. It then steps one of two state machines:
 * the idle one, or the attack one, which a set attack flag activates. Every attack fades out,
 * snaps to its anchor, fades in, holds an Animator bool for a fixed time, then starts the next
 * attack or returns to idle. All of these phases share the single timeScale clock. The
 * EffectAttack methods switch effect child objects on and off by a 1-based index, or raise flags
 * that move the boss during an attack.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Izanagi : MonoBehaviour
{
	private	BoxCollider2D box2D;

	private	Vector2 beforeVec2;

	public	List<GameObject>	listEffectAttack1;
	public	List<GameObject>	listEffectAttack2;
	public	List<GameObject>	listEffectAttack3;
	public	List<GameObject>	listEffectAttack4;
	public	List<GameObject>	listEffectAttack5;
	public	List<GameObject>	listEffectAttack6;

	/// <summary>
	/// Local positions of the effect objects, recorded in Start in the same order as the matching
	/// public lists. FlipX reads them with the same index, so the public lists must keep their
	/// length and order after Start.
	/// </summary>
	List<Vector3>	listBeforeEffectAttack1;
	List<Vector3>	listBeforeEffectAttack2;
	List<Vector3>	listBeforeEffectAttack3;
	List<Vector3>	listBeforeEffectAttack4;
	List<Vector3>	listBeforeEffectAttack5;
	List<Vector3>	listBeforeEffectAttack6;

	private	Transform startTransform;

	private Animator animator;
	
	/// <summary>
	/// Clock for the idle bob. It runs from 0 to just past 4 seconds, then wraps to 0.
	/// </summary>
	private float time;
	/// <summary>
	/// One clock shared by the idle teleport and every attack. Each finished phase resets it to 0.
	/// If two phases were active at once, it would advance twice per frame.
	/// </summary>
	private float timeScale;
	/// <summary>
	/// Counts toward the 3-second check for an idle teleport.
	/// </summary>
	private float timeTele;

	public GameObject yuPlayer;

	public bool isIdle = true;

	public	Transform	positionBoss;
	public	Transform	positionBossAttack1;
	public	Transform	positionBossAttack2;
	public	Transform	positionBossAttack3;
	public	Transform	positionBossAttack4;
	public	Transform	positionBossAttack5;
	public	Transform	positionBossAttack61;
	public	Transform	positionBossAttack62;
	public	Transform	positionBossAttack7;
	public	Transform	positionBossAttack8;

	/// <summary>
	/// Unmirrored local positions of the anchors, recorded once in Start. FlipX always rebuilds the
	/// anchors from these values, so flipping many times never drifts or compounds.
	/// </summary>
	Vector3	beforePositionBoss;
	Vector3	beforePositionBossAttack1;
	Vector3	beforePositionBossAttack2;
	Vector3	beforePositionBossAttack3;
	Vector3	beforePositionBossAttack4;
	Vector3	beforePositionBossAttack5;
	Vector3	beforePositionBossAttack61;
	Vector3	beforePositionBossAttack62;
	Vector3	beforePositionBossAttack7;
	Vector3	beforePositionBossAttack8;

	/// <summary>
	/// Gates the idle teleport check. It defaults to false, so no idle teleport can start until it
	/// is set in the Inspector or by a finished teleport or attack.
	/// </summary>
	public	bool	onceTime;
	public	bool	isTeleIdle;

	SpriteRenderer sr;

	Rigidbody2D rig;

	/// <summary>
	/// Setting any of these flags from outside ends idle on the next Update. The chains are 1→2→6,
	/// 4→7→8, then each chain returns to idle; attacks 3 and 5 return to idle directly.
	/// </summary>
	public	bool isAttack1;
	public	float timeAttack1;
	public	bool isAttack2;
	public	float timeAttack2;
	public	bool isAttack3;
	public	float timeAttack3;
	public	bool isAttack4;
	public	float timeAttack4;
	public	bool isAttack5;
	public	float timeAttack5;
	/// <summary>
	/// Raised by EffectAttack5 to EffectAttack8. While a flag is set and that attack is in its
	/// animation phase, the boss moves.
	/// </summary>
	bool	isEffectAttack5;
	public	bool isAttack6;
	public	float timeAttack6;
	bool	isEffectAttack6;
	public	bool isAttack7;
	public	float timeAttack7;
	bool	isEffectAttack7;
	public	bool isAttack8;
	public	float timeAttack8;
	bool	isEffectAttack8;

	// Use this for initialization
	void Start()
	{
		// Replaces whatever tag the object had in the scene.
		gameObject.tag = "SkillPlayer";
		
		startTransform = transform;

		sr = GetComponent<SpriteRenderer>();

		animator = GetComponent<Animator>();

		rig = GetComponent<Rigidbody2D>();

		// The anchors are read here, before the first Update, because FlipX overwrites their local
		// positions every frame.
		beforePositionBoss = positionBoss.localPosition;
		beforePositionBossAttack1 = positionBossAttack1.localPosition;
		beforePositionBossAttack2 = positionBossAttack2.localPosition;
		beforePositionBossAttack3 = positionBossAttack3.localPosition;
		beforePositionBossAttack4 = positionBossAttack4.localPosition;
		beforePositionBossAttack5 = positionBossAttack5.localPosition;
		beforePositionBossAttack61 = positionBossAttack61.localPosition;
		beforePositionBossAttack62 = positionBossAttack62.localPosition;
		beforePositionBossAttack7 = positionBossAttack7.localPosition;
		beforePositionBossAttack8 = positionBossAttack8.localPosition;

		listBeforeEffectAttack1 = new List<Vector3>();
		listBeforeEffectAttack2 = new List<Vector3>();
		listBeforeEffectAttack3 = new List<Vector3>();
		listBeforeEffectAttack4 = new List<Vector3>();
		listBeforeEffectAttack5 = new List<Vector3>();
		listBeforeEffectAttack6 = new List<Vector3>();

		// Each snapshot lines up by index with its effect object. A null entry in a public list
		// would throw here.
		foreach(GameObject gameObj in listEffectAttack1)
		{
			listBeforeEffectAttack1.Add(gameObj.transform.localPosition);
		}

		foreach(GameObject gameObj in listEffectAttack2)
		{
			listBeforeEffectAttack2.Add(gameObj.transform.localPosition);
		}

		foreach(GameObject gameObj in listEffectAttack3)
		{
			listBeforeEffectAttack3.Add(gameObj.transform.localPosition);
		}

		foreach(GameObject gameObj in listEffectAttack4)
		{
			listBeforeEffectAttack4.Add(gameObj.transform.localPosition);
		}

		foreach(GameObject gameObj in listEffectAttack5)
		{
			listBeforeEffectAttack5.Add(gameObj.transform.localPosition);
		}

		foreach(GameObject gameObj in listEffectAttack6)
		{
			listBeforeEffectAttack6.Add(gameObj.transform.localPosition);
		}
	}

	// Update is called once per frame
	void Update()
	{
		// FlipX runs first, so any teleport below reads anchor positions that already match the
		// current facing.
		FlipX();

		if(isIdle)
		{
			// Idle bob: 0.6 units per second up for the first second, down for the next two, up
			// for the last. That is +0.6, −1.2, +0.6, so the height returns to its start each
			// cycle.
			time += Time.deltaTime;

			if(time <= 1)
			{
				transform.position = new Vector3(transform.position.x,transform.position.y+Time.deltaTime*0.6f,transform.position.z);
			}
			else if(time <= 3)
			{
				transform.position = new Vector3(transform.position.x,transform.position.y+Time.deltaTime*0.6f*-1,transform.position.z);
			}
			else if(time <= 4)
			{
				transform.position = new Vector3(transform.position.x,transform.position.y+Time.deltaTime*0.6f,transform.position.z);
			}
			else
			{
				// On the frame the clock passes 4, the boss does not move and the clock restarts
				// at 0.
				time = 0;
			}

			timeTele += Time.deltaTime;

			// The distance is sampled only once every 3 seconds, not every frame.
			if(timeTele > 3)
			{
				timeTele = 0;

				if(onceTime)
				{
					// Example: boss at x = 10 and player at x = 5 gives a gap of 5, which is over
					// 4, so a teleport starts. A gap of exactly 4 does not trigger one.
					if(Mathf.Abs(transform.position.x - yuPlayer.transform.position.x) > 4)
					{
						isTeleIdle = true;

						onceTime = false;
					}
				}
			}

			if(isTeleIdle)
			{
				// Fade-out: alpha = 1 − t/0.3, so at t = 0.15 it is 0.5, and it reaches 0 at t =
				// 0.3.
				timeScale += Time.deltaTime;

				sr.color = new Color(1f,1f,1f,Mathf.Lerp(1f,0f,timeScale/0.3f));
				
				if(timeScale>0.3f)
				{
					// After 0.3 seconds, alpha = t/0.6. At t = 0.45 it is 0.75, and it is clamped
					// to 1 from t = 0.6 on.
					sr.color = new Color(1f,1f,1f,Mathf.Lerp(0f,1f,timeScale/0.6f));
				}

				// The snap happens only on frames whose clock falls between 0.3 and 0.4 seconds. A
				// single frame longer than 0.1 seconds can step past this window, and then no move
				// happens.
				if(timeScale>0.3f&&timeScale<0.4f)
				{
					// The idle teleport takes x from the positionBoss anchor but always uses this
					// fixed y, not the anchor's own height.
					transform.position = new Vector3(positionBoss.transform.position.x,-0.5844305f,transform.position.z);
				}

				// Once past 0.61 seconds, idle teleporting ends and re-arms onceTime, so the
				// 3-second check can trigger again.
				if(timeScale>0.61f)
				{
					isTeleIdle = false;

					onceTime = true;

					timeScale = 0;
				}
			}
		}

		// Any attack flag cancels idle and any idle teleport in progress, even one halfway through
		// its fade. timeScale is not reset here, so an attack can begin with leftover time on the
		// clock.
		if(isAttack1 || isAttack2 || isAttack3 || isAttack4 || isAttack5 || isAttack6 || isAttack7 || isAttack8)
		{
			isTeleIdle = false;

			isIdle = false;
		}

		// Idle and attack handling are exclusive. After an attack ends by setting both idle flags,
		// this block is skipped until the next attack flag is raised.
		if(!isIdle&&!isTeleIdle)
		{
			if(isAttack1)
			{
				// Each attack starts with the same fade and snap as the idle teleport, using this
				// attack's anchor.
				timeScale += Time.deltaTime;

				sr.color = new Color(1f,1f,1f,Mathf.Lerp(1f,0f,timeScale/0.3f));
				
				if(timeScale>0.3f)
				{
					sr.color = new Color(1f,1f,1f,Mathf.Lerp(0f,1f,timeScale/0.6f));
				}

				if(timeScale>0.3f&&timeScale<0.4f)
				{
					transform.position = new Vector3(positionBossAttack1.transform.position.x,positionBossAttack1.position.y,transform.position.z);
				}

				// After the 0.61-second teleport, the Animator bool is held while timeAttack1
				// counts to 0.8 seconds, so the attack takes about 1.41 seconds in total.
				if(timeScale>0.61f)
				{
					isTeleIdle = false;

					onceTime = true;

					animator.SetBool("Attack1",true);

					timeAttack1 += Time.deltaTime;

					if(timeAttack1 > 0.8f)
					{
						timeAttack1 = 0;
						timeScale = 0;

						animator.SetBool("Attack1",false);

						// Because the isAttack2 block comes after this one, attack 2 starts its
						// fade in this same frame, with timeScale already at 0.
						isAttack1 = false;
						isAttack2 = true;
					}
				}
			}

			if(isAttack2)
			{
				timeScale += Time.deltaTime;

				sr.color = new Color(1f,1f,1f,Mathf.Lerp(1f,0f,timeScale/0.3f));
				
				if(timeScale>0.3f)
				{
					sr.color = new Color(1f,1f,1f,Mathf.Lerp(0f,1f,timeScale/0.6f));
				}

				if(timeScale>0.3f&&timeScale<0.4f)
				{
					transform.position = new Vector3(positionBossAttack2.transform.position.x,positionBossAttack2.position.y,transform.position.z);
				}

				if(timeScale>0.61f)
				{
					isTeleIdle = false;

					onceTime = true;

					animator.SetBool("Attack2",true);

					timeAttack2 += Time.deltaTime;
					
					if(timeAttack2 > 0.8f)
					{
						timeAttack2 = 0;
						timeScale = 0;

						animator.SetBool("Attack2",false);

						isAttack2 = false;
						// The isAttack6 block also comes later in this method, so the handoff to
						// attack 6 takes effect within this frame.
						isAttack6 = true;
					}
				}
			}

			if(isAttack3)
			{
				timeScale += Time.deltaTime;

				sr.color = new Color(1f,1f,1f,Mathf.Lerp(1f,0f,timeScale/0.3f));
				
				if(timeScale>0.3f)
				{
					sr.color = new Color(1f,1f,1f,Mathf.Lerp(0f,1f,timeScale/0.6f));
				}

				if(timeScale>0.3f&&timeScale<0.4f)
				{
					transform.position = new Vector3(positionBossAttack3.transform.position.x,positionBossAttack3.position.y,transform.position.z);
				}

				if(timeScale>0.61f)
				{
					isTeleIdle = false;

					onceTime = true;

					animator.SetBool("Attack3",true);

					timeAttack3 += Time.deltaTime;

					if(timeAttack3 > 0.8f)
					{
						timeAttack3 = 0;
						timeScale = 0;

						animator.SetBool("Attack3",false);
						
						isAttack3 = false;
						// Setting both idle flags makes the next frames run the idle teleport from
						// timeScale 0. The boss fades back to the positionBoss anchor. onceTime is
						// already true by then.
						isTeleIdle = true;
						isIdle = true;
					}
				}
			}

			if(isAttack4)
			{
				timeScale += Time.deltaTime;

				sr.color = new Color(1f,1f,1f,Mathf.Lerp(1f,0f,timeScale/0.3f));
				
				if(timeScale>0.3f)
				{
					sr.color = new Color(1f,1f,1f,Mathf.Lerp(0f,1f,timeScale/0.6f));
				}

				if(timeScale>0.3f&&timeScale<0.4f)
				{
					transform.position = new Vector3(positionBossAttack4.transform.position.x,positionBossAttack4.position.y,transform.position.z);
				}

				if(timeScale>0.61f)
				{
					isTeleIdle = false;

					onceTime = true;

					animator.SetBool("Attack4",true);

					timeAttack4 += Time.deltaTime;
					
					if(timeAttack4 > 0.8f)
					{
						timeAttack4 = 0;
						timeScale = 0;

						animator.SetBool("Attack4",false);
						
						isAttack4 = false;
						isAttack7 = true;
					}
				}
			}

			if(isAttack5)
			{
				timeScale += Time.deltaTime;

				sr.color = new Color(1f,1f,1f,Mathf.Lerp(1f,0f,timeScale/0.3f));
				
				if(timeScale>0.3f)
				{
					sr.color = new Color(1f,1f,1f,Mathf.Lerp(0f,1f,timeScale/0.6f));
				}

				if(timeScale>0.3f&&timeScale<0.4f)
				{
					transform.position = new Vector3(positionBossAttack5.transform.position.x,positionBossAttack5.position.y,transform.position.z);
				}

				if(timeScale>0.61f)
				{
					isTeleIdle = false;

					onceTime = true;

					animator.SetBool("Attack5",true);

					timeAttack5 += Time.deltaTime;

					if(timeAttack5 > 0.8f)
					{
						timeAttack5 = 0;
						timeScale = 0;

						animator.SetBool("Attack5",false);
						
						isAttack5 = false;
						isTeleIdle = true;
						isIdle = true;
					}
					else
					{
						// Dash: the boss moves along x at 12 units per second, opposite in sign to
						// the player's swap. With swap = 1, x falls by 12·deltaTime each frame, up
						// to 9.6 units over the 0.8-second phase if the flag stays on.
						if(isEffectAttack5)
						{
							transform.position = new Vector3(transform.position.x + Time.deltaTime * 12f * yuPlayer.GetComponent<PlayerYu>().swap * -1f,transform.position.y,transform.position.z);
						}
						else
						{
							transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
						}
					}
				}
			}

			if(isAttack6)
			{
				timeScale += Time.deltaTime;

				sr.color = new Color(1f,1f,1f,Mathf.Lerp(1f,0f,timeScale/0.3f));
				
				if(timeScale>0.3f)
				{
					sr.color = new Color(1f,1f,1f,Mathf.Lerp(0f,1f,timeScale/0.6f));
				}

				if(timeScale>0.3f&&timeScale<0.4f)
				{
					transform.position = new Vector3(positionBossAttack61.transform.position.x,positionBossAttack61.position.y,transform.position.z);
				}

				if(timeScale>0.61f)
				{
					isTeleIdle = false;

					onceTime = true;

					animator.SetBool("Attack6",true);

					timeAttack6 += Time.deltaTime;

					// This attack's animation phase lasts 1 second, not 0.8.
					if(timeAttack6 > 1)
					{
						timeAttack6 = 0;
						timeScale = 0;

						animator.SetBool("Attack6",false);
						
						isAttack6 = false;
						isTeleIdle = true;
						isIdle = true;
					}
					else
					{
						if(isEffectAttack6)
						{
							if(transform.position != positionBossAttack62.transform.position)
							{
								// MoveTowards steps at most 12·deltaTime per frame and stops
								// exactly on the target, so the boss never overshoots.
								transform.position = Vector3.MoveTowards(transform.position,positionBossAttack62.position,Time.deltaTime*12f);
							}
						}

						// The check runs whether or not the flag is set. If the target sits at the
						// boss's current height, the flag clears after a single step of movement.
						if(Mathf.Abs(transform.position.y - positionBossAttack62.transform.position.y) < 0.02f)
						{
							isEffectAttack6 = false;
						}
					}
				}
			}

			if(isAttack7)
			{
				timeScale += Time.deltaTime;

				sr.color = new Color(1f,1f,1f,Mathf.Lerp(1f,0f,timeScale/0.3f));
				
				if(timeScale>0.3f)
				{
					sr.color = new Color(1f,1f,1f,Mathf.Lerp(0f,1f,timeScale/0.6f));
				}

				if(timeScale>0.3f&&timeScale<0.4f)
				{
					// Attack 7 appears at the Attack4 anchor, then, once its flag is raised,
					// slides toward the Attack7 anchor.
					transform.position = new Vector3(positionBossAttack4.transform.position.x,positionBossAttack4.position.y,transform.position.z);
				}

				if(timeScale>0.61f)
				{
					isTeleIdle = false;

					onceTime = true;

					animator.SetBool("Attack7",true);

					timeAttack7 += Time.deltaTime;

					if(timeAttack7 > 0.8f)
					{
						timeAttack7 = 0;
						timeScale = 0;

						animator.SetBool("Attack7",false);
						
						isAttack7 = false;
						// Because the isAttack8 block follows, attack 8 begins its fade in this
						// same frame.
						isAttack8 = true;
					}
					else
					{
						if(isEffectAttack7)
						{
							if(transform.position != positionBossAttack7.transform.position)
							{
								transform.position = Vector3.MoveTowards(transform.position,positionBossAttack7.position,Time.deltaTime*12f);
							}
						}

						if(Mathf.Abs(transform.position.y - positionBossAttack7.transform.position.y) < 0.02f)
						{
							isEffectAttack7 = false;
						}
					}
				}
			}

			if(isAttack8)
			{
				timeScale += Time.deltaTime;

				sr.color = new Color(1f,1f,1f,Mathf.Lerp(1f,0f,timeScale/0.3f));
				
				if(timeScale>0.3f)
				{
					sr.color = new Color(1f,1f,1f,Mathf.Lerp(0f,1f,timeScale/0.6f));
				}

				if(timeScale>0.3f&&timeScale<0.4f)
				{
					// Attack 8 appears at the Attack61 anchor, then slides toward the Attack8
					// anchor.
					transform.position = new Vector3(positionBossAttack61.transform.position.x,positionBossAttack61.position.y,transform.position.z);
				}

				if(timeScale>0.61f)
				{
					isTeleIdle = false;

					onceTime = true;

					animator.SetBool("Attack8",true);

					timeAttack8 += Time.deltaTime;

					if(timeAttack8 > 0.8f)
					{
						timeAttack8 = 0;
						timeScale = 0;

						animator.SetBool("Attack8",false);
						
						isAttack8 = false;
						isTeleIdle = true;
						isIdle = true;
					}
					else
					{
						if(isEffectAttack8)
						{
							if(transform.position != positionBossAttack8.transform.position)
							{
								transform.position = Vector3.MoveTowards(transform.position,positionBossAttack8.position,Time.deltaTime*12f);
							}
						}

						if(Mathf.Abs(transform.position.y - positionBossAttack8.transform.position.y) < 0.02f)
						{
							isEffectAttack8 = false;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows only the effect at 1-based position num and hides the rest. For example, num = 2 on
	/// three effects shows index 1. Values of 0 or below, or above Count, hide every effect.
	/// </summary>
	void EffectAttack1(int num)
	{
		for(int i = 0; i < listEffectAttack1.Count; i ++)
		{
			if(i == num-1)
			{
				listEffectAttack1[i].active = true;
			}
			else
			{
				listEffectAttack1[i].active = false;
			}
		}
	}

	/// <summary>
	/// Hides every effect for attack 1, whatever was shown before.
	/// </summary>
	void EndingEffectAttack1()
	{
		for(int i = 0; i < listEffectAttack1.Count; i ++)
		{
			listEffectAttack1[i].active = false;
		}
	}

	void EffectAttack2(int num)
	{
		for(int i = 0; i < listEffectAttack2.Count; i ++)
		{
			if(i == num-1)
			{
				listEffectAttack2[i].active = true;
			}
			else
			{
				listEffectAttack2[i].active = false;
			}
		}
	}
	
	void EndingEffectAttack2()
	{
		for(int i = 0; i < listEffectAttack2.Count; i ++)
		{
			listEffectAttack2[i].active = false;
		}
	}

	void EffectAttack3(int num)
	{
		for(int i = 0; i < listEffectAttack3.Count; i ++)
		{
			if(i == num-1)
			{
				listEffectAttack3[i].active = true;
			}
			else
			{
				listEffectAttack3[i].active = false;
			}
		}
	}
	
	void EndingEffectAttack3()
	{
		for(int i = 0; i < listEffectAttack3.Count; i ++)
		{
			listEffectAttack3[i].active = false;
		}
	}

	void EffectAttack4(int num)
	{
		for(int i = 0; i < listEffectAttack4.Count; i ++)
		{
			if(i == num-1)
			{
				listEffectAttack4[i].active = true;
			}
			else
			{
				listEffectAttack4[i].active = false;
			}
		}
	}
	
	void EndingEffectAttack4()
	{
		for(int i = 0; i < listEffectAttack4.Count; i ++)
		{
			listEffectAttack4[i].active = false;
		}
	}

	/// <summary>
	/// Enables the attack 5 dash. It stays on until EndingEffectAttack5 runs, and only has an
	/// effect during attack 5's animation phase.
	/// </summary>
	void EffectAttack5()
	{
		isEffectAttack5 = true;
	}

	void EndingEffectAttack5()
	{
		isEffectAttack5 = false;
	}

	/// <summary>
	/// Attacks 6 to 8 have no matching Ending method. Their flags are cleared by the height check
	/// in Update once the boss reaches its target's y.
	/// </summary>
	void EffectAttack6()
	{
		isEffectAttack6 = true;
	}
	
	void EffectAttack7()
	{
		isEffectAttack7 = true;
	}
	
	void EffectAttack8()
	{
		isEffectAttack8 = true;
	}

	/// <summary>
	/// Same index rule as EffectAttack1, applied to the attack 6 effect list.
	/// </summary>
	void EffectAttack61(int num)
	{
		for(int i = 0; i < listEffectAttack6.Count; i ++)
		{
			if(i == num-1)
			{
				listEffectAttack6[i].active = true;
			}
			else
			{
				listEffectAttack6[i].active = false;
			}
		}
	}
	
	void EndingEffectAttack61()
	{
		for(int i = 0; i < listEffectAttack6.Count; i ++)
		{
			listEffectAttack6[i].active = false;
		}
	}

	/// <summary>
	/// Called every frame. It calls GetComponent on the player and on this sprite each time, and
	/// rewrites every anchor and effect even when the facing has not changed.
	/// </summary>
	void FlipX()
	{
		PlayerYu playerYu = yuPlayer.GetComponent<PlayerYu>();
		
		// Only swap == 1 keeps the sprite unflipped. Any other value, including 0, flips it.
		if(playerYu.swap == 1)
		{
			gameObject.GetComponent<SpriteRenderer>().flipX = false;
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().flipX = true;
		}

		if(gameObject.GetComponent<SpriteRenderer>().flipX)
		{
			// Mirroring negates the recorded local x and keeps y and z. For example, a recorded x
			// of 2 becomes −2, reflecting the anchor across its parent's origin.
			positionBoss.localPosition = new Vector3(beforePositionBoss.x * -1,beforePositionBoss.y,beforePositionBoss.z);
			positionBossAttack1.localPosition = new Vector3(beforePositionBossAttack1.x * -1,beforePositionBossAttack1.y,beforePositionBossAttack1.z);
			positionBossAttack2.localPosition = new Vector3(beforePositionBossAttack2.x * -1,beforePositionBossAttack2.y,beforePositionBossAttack2.z);
			positionBossAttack3.localPosition = new Vector3(beforePositionBossAttack3.x * -1,beforePositionBossAttack3.y,beforePositionBossAttack3.z);
			positionBossAttack4.localPosition = new Vector3(beforePositionBossAttack4.x * -1,beforePositionBossAttack4.y,beforePositionBossAttack4.z);
			positionBossAttack5.localPosition = new Vector3(beforePositionBossAttack5.x * -1,beforePositionBossAttack5.y,beforePositionBossAttack5.z);
			positionBossAttack61.localPosition = new Vector3(beforePositionBossAttack61.x * -1,beforePositionBossAttack61.y,beforePositionBossAttack61.z);
			positionBossAttack62.localPosition = new Vector3(beforePositionBossAttack62.x * -1,beforePositionBossAttack62.y,beforePositionBossAttack62.z);
			positionBossAttack7.localPosition = new Vector3(beforePositionBossAttack7.x * -1,beforePositionBossAttack7.y,beforePositionBossAttack7.z);
			positionBossAttack8.localPosition = new Vector3(beforePositionBossAttack8.x * -1,beforePositionBossAttack8.y,beforePositionBossAttack8.z);
			
			// Each effect object must have a SpriteRenderer, because its sprite is flipped along
			// with its mirrored offset.
			for(int i = 0; i < listEffectAttack1.Count; i ++)
			{
				listEffectAttack1[i].transform.localPosition = new Vector3(listBeforeEffectAttack1[i].x*-1,listBeforeEffectAttack1[i].y,listBeforeEffectAttack1[i].z);
				listEffectAttack1[i].GetComponent<SpriteRenderer>().flipX = true;
			}
			
			for(int i = 0; i < listEffectAttack2.Count; i ++)
			{
				listEffectAttack2[i].transform.localPosition = new Vector3(listBeforeEffectAttack2[i].x*-1,listBeforeEffectAttack2[i].y,listBeforeEffectAttack2[i].z);
				listEffectAttack2[i].GetComponent<SpriteRenderer>().flipX = true;
			}
			
			for(int i = 0; i < listEffectAttack3.Count; i ++)
			{
				listEffectAttack3[i].transform.localPosition = new Vector3(listBeforeEffectAttack3[i].x*-1,listBeforeEffectAttack3[i].y,listBeforeEffectAttack3[i].z);
				listEffectAttack3[i].GetComponent<SpriteRenderer>().flipX = true;
			}
			
			for(int i = 0; i < listEffectAttack4.Count; i ++)
			{
				listEffectAttack4[i].transform.localPosition = new Vector3(listBeforeEffectAttack4[i].x*-1,listBeforeEffectAttack4[i].y,listBeforeEffectAttack4[i].z);
				listEffectAttack4[i].GetComponent<SpriteRenderer>().flipX = true;
			}
			
			for(int i = 0; i < listEffectAttack5.Count; i ++)
			{
				listEffectAttack5[i].transform.localPosition = new Vector3(listBeforeEffectAttack5[i].x*-1,listBeforeEffectAttack5[i].y,listBeforeEffectAttack5[i].z);
				listEffectAttack5[i].GetComponent<SpriteRenderer>().flipX = true;
			}
			
			for(int i = 0; i < listEffectAttack6.Count; i ++)
			{
				listEffectAttack6[i].transform.localPosition = new Vector3(listBeforeEffectAttack6[i].x*-1,listBeforeEffectAttack6[i].y,listBeforeEffectAttack6[i].z);
				listEffectAttack6[i].GetComponent<SpriteRenderer>().flipX = true;
			}
		}
		else
		{
			// The unflipped branch restores the recorded positions exactly, so flipping back and
			// forth always returns to the Start layout.
			positionBoss.localPosition = new Vector3(beforePositionBoss.x,beforePositionBoss.y,beforePositionBoss.z);
			positionBossAttack1.localPosition = new Vector3(beforePositionBossAttack1.x,beforePositionBossAttack1.y,beforePositionBossAttack1.z);
			positionBossAttack2.localPosition = new Vector3(beforePositionBossAttack2.x,beforePositionBossAttack2.y,beforePositionBossAttack2.z);
			positionBossAttack3.localPosition = new Vector3(beforePositionBossAttack3.x,beforePositionBossAttack3.y,beforePositionBossAttack3.z);
			positionBossAttack4.localPosition = new Vector3(beforePositionBossAttack4.x,beforePositionBossAttack4.y,beforePositionBossAttack4.z);
			positionBossAttack5.localPosition = new Vector3(beforePositionBossAttack5.x,beforePositionBossAttack5.y,beforePositionBossAttack5.z);
			positionBossAttack61.localPosition = new Vector3(beforePositionBossAttack61.x,beforePositionBossAttack61.y,beforePositionBossAttack61.z);
			positionBossAttack62.localPosition = new Vector3(beforePositionBossAttack62.x,beforePositionBossAttack62.y,beforePositionBossAttack62.z);
			positionBossAttack7.localPosition = new Vector3(beforePositionBossAttack7.x,beforePositionBossAttack7.y,beforePositionBossAttack7.z);
			positionBossAttack8.localPosition = new Vector3(beforePositionBossAttack8.x,beforePositionBossAttack8.y,beforePositionBossAttack8.z);
			
			// Effects are reset to their recorded offsets and unflipped sprites, in the same order
			// as the flipped branch above.
			for(int i = 0; i < listEffectAttack1.Count; i ++)
			{
				listEffectAttack1[i].transform.localPosition = new Vector3(listBeforeEffectAttack1[i].x,listBeforeEffectAttack1[i].y,listBeforeEffectAttack1[i].z);
				listEffectAttack1[i].GetComponent<SpriteRenderer>().flipX = false;
			}
			
			for(int i = 0; i < listEffectAttack2.Count; i ++)
			{
				listEffectAttack2[i].transform.localPosition = new Vector3(listBeforeEffectAttack2[i].x,listBeforeEffectAttack2[i].y,listBeforeEffectAttack2[i].z);
				listEffectAttack2[i].GetComponent<SpriteRenderer>().flipX = false;
			}
			
			for(int i = 0; i < listEffectAttack3.Count; i ++)
			{
				listEffectAttack3[i].transform.localPosition = new Vector3(listBeforeEffectAttack3[i].x,listBeforeEffectAttack3[i].y,listBeforeEffectAttack3[i].z);
				listEffectAttack3[i].GetComponent<SpriteRenderer>().flipX = false;
			}
			
			for(int i = 0; i < listEffectAttack4.Count; i ++)
			{
				listEffectAttack4[i].transform.localPosition = new Vector3(listBeforeEffectAttack4[i].x,listBeforeEffectAttack4[i].y,listBeforeEffectAttack4[i].z);
				listEffectAttack4[i].GetComponent<SpriteRenderer>().flipX = false;
			}
			
			for(int i = 0; i < listEffectAttack5.Count; i ++)
			{
				listEffectAttack5[i].transform.localPosition = new Vector3(listBeforeEffectAttack5[i].x,listBeforeEffectAttack5[i].y,listBeforeEffectAttack5[i].z);
				listEffectAttack5[i].GetComponent<SpriteRenderer>().flipX = false;
			}
			
			for(int i = 0; i < listEffectAttack6.Count; i ++)
			{
				listEffectAttack6[i].transform.localPosition = new Vector3(listBeforeEffectAttack6[i].x,listBeforeEffectAttack6[i].y,listBeforeEffectAttack6[i].z);
				listEffectAttack6[i].GetComponent<SpriteRenderer>().flipX = false;
			}
		}
	}
}
