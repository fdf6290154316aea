/*
 * Drives the player-controlled Nappa character on every frame. Update reads keyboard keys and
 * on-screen pointer flags, copies the current Animator state into action flags, and turns them
 * into walking, running, a dash, jumps, guarding, mana charging, normal attacks and mana-costing
 * skills. Each first press of a move or attack key adds a lowercase letter to comboPress, which is
 * cleared after about 0.6 s, and the H, J, K and L branches match the start of that buffer against
 * fixed sequences to choose a skill over a normal attack. Every attack and skill runs as a timed
 * state: a flag set on press, a timer advanced by Time.deltaTime, and a reset once the timer
 * passes its limit. The public Press, Hold and Up methods let UI buttons drive the same flags as
 * the keys.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayerNappa : AbstractNappa {
	/// <summary>
	/// Assigned in Start; `new` hides the base class member of the same name, so code that reaches
	/// it through this type gets the player instance.
	/// </summary>
	public static new PlayerNappa instance = null;
	/// <summary>
	/// Update shows s1 only while manaPlayer is at least 200, which is the Skill5 cost. The toggle
	/// runs before the isStopUpdate return, so it still updates during a skill freeze.
	/// </summary>
	public GameObject s1;
	public GameObject s2;
	public GameObject s4;
	public GameObject s3;
   	/// <summary>
   	/// Start scans this list once to pick enemyActive.
   	/// </summary>
   	public List<GameObject> listEnemy = new List<GameObject>();
	GameObject enemyActive;
	/// <summary>
	/// Used by the skill pre-effect to freeze and restore this body's physics and AI script, and to
	/// pause or resume enemy animation speed.
	/// </summary>
	public TrungGianPlayer tgPlayer;



	#region Declare Varibales
	/// <summary>
	/// Gate that makes one hold count as one press. While it is true, the first frame of a hold
	/// increments pressA or pressD and appends to comboPress, then closes the gate. The Up methods
	/// and the end of the dash open it again.
	/// </summary>
	public bool boolNhanDiChuyen = true;
	/// <summary>
	/// onceTime1 gates spawning the first pre-effect object and onceTime2 gates the freeze step of
	/// a skill. Both are set back to true once timeBeforeEffect passes 1.4 s.
	/// </summary>
	private bool onceTime1 = true;
	private bool onceTime2 = true;
	/// <summary>
	/// One-shot guards so the upward or sideways AddForce of Skill2, Skill3 and Skill4 is applied
	/// on only one frame of each cast; each is re-armed when its skill ends.
	/// </summary>
	private bool tempSkill = true;
	private bool tempSkill3 = true;
	private bool tempSkill4 = true;
	private bool tempAttack8 = true;
	/// <summary>
	/// Guards so the horizontal diagonal-jump force is added once while isPressAW or isPressDW
	/// stays true; each is re-armed on any frame its flag is false.
	/// </summary>
	private bool tempJumpAW = true;
	private bool tempJumpDW = true;
	/// <summary>
	/// Velocity saved by BeforeEffec1 and written back by BeforeEffec2.
	/// </summary>
	Vector2 beforeVelocity;
	float beforeSpeed;
	GameObject createdSkill1;
	public bool tempFlip1 = true;
	public bool tempFlip2 = true;
	/// <summary>
	/// Lets BeforeEffec1 play the skill sound only once until the animator is back in Idle or the
	/// character lands, which set it to true again.
	/// </summary>
	bool playerSoundOnceTime = true;
	bool playerSoundRunningOnceTime = true;

	/// <summary>
	/// Freezes the body for a skill's pre-effect. It saves the current velocity, zeroes velocity
	/// and gravity, and through tgPlayer sets the stop-update flag and disables the AI script.
	/// Skill blocks call it through the onceTime2 gate at the start of their timeline.
	/// </summary>
	void BeforeEffec1 () {
		beforeVelocity = tgPlayer.velocity;
		tgPlayer.SetRig2DVelocity(new Vector2(0f, 0f));

		tgPlayer.SetGravityScale(0f);
		tgPlayer.SetIsStopUpdate(true);
		tgPlayer.SetEnableAIScript(false);
		if (playerSoundOnceTime) {
			playerSoundOnceTime = false;
			AudioPlay.PlaySoundSkill ();
		}
	}

	/// <summary>
	/// Reverses BeforeEffec1. Skill blocks call it on each frame after the 1.4 s mark until their
	/// own timer ends, so the saved velocity is written back on each of those frames.
	/// </summary>
	void BeforeEffec2 () {
		tgPlayer.SetIsStopUpdate(false);
		tgPlayer.SetRig2DVelocity(beforeVelocity);
		// Gravity goes back to a fixed 5, not to whatever scale was set before BeforeEffec1.
		tgPlayer.SetGravityScale(5f);
		tgPlayer.SetEnableAIScript(true);
	}
	/// <summary>
	/// Writes the same typeAttack field that Update also sets from the animator state and from
	/// combo matches.
	/// </summary>
	void SetTypeSkill (string typeSkill) {
		typeAttack = typeSkill;
	}

		void SetTrueDeathGround()
		{
				animator.SetBool("DeathGround", true);
		}

		void SetPlaySoundJump () {
			AudioPlay.PlaySoundJump(1);
		}
		void SetPlaySoundBeforePunch () {
			AudioPlay.PlaySoundBeforePunch ();
		}


	/// <summary>
	/// Recomputed at the top of every non-frozen Update from the named Animator state on layer 0,
	/// so they describe the state the animator is actually in, not the keys being held.
	/// </summary>
	public bool isIdleAction;
	public bool isDiToiAction;
	public bool isDiLuiAction;
	public bool isChayLuiAction;
	public bool isJumpToiAction;
	public bool isJumpLuiAction;
	/// <summary>
	/// True while an attack or skill timer runs. When isMoving is also false, Update clears
	/// isNhanGiuNutDiChuyen, which stops the A and D hold handlers from running.
	/// </summary>
	public bool isStop = false;

	public bool isSwap = false;
	public float timeSwap = 0;

	/// <summary>
	/// Set when D is pressed during a walk started by A. While true, the branch that counts a new D
	/// press is skipped; UpButtonA and UpButtonD clear it.
	/// </summary>
	public bool isXuLy;

	public bool isPressDownA;

	/// <summary>
	/// Enabled for the frozen part of every skill pre-effect and disabled at the 1.4 s mark.
	/// </summary>
	public SpriteRenderer blackScreen;
	/// <summary>
	/// Spawn point for the pre-effect prefabs. Skill1 and Skill3 use beforeEffectGO and
	/// beforeEffect1GO; Skill4 and Skill5 use the two Do variants.
	/// </summary>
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
	/// Elapsed time of the dash that isFlash runs.
	/// </summary>
	float tempTime = 0f;
	bool isFlash = false;
	/// <summary>
	/// Shared decay timer for pressA and pressD: after 0.15 s without the matching key held, the
	/// counter drops to 0.
	/// </summary>
	float tempTime1 = 0f;
	/// <summary>
	/// Time comboPress has been non-empty; the buffer is discarded once this passes 0.6 s.
	/// </summary>
	float timeComboPress = 0f;


	/// <summary>
	/// For A, D, W and S these mean the key is held. For H, J, K and L they mean an attack input is
	/// pending or running, and they block a new press of that key until the attack block clears
	/// them.
	/// </summary>
	public bool isPressA = false;
	public bool isPressD = false;
	public bool isPressW = false;
	public bool isPressE = false;
	public bool isPressH = false;
	public bool isPressJ = false;
	public bool isPressK = false;
	public bool isPressL = false;
	public bool isRunning = false;

	/// <summary>
	/// Set when W starts a jump while not moving. It strips the A and D hold gates and diagonal
	/// flags so horizontal keys do not steer that jump.
	/// </summary>
	public bool isJumpTaiCho = false;
	/// <summary>
	/// Diagonal-jump flags, set by the hold handlers when W is held during a jump while moving.
	/// </summary>
	public bool isPressAW = false;
	public bool isPressDW = false;


	/// <summary>
	/// One variant flag per attack key and context: 0 is idle with no direction, A and D are
	/// walking states, S is crouching, W is a straight jump, and AW and DW are diagonal jumps. Each
	/// flag has its own timed block in Update.
	/// </summary>
	public bool isPress0H = false;
	public bool isPressAH = false;
	public bool isPressDH = false;
	public bool isPressSH = false;
	public bool isPressWH = false;
	public bool isPressAWH = false;
	public bool isPressDWH = false;

	public bool isPress0J = false;
	public bool isPressAJ = false;
	public bool isPressDJ = false;
	public bool isPressSJ = false;
	public bool isPressWJ = false;
	public bool isPressAWJ = false;
	public bool isPressDWJ = false;

	public bool isPress0K = false;
	public bool isPressAK = false;
	public bool isPressDK = false;
	public bool isPressWK = false;
	public bool isPressAWK = false;
	public bool isPressDWK = false;

	public bool isPress0L = false;
	public bool isPressAL = false;
	public bool isPressDL = false;
	public bool isPressSL = false;
	public bool isPressWL = false;
	public bool isPressAWL = false;
	public bool isPressDWL = false;

	/// <summary>
	/// Per-variant timers. Some blocks share one: timeAttack17 serves WH, AWH and DWH; timeAttack19
	/// serves AWJ, DWJ, WK, AWK and DWK; timeAttack16 serves WL, AWL and DWL. Any of those running
	/// on the same frame advance it together.
	/// </summary>
	public float timeAttack4 = 0;
	public float timeAttack2 = 0;
	public float timeAttack6 = 0;
	public float timeAttack10 = 0;

	public float timeAttack1 = 0;
	public float timeAttack4D = 0;
	public float timeAttack9 = 0;
	public float timeAttack2D = 0;
	public float timeAttack7 = 0;
	public float timeAttack3 = 0;
	public float timeAttack5 = 0;
	public float timeAttack8 = 0;

	public float timeAttack12 = 0;
	public float timeAttack14 = 0;
	public float timeAttack15 = 0;
	public float timeAttack13 = 0;
	public float timeAttack16 = 0;
	public float timeAttack17 = 0;
	public float timeAttack18 = 0;
	public float timeAttack19 = 0;
	/// <summary>
	/// One-shot guard for the push of the D+K attack, re-armed when that attack ends.
	/// </summary>
	bool isAddForce = true;

	/// <summary>
	/// Shared clock for every skill's pre-effect timeline. tempBeforeEffect1 and tempBeforeEffect2
	/// keep the spawned objects so they can be destroyed at 1.4 s and 1.15 s.
	/// </summary>
	float timeBeforeEffect = 0f;
	GameObject tempBeforeEffect1;
	GameObject tempBeforeEffect2;
	/// <summary>
	/// timeSkill1 times the post-freeze phase of both Skill1 and Skill5.
	/// </summary>
	float timeSkill1 = 0f;
	float timeSkill2 = 0f;
	float timeSkill3 = 0f;
	float timeSkill4 = 0f;


	/// <summary>
	/// Cooldowns since the last accepted H, J, K and L key press: 0.1 s for H and J, 0.2 s for K
	/// and L. time1237 limits W jump attempts to one per 0.2 s and is also reset by A and D key
	/// down and up.
	/// </summary>
	float time123 = 0f;
	float time1234 = 0f;
	float time1235 = 0f;
	float time1236 = 0f;
	float time1237 = 0f;

	/// <summary>
	/// UI Images whose fillAmount shows HP and mana as a 0 to 1 fraction.
	/// </summary>
	public Image backgroundHealthBar;

	public Image backgroundManaBar;

	#endregion


	// Use this for initialization
	public override void Start () {
		// Set before base.Start, together with maxManaPlayer, which matches the 200 mana that
		// Skill5 and the s1 display need.
		Application.targetFrameRate = 60;
		maxManaPlayer = 200f;
		base.Start ();
		// Publishes this component through the static field.
		instance = this;
		// Each working list is filled by copying its template item by item, so it is a separate
		// List from the template.
		comboTemplate = new List<string> () { "J", "L", "K", "H"};
		comboList = new List<string> ();
		foreach (var c in comboTemplate) { 
			comboList.Add (c);
		}

		comboTemplate2 = new List<string> () { "SH", "SJ", "SL", "SK"};
		comboList2 = new List<string> ();
		foreach (var c in comboTemplate2) { 
			comboList2.Add (c);
		}

		// Animator and SpriteRenderer come from the same GameObject; Update reads the animator
		// state and sr.flipX from them every frame.
		animator = GetComponent<Animator>();
		sr = GetComponent<SpriteRenderer>();

		// Example: hpPlayer 150 of maxHpPlayer 300 gives a fill of 0.5.
		backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
		backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;


		animator.SetBool ("Idle", true);

		// The last non-null active entry wins. If entries 0 and 2 are both active, enemyActive
		// ends as entry 2.
		foreach (var e in listEnemy) {
			if (e != null && e.active == true) {
				enemyActive = e;
			}
		}

	}
	
	// Update is called once per frame
	public override void Update () {
		// base.Update runs first, before this class's own input handling.
		base.Update ();
		// Runs before the isStopUpdate return, so s1 still tracks mana during a freeze.
		if (manaPlayer >= 200f) {
			s1.active = true;
		} else {
			s1.active = false;
		}

		// While isStopUpdate is set, nothing below runs on this frame: no bar updates, input,
		// timers or skill timelines.
		if (isStopUpdate) {
			return;
		}
		// Update base properties

		if (manaPlayer >= maxManaPlayer) {
			// Mana is only capped from above. Charging adds 45 per second, so going from 0 to 200
			// takes about 4.4 s.
			manaPlayer = maxManaPlayer;
		}
		backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
		backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;


		// Returning to Idle re-arms the skill sound, resets typeAttack to "SH" and hides
		// effectDiToi.
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle")) {
			playerSoundOnceTime = true;
			isIdleAction = true;
			typeAttack = "SH";
			effectDiToi.SetActive (false);
		} else {
			isIdleAction = false;
		}

		//================================================
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("DiToi")) {
			isDiToiAction = true;
		} else {
			isDiToiAction = false;
		}

		//================================================
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("DiLui")) {
			isDiLuiAction = true;
		} else {
			isDiLuiAction = false;
		}

		//================================================
		if (animator.GetCurrentAnimatorStateInfo (0).IsName ("ChayToi")) {
			isChayToiAction = true;
		} else {
			isChayToiAction = false;
		}

		// The running sound is requested on every frame spent in the ChayToi state.
		if (isChayToiAction) {
			RunningAudio.PlaySoundRunning ();
		} 


		//================================================
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("ChayLui")) {
			isChayLuiAction = true;
		} else {
			isChayLuiAction = false;
		}

		//================================================
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpToi")) {
			isJumpToiAction = true;
		} else {
			isJumpToiAction = false;
		}

		//================================================
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpLui")) {
			isJumpLuiAction = true;
		} else {
			isJumpLuiAction = false;
		}

		//================================================
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack17")) {
			// While an air attack state is active, typeAttack is overwritten with the letter of
			// its key: Attack17 H, Attack18 J, Attack19 K, Attack16 L.
			typeAttack = "H";
		}

		//================================================
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack18")) {
			typeAttack = "J";
		}

		//================================================
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack19")) {
			typeAttack = "K";
		}
		//================================================
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack16")) {
			typeAttack = "L";
		}

		//================================================
		if (isChayToiAction) {
			// Keeps pressA above 1 while running, so HoldButtonA keeps taking its run branch.
			pressA = 2;
		}
		//Kiểm tra hướng mặt và hướng đi
		if (!sr.flipX) {
			// swap is the sign for every horizontal move and force. With an unflipped sprite swap
			// is 1, so a walk step of -0.065 * swap moves x by -0.065.
			swap = 1;
		} else {
			swap = -1;
		}

		//Kiểm tra nút
		if (comboPress.Count > 0) {
			// The timer only advances while the buffer holds entries and resets when it is
			// cleared, so a whole sequence must arrive within about 0.6 s of its first key.
			// Example: S at 0 s, A at 0.3 s, H at 0.5 s fits; H at 0.7 s arrives after the buffer
			// is cleared.
			timeComboPress += Time.deltaTime;
			if (timeComboPress > 0.6f) {
				timeComboPress = 0f;
				comboPress = new List<string> ();
			}
			// Once Skill1 is chosen the buffer is emptied so the same keys cannot trigger it
			// again.
			if (isSkill1) {
				timeComboPress = 0f;
				comboPress = new List<string> ();
			}
		}
		//=====================================
		if (isPressA == false && pressA > 0) {
			// This gives the double-tap window. Tapping A leaves pressA at 1; pressing again
			// within 0.15 s of release makes it 2 in HoldButtonA, which starts the run.
			tempTime1 += Time.deltaTime;
			if (tempTime1 > 0.15f) {
				tempTime1 = 0f;
				pressA = 0;
			}
		}


		// While a walk state is active, its counter is held at 1 so it cannot decay during the
		// walk.
		if (isDiToiAction) {
			pressA = 1;
		} 
		if (isDiLuiAction) {
			pressD = 1;
		} 
		if (isPressD == false && pressD > 0) {
			tempTime1 += Time.deltaTime;
			if (tempTime1 > 0.15f) {
				tempTime1 = 0f;
				pressD = 0;
			}
		}

		//Gọi hàm kiểm tra combo
		Combo1();
		Combo2();

		//=====================================
		if (Input.GetKeyDown(KeyCode.U) && grouded && isIdleAction) {
			// Key U or the UI U pointer starts charging only when grounded and idle. Holding
			// continues the charge afterwards even if those conditions stop.
			animator.SetBool("ExtraPower", true);
			extraPowerSub.SetActive (true);
			extraPowerSub.transform.position = positionExtraPowerSub.position;
		}
		//=====================================
		if (isPointerDownU && grouded && isIdleAction) {
			animator.SetBool("ExtraPower", true);
			extraPowerSub.SetActive (true);
			extraPowerSub.transform.position = positionExtraPowerSub.position;
		}
		//=====================================
		if (Input.GetKey(KeyCode.U)) {
			// Mana rises only once the animator has actually entered ExtraPower. Frames spent
			// entering that state add nothing.
			animator.SetBool("ExtraPower", true);
			if (animator.GetCurrentAnimatorStateInfo(0).IsName("ExtraPower")) {
				manaPlayer += Time.deltaTime * 45f;
				extraPower.SetActive (true);
				extraPowerSub.SetActive (true);
				extraPower.transform.position = positionExtraPower.position;
				extraPowerSub.transform.position = positionExtraPowerSub.position;
			}
		}
		//=====================================
		if (isPointerDownU) {
			animator.SetBool("ExtraPower", true);
			if (animator.GetCurrentAnimatorStateInfo(0).IsName("ExtraPower")) {
				manaPlayer += Time.deltaTime * 45f;
				extraPower.SetActive (true);
				extraPowerSub.SetActive (true);
				extraPower.transform.position = positionExtraPower.position;
				extraPowerSub.transform.position = positionExtraPowerSub.position;
			}
		}

		//=====================================
		if (Input.GetKeyUp(KeyCode.U)) {
			animator.SetBool("ExtraPower", false);
			extraPower.SetActive (false);
			extraPowerSub.SetActive (false);
		}
		//=====================================
		if (!isPointerDownU && !Input.GetKey(KeyCode.U)) {
			// Ends the charge whenever neither the key nor the pointer is held, covering release
			// by either source.
			animator.SetBool("ExtraPower", false);
			extraPower.SetActive (false);
			extraPowerSub.SetActive (false);
		}
		//=====================================
		if (animator.GetCurrentAnimatorStateInfo (0).IsName ("Damaged1") || animator.GetCurrentAnimatorStateInfo (0).IsName ("Damaged2")) {
			// Taking damage cancels the charge visuals. If U is still held, the next frame sets
			// the bool again.
			animator.SetBool("ExtraPower", false);
			extraPower.SetActive (false);
			extraPowerSub.SetActive (false);
		}
		//=====================================
		if (Input.GetKeyDown(KeyCode.P)) {
			// P drives the Skill5 animator bool directly, without the mana check or the timed
			// skill sequence.
			animator.SetBool("Skill5", true);
		}
		if (Input.GetKeyUp (KeyCode.P)) {
			animator.SetBool ("Skill5", false);
		}

		//=====================================
		if (Input.GetKeyDown(KeyCode.E) && isSkill1) {
			// With Skill1 active, E also drives its animator bool; release clears it.
			animator.SetBool("Skill1", true);
		}
		if (Input.GetKeyUp (KeyCode.E)) {
			animator.SetBool ("Skill1", false);
		}
		//=====================================================================

		time1237 += Time.deltaTime;
		// Holding W tries a jump at most once per 0.2 s; HoldButtonW itself adds force only from a
		// grounded idle or walk state.
		if (time1237 > 0.2f) {
			if (Input.GetKey (KeyCode.W) && !isAI) {
				HoldButtonW ();
				time1237 = 0f;
			}
			if (isPointerDownW && !isAI) {
				HoldButtonW ();
				time1237 = 0f;
			}
		}

		//=====================================================================
		if (isJumpTaiCho) {
			// A jump in place clears the hold gates and diagonal flags on every frame until
			// landing.
			isGiuNutA = false;
			isGiuNutD = false;
			isPressAW = false;
			isPressDW = false;
		}

		// speedUp still holds last frame's value here because it is recomputed later in Update.
		// Example: vertical velocity 1 gives 1/18 ≈ 0.056 > 0.04, so the character counts as
		// jumping.
		if (speedUp > 0.04f) {
			isJumping = true;
		}

		if (isJumping) {
			pressA = 0;
			pressD = 0;
		}

		// Landing needs grounded plus downward motion below -0.02, which means a vertical velocity
		// under -0.36. It clears all jump and move flags, opens both hold gates, goes to Idle and
		// re-arms the skill sound.
		if ((isJumping && grouded && speedUp < -0.02f)) {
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
			AudioPlay.PlaySoundJump (1);
			playerSoundOnceTime = true;
		}

		//Khi giữ D và A
		if (pressA == 1 && isPressD == true) {
			// D pressed during an A walk turns into a D press. The walk bools are dropped, and
			// isXuLy stops HoldButtonD from counting the press again until release.
			pressA = 0;
			pressD = 1;
			animator.SetBool ("DiToi", false);
			animator.SetBool ("DiLui", false);
			animator.SetBool ("Idle", false);
			isXuLy = true;
		}


		if (isChayLuiAction) {
			// Running backward forces pressD to 2, which keeps the dash below active.
			pressD = 2;
			pressA = 0;
		}
		//Khi nó đang đi mà đi bên kia mà đang giữ A
		if (isDiToiAction && isPressA == false) {
			// When A is released during a walk, the walk bools are dropped but pressA stays 1, so
			// a quick re-press still counts as a double tap.
			pressA = 1;
			pressD = 0;
			animator.SetBool ("DiToi", false);
			animator.SetBool ("DiToi", false);
			animator.SetBool ("DiLui", false);
			animator.SetBool ("Idle", false);
		}

		if (isPressA == true && isPressD == true) {
			// Holding A and D together cancels both counters and walk animations.
			pressA = 0;
			pressD = 0;
			animator.SetBool ("DiToi", false);
			animator.SetBool ("DiLui", false);
		}

		if (isPressA == true && isPressD == true && isChayToiAction) {
			pressA = 0;
			pressD = 0;
			animator.SetBool ("ChayToi", false);

		}


		// Cleared on each idle frame; a held A sets it true again in the hold handling further
		// down this frame.
		if (isIdleAction && isPressA == true)
			isPressA = false;



		//===========================================================================
		speedUp = rig2D.velocity.y / 18f;
		// Feeds the jump blend values. When grounded, all three are forced to -2 after the
		// JumpTaiCho write, so -2 wins on a grounded frame.
		animator.SetBool("Grounded", grouded);
		if (isJumpTaiCho) {
			animator.SetFloat ("JumpTaiCho", speedUp);
		}
		if (grouded) {
			animator.SetFloat ("JumpTaiCho", -2f);
			animator.SetFloat ("JumpToi", -2f);
			animator.SetFloat ("JumpLui", -2f);

		}


		if (isStop == true && isMoving == false) {
			// Hold movement is blocked while an attack holds isStop and re-allowed once it clears.
			// While isMoving is true, the current value is kept.
			isNhanGiuNutDiChuyen = false;
		}
		if (isStop == false && isMoving == false) {
			isNhanGiuNutDiChuyen = true;
		}

		//===========================================================================
		//=====================================
		if (Input.GetKeyDown(KeyCode.A) && isAI == false && isNhanGiuNutDiChuyen == true && pressD == 0) {
			// A key-down arms A handling only when no D press is being counted (pressD is 0).
			isGiuNutA = true;
			time1237 = 0f;
		}
		//=====================================
		if (Input.GetKey(KeyCode.A) && isAI == false && isNhanGiuNutDiChuyen == true) {
			// The key and the UI pointer both run the same hold handler, on every frame the key or
			// pointer is held.
			HoldButtonA();
		}
		//=====================================
		if (isPointerDownA == true && isAI == false && isNhanGiuNutDiChuyen == true) {
			HoldButtonA();
		}

		//=====================================
		if (Input.GetKeyUp(KeyCode.A) && isAI == false) {
			// Release resets the W repeat timer so a jump can be tried immediately after.
			UpButtonA();
			time1237 = 0f;
		}

		//=====================================

		if (isAI == false) {
			// A diagonal jump made with A. The JumpToi blend follows speedUp, and a single
			// sideways force is added with the same sign as the A walk step, using
			// Constant.instance.jumpToiLui.
			if (isPressAW == true) {
				isPressDW = false;
				isGiuNutA = false;
				isGiuNutD = false;
				if (swap == 1) {
					isGiuNutD = false;
				} else {
					isGiuNutA = false;
				}
				animator.SetFloat ("JumpToi", speedUp);
				if (tempJumpAW == true) {
					rig2D.AddForce (Vector2.left * Constant.instance.jumpToiLui * swap);
					tempJumpAW = false;
				}
			} else
				tempJumpAW = true;
		}
		//=====================================
		if (Input.GetKeyDown(KeyCode.D) && isAI == false && isNhanGiuNutDiChuyen == true && pressA == 0) {
			isGiuNutD = true;
			time1237 = 0f;
		}
		//=====================================
		if (Input.GetKey(KeyCode.D) && isAI == false && isNhanGiuNutDiChuyen == true) {
			HoldButtonD();
		}
		//=====================================
		if (isPointerDownD && isAI == false && isNhanGiuNutDiChuyen == true) {
			HoldButtonD();
		}

		//=====================================
		if (Input.GetKeyUp(KeyCode.D) && isAI == false) {
			UpButtonD();
			time1237 = 0f;
		}

		//=====================================
		if (pressD > 1) {
			// A pressD above 1, from a double-tapped back key or the ChayLui state, starts the
			// dash.
			isFlash = true;
		}
		if (isFlash) {
			tempTime += Time.deltaTime;
			// Dash timeline, measured by tempTime: until 0.05 s play ChayLui; 0.05–0.1 s spawn
			// teleportion and hide the sprite; 0.1–0.25 s step 0.85 * swap on every frame;
			// 0.25–0.28 s spawn teleportion again; past 0.45 s restore.
			if (tempTime <= 0.05f) {
				animator.SetBool("ChayLui", true);
			}
			if (tempTime > 0.05f && tempTime <= 0.1f) {
				Instantiate(teleportion, transform.position, transform.rotation);
				sr.enabled = false;
			}
			if (tempTime > 0.1f && tempTime <= 0.25f) {
				// The step is per frame, not scaled by time. At 60 fps about 9 frames fall in this
				// window, giving roughly 7.6 units. tempTime1 is held at 0 so pressD cannot decay
				// during the move.
				tempTime1 = 0f;
				Vector2 async;
				async = transform.position;
				async.x += 0.85f * swap;
				transform.position = async;
			}
			if (tempTime > 0.25f && tempTime <= 0.28f) {
				Instantiate(teleportion, transform.position, transform.rotation);
			}
			// Ends the dash: puffs effectJump, clears pressD, opens the move gate and shows the
			// sprite again.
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
		//=====================================
		if (isAI == false) {
			// Mirror of the A diagonal jump: the force uses Vector2.right, with the same sign as
			// the D walk step.
			if (isPressDW == true) {
				isGiuNutA = false;
				isGiuNutD = false;
				isPressAW = false;
				if (swap == 1) {
					isGiuNutA = false;
				} else {
					isGiuNutD = false;
				}
				animator.SetFloat ("JumpLui", speedUp);
				if (tempJumpDW) {
					rig2D.AddForce (Vector2.right * Constant.instance.jumpToiLui * swap);
					tempJumpDW = false;
				}
			} else
				tempJumpDW = true;
		}

		//=====================================
		if (Input.GetKeyDown(KeyCode.S) && isAI == false) {
			// S is handled through PressButtonS, then HoldButtonS and UpButtonS, from either the
			// key or the pointer.
			PressButtonS ();
		}
		//=====================================
		if (Input.GetKey(KeyCode.S) && isAI == false) {
			HoldButtonS();
		}
		//=====================================
		if (isPointerDownS == true && isAI == false) {
			HoldButtonS();
		}

		//=====================================
		if (Input.GetKeyUp(KeyCode.S) && isAI == false) {
			UpButtonS();
		}
		//=====================================
		if (Input.GetKeyDown(KeyCode.E) && isAI == false) {
			// E key-down starts guarding; the crouched variant DoDon1 is used when isSitDown is
			// set. Only this key path sets isDoDon; HoldButtonE does not.
			isPressE = true;
			isDoDon = true;
			if (isSitDown) {
				animator.SetBool("DoDon1", true);
			} else {
				animator.SetBool("DoDon", true);
			}
		}

		if (isDoDon) {
			// While guarding, movement counters are zeroed on every frame until UpButtonE clears
			// isDoDon.
			isMoving = false;
			pressA = 0;
			pressD = 0;
		} 

		//=====================================
		if (Input.GetKey(KeyCode.E) && isAI == false) {
			HoldButtonE();
		}
		//=====================================
		if (isPointerDownE == true && isAI == false) {
			HoldButtonE();
		}

		//=====================================
		if (Input.GetKeyUp(KeyCode.E) && isAI == false) {
			UpButtonE();
		}

		//===========================================================================

		time123 += Time.deltaTime;
		// H is accepted only when 0.1 s have passed since the last accepted H, no H attack is
		// pending, and the character is not running. It then adds "h" to the combo buffer.
		if (time123 > 0.1f && Input.GetKeyDown (KeyCode.H) && !isAI && !isPressH && !isChayToiAction) {
			isPressH = true;
			comboPress.Add ("h");
			time123 = 0f;
		}
		if (isPressH && !isAI) {
			// Matches are anchored at the start of the buffer and ignore extra entries after it.
			// Example: S, then A (facing unflipped), then H gives s, a, h and chooses Skill1 if
			// mana is at least 15.
			if (comboPress.Count >= 3 && comboPress[0] == "s" && comboPress[1] == "a" && comboPress[2] == "h" && manaPlayer >= 15f) {
				typeAttack = "Skill1";
				isSkill1 = true;
			} 

			if (comboPress.Count >= 4 && comboPress[0] == "a" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "h" && manaPlayer >= 20f) {
				typeAttack = "Skill2";
				isSkill2 = true;
			} 

			// Attack variants are chosen only when no skill matched. Several contexts can be set
			// on the same press.
			if (isSkill1 == false && isSkill2 == false) {
				if (isPressA == true && isDiToiAction) {
					isPressAH = true;
				}
				//=============================
				if (isPressD == true && isDiLuiAction)
					isPressDH = true;

				//=============================
				if (isPressS == true && isSitDown)
					isPressSH = true;

				//=============================
				if (isPressW == true && isJumping) {
					isPressWH = true;
				}
				//=============================
				if (isPressAW == true && isJumping && isJumpToiAction)
					isPressAWH = true;

				//=============================
				if (isPressDW == true && isJumping) {
					isPressDWH = true;
				}
				//=============================
				if (isPressA == false && isPressD == false && isPressAH == false && isPressDH == false && isPressSH == false && isPressWH == false && isPressAWH == false && isPressDWH == false && isIdleAction) {
					// The neutral attack needs the idle state and no other key or H variant set.
					isPress0H = true;
				}
			}

		}
		//Skill1
		if (isSkill1 && !isAI) {
			// Skill1 timeline: from the first frame, animations freeze (player and enemies),
			// pre-effects spawn, the screen darkens and the body is held in place. At 1.15 s the
			// second effect goes, and at 1.4 s the first goes and physics is restored. Then 0.3 s
			// more with movement stopped, after which 20 mana is deducted and everything resets.
			isPressH = false;
			animator.SetBool("Skill1", true);
			if (onceTime1) {
				onceTime1 = false;
				tempBeforeEffect1 = Instantiate (beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
			}
			// Runs while the animator speed is 0, because Time.deltaTime keeps advancing.
			timeBeforeEffect += Time.deltaTime;
			if (timeBeforeEffect > 1.4f) {
				Destroy (tempBeforeEffect1);
			}
			if (timeBeforeEffect > 0f && onceTime2) {
				animator.speed = 0f;
				tgPlayer.SetAnimatorSpeedEnemy (0f);
				onceTime2 = false;
				tempBeforeEffect2 = Instantiate (beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
				blackScreen.enabled = true;
				BeforeEffec1 ();
			}
			if (timeBeforeEffect > 1.15f)
				Destroy (tempBeforeEffect2);
			
			if (timeBeforeEffect > 1.4f) {
				BeforeEffec2 ();
			}

			if (timeBeforeEffect > 1.4f) {
				blackScreen.enabled = false;
				onceTime1 = true;
				onceTime2 = true;

				// Post-freeze phase: the animation plays at normal speed, with isStop holding
				// movement until the 0.3 s are up.
				timeSkill1 += Time.deltaTime;
				if (timeSkill1 > 0.3f) {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy (1f);
					timeBeforeEffect = 0f;
					timeSkill1 = 0f;
					animator.SetBool ("Skill1", false);
					manaPlayer -= 20f;
					isSkill1 = false;
					isStop = false;
				} else {
					tgPlayer.SetAnimatorSpeedEnemy (1f);
					animator.speed = 1f;
					isMoving = false;
					isStop = true;
				}
			}

		}

		//Skill2
		if (isSkill2 && !isAI) {
			// Skill2 has no pre-effect: a single upward push of 1600 when grounded, 0.3 s with
			// movement stopped, then 20 mana deducted.
			isPressH = false;
			animator.SetBool("Skill2", true);
			if (grouded && tempSkill) {
				rig2D.AddForce(Vector2.up * 1600);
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


		//=============================
		if (isPress0H && !isAI){
			// Neutral H: Attack4 for 0.3 s with isStop set. Clearing isPressH at the end lets H be
			// accepted again.
			animator.SetBool("Attack4", true);
			timeAttack4 += Time.deltaTime;
			if (timeAttack4 < 0.3f) {
				isMoving = false;
				isStop = true;
			} else {
				timeAttack4 = 0f;
				animator.SetBool("Attack4", false);
				isPressH = false;
				isStop = false;
				isPress0H = false;
			}
		}

		//=============================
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
		//=============================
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

		//=============================
		if (isPressSH && !isAI) {
			// Crouch and air variants set no isStop and use a 0.05 s window, so they do not close
			// the hold-movement gate.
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
		//=============================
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
		//=============================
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
		//=============================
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



		//===========================================================================
		time1234 += Time.deltaTime;
		if (time1234 > 0.1f && Input.GetKeyDown (KeyCode.J) && !isAI && !isPressJ && !isChayToiAction) {
			isPressJ = true;
			comboPress.Add ("j");
			time1234 = 0f;
		}
		if (isPressJ && !isAI) {
			// Skill3 needs a buffer starting with s, d, j and at least 15 mana.
			if (comboPress.Count >= 3 && comboPress[0] == "s" && comboPress[1] == "d" && comboPress[2] == "j" && manaPlayer >= 15f) {
				isSkill3 = true;
				typeAttack = "Skill3";
			} 
			if (isSkill3 == false) {
				if (isPressA == true && isDiToiAction) {
					isPressAJ = true;
				}
				//=============================
				if (isPressD == true && isDiLuiAction) {
					isPressDJ = true;
				}
				//=============================
				if (isPressS == true && isSitDown) {
					isPressSJ = true;
				}
				//=============================
				if (isPressW == true && isJumping) {
					isPressWJ = true;
				}
				//=============================
				if (isPressAW == true && isJumping && isJumpToiAction) {
					isPressAWJ = true;
				}
				//=============================
				if (isPressDW == true && isJumping && isJumpLuiAction) {
					isPressDWJ = true;
				}
				//=============================
				if (isPressAJ == false && isPressDJ == false && isPressSJ == false && isPressWJ == false && isPressAWJ == false && isPressDWJ == false && isIdleAction) {
					isPress0J = true;
				}
			}

		}
		//Skill3
		if (isSkill3 && !isAI) {
			// Skill3 follows the Skill1 freeze timeline. After 1.4 s it adds one push of 1400 up
			// and 800 sideways with the sign of the A walk step, runs 0.2 s, then deducts 20 mana.
			isPressJ = false;
			animator.SetBool("Skill3", true);

			if (onceTime1) {
				onceTime1 = false;
				tempBeforeEffect1 = Instantiate (beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
			}
			timeBeforeEffect += Time.deltaTime;
			if (timeBeforeEffect > 1.4f) {
				Destroy (tempBeforeEffect1);
			}
			if (timeBeforeEffect > 0f && onceTime2) {
				animator.speed = 0f;
				tgPlayer.SetAnimatorSpeedEnemy (0f);
				onceTime2 = false;
				tempBeforeEffect2 = Instantiate (beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
				blackScreen.enabled = true;
				BeforeEffec1 ();
			}
			if (timeBeforeEffect > 1.15f)
				Destroy (tempBeforeEffect2);

			if (timeBeforeEffect > 1.4f) {
				BeforeEffec2 ();
			}
			if (timeBeforeEffect > 1.4f) {
				blackScreen.enabled = false;
				onceTime1 = true;
				onceTime2 = true;
				if (grouded && tempSkill3) {
					rig2D.AddForce(Vector2.up * 1400);
					rig2D.AddForce (Vector2.left * 800 * swap);
					tempSkill3 = false;
				}

				timeSkill3 += Time.deltaTime;
				if (timeSkill3 > 0.2f) {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy (1f);
					timeBeforeEffect = 0f;
					timeSkill3 = 0f;
					animator.SetBool("Skill3", false);
					isSkill3 = false;
					manaPlayer -= 20f;
					tempSkill3 = true;
					isStop = false;
				} else {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy (1f);
					isMoving = false;
					isStop = true;
				}
			}

		}
		//=============================
		if (isPress0J && !isAI) {
			// Neutral and walking J attacks all play Attack2 for 0.2 s with isStop set; each has
			// its own timer.
			animator.SetBool("Attack2", true);
			timeAttack2 += Time.deltaTime;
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
		//=============================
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
		//=============================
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


		//=============================
		if (isPressSJ && !isAI) {
			// Crouched J plays Attack14 for 0.3 s without isStop.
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
		//=============================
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
		//=============================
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
		//=============================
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
		//===========================================================================
		time1235 += Time.deltaTime;
		// K uses a 0.2 s cooldown instead of H and J's 0.1 s.
		if (time1235 > 0.2f && Input.GetKeyDown (KeyCode.K) && !isAI && !isPressK && !isChayToiAction) {
			isPressK = true;
			comboPress.Add ("k");
			time1235 = 0f;
		}
		if (isPressK && !isAI) {
			// Skill4 needs a buffer starting with a, d, s, a, k and at least 35 mana.
			if (comboPress.Count >= 5 && comboPress[0] == "a" && comboPress[1] == "d" && comboPress[2] == "s" && comboPress[3] == "a" && comboPress[4] == "k" && manaPlayer >= 35f) {
				isSkill4 = true;
				typeAttack = "Skill4";
			} 
			if (isSkill4 == false) {
				if (isPressA == true && isDiToiAction) {
					isPressAK = true;
				}
				//=============================
				if (isPressD == true && isDiLuiAction) {
					isPressDK = true;
				}
				//=============================
				if (isPressS == true && isSitDown) {
					isPressSK = true;
				}
				//=============================
				if (isPressW == true && isJumping) {
					isPressWK = true;
				}
				//=============================
				if (isPressAW == true && isJumping && isJumpToiAction) {
					isPressAWK = true;
				}
				//=============================
				if (isPressDW == true && isJumping && isJumpLuiAction) {
					isPressDWK = true;
				}
				//=============================
				if (isPressA == false && isPressD == false && isPressAWK == false && isPressDWK == false && isIdleAction) {
					// The neutral K attack does not check the S, W or walking K flags, only A, D
					// and the diagonal K flags.
					isPress0K = true;
				}
			}

		}
		//Skill4
		if (isSkill4 && !isAI) {
			// Skill4 uses the Do pre-effect prefabs with the same freeze timeline. After 1.4 s it
			// adds one push of 1800 up and 500 sideways, runs 0.2 s, then deducts 35 mana.
			isPressK = false;
			animator.SetBool("Skill4", true);
			if (onceTime1) {
				onceTime1 = false;
				tempBeforeEffect1 = Instantiate (beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
			}
			timeBeforeEffect += Time.deltaTime;
			if (timeBeforeEffect > 1.4f) {
				Destroy (tempBeforeEffect1);
			}
			if (timeBeforeEffect > 0f && onceTime2) {
				animator.speed = 0f;
				tgPlayer.SetAnimatorSpeedEnemy (0f);
				onceTime2 = false;
				tempBeforeEffect2 = Instantiate (beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
				blackScreen.enabled = true;
				BeforeEffec1 ();
			}
			if (timeBeforeEffect > 1.15f)
				Destroy (tempBeforeEffect2);

			if (timeBeforeEffect > 1.4f) {
				BeforeEffec2 ();
			}
			if (timeBeforeEffect > 1.4f) {
				blackScreen.enabled = false;
				onceTime1 = true;
				onceTime2 = true;
				if (grouded && tempSkill4) {
					rig2D.AddForce(Vector2.up * 1800);
					rig2D.AddForce (Vector2.left * 500 * swap);
					tempSkill4 = false;
				}

				timeSkill4 += Time.deltaTime;
				if (timeSkill4 > 0.2f) {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy (1f);
					timeBeforeEffect = 0f;
					timeSkill4 = 0f;
					animator.SetBool("Skill4", false);
					isSkill4 = false;
					manaPlayer -= 35f;
					tempSkill4 = true;
					isStop = false;
				} else {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy (1f);
					isStop = true;
					isMoving = false;
				}

			}
		}

		//=============================
		if (isPress0K && !isAI){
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

		//=============================
		if (isPressAK == true && !isAI) {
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
		//=============================
		if (isPressDK && !isAI) {
			animator.SetBool("Attack6", true);
			// The D+K attack pushes once with 650 * swap along Vector2.left, the sign of the A
			// walk step and opposite to the D walk step.
			if (isAddForce == true) {
				rig2D.AddForce (Vector2.left * 650 * swap);
				isAddForce = false;
			}
			timeAttack3 += Time.deltaTime;
			if (timeAttack3 <= 0.3f) {
				isMoving = false;
				isStop = true;
				isPressD = false;
			} else {
				timeAttack3 = 0f;
				isAddForce = true;
				isPressK = false;
				animator.SetBool("Attack6", false);
				isPressDK = false;
				isStop = false;
			}
		}

		//=============================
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
		//=============================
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
		//=============================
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
		//=============================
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


		//===========================================================================
		time1236 += Time.deltaTime;
		if (time1236 > 0.2f && Input.GetKeyDown (KeyCode.L) && !isAI && !isPressL && !isChayToiAction) {
			isPressL = true;
			comboPress.Add ("l");
			time1236 = 0f;
		}if (isPressL && !isAI) {
			// Skill5 needs a buffer starting with d, s, a, l and at least 200 mana, which all goes
			// when it ends.
			if (comboPress.Count >= 4 && comboPress[0] == "d" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "l" && manaPlayer >= 200f) {
				isSkill5 = true;
				typeAttack = "Skill5";
			} 
			if (isSkill5 == false) {
				if (isPressA == true && isDiToiAction)
					isPressAL = true;
				//=============================
				if (isPressD == true && isDiLuiAction)
					isPressDL = true;
				//=============================
				if (isPressS == true && isSitDown)
					isPressSL = true;
				//=============================
				if (isPressW == true && isJumping) {
					isPressWL = true;
				}
				//=============================
				if (isPressAW == true)
					isPressAWL = true;
				//=============================
				if (isPressDW == true)
					isPressDWL = true;
				//=============================
				if (isPressA == false && isPressD == false && isPressAL == false && isPressDL == false && isPressSL == false && isPressWL == false && isPressAWL == false && isPressDWL == false && isIdleAction)
					isPress0L = true;
			}

		}
		//Skill5
		if (isSkill5 && !isAI) {
			// Skill5 runs the Do freeze timeline and then a 0.3 s post phase timed with
			// timeSkill1, the same timer as Skill1.
			isPressL = false;
			animator.SetBool("Skill5", true);

			if (onceTime1) {
				onceTime1 = false;
				tempBeforeEffect1 = Instantiate (beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
			}
			timeBeforeEffect += Time.deltaTime;
			if (timeBeforeEffect > 1.4f) {
				Destroy (tempBeforeEffect1);
			}
			if (timeBeforeEffect > 0f && onceTime2) {
				animator.speed = 0f;
				tgPlayer.SetAnimatorSpeedEnemy (0f);
				onceTime2 = false;
				tempBeforeEffect2 = Instantiate (beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
				blackScreen.enabled = true;
				BeforeEffec1 ();
			}
			if (timeBeforeEffect > 1.15f)
				Destroy (tempBeforeEffect2);

			if (timeBeforeEffect > 1.4f) {
				BeforeEffec2 ();
			}
			if (timeBeforeEffect > 1.4f) {
				blackScreen.enabled = false;
				onceTime1 = true;
				onceTime2 = true;

				timeSkill1 += Time.deltaTime;
				if (timeSkill1 > 0.3f) {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy (1f);
					timeBeforeEffect = 0f;
					timeSkill1 = 0f;
					animator.SetBool("Skill5", false);
					isSkill5 = false;
					manaPlayer -= 200f;
					isStop = false;
				} else {
					animator.speed = 1f;
					tgPlayer.SetAnimatorSpeedEnemy (1f);
					isMoving = false;
					isStop = true;
				}
			}

		}

		//=============================
		if (isPress0L && !isAI){
			// L attacks: Attack10 for 0.3 s with isStop set in the neutral and walking contexts.
			// Crouched and air contexts use Attack13 and Attack16 for 0.05 s without isStop. The
			// AW and DW contexts do not require isJumping.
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

		//=============================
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
		//=============================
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


		//=============================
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
		//=============================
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
		//=============================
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
		//=============================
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

		// isMoving is recomputed last: true when no attack key is pending, then false again unless
		// A or D is held. It therefore ends true only when a direction is held and no attack is
		// pending, and the isStop check uses that value on the next frame.
		if (isPressH == false && isPressJ == false && isPressK == false && isPressL == false) {
			isMoving = true;
		}

		//id PressA và PressD đã được xử lý ở trên
		if (isPressA == false && isPressD == false && isPressH == false && isPressJ == false && isPressK == false && isPressL == false) {
			isMoving = false;
		}

	}
	//====================================================================
	#region Button Skill All Player


	public void PressButtonSkill1 () {
		// UI skill buttons skip the combo buffer. They require the idle state, no cast of that
		// skill in progress, no pending press of the attack key and enough mana, then set the
		// flags so the skill block runs on the next Update.
		if (!isSkill1 && isIdleAction && !isPressH && manaPlayer >= 20f) {
			isPressH = true;
			isSkill1 = true;
		}
	}

	public void PressButtonSkill3 () {
		if (!isSkill3 && isIdleAction && !isPressJ && manaPlayer >= 20f) {
			isPressJ = true;
			isSkill3 = true;
		}
	}

	public void PressButtonSkill4 () {
		if (!isSkill4 && isIdleAction && !isPressK && manaPlayer >= 35f) {
			isPressK = true;
			isSkill4 = true;
		}
	}

	/// <summary>
	/// Unlike the other skill buttons, this one restarts the Idle animation and leaves isPressL as
	/// it is.
	/// </summary>
	public void PressButtonSkill5 () {
		if (!isSkill5 && isIdleAction && !isPressL && manaPlayer >= 200f) {
			animator.Play ("Idle", 0);
			isSkill5 = true;
		}
	}
	#endregion
	//====================================================================

	#region Button All Player

	public override void PressButtonH() {
		// UI attack buttons set the pending flag and reset that key's cooldown but add nothing to
		// comboPress, so they never form a combo. They are refused while running or during Skill3
		// or Skill4.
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

	/// <summary>
	/// Handles a held A relative to facing. Unflipped, A drives the DiToi walk and ChayToi run and
	/// adds "a". Flipped, it drives the DiLui back-walk with pressD and adds "d". Holding A first
	/// disables D handling until UpButtonA turns it back on.
	/// </summary>
	public void HoldButtonA() {
		isGiuNutD = false;
		if (isGiuNutA == true) {
			if (sr.flipX == false) {
				if (isIdleAction && boolNhanDiChuyen) {
					boolNhanDiChuyen = false;
					if (!isPressW) {
						isPressA = true;
						isMoving = true;
					}
					// Counted once per hold because of the gate. A second hold within the 0.15 s
					// decay window makes this 2.
					pressA++;
					pressD = 0;
					comboPress.Add ("a");
				}
				isPressA = true;
				if (isPressW == true && isJumping == true && isMoving == true && !isJumpTaiCho) {
					isPressAW = true;
				}
				// Movement is applied per frame: pressA 1 steps 0.065 and a higher pressA steps
				// 0.3, both times -swap. At 60 fps that is about 3.9 and 18 units per second.
				if (isPressA && isMoving == true && isJumping == false && isSitDown == false) {
					if (pressA == 1) {
						animator.SetBool ("DiToi", true);

						Vector2 async;
						async = transform.position;
						async.x -= 0.065f * swap;
						transform.position = async;
					}
					if (pressA > 1) {
						animator.SetBool ("ChayToi", true);
						Vector2 async;
						async = transform.position;
						async.x -= 0.3f * swap;
						transform.position = async;
					}
				}
			} else {
				if (isIdleAction && boolNhanDiChuyen == true && !isXuLy) {
					boolNhanDiChuyen = false;
					if (!isPressW) {
						isPressD = true;
						isMoving = true;
					}
					pressD++;
					pressA = 0;

					comboPress.Add ("d");
				}
				isPressD = true;
				if (isPressW == true && isJumping == true && isMoving == true && !isJumpTaiCho) {
					isPressDW = true;
				}
				// Going backward only walks; a pressD above 1 is handled by the dash in Update
				// instead.
				if (isPressD && isMoving == true && isJumping == false && isSitDown == false && pressD == 1) {
						animator.SetBool ("DiLui", true);						

					Vector2 async;
					async = transform.position;
					async.x += 0.065f * swap;
					transform.position = async;
				}
			}
		}
	}

	/// <summary>
	/// Ends an A hold: opens the move gate, clears isXuLy and re-enables D handling. pressA is
	/// zeroed only when it was above 1, so a walk tap leaves 1 for the double-tap window.
	/// </summary>
	public override void UpButtonA() {
		isXuLy = false;
		isGiuNutD = true;
		if (sr.flipX == false) {
			boolNhanDiChuyen = true;
			isPressA = false;
			isMoving = false;
			animator.SetBool ("DiToi", false);
			if (pressA > 1) {
				animator.SetBool ("ChayToi", false);
				pressA = 0;
			}
		} else {
			boolNhanDiChuyen = true;
			isPressD = false;
			isMoving = false;
			animator.SetBool ("DiLui", false);
		}
	}

	/// <summary>
	/// Mirror of HoldButtonA for D. Unflipped it drives the back-walk with pressD and "d"; flipped
	/// it drives the forward walk or run with pressA and "a". Holding D disables A handling until
	/// UpButtonD.
	/// </summary>
	public void HoldButtonD() {
		
		isGiuNutA = false;
		if (isGiuNutD == true) {
			if (sr.flipX == false) {
				if (isIdleAction && boolNhanDiChuyen == true && !isXuLy) {
					boolNhanDiChuyen = false;
					if (!isPressW) {
						isPressD = true;
						isMoving = true;
					}
					pressD++;
					pressA = 0;
					comboPress.Add ("d");
				}
				isPressD = true;
				if (isPressW == true && isJumping == true && isMoving == true && !isJumpTaiCho) {
					isPressDW = true;
				}
				if (isPressD && isMoving == true && isJumping == false && isSitDown == false && pressD == 1) {
						animator.SetBool ("DiLui", true);

					Vector2 async;
					async = transform.position;
					async.x += 0.065f * swap;
					transform.position = async;
				}
			} else {
				if (isIdleAction && boolNhanDiChuyen) {
					boolNhanDiChuyen = false;
					if (!isPressW) {
						isPressA = true;
						isMoving = true;
					}
					pressA++;
					pressD = 0;
					comboPress.Add ("a");
				}
				isPressA = true;
				if (isPressW == true && isJumping == true && isMoving == true && !isJumpTaiCho) {
					isPressAW = true;
				}
				if (isPressA && isMoving == true && isJumping == false && isSitDown == false) {
					if (pressA == 1) {
						animator.SetBool ("DiToi", true);

						Vector2 async;
						async = transform.position;
						async.x -= 0.065f * swap;
						transform.position = async;
					}
					if (pressA > 1) {
						animator.SetBool ("ChayToi", true);
						Vector2 async;
						async = transform.position;
						async.x -= 0.3f * swap;
						transform.position = async;
					}
				}
			}
		}
	}

	/// <summary>
	/// Mirror of UpButtonA, turning A handling back on and dropping the walk or run bools of the
	/// side the D key drove.
	/// </summary>
	public override void UpButtonD() {
		isXuLy = false;
		isGiuNutA = true;
		if (sr.flipX == false) {
			boolNhanDiChuyen = true;
			isPressD = false;
			isMoving = false;
			animator.SetBool ("DiLui", false);
		} else {
			boolNhanDiChuyen = true;
			isPressA = false;
			isMoving = false;
			animator.SetBool ("DiToi", false);
			if (pressA > 1) {
				animator.SetBool ("ChayToi", false);
				pressA = 0;
			}
		}
	}

	/// <summary>
	/// Held crouch stops movement and plays Ngoi on every frame.
	/// </summary>
	public override void HoldButtonS() {
		isMoving = false;
		isPressS = true;
		animator.SetBool ("Ngoi", true);
	}

	/// <summary>
	/// Leaving the crouch also clears isSitDown and both guard bools, so a crouched guard ends with
	/// it.
	/// </summary>
	public override void UpButtonS() {
		isSitDown = false;
		isPressS = false;
		isMoving = true;
		animator.SetBool ("Ngoi", false);
		animator.SetBool("DoDon1", false);
		animator.SetBool("DoDon", false);
	}

	/// <summary>
	/// Guard variant follows isSitDown on each frame it is held.
	/// </summary>
	public void HoldButtonE() {
		isMoving = false;
		isPressE = true;
		if (isSitDown) {
			animator.SetBool("DoDon1", true);
		} else {
			animator.SetBool("DoDon", true);
		}
	}

	/// <summary>
	/// Clears only the guard bool that matches isSitDown at release, then allows movement again.
	/// </summary>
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

	/// <summary>
	/// Zeroes pressA and pressD so a jump drops any pending run or dash count. The force is added
	/// only from a grounded idle or walk state, and a jump started while not moving is marked as a
	/// jump in place.
	/// </summary>
	public void HoldButtonW() {
		isPressW = true;
		pressA = 0;
		pressD = 0;
		if (((grouded && isIdleAction) || (grouded && isDiToiAction) || (grouded && isDiLuiAction))) {
			rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
			if (isMoving == false) {
				isJumpTaiCho = true;
			}
		}
	}
	#endregion
	//====================================================================
	void Skill5 () {
		// Spawns skill5GO at the skill5Trai anchor with its rotation.
		Instantiate (skill5GO, skill5Trai.position, skill5Trai.rotation);
	}
	//Animation Event
	void AddForceAttack15 () {
		// Pushes 400 * swap along Vector2.right, the sign of the D walk step.
		rig2D.AddForce (Vector2.right * 400 * swap);

	}


	/// <summary>
	/// Pushes 450 * swap along Vector2.left, the sign of the A walk step.
	/// </summary>
	void AddForceAttack14 () {
		rig2D.AddForce (Vector2.left * 450 * swap);
	}
}
