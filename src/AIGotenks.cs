/*
 * Drives a computer-controlled Gotenks fighter by writing simulated key presses into a
 * PlayerGotenksAI component each frame, in place of reading player input. Update first samples the
 * animator state and the horizontal distance to the opponent. It then runs one of two mirrored
 * decision blocks, chosen by the sprite's flipX: the flipX block uses negative distance bands and
 * the other uses positive ones. Those blocks only raise request flags, such as isPressH or
 * isPressD, together with the shared isStart token. The Action, W, DA and Skill regions at the end
 * turn each request into a timed write on scriptPlayer and then clear it. Movement, jumps, combos
 * and skills are all small timer state machines held in fields that persist across frames, so the
 * order of steps inside Update matters.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Most flags come in groups of a request bool, a reload bool and a float timer; the timer adds
/// Time.deltaTime until it passes its limit and the reload clears. Public fields are serialized by
/// Unity and shown in the Inspector.
/// </summary>
public class AIGotenks : AbstractAI
{
	/// <summary>
	/// When true, Update returns right after refreshing playerGO, so no timer advances and no press
	/// is issued or released.
	/// </summary>
	public bool isStopUpdate;
	public bool turnOnModeSkill = true;
	public GameObject playerGO;
	public float distance;
	public float distanceChan1;
	public float distanceChan2;
	/// <summary>
	/// Receives every simulated press. Start marks it as AI-driven, and the regions at the end of
	/// Update write its press flags.
	/// </summary>
	public PlayerGotenksAI scriptPlayer;
	public SpriteRenderer sr;
	/// <summary>
	/// These objects' x offset from this object, together with distance, decides between near mode1
	/// and far mode2. chan2 is read while flipX is true and chan1 otherwise.
	/// </summary>
	public GameObject chan1;
	public GameObject chan2;
	public bool isIdleAction;
	/// <summary>
	/// mode1 triggers a jump when near, mode2 runs the far distance bands, modeTanCong plays the
	/// generated combo and switches both distance modes off, and modeSkill allows skill requests.
	/// </summary>
	public bool mode1, mode2, modeTanCong, modeSkill;
	/// <summary>
	/// onceTimeSkill1 and onceTimeSkill5 limit the scriptPlayer skill write to the first frame of
	/// each skill reload.
	/// </summary>
	public bool onceTimeSkill1 = true, onceTimeSkill3 = true, onceTimeSkill4 = true, onceTimeSkill5 = true;
	public float timeModeSkill;
	/// <summary>
	/// The generated attack sequence of dict values; it is rebuilt only after it has run out and
	/// been cleared.
	/// </summary>
	public List<string> combo;
	/// <summary>
	/// dem holds the combo length at build time and countCombo counts down as presses finish, so
	/// dem - countCombo is the index of the current entry, rising from 0.
	/// </summary>
	public int countCombo, dem;
	public bool createCombo = true;
	public bool onceTimeW = true;
	public float timeOnceTimeW;
	public bool isValueRandom1 = true;
	public bool isValueRandom2 = true;
	public bool isValueRandom3 = true;
	public bool isRandomTime;
	public float timeRandom;
	/// <summary>
	/// Allows one aerial attack per jump; it is re-armed once speedUp drops below -0.9.
	/// </summary>
	private bool onceTimeAttackJump = true;
	private int comboRange;
	/// <summary>
	/// Set to 0 to 3 by the combo's w entries and copied into valueRandom by the in-place jump
	/// attack.
	/// </summary>
	private int typeAttackW;
	public float timeAttackW;
	/// <summary>
	/// Maps 0 to 11 onto combo keys; 2, 5, 8 and 11 all map to wh, which the combo builder handles
	/// separately.
	/// </summary>
	private Dictionary<int, string> dict;
	/// <summary>
	/// Shared pick: the aerial-attack roll, the far-band choice and the run-back check all read or
	/// write it.
	/// </summary>
	public int valueRandom;
	public int valueRandom4;
	public bool isValueRandom4 = true;
	public bool distance65;
	public bool distance553;
	/// <summary>
	/// Gates two of the far bands; it is dropped by isIdle pauses and by the walk-animation
	/// timeouts at the top of Update, and restored when the distance leaves the middle band.
	/// </summary>
	public bool distance63;
	public bool distance521;
	public bool distance1216;
	public bool onceTimeDistance1216 = true;
	public int tempInt;
	public bool boolTemp = true;
	public bool boolDistance = true;
	public float timeNgat, timeNgat1;
	/// <summary>
	/// Set while a DiToi walk is running. It is cleared when the walk times out or by the
	/// close-band timer, and only while it is false can the run-back check fire.
	/// </summary>
	public bool isRunning;
	public float timeRunning;
	public float timeNhayLui;
	/// <summary>
	/// Makes the DA region send a press value of 2 instead of 1.
	/// </summary>
	public bool isRun;
	/// <summary>
	/// Paired with each request flag. Most consuming blocks at the end of Update require it and
	/// clear it when they send a press, so one token usually serves one request.
	/// </summary>
	public bool isStart;
	public bool isSkill1;
	public bool isReloadSkill1 = true;
	public float timeReloadSkill1;
	public bool isSkill5;
	public bool isReloadSkill5 = true;
	public float timeReloadSkill5;
	public bool isPressSH;
	public bool isReloadPressSH = true;
	public float timeReloadPressSH;
	public bool isPressSJ;
	public bool isReloadPressSJ = true;
	public float timeReloadPressSJ;
	public bool isPressSK;
	public bool isReloadPressSK = true;
	public float timeReloadPressSK;
	public bool isPressSL;
	public bool isReloadPressSL = true;
	public float timeReloadPressSL;
	public bool isPressWH;
	public bool isReloadPressWH = true;
	public float timeReloadPressWH;
	public bool isPressWJ;
	public bool isReloadPressWJ = true;
	public float timeReloadPressWJ;
	public bool isPressWK;
	public bool isReloadPressWK = true;
	public float timeReloadPressWK;
	public bool isPressWL;
	public bool isReloadPressWL = true;
	public float timeReloadPressWL;
	public bool isPressDWH;
	public bool isReloadPressDWH = true;
	public float timeReloadPressDWH;
	public bool isPressAWH;
	public bool isReloadPressAWH = true;
	public float timeReloadPressAWH;
	public bool isPressDWJ;
	public bool isReloadPressDWJ = true;
	public float timeReloadPressDWJ;
	public bool isPressAWJ;
	public bool isReloadPressAWJ = true;
	public float timeReloadPressAWJ;
	public bool isPressDWK;
	public bool isReloadPressDWK = true;
	public float timeReloadPressDWK;
	public bool isPressAWK;
	public bool isReloadPressAWK = true;
	public float timeReloadPressAWK;
	public bool isPressDWL;
	public bool isReloadPressDWL = true;
	public float timeReloadPressDWL;
	public bool isPressAWL;
	public bool isReloadPressAWL = true;
	public float timeReloadPressAWL;

	public bool isPressA, isPressD;
	public bool isPressW, isPressS, isPressE;
	public bool isPressAW;
	public bool isPressDW;
	/// <summary>
	/// Attack and defend phases alternate: 10 s of isTanCong, then 3 s of isPhongThu. Several
	/// far-mode choices differ by phase.
	/// </summary>
	public bool isTanCong = true;
	public float timeTanCong;
	public bool isPhongThu;
	public float timePhongThu;
	public bool isPressH, isPressJ, isPressK, isPressL;
	/// <summary>
	/// False for 0.1 s after a jump or run command. During that window the A and D requests are
	/// forced off, and any new command that checks it waits.
	/// </summary>
	public bool onceTime;
	public float timeOnceTime;
	public bool isJumpAI;
	/// <summary>
	/// Jump reloads: both are held false while isJumpAI is set and become true again 3 s after the
	/// jump began.
	/// </summary>
	public bool isReloadNhayLui = true;
	public float timeReloadNhayLui;
	public bool isReloadChayLui = true;
	public float timeReloadChayLui;
	public bool isReloadNhayToi = true;
	public float timeReloadNhayToi;
	public bool isNhayToiAI;
	public float timeNhayToiAI;
	public float timeJumpAI;
	public bool isNhayLuiAI;
	public float timeNhayLuiAI;
	public bool isDiLui;
	private float timeDiLuiAI;
	public float timeDiLui;
	public bool isDiToi;
	private float timeDiToiAI;
	public float timeDiToi;
	public bool isIdle;
	public float timeIdle;
	/// <summary>
	/// Makes the combo builder add the wh entry only once per generated combo.
	/// </summary>
	private bool isAddJumpAttackOnceTime = true;

	public bool isReloadPressH = true;
	public float timeReloadPressH;
	public bool isReloadPressJ = true;
	public float timeReloadPressJ;
	public bool isReloadPressK = true;
	public float timeReloadPressK;
	public bool isReloadPressL = true;
	public float timeReloadPressL;

	void Start()
	{
		//AI
		scriptPlayer.isAI = true;
		sr = gameObject.GetComponent<SpriteRenderer>();
		// Keys come in groups of three per button: plain, s-prefixed, then wh. The builder walks
		// them in ascending order and wraps after 11.
		dict = new Dictionary<int, string>();
		dict.Add(0, "h");
		dict.Add(1, "sh");
		dict.Add(2, "wh");
		dict.Add(3, "j");
		dict.Add(4, "sj");
		dict.Add(5, "wh");
		dict.Add(6, "l");
		dict.Add(7, "sl");
		dict.Add(8, "wh");
		dict.Add(9, "k");
		dict.Add(10, "sk");
		dict.Add(11, "wh");
	}

	void Update()
	{
		// Read before the isStopUpdate check, so the target stays current even while the AI is
		// halted.
		playerGO = gameObject.GetComponent<EnemyGotenks>().playerGO;
        if (isStopUpdate)
        {
            return;
        }

		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("DiLui"))
		{
			// While the walk-back animation plays during a distance63 phase, the direction presses
			// are cut after 0.5 s; the walk-forward check below uses 0.8 s. Leaving the animation
			// resets its timer.
			if (distance63)
			{
				timeDiLuiAI = timeDiLuiAI + Time.deltaTime;
				if (timeDiLuiAI > 0.5f)
				{
					distance63 = false;
					isPressD = false;
					isPressA = false;
				}
			}
		}
		else { timeDiLuiAI = 0; }

		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("DiToi"))
		{
			if (distance63)
			{
				timeDiToiAI = timeDiToiAI + Time.deltaTime;
				if (timeDiToiAI > 0.8f)
				{
					distance63 = false;
					isPressD = false;
					isPressA = false;
				}
			}
		}
		else { timeDiToiAI = 0; }

		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
		{
			// isIdleAction gates nearly every new request, so actions start only from the Idle
			// state.
			isIdleAction = true;
		}
		else { isIdleAction = false; }

		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpTaiCho") == true)
		{
			// Any jump state or the DoDon state cancels skill mode; skill mode is re-enabled below
			// only when the AI is grounded and idle.
			modeSkill = false;
		}
		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpToi") == true)
		{
			modeSkill = false;
		}
		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpLui") == true)
		{
			modeSkill = false;
		}

		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("DoDon") == true)
		{
			modeSkill = false;
		}

		if (sr.flipX == true)
		{
			//Tinh khoang cach toi player
			distance = (gameObject.transform.position.x - playerGO.gameObject.transform.position.x);

			//Khoang cach chan de thong bao bot biet cach danh gan hay xa
			distanceChan2 = (chan2.gameObject.transform.position.x - gameObject.transform.position.x);

			//Khoang cach chan == 0 --> gan
			if ((Mathf.Abs(distanceChan2) < 2.8) && (Mathf.Abs(distance - distanceChan2) < 3.7))
			{
				// Near mode needs the reference offset under 2.8 in size and distance minus that
				// offset under 3.7 in size. For example, an offset of 1 with a distance of -3
				// gives 4, so far mode2 is chosen.
				mode1 = true;
				mode2 = false;
			}
			else
			{
				mode2 = true;
				mode1 = false;
			}

			//Tan cong --> phong thu
			if (isTanCong == true)
			{
				// Only one phase timer runs at a time. The phase that just ended sets the other
				// flag, so the next block starts counting in the same frame.
				timeTanCong = timeTanCong + Time.deltaTime;
				if (timeTanCong > 10)
				{
					timeTanCong = 0;
					isTanCong = false;
					isPhongThu = true;
				}
				else { isPhongThu = false; }
			}

			//Phong thu --> tan cong
			if (isPhongThu == true)
			{
				timePhongThu = timePhongThu + Time.deltaTime;
				if (timePhongThu > 3)
				{
					timePhongThu = 0;
					isPhongThu = false;
					isTanCong = true;
				}
				else { isTanCong = false; }
			}

			//Once timeTime
			if (onceTime == false)
			{
				// The lockout holds A and D off every frame until 0.1 s has passed.
				isPressA = false;
				isPressD = false;
				timeOnceTime = timeOnceTime + Time.deltaTime;
				if (timeOnceTime > 0.1f)
				{
					onceTime = true;
					timeOnceTime = 0;
				}
			}

			//toc do player
			if ((scriptPlayer.speedUp < -0.1f) && (scriptPlayer.speedUp > -0.15f) && (scriptPlayer.grouded == false))
			{
				// Reached only while airborne with speedUp between -0.1 and -0.15. The aerial
				// press matches the jump kind the player script reports: DW gives DWH, AW gives
				// AWH, and the in-place jump gives WH.
				if ((scriptPlayer.isPressDW == true))
				{
					modeSkill = false;
					if (onceTimeAttackJump == true)
					{
						onceTimeAttackJump = false;

						if (isValueRandom3 == true)
						{
							isValueRandom3 = false;
							// Random.Range(0, 4) yields 0 to 3, and each of those values leads to
							// the same DWH press below.
							valueRandom = Random.Range(0, 4);
						}

						if (valueRandom == 0)
						{
							isPressDWH = true;
							isStart = true;
						}
						if (valueRandom == 1)
						{
							isPressDWH = true;
							isStart = true;
						}
						if (valueRandom == 2)
						{
							isPressDWH = true;
							isStart = true;
						}
						if (valueRandom == 3)
						{
							isPressDWH = true;
							isStart = true;
						}
					}
				}
				if ((scriptPlayer.isPressAW == true))
				{
					modeSkill = false;
					if (onceTimeAttackJump == true)
					{
						onceTimeAttackJump = false;

						if (isValueRandom3 == true)
						{
							isValueRandom3 = false;
							valueRandom = Random.Range(0, 4);
						}

						if (valueRandom == 0)
						{
							isPressAWH = true;
							isStart = true;
						}
						if (valueRandom == 1)
						{
							isPressAWH = true;
							isStart = true;
						}
						if (valueRandom == 2)
						{
							isPressAWH = true;
							isStart = true;
						}
						if (valueRandom == 3)
						{
							isPressAWH = true;
							isStart = true;
						}
					}
				}
				if ((scriptPlayer.isJumpTaiCho == true))
				{
					modeSkill = false;
					if (onceTimeAttackJump == true)
					{
						onceTimeAttackJump = false;

						if (isValueRandom3 == true)
						{
							isValueRandom3 = false;
							// The in-place jump takes typeAttackW, recorded when the combo's w
							// entry was pressed, instead of a fresh roll.
							valueRandom = typeAttackW;
						}

						if (valueRandom == 0)
						{
							isPressWH = true;
							isStart = true;
						}
						if (valueRandom == 1)
						{
							isPressWH = true;
							isStart = true;
						}
						if (valueRandom == 2)
						{
							isPressWH = true;
							isStart = true;
						}
						if (valueRandom == 3)
						{
							isPressWH = true;
							isStart = true;
						}
					}
				}
			}

			if (scriptPlayer.speedUp < -0.9f)
			{
				// Falling faster than -0.9 re-arms the aerial attack and its roll for the next
				// jump.
				onceTimeAttackJump = true;
				isValueRandom3 = true;
			}

			//Combo
			if ((distance > -8.5f && distance < 0) && (scriptPlayer.enemy.manaEnemy >= 25) && isIdleAction == true && scriptPlayer.grouded == true)
			{
				// Skill mode needs the opponent within 8.5 units at a negative distance, at least
				// 25 mana, the Idle state and ground contact.
				modeSkill = true;

			}
			// && binds tighter than ||, so this clears skill mode for low mana in range, for any
			// distance below -8.5, or whenever airborne. A distance of exactly -8.5, or any
			// non-negative distance, changes nothing here.
			if ((distance > -8.5f && distance < 0) && (scriptPlayer.enemy.manaEnemy < 25) || ((distance < -8.5f) || (scriptPlayer.grouded == false)))
			{
				modeSkill = false;
				isValueRandom4 = true;
				isSkill1 = false;
				isSkill5 = false;
			}
			if (modeSkill == true)
			{
				if (isValueRandom4 == true)
				{
					isValueRandom4 = false;
					// valueRandom4 becomes 10, which lies inside the skill-1 range of 0 to 15 and
					// outside the skill-5 range of 65 to 100.
					valueRandom4 = 10;
				}
				// The else branch keeps adding time until the AI is free and idle and more than
				// 0.05 s has passed; then the timer restarts, which spaces skill requests out.
				// This branch also requires isRun to be false.
				if ((isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false) && isIdleAction == true && isRun == false && timeModeSkill > 0.05)
				{
					timeModeSkill = 0;
					// Skill 1 needs its 10 s reload to have finished and 200 mana; skill 5 needs
					// its 8 s reload and 35 mana.
					if (isReloadSkill1 == true && (scriptPlayer.enemy.manaEnemy >= 200) && valueRandom4 >= 0 && valueRandom4 < 15)
					{
						isSkill1 = true;
						isStart = true;
					}
					if (isReloadSkill5 == true && (scriptPlayer.enemy.manaEnemy >= 35) && valueRandom4 >= 65 && valueRandom4 < 100)
					{
						isSkill5 = true;
						isStart = true;
					}
				}
				else
				{
					timeModeSkill = timeModeSkill + Time.deltaTime;
				}
			}
			//Tao combo
			if (countCombo == 0 && createCombo == true)
			{
				// Random.Range with int arguments excludes the maximum, so the combo takes 15 to
				// 17 steps, starting from a random key between 0 and 11.
				comboRange = Random.Range(15, 18);
				int temp = Random.Range(0, 12);
				for (int i = 0; i < comboRange; i++)
				{
					// wh keys are never added by the line at the bottom. The first one reached is
					// added here once and skipped afterwards, so each step adds exactly one non-wh
					// key. Starting at 1, the list begins sh, wh, j, sj, l. With at least 15 steps
					// over 8 non-wh keys, every combo holds exactly one wh and 16 to 18 entries.
					if (temp == 2 || temp == 5 || temp == 8)
					{
						if (isAddJumpAttackOnceTime == true)
						{
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime = false;
							temp = temp + 1;
						}
						else temp = temp + 1;
					}
					// 11 is handled like the other wh keys but wraps to 0, so the next add is h.
					if (temp == 11)
					{
						if (isAddJumpAttackOnceTime == true)
						{
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime = false;
							temp = 0;
						}
						else temp = 0;
					}
					combo.Add(dict[temp]);
					temp++;
					if (temp == 12)
					{
						temp = 0;
					}
				}
				// countCombo and dem start equal, so the first entry read is index 0. createCombo
				// stays false until this combo is used up.
				countCombo = combo.Count;
				dem = countCombo;
				createCombo = false;
				isAddJumpAttackOnceTime = true;
			}
			if (scriptPlayer.isJumping == true && scriptPlayer.grouded == true)
			{
				// onceTimeW limits the combo's w entry to one jump request. It re-arms on landing
				// from a jump, after 0.5 s in Idle, or when the WH press completes.
				onceTimeW = true;
			}
			if (onceTimeW == false && isIdleAction == true)
			{
				timeOnceTimeW = timeOnceTimeW + Time.deltaTime;
				if (timeOnceTimeW > 0.5f)
				{
					timeOnceTimeW = 0;
					onceTimeW = true;
				}
			}

			//Mode tan cong : combo
			if (modeTanCong == true)
			{
				//Tan cong : true
				mode1 = false;
				// Both distance modes are switched off so that no movement or jump request
				// competes with the combo.
				mode2 = false;

				if (countCombo > 0)
				{
					// W
					if (combo[dem - countCombo].Equals('w' + "" + 'h') && isIdleAction == true)
					{
						// 'w' + "" + 'h' concatenates to the string wh. The entry waits 0.2 s of
						// Idle and then requests one plain jump. countCombo does not change here;
						// it advances when the WH press raised by the aerial block completes.
						timeAttackW = timeAttackW + Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								// Recorded for the in-place jump attack, which copies it into
								// valueRandom.
								typeAttackW = 0;
							}
							timeAttackW = 0;
						}
					}
					if (combo[dem - countCombo].Equals('w' + "" + 'j') && isIdleAction == true)
					{
						timeAttackW = timeAttackW + Time.deltaTime;
						if (timeAttackW > 0.2f)
						{

							if (onceTimeW == true)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 1;
							}
							timeAttackW = 0;
						}
					}
					if (combo[dem - countCombo].Equals('w' + "" + 'k') && isIdleAction == true)
					{
						timeAttackW = timeAttackW + Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 2;
							}
							timeAttackW = 0;
						}
					}
					if (combo[dem - countCombo].Equals('w' + "" + 'l') && isIdleAction == true)
					{
						timeAttackW = timeAttackW + Time.deltaTime;
						if (timeAttackW > 0.2f)
						{

							if (onceTimeW == true)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 3;
							}
							timeAttackW = 0;
						}
					}

					if (combo[dem - countCombo].Equals('h' + ""))
					{
						// Plain and s entries are re-requested every frame while they are current.
						// The Action region starts one press, lets repeats during its 0.2 s hold
						// leave the timer running, and then decrements countCombo to move to the
						// next entry.
						isPressH = true;
						isStart = true;
					}
					if (combo[dem - countCombo].Equals('s' + "" + 'h'))
					{
						isPressSH = true;
						isStart = true;
					}

					if (combo[dem - countCombo].Equals('j' + ""))
					{
						isPressJ = true;
						isStart = true;
					}
					if (combo[dem - countCombo].Equals('s' + "" + 'j'))
					{
						isPressSJ = true;
						isStart = true;
					}

					if (combo[dem - countCombo].Equals('k' + ""))
					{
						isPressK = true;
						isStart = true;
					}
					if (combo[dem - countCombo].Equals('s' + "" + 'k'))
					{
						isPressSK = true;
						isStart = true;
					}

					if (combo[dem - countCombo].Equals('l' + ""))
					{
						isPressL = true;
						isStart = true;
					}
					if (combo[dem - countCombo].Equals('s' + "" + 'l'))
					{
						isPressSL = true;
						isStart = true;
					}
				}
				else
				{
					// When the count reaches 0 the combo ends and is cleared, so a new one is
					// built on the next frame.
					modeTanCong = false;
					combo.Clear();
					createCombo = true;
				}
			}

			//Mode gan
			if (mode1 == true && mode2 == false && modeTanCong == false && isReloadNhayToi == true && isNhayLuiAI == false && onceTime == true && isJumpAI == false && isNhayToiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
			{
				// Near mode answers with an AW jump, subject to the 3 s jump reload and the 0.1 s
				// onceTime lockout.
				isPressAW = true;
				isStart = true;
				isJumpAI = true;
				onceTime = false;
			}

			//Mode xa

			if (mode2 == true && mode1 == false && modeTanCong == false)
			{
				// Farthest band, between -17 and -8. In the attack phase the AI runs in. In the
				// defend phase it picks once per entry between a DW jump and a run with isPressA,
				// and either pick switches back to the attack phase.
				if (distance > -17 && distance < -8f)
				{
					distance1216 = true;

					if (isTanCong == true && isPhongThu == false && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
					{
						isRun = true;
						isPressD = true;
						isStart = true;
						isDiToi = true;
						isRandomTime = true;

					}
					if (isTanCong == false && isPhongThu == true && onceTimeDistance1216 == true)
					{
						if (isValueRandom1 == true)
						{
							isValueRandom1 = false;
							// Gives 0 or 1; the pick is kept until the distance leaves this band.
							valueRandom = Random.Range(0, 2);
						}

						if (valueRandom == 0)
						{
							if (onceTime == true && isJumpAI == false && isNhayLuiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
							{
								isPressDW = true;
								isStart = true;
								isJumpAI = true;

								onceTime = false;
								onceTimeDistance1216 = false;
								isTanCong = true;
								isPhongThu = false;
							}
						}
						else
						{
							if (onceTime == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
							{
								isRun = true;
								isPressD = false;
								isPressA = true;

								isStart = true;
								onceTime = false;
								isNhayLuiAI = true;
								onceTimeDistance1216 = false;
								isTanCong = true;
								isPhongThu = false;
							}
						}
					}
				}
				else
				{
					// Leaving the band re-arms the once-per-entry choice and its roll.
					distance1216 = false;
					onceTimeDistance1216 = true;
					isValueRandom1 = true;
				}

				if (distance63 == true)
				{
					// The -9.5 to -5 band is checked only while distance63 is set: an AW jump when
					// attacking and a DW jump when defending, each needing its 3 s reload.
					if ((distance > -9.5) && (distance < -5f))
					{
						distance65 = true;

						if (isTanCong == true && isPhongThu == false && isReloadNhayToi == true && onceTime == true && isJumpAI == false && isNhayToiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isPressAW = true;
							isStart = true;
							isJumpAI = true;

							onceTime = false;
						}
						if (isTanCong == false && isPhongThu == true && isReloadNhayLui == true && onceTime == true && isJumpAI == false && isNhayLuiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isPressDW = true;
							isStart = true;
							isJumpAI = true;

							onceTime = false;
						}
					}
					else { distance65 = false; }
				}


				if ((distance > -6.5f) && (distance < -3f))
				{
					// This -6.5 to -3 band overlaps the one above. Entering it while distance65 is
					// set, and before the -5 to -2.1 band is reached, starts one isIdle pause per
					// entry, since tempInt is set to 0 just before its test.
					distance553 = true;
					if (distance65 == true && distance553 == true && distance521 == false && boolDistance == true && isIdleAction == true)
					{
						boolDistance = false;
						if (boolTemp == true)
						{
							boolTemp = false;
							tempInt = 0;
						}
						if (tempInt == 0)
						{
							isIdle = true;
						}
					}
				}
				else
				{
					// Outside this band the pause is re-armed and distance63 is restored.
					distance553 = false;
					boolTemp = true;
					boolDistance = true;
					distance63 = true;
				}

				if (distance63 == true)
				{
					// Between -5 and -2.1 the AI walks with isPressA when defending and with
					// isPressD when attacking, without the run value.
					if ((distance > -5f) && (distance < -2.1f))
					{
						distance521 = true;
						if (isTanCong == false && isPhongThu == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isRun = false;
							isPressA = true;
							isStart = true;
							isDiLui = true;
							isRandomTime = true;
						}
						if (isTanCong == true && isPhongThu == false && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isRun = false;
							isPressD = true;
							isStart = true;
							isDiToi = true;
							isRandomTime = true;
						}
					}
					else
					{
						distance521 = false;
					}
				}

				if ((distance > -2.5f) && (distance < -0.6f))
				{
					// In the -2.5 to -0.6 band, after 0.2 s here and a further 0.2 s with
					// isRunning still set, isRunning is cleared, which opens the run-back check
					// below.
					timeNhayLui = timeNhayLui + Time.deltaTime;
					if ((timeNhayLui > 0.2f) && (isRunning == true))
					{
						timeRunning = timeRunning + Time.deltaTime;
						if (timeRunning > 0.2f)
						{
							isRunning = false;
							timeRunning = 0;
						}
					}
				}
				else
				{
					timeNhayLui = 0;
					isValueRandom2 = true;
				}
			}

			//DiToi
			if (isDiToi == true)
			{
				// DiToi lasts a random 0.7 to 1 s, drawn on its first frame; with float arguments,
				// Random.Range can return either end.
				timeDiToi = timeDiToi + Time.deltaTime;
				if (isRandomTime == true)
				{
					isRandomTime = false;
					timeRandom = (float)Random.Range(0.7f, 1);
				}
				if (timeDiToi >= timeRandom)
				{
					isRun = false;
					isDiToi = false;
					timeDiToi = 0;
					isPressD = false;
					isRunning = false;
				}
				else
				{
					isRunning = true;
					// Coming within 2.1 units ends the walk early and starts the combo. This check
					// and the one in DiLui are the only places that set modeTanCong.
					if (distance > -2.1f)
					{
						isRun = false;
						isDiToi = false;
						timeDiToi = 0;
						isPressD = false;
						modeTanCong = true;
					}
				}
			}

			//Quy trinh nhay
			if (isJumpAI == true)
			{
				// While a jump is in progress, both jump reloads are held false. Their timers keep
				// counting from the jump's start, so a new jump is allowed about 3 s after the
				// previous one began.
				isReloadNhayLui = false;
				isReloadNhayToi = false;
				timeJumpAI = timeJumpAI + Time.deltaTime;
				if (timeJumpAI > 0.9f)
				{
					timeJumpAI = 0;
					isJumpAI = false;
				}

			}
			if (isReloadNhayLui == false)
			{
				timeReloadNhayLui = timeReloadNhayLui + Time.deltaTime;
				if (timeReloadNhayLui > 3.0f)
				{
					timeReloadNhayLui = 0;
					isReloadNhayLui = true;
				}
			}
			if (isReloadNhayToi == false)
			{
				timeReloadNhayToi = timeReloadNhayToi + Time.deltaTime;
				if (timeReloadNhayToi > 3.0f)
				{
					timeReloadNhayToi = 0;
					isReloadNhayToi = true;
				}
			}
			if (isReloadChayLui == false)
			{
				// When the run-back reload finishes, it also drops any pending isStart token and
				// the E press.
				timeReloadChayLui = timeReloadChayLui + Time.deltaTime;
				if (timeReloadChayLui > 3.0f)
				{
					timeReloadChayLui = 0;
					isReloadChayLui = true;
					isStart = false;
					isPressE = false;
				}
			}

			//Idle
			if (isIdle == true)
			{
				// isIdle pauses the distance63 bands for 0.1 s in this branch and for 1 s in the
				// other.
				distance63 = false;
				timeIdle = timeIdle + Time.deltaTime;
				if (timeIdle > 0.1f)
				{
					timeIdle = 0;
					distance63 = true;
					isIdle = false;
				}
			}

			//DiLui
			if (isDiLui == true)
			{
				// DiLui lasts 0.4 to 0.55 s and also hands over to the combo if the gap closes
				// within 2.1 units.
				timeDiLui = timeDiLui + Time.deltaTime;
				if (isRandomTime == true)
				{
					isRandomTime = false;
					timeRandom = (float)Random.Range(0.4f, 0.55f);
				}
				if (timeDiLui > timeRandom)
				{
					isDiLui = false;
					timeDiLui = 0;
					isPressA = false;
				}
				else
				{
					if (distance > -2.1f)
					{
						isRun = false;
						isDiLui = false;
						timeDiLui = 0;
						isPressA = false;
						modeTanCong = true;
					}
				}
			}

			//Chay lui
			if ((isRunning == false) && (distance > -2.1f) && (distance < -0.6f))
			{
				// The first frame in the band resets valueRandom to 0. Because the aerial and
				// far-band picks also write valueRandom, the run-back below fires only while it
				// still holds 0.
				if (isValueRandom2 == true)
				{
					isValueRandom2 = false;
					valueRandom = 0;
				}


				if ((isReloadChayLui == true) && (valueRandom == 0) && (onceTime == true) && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
				{
					// Runs back with isPressA, locks new commands for 0.1 s through onceTime, and
					// starts the 3 s run-back reload.
					isRun = true;
					isPressD = false;
					isPressA = true;

					isStart = true;
					onceTime = false;
					isNhayLuiAI = true;
					isReloadChayLui = false;
				}
			}

			//Nhay lui
			if (isNhayLuiAI == true)
			{
				// isNhayLuiAI blocks most other requests for 0.45 s.
				timeNhayLuiAI = timeNhayLuiAI + Time.deltaTime;
				if (timeNhayLuiAI > 0.45f)
				{
					timeNhayLuiAI = 0;
					isNhayLuiAI = false;
				}
			}

		}
		else
		{

			//Tinh khoang cach toi player
			distance = (gameObject.transform.position.x - playerGO.gameObject.transform.position.x);

			//Khoang cach chan
			distanceChan1 = (chan1.gameObject.transform.position.x - gameObject.transform.position.x);

			//Khoang cach chan == 0 --> gan
			if ((Mathf.Abs(distanceChan1) < 2.8) && (Mathf.Abs(distance - distanceChan1) < 3.7))
			{
				// Mirror of the branch above, using chan1: distance is positive here, the bands
				// use positive bounds, and the A and D requests swap roles.
				mode1 = true;
				mode2 = false;
			}
			else
			{
				mode2 = true;
				mode1 = false;
			}

			//Tan cong --> phong thu
			if (isTanCong == true)
			{
				timeTanCong = timeTanCong + Time.deltaTime;
				if (timeTanCong > 10)
				{
					timeTanCong = 0;
					isTanCong = false;
					isPhongThu = true;
				}
				else { isPhongThu = false; }
			}

			//Phong thu --> tan cong
			if (isPhongThu == true)
			{
				timePhongThu = timePhongThu + Time.deltaTime;
				if (timePhongThu > 3)
				{
					timePhongThu = 0;
					isPhongThu = false;
					isTanCong = true;
				}
				else { isTanCong = false; }
			}

			//Once timeTime
			if (onceTime == false)
			{
				isPressA = false;
				isPressD = false;
				timeOnceTime = timeOnceTime + Time.deltaTime;
				if (timeOnceTime > 0.1f)
				{
					onceTime = true;
					timeOnceTime = 0;
				}
			}

			//toc do player
			if ((scriptPlayer.speedUp < -0.1f) && (scriptPlayer.speedUp > -0.15f) && (scriptPlayer.grouded == false))
			{
				if ((scriptPlayer.isPressDW == true))
				{
					modeSkill = false;
					if (onceTimeAttackJump == true)
					{
						onceTimeAttackJump = false;

						if (isValueRandom3 == true)
						{
							isValueRandom3 = false;
							valueRandom = Random.Range(0, 4);
						}

						if (valueRandom == 0)
						{
							isPressDWH = true;
							isStart = true;
						}
						if (valueRandom == 1)
						{
							isPressDWH = true;
							isStart = true;
						}
						if (valueRandom == 2)
						{
							isPressDWH = true;
							isStart = true;
						}
						if (valueRandom == 3)
						{
							isPressDWH = true;
							isStart = true;
						}
					}
				}
				if ((scriptPlayer.isPressAW == true))
				{
					modeSkill = false;
					if (onceTimeAttackJump == true)
					{
						onceTimeAttackJump = false;

						if (isValueRandom3 == true)
						{
							isValueRandom3 = false;
							valueRandom = Random.Range(0, 4);
						}

						if (valueRandom == 0)
						{
							isPressAWH = true;
							isStart = true;
						}
						if (valueRandom == 1)
						{
							isPressAWH = true;
							isStart = true;
						}
						if (valueRandom == 2)
						{
							isPressAWH = true;
							isStart = true;
						}
						if (valueRandom == 3)
						{
							isPressAWH = true;
							isStart = true;
						}
					}
				}
				if ((scriptPlayer.isJumpTaiCho == true))
				{
					modeSkill = false;
					if (onceTimeAttackJump == true)
					{
						onceTimeAttackJump = false;

						if (isValueRandom3 == true)
						{
							isValueRandom3 = false;
							valueRandom = typeAttackW;
						}

						if (valueRandom == 0)
						{
							isPressWH = true;
							isStart = true;
						}
						if (valueRandom == 1)
						{
							isPressWH = true;
							isStart = true;
						}
						if (valueRandom == 2)
						{
							isPressWH = true;
							isStart = true;
						}
						if (valueRandom == 3)
						{
							isPressWH = true;
							isStart = true;
						}
					}
				}
			}

			if (scriptPlayer.speedUp < -0.9f)
			{
				onceTimeAttackJump = true;
				isValueRandom3 = true;
			}

			//Combo
			if ((distance > 0 && distance < 8.5) && scriptPlayer.enemy.manaEnemy >= 25 && isIdleAction == true && scriptPlayer.grouded == true)
			{
				modeSkill = true;

			}
			if ((distance > 0 && distance < 8.5) && (scriptPlayer.enemy.manaEnemy < 25) || ((distance > 8.5f) || (scriptPlayer.grouded == false)))
			{
				modeSkill = false;
				isValueRandom4 = true;
				isSkill1 = false;
				isSkill5 = false;
			}
			if (modeSkill == true)
			{
				if (isValueRandom4 == true)
				{
					isValueRandom4 = false;
					valueRandom4 = 10;
				}
				// Unlike the other branch, isRun is not part of this check.
				if ((isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true) && timeModeSkill > 0.05)
				{
					timeModeSkill = 0;
					if (isReloadSkill1 == true && (scriptPlayer.enemy.manaEnemy >= 200) && valueRandom4 >= 0 && valueRandom4 < 15)
					{
						isSkill1 = true;
						isStart = true;
					}
					if (isReloadSkill5 == true && (scriptPlayer.enemy.manaEnemy >= 35) && valueRandom4 >= 65 && valueRandom4 < 100)
					{
						isSkill5 = true;
						isStart = true;
					}
				}
				else
				{
					timeModeSkill = timeModeSkill + Time.deltaTime;
				}
			}
			//Tao combo
			if (countCombo == 0 && createCombo == true)
			{
				comboRange = Random.Range(15, 18);
				int temp = Random.Range(0, 12);
				for (int i = 0; i < comboRange; i++)
				{
					if (temp == 2 || temp == 5 || temp == 8)
					{
						if (isAddJumpAttackOnceTime == true)
						{
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime = false;
							temp = temp + 1;
						}
						else temp = temp + 1;
					}
					if (temp == 11)
					{
						if (isAddJumpAttackOnceTime == true)
						{
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime = false;
							temp = 0;
						}
						else temp = 0;
					}
					combo.Add(dict[temp]);
					temp++;
					if (temp == 12)
					{
						temp = 0;
					}
				}
				countCombo = combo.Count;
				dem = countCombo;
				createCombo = false;
				isAddJumpAttackOnceTime = true;
			}
			if (scriptPlayer.isJumping == true && scriptPlayer.grouded == true)
			{
				onceTimeW = true;
			}
			if (onceTimeW == false && isIdleAction == true)
			{
				timeOnceTimeW = timeOnceTimeW + Time.deltaTime;
				if (timeOnceTimeW > 0.5f)
				{
					timeOnceTimeW = 0;
					onceTimeW = true;
				}
			}

			//Mode tan cong
			if (modeTanCong == true)
			{
				mode1 = false;
				mode2 = false;

				if (countCombo > 0)
				{
					// Bay
					if (combo[dem - countCombo].Equals('w' + "" + 'h') && isIdleAction == true)
					{
						timeAttackW = timeAttackW + Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 0;
							}
							timeAttackW = 0;
						}
					}
					if (combo[dem - countCombo].Equals('w' + "" + 'j') && isIdleAction == true)
					{
						timeAttackW = timeAttackW + Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 1;
							}
							timeAttackW = 0;
						}
					}
					if (combo[dem - countCombo].Equals('w' + "" + 'k') && isIdleAction == true)
					{
						timeAttackW = timeAttackW + Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 2;
							}
							timeAttackW = 0;
						}
					}
					if (combo[dem - countCombo].Equals('w' + "" + 'l') && isIdleAction == true)
					{
						timeAttackW = timeAttackW + Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 3;
							}
							timeAttackW = 0;
						}
					}

					if (combo[dem - countCombo].Equals('h' + ""))
					{
						isPressH = true;
						isStart = true;
					}
					if (combo[dem - countCombo].Equals('s' + "" + 'h'))
					{
						isPressSH = true;
						isStart = true;
					}

					if (combo[dem - countCombo].Equals('j' + ""))
					{
						isPressJ = true;
						isStart = true;
					}
					if (combo[dem - countCombo].Equals('s' + "" + 'j'))
					{
						isPressSJ = true;
						isStart = true;
					}

					if (combo[dem - countCombo].Equals('k' + ""))
					{
						isPressK = true;
						isStart = true;
					}
					if (combo[dem - countCombo].Equals('s' + "" + 'k'))
					{
						isPressSK = true;
						isStart = true;

					}

					if (combo[dem - countCombo].Equals('l' + ""))
					{
						isPressL = true;
						isStart = true;
					}
					if (combo[dem - countCombo].Equals('s' + "" + 'l'))
					{
						isPressSL = true;
						isStart = true;
					}
				}
				else
				{
					modeTanCong = false;
					combo.Clear();
					createCombo = true;
				}
			}

			//Mode gan
			if (mode1 == true && mode2 == false && modeTanCong == false && isReloadNhayToi == true && isNhayLuiAI == false && onceTime == true && isJumpAI == false && isNhayToiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
			{
				isPressAW = true;
				isStart = true;
				isJumpAI = true;

				onceTime = false;
			}

			//Mode xa
			if (mode2 == true && mode1 == false && modeTanCong == false)
			{
				if (distance > 8f && distance < 17)
				{
					distance1216 = true;

					if (isTanCong == true && isPhongThu == false && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
					{
						isRun = true;
						// The attack-phase approach uses isPressA here, the mirror of isPressD
						// above.
						isPressA = true;
						isStart = true;
						isDiToi = true;
						isRandomTime = true;

					}
					if (isTanCong == false && isPhongThu == true && onceTimeDistance1216 == true)
					{
						if (isValueRandom1 == true)
						{
							isValueRandom1 = false;
							valueRandom = Random.Range(0, 2);
						}

						if (valueRandom == 0)
						{
							if (onceTime == true && isJumpAI == false && isNhayLuiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
							{
								isPressDW = true;
								isStart = true;
								isJumpAI = true;

								onceTime = false;
								onceTimeDistance1216 = false;
								isTanCong = true;
								isPhongThu = false;
							}
						}
						else
						{
							if (onceTime == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
							{
								isRun = true;
								// Defend choice 1 runs with isPressD here, the mirror of isPressA
								// above.
								isPressD = true;
								isPressA = false;

								isStart = true;
								onceTime = false;
								isNhayLuiAI = true;
								onceTimeDistance1216 = false;
								isTanCong = true;
								isPhongThu = false;
							}
						}
					}
				}
				else
				{
					distance1216 = false;
					onceTimeDistance1216 = true;
					isValueRandom1 = true;
				}

				if (distance63 == true)
				{
					// Positive mirror of the -9.5 to -5 jump band.
					if ((distance > 5) && (distance < 9.5f))
					{
						distance65 = true;

						if (isTanCong == true && isPhongThu == false && isReloadNhayToi == true && onceTime == true && isJumpAI == false && isNhayToiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isPressAW = true;
							isStart = true;
							isJumpAI = true;

							onceTime = false;
						}
						if (isTanCong == false && isPhongThu == true && isReloadNhayLui == true && onceTime == true && isJumpAI == false && isNhayLuiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isPressDW = true;
							isStart = true;
							isJumpAI = true;

							onceTime = false;
						}
					}
					else { distance65 = false; }
				}


				if ((distance > 3f) && (distance < 6.5f))
				{
					// Positive mirror of the pause band, 3 to 6.5.
					distance553 = true;
					if (distance65 == true && distance553 == true && distance521 == false && boolDistance == true && isIdleAction == true)
					{
						boolDistance = false;
						if (boolTemp == true)
						{
							boolTemp = false;
							tempInt = 0;
						}
						if (tempInt == 0)
						{
							isIdle = true;
						}
					}
				}
				else
				{
					distance553 = false;
					boolTemp = true;
					boolDistance = true;
					distance63 = true;
				}

				if (distance63 == true)
				{
					if ((distance > 2.1f) && (distance < 5f))
					{
						// Here the defend walk uses isPressD and the attack walk uses isPressA.
						distance521 = true;
						if (isTanCong == false && isPhongThu == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isRun = false;
							isPressD = true;
							isStart = true;
							isDiLui = true;
							isRandomTime = true;
						}
						if (isTanCong == true && isPhongThu == false && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isRun = false;
							isPressA = true;
							isStart = true;
							isDiToi = true;
							isRandomTime = true;
						}
					}
					else
					{
						distance521 = false;
					}
				}

				if ((distance > 0.6f) && (distance < 2.5f))
				{
					// Positive mirror of the close-band isRunning timer, 0.6 to 2.5.
					timeNhayLui = timeNhayLui + Time.deltaTime;
					if ((timeNhayLui > 0.2f) && (isRunning == true))
					{
						timeRunning = timeRunning + Time.deltaTime;
						if (timeRunning > 0.2f)
						{
							isRunning = false;
							timeRunning = 0;
						}
					}
				}
				else
				{
					timeNhayLui = 0;
					isValueRandom2 = true;
				}
			}

			//DiToi
			if (isDiToi == true)
			{
				timeDiToi = timeDiToi + Time.deltaTime;
				if (isRandomTime == true)
				{
					isRandomTime = false;
					timeRandom = (float)Random.Range(0.7f, 1);
				}
				if (timeDiToi >= timeRandom)
				{
					isRun = false;
					isDiToi = false;
					timeDiToi = 0;
					isPressA = false;
					isRunning = false;
				}
				else
				{
					isRunning = true;
					// Within 2.1 units the approach stops and the combo starts, mirroring the -2.1
					// check above.
					if (distance < 2.1f)
					{
						isRun = false;
						isDiToi = false;
						timeDiToi = 0;
						isPressA = false;
						modeTanCong = true;
					}
				}
			}

			//Quy trinh nhay
			if (isJumpAI == true)
			{
				isReloadNhayLui = false;
				isReloadNhayToi = false;
				timeJumpAI = timeJumpAI + Time.deltaTime;
				if (timeJumpAI > 0.9f)
				{
					timeJumpAI = 0;
					isJumpAI = false;
				}

			}
			if (isReloadNhayLui == false)
			{
				timeReloadNhayLui = timeReloadNhayLui + Time.deltaTime;
				if (timeReloadNhayLui > 3.0f)
				{
					timeReloadNhayLui = 0;
					isReloadNhayLui = true;
				}
			}
			if (isReloadNhayToi == false)
			{
				timeReloadNhayToi = timeReloadNhayToi + Time.deltaTime;
				if (timeReloadNhayToi > 3.0f)
				{
					timeReloadNhayToi = 0;
					isReloadNhayToi = true;
				}
			}
			if (isReloadChayLui == false)
			{
				timeReloadChayLui = timeReloadChayLui + Time.deltaTime;
				if (timeReloadChayLui > 3.0f)
				{
					timeReloadChayLui = 0;
					isReloadChayLui = true;
					isStart = false;
					isPressE = false;
				}
			}

			//Idle
			if (isIdle == true)
			{
				distance63 = false;
				timeIdle = timeIdle + Time.deltaTime;
				// The pause lasts 1 s here, ten times as long as in the other branch.
				if (timeIdle > 1f)
				{
					timeIdle = 0;
					distance63 = true;
					isIdle = false;
				}
			}

			//DiLui
			if (isDiLui == true)
			{
				timeDiLui = timeDiLui + Time.deltaTime;
				if (isRandomTime == true)
				{
					isRandomTime = false;
					timeRandom = (float)Random.Range(0.4f, 0.55f);
				}
				if (timeDiLui > timeRandom)
				{
					isDiLui = false;
					timeDiLui = 0;
					isPressD = false;
				}
				else
				{
					if (distance < 2.1f)
					{
						isRun = false;
						isDiLui = false;
						timeDiLui = 0;
						isPressD = false;
						modeTanCong = true;
					}
				}
			}

			//Chay lui
			if ((isRunning == false) && (distance > 0.6f) && (distance < 2.1f))
			{
				if (isValueRandom2 == true)
				{
					isValueRandom2 = false;
					valueRandom = 0;
				}


				if ((isReloadChayLui == true) && (valueRandom == 0) && (onceTime == true) && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
				{
					// Run-back uses isPressD here; through the DA remap it reaches the same
					// scriptPlayer key as isPressA does in the flipX branch.
					isRun = true;
					isPressA = false;
					isPressD = true;

					isStart = true;
					onceTime = false;
					isNhayLuiAI = true;
					isReloadChayLui = false;
				}
			}

			//Nhay lui
			if (isNhayLuiAI == true)
			{
				timeNhayLuiAI = timeNhayLuiAI + Time.deltaTime;
				if (timeNhayLuiAI > 0.45f)
				{
					timeNhayLuiAI = 0;
					isNhayLuiAI = false;
				}
			}

		}


		//Action
		#region J
		if (isPressH == true && isStart == true)
		{
			// A request together with isStart clears both and starts a hold. During the hold, the
			// matching scriptPlayer flag is written true every frame, and when the timer passes
			// its limit the hold ends.
			isPressH = false;
			isStart = false;
			isReloadPressH = false;
		}
		if (isReloadPressH == false)
		{
			scriptPlayer.isPressH = true;
			timeReloadPressH = timeReloadPressH + Time.deltaTime;
			if (timeReloadPressH > 0.2f)
			{
				timeReloadPressH = 0;
				isReloadPressH = true;
				// Each finished H press advances the combo by one; the guard keeps the count at 0
				// when no combo is running.
				if (countCombo > 0)
				{
					countCombo--;
				}
			}
		}

		if (isPressWH == true && isStart == true)
		{
			isPressWH = false;
			isStart = false;
			isReloadPressWH = false;
		}
		if (isReloadPressWH == false)
		{
			scriptPlayer.isPressWH = true;
			timeReloadPressWH = timeReloadPressWH + Time.deltaTime;
			// The WH hold lasts only 0.05 s. Finishing it advances the combo past its w entry and
			// re-arms onceTimeW.
			if (timeReloadPressWH > 0.05f)
			{
				timeReloadPressWH = 0;
				isReloadPressWH = true;
				if (countCombo > 0)
				{
					countCombo--;
				}
				onceTimeW = true;
			}
		}

		if (isPressWJ == true && isStart == true)
		{
			isPressWJ = false;
			isStart = false;
			isReloadPressWJ = false;
		}
		if (isReloadPressWJ == false)
		{
			// WJ, WK and WL follow the WH pattern with a 0.2 s hold, and also advance the combo
			// and re-arm onceTimeW.
			scriptPlayer.isPressWJ = true;
			timeReloadPressWJ = timeReloadPressWJ + Time.deltaTime;
			if (timeReloadPressWJ > 0.2f)
			{
				timeReloadPressWJ = 0;
				isReloadPressWJ = true;
				if (countCombo > 0)
				{
					countCombo--;
				}
				onceTimeW = true;
			}
		}

		if (isPressWK == true && isStart == true)
		{
			isPressWK = false;
			isStart = false;
			isReloadPressWK = false;
		}
		if (isReloadPressWK == false)
		{
			scriptPlayer.isPressWK = true;
			timeReloadPressWK = timeReloadPressWK + Time.deltaTime;
			if (timeReloadPressWK > 0.2f)
			{
				timeReloadPressWK = 0;
				isReloadPressWK = true;
				if (countCombo > 0)
				{
					countCombo--;
				}
				onceTimeW = true;
			}
		}

		if (isPressWL == true && isStart == true)
		{
			isPressWL = false;
			isStart = false;
			isReloadPressWL = false;
		}
		if (isReloadPressWL == false)
		{
			scriptPlayer.isPressWL = true;
			timeReloadPressWL = timeReloadPressWL + Time.deltaTime;
			if (timeReloadPressWL > 0.2f)
			{
				timeReloadPressWL = 0;
				isReloadPressWL = true;
				if (countCombo > 0)
				{
					countCombo--;
				}
				onceTimeW = true;
			}
		}

		if (isPressDWH == true && isStart == true)
		{
			isPressDWH = false;
			isStart = false;
			isReloadPressDWH = false;

		}
		if (isReloadPressDWH == false)
		{
			// The aerial DW and AW presses leave countCombo unchanged; the H variants hold for
			// 0.05 s and the others for 0.2 s.
			scriptPlayer.isPressDWH = true;
			timeReloadPressDWH = timeReloadPressDWH + Time.deltaTime;
			if (timeReloadPressDWH > 0.05f)
			{
				timeReloadPressDWH = 0;
				isReloadPressDWH = true;
			}
		}

		if (isPressDWJ == true && isStart == true)
		{
			isPressDWJ = false;
			isStart = false;
			isReloadPressDWJ = false;

		}
		if (isReloadPressDWJ == false)
		{
			scriptPlayer.isPressDWJ = true;
			timeReloadPressDWJ = timeReloadPressDWJ + Time.deltaTime;
			if (timeReloadPressDWJ > 0.2f)
			{
				timeReloadPressDWJ = 0;
				isReloadPressDWJ = true;
			}
		}

		if (isPressDWK == true && isStart == true)
		{
			isPressDWK = false;
			isStart = false;
			isReloadPressDWK = false;

		}
		if (isReloadPressDWK == false)
		{
			scriptPlayer.isPressDWK = true;
			timeReloadPressDWK = timeReloadPressDWK + Time.deltaTime;
			if (timeReloadPressDWK > 0.2f)
			{
				timeReloadPressDWK = 0;
				isReloadPressDWK = true;
			}
		}

		if (isPressDWL == true && isStart == true)
		{
			isPressDWL = false;
			isStart = false;
			isReloadPressDWL = false;
		}
		if (isReloadPressDWL == false)
		{
			scriptPlayer.isPressDWL = true;
			timeReloadPressDWL = timeReloadPressDWL + Time.deltaTime;
			if (timeReloadPressDWL > 0.2f)
			{
				timeReloadPressDWL = 0;
				isReloadPressDWL = true;
			}
		}

		if (isPressAWH == true && isStart == true)
		{
			isPressAWH = false;
			isStart = false;
			isReloadPressAWH = false;

		}
		if (isReloadPressAWH == false)
		{
			scriptPlayer.isPressAWH = true;
			timeReloadPressAWH = timeReloadPressAWH + Time.deltaTime;
			if (timeReloadPressAWH > 0.05f)
			{
				timeReloadPressAWH = 0;
				isReloadPressAWH = true;
			}
		}

		if (isPressAWJ == true && isStart == true)
		{
			isPressAWJ = false;
			isStart = false;
			isReloadPressAWJ = false;

		}
		if (isReloadPressAWJ == false)
		{
			scriptPlayer.isPressAWJ = true;
			timeReloadPressAWJ = timeReloadPressAWJ + Time.deltaTime;
			if (timeReloadPressAWJ > 0.2f)
			{
				timeReloadPressAWJ = 0;
				isReloadPressAWJ = true;
			}
		}

		if (isPressAWK == true && isStart == true)
		{
			isPressAWK = false;
			isStart = false;
			isReloadPressAWK = false;

		}
		if (isReloadPressAWK == false)
		{
			scriptPlayer.isPressAWK = true;
			timeReloadPressAWK = timeReloadPressAWK + Time.deltaTime;
			if (timeReloadPressAWK > 0.2f)
			{
				timeReloadPressAWK = 0;
				isReloadPressAWK = true;
			}
		}

		if (isPressAWL == true && isStart == true)
		{
			isPressAWL = false;
			isStart = false;
			isReloadPressAWL = false;
		}
		if (isReloadPressAWL == false)
		{
			scriptPlayer.isPressAWL = true;
			timeReloadPressAWL = timeReloadPressAWL + Time.deltaTime;
			if (timeReloadPressAWL > 0.2f)
			{
				timeReloadPressAWL = 0;
				isReloadPressAWL = true;
			}
		}


		if (isPressSH == true && isStart == true)
		{
			// S-prefixed presses leave isStart set, so the DA region can also send isPressS. The
			// hold then clears isPressS and isStart after 0.2 s and advances the combo.
			isPressS = true;
			isReloadPressSH = false;
			isPressSH = false;
		}
		if (isReloadPressSH == false)
		{
			scriptPlayer.isPressSH = true;
			timeReloadPressSH = timeReloadPressSH + Time.deltaTime;
			if (timeReloadPressSH > 0.2f)
			{
				timeReloadPressSH = 0;
				isReloadPressSH = true;
				isPressS = false;
				isStart = false;
				if (countCombo > 0)
				{
					countCombo--;
				}
			}
		}

		if (isPressJ == true && isStart == true)
		{
			isPressJ = false;
			isStart = false;
			isReloadPressJ = false;
		}
		if (isReloadPressJ == false)
		{
			// J, K and L repeat the H pattern with the same 0.2 s hold and combo step.
			scriptPlayer.isPressJ = true;
			timeReloadPressJ = timeReloadPressJ + Time.deltaTime;
			if (timeReloadPressJ > 0.2f)
			{
				timeReloadPressJ = 0;
				isReloadPressJ = true;
				if (countCombo > 0)
				{
					countCombo--;
				}
			}
		}

		if (isPressSJ == true && isStart == true)
		{
			isPressS = true;
			isReloadPressSJ = false;
			isPressSJ = false;
		}
		if (isReloadPressSJ == false)
		{
			scriptPlayer.isPressSJ = true;
			timeReloadPressSJ = timeReloadPressSJ + Time.deltaTime;
			if (timeReloadPressSJ > 0.2f)
			{
				timeReloadPressSJ = 0;
				isReloadPressSJ = true;
				isPressS = false;
				isStart = false;
				if (countCombo > 0)
				{
					countCombo--;
				}
			}
		}

		if (isPressK == true && isStart == true)
		{
			isPressK = false;
			isStart = false;
			isReloadPressK = false;
		}
		if (isReloadPressK == false)
		{
			scriptPlayer.isPressK = true;
			timeReloadPressK = timeReloadPressK + Time.deltaTime;
			if (timeReloadPressK > 0.2f)
			{
				timeReloadPressK = 0;
				isReloadPressK = true;
				if (countCombo > 0)
				{
					countCombo--;
				}
			}
		}

		if (isPressSK == true && isStart == true)
		{
			isPressS = true;
			isReloadPressSK = false;
			isPressSK = false;
		}
		if (isReloadPressSK == false)
		{
			scriptPlayer.isPressSK = true;
			timeReloadPressSK = timeReloadPressSK + Time.deltaTime;
			if (timeReloadPressSK > 0.2f)
			{
				timeReloadPressSK = 0;
				isReloadPressSK = true;
				isPressS = false;
				isStart = false;
				if (countCombo > 0)
				{
					countCombo--;
				}
			}
		}

		if (isPressL == true && isStart == true)
		{
			isPressL = false;
			isStart = false;
			isReloadPressL = false;
		}
		if (isReloadPressL == false)
		{
			scriptPlayer.isPressL = true;
			timeReloadPressL = timeReloadPressL + Time.deltaTime;
			if (timeReloadPressL > 0.2f)
			{
				timeReloadPressL = 0;
				isReloadPressL = true;
				if (countCombo > 0)
				{
					countCombo--;
				}
			}
		}

		if (isPressSL == true && isStart == true)
		{
			isPressS = true;
			isReloadPressSL = false;
			isPressSL = false;
		}
		if (isReloadPressSL == false)
		{
			scriptPlayer.isPressSL = true;
			timeReloadPressSL = timeReloadPressSL + Time.deltaTime;
			if (timeReloadPressSL > 0.2f)
			{
				timeReloadPressSL = 0;
				isReloadPressSL = true;
				isPressS = false;
				isStart = false;
				if (countCombo > 0)
				{
					countCombo--;
				}
			}
		}
		#endregion

		#region W
		if (isPressAW == true && isStart == true && isIdleAction == true)
		{
			// A jump request is forwarded only from Idle, and it leaves isStart set.
			scriptPlayer.isPressAW = true;
			isPressAW = false;
		}
		if (isPressW == true && isStart == true && isIdleAction == true)
		{
			scriptPlayer.isPressW = true;
			isPressW = false;
		}
		if (isPressDW == true && isStart == true && isIdleAction == true)
		{
			scriptPlayer.isPressDW = true;
			isPressDW = false;
		}
		#endregion

		#region DA
		// isPressD is facing-relative. With flipX false it becomes the scriptPlayer D press,
		// otherwise the A press, and isRun chooses the value 2 over 1. As a result both branches
		// send DiToi as the scriptPlayer A press and DiLui as the D press.
		if (isPressD == true && isStart == true)
		{
			isStart = false;
			if (sr.flipX == false)
			{
				if (isRun == true)
				{
					scriptPlayer.pressD = 2;
				}
				else
				{
					scriptPlayer.pressD = 1;
				}
				scriptPlayer.isPressD = true;
			}
			else
			{
				if (isRun == true)
				{
					scriptPlayer.pressA = 2;
				}
				else
				{
					scriptPlayer.pressA = 1;
				}
				scriptPlayer.isPressA = true;
			}
		}
		// The key is released only when the request is off and no token is pending. The release
		// goes to the key this request maps to under the current flipX.
		if (isPressD == false && isStart == false)
		{
			if (sr.flipX == false)
			{
				scriptPlayer.isPressD = false;
			}
			else
			{
				scriptPlayer.isPressA = false;
			}
		}
		// Mirror of the D handling, with the A and D keys swapped.
		if (isPressA == true && isStart == true)
		{
			isStart = false;
			if (sr.flipX == false)
			{
				if (isRun == true)
				{
					scriptPlayer.pressA = 2;
				}
				else
				{
					scriptPlayer.pressA = 1;
				}
				scriptPlayer.isPressA = true;
			}
			else
			{
				if (isRun == true)
				{
					scriptPlayer.pressD = 2;
				}
				else
				{
					scriptPlayer.pressD = 1;
				}

				scriptPlayer.isPressD = true;
			}
		}
		if (isPressA == false && isStart == false)
		{
			if (sr.flipX == false)
			{
				scriptPlayer.isPressA = false;
			}
			else
			{
				scriptPlayer.isPressD = false;
			}
		}
		// The S press is sent by the s-prefixed holds and released once they clear isPressS and
		// isStart.
		if (isPressS == true && isStart == true)
		{
			isStart = false;
			scriptPlayer.isPressS = true;
		}
		if (isPressS == false && isStart == false)
		{
			scriptPlayer.isPressS = false;
		}
		// E is released after the run-back reload clears isPressE and isStart.
		if (isPressE == true && isStart == true)
		{
			isStart = false;
			scriptPlayer.isPressE = true;
		}
		if (isPressE == false && isStart == false)
		{
			scriptPlayer.isPressE = false;
		}
		#endregion

		#region Skill
		// A skill request is consumed only when the AI is idle and free of walks and jumps. The
		// scriptPlayer.isSkill1 write happens once, on the first hold frame, and the next use
		// waits 10 s.
		if (isSkill1 == true && isStart == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
		{
			isSkill1 = false;
			isStart = false;
			isReloadSkill1 = false;
		}
		if (isReloadSkill1 == false)
		{
			if (onceTimeSkill1 == true)
			{
				onceTimeSkill1 = false;
				scriptPlayer.isSkill1 = true;
			}
			timeReloadSkill1 = timeReloadSkill1 + Time.deltaTime;
			if (timeReloadSkill1 > 10f)
			{
				timeReloadSkill1 = 0;
				isReloadSkill1 = true;
				onceTimeSkill1 = true;
			}
		}
		// Skill 5 follows the same pattern with an 8 s reload.
		if (isSkill5 == true && isStart == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
		{
			isSkill5 = false;
			isStart = false;
			isReloadSkill5 = false;
		}
		if (isReloadSkill5 == false)
		{
			if (onceTimeSkill5 == true)
			{
				onceTimeSkill5 = false;
				scriptPlayer.isSkill5 = true;
			}
			timeReloadSkill5 = timeReloadSkill5 + Time.deltaTime;
			if (timeReloadSkill5 > 8f)
			{
				timeReloadSkill5 = 0;
				isReloadSkill5 = true;
				onceTimeSkill5 = true;
			}
		}
		#endregion

	}
}
