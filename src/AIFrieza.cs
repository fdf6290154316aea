/*
 * Drives a computer-controlled fighter by writing press flags into a PlayerFriezaAI component.
 * Each Update reads the animator state and the horizontal gap to the opponent, then runs one of
 * two mirrored decision branches picked by the sprite's flipX. These branches alternate a
 * 10-second attack phase with a 3-second defence phase and choose walks, runs, jumps, skills or a
 * randomly built combo list. Decisions only raise intent flags on this object plus the shared
 * isStart token. The input section at the end of Update turns each intent into a timed press on
 * scriptPlayer and advances the combo when a combo press ends.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Most state is public fields grouped as an intent flag, a ready flag and a timer. A ready flag
/// set to false means a press or cooldown is running; its timer counts up by Time.deltaTime until a
/// fixed limit, then goes back to zero. isStart works as one shared token: a decision step sets it
/// together with an intent, and the first input block in source order that sees both consumes it.
/// An intent raised on a frame where an earlier block took the token stays pending until isStart is
/// set again.
/// </summary>
public class AIFrieza : AbstractAI {
	/// <summary>
	/// When true, Update returns right after refreshing playerGO. Every timer and flag is then
	/// frozen, including press flags already written to scriptPlayer.
	/// </summary>
	public bool isStopUpdate = false;

	/// <summary>
	/// Overwritten every frame from the EnemyFrieza component on the same object, so a value
	/// assigned in the Inspector does not last.
	/// </summary>
	public GameObject playerGO;

	/// <summary>
	/// Own x minus opponent x, refreshed each frame. The flipX branch tests negative ranges and the
	/// other branch positive ones; for example, own x 3 and opponent x 10 gives -7.
	/// </summary>
	public float distance;
	/// <summary>
	/// Offset from this object's x to chan1 or chan2. Only the one used by the current flipX branch
	/// is refreshed; the other keeps its last value.
	/// </summary>
	public float distanceChan1;
	public float distanceChan2;

	public PlayerFriezaAI scriptPlayer;
	public SpriteRenderer sr;

	/// <summary>
	/// Reference objects whose x positions feed distanceChan1 and distanceChan2 and, through them,
	/// the mode1 test.
	/// </summary>
	public GameObject chan1;
	public GameObject chan2;

	/// <summary>
	/// True only on frames where animator layer 0 is in the Idle state. Nearly every new move waits
	/// for it, so the AI starts moves from Idle.
	/// </summary>
	public bool isIdleAction = false;

	/// <summary>
	/// Right after the chan test, exactly one of these is true. Both are cleared while modeTanCong
	/// runs, so neither distance block fires during a combo.
	/// </summary>
	public bool mode1 = false;
	public bool mode2 = false;

	/// <summary>
	/// Set when a walk toward the opponent ends within 2.1 units. While it is set, the current
	/// combo entry is replayed; it clears itself once countCombo reaches zero.
	/// </summary>
	public bool modeTanCong = false;

	/// <summary>
	/// Set when the AI is close, idle and grounded and enemy mana is at least 25. It is cleared by
	/// the out-of-range or low-mana test, by the jump and DoDon animation states, and by the aerial
	/// attack step.
	/// </summary>
	public bool modeSkill = false;
	/// <summary>
	/// Counts up on every frame of the skill window. The skill check fires once this exceeds 0.05 s
	/// on a frame where the AI is free and idle, then restarts from zero.
	/// </summary>
	public float timeModeSkill;
	public bool turnOnModeSkill = true;

	/// <summary>
	/// Generated move codes such as h, sh, j or wh. The generator only adds to this list and never
	/// creates it, so the list must exist before the first Update.
	/// </summary>
	public List<string> combo;
	/// <summary>
	/// Number of entries still to play. It drops by one as each combo press finishes, and the
	/// current entry index is dem - countCombo.
	/// </summary>
	public int countCombo;
	/// <summary>
	/// These flags let a skill press reach scriptPlayer only on the first frame of its cooldown.
	/// They are re-armed when the cooldown ends.
	/// </summary>
	public bool onceTimeSkill1 = true;
	public bool onceTimeSkill3 = true;
	public bool onceTimeSkill4 = true;
	public bool onceTimeSkill5 = true;
	/// <summary>
	/// Building a new combo needs this flag and countCombo == 0. It is cleared after a build and
	/// set again when a finished combo is cleared, giving one build per combo.
	/// </summary>
	public bool createCombo = true;
	/// <summary>
	/// Length of the combo when it was built. Together with countCombo it gives the index: 17
	/// entries with countCombo 15 points at entry 2.
	/// </summary>
	public int dem = 0;
	/// <summary>
	/// Number of generator passes: 15, 16 or 17, because Random.Range excludes its integer upper
	/// bound.
	/// </summary>
	private int comboRange;
	/// <summary>
	/// Allows one W press for a wh combo entry. It is re-armed when scriptPlayer reports a jump
	/// while grounded, after 0.5 s in Idle, or when a W-combination press ends.
	/// </summary>
	public bool onceTimeW = true;
	public float timeOnceTimeW;
	/// <summary>
	/// Set when a walk starts, so that walk's block draws its duration once: 0.7 to 1.0 s forward,
	/// 0.4 to 0.55 s back.
	/// </summary>
	public bool isRandomTime;
	public float timeRandom;
	/// <summary>
	/// Which w entry started the jump: 0 for wh up to 3 for wl. The aerial step reads it back as
	/// valueRandom when scriptPlayer.isJumpTaiCho is set.
	/// </summary>
	private int typeAttackW = 0;
	/// <summary>
	/// A w entry must spend more than 0.2 s of Idle frames as the current entry before W is
	/// pressed. The timer resets at that point even if onceTimeW blocks the press.
	/// </summary>
	public float timeAttackW;

	/// <summary>
	/// Maps keys 0 to 11 to combo codes. Keys 2, 5, 8 and 11 all hold wh, and the generator treats
	/// those keys specially.
	/// </summary>
	private Dictionary<int,string> dict;

	/// <summary>
	/// Limits the AI to one aerial attack per jump. It is cleared when the attack fires and
	/// re-armed, with isValueRandom3, once scriptPlayer.speedUp falls below -0.9.
	/// </summary>
	private bool onceTimeAttackJump = true;
	/// <summary>
	/// Shared by the far-band retreat choice, the aerial step and the close-band run back. A value
	/// left by one step can hold up another; for example, the close-band run back needs it to be 0.
	/// </summary>
	public int valueRandom = 0;
	/// <summary>
	/// Skill selector, set to 10 each time the skill window opens. 10 lies inside the skill-1 band
	/// [0,15) and outside the skill-5 band [65,100).
	/// </summary>
	public int valueRandom4 = 0;
	/// <summary>
	/// One-shot latches: while one is true, its step may overwrite its random value, and each is
	/// cleared on use. They are re-armed as follows: 1 when the far band is left, 2 when the close
	/// band is left, 3 when falling, 4 when the skill window closes.
	/// </summary>
	public bool isValueRandom1 = true;
	public bool isValueRandom2 = true;
	public bool isValueRandom3 = true;
	public bool isValueRandom4 = true;

	/// <summary>
	/// Record which distance band the opponent was in at the last check. distance65 and distance521
	/// are only updated while distance63 is true, and distance63 also gates those bands' moves.
	/// </summary>
	public bool distance65 = false;
	public bool distance553 = false;
	public bool distance63 = false;
	public bool distance521 = false;	
	public bool distance1216 = false;
	
	/// <summary>
	/// Work together with boolTemp and boolDistance to trigger the isIdle pause in the -6.5 to -3
	/// band. boolDistance allows one pause per stay in that band, and leaving the band re-arms both
	/// bool flags.
	/// </summary>
	public int tempInt = 0;

	/// <summary>
	/// Allows one defensive retreat per stay in the far band. It is re-armed when distance leaves
	/// that band.
	/// </summary>
	public bool onceTimeDistance1216 = true;
	public bool boolTemp = true;	
	public bool boolDistance = true;

	public float timeNgat;

	public float timeNgat1;

	/// <summary>
	/// Set on each frame of a forward walk; while it is set, the close-band run back is held off.
	/// It is cleared when the walk times out, or 0.2 s after the AI has spent 0.2 s in the close
	/// band.
	/// </summary>
	public bool isRunning;
	public float timeRunning;
	public float timeNhayLui;

		
	/// <summary>
	/// Selects the strength written to scriptPlayer.pressA or pressD: 2 when set, otherwise 1.
	/// </summary>
	public bool isRun = false;
	
	public bool isStart = false;
	
	/// <summary>
	/// Intents for the input section. isPressA and isPressD are relative to flipX, because the
	/// input section swaps them onto scriptPlayer while flipX is set.
	/// </summary>
	public bool isPressA = false;
	public bool isPressD = false;
	public bool isPressW = false;
	public bool isPressS = false;
	public bool isPressE = false;
	public bool isPressAW = false;
	public bool isPressDW = false;
	
	public bool isPressH = false;
	public bool isPressJ = false;
	public bool isPressK = false;
	public bool isPressL = false;
	
	/// <summary>
	/// Set by the skill-window check and consumed by the skill blocks at the end of Update. Those
	/// blocks then run cooldowns of 10 s for skill 1 and 8 s for skill 5.
	/// </summary>
	public bool isSkill1 = false;
	public bool isReloadSkill1 = true;
	public float timeReloadSkill1;
	
	public bool isSkill5 = false;
	public bool isReloadSkill5 = true;
	public float timeReloadSkill5;
	
	/// <summary>
	/// S combinations hold S for their whole 0.2 s press. Their start leaves isStart set so the S
	/// block can press S, and the end of the press releases S.
	/// </summary>
	public bool isPressSH = false;
	public bool isReloadPressSH = true;
	public float timeReloadPressSH;
	
	public bool isPressSJ = false;
	public bool isReloadPressSJ = true;
	public float timeReloadPressSJ;
	
	public bool isPressSK = false;
	public bool isReloadPressSK = true;
	public float timeReloadPressSK;
	
	public bool isPressSL = false;
	public bool isReloadPressSL = true;
	public float timeReloadPressSL;
	
	/// <summary>
	/// WH, DWH and AWH presses last 0.05 s; the other combinations last 0.2 s. DW and AW presses do
	/// not advance the combo.
	/// </summary>
	public bool isPressWH = false;
	public bool isReloadPressWH = true;
	public float timeReloadPressWH;
	
	public bool isPressWJ = false;
	public bool isReloadPressWJ = true;
	public float timeReloadPressWJ;
	
	public bool isPressWK = false;
	public bool isReloadPressWK = true;
	public float timeReloadPressWK;
	
	public bool isPressWL = false;
	public bool isReloadPressWL = true;
	public float timeReloadPressWL;
	
	public bool isPressDWH = false;
	public bool isReloadPressDWH = true;
	public float timeReloadPressDWH;
	
	public bool isPressAWH = false;
	public bool isReloadPressAWH = true;
	public float timeReloadPressAWH;
	
	public bool isPressDWJ = false;
	public bool isReloadPressDWJ = true;
	public float timeReloadPressDWJ;
	
	public bool isPressAWJ = false;
	public bool isReloadPressAWJ = true;
	public float timeReloadPressAWJ;
	
	public bool isPressDWK = false;
	public bool isReloadPressDWK = true;
	public float timeReloadPressDWK;
	
	public bool isPressAWK = false;
	public bool isReloadPressAWK = true;
	public float timeReloadPressAWK;
	
	public bool isPressDWL = false;
	public bool isReloadPressDWL = true;
	public float timeReloadPressDWL;
	
	public bool isPressAWL = false;
	public bool isReloadPressAWL = true;
	public float timeReloadPressAWL;
	
	/// <summary>
	/// The attack phase lasts 10 s and the defence phase 3 s. A far-band retreat ends defence early
	/// without resetting timePhongThu. For example, retreating after 1.2 s of defence leaves about
	/// 1.8 s for the next defence phase.
	/// </summary>
	public bool isTanCong = true;
	public float timeTanCong;
	
	public bool isPhongThu = false;
	public float timePhongThu;
	
	/// <summary>
	/// Short lockout after a jump or run back. While it is false, isPressA and isPressD are cleared
	/// each frame; after 0.1 s it is true again.
	/// </summary>
	public bool onceTime = true;
	public float timeOnceTime;
	
	/// <summary>
	/// Busy flag for 0.9 s after the AI asks for a jump. During that time both jump cooldowns are
	/// held false, and their 3 s count runs from the jump's first frame.
	/// </summary>
	public bool isJumpAI = false;
	public float timeJumpAI;
	
	/// <summary>
	/// 3 s cooldowns for the middle-band back jump and the forward jumps. The far-band back jump
	/// does not check these.
	/// </summary>
	public bool isReloadNhayLui = true;
	public float timeReloadNhayLui;
	
	/// <summary>
	/// Busy flag for 0.45 s after a run back starts.
	/// </summary>
	public bool isNhayLuiAI = false;
	public float timeNhayLuiAI;
	
	/// <summary>
	/// 3 s cooldown for the close-band run back. When it ends it also clears isStart and isPressE.
	/// </summary>
	public bool isReloadChayLui = true;
	public float timeReloadChayLui;
	
	public bool isReloadNhayToi = true;
	public float timeReloadNhayToi;
	
	public bool isNhayToiAI = false;
	public float timeNhayToiAI;
	
	/// <summary>
	/// Walk-in-progress flags. Their timers end the walk after a random duration or switch to combo
	/// mode when the opponent comes within 2.1 units.
	/// </summary>
	public bool isDiLui = false;
	public float timeDiLui;
	
	public bool isDiToi = false;
	public float timeDiToi;
	
	
	/// <summary>
	/// While this is set, distance63 is held false, which stops the middle-band moves. The pause
	/// lasts 0.1 s in the flipX branch and 1.0 s in the other branch.
	/// </summary>
	public bool isIdle = false;
	public float timeIdle;
	
	public bool isReloadPressH = true;
	public float timeReloadPressH;
	
	public bool isReloadPressJ = true;
	public float timeReloadPressJ;
	
	public bool isReloadPressK = true;
	public float timeReloadPressK;
	
	public bool isReloadPressL = true;
	public float timeReloadPressL;
	
	/// <summary>
	/// Lets the generator add only one wh entry per combo; it is reset after each build.
	/// </summary>
	private bool isAddJumpAttackOnceTime = true;
	/// <summary>
	/// Time spent in the DiLui or DiToi animation while distance63 is true.
	/// </summary>
	private float timeDiLuiAI = 0;
	
	private float timeDiToiAI = 0;
	/// <summary>
	/// Marks scriptPlayer as AI-driven, caches the SpriteRenderer whose flipX selects the decision
	/// branch, and fills dict for the combo generator before any Update runs.
	/// </summary>
	void Start()
	{
		scriptPlayer.isAI = true;
		sr = gameObject.GetComponent<SpriteRenderer>();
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

	/// <summary>
	/// Runs in a fixed order each frame: refresh playerGO, honour isStopUpdate, read animator
	/// states, run the flipX branch, then convert intents into scriptPlayer presses. A decision
	/// therefore reaches the fighter through the input section later in the same frame.
	/// </summary>
	void Update()
	{
		// Read before the isStopUpdate check, so playerGO stays current even while the AI is
		// stopped.
		playerGO = gameObject.GetComponent<EnemyFrieza>().playerGO;
		if(isStopUpdate)
		{
			return;
		}
		// Safety timeout for walks: past 0.5 s in DiLui, or 0.8 s in DiToi, with distance63 set,
		// the walk intents and distance63 are cleared. distance63 returns only when the -6.5 to -3
		// band is left or an isIdle pause ends.
		if(scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("DiLui"))
		{
			
			if(distance63)
			{
				timeDiLuiAI += Time.deltaTime;
			if(timeDiLuiAI > 0.5f)
			{
				distance63 = false;
				isPressD = false;
				isPressA = false;
			}
			}
			
		}
		else
		{
			timeDiLuiAI = 0;
		}
		if(scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("DiToi"))
		{
			
			
			if(distance63)
			{
				timeDiToiAI += Time.deltaTime;
			if(timeDiToiAI > 0.8f)
			{
				distance63 = false;
				isPressD = false;
				isPressA = false;
			}
			}
		}
		else
		{
			timeDiToiAI = 0;
		}
		
		if(scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
		{
			isIdleAction = true;
		}
		else
		{
			isIdleAction = false;
		}
		// Any jump or DoDon state closes the skill window, so skills are chosen only from the
		// ground.
		if( 	scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpTaiCho")||   
			scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpToi")||
			scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpLui")||
			scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("DoDon"))
		{
			modeSkill = false;
		}

		//------------------------------------------------
		//------------------- Chieu trai------------------
		if(sr.flipX)
		{
			
			// Negative when the opponent has the larger x. The whole flipX branch tests ranges on
			// this side.
			distance = gameObject.transform.position.x - playerGO.gameObject.transform.position.x;
			distanceChan2 = chan2.gameObject.transform.position.x - gameObject.transform.position.x;
			// Example: own x 0, chan2 x 2 and opponent x 1 give distanceChan2 = 2 and distance =
			// -1. Since |-1 - 2| = 3 is below 3.7, the result is mode1.
			if (Mathf.Abs(distanceChan2) < 2.8 && Mathf.Abs(distance-distanceChan2) < 3.7) {
				mode1 = true;
				mode2 = false;
			}
			else {
				mode2 = true;
				mode1 = false;
			}	
			//------------------------Tan Cong--------------------------
			if(isTanCong)
			{
				// Switching frame: after 10 s of attack, defence starts, and the defence block
				// below already counts that same frame.
				timeTanCong += Time.deltaTime;
				if(timeTanCong > 10)
				{
					timeTanCong = 0;
					isTanCong = false;
					isPhongThu = true;
					
				}
				else
				{
					isPhongThu = false;
				}
			}
			// After 3 s of defence the attack phase resumes, and its timer starts from the zero it
			// was given at the last switch.
			if(isPhongThu)
			{
				timePhongThu += Time.deltaTime;
				if(timePhongThu > 3)
				{
					timePhongThu = 0;
					isPhongThu = false;
					isTanCong = true;
				}
				else
				{
					isTanCong = false;
				}
			}
			//*** Kiem tra lan cuoi AI thuc hien co ket thuc hay chua ****
			if(!onceTime)
			{
				// Clearing A and D each frame means a walk or run started together with onceTime =
				// false gets only its starting frame of key press, unless isStart is set again.
				isPressA = false;
				isPressD = false;
				timeOnceTime += Time.deltaTime;
				if(timeOnceTime > 0.1f)
				{
					onceTime = true;
					timeOnceTime = 0;
				}
			}
			//********* Worldskill ----- Kiem tra neu dang nhay len ma AI tan cong thi se dung skill tan cong tren khong
			if(scriptPlayer.speedUp < -0.1f && scriptPlayer.speedUp > -0.15f && !scriptPlayer.grouded)
			{
				// Works only while speedUp is between -0.15 and -0.1 and the fighter is airborne.
				// A back jump or forward jump draws valueRandom 0 to 3, and each of the four
				// values requests the same DWH or AWH press.
				if(scriptPlayer.isPressDW)
				{
					modeSkill = false;
					if(onceTimeAttackJump)
					{
						onceTimeAttackJump = false;
						if(isValueRandom3)
						{
							isValueRandom3 = false;
							valueRandom = Random.Range(0,4);
						}
						
						if(valueRandom==0)
						{
							isPressDWH = true;
							isStart = true;
						}
						if(valueRandom==1)
						{
							isPressDWH = true;
							isStart = true;
						}
						if(valueRandom==2)
						{
							isPressDWH = true;
							isStart = true;
						}
						if(valueRandom==3)
						{
							isPressDWH = true;
							isStart = true;
						}
						
					}
				}
				if(scriptPlayer.isPressAW)
				{
					modeSkill = false;
					if(onceTimeAttackJump)
					{
						onceTimeAttackJump = false;
						if(isValueRandom3)
						{
							isValueRandom3 = false;
							valueRandom = Random.Range(0,4);
						}
						
						if(valueRandom==0)
						{
							isPressAWH = true;
							isStart = true;
						}
						if(valueRandom==1)
						{
							isPressAWH = true;
							isStart = true;
						}
						if(valueRandom==2)
						{
							isPressAWH = true;
							isStart = true;
						}
						if(valueRandom==3)
						{
							isPressAWH = true;
							isStart = true;
						}
						
					}
				}
				// A jump without direction uses typeAttackW, the value left by the last w combo
				// entry, instead of a random draw. Every value from 0 to 3 requests WH.
				if(scriptPlayer.isJumpTaiCho)
				{
					modeSkill = false;
					if(onceTimeAttackJump)
					{
						onceTimeAttackJump = false;
						if(isValueRandom3)
						{
							isValueRandom3 = false;
							valueRandom = typeAttackW;
						}
						
						if(valueRandom==0)
						{
							isPressWH = true;
							isStart = true;
						}
						if(valueRandom==1)
						{
							isPressWH = true;
							isStart = true;
						}
						if(valueRandom==2)
						{
							isPressWH = true;
							isStart = true;
						}
						if(valueRandom==3)
						{
							isPressWH = true;
							isStart = true;
						}
						
					}
				}
			}
			// Falling faster re-arms the one-attack-per-jump latch and its random draw for the
			// next jump.
			if(scriptPlayer.speedUp < -0.9f)
			{
				onceTimeAttackJump = true;
				isValueRandom3 = true;
			}
			//-------------- Worldskill ------------
			if(distance > -8.5f && distance < 0 && scriptPlayer.enemy.manaEnemy >=25 && isIdleAction && scriptPlayer.grouded)
			{
				// Opens when distance is between -8.5 and 0, enemy mana is at least 25, and the
				// fighter is idle and grounded. Some states match neither test, such as distance
				// -5 with 30 mana while not idle; then modeSkill keeps its previous value.
				modeSkill = true;
			}
			else if( (distance > -8.5f && distance < 0 && scriptPlayer.enemy.manaEnemy < 25) || distance < -8.5f || !scriptPlayer.grouded)
			{
				// Closing the window re-arms valueRandom4 and drops any pending skill request.
				modeSkill = false;
				if(!modeSkill)
				{
					isValueRandom4 = true;
					isSkill1 = false;
					isSkill5 = false;
				}
			}
			if(modeSkill)
			{
				if(isValueRandom4)
				{
					isValueRandom4 = false;
					valueRandom4 = 10;
				}
				// This branch's check also requires !isRun. Because the timer counts in both
				// branches, after 0.3 s of movement the first free idle frame fires at once.
				if(!isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction && !isRun)
				{
					if(timeModeSkill > 0.05f)
					{
						timeModeSkill = 0;
						// Skill 1 also needs 200 enemy mana and a finished 10 s cooldown. Skill 5
						// below needs 35 mana and its own cooldown.
						if(isReloadSkill1 && scriptPlayer.enemy.manaEnemy >=200)
						{
							if(valueRandom4>=0 && valueRandom4 <15)
							{
								isSkill1 = true;
								isStart = true;
							}
							
						}
						if(isReloadSkill5 && scriptPlayer.enemy.manaEnemy >=35)
						{
							if(valueRandom4>=65 && valueRandom4 <100)
							{
								isSkill5 = true;
								isStart = true;
							}
						}
					}
					else
					{
						timeModeSkill += Time.deltaTime;
					}
				}
				else
				{
					timeModeSkill += Time.deltaTime;
				}			
				
			}
			
			
			//** Combo
			
			if(countCombo == 0 && createCombo)
			{
				// Builds a new combo once the last one is done. Example with temp starting at 1:
				// pass one adds sh; pass two meets key 2, adds wh, then adds j; pass three adds
				// sj; pass four steps over key 5 and adds l.
				comboRange = Random.Range(15,18);
				int temp = Random.Range(0,12);
				for(int a=0;a<comboRange;a++)
				{
					// Keys 2, 5 and 8 all hold wh. The first such key met adds wh, and every one
					// is stepped over, so the entry added below is never wh.
					if(temp==2 || temp==5 || temp==8)
					{
						if(isAddJumpAttackOnceTime)
						{
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime = false;
							temp++;
						}
						else
						{
							temp++;
						}
					}
					// Key 11 (also wh) follows the same rule but wraps temp back to 0.
					if(temp == 11)
					{
						if(isAddJumpAttackOnceTime)
						{
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime = false;
							temp = 0;
						}
						else
						{
							temp = 0;
						}
					}
					// Each pass adds one non-wh entry. A wh key is always met within three passes,
					// so each list has exactly one wh and comboRange + 1 entries, from 16 to 18.
					combo.Add(dict[temp]);
					temp++;
					if(temp == 12)
					{
						temp = 0;
					}
				}
				// dem keeps the built length so dem - countCombo moves forward as presses count
				// down. The wh latch is re-armed for the next build.
				countCombo = combo.Count;
				dem = countCombo;
				createCombo = false;
				isAddJumpAttackOnceTime = true;
			}
			
			if(scriptPlayer.isJumping && scriptPlayer.grouded)
			{
				onceTimeW = true;
			}
			// Re-arms W after 0.5 s in Idle when no landing or press end has already done it.
			if(!onceTimeW && isIdleAction)
			{
				timeOnceTimeW += Time.deltaTime;
				if(timeOnceTimeW > 0.5f)
				{
					timeOnceTimeW = 0;
					onceTimeW = true;
				}
			}
			// Example: dem 16 and countCombo 16 give entry 0; after one finished press, countCombo
			// is 15 and entry 1 is current.
			if(modeTanCong)
			{
				mode1 = false;
				mode2 = false;
				if(countCombo > 0)
				{
					// After the W press, if scriptPlayer reports isJumpTaiCho during the jump, the
					// aerial step sends WH. The end of that press advances the combo and re-arms
					// onceTimeW.
					if((combo[dem-countCombo] == "wh") && isIdleAction)
					{
						timeAttackW += Time.deltaTime;
						if(timeAttackW > 0.2f)
						{
							if(onceTimeW)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 0; 
							}
							timeAttackW = 0;
						}
					}
					if((combo[dem-countCombo] == "wj") && isIdleAction)
					{
						timeAttackW += Time.deltaTime;
						if(timeAttackW > 0.2f)
						{
							if(onceTimeW)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 1; 
							}
							timeAttackW = 0;
						}
					}
					if((combo[dem-countCombo] == "wk") && isIdleAction)
					{
						timeAttackW += Time.deltaTime;
						if(timeAttackW > 0.2f)
						{
							if(onceTimeW)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 2;
							}
							timeAttackW = 0;
						}
					}
					if((combo[dem-countCombo] == "wl") && isIdleAction)
					{
						timeAttackW += Time.deltaTime;
						if(timeAttackW > 0.2f)
						{
							if(onceTimeW)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 3;
							}
							timeAttackW = 0;
						}
					}
					// Non-w entries raise their intent and isStart again on every frame they are
					// current. The press already running absorbs the repeats, and the entry
					// advances only when that press ends and lowers countCombo.
					if(combo[dem-countCombo] == "h")
					{
						isPressH = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "sh")
					{
						isPressSH = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "j")
					{
						isPressJ = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "sj")
					{
						isPressSJ = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "k")
					{
						isPressK = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "sk")
					{
						isPressSK = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "l")
					{
						isPressL = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "sl")
					{
						isPressSL = true;
						isStart = true;
					}
				}
				else
				{
					// With countCombo at 0, clearing the list and setting createCombo lets the
					// generator build a new combo on the next frame.
					modeTanCong = false;
					combo.Clear();
					createCombo = true;
				}
				
			}
			// mode1 holds when this object is near chan2 and the opponent is near both. The AI
			// then jumps forward whenever the forward-jump cooldown and the onceTime lockout
			// allow, in either phase.
			if(mode1 && !mode2 && !modeTanCong)
			{
				if(isReloadNhayToi && !isNhayLuiAI && onceTime  && !isJumpAI && !isNhayToiAI && !isDiLui && !isDiToi && isIdleAction)
				{
					
					isPressAW = true;
					isStart = true;
					isJumpAI = true;
					onceTime = false;
				}

			}
			
			if(mode2 && !mode1 && !modeTanCong)
			{
				// Far band -17 to -8. In attack the AI runs forward, with isRun giving strength 2.
				// In defence it retreats once per stay, choosing a back jump or a run back by a
				// 0-or-1 draw.
				if(distance > -17 && distance < -8)
				{
					distance1216 = true;
					if(isTanCong && !isPhongThu && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
					{
						isRun = true;
						isPressD = true;
						isStart = true;
						
						isDiToi = true;
						isRandomTime = true;
						

					}
					if(!isTanCong && isPhongThu && onceTimeDistance1216)
					{
						if(isValueRandom1)
						{
							isValueRandom1 = false;
							valueRandom = Random.Range(0,2);
						}
						if(valueRandom == 0)
						{
							//*******Xuat chieu nhay lui******
							if(onceTime && !isJumpAI && !isNhayLuiAI && !isDiLui && !isDiToi && isIdleAction)
							{
								
								// Either retreat ends defence at once by setting isTanCong and
								// clearing isPhongThu, while timePhongThu keeps its partial count.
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
							//*******Chay lui******
							if(onceTime && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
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
					// Leaving the far band re-arms the single retreat and its draw.
					distance1216 = false;
					onceTimeDistance1216 = true;
					isValueRandom1 = true;
				}
				// Middle band -9.5 to -5, gated by distance63. In attack the AI jumps forward with
				// AW; in defence it jumps back with DW, each only if its 3 s cooldown is ready.
				if(distance63)
				{
					if(distance > -9.5 && distance < -5f)
					{
						distance65 = true;
						if(isTanCong && !isPhongThu && isReloadNhayToi && onceTime  && !isJumpAI && !isNhayToiAI && !isDiLui && !isDiToi && isIdleAction)
						{
							
							isPressAW = true;
							isStart = true;
							isJumpAI = true;
							onceTime = false;

						}
						
						if(!isTanCong && isPhongThu && isReloadNhayLui && onceTime && !isJumpAI && !isNhayLuiAI && !isDiLui && !isDiToi && isIdleAction)
						{
							isPressDW = true;
							isStart = true;
							isJumpAI = true;
							onceTime = false;

						}
						
					}
					else
					{
						distance65 = false;
					}
				}
				
				// The -6.5 to -3 band overlaps the middle band. On the first idle frame here with
				// distance65 set and distance521 clear, one isIdle pause starts; leaving the band
				// re-arms it and restores distance63.
				if(distance > -6.5f  && distance < -3f)
				{
					distance553 = true;
					
					if(distance65 && distance553 && !distance521 && boolDistance && isIdleAction)
					{
						boolDistance = false;
						if(boolTemp)
						{
							boolTemp = false;
							tempInt = 0;
						}
						
						if(tempInt == 0)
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
				// Walk band -5 to -2.1, gated by distance63. Defence walks back with isPressA and
				// attack walks forward with isPressD, both at strength 1 because isRun is false.
				if(distance63)
				{
					if(distance > -5f && distance < -2.1f)
					{
						distance521 = true;
						if(!isTanCong && isPhongThu && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
						{
							isRun = false;
							isPressA = true;
							isStart = true;
							
							isDiLui = true;
							isRandomTime = true;
						}
						
						if(isTanCong && !isPhongThu  && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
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
				
				// After 0.2 s in the close band, isRunning gets 0.2 s more before it is cleared,
				// which unlocks the run back. Leaving the band resets timeNhayLui and re-arms
				// isValueRandom2.
				if(distance > -2.5f && distance < -0.6f)
				{
					timeNhayLui += Time.deltaTime;
					if(timeNhayLui>0.2f)
					{
						if(isRunning)
						{
							timeRunning += Time.deltaTime;
							if(timeRunning > 0.2f)
							{
								isRunning = false;
								timeRunning = 0;
							}
						}
					}
				}
				else
				{
					timeNhayLui = 0;
					isValueRandom2 = true;
				}
			}
			
			
			//*********AI chay toi ************
			if(isDiToi)
			{
				
				// The duration is drawn on the walk's first frame. The walk ends at that time, or
				// earlier when distance passes -2.1, which also starts the combo.
				timeDiToi += Time.deltaTime;
				if(isRandomTime)
				{
					isRandomTime = false;
					timeRandom = Random.Range(0.7f,1.0f);
				}
				if(timeDiToi >= timeRandom)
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
					if(distance > -2.1f)
					{
						isRun = false;
						isDiToi = false;
						timeDiToi = 0;
						isPressD = false;
						modeTanCong = true;
					}
				}
				
				
			}
		
			
			//*********NHay------------------
			if(isJumpAI)
			{
				// Holding both cooldowns false on each jump frame keeps them false for the whole
				// 0.9 s.
				isReloadNhayLui = false;
				isReloadNhayToi = false;
				timeJumpAI += Time.deltaTime;
				if(timeJumpAI>0.9f)
				{
					timeJumpAI = 0;	
					isJumpAI = false;
				}
			}
			// Cooldowns: each ready flag returns after 3 s, counted from the frame it was first
			// cleared.
			if(!isReloadNhayLui)
			{
				
				timeReloadNhayLui += Time.deltaTime;
				if(timeReloadNhayLui>3)
				{
					timeReloadNhayLui = 0;
					isReloadNhayLui = true;
				}
			}
			if(!isReloadNhayToi)
			{
				
				timeReloadNhayToi += Time.deltaTime;
				if(timeReloadNhayToi>3)
				{
					timeReloadNhayToi = 0;
					isReloadNhayToi = true;
				}
			}
			// The run-back cooldown end also clears isStart and isPressE, so a token left unused
			// is dropped at that point.
			if(!isReloadChayLui)
			{
				
				timeReloadChayLui += Time.deltaTime;
				if(timeReloadChayLui>3)
				{
					timeReloadChayLui = 0;
					isReloadChayLui = true;
					isStart = false;
					isPressE = false;
				}
			}
			//********* Xai AI -------------
			if(isIdle)
			{
				// The pause drops distance63 at once and restores it after 0.1 s, letting the
				// middle-band moves run again.
				distance63 = false;
				timeIdle += Time.deltaTime;
				if(timeIdle >0.1f)
				{
					timeIdle = 0;
					distance63 = true;
					isIdle = false;	
				}
				
			}
			//********* Di lui -----------------
			if(isDiLui)
			{
				
				// A back walk lasts 0.4 to 0.55 s. If the opponent still comes within 2.1 units,
				// the walk stops and the combo starts.
				timeDiLui += Time.deltaTime;
				if(isRandomTime)
				{
					isRandomTime = false;
					timeRandom = Random.Range(0.4f,0.55f);
				}
				if(timeDiLui > timeRandom)
				{
					isDiLui = false;
					timeDiLui = 0;
					isPressA = false;
				}
				else
				{
					if(distance > -2.1f)
					{
						isRun = false;
						isDiLui = false;
						timeDiLui = 0;
						isPressA = false;
						modeTanCong = true;
					}
				}
			}
			
			// valueRandom is forced to 0 once per stay in the close band. If another step
			// overwrites it, for example an aerial draw of 2, the run back waits until the AI
			// leaves the -2.5 to -0.6 band and comes back.
			if(!isRunning && distance > -2.1f && distance < -0.6f)
			{
				if(isValueRandom2)
				{
					isValueRandom2 = false;
					valueRandom = 0;
				}
				if(isReloadChayLui && valueRandom == 0)
				{
					if(onceTime  && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
					{
					isRun = true;
					isPressD = false;
					isPressA = true;
					isStart = true;
					
					onceTime = false;
					isNhayLuiAI = true;
					isReloadChayLui = false;
						}
					
				}
				
				
			}
			//******* Nhay lui
			if(isNhayLuiAI)
			{
				// Ends the run-back busy flag after 0.45 s.
				timeNhayLuiAI += Time.deltaTime;
				if(timeNhayLuiAI>0.45f)
				{
					timeNhayLuiAI = 0;	
					isNhayLuiAI = false;
				}
			}
			
		}
		//------------------------------------------------
		//------------------- Chieu phai------------------
		else
		{
			
			// Mirror of the flipX branch, using chan1 and positive distances: the far band is 8 to
			// 17 and the close band 0.6 to 2.5. Here forward moves use isPressA and backward moves
			// use isPressD.
			distance = gameObject.transform.position.x - playerGO.gameObject.transform.position.x;
			distanceChan1 = chan1.gameObject.transform.position.x - gameObject.transform.position.x;
			if (Mathf.Abs(distanceChan1) < 2.8 && Mathf.Abs(distance-distanceChan1) < 3.7) {
				mode1 = true;
				mode2 = false;
			}
			else {
				mode2 = true;
				mode1 = false;
			}
			//------------------------Tan Cong--------------------------
			if(isTanCong)
			{
				timeTanCong += Time.deltaTime;
				if(timeTanCong > 10)
				{
					timeTanCong = 0;
					isTanCong = false;
					isPhongThu = true;
					
				}
				else
				{
					isPhongThu = false;
				}
			}
			if(isPhongThu)
			{
				timePhongThu += Time.deltaTime;
				if(timePhongThu > 3)
				{
					timePhongThu = 0;
					isPhongThu = false;
					isTanCong = true;
				}
				else
				{
					isTanCong = false;
				}
			}
			//*** Kiem tra lan cuoi AI thuc hien co ket thuc hay chua ****
			if(!onceTime)
			{
				isPressA = false;
				isPressD = false;
				timeOnceTime += Time.deltaTime;
				if(timeOnceTime > 0.1f)
				{
					onceTime = true;
					timeOnceTime = 0;
				}
			}
			//********* Worldskill ----- Kiem tra neu dang nhay len ma AI tan cong thi se dung skill tan cong tren khong
			if(scriptPlayer.speedUp < -0.1f && scriptPlayer.speedUp > -0.15f && !scriptPlayer.grouded)
			{
				if(scriptPlayer.isPressDW)
				{
					modeSkill = false;
					if(onceTimeAttackJump)
					{
						onceTimeAttackJump = false;
						if(isValueRandom3)
						{
							isValueRandom3 = false;
							valueRandom = Random.Range(0,4);
						}
						
						if(valueRandom==0)
						{
							isPressDWH = true;
							isStart = true;
						}
						if(valueRandom==1)
						{
							isPressDWH = true;
							isStart = true;
						}
						if(valueRandom==2)
						{
							isPressDWH = true;
							isStart = true;
						}
						if(valueRandom==3)
						{
							isPressDWH = true;
							isStart = true;
						}
						
					}
				}
				if(scriptPlayer.isPressAW)
				{
					modeSkill = false;
					if(onceTimeAttackJump)
					{
						onceTimeAttackJump = false;
						if(isValueRandom3)
						{
							isValueRandom3 = false;
							valueRandom = Random.Range(0,4);
						}
						
						if(valueRandom==0)
						{
							isPressAWH = true;
							isStart = true;
						}
						if(valueRandom==1)
						{
							isPressAWH = true;
							isStart = true;
						}
						if(valueRandom==2)
						{
							isPressAWH = true;
							isStart = true;
						}
						if(valueRandom==3)
						{
							isPressAWH = true;
							isStart = true;
						}
						
					}
				}
				if(scriptPlayer.isJumpTaiCho)
				{
					modeSkill = false;
					if(onceTimeAttackJump)
					{
						onceTimeAttackJump = false;
						if(isValueRandom3)
						{
							isValueRandom3 = false;
							valueRandom = typeAttackW;
						}
						
						if(valueRandom==0)
						{
							isPressWH = true;
							isStart = true;
						}
						if(valueRandom==1)
						{
							isPressWH = true;
							isStart = true;
						}
						if(valueRandom==2)
						{
							isPressWH = true;
							isStart = true;
						}
						if(valueRandom==3)
						{
							isPressWH = true;
							isStart = true;
						}
						
					}
				}
			}
			if(scriptPlayer.speedUp < -0.9f)
			{
				onceTimeAttackJump = true;
				isValueRandom3 = true;
			}
			//-------------- Worldskill ------------
			if(distance > 0 && distance < 8.5 && scriptPlayer.enemy.manaEnemy >=25 && isIdleAction && scriptPlayer.grouded)
			{
				modeSkill = true;
			}
			else if( (distance > 0 && distance < 8.5 && scriptPlayer.enemy.manaEnemy < 25) || distance > 8.5f || !scriptPlayer.grouded)
			{
				modeSkill = false;
				if(!modeSkill)
				{
					isValueRandom4 = true;
					isSkill1 = false;
					isSkill5 = false;
				}
			}
			
			if(modeSkill)
			{
				if(isValueRandom4)
				{
					isValueRandom4 = false;
					valueRandom4 = 10;
				}
				
				// Unlike the flipX branch, this check does not require !isRun.
				if(!isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
				{
					if(timeModeSkill > 0.05f)
					{
						timeModeSkill = 0;
						if(isReloadSkill1 && scriptPlayer.enemy.manaEnemy >=200)
						{
							if(valueRandom4>=0 && valueRandom4 <15)
							{
								isSkill1 = true;
								isStart = true;
							}
							
						}
						if(isReloadSkill5 && scriptPlayer.enemy.manaEnemy >=35)
						{
							if(valueRandom4>=65 && valueRandom4 <100)
							{
								isSkill5 = true;
								isStart = true;
							}
						}
					}
					else
					{
						timeModeSkill += Time.deltaTime;
					}
				}
				else
				{
					timeModeSkill += Time.deltaTime;
				}			
				
			}
			
			
			//** Combo
			
			if(countCombo == 0 && createCombo)
			{
				comboRange = Random.Range(15,18);
				int temp = Random.Range(0,12);
				for(int a=0;a<comboRange;a++)
				{
					if(temp==2 || temp==5 || temp==8)
					{
						if(isAddJumpAttackOnceTime)
						{
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime = false;
							temp++;
						}
						else
						{
							temp++;
						}
					}
					if(temp == 11)
					{
						if(isAddJumpAttackOnceTime)
						{
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime = false;
							temp = 0;
						}
						else
						{
							temp = 0;
						}
					}
					combo.Add(dict[temp]);
					temp++;
					if(temp == 12)
					{
						temp = 0;
					}
				}
				countCombo = combo.Count;
				dem = countCombo;
				createCombo = false;
				isAddJumpAttackOnceTime = true;
			}
			
			if(scriptPlayer.isJumping && scriptPlayer.grouded)
			{
				onceTimeW = true;
			}
			if(!onceTimeW && isIdleAction)
			{
				timeOnceTimeW += Time.deltaTime;
				if(timeOnceTimeW > 0.5f)
				{
					timeOnceTimeW = 0;
					onceTimeW = true;
				}
			}
			if(modeTanCong)
			{
				mode1 = false;
				mode2 = false;
				if(countCombo > 0)
				{
					if((combo[dem-countCombo] == "wh") && isIdleAction)
					{
						timeAttackW += Time.deltaTime;
						if(timeAttackW > 0.2f)
						{
							if(onceTimeW)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 0;
							}
							timeAttackW = 0;
						}
					}
					if((combo[dem-countCombo] == "wj") && isIdleAction)
					{
						timeAttackW += Time.deltaTime;
						if(timeAttackW > 0.2f)
						{
							if(onceTimeW)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 1; 
							}
							timeAttackW = 0;
						}
					}
					if((combo[dem-countCombo] == "wk") && isIdleAction)
					{
						timeAttackW += Time.deltaTime;
						if(timeAttackW > 0.2f)
						{
							if(onceTimeW)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 2;
							}
							timeAttackW = 0;
						}
					}
					if((combo[dem-countCombo] == "wl") && isIdleAction)
					{
						timeAttackW += Time.deltaTime;
						if(timeAttackW > 0.2f)
						{
							if(onceTimeW)
							{
								onceTimeW = false;
								isPressW = true;
								isStart = true;
								typeAttackW = 3;
							}
							timeAttackW = 0;
						}
					}
					if(combo[dem-countCombo] == "h")
					{
						isPressH = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "sh")
					{
						isPressSH = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "j")
					{
						isPressJ = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "sj")
					{
						isPressSJ = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "k")
					{
						isPressK = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "sk")
					{
						isPressSK = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "l")
					{
						isPressL = true;
						isStart = true;
					}
					if(combo[dem-countCombo] == "sl")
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
			
			
			if(mode1 && !mode2 && !modeTanCong)
			{
				if(isReloadNhayToi && !isNhayLuiAI && onceTime && !isJumpAI && !isNhayToiAI && !isDiLui && !isDiToi && isIdleAction)
				{
					
					isPressAW = true;
					isStart = true;
					isJumpAI = true;
					onceTime = false;
				}
			}
			if(mode2 && !mode1 && !modeTanCong)
			{
				
				if(distance > 8 && distance < 17)
				{
					distance1216 = true;
					if(isTanCong  && !isPhongThu && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
					{
						isRun = true;
						// isPressA here and isPressD in the flipX branch both reach scriptPlayer
						// as A, because the input section swaps the two while flipX is set.
						isPressA = true;
						isStart = true;
						
						isDiToi = true;
						isRandomTime = true;
						

					}
					if(!isTanCong && isPhongThu && onceTimeDistance1216)
					{
						if(isValueRandom1)
						{
							isValueRandom1 = false;
							valueRandom = Random.Range(0,2);
						}
						if(valueRandom == 0)
						{
							//*******Xuat chieu nhay lui******
							if(onceTime && !isJumpAI && !isNhayLuiAI && !isDiLui && !isDiToi && isIdleAction)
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
							//*******Chay lui******
							if(onceTime && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
							{
								isRun = true;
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
				if(distance63)
				{
					if(distance > 5 && distance < 9.5)
					{
						distance65 = true;
						if(isTanCong && !isPhongThu && isReloadNhayToi && onceTime && !isJumpAI && !isNhayToiAI && !isDiLui && !isDiToi && isIdleAction)
						{
							
							isPressAW = true;
							isStart = true;
							isJumpAI = true;
							onceTime = false;
							
						}
						if(!isTanCong && isPhongThu && isReloadNhayLui && onceTime && !isJumpAI && !isNhayLuiAI && !isDiLui && !isDiToi && isIdleAction)
						{
							
							isPressDW = true;
							isStart = true;
							isJumpAI = true;
							onceTime = false;
							

						}
						
					}
					else
					{
						distance65 = false;
					}
				}
				
				//************Noi chinh
				
				if(distance > 3 && distance < 6.5)
				{
					distance553 = true;
					
					if(distance65 && distance553 && !distance521 && boolDistance && isIdleAction)
					{
						boolDistance = false;
						if(boolTemp)
						{
							boolTemp = false;
							tempInt = 0;
						}
						
						if(tempInt == 0)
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
				if(distance63)
				{
					if(distance > 2.1f && distance < 5f)
					{
						distance521 = true;
						if(!isTanCong && isPhongThu  && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
						{
							isRun = false;
							isPressD = true;
							isStart = true;
							
							isDiLui = true;
							isRandomTime = true;

						}
						
						if(isTanCong && !isPhongThu && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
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
				
				if(distance > 0.6f && distance < 2.5f)
				{
					timeNhayLui += Time.deltaTime;
					if(timeNhayLui>0.2f)
					{
						if(isRunning)
						{
							timeRunning += Time.deltaTime;
							if(timeRunning > 0.2f)
							{
								isRunning = false;
								timeRunning = 0;
							}
						}
					}
				}
				else
				{
					timeNhayLui = 0;
					isValueRandom2 = true;
				}
			}
			//*********AI chay toi ************
			if(isDiToi)
			{
				
				timeDiToi += Time.deltaTime;
				if(isRandomTime)
				{
					isRandomTime = false;
					timeRandom = Random.Range(0.7f,1.0f);
				}
				if(timeDiToi >= timeRandom)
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
					if(distance < 2.1f)
					{
						isRun = false;
						isDiToi = false;
						timeDiToi = 0;
						isPressA = false;
						modeTanCong = true;
					}
				}
				
				
			}
			
			//*********NHay------------------
			if(isJumpAI)
			{
				isReloadNhayLui = false;
				isReloadNhayToi = false;
				timeJumpAI += Time.deltaTime;
				if(timeJumpAI>0.9f)
				{
					timeJumpAI = 0;	
					isJumpAI = false;
				}
			}
			if(!isReloadNhayLui)
			{
				
				timeReloadNhayLui += Time.deltaTime;
				if(timeReloadNhayLui>3)
				{
					timeReloadNhayLui = 0;
					isReloadNhayLui = true;
				}
			}
			if(!isReloadNhayToi)
			{
				
				timeReloadNhayToi += Time.deltaTime;
				if(timeReloadNhayToi>3)
				{
					timeReloadNhayToi = 0;
					isReloadNhayToi = true;
				}
			}
			if(!isReloadChayLui)
			{
				
				timeReloadChayLui += Time.deltaTime;
				if(timeReloadChayLui>3)
				{
					timeReloadChayLui = 0;
					isReloadChayLui = true;
					isStart = false;
					isPressE = false;
				}
			}
			//********* Xai AI -------------
			if(isIdle)
			{
				distance63 = false;
				timeIdle += Time.deltaTime;
				// The pause here lasts 1.0 s, against 0.1 s in the flipX branch.
				if(timeIdle >1.0f)
				{
					timeIdle = 0;
					distance63 = true;
					isIdle = false;	
				}
				
			}
			//********* Di lui -----------------
			if(isDiLui)
			{
				
				timeDiLui += Time.deltaTime;
				if(isRandomTime)
				{
					isRandomTime = false;
					timeRandom = Random.Range(0.4f,0.55f);
				}
				if(timeDiLui > timeRandom)
				{
					isDiLui = false;
					timeDiLui = 0;
					isPressD = false;
				}
				else
				{
					if(distance < 2.1f)
					{
						isRun = false;
						isDiLui = false;
						timeDiLui = 0;
						isPressD = false;
						modeTanCong = true;
					}
				}
			}
			
			if(!isRunning && distance > 0.6f && distance < 2.1f)
			{
				if(isValueRandom2)
				{
					isValueRandom2 = false;
					valueRandom = 0;
				}
				if(isReloadChayLui && valueRandom == 0)
				{
					if(onceTime  && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
					{
					isRun = true;
					isPressA = false;
					isPressD = true;
					isStart = true;
					onceTime = false;
					isNhayLuiAI = true;
					isReloadChayLui = false;
						}
				}
				
				
			}
			//******* Nhay lui
			if(isNhayLuiAI)
			{
				timeNhayLuiAI += Time.deltaTime;
				if(timeNhayLuiAI>0.45f)
				{
					timeNhayLuiAI = 0;	
					isNhayLuiAI = false;
				}
			}
			
		}
		//-------------------------Ham Input-----------------------
		if(isPressH)
		{
			// Every press follows the same steps. The intent plus isStart starts the press. The
			// press writes its scriptPlayer flag on each frame it runs. When its limit passes, it
			// ends and, for combo moves, lowers countCombo. Example for H: about 0.2 s of frames
			// set scriptPlayer.isPressH, then countCombo goes from 16 to 15.
			if(isStart)
			{
				isPressH = false;
				isStart = false;
				isReloadPressH = false;
			}
		}
		if(!isReloadPressH)
		{
			scriptPlayer.isPressH = true;
			timeReloadPressH += Time.deltaTime; 
			if(timeReloadPressH>0.2f)
			{
				timeReloadPressH = 0;
				isReloadPressH = true;
				if(countCombo>0)
				{
					countCombo--;
				}
			}
		}
		
		if(isPressWH)
		{
			if(isStart)
			{
				isPressWH = false;
				isStart = false;
				isReloadPressWH = false;
			}
		}
		if(!isReloadPressWH)
		{
			scriptPlayer.isPressWH = true;
			timeReloadPressWH += Time.deltaTime; 
			// WH ends after 0.05 s instead of 0.2 s; it advances the combo and re-arms the W
			// entry.
			if(timeReloadPressWH > 0.05f)
			{
				timeReloadPressWH = 0;
				isReloadPressWH = true;
				if(countCombo>0)
				{
					countCombo--;
				}
				onceTimeW = true;
			}
		}
		if(isPressWJ)
		{
			if(isStart)
			{
				isPressWJ = false;
				isStart = false;
				isReloadPressWJ = false;
			}
		}
		if(!isReloadPressWJ)
		{
			scriptPlayer.isPressWJ = true;
			timeReloadPressWJ += Time.deltaTime; 
			if(timeReloadPressWJ>0.2f)
			{
				timeReloadPressWJ = 0;
				isReloadPressWJ = true;
				if(countCombo>0)
				{
					countCombo--;
				}
				onceTimeW = true;
			}
		}
		if(isPressWK)
		{
			if(isStart)
			{
				isPressWK = false;
				isStart = false;
				isReloadPressWK = false;
			}
		}
		if(!isReloadPressWK)
		{
			scriptPlayer.isPressWK = true;
			timeReloadPressWK += Time.deltaTime; 
			if(timeReloadPressWK>0.2f)
			{
				timeReloadPressWK = 0;
				isReloadPressWK = true;
				if(countCombo>0)
				{
					countCombo--;
				}
				onceTimeW = true;
			}
		}
		if(isPressWL)
		{
			if(isStart)
			{
				isPressWL = false;
				isStart = false;
				isReloadPressWL = false;
			}
		}
		if(!isReloadPressWL)
		{
			scriptPlayer.isPressWL = true;
			timeReloadPressWL += Time.deltaTime; 
			if(timeReloadPressWL>0.2f)
			{
				timeReloadPressWL = 0;
				isReloadPressWL = true;
				if(countCombo>0)
				{
					countCombo--;
				}
				onceTimeW = true;
			}
		}
		if(isPressDWH)
		{
			if(isStart)
			{
				isPressDWH = false;
				isStart = false;
				isReloadPressDWH = false;
			}
		}
		// Aerial DW and AW presses do not lower countCombo, so they never advance a combo.
		if(!isReloadPressDWH)
		{
			scriptPlayer.isPressDWH = true;
			timeReloadPressDWH += Time.deltaTime; 
			if(timeReloadPressDWH > 0.05f)
			{
				timeReloadPressDWH = 0f;
				isReloadPressDWH = true;
			}
		}
		
		
		if(isPressDWJ)
		{
			if(isStart)
			{
				isPressDWJ = false;
				isStart = false;
				isReloadPressDWJ = false;
			}
		}
		if(!isReloadPressDWJ)
		{
			scriptPlayer.isPressDWJ = true;
			timeReloadPressDWJ += Time.deltaTime; 
			if(timeReloadPressDWJ>0.2f)
			{
				timeReloadPressDWJ = 0;
				isReloadPressDWJ = true;
			}
		}
		if(isPressDWK)
		{
			if(isStart)
			{
				isPressDWK = false;
				isStart = false;
				isReloadPressDWK = false;
			}
		}
		if(!isReloadPressDWK)
		{
			scriptPlayer.isPressDWK = true;
			timeReloadPressDWK += Time.deltaTime; 
			if(timeReloadPressDWK>0.2f)
			{
				timeReloadPressDWK = 0;
				isReloadPressDWK = true;
			}
		}
		if(isPressDWL)
		{
			if(isStart)
			{
				isPressDWL = false;
				isStart = false;
				isReloadPressDWL = false;
			}
		}
		if(!isReloadPressDWL)
		{
			scriptPlayer.isPressDWL = true;
			timeReloadPressDWL += Time.deltaTime; 
			if(timeReloadPressDWL>0.2f)
			{
				timeReloadPressDWL = 0;
				isReloadPressDWL = true;
			}
		}
		
		if(isPressAWH)
		{
			if(isStart)
			{
				isPressAWH = false;
				isStart = false;
				isReloadPressAWH = false;
			}
		}
		if(!isReloadPressAWH)
		{
			scriptPlayer.isPressAWH = true;
			timeReloadPressAWH += Time.deltaTime; 
			if(timeReloadPressAWH > 0.05f)
			{
				timeReloadPressAWH = 0f;
				isReloadPressAWH = true;
			}
		}
		if(isPressAWJ)
		{
			if(isStart)
			{
				isPressAWJ = false;
				isStart = false;
				isReloadPressAWJ = false;
			}
		}
		if(!isReloadPressAWJ)
		{
			scriptPlayer.isPressAWJ = true;
			timeReloadPressAWJ += Time.deltaTime; 
			if(timeReloadPressAWJ>0.2f)
			{
				timeReloadPressAWJ = 0;
				isReloadPressAWJ = true;
			}
		}
		if(isPressAWK)
		{
			if(isStart)
			{
				isPressAWK = false;
				isStart = false;
				isReloadPressAWK = false;
			}
		}
		if(!isReloadPressAWK)
		{
			scriptPlayer.isPressAWK = true;
			timeReloadPressAWK += Time.deltaTime; 
			if(timeReloadPressAWK>0.2f)
			{
				timeReloadPressAWK = 0;
				isReloadPressAWK = true;
			}
		}
		if(isPressAWL)
		{
			if(isStart)
			{
				isPressAWL = false;
				isStart = false;
				isReloadPressAWL = false;
			}
		}
		if(!isReloadPressAWL)
		{
			scriptPlayer.isPressAWL = true;
			timeReloadPressAWL += Time.deltaTime; 
			if(timeReloadPressAWL>0.2f)
			{
				timeReloadPressAWL = 0;
				isReloadPressAWL = true;
			}
		}
		
		
		if(isPressSH)
		{
			if(isStart)
			{
				// S combinations keep isStart set, so the S block further down takes the token in
				// the same frame and holds S. The combination intent is cleared so the start
				// happens once.
				isPressS = true;
				isReloadPressSH = false;
				isPressSH = false;
			}
		}
		if(!isReloadPressSH)
		{
			scriptPlayer.isPressSH = true;
			timeReloadPressSH += Time.deltaTime; 
			// At the end of the 0.2 s hold, isPressS and isStart are both cleared. This lets the S
			// release check set scriptPlayer.isPressS back to false in the same frame.
			if(timeReloadPressSH>0.2f)
			{
				
				timeReloadPressSH = 0;
				isReloadPressSH = true;
				isPressS = false;
				isStart = false;
				if(countCombo>0)
				{
					countCombo--;
				}
			}
		}
		if(isPressJ)
		{
			if(isStart)
			{
				isPressJ = false;
				isStart = false;
				isReloadPressJ = false;
			}
		}
		if(!isReloadPressJ)
		{
			scriptPlayer.isPressJ = true;
			timeReloadPressJ += Time.deltaTime; 
			if(timeReloadPressJ>0.2f)
			{
				timeReloadPressJ = 0;
				isReloadPressJ = true;
				if(countCombo>0)
				{
					countCombo--;
				}
			}
		}
		if(isPressSJ)
		{
			if(isStart)
			{
				isPressS = true;
				isReloadPressSJ = false;
				isPressSJ = false;
			}
		}
		if(!isReloadPressSJ)
		{
			scriptPlayer.isPressSJ = true;
			timeReloadPressSJ += Time.deltaTime; 
			if(timeReloadPressSJ>0.2f)
			{
				
				timeReloadPressSJ = 0;
				isReloadPressSJ = true;
				isPressS = false;
				isStart = false;
				if(countCombo>0)
				{
					countCombo--;
				}
			}
		}
		if(isPressK)
		{
			if(isStart)
			{
				isPressK = false;
				isStart = false;
				isReloadPressK = false;
			}
		}
		if(!isReloadPressK)
		{
			scriptPlayer.isPressK = true;
			timeReloadPressK += Time.deltaTime; 
			if(timeReloadPressK>0.2f)
			{
				timeReloadPressK = 0;
				isReloadPressK = true;
				if(countCombo>0)
				{
					countCombo--;
				}
			}
		}
		if(isPressSK)
		{
			if(isStart)
			{
				isPressS = true;
				isReloadPressSK = false;
				isPressSK = false;
			}
		}
		if(!isReloadPressSK)
		{
			scriptPlayer.isPressSK = true;
			timeReloadPressSK += Time.deltaTime; 
			if(timeReloadPressSK>0.2f)
			{
				
				timeReloadPressSK = 0;
				isReloadPressSK = true;
				isPressS = false;
				isStart = false;
				if(countCombo>0)
				{
					countCombo--;
				}
			}
		}
		if(isPressL)
		{
			if(isStart)
			{
				isPressL = false;
				isStart = false;
				isReloadPressL = false;
			}
		}
		if(!isReloadPressL)
		{
			scriptPlayer.isPressL = true;
			timeReloadPressL += Time.deltaTime; 
			if(timeReloadPressL>0.2f)
			{
				timeReloadPressL = 0;
				isReloadPressL = true;
				if(countCombo>0)
				{
					countCombo--;
				}
			}
		}
		if(isPressSL)
		{
			if(isStart)
			{
				isPressS = true;
				isReloadPressSL = false;
				isPressSL = false;
			}
		}
		if(!isReloadPressSL)
		{
			scriptPlayer.isPressSL = true;
			timeReloadPressSL += Time.deltaTime; 
			if(timeReloadPressSL>0.2f)
			{
				
				timeReloadPressSL = 0;
				isReloadPressSL = true;
				isPressS = false;
				isStart = false;
				if(countCombo>0)
				{
					countCombo--;
				}
			}
		}
		
		if(isPressAW)
		{
			// Jump intents wait for both isStart and Idle and leave isStart set, so a D or A
			// intent raised in the same frame can still take the token.
			if(isStart && isIdleAction)
			{
				scriptPlayer.isPressAW = true;
				isPressAW = false;
			}
		}
		if(isPressW)
		{
			if(isStart && isIdleAction)
			{
				scriptPlayer.isPressW = true;
				isPressW = false;
			}
		}
		if(isPressDW)
		{
			if(isStart && isIdleAction)
			{
				scriptPlayer.isPressDW = true;
				isPressDW = false;
			}
		}
		if(isPressD)
		{
			if(isStart)
			{
				isStart = false;
				// Without flipX, isPressD drives scriptPlayer D; with flipX it drives A. The
				// strength is 2 for a run and 1 for a walk.
				if(!sr.flipX)
				{
					if(isRun)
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
					if(isRun)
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
			
		}
		// The key is released only when the intent is gone and no token is pending. The side
		// released depends on the current flipX.
		if(!isPressD && !isStart)
		{
			if(!sr.flipX)
			{
				scriptPlayer.isPressD = false;
			}
			else
			{
				scriptPlayer.isPressA = false;
			}
		}
		if(isPressA)
		{
			if(isStart)
			{
				isStart = false;
				if(!sr.flipX)
				{
					if(isRun)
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
					if(isRun)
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
			
		}
		if(!isPressA && !isStart)
		{
			if(!sr.flipX)
			{
				scriptPlayer.isPressA = false;
			}
			else
			{
				scriptPlayer.isPressD = false;
			}
		}
		// Uses the token left by an S combination and releases only when both isPressS and isStart
		// are clear.
		if(isPressS)
		{
			if(isStart)
			{
				isStart = false;
				scriptPlayer.isPressS = true;
			}
		}
		if(!isPressS && !isStart)
		{
			scriptPlayer.isPressS = false;
		}
		
		
		// E follows the same token rule as S; the end of the run-back cooldown clears both flags,
		// which lets this release check run.
		if(isPressE)
		{
			if(isStart)
			{
				isStart = false;
				scriptPlayer.isPressE = true;
			}
			
		}
		if(!isPressE && !isStart)
		{
			scriptPlayer.isPressE = false;
		}
		
		
		// Skill 1 starts only with the token and only while the AI is idle and not jumping,
		// walking or running back. A request still pending is dropped when the skill window
		// closes.
		if(isSkill1)
		{
			if(isStart  && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
			{
				isSkill1 = false;
				isStart = false;
				isReloadSkill1 = false;
			}
		}
		// Sends scriptPlayer.isSkill1 on the first frame of the cooldown only, then blocks new
		// requests for 10 s, because the skill-window check requires isReloadSkill1.
		if(!isReloadSkill1)
		{
			if(onceTimeSkill1)
			{
				onceTimeSkill1 = false;
				scriptPlayer.isSkill1 = true;
			}
			timeReloadSkill1 += Time.deltaTime; 
			if(timeReloadSkill1>10)
			{
				timeReloadSkill1 = 0;
				isReloadSkill1 = true;
				onceTimeSkill1 = true;
			}
		}
		
		
		if(isSkill5)
		{
			if(isStart  && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
			{
				isSkill5 = false;
				isStart = false;
				isReloadSkill5 = false;
			}
		}
		// Skill 5 works the same way with an 8 s cooldown.
		if(!isReloadSkill5)
		{
			if(onceTimeSkill5)
			{
				onceTimeSkill5 = false;
				scriptPlayer.isSkill5 = true;
			}
			timeReloadSkill5 += Time.deltaTime; 
			if(timeReloadSkill5>8)
			{
				timeReloadSkill5 = 0;
				isReloadSkill5 = true;
				onceTimeSkill5 = true;
			}
		}
	}
	
}
