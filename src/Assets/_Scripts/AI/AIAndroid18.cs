using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All state lives in public or private fields that persist between frames; Start runs once to wire
/// the player script and the combo table, and Update does all decision and dispatch work.
/// </summary>
public class AIAndroid18 : AbstractAI
{
    
    public bool turnOnModeSkill=true;
    //bien than thai skill
	public bool onceTimeSkill1=true;
	public bool onceTimeSkill3=true;
	public bool onceTimeSkill4=true;
	public bool onceTimeSkill5=true;

	#region AI
	/// <summary>
	/// When true, Update returns right after refreshing playerGO, which freezes every timer and
	/// press flag in its current state.
	/// </summary>
	public bool isStopUpdate;
	/// <summary>
	/// Overwritten every frame from the EnemyAndroid18 component on this object, so a value
	/// assigned in the inspector does not persist.
	/// </summary>
	public GameObject playerGO;
	public float distance;
	/// <summary>
	/// Horizontal offsets of chan1 or chan2 from this object; only the one matching the current
	/// flipX side is recomputed each frame.
	/// </summary>
	public float distanceChan1,distanceChan2;
	/// <summary>
	/// Receiver of all simulated presses: Start marks it as AI-driven, and the dispatch tail writes
	/// its isPress*, pressA/pressD and isSkill* fields.
	/// </summary>
	public PlayerAndroid18AI scriptPlayer;
	public SpriteRenderer sr;
	public GameObject chan1,chan2;
	//bien play anima Idle
	public bool isIdleAction;
	//creat combo
	public bool createCombo = true,mode1,mode2,modeTanCong,modeSkill;
	/// <summary>
	/// Spacing timer for skill attempts; it grows on every frame the skill gate fails and must
	/// exceed 0.05 s before a skill may be tried.
	/// </summary>
	public float timeModeSkill;
	/// <summary>
	/// Sequence of attack codes taken from dict; entries are read in order and stay in the list
	/// until the whole combo is cleared.
	/// </summary>
	public List<string> combo;
	/// <summary>
	/// dem holds the combo length at build time and countCombo counts down on each finished attack,
	/// so dem - countCombo is the index of the current entry.
	/// </summary>
	public int countCombo,dem;
	/// <summary>
	/// Allows one W press per combo step until a landing, a 0.5 s Idle wait or the end of a
	/// W-attack reload sets it again.
	/// </summary>
	public bool onceTimeW = true;
	public float timeOnceTimeW;
	public bool isRandomTime;
	public float timeRandom;

	/// <summary>
	/// typeAttackW records which W entry started the jump (0 for wh); the JumpTaiCho window later
	/// copies it into valueRandom.
	/// </summary>
	private int comboRange,typeAttackW;
	public float timeAttackW;
	/// <summary>
	/// Maps combo slots 0..11 to attack codes; slots 2, 5, 8 and 11 all hold "wh", and the combo
	/// builder treats them as jump slots.
	/// </summary>
	private Dictionary<int,string> dict;
	/// <summary>
	/// valueRandom is shared by several blocks (jump-attack choice, mode2 defence choice,
	/// close-range back-run), and each one refreshes it only when its own isValueRandom latch is
	/// set.
	/// </summary>
	public int valueRandom,valueRandom4;
	public bool isValueRandom1 = true;
	public bool isValueRandom2 = true;
	public bool isValueRandom3 = true;
	public bool isValueRandom4 = true;
	/// <summary>
	/// Allows one jump-attack decision per airborne phase; it is re-armed when scriptPlayer.speedUp
	/// drops below -0.9.
	/// </summary>
	private bool onceTimeAttackJump = true;
	/// <summary>
	/// Range flags for the mode2 bands. distance63 also acts as a gate: it is dropped during the
	/// isIdle pause and after long DiLui/DiToi animations.
	/// </summary>
	public bool distance65,distance553,distance63,distance521;
	/// <summary>
	/// onceTimeDistance1216 limits the defence reaction in the far band to one per entry; it is
	/// re-armed when distance leaves that band.
	/// </summary>
	public bool onceTimeDistance1216 = true, distance1216;
	/// <summary>
	/// boolDistance lets the mid-band pause trigger once per entry; both flags are reset when
	/// distance leaves that band.
	/// </summary>
	public bool boolTemp = true,boolDistance= true;
	public int tempInt;
	//bien runnning
	public float timeNgat,timeNgat1;
	/// <summary>
	/// Set while a DiToi walk is in progress; the close band clears it after 0.2 s plus a further
	/// 0.2 s, which unblocks the close-range back-run.
	/// </summary>
	public bool isRunning;
	public float timeRunning;
	public float timeNhayLui;
	/// <summary>
	/// Chooses run speed (pressA/pressD = 2) over walk speed (1) when a horizontal press is
	/// dispatched.
	/// </summary>
	public bool isRun;
	//hanh dong nhan lenh
	public bool isStart;
	//chanh muc tieu AI
	public bool isPressA;
	/// <summary>
	/// isPressA and isPressD are relative: at dispatch they map to the player's A or D according to
	/// sr.flipX. Each command flag goes together with the single shared isStart token, which the
	/// accepting dispatch block usually clears.
	/// </summary>
	public bool isPressD;
	public bool isPressW;
	public bool isPressS;
	public bool isPressE;
	//3 combo p dac biet
	public bool isPressAW;
	/// <summary>
	/// Jump commands are forwarded to scriptPlayer only while the Idle animation plays, and they
	/// stay raised until then.
	/// </summary>
	public bool isPressDW;
	//1 num
	public bool isPressH;
	public bool isPressJ;
	public bool isPressK;
	public bool isPressL;
	//2 num
	public bool isSkill1, isReloadSkill1 = true;
	/// <summary>
	/// isSkill* requests a skill; while isReloadSkill* is false the skill is cooling down and a new
	/// request cannot be confirmed.
	/// </summary>
	public float timeReloadSkill1;
	public bool isSkill5, isReloadSkill5 = true;
	public float timeReloadSkill5;
	//bien 2
    //dam bang chan phai
	public bool isPressSH, isReloadPressSH = true;
	/// <summary>
	/// Each press/reload pair works the same way: the press flag plus isStart opens the reload,
	/// during which the player flag is held true until the timer expires.
	/// </summary>
	public float timeReloadPressSH;
	public bool isPressSJ, isReloadPressSJ = true;
	public float timeReloadPressSJ;
	public bool isPressSK, isReloadPressSK = true;
	public float timeReloadPressSK;
	public bool isPressSL, isReloadPressSL = true;
	public float timeReloadPressSL;
	//bien 3
	//dam bang nhay
	public bool isPressWH, isReloadPressWH = true;
	public float timeReloadPressWH;
	public bool isPressWJ, isReloadPressWJ = true;
	public float timeReloadPressWJ;
	public bool isPressWK, isReloadPressWK = true;
	public float timeReloadPressWK;
	public bool isPressWL, isReloadPressWL = true;
	public float timeReloadPressWL;
	//bien chieu dac biet
	public bool isPressDWH, isReloadPressDWH = true;
	public float timeReloadPressDWH;
	public bool isPressAWH, isReloadPressAWH = true;
	public float timeReloadPressAWH;
	public bool isPressDWJ, isReloadPressDWJ = true;
	public float timeReloadPressDWJ;
	public bool isPressAWJ, isReloadPressAWJ = true;
	public float timeReloadPressAWJ;
	public bool isPressDWK, isReloadPressDWK = true;
	public float timeReloadPressDWK;
	public bool isPressAWK, isReloadPressAWK = true;
	public float timeReloadPressAWK;
	public bool isPressDWL, isReloadPressDWL = true;
	public float timeReloadPressDWL;
	public bool isPressAWL, isReloadPressAWL = true;
	public float timeReloadPressAWL;
	//TanCong, PhongThu
	public float timeTanCong;
	/// <summary>
	/// Attack/defence phase timers: isTanCong lasts 10 s, then isPhongThu lasts 3 s, then the cycle
	/// repeats.
	/// </summary>
	public bool isTanCong = true;
	public bool isPhongThu;
	public float timePhongThu;
	//thoi gian chay
	public bool onceTime;
	/// <summary>
	/// After a jump or back-run, onceTime goes false. For 0.1 s the A/D flags are cleared and no
	/// new jump or back-run starts.
	/// </summary>
	public float timeOnceTime;
	//bien nhay Toi,Lui
	public bool isJumpAI;
	/// <summary>
	/// isJumpAI marks a jump in progress for 0.9 s and keeps both jump reloads unavailable
	/// meanwhile.
	/// </summary>
	public float timeJumpAI;
	public bool isReloadNhayLui = true;
	public float timeReloadNhayLui;

	public bool isNhayLuiAI;
	public float timeNhayLuiAI;

	public bool isReloadChayLui = true;
	public float timeReloadChayLui;

	public bool isReloadNhayToi = true;
	public float timeReloadNhayToi;

	public bool isNhayToiAI;
	public float timeNhayToiAI;

	public bool isDiLui;
	public float timeDiLui;
	//di chuyen
	public bool isDiToi;
	public float timeDiToi;
	//Idle
	public bool isIdle;
	public float timeIdle;
	//hanh dong 1 num
	public float timeReloadPressH;
	public bool isReloadPressH=true;
	public float timeReloadPressJ;
	public bool isReloadPressJ=true;
	public float timeReloadPressK;
	public bool isReloadPressK=true;
	public float timeReloadPressL;
	public bool isReloadPressL=true;
	/// <summary>
	/// Time spent in the DiLui/DiToi animation while distance63 is set; reset whenever that
	/// animation is not playing.
	/// </summary>
	private float timeDiLuiAI;
	private float timeDiToiAI;
	/// <summary>
	/// Lets the combo builder insert at most one "wh" jump entry per generated combo.
	/// </summary>
	private bool isAddJumpAttackOnceTime = true;
	#endregion
	//khoi tao
	void Start(){
		//gan bien
		scriptPlayer.isAI = true;
		
		// Its flipX decides which of the two mirrored decision blocks Update runs and how the
		// relative A/D flags map to the player.
		sr = GetComponent<SpriteRenderer>();
		//initialize combo
		dict = new Dictionary<int, string>();
		// Slots come in groups of three: a plain attack, an S variant and a jump slot. The builder
		// walks them cyclically from a random start.
		dict.Add(0, "h"); dict.Add(1, "sh"); dict.Add(2, "wh");
		dict.Add(3, "j"); dict.Add(4, "sj"); dict.Add(5, "wh");
		dict.Add(6, "l"); dict.Add(7, "sl"); dict.Add(8, "wh");
		dict.Add(9, "k"); dict.Add(10, "sk"); dict.Add(11, "wh");
	}
	//kiem tra moi frame
	void Update(){
		//Player
		playerGO = gameObject.GetComponent<EnemyAndroid18>().playerGO;
		//dung update bang this
		if (isStopUpdate)
		{
			// Returning here skips every timer, so reload and phase timers resume where they
			// stopped once isStopUpdate is cleared.
			return;
		}
		#region tempHandle
		///////////////
		//xu ly temp
		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("DiLui")){
			
			//STT 548
			if(distance63==true)
			{
				// After 0.5 s of DiLui (0.8 s for DiToi) the A/D flags are dropped and distance63
				// is cleared. This disables both distance63-gated bands until the mid band is left
				// or an isIdle pause ends.
				timeDiLuiAI+=Time.deltaTime;
				if(timeDiLuiAI>0.5f){
					distance63=false;
					isPressD=false;
					isPressA=false;
				}
			}
		}
		else{
			// Leaving the animation resets the timer, so the 0.5 s counts one continuous DiLui
			// stretch.
			timeDiLuiAI=0;
		}
		
		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("DiToi")){
			
			//STT 548
			if(distance63==true)
			{
				timeDiToiAI+=Time.deltaTime;
				if(timeDiToiAI>0.8f){
					distance63=false;
					isPressD=false;
					isPressA=false;
				}
			}
		}
		else{
			timeDiToiAI=0;
		}
		//xu ly combo
		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
		{
			// isIdleAction is the main "not busy" test, used by almost every decision and by the
			// jump and skill dispatch.
			isIdleAction=true;
		}
		else
		{
			isIdleAction=false;
		}
		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpTaiCho"))
		{
			// Any jump or DoDon animation cancels skill mode; the skill gate below raises it again
			// only when grounded and Idle.
			modeSkill=false;
		}
		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpToi"))
		{
			modeSkill=false;
		}
		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpLui"))
		{
			modeSkill=false;
		}
		if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("DoDon"))
		{
			modeSkill=false;
		}
		#endregion

		//qua trai
		if (sr.flipX == true)
		{
			#region dieu kien
			//distance 2 nhan vat
			distance = gameObject.transform.position.x - playerGO.gameObject.transform.position.x;
			// In this branch the bands use negative distance. For example, this x = 2 and player x
			// = 8 give -6, which lies inside both (-9.5, -5) and (-6.5, -3).
			distanceChan2 = chan2.gameObject.transform.position.x-gameObject.transform.position.x;
			// mode1 needs chan2 close to this object and the player close to chan2. With
			// distanceChan2 = 1.5 and distance = -2, |1.5| < 2.8 and |-2 - 1.5| = 3.5 < 3.7, so
			// mode1 is chosen; otherwise mode2.
			if (Mathf.Abs(distanceChan2) < 2.8 && Mathf.Abs (distance-distanceChan2) < 3.7) {
				mode1=true;
				mode2=false;
			} else {
				mode2=true;
				mode1=false;
			}
			//bien random True False
			//tan cong
			if (isTanCong==true)
			{
				// Passing 10 s flips to defence, and on the same frame the defence block below
				// starts counting.
				timeTanCong+=Time.deltaTime;
				if (timeTanCong>10)
				{
					timeTanCong=0;
					isTanCong=false;
					isPhongThu=true;
				}
				else
				{
					isPhongThu=false;
				}
			}
			//phong thu
			if (isPhongThu==true)
			{
				// While defending, isTanCong is forced false each frame; after 3 s attack resumes
				// with timeTanCong already at 0.
				timePhongThu+=Time.deltaTime;
				if (timePhongThu>3)
				{
					timePhongThu=0;
					isPhongThu=false;
					isTanCong=true;
				}
				else
				{
					isTanCong=false;
				}
			}
			//thoi gian 2 lan xu ly
			//2 timer thoi luong nhay
			if (onceTime==false)
			{
				// A back-run sets isPressA together with onceTime = false, so here that press is
				// cleared on the next frame, and for 0.1 s no new jump or back-run can start.
				isPressA = false;
				isPressD = false;
				timeOnceTime += Time.deltaTime;
				if (timeOnceTime > 0.1f)
				{
					onceTime = true;
					timeOnceTime=0;
				}
			}
			//dam nhay
			#region
			//vi tri x
			if (scriptPlayer.speedUp < -0.1f && scriptPlayer.speedUp > -0.15f && scriptPlayer.grouded == false)
			{

				// The narrow airborne speedUp window (-0.15, -0.1) picks one moment of the jump at
				// which the jump attack is chosen; scriptPlayer.isPressDW, isPressAW or
				// isJumpTaiCho tells which jump is under way.
				if (scriptPlayer.isPressDW == true)
				{
					
					modeSkill=false;
					
					//STT 154
					if (onceTimeAttackJump == true)
					{
						// Consumed once per jump. valueRandom is drawn from 0..3 only when
						// isValueRandom3 is set, and every value leads to isPressDWH with isStart.
						onceTimeAttackJump=false;
						if (isValueRandom3==true)
						{
							isValueRandom3=false;
							valueRandom=Random.Range(0,4);
						}
						if(valueRandom==0)//DWH
						{
							isPressDWH = true;
							isStart=true;
						}
						
						if(valueRandom==1)//DWJ
						{
							isPressDWH = true;
							isStart=true;
						}
						
						if(valueRandom==2)//DWK
						{
							isPressDWH = true;
							isStart=true;
						}
						
						if(valueRandom==3)//DWL
						{
							isPressDWH = true;
							isStart=true;
						}
					}
				}
				
				if (scriptPlayer.isPressAW == true)
				{
					modeSkill=false;
					//STT 652
					if (onceTimeAttackJump == true)
					{
						onceTimeAttackJump=false;
						if (isValueRandom3==true)
						{
							isValueRandom3=false;
							valueRandom=Random.Range(0,4);
						}
						if(valueRandom==0)//AWH
						{
							isPressAWH = true;
							isStart=true;
						}
						
						if(valueRandom==1)//AWJ
						{
							isPressAWH = true;
							isStart=true;
						}
						
						if(valueRandom==2)//AWK
						{
							isPressAWH = true;
							isStart=true;
						}
						
						if(valueRandom==3)//AWL
						{
							isPressAWH = true;
							isStart=true;
						}
					}
				}
				
				if (scriptPlayer.isJumpTaiCho == true)
				{
					modeSkill=false;
					//STT 862
					if (onceTimeAttackJump == true)
					{
						onceTimeAttackJump=false;
						if (isValueRandom3==true)
						{
							isValueRandom3=false;
							// This jump reuses typeAttackW from the W combo entry that launched
							// it, instead of a random draw.
							valueRandom=typeAttackW;
						}
						if(valueRandom==0)//WH
						{
							isPressWH = true;
							isStart=true;
						}
						
						if(valueRandom==1)//WJ
						{
							isPressWH = true;
							isStart=true;
						}
						
						if(valueRandom==2)//WK
						{
							isPressWH = true;
							isStart=true;
						}
						
						if(valueRandom==3)//WL
						{
							isPressWH = true;
							isStart=true;
						}
					}
				}
			}
			//reloadJumpAttack
			if (scriptPlayer.speedUp < -0.9f)
			{
				// Re-arms the jump-attack latch once the fall is faster than 0.9, so the next jump
				// gets a fresh choice.
				onceTimeAttackJump = true;
				isValueRandom3=true;
			}
			#endregion
			//bien dieu khien than thai
			#region
			if (distance > -8.5f && distance < 0f && scriptPlayer.enemy.manaEnemy >= 25f
				&& isIdleAction == true && scriptPlayer.grouded == true) {
				// Skill mode needs the player within 8.5 units on this side, at least 25 mana on
				// scriptPlayer.enemy, the Idle animation and ground contact.
				modeSkill=true;
			}
			if ((distance > -8.5f && distance < 0f && scriptPlayer.enemy.manaEnemy < 25f) ||
				(distance<-8.5f || scriptPlayer.grouded == false))
			{
				// Leaving range, low mana or going airborne cancels pending skill requests and
				// re-arms the valueRandom4 latch.
				modeSkill=false;
				isValueRandom4=true;
				isSkill1=false;
				isSkill5=false;
			}
			#endregion
			//than thai
			#region
			if (modeSkill == true) {
				
				//STT 978
				if (isValueRandom4 == true) {
					isValueRandom4=false;
					// valueRandom4 is fixed at 10, which lies inside the Skill1 window [0, 15) and
					// outside the Skill5 window [65, 100).
					valueRandom4=10;
				}
				// Attempts are spaced by timeModeSkill: it grows on every frame this check fails
				// and resets when an attempt is made.
				if (isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true && isRun == false && timeModeSkill > 0.05f) {
					timeModeSkill=0;
					
					//STT 409
					if (isReloadSkill1 == true && scriptPlayer.enemy.manaEnemy >= 200 && valueRandom4 >= 0 && valueRandom4 < 15) {
						// Skill1 also needs 200 mana and a finished 10 s reload; the request is
						// confirmed only in the dispatch tail.
						isSkill1=true;
						isStart=true;
					}
                    
					//STT 504
					if (isReloadSkill5 == true && scriptPlayer.enemy.manaEnemy >= 35 && valueRandom4 >= 65 && valueRandom4 < 100) {
						isSkill5=true;
						isStart=true;
					}
				} else {
					timeModeSkill+=Time.deltaTime;
				}
			}
			#endregion
			//tao combo tan cong
			#region
			//STT 59
			if (countCombo == 0 && createCombo == true)
			{
				// Random.Range with ints excludes the upper bound, so comboRange is 15, 16 or 17
				// and the start slot is 0..11.
				comboRange = Random.Range(15, 18);
				int temp = Random.Range(0, 12);
				
				for (int i = 0; i < comboRange; i++)
				{
					// A jump slot contributes one "wh" the first time it is met and is skipped
					// after that; the walk then moves to the next slot.
					if(temp==2 || temp==5 || temp==8)
					{
						if(isAddJumpAttackOnceTime==true)
						{
							//Add attack Jump
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime=false;
							temp+=1;
						}
						else
						{
							temp+=1;
						}
						
					}
					
					// Slot 11 is the last jump slot, so besides the optional "wh" it wraps the
					// walk back to 0.
					if (temp == 11)
					{
						if(isAddJumpAttackOnceTime==true)
						{
							//Add attack Jump
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime=false;
							temp=0;
						}
						else
						{
							temp=0;
						}
					}
					
					// Every iteration adds exactly one plain attack. With start 0 and comboRange
					// 15 the list runs h, sh, wh (slot 2), j, sj, then slot 5 is skipped, l, sl,
					// and so on, giving 16 entries.
					combo.Add(dict[temp]);
					temp += 1;
					if (temp == 12)
					{
						temp = 0;
					}
				}
				// countCombo and dem both start at the list length, so the first entry read is
				// combo[0].
				countCombo = combo.Count;
				dem = countCombo;
				createCombo = false;
				// Re-armed for the next combo so that it can again contain one jump entry.
				isAddJumpAttackOnceTime=true;
			}
			//reload attack Jump
			if (scriptPlayer.isJumping == true && scriptPlayer.grouded == true)
			{
				// Landing after a jump re-allows the next W combo step.
				onceTimeW = true;
			}
			//reload
			if (onceTimeW == false && isIdleAction == true)
			{
				// After 0.5 s of Idle with onceTimeW still false, it is restored, so a W entry
				// whose jump attack never fired can press W again.
				timeOnceTimeW += Time.deltaTime;
				if (timeOnceTimeW > 0.5f)
				{
					timeOnceTimeW = 0;
					onceTimeW = true;
				}
			}
			#endregion
			//bien trang thai tan cong
			#region
			if (modeTanCong == true)
			{
				// Forcing mode1 and mode2 off keeps the approach, jump and band logic below
				// inactive while a combo plays; both are recomputed at the start of the next
				// frame.
				mode1 = false;
				mode2 = false;
				
				//STT 520
				if (countCombo > 0)
				{
					//STT 522 giua dam bang
					if (combo[dem - countCombo] == "wh" && isIdleAction == true)
					{
						// A W entry waits for 0.2 s of accumulated Idle time, then presses W once
						// per onceTimeW. The jump attack itself comes later from the JumpTaiCho
						// window, which uses typeAttackW.
						timeAttackW += Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true) {
								onceTimeW=false;
								isPressW = true;
								isStart=true;
								// typeAttackW is 0 here, and the JumpTaiCho window reads it to
								// choose the jump attack.
								typeAttackW=0;
							}
							
							timeAttackW = 0;
						}
					}
					//STT 602 giua dam bang
					if (combo[dem - countCombo] == "wj" && isIdleAction == true)
					{
						timeAttackW += Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true) {
								onceTimeW=false;
								isPressW = true;
								isStart=true;
								typeAttackW=1;
							}
							
							timeAttackW = 0;
						}
					}
					//STT 704 giua dam bang
					if (combo[dem - countCombo] == "wk" && isIdleAction == true)
					{
						timeAttackW += Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true) {
								onceTimeW=false;
								isPressW = true;
								isStart=true;
								typeAttackW=2;
							}
							
							timeAttackW = 0;
						}
					}
					//STT 786 giua dam bang
					if (combo[dem - countCombo] == "wl" && isIdleAction == true)
					{
						timeAttackW += Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true) {
								onceTimeW=false;
								isPressW = true;
								isStart=true;
								typeAttackW=3;
							}
							
							timeAttackW = 0;
						}
					}
					
					//STT 858
					{
						// Plain entries raise their press flag and isStart on every frame they are
						// current. The entry advances only when the matching reload in the
						// dispatch tail expires and decrements countCombo.
						if (combo[dem - countCombo] == "h")
						{
							isPressH = true;
							isStart=true;
						}
					}
					//STT 960
					{
						if (combo[dem - countCombo] == "sh")
						{
							isPressSH = true;
							isStart=true;
						}
					}
					//STT 1062
					{
						if (combo[dem - countCombo] == "j")
						{
							isPressJ = true;
							isStart=true;
						}
					}
					//STT 1164
					{
						if (combo[dem - countCombo] == "sj")
						{
							isPressSJ = true;
							isStart=true;
						}
					}
					//STT 1266
					{
						if (combo[dem - countCombo] == "k")
						{
							isPressK = true;
							isStart=true;
						}
					}
					//STT 1368
					{
						if (combo[dem - countCombo] == "sk")
						{
							isPressSK = true;
							isStart=true;
						}
					}
					//STT 1470
					{
						if (combo[dem - countCombo] == "l")
						{
							isPressL = true;
							isStart=true;
						}
					}
					//STT 1572
					{
						if (combo[dem - countCombo] == "sl")
						{
							isPressSL = true;
							isStart=true;
						}
					}
				}
				else
				{
					// Combo finished: clearing the list and setting createCombo makes the builder
					// above produce a new one on the next frame.
					modeTanCong = false;
					combo.Clear();
					createCombo = true;
				}
			}
			#endregion
			//nhay toi
			#region
			//STT 1756 nhay dam bang chan toi
			if (mode1 == true && mode2 == false && modeTanCong == false &&
				isReloadNhayToi == true && isNhayLuiAI == false &&
				onceTime == true && isJumpAI == false && isNhayToiAI == false &&
				isDiLui == false && isDiToi == false &&
				isIdleAction == true)
			{
				
				// In mode1 an AW jump is pressed and onceTime is dropped, which blocks further
				// jumps and back-runs for 0.1 s and releases A/D.
				isPressAW = true;
				isStart=true;
				isJumpAI = true;
				onceTime = false;
			}
			#endregion
			#region mode2
			//STT 3025
			if (mode2 == true && mode1 == false && modeTanCong == false)
			{
				//nhay lui
				
				
				//STT 1949
				if (distance > -17f && distance < -8f)
				{
					// Far band (-17, -8): in the attack phase the AI starts a DiToi run; in the
					// defence phase it reacts once per entry.
					distance1216=true;
					//STT 2191 tan cong
					if (isTanCong == true && isPhongThu == false && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
					{
						
						isRun=true;
						isPressD = true;
						isStart=true;
						isDiToi = true;
						isRandomTime=true;
					}
					//STT 2147 phong thu
					if (isTanCong == false && isPhongThu == true && onceTimeDistance1216==true) {
						
						if(isValueRandom1==true)
						{
							isValueRandom1=false;
							// Random.Range(0, 2) gives 0 or 1: 0 means a DW jump and 1 a back-run.
							// Both end the defence phase early by restoring isTanCong.
							valueRandom=Random.Range(0,2);
						}
						if(valueRandom==0)
						{
							//STT 2062 nhay dam bang
							if (onceTime == true && isJumpAI == false && isNhayLuiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
							{
								isPressDW = true;
								isStart=true;
								isJumpAI = true;
								onceTime = false;
								onceTimeDistance1216=false;
								isTanCong=true;isPhongThu=false;
							}
						}
						else
						{
							//STT 2126 chay lui
							if (onceTime == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
							{
								// The back-run uses isPressA with isRun, so dispatch sends run
								// speed 2; isNhayLuiAI then blocks other moves for 0.45 s.
								isRun=true;
								isPressD = false;
								isPressA = true;
								isStart=true;
								onceTime = false;
								isNhayLuiAI = true;
								onceTimeDistance1216=false;
								isTanCong=true;isPhongThu=false;
							}
						}
					}
				}
				else{
					distance1216=false;
					onceTimeDistance1216=true;
					isValueRandom1=true;
				}
				
				//STT 2312
				if(distance63 == true)
					
				{
					// Band (-9.5, -5) is checked only while distance63 is set. It picks an AW jump
					// in the attack phase or a DW jump in the defence phase, each needing its 3 s
					// jump reload.
					if (distance > -9.5 && distance < -5f)
					{
						distance65=true;
						//STT 2314 nhay dam bang chan
						if (isTanCong == true && isPhongThu == false && isReloadNhayToi == true && onceTime == true && isJumpAI == false && isNhayToiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isPressAW = true;
							isStart=true;
							isJumpAI = true;
							onceTime = false;
						}
						//STT 2475 nhay dam bang tay
						if (isTanCong == false && isPhongThu == true && isReloadNhayLui == true && onceTime == true && isJumpAI == false && isNhayLuiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isPressDW = true;
							isStart=true;
							isJumpAI = true;
							onceTime = false;
						}
					}
					else
					{
						distance65=false;
					}
				}
				
				//STT 2584
				if (distance > -6.5f && distance < -3f)
				{
					// The mid band (-6.5, -3) overlaps the band above. Entering it while
					// distance65 is set and distance521 is not triggers one isIdle pause per
					// entry.
					distance553=true;
					
					//STT 2842
					if(distance65 == true && distance553 == true && distance521 == false && boolDistance == true && isIdleAction == true)
					{
						boolDistance=false;
						if(boolTemp==true)
						{
							boolTemp=false;
							tempInt=0;
						}
						
						if(tempInt==0)
						{
							//STT 2716 - Idle
							isIdle = true;
						}
					}
				}
				else
				{
					distance553=false;
					boolTemp=true;
					boolDistance = true;
					// Leaving the mid band re-arms the pause and restores distance63, which
					// re-enables the gated bands.
					distance63=true;
				}
				//STT 3008
				if(distance63 == true)
					
				{
					if (distance > -5f && distance < -2.1f)
					{
						// Band (-5, -2.1) starts a short walk: DiLui in the defence phase and
						// DiToi in the attack phase, each with a random duration drawn in its
						// timer block.
						distance521=true;
						//STT 3100
						if (isTanCong == false && isPhongThu == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isRun = false;
							isPressA = true;
							isStart=true;
							isDiLui = true;
							isRandomTime=true;
						}
						
						//STT 3078
						if (isTanCong == true && isPhongThu == false && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isRun = false;
							isPressD = true;
							isStart=true;
							isDiToi = true;
							isRandomTime=true;
						}
						
					}
					else
					{
						distance521=false;
					}
				}
				
				//STT 3141
				if (distance > -2.5f && distance < -0.6f)
				{
					// Close band (-2.5, -0.6): after 0.2 s here, isRunning is cleared after a
					// further 0.2 s, which lets the close-range back-run below fire.
					timeNhayLui += Time.deltaTime;
					
					if (timeNhayLui > 0.2f && isRunning == true)
					{
						timeRunning += Time.deltaTime;
						
						if (timeRunning > 0.2)
						{
							isRunning = false;
							timeRunning = 0;
						}
					}
				}
				else
				{
					timeNhayLui = 0;
					
					// Re-arms the close-range choice; valueRandom is then set to 0, the only value
					// that permits the back-run.
					isValueRandom2 = true;
				}
			}
			
			#region
			//thoi gian di toi
			if (isDiToi == true)
			{
				// DiToi ends after a random 0.7–1 s. It ends earlier, with modeTanCong switched
				// on, once distance rises above -2.1.
				timeDiToi += Time.deltaTime;
				if (isRandomTime==true)
				{
					isRandomTime=false;
					// Random.Range with floats includes both ends, so the walk lasts between 0.7
					// and 1 s.
					timeRandom=Random.Range(0.7f,1f);
				}
				if (timeDiToi >= timeRandom)
				{
					
					isRun=false;
					isDiToi = false;
					timeDiToi = 0;
					isPressD = false;
					isRunning = false;
					
				}
				else
				{
					//giu im khi di toi
					isRunning = true;
					if (distance > -2.1f)
					{
						isRun=false;
						isDiToi = false;
						timeDiToi = 0;
						isPressD = false;
						modeTanCong = true;
					}
				}
			}
			#endregion
			//khong dung nhay toi lui
			#region
			//thoi gian reload nhay toi lui
			if (isJumpAI == true)
			{
				// Keeps both jump reloads unavailable while the jump lasts. Their 3 s timers run
				// from the first jump frame, so with a 0.9 s jump about 2.1 s remain afterwards.
				isReloadNhayLui = false;isReloadNhayToi=false;
				timeJumpAI += Time.deltaTime;
				if (timeJumpAI > 0.9f)
				{
					timeJumpAI = 0;
					isJumpAI = false;
				}
			}
			//nhay lui
			if (isReloadNhayLui == false)
			{
				timeReloadNhayLui += Time.deltaTime;
				if (timeReloadNhayLui > 3f)
				{
					timeReloadNhayLui = 0;
					isReloadNhayLui = true;
				}
			}
			//nhay Toi
			if (isReloadNhayToi == false)
			{
				timeReloadNhayToi += Time.deltaTime;
				if (timeReloadNhayToi > 3)
				{
					timeReloadNhayToi = 0;
					isReloadNhayToi = true;
				}
			}
			//reload chay lui
			if (isReloadChayLui == false)
			{
				timeReloadChayLui += Time.deltaTime;
				if (timeReloadChayLui > 3)
				{
					timeReloadChayLui = 0;
					isReloadChayLui = true;
					// When the back-run reload expires, it also withdraws any pending isStart and
					// the E press.
					isStart=false;
					isPressE=false;
				}
			}
			//idle
			if (isIdle == true)
			{
				
				// The pause suppresses distance63 for 0.1 s in this branch (1 s in the other
				// branch), disabling the gated bands meanwhile.
				distance63=false;
				timeIdle+=Time.deltaTime;
				if(timeIdle>0.1f)
				{
					timeIdle=0;
					distance63=true;
					isIdle=false;
				}
			}
			//thoi gian di lui
			if (isDiLui == true)
			{
				timeDiLui += Time.deltaTime;
				if (isRandomTime==true)
				{
					isRandomTime=false;
					// DiLui lasts 0.4–0.55 s unless distance rises above -2.1 first, which starts
					// the combo instead.
					timeRandom=Random.Range(0.4f,0.55f);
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
						isRun=false;
						isDiLui = false;
						timeDiLui = 0;
						isPressA = false;
						modeTanCong = true;
					}
				}
			}
			
			// Close-range back-run: allowed only when no DiToi run holds isRunning and distance is
			// in (-2.1, -0.6), gated by its own 3 s reload.
			if (isRunning == false && distance > -2.1f && distance < -0.6f)
			{
				
				if(isValueRandom2==true)
				{
					isValueRandom2=false;
					// Fixed at 0, so this check always permits the back-run once the other gates
					// pass.
					valueRandom=0;
				}
				//STT 995
				if (isReloadChayLui == true && valueRandom == 0 && onceTime == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
				{
					
					isRun=true;
					isPressD = false;
					isPressA = true;
					isStart=true;
					onceTime = false;
					isNhayLuiAI = true;
					isReloadChayLui = false;
				}
			}
			//thoi gian nhay lui
			if (isNhayLuiAI == true)
			{
				// Back-run busy window of 0.45 s, during which walks, jumps and skills are
				// blocked.
				timeNhayLuiAI+=Time.deltaTime;
				if(timeNhayLuiAI>0.45f)
				{
					timeNhayLuiAI=0;
					isNhayLuiAI=false;
				}
			}
			#endregion
			#endregion
			#endregion
		}
		else
		{
			#region
			//distance 2 nhan vat
			distance = gameObject.transform.position.x - playerGO.gameObject.transform.position.x;
			// Mirror of the flipX branch using chan1 and positive distance. For example, this x =
			// 8 and player x = 2 give 6, which lies inside both (5, 9.5) and (3, 6.5).
			distanceChan1 = chan1.gameObject.transform.position.x-gameObject.transform.position.x;
			if (Mathf.Abs(distanceChan1) < 2.8 && Mathf.Abs (distance-distanceChan1) < 3.7) {
				mode1=true;
				mode2=false;
			} else {
				mode2=true;
				mode1=false;
			}
			//bien random True False
			//tan cong
			if (isTanCong==true)
			{
				timeTanCong+=Time.deltaTime;
				if (timeTanCong>10)
				{
					timeTanCong=0;
					isTanCong=false;
					isPhongThu=true;
				}
				else
				{
					isPhongThu=false;
				}
			}
			//phong thu
			if (isPhongThu==true)
			{
				timePhongThu+=Time.deltaTime;
				if (timePhongThu>3)
				{
					timePhongThu=0;
					isPhongThu=false;
					isTanCong=true;
				}
				else
				{
					isTanCong=false;
				}
			}
			//thoi gian 2 lan xu ly
			//2 timer thoi luong nhay
			if (onceTime==false)
			{
				isPressA = false;
				isPressD = false;
				timeOnceTime += Time.deltaTime;
				if (timeOnceTime > 0.1f)
				{
					onceTime = true;
					timeOnceTime=0;
				}
			}
			//dam nhay
			#region
			//vi tri x
			if (scriptPlayer.speedUp < -0.1f && scriptPlayer.speedUp > -0.15f && scriptPlayer.grouded == false)
			{
				if (scriptPlayer.isPressDW == true)
				{
					
					modeSkill=false;
					
					//STT 154
					if (onceTimeAttackJump == true)
					{
						onceTimeAttackJump=false;
						if (isValueRandom3==true)
						{
							isValueRandom3=false;
							valueRandom=Random.Range(0,4);
						}
						if(valueRandom==0)//DWH
						{
							isPressDWH = true;
							isStart=true;
						}
						
						if(valueRandom==1)//DWJ
						{
							isPressDWH = true;
							isStart=true;
						}
						
						if(valueRandom==2)//DWK
						{
							isPressDWH = true;
							isStart=true;
						}
						
						if(valueRandom==3)//DWL
						{
							isPressDWH = true;
							isStart=true;
						}
					}
				}
				
				if (scriptPlayer.isPressAW == true)
				{
					modeSkill=false;
					//STT 652
					if (onceTimeAttackJump == true)
					{
						onceTimeAttackJump=false;
						if (isValueRandom3==true)
						{
							isValueRandom3=false;
							valueRandom=Random.Range(0,4);
						}
						if(valueRandom==0)//AWH
						{
							isPressAWH = true;
							isStart=true;
						}
						
						if(valueRandom==1)//AWJ
						{
							isPressAWH = true;
							isStart=true;
						}
						
						if(valueRandom==2)//AWK
						{
							isPressAWH = true;
							isStart=true;
						}
						
						if(valueRandom==3)//AWL
						{
							isPressAWH = true;
							isStart=true;
						}
					}
				}
				
				if (scriptPlayer.isJumpTaiCho == true)
				{
					modeSkill=false;
					//STT 862
					if (onceTimeAttackJump == true)
					{
						onceTimeAttackJump=false;
						if (isValueRandom3==true)
						{
							isValueRandom3=false;
							valueRandom=typeAttackW;
						}
						if(valueRandom==0)//WH
						{
							isPressWH = true;
							isStart=true;
						}
						
						if(valueRandom==1)//WJ
						{
							isPressWH = true;
							isStart=true;
						}
						
						if(valueRandom==2)//WK
						{
							isPressWH = true;
							isStart=true;
						}
						
						if(valueRandom==3)//WL
						{
							isPressWH = true;
							isStart=true;
						}
					}
				}
			}
			//reloadJumpAttack
			if (scriptPlayer.speedUp < -0.9f)
			{
				onceTimeAttackJump = true;
				isValueRandom3=true;
			}
			#endregion
			//bien dieu khien than thai
			#region
			if (distance > 0f && distance < 8.5f && scriptPlayer.enemy.manaEnemy >= 25f
				&& isIdleAction == true && scriptPlayer.grouded == true) {
				// Same skill gate with the sign flipped: distance must be in (0, 8.5).
				modeSkill=true;
			}
			if ((distance > 0f && distance < 8.5f && scriptPlayer.enemy.manaEnemy < 25f) ||
				(distance>8.5f || scriptPlayer.grouded == false))
			{
				modeSkill=false;
				isValueRandom4=true;
				isSkill1=false;
				isSkill5=false;
			}
			#endregion
			//than thai
			#region
			if (modeSkill == true) {
				
				//STT 978
				if (isValueRandom4 == true) {
					isValueRandom4=false;
					valueRandom4=10;
				}
				// Unlike the flipX branch, this gate does not check isRun.
				if (isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true && timeModeSkill > 0.05f) {
					timeModeSkill=0;
					
					//STT 409
					if (isReloadSkill1 == true && scriptPlayer.enemy.manaEnemy >= 200 && valueRandom4 >= 0 && valueRandom4 < 15) {
						isSkill1=true;
						isStart=true;
					}
                    
					//STT 504
					if (isReloadSkill5 == true && scriptPlayer.enemy.manaEnemy >= 35 && valueRandom4 >= 65 && valueRandom4 < 100) {
						isSkill5=true;
						isStart=true;
					}
				} else {
					timeModeSkill+=Time.deltaTime;
				}
			}
			#endregion
			//tao combo tan cong
			#region
			//STT 59
			if (countCombo == 0 && createCombo == true)
			{
				comboRange = Random.Range(15, 18);
				int temp = Random.Range(0, 12);
				
				for (int i = 0; i < comboRange; i++)
				{
					if(temp==2 || temp==5 || temp==8)
					{
						if(isAddJumpAttackOnceTime==true)
						{
							//Add attack Jump
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime=false;
							temp+=1;
						}
						else
						{
							temp+=1;
						}
						
					}
					
					if (temp == 11)
					{
						if(isAddJumpAttackOnceTime==true)
						{
							//Add attack Jump
							combo.Add(dict[temp]);
							isAddJumpAttackOnceTime=false;
							temp=0;
						}
						else
						{
							temp=0;
						}
					}
					
					combo.Add(dict[temp]);
					temp += 1;
					if (temp == 12)
					{
						temp = 0;
					}
				}
				countCombo = combo.Count;
				dem = countCombo;
				createCombo = false;
				isAddJumpAttackOnceTime=true;
			}
			//reload attack Jump
			if (scriptPlayer.isJumping == true && scriptPlayer.grouded == true)
			{
				onceTimeW = true;
			}
			//reload
			if (onceTimeW == false && isIdleAction == true)
			{
				timeOnceTimeW += Time.deltaTime;
				if (timeOnceTimeW > 0.5f)
				{
					timeOnceTimeW = 0;
					onceTimeW = true;
				}
			}
			#endregion
			//bien trang thai tan cong
			#region
			if (modeTanCong == true)
			{
				mode1 = false;
				mode2 = false;
				
				//STT 520
				if (countCombo > 0)
				{
					//STT 522 giua dam bang
					if (combo[dem - countCombo] == "wh" && isIdleAction == true)
					{
						timeAttackW += Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true) {
								onceTimeW=false;
								isPressW = true;
								isStart=true;
								typeAttackW=0;
							}
							
							timeAttackW = 0;
						}
					}
					//STT 602 giua dam bang
					if (combo[dem - countCombo] == "wj" && isIdleAction == true)
					{
						timeAttackW += Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true) {
								onceTimeW=false;
								isPressW = true;
								isStart=true;
								typeAttackW=1;
							}
							
							timeAttackW = 0;
						}
					}
					//STT 704 giua dam bang
					if (combo[dem - countCombo] == "wk" && isIdleAction == true)
					{
						timeAttackW += Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true) {
								onceTimeW=false;
								isPressW = true;
								isStart=true;
								typeAttackW=2;
							}
							
							timeAttackW = 0;
						}
					}
					//STT 786 giua dam bang
					if (combo[dem - countCombo] == "wl" && isIdleAction == true)
					{
						timeAttackW += Time.deltaTime;
						if (timeAttackW > 0.2f)
						{
							if (onceTimeW == true) {
								onceTimeW=false;
								isPressW = true;
								isStart=true;
								typeAttackW=3;
							}
							
							timeAttackW = 0;
						}
					}
					
					//STT 858
					{
						if (combo[dem - countCombo] == "h")
						{
							isPressH = true;
							isStart=true;
						}
					}
					//STT 960
					{
						if (combo[dem - countCombo] == "sh")
						{
							isPressSH = true;
							isStart=true;
						}
					}
					//STT 1062
					{
						if (combo[dem - countCombo] == "j")
						{
							isPressJ = true;
							isStart=true;
						}
					}
					//STT 1164
					{
						if (combo[dem - countCombo] == "sj")
						{
							isPressSJ = true;
							isStart=true;
						}
					}
					//STT 1266
					{
						if (combo[dem - countCombo] == "k")
						{
							isPressK = true;
							isStart=true;
						}
					}
					//STT 1368
					{
						if (combo[dem - countCombo] == "sk")
						{
							isPressSK = true;
							isStart=true;
						}
					}
					//STT 1470
					{
						if (combo[dem - countCombo] == "l")
						{
							isPressL = true;
							isStart=true;
						}
					}
					//STT 1572
					{
						if (combo[dem - countCombo] == "sl")
						{
							isPressSL = true;
							isStart=true;
						}
					}
				}
				else
				{
					modeTanCong = false;
					combo.Clear();
					createCombo = true;
				}
			}
			#endregion
			//nhay toi
			#region
			//STT 1756 nhay dam bang chan toi
			if (mode1 == true && mode2 == false && modeTanCong == false &&
				isReloadNhayToi == true && isNhayLuiAI == false &&
				onceTime == true && isJumpAI == false && isNhayToiAI == false &&
				isDiLui == false && isDiToi == false &&
				isIdleAction == true)
			{
				
				isPressAW = true;
				isStart=true;
				isJumpAI = true;
				onceTime = false;
			}
			#endregion
			#region mode2
			//STT 3025
			if (mode2 == true && mode1 == false && modeTanCong == false)
			{
				//nhay lui
				
				
				//STT 1949
				if (distance > 8f && distance < 17f)
				{
					// Far band (8, 17). Here isPressA starts DiToi, which with flipX false maps to
					// the player's A, the same player flag the flipX branch reaches through
					// isPressD.
					distance1216=true;
					//STT 2191 tan cong
					if (isTanCong == true && isPhongThu == false && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
					{
						
						isRun=true;
						isPressA = true;
						isStart=true;
						isDiToi = true;
						isRandomTime=true;
					}
					//STT 2147 phong thu
					if (isTanCong == false && isPhongThu == true && onceTimeDistance1216==true) {
						
						if(isValueRandom1==true)
						{
							isValueRandom1=false;
							valueRandom=Random.Range(0,2);
						}
						if(valueRandom==0)
						{
							//STT 2062 nhay dam bang
							if (onceTime == true && isJumpAI == false && isNhayLuiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
							{
								isPressDW = true;
								isStart=true;
								isJumpAI = true;
								onceTime = false;
								onceTimeDistance1216=false;
								isTanCong=true;isPhongThu=false;
							}
						}
						else
						{
							//STT 2126 chay lui
							if (onceTime == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
							{
								isRun=true;
								// The back-run here uses isPressD with isRun, the mirror of the
								// flipX branch.
								isPressD = true;
								isPressA = false;
								isStart=true;
								onceTime = false;
								isNhayLuiAI = true;
								onceTimeDistance1216=false;
								isTanCong=true;isPhongThu=false;
							}
						}
					}
				}
				else{
					distance1216=false;
					onceTimeDistance1216=true;
					isValueRandom1=true;
				}
				
				//STT 2312
				if(distance63 == true)
					
				{
					if (distance > 5f && distance < 9.5)
					{
						distance65=true;
						//STT 2314 nhay dam bang chan
						if (isTanCong == true && isPhongThu == false && isReloadNhayToi == true && onceTime == true && isJumpAI == false && isNhayToiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isPressAW = true;
							isStart=true;
							isJumpAI = true;
							onceTime = false;
						}
						//STT 2475 nhay dam bang tay
						if (isTanCong == false && isPhongThu == true && isReloadNhayLui == true && onceTime == true && isJumpAI == false && isNhayLuiAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isPressDW = true;
							isStart=true;
							isJumpAI = true;
							onceTime = false;
						}
					}
					else
					{
						distance65=false;
					}
				}
				
				//STT 2584
				if (distance > 3f && distance < 6.5)
				{
					distance553=true;
					
					//STT 2842
					if(distance65 == true && distance553 == true && distance521 == false && boolDistance == true && isIdleAction == true)
					{
						boolDistance=false;
						if(boolTemp==true)
						{
							boolTemp=false;
							tempInt=0;
						}
						
						if(tempInt==0)
						{
							//STT 2716 - Idle
							isIdle = true;
						}
					}
				}
				else
				{
					distance553=false;
					boolTemp=true;
					boolDistance = true;
					distance63=true;
				}
				//STT 3008
				if(distance63 == true)
					
				{
					if (distance > 2.1f && distance < 5f)
					{
						distance521=true;
						//STT 3100
						if (isTanCong == false && isPhongThu == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isRun = false;
							isPressD = true;
							isStart=true;
							isDiLui = true;
							isRandomTime=true;
						}
						
						//STT 3078
						if (isTanCong == true && isPhongThu == false && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
						{
							isRun = false;
							isPressA = true;
							isStart=true;
							isDiToi = true;
							isRandomTime=true;
						}
						
					}
					else
					{
						distance521=false;
					}
				}
				
				//STT 3141
				if (distance > 0.6f && distance < 2.5f)
				{
					timeNhayLui += Time.deltaTime;
					
					if (timeNhayLui > 0.2f && isRunning == true)
					{
						timeRunning += Time.deltaTime;
						
						if (timeRunning > 0.2)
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
			
			#region
			//thoi gian di toi
			if (isDiToi == true)
			{
				timeDiToi += Time.deltaTime;
				if (isRandomTime==true)
				{
					isRandomTime=false;
					timeRandom=Random.Range(0.7f,1f);
				}
				if (timeDiToi >= timeRandom)
				{
					
					isRun=false;
					isDiToi = false;
					timeDiToi = 0;
					isPressA = false;
					isRunning = false;
					
				}
				else
				{
					//giu im khi di toi
					isRunning = true;
					// The combo starts once distance drops below 2.1 on this side.
					if (distance < 2.1f)
					{
						isRun=false;
						isDiToi = false;
						timeDiToi = 0;
						isPressA = false;
						modeTanCong = true;
					}
				}
			}
			#endregion
			//khong dung nhay toi lui
			#region
			//thoi gian reload nhay toi lui
			if (isJumpAI == true)
			{
				isReloadNhayLui = false;isReloadNhayToi=false;
				timeJumpAI += Time.deltaTime;
				if (timeJumpAI > 0.9f)
				{
					timeJumpAI = 0;
					isJumpAI = false;
				}
			}
			//nhay lui
			if (isReloadNhayLui == false)
			{
				timeReloadNhayLui += Time.deltaTime;
				if (timeReloadNhayLui > 3f)
				{
					timeReloadNhayLui = 0;
					isReloadNhayLui = true;
				}
			}
			//nhay Toi
			if (isReloadNhayToi == false)
			{
				timeReloadNhayToi += Time.deltaTime;
				if (timeReloadNhayToi > 3)
				{
					timeReloadNhayToi = 0;
					isReloadNhayToi = true;
				}
			}
			//reload chay lui
			if (isReloadChayLui == false)
			{
				timeReloadChayLui += Time.deltaTime;
				if (timeReloadChayLui > 3)
				{
					timeReloadChayLui = 0;
					isReloadChayLui = true;
					isStart=false;
					isPressE=false;
				}
			}
			//idle
			if (isIdle == true)
			{
				
				distance63=false;
				timeIdle+=Time.deltaTime;
				// The pause lasts 1 s in this branch, against 0.1 s in the flipX branch.
				if(timeIdle>1f)
				{
					timeIdle=0;
					distance63=true;
					isIdle=false;
				}
			}
			//thoi gian di lui
			if (isDiLui == true)
			{
				timeDiLui += Time.deltaTime;
				if (isRandomTime==true)
				{
					isRandomTime=false;
					timeRandom=Random.Range(0.4f,0.55f);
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
						isRun=false;
						isDiLui = false;
						timeDiLui = 0;
						isPressD = false;
						modeTanCong = true;
					}
				}
			}
			
			// Close-range back-run band (0.6, 2.1), mirroring the flipX branch.
			if (isRunning == false && distance > 0.6f && distance < 2.1f)
			{
				
				if(isValueRandom2==true)
				{
					isValueRandom2=false;
					valueRandom=0;
				}
				//STT 995
				if (isReloadChayLui == true && valueRandom == 0 && onceTime == true && isNhayLuiAI == false && isJumpAI == false && isDiLui == false && isDiToi == false && isIdleAction == true)
				{
					
					isRun=true;
					isPressA = false;
					isPressD = true;
					isStart=true;
					onceTime = false;
					isNhayLuiAI = true;
					isReloadChayLui = false;
				}
			}
			//thoi gian nhay lui
			if (isNhayLuiAI == true)
			{
				timeNhayLuiAI+=Time.deltaTime;
				if(timeNhayLuiAI>0.45f)
				{
					timeNhayLuiAI=0;
					isNhayLuiAI=false;
				}
			}
			#endregion
			#endregion
			#endregion
		}
		//cho phep thuc hien yeu cau
		#region
		//dam bang phai
		#region
		if (isPressH == true)
		{
			// Accepting a command clears the request and isStart and opens the reload window. If
			// the decision code raises the request again, setting isReloadPressH false again does
			// not restart timeReloadPressH.
			if (isStart == true)
			{
				isPressH = false;
				isStart=false;
				
				isReloadPressH = false;
			}
		}
		if (isReloadPressH == false)
		{
			// The player flag is written true on every frame of the 0.2 s window; this code never
			// writes it false.
			scriptPlayer.isPressH = true;
			timeReloadPressH += Time.deltaTime;
			if (timeReloadPressH > 0.2f)
			{
				timeReloadPressH = 0;
				isReloadPressH = true;
				if (countCombo > 0)
				{
					// Reload expiry is what advances the combo: countCombo falls by one, which
					// moves dem - countCombo to the next entry.
					countCombo -= 1;
				}
			}
		}
		#endregion
		//dam bang mua
		#region
		if (isPressWH == true)
		{
			if (isStart == true) {
				isPressWH=false;
				isStart=false;
				
				isReloadPressWH = false;
			}
		}
		if (isReloadPressWH == false)
		{
			scriptPlayer.isPressWH = true;
			timeReloadPressWH += Time.deltaTime;
			// The jump-attack window lasts only 0.05 s, and its expiry also re-allows the next W
			// step through onceTimeW.
			if (timeReloadPressWH > 0.05f)
			{
				timeReloadPressWH = 0;
				isReloadPressWH = true;
				if (countCombo > 0)
				{
					countCombo -= 1;
				}
				onceTimeW=true;
			}
		}
		#endregion
		#region
		if (isPressWJ == true)
		{
			if (isStart == true) {
				isPressWJ=false;
				isStart=false;
				
				isReloadPressWJ = false;
			}
			
			
		}
		if (isReloadPressWJ == false)
		{
			scriptPlayer.isPressWJ = true;
			timeReloadPressWJ += Time.deltaTime;
			if (timeReloadPressWJ > 0.2f)
			{
				timeReloadPressWJ = 0;
				isReloadPressWJ = true;
				if (countCombo > 0)
				{
					countCombo -= 1;
				}
				onceTimeW=true;
			}
		}
		#endregion
		#region
		if (isPressWK == true)
		{
			if (isStart == true) {
				isPressWK=false;
				isStart=false;
				
				isReloadPressWK = false;
			}
			
		}
		if (isReloadPressWK == false)
		{
			scriptPlayer.isPressWK = true;
			timeReloadPressWK += Time.deltaTime;
			if (timeReloadPressWK > 0.2f)
			{
				timeReloadPressWK = 0;
				isReloadPressWK = true;
				if (countCombo > 0)
				{
					countCombo -= 1;
				}
				onceTimeW=true;
			}
		}
		#endregion
		#region
		if (isPressWL == true)
		{
			if (isStart == true) {
				isPressWL=false;
				isStart=false;
				
				isReloadPressWL = false;
			}
			
		}
		if (isReloadPressWL == false)
		{
			scriptPlayer.isPressWL = true;
			timeReloadPressWL += Time.deltaTime;
			if (timeReloadPressWL > 0.2f)
			{
				timeReloadPressWL = 0;
				isReloadPressWL = true;
				if (countCombo > 0)
				{
					countCombo -= 1;
				}
				onceTimeW=true;
			}
		}
		#endregion
		#region dam bang tay
		//dam bang phai keo xuong
		#region
		if (isPressDWH == true)
		{
			
			if(isStart==true){
				isPressDWH=false;
				isStart=false;
				isReloadPressDWH = false;
			}
		}
		if (isReloadPressDWH == false)
		{
			scriptPlayer.isPressDWH = true;
			timeReloadPressDWH += Time.deltaTime;
			// DW/AW jump attacks do not touch countCombo, so they never advance a combo.
			if (timeReloadPressDWH > 0.05f)
			{
				timeReloadPressDWH = 0;
				isReloadPressDWH = true;
			}
		}
		#endregion
		#region
		if (isPressDWJ == true)
		{
			if (isStart == true) {
				isPressDWJ=false;
				isStart=false;
				
				isReloadPressDWJ = false;
			}
			
		}
		if (isReloadPressDWJ == false)
		{
			scriptPlayer.isPressDWJ = true;
			timeReloadPressDWJ += Time.deltaTime;
			if (timeReloadPressDWJ > 0.2f)
			{
				timeReloadPressDWJ = 0;
				isReloadPressDWJ = true;
			}
		}
		#endregion
		#region
		if (isPressDWK == true)
		{
			if (isStart == true) {
				isPressDWK=false;
				isStart=false;
				
				isReloadPressDWK = false;
			}
			
		}
		if (isReloadPressDWK == false)
		{
			scriptPlayer.isPressDWK = true;
			timeReloadPressDWK += Time.deltaTime;
			if (timeReloadPressDWK > 0.2f)
			{
				timeReloadPressDWK = 0;
				isReloadPressDWK = true;
			}
		}
		#endregion
		#region
		if (isPressDWL == true)
		{
			if (isStart == true) {
				isPressDWL=false;
				isStart=false;
				
				isReloadPressDWL = false;
			}
			
		}
		if (isReloadPressDWL == false)
		{
			scriptPlayer.isPressDWL = true;
			timeReloadPressDWL += Time.deltaTime;
			if (timeReloadPressDWL > 0.2f)
			{
				timeReloadPressDWL = 0;
				isReloadPressDWL = true;
			}
		}
		#endregion
		#endregion
		#region dam bang trai
		//dam bang phai keo xuong
		#region
		if (isPressAWH == true)
		{
			if (isStart == true) {
				isPressAWH=false;
				isStart=false;
				isReloadPressAWH = false;
			}
		}
		if (isReloadPressAWH == false)
		{
			scriptPlayer.isPressAWH = true;
			timeReloadPressAWH += Time.deltaTime;
			if (timeReloadPressAWH > 0.05f)
			{
				timeReloadPressAWH = 0;
				isReloadPressAWH = true;
			}
		}
		#endregion
		#region
		if (isPressAWJ == true)
		{
			if (isStart == true) {
				isPressAWJ=false;
				isStart=false;
				
				isReloadPressAWJ = false;
			}
			
		}
		if (isReloadPressAWJ == false)
		{
			scriptPlayer.isPressAWJ = true;
			timeReloadPressAWJ += Time.deltaTime;
			if (timeReloadPressAWJ > 0.2f)
			{
				timeReloadPressAWJ = 0;
				isReloadPressAWJ = true;
			}
		}
		#endregion
		#region
		if (isPressAWK == true)
		{
			if (isStart == true) {
				isPressAWK=false;
				isStart=false;
				
				isReloadPressAWK = false;
			}
			
		}
		if (isReloadPressAWK == false)
		{
			scriptPlayer.isPressAWK = true;
			timeReloadPressAWK += Time.deltaTime;
			if (timeReloadPressAWK > 0.2f)
			{
				timeReloadPressAWK = 0;
				isReloadPressAWK = true;
			}
		}
		#endregion
		#region
		if (isPressAWL == true)
		{
			if (isStart == true) {
				isPressAWL=false;
				isStart=false;
				
				isReloadPressAWL = false;
			}
			
		}
		if (isReloadPressAWL == false)
		{
			scriptPlayer.isPressAWL = true;
			timeReloadPressAWL += Time.deltaTime;
			if (timeReloadPressAWL > 0.2f)
			{
				timeReloadPressAWL = 0;
				isReloadPressAWL = true;
			}
		}
		#endregion
		#endregion
		#region dam bang chan
		//dam bang phai keo xuong
		#region
		if (isPressSH == true)
		{
			if (isStart == true) {
				// S variants leave isStart set and raise isPressS, so the S block further down
				// accepts it in the same frame and sends scriptPlayer.isPressS.
				isPressS = true;
				isReloadPressSH = false;
				isPressSH=false;
			}
			
		}
		if (isReloadPressSH == false)
		{
			scriptPlayer.isPressSH = true;
			timeReloadPressSH += Time.deltaTime;
			if (timeReloadPressSH > 0.2f)
			{
				timeReloadPressSH = 0;
				isReloadPressSH = true;
				// At expiry the S press is withdrawn and isStart is cleared, so the S block's else
				// path writes scriptPlayer.isPressS false.
				isPressS = false;
				isStart=false;
				if (countCombo > 0)
				{
					countCombo -= 1;
				}
			}
		}
		#endregion
		//dam bang phai keo xuong
		#region
		if (isPressJ == true)
		{
			if (isStart == true) {
				isPressJ=false;
				isStart=false;
				isReloadPressJ = false;
			}
		}
		if (isReloadPressJ == false)
		{
			scriptPlayer.isPressJ = true;
			timeReloadPressJ += Time.deltaTime;
			if (timeReloadPressJ > 0.2f)
			{
				timeReloadPressJ = 0;
				isReloadPressJ = true;
				if (countCombo > 0)
				{
					countCombo -= 1;
				}
			}
		}
		#endregion
		#region
		if (isPressSJ == true)
		{
			if (isStart == true) {
				isPressS = true;
				isReloadPressSJ = false;
				isPressSJ=false;
			}
			
		}
		if (isReloadPressSJ == false)
		{
			scriptPlayer.isPressSJ = true;
			timeReloadPressSJ += Time.deltaTime;
			if (timeReloadPressSJ > 0.2f)
			{
				timeReloadPressSJ = 0;
				isReloadPressSJ = true;
				isPressS = false;
				isStart=false;
				if (countCombo > 0)
				{
					countCombo -= 1;
				}
			}
		}
		#endregion
		//dam bang phai keo xuong
		#region
		if (isPressK == true)
		{
			if (isStart == true) {
				isPressK=false;
				isStart=false;
				isReloadPressK = false;
			}
		}
		if (isReloadPressK == false)
		{
			scriptPlayer.isPressK = true;
			timeReloadPressK += Time.deltaTime;
			if (timeReloadPressK > 0.2f)
			{
				timeReloadPressK = 0;
				isReloadPressK = true;
				if (countCombo > 0)
				{
					countCombo -= 1;
				}
			}
		}
		#endregion
		#region
		if (isPressSK == true)
		{
			if (isStart == true) {
				isPressS = true;
				isReloadPressSK = false;
				isPressSK=false;
			}
			
		}
		if (isReloadPressSK == false)
		{
			scriptPlayer.isPressSK = true;
			timeReloadPressSK += Time.deltaTime;
			if (timeReloadPressSK > 0.2f)
			{
				timeReloadPressSK = 0;
				isReloadPressSK = true;
				isPressS = false;
				isStart=false;
				if (countCombo > 0)
				{
					countCombo -= 1;
				}
			}
		}
		#endregion
		//dam bang phai keo xuong
		#region
		if (isPressL == true)
		{
			if (isStart == true) {
				isPressL=false;
				isStart=false;
				isReloadPressL = false;
			}
		}
		if (isReloadPressL == false)
		{
			scriptPlayer.isPressL = true;
			timeReloadPressL += Time.deltaTime;
			if (timeReloadPressL > 0.2f)
			{
				timeReloadPressL = 0;
				isReloadPressL = true;
				if (countCombo > 0)
				{
					countCombo -= 1;
				}
			}
		}
		#endregion
		#region
		if (isPressSL == true)
		{
			if (isStart == true) {
				isPressS = true;
				isReloadPressSL = false;
				isPressSL=false;
			}
			
		}
		if (isReloadPressSL == false)
		{
			scriptPlayer.isPressSL = true;
			timeReloadPressSL += Time.deltaTime;
			if (timeReloadPressSL > 0.2f)
			{
				timeReloadPressSL = 0;
				isReloadPressSL = true;
				isPressS = false;
				isStart=false;
				if (countCombo > 0)
				{
					countCombo -= 1;
				}
			}
		}
		#endregion
		#endregion
		#region
		if (isPressAW == true)
		{
			if (isStart == true)
			{
				
				if (isIdleAction == true)
				{
					// Jump presses leave isStart untouched and wait while the AI is not Idle; the
					// flag is forwarded on the first Idle frame.
					scriptPlayer.isPressAW = true;
					isPressAW=false;
				}
			}
		}
		if (isPressW == true)
		{
			if (isStart) {
				if(isIdleAction==true)
				{
					scriptPlayer.isPressW = true;
					isPressW=false;
				}
			}
		}
		if (isPressDW == true)
		{
			if (isStart) {
				if(isIdleAction==true)
				{
					scriptPlayer.isPressDW = true;
					isPressDW=false;
				}
			}
		}
		#endregion
		#region
		if (isPressD == true)
		{
			// Relative mapping: with flipX false, isPressD drives the player's D; with flipX true,
			// the player's A. isRun picks value 2 over 1.
			if (isStart == true )
			{
				isStart=false;
				if(sr.flipX==false)
				{
					if(isRun==true)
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
					if(isRun==true)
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
		else
		{
			// Release is deferred while isStart is set, so a pending command keeps the last
			// direction held.
			if(isStart == false){
				if(sr.flipX==false)
				{
					scriptPlayer.isPressD = false;
				}
				else
				{
					scriptPlayer.isPressA = false;
				}
				
			}
		}
		// Mirror of the block above: isPressA maps to the player's A when flipX is false and to D
		// otherwise.
		if (isPressA == true)
		{
			if (isStart == true)
			{
				isStart=false;
				if(sr.flipX==false)
				{
					if(isRun==true)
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
					if(isRun==true)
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
		else
		{
			if(isStart == false)
			{
				if(sr.flipX==false)
				{
					scriptPlayer.isPressA = false;
				}
				else
				{
					scriptPlayer.isPressD = false;
				}
			}
		}
		// S reaches the player only through the S-variant attacks above; its release waits until
		// their reload expiry clears isStart.
		if (isPressS == true)
		{
			if (isStart == true) {
				isStart=false;
				scriptPlayer.isPressS = true;
			}
			
		}
		else
		{
			if(isStart==false)
			{
				scriptPlayer.isPressS = false;
			}
			
		}
		// E is forwarded and released the same way as S, and the back-run reload expiry also
		// clears it.
		if (isPressE == true)
		{
			if (isStart == true)
			{
				isStart=false;
				scriptPlayer.isPressE = true;
			}
			
		}
		else
		{
			if(isStart==false)
			{
				scriptPlayer.isPressE = false;
			}
			
		}
		#endregion
		#region
		if (isSkill1 == true)
		{
			// Skill1 is accepted only when no walk, jump or back-run is active and the Idle
			// animation plays; otherwise the request and isStart stay pending.
			if (isStart == true) {
				if(isNhayLuiAI==false && isJumpAI==false && isDiLui==false && isDiToi==false && isIdleAction==true)
				{
					isSkill1=false;
					isStart=false;
					
					// Starting the reload here is what makes scriptPlayer.isSkill1 fire in the
					// block below.
					isReloadSkill1=false;
				}
				
			}
		}
		if (isReloadSkill1 == false)
		{
			//STT 1418 song chep
			if(onceTimeSkill1==true)
			{
				// scriptPlayer.isSkill1 is raised once at the start of the 10 s reload, not on
				// every frame.
				onceTimeSkill1=false;
				scriptPlayer.isSkill1 = true;
			}
			timeReloadSkill1 += Time.deltaTime;
			if (timeReloadSkill1 > 10f)
			{
				timeReloadSkill1 = 0;
				isReloadSkill1 = true;
				onceTimeSkill1=true;
			}
		}
		
		if (isSkill5 == true)
		{
			if (isStart == true) {
				
				if(isNhayLuiAI==false && isJumpAI==false && isDiLui==false && isDiToi==false && isIdleAction==true)
				{
					isSkill5=false;
					isStart=false;
					isReloadSkill5 = false;
				}
			}
			
		}
		if (isReloadSkill5 == false)
		{
			//STT 2806
			if(onceTimeSkill5==true)
			{
				onceTimeSkill5=false;
				scriptPlayer.isSkill5 = true;
			}
			timeReloadSkill5 += Time.deltaTime;
			// The Skill5 reload lasts 8 s; resetting onceTimeSkill5 re-arms the one-shot trigger
			// for the next use.
			if (timeReloadSkill5 > 8)
			{
				timeReloadSkill5 = 0;
				isReloadSkill5 = true;
				onceTimeSkill5=true;
			}
		}
		#endregion
		#endregion
	}
}
