/*
 * Drives one player-controlled fighter each frame. It copies the Animator's current state into
 * action flags, and turns keyboard keys and on-screen pointer flags into walking, running, a dash,
 * jumps, blocking and four attack keys (H, J, K, L). Timed attack and skill blocks set Animator
 * bools and clear themselves after fixed durations. Directional and attack presses are appended to
 * comboPress, which is emptied 0.6 s after its first entry. Fixed sequences in comboPress, read
 * while an attack press is pending, unlock skills that cost mana. Skills 1, 3, 4 and 5 share one
 * freeze sequence that stops this Animator and the tgPlayer side, then restores them after 1.4 s.
 * Start must run before Update because it caches animator and sr and builds the combo lists, and
 * the public button methods write the same flags Update reads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Fields and methods used below without a declaration here, such as manaPlayer, hpPlayer, grouded,
/// pressA, pressD, comboPress, typeAttack, rig2D and isAI, come from AbstractFrieza. Start, Update
/// and the button handlers marked override replace versions declared there.
/// </summary>
public class PlayerFrieza : AbstractFrieza
{
	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run. If several
	/// PlayerFrieza components start, it refers to the last one that ran Start.
	/// </summary>
	public static PlayerFrieza instance = null;
   
    /// <summary>
    /// Update shows s1 only while manaPlayer is at least 200, the amount the d-s-a-l combo and
    /// PressButtonSkill5 require. The toggle runs before the isStopUpdate early return, so it keeps
    /// following mana even when the rest of Update is skipped.
    /// </summary>
    public GameObject s1;
    public GameObject s2;
    public GameObject s4;
    public GameObject s3;
    //enemy
    public List<GameObject> listEnemy;

    private GameObject enemyActive;

    /// <summary>
    /// Target of the freeze sequence. BeforeEffec1 and BeforeEffec2 save, zero and restore its
    /// velocity, gravity, update flag and AI script, and the skill blocks set its animator speed to
    /// 0 and back to 1 through SetAnimatorSpeedEnemy.
    /// </summary>
    public TrungGianPlayer tgPlayer;
    /// <summary>
    /// Copy of tgPlayer.velocity taken in BeforeEffec1 and written back in BeforeEffec2, so the
    /// target resumes the motion it had when the freeze began.
    /// </summary>
    private Vector2 beforeVelocity;

    float beforeSpeed;
    GameObject createdSkill1;

    //trang thai hoat dong
    public bool isIdleAction;
    /// <summary>
    /// Together with isIdleAction, these are rewritten on every unstopped Update from the name of
    /// the Animator's current layer-0 state. Assigning them from outside only lasts until the next
    /// frame.
    /// </summary>
    public bool isDiToiAction;
    public bool isDiLuiAction;
    public bool isChayLuiAction;
    public bool isJumpToiAction;
    public bool isJumpLuiAction;
    /// <summary>
    /// Set true on each frame an attack or skill timer is still running, and false when it
    /// finishes. In Update, isStop with isMoving false switches off isNhanGiuNutDiChuyen, which the
    /// A and D key-down and hold checks require.
    /// </summary>
    public bool isStop;

    public bool isSwap;
    public float timeSwap;

	/// <summary>
	/// Set in Update when pressA is 1 while isPressD is on. While it is true, the branches of
	/// HoldButtonA and HoldButtonD that would start a DiLui step skip their first-press
	/// bookkeeping. UpButtonA and UpButtonD clear it.
	/// </summary>
	public bool isXuLy;
    public bool isPressDownA;

    /// <summary>
    /// Enabled when a skill's freeze begins, and disabled once timeBeforeEffect passes 1.4 seconds.
    /// </summary>
    public SpriteRenderer blackScreen;

    /// <summary>
    /// Spawn position and rotation for all four freeze-sequence effect prefabs below.
    /// </summary>
    public Transform beforeEffect;
    /// <summary>
    /// Skills 1 and 3 spawn beforeEffectGO and beforeEffect1GO; skills 4 and 5 spawn
    /// beforeEffectDoGO and beforeEffectDo1GO. The first of each pair is destroyed after 1.4
    /// seconds and the second after 1.15.
    /// </summary>
    public GameObject beforeEffectGO;
    public GameObject beforeEffect1GO;
    public GameObject beforeEffectDoGO;
    public GameObject beforeEffectDo1GO;

    public Transform skill1Trai;
    /// <summary>
    /// Spawn point the Skill5 method uses for skill5GO, whatever the value of flipX.
    /// </summary>
    public Transform skill5Trai;
    public Transform skill1Phai;
    public Transform skill5Phai;

    public GameObject skill1GO;
    public GameObject skill5GO;

    /// <summary>
    /// Clock of the dash sequence started when pressD exceeds 1. It runs from 0 to just over 0.45
    /// seconds and is reset at the end.
    /// </summary>
    float tempTime = 0;
    /// <summary>
    /// Keeps the dash going once started, so the sequence continues even if pressD drops back to 0
    /// before the dash ends.
    /// </summary>
    bool isFlash = false;
    /// <summary>
    /// Shared decay clock for both pressA and pressD. It counts only while the matching direction
    /// is not held and its count is above 0, and it is zeroed on each frame of the dash's movement
    /// window.
    /// </summary>
    float tempTime1;

    /// <summary>
    /// Age of the current comboPress buffer, counted from when it first held an entry. It is not
    /// restarted when more entries are added.
    /// </summary>
    float timeComboPress;
    // bool
    public bool isPressA;
    /// <summary>
    /// isPressA and isPressD mark which movement branch is held: the A key sets isPressA when flipX
    /// is false and isPressD when it is true, and D does the reverse. isPressW lasts from a jump
    /// until landing. isPressH, J, K and L stay true from an attack press until that attack's timer
    /// clears them, which also blocks a second press of the same key.
    /// </summary>
    public bool isPressD;
    public bool isPressW;
    public bool isPressE;
    public bool isPressH;
    public bool isPressJ;
    public bool isPressK;
    public bool isPressL;
    public bool isRunning;
    /// <summary>
    /// Set by HoldButtonW when a grounded jump starts while isMoving is false. While it is set,
    /// Update clears the hold and air-direction flags each frame, and landing clears it.
    /// </summary>
    public bool isJumpTaiCho;
    /// <summary>
    /// Set by HoldButtonA or HoldButtonD when a direction is held during a jump while isMoving is
    /// true and isJumpTaiCho is false. Each drives the JumpToi or JumpLui float and one sideways
    /// AddForce per air phase, and each clears the other.
    /// </summary>
    public bool isPressAW;
    public bool isPressDW;
    /// <summary>
    /// Attack variant flags for H. The H handler in Update picks them from the current movement
    /// state, and each runs its own timed block that sets an Animator bool. When its time is up,
    /// the block clears its flag and isPressH. 0 is the Idle case with no direction, S requires
    /// sitting, W requires jumping, and AW or DW is an air jump with a direction.
    /// </summary>
    public bool isPress0H;
    public bool isPressAH;
    public bool isPressDH;
    public bool isPressSH;
    public bool isPressWH;
    public bool isPressAWH;
    public bool isPressDWH;

    /// <summary>
    /// Same scheme for J, cleared together with isPressJ; J uses Attack2, Attack14 and Attack18.
    /// </summary>
    public bool isPress0J;
    public bool isPressAJ;
    public bool isPressDJ;
    public bool isPressSJ;
    public bool isPressWJ;
    public bool isPressAWJ;
    public bool isPressDWJ;

    /// <summary>
    /// Same scheme for K with Attack6, Attack15 and Attack19; isPressSK is inherited rather than
    /// declared here.
    /// </summary>
    public bool isPress0K;
    public bool isPressAK;
    public bool isPressDK;
    public bool isPressWK;
    public bool isPressAWK;
    public bool isPressDWK;

    /// <summary>
    /// Same scheme for L with Attack10, Attack13 and Attack16.
    /// </summary>
    public bool isPress0L;
    public bool isPressAL;
    public bool isPressDL;
    public bool isPressSL;
    public bool isPressWL;
    public bool isPressAWL;
    public bool isPressDWL;

    //H
    public float timeAttack4;
    /// <summary>
    /// Timers for the variant blocks in Update; each adds Time.deltaTime while its flag is set and
    /// returns to 0 when its variant ends. Some are shared: timeAttack17 by the three H air
    /// variants, timeAttack16 by the three L air variants, and timeAttack19 by the two J
    /// air-direction variants and all three K air variants.
    /// </summary>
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
    /// Clock of the freeze sequence used by skills 1, 3, 4 and 5. It rises while the skill flag is
    /// set and is reset only when that skill's post-freeze phase finishes.
    /// </summary>
    float timeBeforeEffect;
    /// <summary>
    /// Instances spawned at the start of the freeze. tempBeforeEffect2 is destroyed once
    /// timeBeforeEffect passes 1.15 seconds, and tempBeforeEffect1 after 1.4.
    /// </summary>
    GameObject tempBeforeEffect1;
    GameObject tempBeforeEffect2;
    /// <summary>
    /// Post-freeze phase clocks. After timeBeforeEffect passes 1.4 s, skill 1 runs for 0.3 s,
    /// skills 3 and 4 for 0.2 s, and skill 5 reuses timeSkill1 for 0.3 s. timeSkill2 times skill 2,
    /// which has no freeze.
    /// </summary>
    float timeSkill1, timeSkill2, timeSkill3, timeSkill4;

    /// <summary>
    /// Filled in Start and on every unstopped Update frame with the current value divided by its
    /// maximum.
    /// </summary>
    public UnityEngine.UI.Image backgroundHealthBar;
    public UnityEngine.UI.Image backgroundManaBar;

    /// <summary>
    /// Throttle clocks for attack keys. A new key press needs more than 0.1 s since the last
    /// accepted H, 0.1 s for J, and 0.2 s for K and L; the matching PressButton method resets its
    /// clock too. time1237 gates repeated jumps and is reset by accepted A and D key-downs and by
    /// their key-ups.
    /// </summary>
    float time123, time1234, time1235, time1236, time1237;

    //skill1
    bool onceTime1 = true;
    /// <summary>
    /// Guards for the freeze steps shared by skills 1, 3, 4 and 5. onceTime1 gates spawning
    /// tempBeforeEffect1, and onceTime2 gates stopping the animators and calling BeforeEffec1. Each
    /// is set false when its step runs, and true again on frames after timeBeforeEffect passes 1.4
    /// s.
    /// </summary>
    bool onceTime2 = true;
    /// <summary>
    /// One-shot latches for the launch forces of skills 2, 3 and 4. Each is set false when its
    /// AddForce fires and true when that skill ends, so a skill pushes once even though its block
    /// runs every frame.
    /// </summary>
    bool tempSkill = true, tempSkill3 = true, tempSkill4 = true, tempAttack8 = true;
    /// <summary>
    /// Allow one sideways AddForce per air jump; each is re-armed on any frame where its isPressAW
    /// or isPressDW flag is false.
    /// </summary>
    bool tempJumpAW = true, tempJumpDW = true;
    public bool tempFlip1 = true;
    public bool tempFlip2 = true;
    
    /// <summary>
    /// Makes one physical press count once. The first idle frame of a hold clears it, increments
    /// pressA or pressD and adds "a" or "d" to comboPress, and later frames of the hold skip that
    /// step. UpButtonA, UpButtonD and the end of the dash set it back. Example: tap the unflipped A
    /// key, release, and once back in Idle tap again within 0.15 s; pressA goes 1 then 2, switching
    /// DiToi to ChayToi.
    /// </summary>
    public bool boolNhanDiChuyen = true;

    /// <summary>
    /// Lets BeforeEffec1 play the skill sound once; Update re-arms it on each frame in the Idle
    /// state and on landing.
    /// </summary>
    bool playerSoundOnceTime = true;
    bool playerSoundRunningOnceTime = true;

    /// <summary>
    /// Lets the DK variant push once per attack; cleared when the push fires and re-armed when the
    /// variant ends.
    /// </summary>
    bool isAddForce = true;
    /// <summary>
    /// Sets the mana maximum, runs the base Start and publishes instance. It then builds the
    /// working combo lists from their templates, caches animator and sr, fills both bars, raises
    /// Idle and chooses enemyActive. animator must be cached before the SetBool call near the end.
    /// </summary>
    public override void Start()
    {
        // Assigned before base.Start(). The mana bar here and in Update divides by it, so 50 mana
        // fills a quarter of the bar.
        maxManaPlayer = 200;//them
        base.Start();
        instance = this;
        
        // comboList receives the same strings one by one, so it is a separate list and changing it
        // leaves comboTemplate as it was. comboList2 is built from comboTemplate2 the same way.
        comboTemplate = new List<string>()
        {
            "J", "L", "K", "H"
        };

        comboList = new List<string>();

        foreach (string s in comboTemplate)
        {
            comboList.Add(s);
        }

        comboTemplate2 = new List<string>()
        {
             "SH", "SK", "SJ", "SL"
        };

        comboList2 = new List<string>();

        foreach (string s in comboTemplate2)
        {
            comboList2.Add(s);
        }

         animator = this.GetComponent<Animator>();
		 sr = this.GetComponent<SpriteRenderer>();//them
        //healthbar
        backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
        backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;

        animator.SetBool("Idle", true);

        // Scans every entry, skipping nulls and inactive objects. Each match overwrites the
        // previous one, so enemyActive ends as the last active entry and stays null when none is
        // active.
        foreach (GameObject go in listEnemy)
        {
            if (go != null)
            {
                if (go.active == true)
                {
                    enemyActive = go;
                }
            }
        }
    }

    /// <summary>
    /// Runs the per-frame pipeline in a fixed order. First come the base update, mana cap and bars,
    /// Animator-state flags and press-count decay. Then combos, charging, movement, dash, block and
    /// jumps. Then the four attack keys with their skills and variants, and finally isMoving. Many
    /// blocks read flags written earlier in the same frame, so moving a block changes which frame
    /// sees a value.
    /// </summary>
    public override void Update()
    {
        base.Update();

        if (manaPlayer >= 200)
        {
            s1.active = true;
        }
        else 
        {
            s1.active = false;
        }

        // When isStopUpdate is set, only base.Update and the s1 toggle run, and every flag, timer
        // and skill below keeps its value.
        if (isStopUpdate)
        {
            return;
        }
        

        // Caps mana at maxManaPlayer; the cap is applied before this frame's charge further down
        // is added.
        if (manaPlayer >= maxManaPlayer)
        {
            manaPlayer = maxManaPlayer;
        }

        backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
        backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;

        //animation events
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            // While in Idle, each frame re-arms the skill sound, resets typeAttack to "SH" and
            // hides effectDiToi.
            playerSoundOnceTime = true;
            isIdleAction = true;
            typeAttack = "SH";

            effectDiToi.SetActive(false);
        }
        else
        {
            isIdleAction = false;
        }


        // Each flag is true exactly on frames when layer 0's current state has that name; during a
        // transition the state being left still counts as current.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("DiToi"))
        {
            isDiToiAction = true;
        }
        else
        {
            isDiToiAction = false;
        }

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("DiLui"))
        {
            isDiLuiAction = true;
        }
        else
        {
            isDiLuiAction = false;
        }

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("ChayToi"))
        {
            isChayToiAction = true;
        }
        else
        {
            isChayToiAction = false;
        }

        // The running sound is requested on every frame of the ChayToi state.
        if (isChayToiAction)
        {
            RunningAudio.PlaySoundRunning();
        }

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("ChayLui"))
        {
            isChayLuiAction = true;
        }
        else
        {
            isChayLuiAction = false;
        }

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpToi"))
        {
            isJumpToiAction = true;
        }
        else
        {
            isJumpToiAction = false;
        }

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpLui"))
        {
            isJumpLuiAction = true;
        }
        else
        {
            isJumpLuiAction = false;
        }

        // The Attack16 to Attack19 states set typeAttack to one of the attack letters; Idle later
        // resets it to "SH".
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack17"))
        {
            typeAttack = "H";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack18"))
        {
            typeAttack = "J";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack19"))
        {
            typeAttack = "K";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack16"))
        {
            typeAttack = "L";
        }

        // Puts the count back to 2 at the start of every running frame, so the decay below cannot
        // leave it at 0 while ChayToi lasts.
        if (isChayToiAction)
        {
            pressA = 2;
        }
        

        // swap is +1 when the sprite is not flipped and -1 when it is. Every horizontal offset and
        // force below is multiplied by it, so Vector2.left * swap points left when unflipped and
        // right when flipped.
        if (sr.flipX == false)
        {
            swap = 1;
        }
        else
        {
            swap = -1;
        }

        // Combo window: the buffer is replaced by a new empty list 0.6 s after its first entry.
        // Example: s at 0.0, a at 0.3 and h at 0.5 keep s-a-h intact. If h comes at 0.7, the
        // buffer was already emptied at about 0.6 and holds only h.
        if (comboPress.Count > 0)
        {
            timeComboPress += Time.deltaTime;

            if (timeComboPress > 0.6f)
            {
                timeComboPress = 0;
                
                List<string> tempList = new List<string>();
                comboPress = tempList;
            }
            // While skill 1 is active the buffer is emptied on every frame.
            if (isSkill1)
            {
                timeComboPress = 0;

                List<string> tempList = new List<string>();
                comboPress = tempList;
            }
        }

        // Double-tap window: after the direction is let go, pressA survives 0.15 s, and a new
        // press inside that window increments it instead of starting at 1. The same tempTime1
        // serves pressD below, so time counted for one also counts toward the other.
        if (!isPressA)
        {
            if (pressA > 0)
            {
                tempTime1 += Time.deltaTime;

                if (tempTime1 > 0.15f)
                {
                    tempTime1 = 0f;
                    pressA = 0;
                }
            }
        }

        // While a walking state plays, its press count is held at 1.
        if (isDiToiAction)
        {
            pressA = 1;
        }

        if (isDiLuiAction)
        {
            pressD = 1;
        }

        // Same 0.15 s window for pressD; pressD above 1 starts the dash further down.
        if (!isPressD)
        {
            if (pressD > 0)
            {
                tempTime1 += Time.deltaTime;

                if (tempTime1 > 0.15f)
                {
                    tempTime1 = 0f;
                    pressD = 0;
                }
            }
        }

        Combo1();
        Combo2();

        ////sac
        if (Input.GetKeyDown(KeyCode.U) && grouded && isIdleAction)
        {
            // A key-down while grounded and idle raises ExtraPower and places extraPowerSub; the
            // next block does the same for the pointer flag.
            animator.SetBool("ExtraPower", true);
            extraPowerSub.SetActive(true);
            extraPowerSub.transform.position = positionExtraPowerSub.position;
        }

        if (isPointerDownU && grouded && isIdleAction)
        {
            animator.SetBool("ExtraPower", true);
            extraPowerSub.SetActive(true);
            extraPowerSub.transform.position = positionExtraPowerSub.position;
        }

        // Charging: mana rises only once the Animator has actually reached the ExtraPower state.
        // At 45 per second and 60 frames per second each frame adds 0.75, so 0 to 200 takes about
        // 4.4 s. If both the key and the pointer are held, both blocks add.
        if (Input.GetKey(KeyCode.U))
        {
            animator.SetBool("ExtraPower", true);
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("ExtraPower"))
            {
                manaPlayer += Time.deltaTime * 45;

                //particle
                extraPower.SetActive(true);
                extraPowerSub.SetActive(true);
                extraPower.transform.position = positionExtraPower.position;
                extraPowerSub.transform.position = positionExtraPowerSub.position;
            }
        }

        if (isPointerDownU)
        {
            animator.SetBool("ExtraPower", true);
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("ExtraPower"))
            {
                manaPlayer += Time.deltaTime * 45;

                //particle
                extraPower.SetActive(true);
                extraPowerSub.SetActive(true);
                extraPower.transform.position = positionExtraPower.position;
                extraPowerSub.transform.position = positionExtraPowerSub.position;
            }
        }

        // Releasing U, having neither input held, or being in Damaged1 or Damaged2 all stop the
        // charge and hide both effects. The Damaged check runs last, so a hit overrides a held key
        // for that frame.
        if (Input.GetKeyUp(KeyCode.U))
        {
            animator.SetBool("ExtraPower", false);
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }

        if (!isPointerDownU && !Input.GetKey(KeyCode.U))
        {
            animator.SetBool("ExtraPower", false);
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged1") || animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged2"))
        {
            animator.SetBool("ExtraPower", false);
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }

        //skill5
        if (Input.GetKeyDown(KeyCode.P))
        {
            // The P key only toggles the Skill5 Animator bool. Unlike the d-s-a-l combo, it
            // neither checks nor spends mana and does not set isSkill5.
            animator.SetBool("Skill5", true);
        }
        if (Input.GetKeyUp(KeyCode.P))
        {
            animator.SetBool("Skill5", false);
        }
        //skill1
        if (Input.GetKeyDown(KeyCode.E) && isSkill1)
        {
            // E raises Skill1 only while isSkill1 is already set; releasing E lowers the bool, and
            // the skill 1 block raises it again each frame.
            animator.SetBool("Skill1", true);
        }
        if (Input.GetKeyUp(KeyCode.E))
        {
            animator.SetBool("Skill1", false);
        }


        //di chuyen
        time1237 += Time.deltaTime;
        // Jumps are throttled. W or its pointer flag can call HoldButtonW only when more than 0.2
        // s has passed since the last jump call or the last A or D key-down or key-up. Holding W
        // retries every 0.2 s, and HoldButtonW itself decides whether a force is applied.
        if (time1237 > 0.2f)
        {
            //jump
            if (Input.GetKey(KeyCode.W) && !isAI)
            {
                HoldButtonW();

                time1237 = 0;
            }
            if (isPointerDownW && !isAI)
            {
                HoldButtonW();

                time1237 = 0;
            }
        }

        // A standing jump clears both hold flags and both air-direction flags every frame it
        // lasts.
        if (isJumpTaiCho)
        {
            isGiuNutA = false;
            isGiuNutD = false;
            isPressAW = false;
            isPressDW = false;
        }

        //jump
        if (speedUp > 0.04f)
        {
            // speedUp here is last frame's value, computed further down as velocity.y / 18. An
            // upward velocity above 0.72 gives more than 0.04 and marks the jump, and jumping then
            // zeroes both press counts.
            isJumping = true;
        }

        if (isJumping)
        {
            pressA = 0;
            pressD = 0;
        }

        // Landing: grounded with speedUp below -0.02, which is velocity.y below -0.36 last frame.
        // It clears every jump and direction flag, re-enables both hold directions, sets Idle,
        // plays the jump sound and re-arms the skill sound.
        if (isJumping && grouded)
        {
            if (speedUp < - 0.02f)
            {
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
        }

        // Pressing the other direction during a single-step walk moves the count from pressA to
        // pressD and drops the walking bools. It also sets isXuLy, which keeps HoldButtonA and
        // HoldButtonD from starting a DiLui step until a release clears it.
        if (pressA == 1 && isPressD)
        {
            pressA = 0;
            pressD = 1;

            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
            animator.SetBool("Idle", false);

			isXuLy = true;
        }

        // During ChayLui the D-side count stays at 2, which keeps pressD above 1 for the dash
        // check.
        if (isChayLuiAction)
        {
            pressD = 2;
            pressA = 0;
        }

        // DiToi still playing without its key held: the count stays at 1 and the walk and Idle
        // bools are dropped so the Animator can leave the state.
        if (isDiToiAction && !isPressA)
        {
            pressA = 1;
            pressD = 0;

            animator.SetBool("DiToi", false);
            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
            animator.SetBool("Idle", false);
        }

        // Holding both directions cancels walking, and also running while in ChayToi.
        if (isPressA && isPressD)
        {
            pressA = 0;
            pressD = 0;
            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
        }

        if (isPressA && isPressD && isChayToiAction)
        {
            pressA = 0;
            pressD = 0;
            animator.SetBool("ChayToi", false);
        }

        // Reaching Idle with isPressA still set clears it.
        if (isIdleAction && isPressA)
        {
            isPressA = false;
        }

        // Vertical speed scaled for the Animator floats: a velocity.y of 9 gives 0.5. It is
        // written after the jump checks above, so those checks see last frame's value.
        speedUp = rig2D.velocity.y / 18f;

        animator.SetBool("Grounded", grouded);

        // JumpTaiCho receives the live speed during a standing jump. On the ground all three jump
        // floats are forced to -2, overriding the live value written this frame.
        if (isJumpTaiCho)
        {
            animator.SetFloat("JumpTaiCho", speedUp);
        }
        if (grouded)
        {
            animator.SetFloat("JumpTaiCho", -2);
            animator.SetFloat("JumpToi", -2);
            animator.SetFloat("JumpLui", -2);
        }

        // Movement input is accepted only while isNhanGiuNutDiChuyen is true. It turns off while
        // isStop is set with isMoving false, and back on when both are false; while isMoving is
        // true it keeps its last value.
        if (isStop && !isMoving)
        {
            isNhanGiuNutDiChuyen = false;
        }
        if (!isStop && !isMoving)
        {
            isNhanGiuNutDiChuyen = true;
        }

        // A key-down arms isGiuNutA only if pressD is 0. The held key and the pointer flag then
        // call HoldButtonA every frame while input is accepted.
        if (Input.GetKeyDown(KeyCode.A) && !isAI && isNhanGiuNutDiChuyen)
        {
            if (pressD == 0)
            {
                isGiuNutA = true;
                time1237 = 0;
            }
        }
        if (Input.GetKey(KeyCode.A) && !isAI && isNhanGiuNutDiChuyen)
        {
            HoldButtonA();
        }
        if (isPointerDownA && !isAI && isNhanGiuNutDiChuyen)
        {
            HoldButtonA();
        }
        // Release calls UpButtonA even when movement input is gated off, and resets the jump
        // throttle.
        if (Input.GetKeyUp(KeyCode.A) && !isAI)
        {
            UpButtonA();

            time1237 = 0;
        }

        //jump
        if (!isAI)
        {
            // Air jump with A. While isPressAW holds, the D variant and both hold flags are
            // cleared and JumpToi follows speedUp. One force of jumpToiLui is pushed along
            // Vector2.left * swap, then tempJumpAW blocks more until isPressAW turns false.
            if (isPressAW)
            {

                isPressDW = false;
                isGiuNutA = false;
                isGiuNutD = false;

                if (swap == 1)
                {
                    isGiuNutD = false;
                }
                else
                {
                    isGiuNutA = false;
                }

                animator.SetFloat("JumpToi", speedUp);

                if (tempJumpAW)
                {
                    rig2D.AddForce(Vector2.left * Constant.instance.jumpToiLui * swap);

                    tempJumpAW = false;
                }

            }
            else
            {
                tempJumpAW = true;
            }
        }

        // D handling mirrors A: key-down arms isGiuNutD only if pressA is 0, holds call
        // HoldButtonD, and release calls UpButtonD and resets the jump throttle.
        if (Input.GetKeyDown(KeyCode.D) && !isAI && isNhanGiuNutDiChuyen)
        {
            if (pressA == 0)
            {
                isGiuNutD = true;
                time1237 = 0;
            }
        }
        if (Input.GetKey(KeyCode.D) && !isAI && isNhanGiuNutDiChuyen)
        {
            HoldButtonD();
        }
        if (isPointerDownD && !isAI && isNhanGiuNutDiChuyen)
        {
            HoldButtonD();
        }
        if (Input.GetKeyUp(KeyCode.D) && !isAI)
        {
            UpButtonD();

            time1237 = 0;
        }

        //Flash
        if (pressD > 1)
        {
            // A D-side count above 1, from a double tap or from the ChayLui state, starts the
            // dash.
            isFlash = true;
        }

        // Dash timeline: from 0 to 0.05 s it shows ChayLui, and from 0.05 to 0.1 s it spawns a
        // teleport effect each frame and hides the sprite. From 0.1 to 0.25 s it moves, and from
        // 0.25 to 0.28 s it spawns another teleport effect. After 0.45 s it spawns effectJump,
        // shows the sprite and clears pressD, ChayLui and isFlash.
        if (isFlash)
        {
            tempTime += Time.deltaTime;

            if (tempTime <= 0.05f)
            {
                animator.SetBool("ChayLui", true);
            }

            if (tempTime > 0.05f && tempTime <= 0.1f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
                sr.enabled = false;
            }

            // Zeroing tempTime1 holds off the press-count decay during the move. Each frame adds
            // 0.85 * swap to x, so at 60 fps about nine frames give about 7.65 units, and the
            // distance depends on frame rate.
            if (tempTime > 0.1f && tempTime <= 0.25f)
            {
                tempTime1 = 0;
                Vector2 tempV2 = transform.position;
                tempV2.x += 0.85f * swap;
                transform.position = tempV2;
            }

            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }

            // The end of the dash also re-arms boolNhanDiChuyen, so the next hold counts as a new
            // press.
            if (tempTime > 0.45f)
            {
                Instantiate(effectJump, positionEffectJump.position, positionEffectJump.rotation);

                tempTime = 0;
                animator.SetBool("ChayLui", false);

                pressD = 0;

                boolNhanDiChuyen = true;

                sr.enabled = true;

                isFlash = false;
            }
        }

        //jump
        if (!isAI)
        {
            // Air jump with D mirrors the A version: JumpLui follows speedUp, and one force of
            // jumpToiLui goes along Vector2.right * swap, the opposite side from the A jump.
            if (isPressDW)
            {
                isGiuNutA = false;
                isGiuNutD = false;
                isPressAW = false;

                if (swap == 1)
                {
                    isGiuNutA = false;
                }
                else
                {
                    isGiuNutD = false;
                }

                animator.SetFloat("JumpLui", speedUp);

                if (tempJumpDW)
                {
                    rig2D.AddForce(Vector2.right * Constant.instance.jumpToiLui * swap);

                    tempJumpDW = false;
                }
            }
            else
            {
                tempJumpDW = true;
            }
        }

        // S goes to the inherited PressButtonS on key-down, HoldButtonS while held and UpButtonS
        // on release; the pointer flag only calls HoldButtonS.
        if (Input.GetKeyDown(KeyCode.S) && !isAI)
        {
            PressButtonS();
        }
        if (Input.GetKey(KeyCode.S) && !isAI)
        {
            HoldButtonS();
        }
        if (isPointerDownS && !isAI)
        {
            HoldButtonS();
        }
        if (Input.GetKeyUp(KeyCode.S) && !isAI)
        {
            UpButtonS();
        }

        // E key-down starts blocking with DoDon1 when sitting and DoDon otherwise. isDoDon then
        // zeroes isMoving and both press counts each frame until UpButtonE clears it. The pointer
        // path calls HoldButtonE, which raises the bools but does not set isDoDon.
        if (Input.GetKeyDown(KeyCode.E) && !isAI)
        {
            isPressE = true;

            isDoDon = true;

            if (isSitDown)
            {
                animator.SetBool("DoDon1", true);
            }
            else
            {
                animator.SetBool("DoDon", true);
            }
        }

        // Runs after the A and D hold calls, so a pending block overrides the movement they set
        // this frame.
        if (isDoDon)
        {
            isMoving = false;
            
            pressA = 0;
            pressD = 0;
        }
        if (Input.GetKey(KeyCode.E) && !isAI)
        {
            HoldButtonE();
        }

        if (isPointerDownE && !isAI)
        {
            HoldButtonE();
        }

        if (Input.GetKeyUp(KeyCode.E) && !isAI)
        {
            UpButtonE();
        }


        time123 += Time.deltaTime;
        // An H key-down counts only if more than 0.1 s has passed since the last one, no H attack
        // is pending and the Animator is not in ChayToi; it appends "h" to comboPress.
        if (time123 > 0.1f && Input.GetKeyDown(KeyCode.H) && !isAI && isPressH == false && !isChayToiAction)
        {
            isPressH = true;

            comboPress.Add("h");

            time123 = 0;
        }

        // Runs on every frame while isPressH stays true, not only on the press frame, so a skill
        // or variant can still be picked until the attack timer clears isPressH. Sequences match
        // from index 0: s-a-h with 15 mana selects skill 1, and a-s-a-h with 20 selects skill 2.
        // a-s-a-h misses s-a-h because its index 0 is a.
        if (isPressH && !isAI)
        {
            if (comboPress.Count >= 3)
            {
                if (comboPress[0] == "s" && comboPress[1] == "a" && comboPress[2] == "h" && manaPlayer >= 15)
                {
                    typeAttack = "Skill1";
                    isSkill1 = true;
                }
            }

            if (comboPress.Count >= 4)
            {
                if (comboPress[0] == "a" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "h" && manaPlayer >= 20)
                {
                    typeAttack = "Skill2";
                    isSkill2 = true;
                }
            }

            // When no skill matched, every variant whose condition holds is set, so more than one
            // can be active together, for example WH and AWH during an air jump with A. The
            // neutral variant needs Idle and no direction or other variant.
            if (!isSkill1 && !isSkill2)
            {
                if (isPressA && isDiToiAction)
                {
                    isPressAH = true;
                }
                if (isPressD && isDiLuiAction)
                {
                    isPressDH = true;
                }
                if (isPressS && isSitDown)
                {
                    isPressSH = true;
                }
                if (isPressW && isJumping)
                {
                    isPressWH = true;
                }
                if (isPressAW && isJumping && isJumpToiAction)
                {
                    isPressAWH = true;
                }
                if (isPressDW && isJumping)
                {
                    isPressDWH = true;
                }

                if (!isPressA && !isPressD && !isPressAH && !isPressDH && !isPressSH && !isPressWH && !isPressAWH && !isPressDWH)
                {
                    if (isIdleAction)
                    {
                        isPress0H = true;
                    }
                }
            }
        }

        //skill 1
        if (isSkill1 && !isAI)
        {
            // Skill 1 freeze, driven by timeBeforeEffect. The first frame spawns both effects,
            // stops both animators, shows blackScreen and calls BeforeEffec1. At 1.15 s the second
            // effect goes. After 1.4 s the first effect goes, BeforeEffec2 runs each frame and
            // blackScreen hides. timeSkill1 then counts 0.3 s with animators at speed 1 and isStop
            // set, after which 20 mana is spent and everything resets, about 1.7 s in all.
            isPressH = false;

            animator.SetBool("Skill1", true);
            if (onceTime1)
            {
                onceTime1 = false;

                tempBeforeEffect1 = Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
            }

            // Counts scaled frame time, so the freeze timeline keeps running while animator.speed
            // is 0.
            timeBeforeEffect += Time.deltaTime;
            
            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }

            // timeBeforeEffect is already above 0 after its first increment, so this step runs on
            // the skill's first frame, gated only by onceTime2.
            if (timeBeforeEffect > 0)
            {
                if (onceTime2)
                {
                    animator.speed = 0;
                    tgPlayer.SetAnimatorSpeedEnemy(0);
                    onceTime2 = false;

                    tempBeforeEffect2 = Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                    blackScreen.enabled = true;

                    BeforeEffec1();
                }
            }
            
            // 1.15 s comes before 1.4 s, so the second effect disappears 0.25 s before the first.
            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);
            }

            if (timeBeforeEffect > 1.4f)
            {
                BeforeEffec2();
            }

            // From here the block repeats every frame until timeSkill1 passes 0.3 s, and the
            // animators run at speed 1 again during that window.
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;

                timeSkill1 += Time.deltaTime;
                                
                if (timeSkill1 > 0.3f)
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1);
                    timeBeforeEffect = 0;
                    timeSkill1 = 0;
                    animator.SetBool("Skill1", false);

                    // Mana is paid when the skill ends, not when it starts.
                    manaPlayer -= 20;

                    isSkill1 = false;
                    isStop = false;
                }
                else
                {
                    tgPlayer.SetAnimatorSpeedEnemy(1);

                    animator.speed = 1;
                    isMoving = false;
                    isStop = true;
                }
            }

        }

        //skill 2
        if (isSkill2 && !isAI)
        {
            // Skill 2 has no freeze. On the ground it launches once with an upward force of 1600
            // and holds isStop for 0.3 s, then spends 20 mana and re-arms tempSkill.
            isPressH = false;

            animator.SetBool("Skill2", true);

            if (grouded)
            {
                if (tempSkill)
                {
                    rig2D.AddForce(Vector2.up * 1600);

                    tempSkill = false;
                }
            }

            timeSkill2 += Time.deltaTime;
            if (timeSkill2 > 0.3f)
            {
                timeSkill2 = 0;
                animator.SetBool("Skill2", false);

                isSkill2 = false;

                manaPlayer -= 20;

                tempSkill = true;
                isStop = false;
            }
            else
            {
                isMoving = false;
                isStop = true;
            }
        }

        // Neutral H plays Attack4 for 0.3 s, about 18 frames at 60 fps, with isStop set; then the
        // bool, the variant flag and isPressH are cleared.
        if (isPress0H && !isAI)
        {
            animator.SetBool("Attack4", true);

            timeAttack4 += Time.deltaTime;
            if (timeAttack4 < 0.3f)
            {
                isMoving = false;
                isStop = true;
            }
            else
            {
                timeAttack4 = 0f;
                animator.SetBool("Attack4", false);
                isPress0H = false;
                isPressH = false;
                isStop = false;
            }
        }
        // Walking H variants reuse Attack4 with their own timers and also clear the held direction
        // flag every frame, so the walk stops.
        if (isPressAH && !isAI)
        {
            animator.SetBool("Attack4", true);

            timeAttack1 += Time.deltaTime;
            if (timeAttack1 <= 0.3f)
            {
                isMoving = false;
                isStop = true;
                isPressA = false;
            }
            else
            {
                timeAttack1 = 0f;
                isPressH = false;
                animator.SetBool("Attack4", false);
                isPressAH = false;
                isStop = false;
            }
        }
        if (isPressDH && !isAI)
        {
            animator.SetBool("Attack4", true);

            timeAttack4D += Time.deltaTime;
            if (timeAttack4D <= 0.3f)
            {
                isMoving = false;
                isStop = true;
                isPressD = false;
            }
            else
            {
                timeAttack4D = 0f;
                isPressH = false;
                animator.SetBool("Attack4", false);
                isPressDH = false;
                isStop = false;
            }
        }
        // Sitting and air H variants last only 0.05 s and stop movement without setting isStop.
        if (isPressSH && !isAI)
        {
            animator.SetBool("Attack12", true);

            timeAttack12 += Time.deltaTime;
            if (timeAttack12 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack12 = 0f;
                isPressH = false;
                animator.SetBool("Attack12", false);
                isPressSH = false;
            }
        }

        // The three air H variants share Attack17 and timeAttack17; if two are set in the same
        // frame, both add to that one timer each frame.
        if (isPressWH && !isAI)
        {
            animator.SetBool("Attack17", true);

            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack17 = 0f;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressWH = false;
            }
        }
        if (isPressAWH && !isAI)
        {
            animator.SetBool("Attack17", true);

            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack17 = 0f;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressAWH = false;
            }
        }
        if (isPressDWH && !isAI)
        {
            animator.SetBool("Attack17", true);

            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack17 = 0f;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressDWH = false;
            }
        }

        // J mirrors H: a 0.1 s throttle, blocked during ChayToi, and it appends "j".
        time1234 += Time.deltaTime;
        if (time1234 > 0.1f && Input.GetKeyDown(KeyCode.J) && !isAI && isPressJ == false && !isChayToiAction)//
        {
            isPressJ = true;

            comboPress.Add("j");

            time1234 = 0;
        }

        // The sequence s-d-j with 15 mana selects skill 3. Otherwise J variants are picked as for
        // H, with the DW variant also requiring the JumpLui state.
        if (isPressJ && !isAI)
        {
            if (comboPress.Count >= 3)
            {
                if (comboPress[0] == "s" && comboPress[1] == "d" && comboPress[2] == "j" && manaPlayer >= 15)
                {
                    isSkill3 = true;
                    typeAttack = "Skill3";
                }
            }

            if (!isSkill3)
            {
                if (isPressA && isDiToiAction)
                {
                    isPressAJ = true;
                }
                if (isPressD && isDiLuiAction)
                {
                    isPressDJ = true;
                }
                if (isPressS && isSitDown)
                {
                    isPressSJ = true;
                }
                if (isPressW && isJumping)
                {
                    isPressWJ = true;
                }
                if (isPressAW && isJumping && isJumpToiAction)
                {
                    isPressAWJ = true;
                }
                if (isPressDW && isJumping && isJumpLuiAction)
                {
                    isPressDWJ = true;
                }

                if (!isPressAJ && !isPressDJ && !isPressSJ && !isPressWJ && !isPressAWJ && !isPressDWJ)
                {
                    if (isIdleAction)
                    {
                        isPress0J = true;
                    }
                }
            }
        }

        //skill 3
        if (isSkill3 && !isAI)
        {
            // Skill 3 runs the same freeze as skill 1. After 1.4 s, if grounded, it pushes once up
            // by 1400 and by 800 along Vector2.left * swap. It holds isStop for 0.2 s, then spends
            // 20 mana and re-arms tempSkill3.
            isPressJ = false;

            animator.SetBool("Skill3", true);
            if (onceTime1)
            {
                onceTime1 = false;

                tempBeforeEffect1 = Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
            }

            timeBeforeEffect += Time.deltaTime;
                       

            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }

            if (timeBeforeEffect > 0)
            {
                if (onceTime2)
                {
                    animator.speed = 0;
                    tgPlayer.SetAnimatorSpeedEnemy(0);
                    onceTime2 = false;

                    tempBeforeEffect2 = Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                    blackScreen.enabled = true;

                    BeforeEffec1();
                }
            }
            
            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);
            }

            if (timeBeforeEffect > 1.4f)
            {
                BeforeEffec2();
            }
            
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;

                if (grouded)
                {
                    if (tempSkill3)
                    {
                        rig2D.AddForce(Vector2.up * 1400);
                        rig2D.AddForce(Vector2.left * 800 * swap);

                        tempSkill3 = false;
                    }
                }

                timeSkill3 += Time.deltaTime;
                if (timeSkill3 > 0.2f)
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1);

                    timeBeforeEffect = 0;
                    timeSkill3 = 0;
                    animator.SetBool("Skill3", false);

                    isSkill3 = false;

                    manaPlayer -= 20;
                    tempSkill3 = true;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1);

                    isMoving = false;
                    isStop = true;
                }
            }
        }
        // Neutral J plays Attack2 for 0.2 s with isStop; the walking J variants reuse Attack2 with
        // their own timers.
        if (isPress0J && !isAI)
        {
            animator.SetBool("Attack2", true);

            timeAttack2 += Time.deltaTime;
            if (timeAttack2 <= 0.2f)
            {
                isMoving = false;
                isStop = true;
            }
            else
            {
                timeAttack2 = 0f;
                animator.SetBool("Attack2", false);
                isPressJ = false;
                isStop = false;
                isPress0J = false;
            }
        }
        if (isPressAJ && !isAI)
        {
            animator.SetBool("Attack2", true);

            timeAttack9 += Time.deltaTime;
            if (timeAttack9 <= 0.2f)
            {
                isMoving = false;
                isStop = true;
                isPressA = false;
            }
            else
            {
                timeAttack9 = 0f;
                isPressJ = false;
                animator.SetBool("Attack2", false);
                isPressAJ = false;
                isStop = false;
            }
        }
        if (isPressDJ && !isAI)
        {
            animator.SetBool("Attack2", true);

            timeAttack2D += Time.deltaTime;
            if (timeAttack2D <= 0.2f)
            {
                isMoving = false;
                isStop = true;
                isPressD = false;
            }
            else
            {
                timeAttack2D = 0f;

                isPressJ = false;
                animator.SetBool("Attack2", false);
                isPressDJ = false;
                isStop = false;
            }
        }
        // Sitting J plays Attack14 for 0.3 s without setting isStop.
        if (isPressSJ && !isAI)
        {
            animator.SetBool("Attack14", true);

            timeAttack14 += Time.deltaTime;
            if (timeAttack14 <= 0.3f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack14 = 0f;

                isPressJ = false;
                animator.SetBool("Attack14", false);
                isPressSJ = false;
            }
        }

        // Air J variants show Attack18 for 0.05 s. WJ is timed with timeAttack18, while AWJ and
        // DWJ share timeAttack19 with the K air variants.
        if (isPressWJ && !isAI)
        {
            animator.SetBool("Attack18", true);

            timeAttack18 += Time.deltaTime;
            if (timeAttack18 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack18 = 0f;

                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressWJ = false;
            }
        }
        if (isPressAWJ && !isAI)
        {
            animator.SetBool("Attack18", true);

            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack19 = 0f;

                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressAWJ = false;
            }
        }
        if (isPressDWJ && !isAI)
        {
            animator.SetBool("Attack18", true);

            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack19 = 0f;

                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressDWJ = false;
            }
        }

        // The K throttle is 0.2 s, and an accepted key-down appends "k".
        time1235 += Time.deltaTime;
        if (time1235 > 0.2f && Input.GetKeyDown(KeyCode.K) && !isAI && isPressK == false && !isChayToiAction)//
        {
            isPressK = true;

            comboPress.Add("k");

            time1235 = 0;
        }

        // The sequence a-d-s-a-k with 35 mana selects skill 4; it is the longest combo and needs
        // at least five entries.
        if (isPressK && !isAI)
        {
            if (comboPress.Count >= 5)
            {
                if (comboPress[0] == "a" && comboPress[1] == "d" && comboPress[2] == "s" && comboPress[3] == "a" && comboPress[4] == "k" && manaPlayer >= 35)
                {
                    isSkill4 = true;
                    typeAttack = "Skill4";
                }
            }

            if (!isSkill4)
            {
                if (isPressA && isDiToiAction)
                {
                    isPressAK = true;
                }
                if (isPressD && isDiLuiAction)
                {
                    isPressDK = true;
                }
                if (isPressS && isSitDown)
                {
                    isPressSK = true;
                }
                if (isPressW && isJumping)
                {
                    isPressWK = true;
                }
                if (isPressAW && isJumping && isJumpToiAction)
                {
                    isPressAWK = true;
                }
                if (isPressDW && isJumping && isJumpLuiAction)
                {
                    isPressDWK = true;
                }

                if (!isPressA && !isPressD && !isPressAWK && !isPressDWK)
                {
                    if (isIdleAction)
                    {
                        isPress0K = true;
                    }
                }
            }
        }

        //skill 4
        if (isSkill4 && !isAI)
        {
            // Skill 4 runs the freeze with beforeEffectDoGO and beforeEffectDo1GO. If grounded, it
            // then pushes once up by 1800 and by 500 along Vector2.left * swap. It holds isStop
            // for 0.2 s and spends 35 mana.
            isPressK = false;

            animator.SetBool("Skill4", true);
            if (onceTime1)
            {
                onceTime1 = false;

                tempBeforeEffect1 = Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
            }

            timeBeforeEffect += Time.deltaTime;

            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }

            if (timeBeforeEffect > 0)
            {
                if (onceTime2)
                {
                    animator.speed = 0;
                    tgPlayer.SetAnimatorSpeedEnemy(0);
                    onceTime2 = false;

                    tempBeforeEffect2 = Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                    blackScreen.enabled = true;

                    BeforeEffec1();
                }
            }

            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);
            }

            if (timeBeforeEffect > 1.4f)
            {
                BeforeEffec2();
            }

            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;

                if (grouded)
                {
                    if (tempSkill4)
                    {
                        rig2D.AddForce(Vector2.up * 1800);
                        rig2D.AddForce(Vector2.left * 500 * swap);

                        tempSkill4 = false;
                    }
                }

                timeSkill4 += Time.deltaTime;
                if (timeSkill4 > 0.2f)
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1);
                    timeBeforeEffect = 0;
                    timeSkill4 = 0;
                    animator.SetBool("Skill4", false);

                    isSkill4 = false;

                    manaPlayer -= 35;
                    tempSkill4 = true;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1);

                    isStop = true;
                    isMoving = false;
                }
            }
        }

        // Neutral K plays Attack6 for 0.3 s with isStop; AK and DK reuse Attack6.
        if (isPress0K && !isAI)
        {
            animator.SetBool("Attack6", true);

            timeAttack6 += Time.deltaTime;
            if (timeAttack6 < 0.3f)
            {
                isMoving = false;
                isStop = true;
            }
            else
            {
                timeAttack6 = 0f;
                animator.SetBool("Attack6", false);
                isPressK = false;
                isStop = false;
                isPress0K = false;
            }
        }
        if (isPressAK && !isAI)
        {
            animator.SetBool("Attack6", true);

            timeAttack7 += Time.deltaTime;
            if (timeAttack7 <= 0.3f)
            {
                isMoving = false;
                isStop = true;
                isPressA = false;
            }
            else
            {
                timeAttack7 = 0f;
                isPressK = false;
                animator.SetBool("Attack6", false);
                isPressAK = false;
                isStop = false;
            }
        }
        // DK adds one push of 650 along Vector2.left * swap on its first frame, guarded by
        // isAddForce, which is re-armed when the variant ends.
        if (isPressDK && !isAI)
        {
            animator.SetBool("Attack6", true);

            if (isAddForce)
            {
                rig2D.AddForce(Vector2.left * 650 * swap);
                isAddForce = false;
            }

            timeAttack3 += Time.deltaTime;
            if (timeAttack3 <= 0.3f)
            {
                isMoving = false;
                isStop = true;
                isPressD = false;
            }
            else
            {
                timeAttack3 = 0f;
                isPressK = false;
                animator.SetBool("Attack6", false);
                isPressDK = false;
                isAddForce = true;
                isStop = false;
            }
        }
        // Sitting K plays Attack15 for 0.3 s without setting isStop.
        if (isPressSK && !isAI)
        {
            animator.SetBool("Attack15", true);

            timeAttack15 += Time.deltaTime;
            if (timeAttack15 <= 0.3f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack15 = 0f;
                isPressK = false;
                animator.SetBool("Attack15", false);
                isPressSK = false;
            }
        }

        // All three air K variants play Attack19 and share timeAttack19.
        if (isPressWK && !isAI)
        {
            animator.SetBool("Attack19", true);

            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack19 = 0f;

                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressWK = false;
            }
        }
        if (isPressAWK && !isAI)
        {
            animator.SetBool("Attack19", true);

            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack19 = 0f;

                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressAWK = false;
            }
        }
        if (isPressDWK && !isAI)
        {
            animator.SetBool("Attack19", true);

            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack19 = 0f;

                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressDWK = false;
            }
        }

        // The L throttle is 0.2 s, and an accepted key-down appends "l".
        time1236 += Time.deltaTime;
        if (time1236 > 0.2f && Input.GetKeyDown(KeyCode.L) && !isAI && isPressL == false && !isChayToiAction)
        {
            isPressL = true;

            comboPress.Add("l");

            time1236 = 0;
        }

        // The sequence d-s-a-l needs 200 mana, which is also when s1 is shown. The AW and DW
        // variants of L are set from isPressAW or isPressDW alone, without the jump-state checks
        // the other keys add.
        if (isPressL && !isAI)
        {
            if (comboPress.Count >= 4)
            {
                if (comboPress[0] == "d" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "l" && manaPlayer >= 200)
                {
                    isSkill5 = true;
                    typeAttack = "Skill5";
                }
            }

            if (!isSkill5)
            {
                if (isPressA && isDiToiAction)
                {
                    isPressAL = true;
                }
                if (isPressD && isDiLuiAction)
                {
                    isPressDL = true;
                }
                if (isPressS && isSitDown)
                {
                    isPressSL = true;
                }
                if (isPressW && isJumping)
                {
                    isPressWL = true;
                }
                if (isPressAW)
                {
                    isPressAWL = true;
                }
                if (isPressDW)
                {
                    isPressDWL = true;
                }

                if (!isPressA && !isPressD && !isPressAWL && !isPressDWL && isIdleAction)
                {
                    isPress0L = true;
                }
            }
        }

        //ki skill 5****************************************************************************************************************
        if (isSkill5 && !isAI)
        {
            // Skill 5 runs the freeze with the Do effects and reuses timeSkill1 for its 0.3 s
            // post-freeze phase, then spends 200 mana, so a bar filled to exactly 200 drops to 0.
            isPressL = false;

            animator.SetBool("Skill5", true);
            if (onceTime1)
            {
                onceTime1 = false;

                tempBeforeEffect1 = Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
            }

            timeBeforeEffect += Time.deltaTime;

            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }

            if (timeBeforeEffect > 0)
            {
                if (onceTime2)
                {
                    animator.speed = 0;
                    tgPlayer.SetAnimatorSpeedEnemy(0);
                    onceTime2 = false;

                    tempBeforeEffect2 = Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                    blackScreen.enabled = true;

                    BeforeEffec1();
                }
            }

            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);
            }

            if (timeBeforeEffect > 1.4f)
            {
                BeforeEffec2();
            }

            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;

                timeSkill1 += Time.deltaTime;

                if (timeSkill1 > 0.3f)
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1);

                    timeBeforeEffect = 0;
                    timeSkill1 = 0;
                    animator.SetBool("Skill5", false);

                    isSkill5 = false;

                    manaPlayer -= 200;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1);

                    isMoving = false;
                    isStop = true;
                }
            }
        }

        // Neutral L plays Attack10 for 0.3 s with isStop; AL and DL reuse Attack10.
        if (isPress0L && !isAI)
        {
            animator.SetBool("Attack10", true);

            timeAttack10 += Time.deltaTime;
            if (timeAttack10 < 0.3f)
            {
                isMoving = false;
                isStop = true;
            }
            else
            {
                timeAttack10 = 0f;
                animator.SetBool("Attack10", false);
                isPressL = false;
                isStop = false;
                isPress0L = false;
            }
        }
        if (isPressAL && !isAI)
        {
            animator.SetBool("Attack10", true);

            timeAttack5 += Time.deltaTime;
            if (timeAttack5 <= 0.3f)
            {
                isMoving = false;
                isStop = true;
                isPressA = false;
            }
            else
            {
                timeAttack5 = 0f;
                isPressL = false;
                animator.SetBool("Attack10", false);
                isPressAL = false;
                isStop = false;
            }
        }
        if (isPressDL && !isAI)
        {
            animator.SetBool("Attack10", true);

            timeAttack8 += Time.deltaTime;
            if (timeAttack8 <= 0.3f)
            {
                isMoving = false;
                isStop = true;
                isPressD = false;
            }
            else
            {
                timeAttack8 = 0f;
                isPressL = false;
                animator.SetBool("Attack10", false);
                isPressDL = false;
                isStop = false;
            }
        }

        // Sitting L plays Attack13 for 0.05 s without setting isStop.
        if (isPressSL && !isAI)
        {
            animator.SetBool("Attack13", true);

            timeAttack13 += Time.deltaTime;
            if (timeAttack13 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack13 = 0f;
                isPressL = false;
                animator.SetBool("Attack13", false);
                isPressSL = false;
            }
        }

        // All three air L variants play Attack16 and share timeAttack16.
        if (isPressWL && !isAI)
        {
            animator.SetBool("Attack16", true);

            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack16 = 0f;
                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressWL = false;
            }
        }
        if (isPressAWL && !isAI)
        {
            animator.SetBool("Attack16", true);

            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack16 = 0f;

                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressAWL = false;
            }
        }
        if (isPressDWL && !isAI)
        {
            animator.SetBool("Attack16", true);

            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack16 = 0f;

                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressDWL = false;
            }
        }

        // With no attack pending, isMoving becomes true, then false again if no direction is held.
        // It ends the frame as "a direction is held and no attack is pending"; with an attack
        // pending, it keeps whatever the blocks above set.
        if (!isPressH && !isPressJ && !isPressK && !isPressL)
        {
            isMoving = true;
        }

        if (!isPressA && !isPressD && !isPressH && !isPressJ && !isPressK && !isPressL)
        {
            isMoving = false;
        }
    }

    /// <summary>
    /// Button path to skill 1: from Idle, with no H pending and at least 20 mana, it sets isPressH
    /// and isSkill1 directly, skipping the combo buffer. Update's skill 1 block then runs the
    /// sequence and clears isPressH.
    /// </summary>
    public void PressButtonSkill1()
    {
        if (!isSkill1)
        {
            if (isIdleAction == true)
            {
                if (isPressH == false)
                {
                    if (manaPlayer >= 20)
                    {
                        isPressH = true;

                        isSkill1 = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Button path to skill 3, with the same checks applied to J and 20 mana.
    /// </summary>
    public void PressButtonSkill3()
    {
        if (!isSkill3)
        {
            if (isIdleAction == true)
            {
                if (isPressJ == false)
                {
                    if (manaPlayer >= 20)
                    {
                        isPressJ = true;

                        isSkill3 = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Button path to skill 4, requiring 35 mana and no K pending.
    /// </summary>
    public void PressButtonSkill4()
    {
        if (!isSkill4)
        {
            if (isIdleAction == true)
            {
                if (isPressK == false)
                {
                    if (manaPlayer >= 35)
                    {
                        isPressK = true;

                        isSkill4 = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Button path to skill 5: it needs 200 mana and no L pending, restarts the Idle state on layer
    /// 0 and sets isSkill5 without touching isPressL.
    /// </summary>
    public void PressButtonSkill5()
    {
        if (!isSkill5)
        {
            if (isIdleAction == true)
            {
                if (isPressL == false)
                {
                    if (manaPlayer >= 200)
                    {
                        animator.Play("Idle", 0);
                        isSkill5 = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each attack button sets its press flag and resets its throttle clock, refusing while
    /// running, during skills 3 or 4, or while the same attack is pending. Nothing is added to
    /// comboPress, so these presses take no part in combos. The J, K and L versions below follow
    /// the same pattern.
    /// </summary>
    public override void PressButtonH()
    {
        if (!isAI)
        {
            if (isPressH == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
            {
                isPressH = true;

                time123 = 0;
            }
        }
    }

    public override void PressButtonJ()
    {
        if (!isAI)
        {
            if (isPressJ == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
            {
                isPressJ = true;

                time1234 = 0;
            }
        }
    }

    public override void PressButtonK()
    {
        if (!isAI)
        {
            if (isPressK == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
            {
                isPressK = true;

                time1235 = 0;
            }
        }
    }

    public override void PressButtonL()
    {
        if (!isAI)
        {
            if (isPressL == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
            {
                isPressL = true;

                time1236 = 0;
            }
        }
    }

    /// <summary>
    /// Called every frame A is held. The branch depends on flipX, but both move the same way in
    /// world space. Unflipped, swap is 1 and x drops by 0.065 for DiToi or 0.3 for ChayToi;
    /// flipped, swap is -1 and the DiLui step also drops x by 0.065. A walk therefore moves left
    /// about 3.9 units per second at 60 fps. Clearing isGiuNutD first locks out D until UpButtonA.
    /// </summary>
    public void HoldButtonA()
    {
        isGiuNutD = false;
        if (isGiuNutA == true)
        {
            if (sr.flipX == false)
            {
                if (isIdleAction == true)
                {
                    // First idle frame of a press: counts it, resets the opposite count and
                    // records "a". isPressA and isMoving are raised here only when W is not held.
                    if (boolNhanDiChuyen)
                    {
                        boolNhanDiChuyen = false;
                        if (!isPressW)
                        {
                            isPressA = true;
                            isMoving = true;
                        }
                        pressA += 1;
                        pressD = 0;
                        comboPress.Add("a");
                    }
                }

                // Set again outside the Idle gate, so a held key keeps isPressA on in any state.
                isPressA = true;
                
                // Holding A while airborne and moving, except during a standing jump, becomes the
                // AW air jump handled in Update.
                if (isPressW)
                {
                    if (isJumping && isMoving)
                    {
                        if (isJumpTaiCho == false)
                        {
                            isPressAW = true;
                        }
                    }
                }
                if (isPressA && isMoving)
                {
                    if (isJumping == false && isSitDown == false)
                    {
                        if (pressA == 1)
                        {
                            animator.SetBool("DiToi", true);
                            Vector2 tempVector = transform.position;
                            tempVector.x -= 0.065f * swap;
                            transform.position = tempVector;
                        }
                        // A count above 1, from a double tap, switches to ChayToi and moves 0.3
                        // per frame instead of 0.065.
                        if (pressA > 1)
                        {
                            animator.SetBool("ChayToi", true);
                            Vector2 tempVector = transform.position;
                            tempVector.x -= 0.3f * swap;
                            transform.position = tempVector;
                        }
                    }
                }
            }
            else
            {
                // Flipped branch: A drives the DiLui side, which isXuLy blocks, and has no run
                // step; a D-side count above 1 is handled by Update's dash instead.
                if (isIdleAction == true)
                {
                    if (boolNhanDiChuyen == true && !isXuLy)
                    {
                        boolNhanDiChuyen = false;
                        if (!isPressW)
                        {
                            isPressD = true;
                            isMoving = true;
                        }
                            pressD += 1;
                        pressA = 0;
                        comboPress.Add("d");
                    }
                }

                isPressD = true;
                if (isPressW)
                {
                    if (isJumping && isMoving)
                    {
                        if (isJumpTaiCho == false)
                        {
                            isPressDW = true;
                        }
                    }
                }
                if (isPressD && isMoving)
                {
                    if (isJumping == false && isSitDown == false)
                    {
                        if (pressD == 1)
                        {
                            animator.SetBool("DiLui", true);
                            Vector2 tempVector = transform.position;
                            tempVector.x += 0.065f * swap;
                            transform.position = tempVector;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Undoes whichever branch HoldButtonA took for the current flipX and re-enables D holds,
    /// re-arming boolNhanDiChuyen so the next hold counts as a new press. Only the unflipped branch
    /// ends a run, resetting pressA when it was above 1; the flipped branch leaves pressD to the
    /// dash and decay logic.
    /// </summary>
    public override void UpButtonA()
    {
		isXuLy = false;

		isGiuNutD = true;
        if (sr.flipX == false)
        {
            boolNhanDiChuyen = true;
            
            isPressA = false;
            isMoving = false;
            animator.SetBool("DiToi", false);
            if (pressA > 1)
            {
                animator.SetBool("ChayToi", false);
                pressA = 0;
            }
        }

        else
        {
            boolNhanDiChuyen = true;
            
            isPressD = false;
            isMoving = false;
            animator.SetBool("DiLui", false);
        }
    }

    /// <summary>
    /// Mirror of HoldButtonA with the branches swapped. Unflipped, D drives the DiLui step and x
    /// rises by 0.065; flipped, D drives DiToi and ChayToi, which with swap -1 also raise x.
    /// Clearing isGiuNutA locks out A until UpButtonD.
    /// </summary>
    public void HoldButtonD()
    {
        isGiuNutA = false;
        if (isGiuNutD == true)
        {
            if (sr.flipX == false)
            {
                if (isIdleAction == true)
                {
                    // The DiLui side is blocked by isXuLy, as in HoldButtonA's flipped branch.
                    if (boolNhanDiChuyen == true && !isXuLy)
                    {
                        boolNhanDiChuyen = false;
                        if (!isPressW)
                        {
                            isPressD = true;
                            isMoving = true;
                        }
                        pressD += 1;
                        
                        pressA = 0;
                        comboPress.Add("d");
                    }
                }
                
                isPressD = true;
                if (isPressW)
                {
                    if (isJumping && isMoving)
                    {
                        if (isJumpTaiCho == false)
                        {
                            isPressDW = true;
                        }
                    }
                }
                if (isPressD && isMoving)
                {
                    if (isJumping == false && isSitDown == false)
                    {
                        if (pressD == 1)
                        {
                            animator.SetBool("DiLui", true);
                            Vector2 tempVector = transform.position;
                            tempVector.x += 0.065f * swap;
                            transform.position = tempVector;
                        }
                    }
                }
            }
            else
            {
                if (isIdleAction == true)
                {
                    if (boolNhanDiChuyen == true)
                    {
                        boolNhanDiChuyen = false;
                        if (!isPressW)
                        {
                            isPressA = true;
                            isMoving = true;
                        }
                        pressA += 1;
                        pressD = 0;
                        comboPress.Add("a");
                    }
                }
                    
                isPressA = true;
                if (isPressW)
                {
                    if (isJumping && isMoving)
                    {
                        if (isJumpTaiCho == false)
                        {
                            isPressAW = true;
                        }
                    }
                }
                if (isPressA && isMoving)
                {
                    if (isJumping == false && isSitDown == false)
                    {
                        if (pressA == 1)
                        {
                            animator.SetBool("DiToi", true);
                            Vector2 tempVector = transform.position;
                            tempVector.x -= 0.065f * swap;
                            transform.position = tempVector;
                        }
                        if (pressA > 1)
                        {
                            animator.SetBool("ChayToi", true);
                            Vector2 tempVector = transform.position;
                            tempVector.x -= 0.3f * swap;
                            transform.position = tempVector;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mirror of UpButtonA. It re-enables A holds and, when flipped, ends a run by resetting a
    /// pressA above 1.
    /// </summary>
    public override void UpButtonD()
    {
		isXuLy = false;

		isGiuNutA = true;
        if (sr.flipX == false)
        {
            boolNhanDiChuyen = true;
            
            isPressD = false;
            isMoving = false;
            animator.SetBool("DiLui", false);
        }

        else
        {
            boolNhanDiChuyen = true;
            
            isPressA = false;
            isMoving = false;
            animator.SetBool("DiToi", false);
            if (pressA > 1)
            {
                animator.SetBool("ChayToi", false);
                pressA = 0;
            }
        }
    }

    /// <summary>
    /// Called every frame S or its pointer is held: stops movement and raises Ngoi. isSitDown is
    /// not changed here; UpButtonS clears it.
    /// </summary>
    public override void HoldButtonS()
    {
        isMoving = false;
        isPressS = true;
        animator.SetBool("Ngoi", true);
    }

    /// <summary>
    /// Ends sitting and also lowers both blocking bools, so releasing S ends a block started with
    /// E.
    /// </summary>
    public override void UpButtonS()
    {
        isSitDown = false;
        isPressS = false;
        isMoving = true;
        animator.SetBool("Ngoi", false);

        animator.SetBool("DoDon1", false);
        animator.SetBool("DoDon", false);

    }

    /// <summary>
    /// Called every frame E or its pointer is held; stops movement and raises the block bool that
    /// matches isSitDown.
    /// </summary>
    public void HoldButtonE()
    {
        isMoving = false;
        isPressE = true;

        if (isSitDown)
        {
            animator.SetBool("DoDon1", true);
        }
        else
        {
            animator.SetBool("DoDon", true);
        }
    }

    /// <summary>
    /// Clears the block state. If isSitDown changed while blocking, only the bool for the current
    /// posture is lowered here.
    /// </summary>
    public void UpButtonE()
    {
        isDoDon = false;
        isPressE = false;
        isMoving = true;

        if (isSitDown)
        {
            animator.SetBool("DoDon1", false);
        }
        else
        {
            animator.SetBool("DoDon", false);
        }
    }

    /// <summary>
    /// Zeroes both press counts, then jumps with an upward force of jumpTaiCho only from the ground
    /// in Idle, DiToi or DiLui. Without horizontal movement it marks a standing jump. Update calls
    /// it at most once per 0.2 s.
    /// </summary>
    public void HoldButtonW()
    {
        isPressW = true;
        pressA = 0;
        pressD = 0;
        // && binds tighter than ||, so this reads as grounded together with any one of the three
        // states.
        if (grouded && isIdleAction || grouded && isDiToiAction || grouded && isDiLuiAction)
        {
            rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);

            if (!isMoving)
            {
                isJumpTaiCho = true;
            }
        }
    }

    /// <summary>
    /// Freezes the tgPlayer side: saves its velocity, zeroes it, sets gravity scale to 0, stops its
    /// update and disables its AI script, then plays the skill sound once per arming of
    /// playerSoundOnceTime.
    /// </summary>
    void BeforeEffec1()
    {
        beforeVelocity = tgPlayer.velocity;
        tgPlayer.SetRig2DVelocity(new Vector2(0, 0));
        tgPlayer.SetGravityScale(0);
        tgPlayer.SetIsStopUpdate(true);
        tgPlayer.SetEnableAIScript(false);

        if (playerSoundOnceTime)
        {
            playerSoundOnceTime = false;
            AudioPlay.PlaySoundSkill();
        }
    }
    /// <summary>
    /// Releases the freeze, setting gravity back to the fixed value 5 rather than a saved one. The
    /// skill blocks call this on every frame after 1.4 s, so the saved velocity is written back on
    /// each of those frames.
    /// </summary>
    void BeforeEffec2()
    {
        tgPlayer.SetIsStopUpdate(false);
        tgPlayer.SetRig2DVelocity(beforeVelocity);
        tgPlayer.SetGravityScale(5);
        tgPlayer.SetEnableAIScript(true);
    }

    /// <summary>
    /// Sets typeAttack. Update overwrites it in the Idle and Attack16 to Attack19 states and when a
    /// combo selects a skill.
    /// </summary>
    void SetTypeSkill(string typeSkill)
    {
        typeAttack = typeSkill;
    }

    /// <summary>
    /// Raises DeathGround in the Animator; nothing in this class lowers it.
    /// </summary>
    void SetTrueDeathGround()
    {
        animator.SetBool("DeathGround", true);
    }

    /// <summary>
    /// Plays the jump sound with argument 1, the same call the landing path in Update makes.
    /// </summary>
    void SetPlaySoundJump()
    {
        AudioPlay.PlaySoundJump(1);
    }

    void SetPlaySoundBeforePunch()
    {
        AudioPlay.PlaySoundBeforePunch();
    }

    /// <summary>
    /// Spawns skill5GO at skill5Trai's position and rotation. flipX and swap are not consulted, so
    /// the spawn point is the same for both facings.
    /// </summary>
    void Skill5()
    {
        Instantiate(skill5GO, skill5Trai.position, skill5Trai.rotation);
    }

    /// <summary>
    /// Pushes along Vector2.right * swap with force 400: right when unflipped, left when flipped.
    /// </summary>
    void AddForceAttack15()
    {
        rig2D.AddForce(Vector2.right * 400 * swap);
    }

    /// <summary>
    /// Pushes along Vector2.left * swap with force 450, the opposite side from AddForceAttack15.
    /// </summary>
    void AddForceAttack14()
    {
        rig2D.AddForce(Vector2.left * 450 * swap);
    }
}
