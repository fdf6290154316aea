/*
 * Runs a player-controlled fighter each frame. It reads keyboard keys and on-screen button flags,
 * turns them into animator parameters, position nudges and Rigidbody2D forces, and keeps the
 * health and mana bars filled. Update works in a fixed order: base update, mana orb and bars, a
 * snapshot of the active animator state, combo-buffer timeouts, charging, jumping, A/D movement
 * with the dash, sitting, guarding, and then the four attack keys H, J, K and L. Each attack key
 * latches a flag, picks a directional variant from the current state, plays it on a short timer,
 * and clears the flags when the timer runs out. Key presses are also appended as letters to
 * comboPress. A matching letter sequence plus enough mana starts a skill, which freezes both
 * animators and the opponent through tgPlayer behind a black screen and intro effects, then
 * releases them and subtracts mana.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerTeenGohan : AbstractTeenGohan {

	/// <summary>
	/// Assigned in Start, so it stays null until Start has run, and it holds whichever instance ran
	/// Start last.
	/// </summary>
	public static PlayerTeenGohan instance = null;


	//test Drama	
	public DramaGotenks dramaGotenks;

	// quả cầu ánh sáng
	public GameObject s1;
	public GameObject s2;
	public GameObject s4;
	public GameObject s3;
	//list enemy
	public List<GameObject> listEnemy;
	private GameObject enemyActive;


	/// <summary>
	/// Bridge to the opponent: skills use it to pause and resume the opponent's animator, velocity,
	/// gravity, update loop and AI script.
	/// </summary>
	public TrungGianPlayer tgPlayer;

	/// <summary>
	/// The opponent's velocity, saved by BeforeEffec1 before it is zeroed and restored by
	/// BeforeEffec2.
	/// </summary>
	private Vector2 beforeVelocity;
	private float beforeSpeed;
	private GameObject createdSkill1;

	/// <summary>
	/// The is…Action flags mirror the current animator layer 0 state and are rewritten near the top
	/// of every Update.
	/// </summary>
	public bool isIdleAction;
	public bool isDiToiAction;
	public bool isDiLuiAction;
	public bool isChayLuiAction;
	public bool isJumpToiAction;
	public bool isJumpLuiAction;
	/// <summary>
	/// True while an attack or skill holds the player in place; when isMoving is false it disables
	/// A/D holding through isNhanGiuNutDiChuyen.
	/// </summary>
	public bool isStop;
	public bool isSwap;
	public float timeSwap;
	/// <summary>
	/// Set when D is pressed during a one-step forward walk. MoveBackward refuses to start a new
	/// back press until an A or D release clears it.
	/// </summary>
	public bool isXuLy;
	public bool isPressDownA;

	public SpriteRenderer blackScreen;
	public Transform beforeEffect;
	public GameObject beforeEffectGO;
	public GameObject beforeEffect1GO;
	public GameObject beforeEffectDoGO;
	public GameObject beforeEffectDo1GO;
	public Transform skill1Trai;
	public Transform skill5Trai;
	public Transform skill1Phai;
	public Transform skill5Phai;
	public GameObject skill1GO;
	public GameObject skill5GO;

	/// <summary>
	/// Elapsed time along the dash timeline. tempTime1 is a separate timer shared by the A and D
	/// press-count decay, and the dash also resets it.
	/// </summary>
	private float tempTime;
	private bool isFlash;
	private float tempTime1;
	/// <summary>
	/// Age of the combo buffer. It keeps growing while the buffer is non-empty, so a whole sequence
	/// has to fit in about 0.6 s.
	/// </summary>
	private float timeComboPress;

	/// <summary>
	/// isPressH, J, K and L latch their attack key until the chosen variant's timer expires. The
	/// combined flags, such as isPressAWH, name the held direction or state plus the key and select
	/// which attack block plays.
	/// </summary>
	public bool isPressA;
	public bool isPressD;
	public bool isPressW;
	public bool isPressE;
	public bool isPressH;
	public bool isPressJ;
	public bool isPressK;
	public bool isPressL;
	public bool isRunning;
	public bool isJumpTaiCho;
	public bool isPressAW;
	public bool isPressDW;
	public bool isPress0H;
	public bool isPressAH;
	public bool isPressDH;
	public bool isPressSH;
	public bool isPressWH;
	public bool isPressAWH;
	public bool isPressDWH;
	public bool isPress0J;
	public bool isPressAJ;
	public bool isPressDJ;
	public bool isPressSJ;
	public bool isPressWJ;
	public bool isPressAWJ;
	public bool isPressDWJ;
	public bool isPress0K;
	public bool isPressAK;
	public bool isPressDK;
	public bool isPressWK;
	public bool isPressAWK;
	public bool isPressDWK;
	public bool isPress0L;
	public bool isPressAL;
	public bool isPressDL;
	public bool isPressSL;
	public bool isPressWL;
	public bool isPressAWL;
	public bool isPressDWL;

	/// <summary>
	/// Each timer accumulates Time.deltaTime only while its attack flag is set, and is zeroed when
	/// that attack ends. Several flags share timeAttack17, timeAttack19 or timeAttack16, so when
	/// two of them are set in one frame the shared timer advances once per flag.
	/// </summary>
	public float timeAttack4;
	public float timeAttack2;
	public float timeAttack6;
	public float timeAttack10;
	public float timeAttack1;
	public float timeAttack4D;
	public float timeAttack9;
	public float timeAttack2D;
	public float timeAttack7;
	public float timeAttack3;
	public float timeAttack5;
	public float timeAttack8;
	public float timeAttack12;
	public float timeAttack14;
	public float timeAttack15;
	public float timeAttack13;
	public float timeAttack16;
	public float timeAttack17;
	public float timeAttack18;
	public float timeAttack19;

	/// <summary>
	/// Skill intro timeline shared by Skill1, 3, 4 and 5. The tempBeforeEffect fields hold the two
	/// spawned intro effects so they can be destroyed at 1.4 s and 1.15 s.
	/// </summary>
	private float timeBeforeEffect;
	private GameObject tempBeforeEffect1;
	private GameObject tempBeforeEffect2;
	private float timeSkill1;
	private float timeSkill2;
	private float timeSkill3;
	private float timeSkill4;
	/// <summary>
	/// Time since the last accepted H, J, K or L press, which gives cooldowns of 0.1, 0.1, 0.2 and
	/// 0.2 s. time1237 gates jump repeats, and A/D presses or releases reset it.
	/// </summary>
	private float time123;
	private float time1234;
	private float time1235;
	private float time1236;
	private float time1237;

	public Image backgroundHealthBar;
	public Image backgroundManaBar;

	/// <summary>
	/// One-shot latch that lets MoveForward and MoveBackward count a single press. Releasing A or
	/// D, or finishing a dash, re-arms it.
	/// </summary>
	public bool boolNhanDiChuyen = true;
	/// <summary>
	/// Make each skill spawn its intro effects and freeze the opponent only once. Both are re-armed
	/// once timeBeforeEffect passes 1.4 s.
	/// </summary>
	private bool onceTime1 = true;
	private bool onceTime2 = true;
	/// <summary>
	/// One-shot latches so jump or lunge forces are applied a single time per skill or jump, rather
	/// than on every frame.
	/// </summary>
	private bool tempSkill = true;
	private bool tempSkill3 = true;
	private bool tempSkill4 = true;
	private bool tempAttack8 = true;
	private bool tempJumpAW = true;
	private bool tempJumpDW = true;
	public bool tempFlip1 = true;
	public bool tempFlip2 = true;
	/// <summary>
	/// Lets the skill sound play once per skill. It is re-armed in Idle and on landing.
	/// </summary>
	private bool playerSoundOnceTime = true;
	private bool playerSoundRunningOnceTime = true;
	private bool isAddForce = true;

	public override void Start() {
		// Set before base.Start so anything base.Start reads already sees a 200 cap.
		maxManaPlayer = 200f;
		base.Start();
		instance = this;
		// The working combo lists are filled as copies, so the templates remain untouched if
		// Combo1 or Combo2 change the lists.
		comboTemplate = new List<string>() { "J", "H", "L", "K" };
		comboList = new List<string>();
		foreach (string combo in comboTemplate) {
			comboList.Add(combo);
		}
		comboTemplate2 = new List<string>() { "SK", "SH", "SL", "SJ" };
		comboList2 = new List<string>();
		foreach (string combo in comboTemplate2) {
			comboList2.Add(combo);
		}
		animator = GetComponent<Animator>();
		rig2D = GetComponent<Rigidbody2D>();
		sr = GetComponent<SpriteRenderer>();
		// Bars show a ratio, e.g. hp 50 of 100 gives a fill of 0.5.
		backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
		backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;
		animator.SetBool("Idle", true);
		foreach (GameObject enemy in listEnemy) {
			if (enemy != null && enemy.active) {
				enemyActive = enemy;
			}
		}
	}

	public override void Update() {
		base.Update();
		// The M key and the orb check run before the isStopUpdate return, so they still work while
		// the rest of the update is suspended.
		if (Input.GetKeyDown(KeyCode.M)) {
			dramaGotenks.enabled = true;
		}
		if (manaPlayer >= 200f) {
			s1.active = true;
		} else {
			s1.active = false;
		}
		if (isStopUpdate) {
			return;
		}
		// ChargeExtraPower can overshoot the cap; e.g. 199 + 45 × 0.033 ≈ 200.5 is clamped back to
		// 200 here before the bar is drawn.
		if (manaPlayer >= maxManaPlayer) {
			manaPlayer = maxManaPlayer;
		}
		backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
		backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;

		// Entering Idle resets typeAttack to "SH", hides the walk effect and re-arms the skill
		// sound.
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle")) {
			playerSoundOnceTime = true;
			isIdleAction = true;
			typeAttack = "SH";
			effectDiToi.SetActive(false);
		} else {
			isIdleAction = false;
		}
		isDiToiAction = animator.GetCurrentAnimatorStateInfo(0).IsName("DiToi");
		isDiLuiAction = animator.GetCurrentAnimatorStateInfo(0).IsName("DiLui");
		isChayToiAction = animator.GetCurrentAnimatorStateInfo(0).IsName("ChayToi");
		if (isChayToiAction) {
			RunningAudio.PlaySoundRunning();
		}
		isChayLuiAction = animator.GetCurrentAnimatorStateInfo(0).IsName("ChayLui");
		isJumpToiAction = animator.GetCurrentAnimatorStateInfo(0).IsName("JumpToi");
		isJumpLuiAction = animator.GetCurrentAnimatorStateInfo(0).IsName("JumpLui");
		// While an aerial attack state plays, its letter overrides typeAttack.
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack17")) {
			typeAttack = "H";
		}
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack18")) {
			typeAttack = "J";
		}
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack19")) {
			typeAttack = "K";
		}
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack16")) {
			typeAttack = "L";
		}
		if (isChayToiAction) {
			pressA = 2;
		}
		// swap is +1 when the sprite is not flipped and −1 when it is; every horizontal nudge and
		// force below is multiplied by it.
		swap = sr.flipX ? -1 : 1;

		// The buffer is also flushed while Skill1 is active, so letters typed during the skill
		// cannot start another combo.
		if (comboPress.Count > 0) {
			timeComboPress += Time.deltaTime;
			if (timeComboPress > 0.6f) {
				timeComboPress = 0f;
				comboPress = new List<string>();
			}
			if (isSkill1) {
				timeComboPress = 0f;
				comboPress = new List<string>();
			}
		}
		// A walk count left after A is released decays to 0 after 0.15 s. A second tap within that
		// window raises pressA to 2, which starts running.
		if (!isPressA && pressA > 0) {
			tempTime1 += Time.deltaTime;
			if (tempTime1 > 0.15f) {
				tempTime1 = 0f;
				pressA = 0;
			}
		}
		if (isDiToiAction) {
			pressA = 1;
		}
		if (isDiLuiAction) {
			pressD = 1;
		}
		if (!isPressD && pressD > 0) {
			tempTime1 += Time.deltaTime;
			if (tempTime1 > 0.15f) {
				tempTime1 = 0f;
				pressD = 0;
			}
		}
		Combo1();
		Combo2();

		// charge energy
		if (Input.GetKeyDown(KeyCode.U) && grouded && isIdleAction) {
			animator.SetBool("ExtraPower", true);
			extraPowerSub.SetActive(true);
			extraPowerSub.transform.position = positionExtraPowerSub.position;
		}
		if (isPointerDownU && grouded && isIdleAction) {
			animator.SetBool("ExtraPower", true);
			extraPowerSub.SetActive(true);
			extraPowerSub.transform.position = positionExtraPowerSub.position;
		}
		if (Input.GetKey(KeyCode.U)) {
			ChargeExtraPower();
		}
		if (isPointerDownU) {
			ChargeExtraPower();
		}
		if (Input.GetKeyUp(KeyCode.U)) {
			StopExtraPower();
		}
		// Runs every frame that neither input is held, so the charge effects stay off outside a
		// charge.
		if (!isPointerDownU && !Input.GetKey(KeyCode.U)) {
			StopExtraPower();
		}
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged1") || animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged2")) {
			StopExtraPower();
		}

		if (Input.GetKeyDown(KeyCode.P)) {
			animator.SetBool("Skill5", true);
		}
		if (Input.GetKeyUp(KeyCode.P)) {
			animator.SetBool("Skill5", false);
		}

		// jump
		time1237 += Time.deltaTime;
		// W is accepted only when more than 0.2 s have passed since the last jump trigger or A/D
		// edge; holding it retries every 0.2 s.
		if (time1237 > 0.2f) {
			if (Input.GetKey(KeyCode.W) && !isAI) {
				HoldButtonW();
				time1237 = 0f;
			}
			if (isPointerDownW && !isAI) {
				HoldButtonW();
				time1237 = 0f;
			}
		}
		if (isJumpTaiCho) {
			isGiuNutA = false;
			isGiuNutD = false;
			isPressAW = false;
			isPressDW = false;
		}
		// speedUp is recomputed further down, so this check uses last frame's value; e.g. a
		// vertical velocity of 1 gives 1/18 ≈ 0.056, which counts as jumping.
		if (speedUp > 0.04f) {
			isJumping = true;
		}
		if (isJumping) {
			pressA = 0;
			pressD = 0;
		}
		// Landing means grounded while falling faster than −0.02 × 18 = −0.36; all jump flags
		// clear and both move keys are re-armed.
		if (isJumping && grouded && speedUp < -0.02f) {
			isJumpTaiCho = false;
			isJumping = false;
			isPressW = false;
			isPressAW = false;
			isPressDW = false;
			isPressA = false;
			isPressD = false;
			isGiuNutD = true;
			isGiuNutA = true;
			animator.SetBool("Idle", true);
			AudioPlay.PlaySoundJump(1);
			playerSoundOnceTime = true;
		}

		// Pressing D during a one-step forward walk cancels the walk and sets isXuLy, which
		// MoveBackward checks before it counts a back press.
		if (pressA == 1 && isPressD) {
			pressA = 0;
			pressD = 1;
			animator.SetBool("DiToi", false);
			animator.SetBool("DiLui", false);
			animator.SetBool("Idle", false);
			isXuLy = true;
		}
		if (isChayLuiAction) {
			pressD = 2;
			pressA = 0;
		}
		if (isDiToiAction && !isPressA) {
			pressA = 1;
			pressD = 0;
			animator.SetBool("DiToi", false);
			animator.SetBool("DiToi", false);
			animator.SetBool("DiLui", false);
			animator.SetBool("Idle", false);
		}
		if (isPressA && isPressD) {
			pressA = 0;
			pressD = 0;
			animator.SetBool("DiToi", false);
			animator.SetBool("DiLui", false);
		}
		if (isPressA && isPressD && isChayToiAction) {
			pressA = 0;
			pressD = 0;
			animator.SetBool("ChayToi", false);
		}
		if (isIdleAction && isPressA) {
			isPressA = false;
		}

		// Vertical velocity scaled by 1/18 drives the jump blend floats. On the ground the floats
		// are pinned to −2.
		speedUp = rig2D.velocity.y / 18f;
		animator.SetBool("Grounded", grouded);
		if (isJumpTaiCho) {
			animator.SetFloat("JumpTaiCho", speedUp);
		}
		if (grouded) {
			animator.SetFloat("JumpTaiCho", -2f);
			animator.SetFloat("JumpToi", -2f);
			animator.SetFloat("JumpLui", -2f);
		}
		if (isStop && !isMoving) {
			isNhanGiuNutDiChuyen = false;
		}
		if (!isStop && !isMoving) {
			isNhanGiuNutDiChuyen = true;
		}

		// move with A
		if (Input.GetKeyDown(KeyCode.A) && !isAI && isNhanGiuNutDiChuyen && pressD == 0) {
			isGiuNutA = true;
			time1237 = 0f;
		}
		if (Input.GetKey(KeyCode.A) && !isAI && isNhanGiuNutDiChuyen) {
			HoldButtonA();
		}
		if (isPointerDownA && !isAI && isNhanGiuNutDiChuyen) {
			HoldButtonA();
		}
		if (Input.GetKeyUp(KeyCode.A) && !isAI) {
			UpButtonA();
			time1237 = 0f;
		}
		if (!isAI) {
			// A forward jump pushes along −x × swap, the same side MoveForward walks toward.
			// tempJumpAW applies the push once and re-arms only after isPressAW clears.
			if (isPressAW) {
				isPressDW = false;
				isGiuNutA = false;
				isGiuNutD = false;
				if (swap == 1) {
					isGiuNutD = false;
				} else {
					isGiuNutA = false;
				}
				animator.SetFloat("JumpToi", speedUp);
				if (tempJumpAW) {
					rig2D.AddForce(Vector2.left * Constant.instance.jumpToiLui * swap);
					tempJumpAW = false;
				}
			} else {
				tempJumpAW = true;
			}
		}

		// move with D
		if (Input.GetKeyDown(KeyCode.D) && !isAI && isNhanGiuNutDiChuyen && pressA == 0) {
			isGiuNutD = true;
			time1237 = 0f;
		}
		if (Input.GetKey(KeyCode.D) && !isAI && isNhanGiuNutDiChuyen) {
			HoldButtonD();
		}
		if (isPointerDownD && !isAI && isNhanGiuNutDiChuyen) {
			HoldButtonD();
		}
		if (Input.GetKeyUp(KeyCode.D) && !isAI) {
			UpButtonD();
			time1237 = 0f;
		}

		// teleport dash
		if (pressD > 1) {
			isFlash = true;
		}
		if (isFlash) {
			tempTime += Time.deltaTime;
			if (tempTime <= 0.05f) {
				animator.SetBool("ChayLui", true);
			}
			if (tempTime > 0.05f && tempTime <= 0.1f) {
				Instantiate(teleportion, transform.position, transform.rotation);
				sr.enabled = false;
			}
			if (tempTime > 0.1f && tempTime <= 0.25f) {
				tempTime1 = 0f;
				Vector2 position = transform.position;
				position.x += 0.85f * swap;
				transform.position = position;
			}
			if (tempTime > 0.25f && tempTime <= 0.28f) {
				Instantiate(teleportion, transform.position, transform.rotation);
			}
			if (tempTime > 0.45f) {
				Instantiate(effectJump, positionEffectJump.position, positionEffectJump.rotation);
				tempTime = 0f;
				animator.SetBool("ChayLui", false);
				pressD = 0;
				boolNhanDiChuyen = true;
				sr.enabled = true;
				isFlash = false;
			}
		}
		if (!isAI) {
			// Mirror of the forward jump: pushes along +x × swap once per DW sequence.
			if (isPressDW) {
				isGiuNutA = false;
				isGiuNutD = false;
				isPressAW = false;
				if (swap == 1) {
					isGiuNutA = false;
				} else {
					isGiuNutD = false;
				}
				animator.SetFloat("JumpLui", speedUp);
				if (tempJumpDW) {
					rig2D.AddForce(Vector2.right * Constant.instance.jumpToiLui * swap);
					tempJumpDW = false;
				}
			} else {
				tempJumpDW = true;
			}
		}

		// sit down
		if (Input.GetKeyDown(KeyCode.S) && !isAI) {
			PressButtonS();
		}
		if (Input.GetKey(KeyCode.S) && !isAI) {
			HoldButtonS();
		}
		if (isPointerDownS && !isAI) {
			HoldButtonS();
		}
		if (Input.GetKeyUp(KeyCode.S) && !isAI) {
			UpButtonS();
		}

		// guard
		if (Input.GetKeyDown(KeyCode.E) && !isAI) {
			// While guarding, the press counts are cleared each frame so walking and the dash
			// cannot start.
			isPressE = true;
			isDoDon = true;
			if (isSitDown) {
				animator.SetBool("DoDon1", true);
			} else {
				animator.SetBool("DoDon", true);
			}
		}
		if (isDoDon) {
			isMoving = false;
			pressA = 0;
			pressD = 0;
		}
		if (Input.GetKey(KeyCode.E) && !isAI) {
			HoldButtonE();
		}
		if (isPointerDownE && !isAI) {
			HoldButtonE();
		}
		if (Input.GetKeyUp(KeyCode.E) && !isAI) {
			UpButtonE();
		}

		// H
		time123 += Time.deltaTime;
		// Accepted presses append "h". A skill matches only from the start of the buffer, so any
		// earlier letter still in it blocks the match. For example, s,a,h selects Skill1 and
		// a,s,a,h selects Skill2.
		if (time123 > 0.1f && Input.GetKeyDown(KeyCode.H) && !isAI && !isPressH && !isChayToiAction) {
			isPressH = true;
			comboPress.Add("h");
			time123 = 0f;
		}
		if (isPressH && !isAI) {
			if (comboPress.Count >= 3 && comboPress[0] == "s" && comboPress[1] == "a" && comboPress[2] == "h" && manaPlayer >= 15f) {
				typeAttack = "Skill1";
				isSkill1 = true;
			}
			if (comboPress.Count >= 4 && comboPress[0] == "a" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "h" && manaPlayer >= 20f) {
				typeAttack = "Skill2";
				isSkill2 = true;
			}
			// Without a skill, the variant comes from the held direction and current state. The
			// neutral variant requires Idle and no other variant.
			if (!isSkill1 && !isSkill2) {
				if (isPressA && isDiToiAction) {
					isPressAH = true;
				}
				if (isPressD && isDiLuiAction) {
					isPressDH = true;
				}
				if (isPressS && isSitDown) {
					isPressSH = true;
				}
				if (isPressW && isJumping) {
					isPressWH = true;
				}
				if (isPressAW && isJumping && isJumpToiAction) {
					isPressAWH = true;
				}
				if (isPressDW && isJumping) {
					isPressDWH = true;
				}
				if (!isPressA && !isPressD && !isPressAH && !isPressDH && !isPressSH && !isPressWH && !isPressAWH && !isPressDWH && isIdleAction) {
					isPress0H = true;
				}
			}
		}
		// Skill timeline: in the first frame both animators stop, the opponent freezes and the
		// black screen shows. At 1.15 s and 1.4 s the intro effects are destroyed, and at 1.4 s
		// the opponent is released and speeds return to 1. After 0.3 s more the skill ends and
		// mana is spent, so at 60 fps the whole skill takes about 1.7 s.
		if (isSkill1 && !isAI) {
			isPressH = false;
			animator.SetBool("Skill1", true);
			if (onceTime1) {
				onceTime1 = false;
				tempBeforeEffect1 = Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
			}
			timeBeforeEffect += Time.deltaTime;
			if (timeBeforeEffect > 1.4f) {
				Destroy(tempBeforeEffect1);
			}
			if (timeBeforeEffect > 0f && onceTime2) {
				animator.speed = 0f;
				tgPlayer.SetAnimatorSpeedEnemy(0f);
				onceTime2 = false;
				tempBeforeEffect2 = Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
				blackScreen.enabled = true;
				BeforeEffec1();
			}
			if (timeBeforeEffect > 1.15f) {
				Destroy(tempBeforeEffect2);
			}
			if (timeBeforeEffect > 1.4f) {
				BeforeEffec2();
			}
			if (timeBeforeEffect > 1.4f) {
				blackScreen.enabled = false;
				onceTime1 = true;
				onceTime2 = true;
				timeSkill1 += Time.deltaTime;
				if (timeSkill1 > 0.3f) {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy(1f);
					timeBeforeEffect = 0f;
					timeSkill1 = 0f;
					animator.SetBool("Skill1", false);
					manaPlayer -= 20f;
					isSkill1 = false;
					isStop = false;
				} else {
					tgPlayer.SetAnimatorSpeedEnemy(1f);
					animator.speed = 1f;
					isMoving = false;
					isStop = true;
				}
			}
		}
		if (isSkill2 && !isAI) {
			isPressH = false;
			animator.SetBool("Skill2", true);
			// Skill2 has no intro freeze; it only launches upward once, and only if the player is
			// grounded.
			if (grouded && tempSkill) {
				rig2D.AddForce(Vector2.up * 1600f);
				tempSkill = false;
			}
			timeSkill2 += Time.deltaTime;
			if (timeSkill2 > 0.3f) {
				timeSkill2 = 0f;
				animator.SetBool("Skill2", false);
				isSkill2 = false;
				manaPlayer -= 20f;
				tempSkill = true;
				isStop = false;
			} else {
				isMoving = false;
				isStop = true;
			}
		}
		// Standard grounded attack: holds the player with isStop for 0.3 s, then clears the
		// variant flag and the H latch together so H can fire again.
		if (isPress0H && !isAI) {
			animator.SetBool("Attack4", true);
			timeAttack4 += Time.deltaTime;
			if (timeAttack4 < 0.3f) {
				isMoving = false;
				isStop = true;
			} else {
				timeAttack4 = 0f;
				animator.SetBool("Attack4", false);
				isPress0H = false;
				isPressH = false;
				isStop = false;
			}
		}
		if (isPressAH && !isAI) {
			animator.SetBool("Attack4", true);
			timeAttack1 += Time.deltaTime;
			if (timeAttack1 <= 0.3f) {
				isMoving = false;
				isStop = true;
				isPressA = false;
			} else {
				timeAttack1 = 0f;
				isPressH = false;
				animator.SetBool("Attack4", false);
				isPressAH = false;
				isStop = false;
			}
		}
		if (isPressDH && !isAI) {
			animator.SetBool("Attack4", true);
			timeAttack4D += Time.deltaTime;
			if (timeAttack4D <= 0.3f) {
				isMoving = false;
				isStop = true;
				isPressD = false;
			} else {
				timeAttack4D = 0f;
				isPressH = false;
				animator.SetBool("Attack4", false);
				isPressDH = false;
				isStop = false;
			}
		}
		// The crouch and aerial variants only suppress isMoving and never set isStop, so they do
		// not block A/D holding.
		if (isPressSH && !isAI) {
			animator.SetBool("Attack12", true);
			timeAttack12 += Time.deltaTime;
			if (timeAttack12 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack12 = 0f;
				isPressH = false;
				animator.SetBool("Attack12", false);
				isPressSH = false;
			}
		}
		if (isPressWH && !isAI) {
			animator.SetBool("Attack17", true);
			timeAttack17 += Time.deltaTime;
			if (timeAttack17 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack17 = 0f;
				isPressH = false;
				animator.SetBool("Attack17", false);
				isPressWH = false;
			}
		}
		if (isPressAWH && !isAI) {
			animator.SetBool("Attack17", true);
			timeAttack17 += Time.deltaTime;
			if (timeAttack17 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack17 = 0f;
				isPressH = false;
				animator.SetBool("Attack17", false);
				isPressAWH = false;
			}
		}
		if (isPressDWH && !isAI) {
			animator.SetBool("Attack17", true);
			timeAttack17 += Time.deltaTime;
			if (timeAttack17 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack17 = 0f;
				isPressH = false;
				animator.SetBool("Attack17", false);
				isPressDWH = false;
			}
		}

		// J
		time1234 += Time.deltaTime;
		if (time1234 > 0.1f && Input.GetKeyDown(KeyCode.J) && !isAI && !isPressJ && !isChayToiAction) {
			isPressJ = true;
			comboPress.Add("j");
			time1234 = 0f;
		}
		if (isPressJ && !isAI) {
			// s,d,j with at least 15 mana selects Skill3.
			if (comboPress.Count >= 3 && comboPress[0] == "s" && comboPress[1] == "d" && comboPress[2] == "j" && manaPlayer >= 15f) {
				isSkill3 = true;
				typeAttack = "Skill3";
			}
			if (!isSkill3) {
				if (isPressA && isDiToiAction) {
					isPressAJ = true;
				}
				if (isPressD && isDiLuiAction) {
					isPressDJ = true;
				}
				if (isPressS && isSitDown) {
					isPressSJ = true;
				}
				if (isPressW && isJumping) {
					isPressWJ = true;
				}
				if (isPressAW && isJumping && isJumpToiAction) {
					isPressAWJ = true;
				}
				if (isPressDW && isJumping && isJumpLuiAction) {
					isPressDWJ = true;
				}
				if (!isPressAJ && !isPressDJ && !isPressSJ && !isPressWJ && !isPressAWJ && !isPressDWJ && isIdleAction) {
					isPress0J = true;
				}
			}
		}
		if (isSkill3 && !isAI) {
			isPressJ = false;
			animator.SetBool("Skill3", true);
			if (onceTime1) {
				onceTime1 = false;
				tempBeforeEffect1 = Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
			}
			timeBeforeEffect += Time.deltaTime;
			if (timeBeforeEffect > 1.4f) {
				Destroy(tempBeforeEffect1);
			}
			if (timeBeforeEffect > 0f && onceTime2) {
				animator.speed = 0f;
				tgPlayer.SetAnimatorSpeedEnemy(0f);
				onceTime2 = false;
				tempBeforeEffect2 = Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
				blackScreen.enabled = true;
				BeforeEffec1();
			}
			if (timeBeforeEffect > 1.15f) {
				Destroy(tempBeforeEffect2);
			}
			if (timeBeforeEffect > 1.4f) {
				BeforeEffec2();
			}
			if (timeBeforeEffect > 1.4f) {
				blackScreen.enabled = false;
				onceTime1 = true;
				onceTime2 = true;
				// After the intro, Skill3 launches up 1400 and along −x × 800 × swap once, if
				// grounded, then ends 0.2 s later.
				if (grouded && tempSkill3) {
					rig2D.AddForce(Vector2.up * 1400f);
					rig2D.AddForce(Vector2.left * 800f * swap);
					tempSkill3 = false;
				}
				timeSkill3 += Time.deltaTime;
				if (timeSkill3 > 0.2f) {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy(1f);
					timeBeforeEffect = 0f;
					timeSkill3 = 0f;
					animator.SetBool("Skill3", false);
					isSkill3 = false;
					manaPlayer -= 20f;
					tempSkill3 = true;
					isStop = false;
				} else {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy(1f);
					isMoving = false;
					isStop = true;
				}
			}
		}
		if (isPress0J && !isAI) {
			animator.SetBool("Attack2", true);
			timeAttack2 += Time.deltaTime;
			// J attacks hold the player for 0.2 s instead of 0.3 s.
			if (timeAttack2 <= 0.2f) {
				isMoving = false;
				isStop = true;
			} else {
				timeAttack2 = 0f;
				animator.SetBool("Attack2", false);
				isPressJ = false;
				isStop = false;
				isPress0J = false;
			}
		}
		if (isPressAJ && !isAI) {
			animator.SetBool("Attack2", true);
			timeAttack9 += Time.deltaTime;
			if (timeAttack9 <= 0.2f) {
				isMoving = false;
				isStop = true;
				isPressA = false;
			} else {
				timeAttack9 = 0f;
				isPressJ = false;
				animator.SetBool("Attack2", false);
				isPressAJ = false;
				isStop = false;
			}
		}
		if (isPressDJ && !isAI) {
			animator.SetBool("Attack2", true);
			timeAttack2D += Time.deltaTime;
			if (timeAttack2D <= 0.2f) {
				isMoving = false;
				isStop = true;
				isPressD = false;
			} else {
				timeAttack2D = 0f;
				isPressJ = false;
				animator.SetBool("Attack2", false);
				isPressDJ = false;
				isStop = false;
			}
		}
		if (isPressSJ && !isAI) {
			animator.SetBool("Attack14", true);
			timeAttack14 += Time.deltaTime;
			if (timeAttack14 <= 0.3f) {
				isMoving = false;
			} else {
				timeAttack14 = 0f;
				isPressJ = false;
				animator.SetBool("Attack14", false);
				isPressSJ = false;
			}
		}
		if (isPressWJ && !isAI) {
			animator.SetBool("Attack18", true);
			timeAttack18 += Time.deltaTime;
			if (timeAttack18 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack18 = 0f;
				isPressJ = false;
				animator.SetBool("Attack18", false);
				isPressWJ = false;
			}
		}
		if (isPressAWJ && !isAI) {
			animator.SetBool("Attack18", true);
			timeAttack19 += Time.deltaTime;
			if (timeAttack19 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack19 = 0f;
				isPressJ = false;
				animator.SetBool("Attack18", false);
				isPressAWJ = false;
			}
		}
		if (isPressDWJ && !isAI) {
			animator.SetBool("Attack18", true);
			timeAttack19 += Time.deltaTime;
			if (timeAttack19 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack19 = 0f;
				isPressJ = false;
				animator.SetBool("Attack18", false);
				isPressDWJ = false;
			}
		}

		// K
		time1235 += Time.deltaTime;
		if (time1235 > 0.2f && Input.GetKeyDown(KeyCode.K) && !isAI && !isPressK && !isChayToiAction) {
			isPressK = true;
			comboPress.Add("k");
			time1235 = 0f;
		}
		if (isPressK && !isAI) {
			// a,d,s,a,k with at least 35 mana selects Skill4.
			if (comboPress.Count >= 5 && comboPress[0] == "a" && comboPress[1] == "d" && comboPress[2] == "s" && comboPress[3] == "a" && comboPress[4] == "k" && manaPlayer >= 35f) {
				isSkill4 = true;
				typeAttack = "Skill4";
			}
			if (!isSkill4) {
				if (isPressA && isDiToiAction) {
					isPressAK = true;
				}
				if (isPressD && isDiLuiAction) {
					isPressDK = true;
				}
				if (isPressS && isSitDown) {
					isPressSK = true;
				}
				if (isPressW && isJumping) {
					isPressWK = true;
				}
				if (isPressAW && isJumping && isJumpToiAction) {
					isPressAWK = true;
				}
				if (isPressDW && isJumping && isJumpLuiAction) {
					isPressDWK = true;
				}
				if (!isPressA && !isPressD && !isPressAWK && !isPressDWK && isIdleAction) {
					isPress0K = true;
				}
			}
		}
		if (isSkill4 && !isAI) {
			isPressK = false;
			animator.SetBool("Skill4", true);
			if (onceTime1) {
				onceTime1 = false;
				// Skill4 uses the Do intro effects and, once grounded after the intro, launches up
				// 1800 and along −x × 500 × swap.
				tempBeforeEffect1 = Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
			}
			timeBeforeEffect += Time.deltaTime;
			if (timeBeforeEffect > 1.4f) {
				Destroy(tempBeforeEffect1);
			}
			if (timeBeforeEffect > 0f && onceTime2) {
				animator.speed = 0f;
				tgPlayer.SetAnimatorSpeedEnemy(0f);
				onceTime2 = false;
				tempBeforeEffect2 = Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
				blackScreen.enabled = true;
				BeforeEffec1();
			}
			if (timeBeforeEffect > 1.15f) {
				Destroy(tempBeforeEffect2);
			}
			if (timeBeforeEffect > 1.4f) {
				BeforeEffec2();
			}
			if (timeBeforeEffect > 1.4f) {
				blackScreen.enabled = false;
				onceTime1 = true;
				onceTime2 = true;
				if (grouded && tempSkill4) {
					rig2D.AddForce(Vector2.up * 1800f);
					rig2D.AddForce(Vector2.left * 500f * swap);
					tempSkill4 = false;
				}
				timeSkill4 += Time.deltaTime;
				if (timeSkill4 > 0.2f) {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy(1f);
					timeBeforeEffect = 0f;
					timeSkill4 = 0f;
					animator.SetBool("Skill4", false);
					isSkill4 = false;
					manaPlayer -= 35f;
					tempSkill4 = true;
					isStop = false;
				} else {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy(1f);
					isStop = true;
					isMoving = false;
				}
			}
		}
		if (isPress0K && !isAI) {
			animator.SetBool("Attack6", true);
			timeAttack6 += Time.deltaTime;
			if (timeAttack6 < 0.3f) {
				isMoving = false;
				isStop = true;
			} else {
				timeAttack6 = 0f;
				animator.SetBool("Attack6", false);
				isPressK = false;
				isStop = false;
				isPress0K = false;
			}
		}
		if (isPressAK && !isAI) {
			animator.SetBool("Attack6", true);
			timeAttack7 += Time.deltaTime;
			if (timeAttack7 <= 0.3f) {
				isMoving = false;
				isStop = true;
				isPressA = false;
			} else {
				timeAttack7 = 0f;
				isPressK = false;
				animator.SetBool("Attack6", false);
				isPressAK = false;
				isStop = false;
			}
		}
		if (isPressDK && !isAI) {
			animator.SetBool("Attack6", true);
			// The back-K attack lunges along −x × 650 × swap once; isAddForce is re-armed when the
			// attack ends.
			if (isAddForce) {
				rig2D.AddForce(Vector2.left * 650f * swap);
				isAddForce = false;
			}
			timeAttack3 += Time.deltaTime;
			if (timeAttack3 <= 0.3f) {
				isMoving = false;
				isStop = true;
				isPressD = false;
			} else {
				timeAttack3 = 0f;
				isPressK = false;
				animator.SetBool("Attack6", false);
				isPressDK = false;
				isStop = false;
				isAddForce = true;
			}
		}
		if (isPressSK && !isAI) {
			animator.SetBool("Attack15", true);
			timeAttack15 += Time.deltaTime;
			if (timeAttack15 <= 0.3f) {
				isMoving = false;
			} else {
				timeAttack15 = 0f;
				isPressK = false;
				animator.SetBool("Attack15", false);
				isPressSK = false;
			}
		}
		if (isPressWK && !isAI) {
			animator.SetBool("Attack19", true);
			timeAttack19 += Time.deltaTime;
			if (timeAttack19 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack19 = 0f;
				isPressK = false;
				animator.SetBool("Attack19", false);
				isPressWK = false;
			}
		}
		if (isPressAWK && !isAI) {
			animator.SetBool("Attack19", true);
			timeAttack19 += Time.deltaTime;
			if (timeAttack19 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack19 = 0f;
				isPressK = false;
				animator.SetBool("Attack19", false);
				isPressAWK = false;
			}
		}
		if (isPressDWK && !isAI) {
			animator.SetBool("Attack19", true);
			timeAttack19 += Time.deltaTime;
			if (timeAttack19 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack19 = 0f;
				isPressK = false;
				animator.SetBool("Attack19", false);
				isPressDWK = false;
			}
		}

		// L
		time1236 += Time.deltaTime;
		if (time1236 > 0.2f && Input.GetKeyDown(KeyCode.L) && !isAI && !isPressL && !isChayToiAction) {
			isPressL = true;
			comboPress.Add("l");
			time1236 = 0f;
		}
		if (isPressL && !isAI) {
			// d,s,a,l with at least 200 mana selects Skill5, and its completion spends the full
			// 200.
			if (comboPress.Count >= 4 && comboPress[0] == "d" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "l" && manaPlayer >= 200f) {
				isSkill5 = true;
				typeAttack = "Skill5";
			}
			if (!isSkill5) {
				if (isPressA && isDiToiAction) {
					isPressAL = true;
				}
				if (isPressD && isDiLuiAction) {
					isPressDL = true;
				}
				if (isPressS && isSitDown) {
					isPressSL = true;
				}
				if (isPressW && isJumping) {
					isPressWL = true;
				}
				// The jump-L variants need only the jump direction flag, and the neutral L does
				// not require Idle.
				if (isPressAW) {
					isPressAWL = true;
				}
				if (isPressDW) {
					isPressDWL = true;
				}
				if (!isPressA && !isPressD && !isPressSL && !isPressWL && !isPressAWL && !isPressDWL) {
					isPress0L = true;
				}
			}
		}
		if (isSkill5 && !isAI) {
			isPressL = false;
			animator.SetBool("Skill5", true);
			if (onceTime1) {
				onceTime1 = false;
				tempBeforeEffect1 = Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
			}
			timeBeforeEffect += Time.deltaTime;
			if (timeBeforeEffect > 1.4f) {
				Destroy(tempBeforeEffect1);
			}
			if (timeBeforeEffect > 0f && onceTime2) {
				animator.speed = 0f;
				tgPlayer.SetAnimatorSpeedEnemy(0f);
				onceTime2 = false;
				tempBeforeEffect2 = Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
				blackScreen.enabled = true;
				BeforeEffec1();
			}
			if (timeBeforeEffect > 1.15f) {
				Destroy(tempBeforeEffect2);
			}
			if (timeBeforeEffect > 1.4f) {
				BeforeEffec2();
			}
			if (timeBeforeEffect > 1.4f) {
				blackScreen.enabled = false;
				onceTime1 = true;
				onceTime2 = true;
				// Skill5 shares the timeSkill1 counter with Skill1.
				timeSkill1 += Time.deltaTime;
				if (timeSkill1 > 0.3f) {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy(1f);
					timeBeforeEffect = 0f;
					timeSkill1 = 0f;
					animator.SetBool("Skill5", false);
					isSkill5 = false;
					manaPlayer -= 200f;
					isStop = false;
				} else {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy(1f);
					isMoving = false;
					isStop = true;
				}
			}
		}
		if (isPress0L && !isAI) {
			animator.SetBool("Attack10", true);
			timeAttack10 += Time.deltaTime;
			if (timeAttack10 < 0.3f) {
				isMoving = false;
				isStop = true;
			} else {
				timeAttack10 = 0f;
				animator.SetBool("Attack10", false);
				isPressL = false;
				isStop = false;
				isPress0L = false;
			}
		}
		if (isPressAL && !isAI) {
			animator.SetBool("Attack10", true);
			timeAttack5 += Time.deltaTime;
			if (timeAttack5 <= 0.3f) {
				isMoving = false;
				isStop = true;
				isPressA = false;
			} else {
				timeAttack5 = 0f;
				isPressL = false;
				animator.SetBool("Attack10", false);
				isPressAL = false;
				isStop = false;
			}
		}
		if (isPressDL && !isAI) {
			animator.SetBool("Attack10", true);
			timeAttack8 += Time.deltaTime;
			if (timeAttack8 <= 0.3f) {
				isMoving = false;
				isStop = true;
				isPressD = false;
			} else {
				timeAttack8 = 0f;
				isPressL = false;
				animator.SetBool("Attack10", false);
				isPressDL = false;
				isStop = false;
			}
		}
		if (isPressSL && !isAI) {
			animator.SetBool("Attack13", true);
			timeAttack13 += Time.deltaTime;
			if (timeAttack13 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack13 = 0f;
				isPressL = false;
				animator.SetBool("Attack13", false);
				isPressSL = false;
			}
		}
		if (isPressWL && !isAI) {
			animator.SetBool("Attack16", true);
			timeAttack16 += Time.deltaTime;
			if (timeAttack16 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack16 = 0f;
				isPressL = false;
				animator.SetBool("Attack16", false);
				isPressWL = false;
			}
		}
		if (isPressAWL && !isAI) {
			animator.SetBool("Attack16", true);
			timeAttack16 += Time.deltaTime;
			if (timeAttack16 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack16 = 0f;
				isPressL = false;
				animator.SetBool("Attack16", false);
				isPressAWL = false;
			}
		}
		if (isPressDWL && !isAI) {
			animator.SetBool("Attack16", true);
			timeAttack16 += Time.deltaTime;
			if (timeAttack16 <= 0.05f) {
				isMoving = false;
			} else {
				timeAttack16 = 0f;
				isPressL = false;
				animator.SetBool("Attack16", false);
				isPressDWL = false;
			}
		}

		// isMoving is recomputed last: true with no attack latch, then false again if A and D are
		// also up. An idle player therefore ends the frame not moving.
		if (!isPressH && !isPressJ && !isPressK && !isPressL) {
			isMoving = true;
		}
		if (!isPressA && !isPressD && !isPressH && !isPressJ && !isPressK && !isPressL) {
			isMoving = false;
		}
	}

	private void ChargeExtraPower() {
		animator.SetBool("ExtraPower", true);
		// Mana grows only once the ExtraPower state is actually playing, at 45 per second; e.g.
		// from 110 it reaches the 200 cap in 2 s.
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("ExtraPower")) {
			manaPlayer += Time.deltaTime * 45f;
			extraPower.SetActive(true);
			extraPowerSub.SetActive(true);
			extraPower.transform.position = positionExtraPower.position;
			extraPowerSub.transform.position = positionExtraPowerSub.position;
		}
	}

	private void StopExtraPower() {
		animator.SetBool("ExtraPower", false);
		extraPower.SetActive(false);
		extraPowerSub.SetActive(false);
	}

	/// <summary>
	/// On-screen skill buttons bypass the combo buffer but require Idle and enough mana. They set
	/// the key latch that the skill block then clears.
	/// </summary>
	public void PressButtonSkill1() {
		if (!isSkill1 && isIdleAction && !isPressH && manaPlayer >= 20f) {
			isPressH = true;
			isSkill1 = true;
		}
	}

	public void PressButtonSkill3() {
		if (!isSkill3 && isIdleAction && !isPressJ && manaPlayer >= 20f) {
			isPressJ = true;
			isSkill3 = true;
		}
	}

	public void PressButtonSkill4() {
		if (!isSkill4 && isIdleAction && !isPressK && manaPlayer >= 35f) {
			isPressK = true;
			isSkill4 = true;
		}
	}

	public void PressButtonSkill5() {
		if (!isSkill5 && isIdleAction && !isPressL && manaPlayer >= 200f) {
			// Skill5's button forces the Idle state before starting the skill, instead of latching
			// L.
			animator.Play("Idle", 0);
			isSkill5 = true;
		}
	}

	public override void PressButtonH() {
		// Button presses latch the key and reset its cooldown but add nothing to comboPress. They
		// are ignored while Skill3 or Skill4 runs or while running.
		if (!isAI && !isPressH && !isChayToiAction && !isSkill3 && !isSkill4) {
			isPressH = true;
			time123 = 0f;
		}
	}

	public override void PressButtonJ() {
		if (!isAI && !isPressJ && !isChayToiAction && !isSkill3 && !isSkill4) {
			isPressJ = true;
			time1234 = 0f;
		}
	}

	public override void PressButtonK() {
		if (!isAI && !isPressK && !isChayToiAction && !isSkill3 && !isSkill4) {
			isPressK = true;
			time1235 = 0f;
		}
	}

	public override void PressButtonL() {
		if (!isAI && !isPressL && !isChayToiAction && !isSkill3 && !isSkill4) {
			isPressL = true;
			time1236 = 0f;
		}
	}

	public void HoldButtonA() {
		// A means forward when the sprite is not flipped and backward when it is. Holding A
		// disarms D until A is released.
		isGiuNutD = false;
		if (!isGiuNutA) {
			return;
		}
		if (!sr.flipX) {
			MoveForward();
		} else {
			MoveBackward();
		}
	}

	public override void UpButtonA() {
		// Releasing A re-arms D and clears isXuLy.
		isXuLy = false;
		isGiuNutD = true;
		if (!sr.flipX) {
			ReleaseForward();
		} else {
			ReleaseBackward();
		}
	}

	public void HoldButtonD() {
		isGiuNutA = false;
		if (!isGiuNutD) {
			return;
		}
		if (!sr.flipX) {
			MoveBackward();
		} else {
			MoveForward();
		}
	}

	public override void UpButtonD() {
		isXuLy = false;
		isGiuNutA = true;
		if (!sr.flipX) {
			ReleaseBackward();
		} else {
			ReleaseForward();
		}
	}

	private void MoveForward() {
		// Counts the press once per hold from Idle. pressA 1 walks 0.065 units per frame and
		// pressA above 1 runs 0.3 units per frame, so speed depends on frame rate.
		if (isIdleAction && boolNhanDiChuyen) {
			boolNhanDiChuyen = false;
			if (!isPressW) {
				isPressA = true;
				isMoving = true;
			}
			pressA++;
			pressD = 0;
			comboPress.Add("a");
		}
		isPressA = true;
		if (isPressW && isJumping && isMoving && !isJumpTaiCho) {
			isPressAW = true;
		}
		if (isPressA && isMoving && !isJumping && !isSitDown) {
			if (pressA == 1) {
				animator.SetBool("DiToi", true);
				Vector2 position = transform.position;
				position.x -= 0.065f * swap;
				transform.position = position;
			}
			if (pressA > 1) {
				animator.SetBool("ChayToi", true);
				Vector2 position = transform.position;
				position.x -= 0.3f * swap;
				transform.position = position;
			}
		}
	}

	private void MoveBackward() {
		// Only pressD 1 walks here; pressD 2 is taken by the dash logic in Update.
		if (isIdleAction && boolNhanDiChuyen && !isXuLy) {
			boolNhanDiChuyen = false;
			if (!isPressW) {
				isPressD = true;
				isMoving = true;
			}
			pressD++;
			pressA = 0;
			comboPress.Add("d");
		}
		isPressD = true;
		if (isPressW && isJumping && isMoving && !isJumpTaiCho) {
			isPressDW = true;
		}
		if (isPressD && isMoving && !isJumping && !isSitDown && pressD == 1) {
			animator.SetBool("DiLui", true);
			Vector2 position = transform.position;
			position.x += 0.065f * swap;
			transform.position = position;
		}
	}

	private void ReleaseForward() {
		boolNhanDiChuyen = true;
		isPressA = false;
		isMoving = false;
		animator.SetBool("DiToi", false);
		// The run is cleared and the count zeroed only after running. A walk leaves pressA at 1 so
		// the decay window can still turn a quick second tap into a run.
		if (pressA > 1) {
			animator.SetBool("ChayToi", false);
			pressA = 0;
		}
	}

	private void ReleaseBackward() {
		boolNhanDiChuyen = true;
		isPressD = false;
		isMoving = false;
		animator.SetBool("DiLui", false);
	}

	public override void HoldButtonS() {
		isMoving = false;
		isPressS = true;
		animator.SetBool("Ngoi", true);
	}

	public override void UpButtonS() {
		// Releasing S also drops both guard animator flags, so a crouch guard ends with the
		// crouch.
		isSitDown = false;
		isPressS = false;
		isMoving = true;
		animator.SetBool("Ngoi", false);
		animator.SetBool("DoDon1", false);
		animator.SetBool("DoDon", false);
	}

	public void HoldButtonE() {
		isMoving = false;
		isPressE = true;
		if (isSitDown) {
			animator.SetBool("DoDon1", true);
		} else {
			animator.SetBool("DoDon", true);
		}
	}

	public void UpButtonE() {
		isDoDon = false;
		isPressE = false;
		isMoving = true;
		if (isSitDown) {
			animator.SetBool("DoDon1", false);
		} else {
			animator.SetBool("DoDon", false);
		}
	}

	public void HoldButtonW() {
		isPressW = true;
		pressA = 0;
		pressD = 0;
		// Every call clears the press counts, but jump force is applied only when grounded in
		// Idle, DiToi or DiLui. A stationary jump also sets isJumpTaiCho; a moving jump leaves it
		// to the AW/DW paths.
		if ((grouded && isIdleAction) || (grouded && isDiToiAction) || (grouded && isDiLuiAction)) {
			rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
			if (!isMoving) {
				isJumpTaiCho = true;
			}
		}
	}

	// freeze the opponent while the skill intro plays
	private void BeforeEffec1() {
		// The opponent's velocity is saved before zeroing so BeforeEffec2 can put it back.
		beforeVelocity = tgPlayer.velocity;
		tgPlayer.SetRig2DVelocity(new Vector2(0f, 0f));
		tgPlayer.SetGravityScale(0f);
		tgPlayer.SetIsStopUpdate(true);
		tgPlayer.SetEnableAIScript(false);
		if (playerSoundOnceTime) {
			playerSoundOnceTime = false;
			AudioPlay.PlaySoundSkill();
		}
	}

	private void BeforeEffec2() {
		// Runs on every frame from 1.4 s until the skill ends, so the saved velocity is reapplied
		// on each of those frames. Gravity is set to 5 whatever it was before.
		tgPlayer.SetIsStopUpdate(false);
		tgPlayer.SetRig2DVelocity(beforeVelocity);
		tgPlayer.SetGravityScale(5f);
		tgPlayer.SetEnableAIScript(true);
	}

	private void SetTypeSkill(string typeSkill) {
		typeAttack = typeSkill;
	}

	private void SetTrueDeathGround() {
		animator.SetBool("DeathGround", true);
	}

	private void SetPlaySoundJump() {
		AudioPlay.PlaySoundJump(1);
	}

	private void SetPlaySoundBeforePunch() {
		AudioPlay.PlaySoundBeforePunch();
	}

	private void Skill5() {
		Instantiate(skill5GO, skill5Trai.position, skill5Trai.rotation);
	}

	private void AddForceAttack15() {
		// Pushes along +x × swap, the side MoveBackward walks toward; AddForceAttack14 pushes the
		// opposite way.
		rig2D.AddForce(Vector2.right * 400f * swap);
	}

	private void AddForceAttack14() {
		rig2D.AddForce(Vector2.left * 450f * swap);
	}

}
