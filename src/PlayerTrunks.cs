/*
 * Runs a player-controlled fighter each frame. Update reads keyboard keys and on-screen pointer
 * flags, copies the animator's current state into action flags, and turns taps, holds and short
 * key sequences into walking, running, a backward dash, jumps, guarding, attacks and skills that
 * cost mana. HoldButtonA, HoldButtonD and their release handlers count taps in pressA and pressD
 * and append direction letters to comboPress, which the H, J, K and L sections later match. Each
 * attack or skill is a flag that a later block in Update advances on its own timer until it clears
 * itself, so the order of blocks inside Update matters. Skills 1, 3, 4 and 5 share one freeze
 * clock and pause the opponent through tgPlayer, using BeforeEffec1 and BeforeEffec2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fields such as animator, rig2D, manaPlayer, comboPress, pressA, pressD, isAI and the
/// isPointerDown flags are used here without being declared, so they come from AbstractTrunks.
/// Start sets maxManaPlayer to 200 for this fighter before the base setup runs.
/// </summary>
public class PlayerTrunks : AbstractTrunks
{
    /// <summary>
    /// Assigned in Start, so it is null until Start has run; if several instances exist, the one
    /// whose Start ran last is the one kept.
    /// </summary>
    public static PlayerTrunks instance = null;
    public DramaGotenks dramaGotenks;
    public GameObject s1;
    public GameObject s2;
    public GameObject s4;
    public GameObject s3;
    /// <summary>
    /// Start scans this list and stores the last non-null, active entry in enemyActive. If no entry
    /// qualifies, enemyActive stays null.
    /// </summary>
    public List<GameObject> listEnemy;
    GameObject enemyActive;
    /// <summary>
    /// Link to the opponent that the freeze skills use to pause its animator and to stop and
    /// restore its velocity, gravity, update and AI.
    /// </summary>
    public TrungGianPlayer tgPlayer;
    /// <summary>
    /// Opponent velocity saved by BeforeEffec1 when a freeze starts and written back by
    /// BeforeEffec2 when it ends.
    /// </summary>
    Vector2 beforeVelocity;
    float beforeSpeed;

    GameObject createdSkill1;

    /// <summary>
    /// These action flags are rewritten on every Update from the animator's current state on layer
    /// 0. They describe the animation being played, not the keys being held.
    /// </summary>
    public bool isIdleAction;
    public bool isDiToiAction;
    public bool isDiLuiAction;
    public bool isChayLuiAction;
    public bool isJumpToiAction;
    public bool isJumpLuiAction;
    /// <summary>
    /// Tap latch for movement keys. HoldButtonA and HoldButtonD count a tap only while this is true
    /// and then clear it, so holding a key counts as one tap. The release handlers and the end of a
    /// dash set it back to true.
    /// </summary>
    public bool boolNhanDiChuyen = true;
    /// <summary>
    /// True while a grounded attack or skill window is running. When no move is in progress, Update
    /// copies its inverse into isNhanGiuNutDiChuyen, which gates A and D input.
    /// </summary>
    public bool isStop;
    public bool isSwap;
    public float timeSwap;
    /// <summary>
    /// Set when D is pressed while a single forward tap is still counted. While it is true, the
    /// backward branches of HoldButtonA and HoldButtonD do not count a new tap. Releasing either
    /// key clears it.
    /// </summary>
    public bool isXuLy;
    // Nhấn tổ hợp phím A+J
    public bool isPressDownA;

    //hiệu ứng chưởng
    public SpriteRenderer blackScreen;
    /// <summary>
    /// Spawn point for the pre-cast effects of the freeze skills.
    /// </summary>
    public Transform beforeEffect;

    // Skill1 và 5
    public GameObject beforeEffectGO;
    public GameObject beforeEffect1GO;
    // Skill3 và 4
    public GameObject beforeEffectDoGO;
    public GameObject beforeEffectDo1GO;
    // Skill1, skill3 và skill5
    public Transform skill1Trai;
    public Transform skill5Trai;
    public Transform skill1Phai;
    public Transform skill5Phai;
    public GameObject skill1GO;
    public GameObject skill5GO;
    /// <summary>
    /// Elapsed time of the backward dash. isFlash keeps it advancing until it passes 0.45 s, and
    /// then both are reset.
    /// </summary>
    float tempTime;
    bool isFlash;
    /// <summary>
    /// Decay timer shared by pressA and pressD. After the key is released, a count left above zero
    /// is cleared once this passes 0.15 s.
    /// </summary>
    float tempTime1;
    /// <summary>
    /// Advances while comboPress holds entries and empties the list after 0.6 s. New entries do not
    /// reset it, so a whole key sequence must fit inside one 0.6 s window.
    /// </summary>
    float timeComboPress;
    // Bool nhấn giữ nút A, D, W, E, H, J, K, L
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
    /// <summary>
    /// Set by HoldButtonA or HoldButtonD when W is held during a moving jump. While it is true,
    /// Update pushes the body sideways once per jump.
    /// </summary>
    public bool isPressAW;
    public bool isPressDW;
    /// <summary>
    /// Each of these flags names one attack variant. 0 means no direction, S means sitting, W means
    /// a jump in place, and AW or DW means a directional jump; the last letter is the attack key.
    /// Update sets them from the current key and animator state and clears each one when its timer
    /// expires.
    /// </summary>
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


    //thời gian đánh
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

    // Thời gian chưởng phép, kỹ năng phép
    float timeBeforeEffect;
    bool onceTime1 = true;
    bool onceTime2 = true;
    GameObject tempBeforeEffect1;
    GameObject tempBeforeEffect2;

    /// <summary>
    /// Closing timer after the freeze. Both Skill1 and Skill5 use it.
    /// </summary>
    float timeSkill1 = 0f;
    /// <summary>
    /// One-shot latch so Skill2 applies its upward force only once per cast. It is re-armed when
    /// the cast ends.
    /// </summary>
    bool tempSkill = true;
    float timeSkill2 = 0f;
    float timeSkill3 = 0f;
    bool tempSkill3 = true;
    float timeSkill4 = 0f;
    bool tempSkill4 = true;
    public bool tempFlip1 = true;
    public bool tempFlip2 = true;

    /// <summary>
    /// Cooldown clocks for H, J, K, L and W. A press is accepted only after its clock passes 0.1 s
    /// (H and J) or 0.2 s (K, L and W), and an accepted press resets the clock.
    /// </summary>
    float time123;
    float time1234;
    float time1235;
    float time1236;
    float time1237;
    bool tempAttack8 = true;

    //Thanh máu, thanh năng lượng nen
    public Image backgroundHealthBar;
    public Image backgroundManaBar;

    /// <summary>
    /// Latches that let a directional jump receive its sideways force only once. Each re-arms on
    /// the first frame its jump flag is false.
    /// </summary>
    bool tempJumpAW = true;
    bool tempJumpDW = true;
    /// <summary>
    /// Lets the skill sound in BeforeEffec1 play once. It is re-armed whenever the animator is in
    /// Idle and on landing.
    /// </summary>
    bool playerSoundOnceTime = true;
    bool playerSoundRunningOnceTime = true;
    /// <summary>
    /// Latch for the one-off push of the backward K attack.
    /// </summary>
    bool isAddForce = true;
    /// <summary>
    /// maxManaPlayer is assigned before base.Start, so any use of it inside the base setup sees
    /// 200. comboList and comboList2 receive copies of the template entries, so editing the lists
    /// later leaves the templates unchanged.
    /// </summary>
    public override void Start()
    {
        maxManaPlayer = 200;
        base.Start();
        instance = this;
        comboTemplate = new List<string> { "J", "K", "L", "H" };
        comboList = new List<string>();
        foreach (string e in comboTemplate)
        {
            comboList.Add(e);
        }
        comboTemplate2 = new List<string> { "SJ", "SK", "SH", "SL" };
        comboList2 = new List<string>();
        foreach (string e in comboTemplate2)
        {
            comboList2.Add(e);
        }
        animator = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();

        backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
        // Mana bar fill is mana divided by the maximum: 50 mana of 200 gives 0.25.
        backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;
        animator.SetBool("Idle", true);
        // Each qualifying entry overwrites the previous one, so with two active enemies the later
        // one in the list is kept.
        foreach (GameObject e in listEnemy)
        {
            if (e != null)
            {
                if (e.active == true)
                {
                    enemyActive = e;
                }
            }
        }
    }
    /// <summary>
    /// Order matters here. Animator-state flags are refreshed first, movement input is handled
    /// next, and then the H, J, K and L sections each detect a press, classify it and advance the
    /// attack or skill it starts. When isStopUpdate is true, only base.Update, the M key and the s1
    /// toggle run.
    /// </summary>
    public override void Update()
    {
        
        base.Update();
        // M enables the dramaGotenks component; nothing in Update disables it again.
        if (Input.GetKeyDown(KeyCode.M))
        {
            dramaGotenks.enabled = true;
        }

        // This toggle runs before the isStopUpdate return, so it keeps following the 200-mana
        // threshold, the same amount Skill5 requires, even while updates are stopped.
        if (manaPlayer >= 200)
        {
            s1.active = true;
        }
        else
        {
            s1.active = false;
        }
        if (isStopUpdate == true)
        {
            return;
        }

        // Mana gained later in a frame, while charging with U, can exceed the maximum until this
        // clamp runs on the next frame.
        if (manaPlayer >= maxManaPlayer)
        {
            manaPlayer = maxManaPlayer;
        }
        backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
        backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;

        // Reaching Idle also resets typeAttack to SH, hides effectDiToi and re-arms the skill
        // sound.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            playerSoundOnceTime = true;
            isIdleAction = true;
            typeAttack = "SH";
            effectDiToi.SetActive(false);
        }
        else
        {
            isIdleAction = false;
        }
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
        if (isChayToiAction == true)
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

        
        // While a jumping attack state plays, typeAttack names the key that started it: Attack17
        // for H, Attack18 for J, Attack19 for K and Attack16 for L. These match the animator bools
        // set in the attack sections below.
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
        // While running, pressA is kept at 2 so HoldButtonA stays in its running branch.
        if (isChayToiAction == true)
        {
            pressA = 2;
        }

        // swap is +1 when the sprite is unflipped and −1 when it is flipped. Horizontal steps, the
        // dash and skill forces are multiplied by it so they follow facing.
        if (sr.flipX == false)
        {
            swap = 1;
        }
        else
        {
            swap = -1;
        }
       
        // Example: entries added at 0, 0.25 and 0.5 s all fall inside one window, but an entry at
        // 0.7 s finds the list already emptied. Starting Skill1 also empties the list, so the same
        // letters cannot fire it again.
        if (comboPress.Count > 0)
        {
            timeComboPress += Time.deltaTime;
            if (timeComboPress > 0.6f)
            {
                timeComboPress = 0;
                comboPress = new List<string> { };
            }
            if (isSkill1 == true)
            {
                timeComboPress = 0;
                comboPress = new List<string> { };
            }
        }
        
        
        // Releasing A with pressA at 1 keeps the tap counted for about 0.15 s. Pressing A again
        // from Idle within that time raises it to 2, and HoldButtonA switches from walking to
        // running.
        if (isPressA == false && pressA > 0)
        {
            tempTime1 += Time.deltaTime;
            if (tempTime1 > 0.15f)
            {
                tempTime1 = 0;
                pressA = 0;
            }
        }
        
        // While the DiToi animation plays, pressA is reset to 1 on every frame, so the decay only
        // takes effect once the animator leaves that state.
        if (isDiToiAction == true)
        {
            pressA = 1;
        }
       
        if (isDiLuiAction == true)
        {
            pressD = 1;
        }
        // This shares tempTime1 with the pressA decay, so when both counts are pending the timer
        // advances twice per frame.
        if (isPressD == false && pressD > 0)
        {
            tempTime1 += Time.deltaTime;
            if (tempTime1 > 0.15f)
            {
                tempTime1 = 0;
                pressD = 0;
            }
        }

        // Combo1 and Combo2 run after the tap counts have been updated and before the U, W and
        // attack sections.
        Combo1();
        Combo2();

        // Starting the charge requires the player to be grounded and idle. The hold branches below
        // keep it going without those checks, and mana only grows once the animator is actually in
        // the ExtraPower state.
        if (Input.GetKeyDown(KeyCode.U) && grouded == true && isIdleAction == true)
        {
            animator.SetBool("ExtraPower", true);
            extraPowerSub.SetActive(true);
            extraPowerSub.transform.position = positionExtraPowerSub.position;
        }
        if (isPointerDownU == true && grouded == true && isIdleAction == true)
        {
            animator.SetBool("ExtraPower", true);
            extraPowerSub.SetActive(true);
            extraPowerSub.transform.position = positionExtraPowerSub.position;
        }
        if (Input.GetKey(KeyCode.U))
        {
            animator.SetBool("ExtraPower", true);
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("ExtraPower"))
            {
                // Charging adds 45 mana per second. At 60 frames per second each frame adds 0.75,
                // so going from 0 to the 200 cap takes about 4.4 s.
                manaPlayer += Time.deltaTime * 45;
                extraPower.SetActive(true);
                extraPowerSub.SetActive(true);
                extraPower.transform.position = positionExtraPower.position;
                extraPowerSub.transform.position = positionExtraPowerSub.position;

            }
        }
        if(isPointerDownU == true)
        {
            animator.SetBool("ExtraPower", true);
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("ExtraPower"))
            {
                manaPlayer += Time.deltaTime * 45;
                extraPower.SetActive(true);
                extraPowerSub.SetActive(true);
                extraPower.transform.position = positionExtraPower.position;
                extraPowerSub.transform.position = positionExtraPowerSub.position;

            }
        }
        if (Input.GetKeyUp(KeyCode.U))
        {
            animator.SetBool("ExtraPower", false);
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }
        // The charge stops once neither the key nor the on-screen button is held. The next check
        // also cancels it while a Damaged1 or Damaged2 state plays.
        if (isPointerDownU == false && !Input.GetKey(KeyCode.U))
        {
            animator.SetBool("ExtraPower", false);
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged1") || animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged2") )
        {
            animator.SetBool("ExtraPower", false);
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }

        // P sets the Skill5 animator bool directly, without the mana check or the freeze sequence
        // used by the Skill5 combo.
        if (Input.GetKeyDown(KeyCode.P))
        {
            animator.SetBool("Skill5", true);
        }
        if (Input.GetKeyUp(KeyCode.P))
        {
            animator.SetBool("Skill5", false);
        }

        
        time1237 += Time.deltaTime;
        // W is accepted at most once every 0.2 s. Pressing or releasing A or D resets this clock,
        // so W pressed within 0.2 s of a direction change is ignored.
        if(time1237 > 0.2f)
        {
            if (Input.GetKey(KeyCode.W) && isAI == false)
            {
                HoldButtonW();
                time1237 = 0;
            }
            if (isPointerDownW == true && isAI == false)
            {
                HoldButtonW();
                time1237 = 0;
            }
        }
        
        // A jump in place removes both hold permissions and the directional jump flags. The
        // landing branch below restores the permissions.
        if (isJumpTaiCho == true)
        {
            isGiuNutA = false;
            isGiuNutD = false;
            isPressAW = false;
            isPressDW = false;
        }
        // speedUp still holds last frame's value here because it is recomputed further down. A
        // vertical velocity of 1 gives about 0.056, which is above the 0.04 threshold.
        if (speedUp > 0.04f)
        {
            isJumping = true;
        }
        if (isJumping == true)
        {
            pressA = 0;
            pressD = 0;
        }
       
        // Landing means grounded while speedUp is below −0.02, that is, a vertical velocity below
        // −0.36. Landing clears every jump and direction flag, restores both hold permissions,
        // returns to Idle and plays the landing sound.
        if (isJumping == true && grouded == true && speedUp < -0.02f)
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

        // Pressing D while a single forward tap is still counted moves the count to D and sets
        // isXuLy. The walk and idle bools are turned off so the direction change starts from a
        // neutral state.
        if (pressA == 1 && isPressD == true)
        {
            pressA = 0;
            pressD = 1;
            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
            animator.SetBool("Idle", false);
            isXuLy = true;
        }
        if (isChayLuiAction == true)
        {
            pressD = 2;
            pressA = 0;
        }
        if (isDiToiAction == true && isPressA == false)
        {
           
            
            pressA = 1;
            pressD = 0;
            animator.SetBool("DiToi", false);
            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
            animator.SetBool("Idle", false);
        }
        // Holding A and D together cancels both counts and the walk animations. If the player is
        // running, the run animation is cancelled as well.
        if (isPressA == true && isPressD == true)
        {
            pressA = 0;
            pressD = 0;
            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
        }
        if (isPressA == true && isPressD == true && isChayToiAction == true)
        {
            pressA = 0;
            pressD = 0;
            animator.SetBool("ChayToi", false);
        }
        if (isIdleAction == true && isPressA == true)
        {
            isPressA = false;
        }

        // Vertical velocity divided by 18: a fall at −9 gives −0.5. The value drives the jump
        // blend floats and next frame's jump and landing checks.
        speedUp = rig2D.velocity.y / 18;

        animator.SetBool("Grounded", grouded);
        if (isJumpTaiCho == true)
        {
            animator.SetFloat("JumpTaiCho", speedUp);
        }
       
        // On the ground all three jump blend floats are fixed at −2. The airborne branches
        // overwrite them with speedUp.
        if (grouded ==true)
        {
            animator.SetFloat("JumpTaiCho", -2);
            animator.SetFloat("JumpToi", -2);
            animator.SetFloat("JumpLui", -2);
        }
       
        // When no move is in progress, movement input is allowed exactly when no attack or skill
        // has set isStop.
        if (isStop == true && isMoving == false)
        {
            isNhanGiuNutDiChuyen = false;
        }
        if (isStop == false && isMoving == false)
        {
            isNhanGiuNutDiChuyen = true;
        }

        // An A keydown arms the A hold only when no backward count is pending (pressD is 0).
        if (Input.GetKeyDown(KeyCode.A) && isAI == false && isNhanGiuNutDiChuyen == true && pressD == 0)
        {
            isGiuNutA = true;
            time1237 = 0;
        }
        if (Input.GetKey(KeyCode.A) && isAI == false && isNhanGiuNutDiChuyen == true)
        {
            HoldButtonA();
        }
        if (isPointerDownA == true && isAI == false && isNhanGiuNutDiChuyen == true)
        {
            HoldButtonA();
        }
        if (Input.GetKeyUp(KeyCode.A) && isAI == false)
        {
            UpButtonA();
            time1237 = 0;
        }
        // The sideways push is applied once per directional jump, guarded by tempJumpAW, which
        // re-arms as soon as isPressAW is false. With swap at 1 the push points toward negative x,
        // the same way A walks.
        if(!isAI)
        {
            if (isPressAW == true)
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
                if (tempJumpAW == true)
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
        

        // Press D
        if (Input.GetKeyDown(KeyCode.D) && isAI == false && isNhanGiuNutDiChuyen == true && pressA == 0)
        {
            isGiuNutD = true;
            time1237 = 0;
        }
        if (Input.GetKey(KeyCode.D) && isAI == false && isNhanGiuNutDiChuyen == true)
        {
            HoldButtonD();
        }
        if (isPointerDownD == true && isAI == false && isNhanGiuNutDiChuyen == true)
        {
            HoldButtonD();
        }
        if (Input.GetKeyUp(KeyCode.D) && isAI == false)
        {
            UpButtonD();
            time1237 = 0;
        }
       
        // A second backward tap (pressD above 1) starts the dash.
        if (pressD > 1)
        {
            isFlash = true;
        }
        // Dash timeline measured by tempTime. Up to 0.05 s it plays ChayLui. From 0.05 to 0.1 s it
        // spawns teleportion and hides the sprite. From 0.1 to 0.25 s it moves 0.85 × swap per
        // frame, roughly 7.6 units over about nine frames at 60 fps. From 0.25 to 0.28 s it spawns
        // teleportion again. Past 0.45 s it spawns the jump effect, shows the sprite and ends the
        // dash. Spawns repeat on every frame inside a window, so their number depends on frame
        // rate.
        if (isFlash == true)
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
            if (tempTime > 0.1f && tempTime <= 0.25f)
            {
                // Holding tempTime1 at zero keeps the pressA and pressD decay from advancing while
                // the body is being moved.
                tempTime1 = 0;
                transform.position = new Vector2(transform.position.x + 0.85f * swap, transform.position.y);
            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }
            if(tempTime > 0.45f)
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
        // Backward counterpart of the AW jump: a single push toward positive x × swap, latched by
        // tempJumpDW.
        if (!isAI)
        {
            if (isPressDW == true)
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
                if (tempJumpDW == true)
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
       
        // S uses three handlers: the keydown, every held frame (from the key or the on-screen
        // button) and the release.
        if (Input.GetKeyDown(KeyCode.S) && isAI == false)
        {
            PressButtonS();
        }
        if (Input.GetKey(KeyCode.S) && isAI == false)
        {
            HoldButtonS();
        }
        if (isPointerDownS == true && isAI == false)
        {
            HoldButtonS();
        }
        if (Input.GetKeyUp(KeyCode.S) && isAI == false)
        {
            UpButtonS();
        }
        // If player nhanh press E ==> set animator do don true va do dom with bool false;
         if (Input.GetKeyDown(KeyCode.E) && isAI == false)
        {
                isPressE = true;
                isDoDon = true;
                if (isSitDown == true)
                {
                    animator.SetBool("DoDon1", true);
                }
                else
                {
                    animator.SetBool("DoDon", true);
                }

        }
        // isDoDon is set by the E keydown and cleared by UpButtonE. For the whole guard it keeps
        // movement off and both tap counts at zero.
        if (isDoDon == true)
        {
            isMoving = false;
            pressA = 0;
            pressD = 0;
        }
        if (Input.GetKey(KeyCode.E) && isAI == false)
        {
            HoldButtonE();
        }
        if (isPointerDownE == true && isAI == false)
        {
            HoldButtonE();
        }
        if (Input.GetKeyUp(KeyCode.E) && isAI == false)
        {
            UpButtonE();
        }
       
        //animate chém

        time123 += Time.deltaTime;
        // An H keydown is accepted when its 0.1 s cooldown has passed, no H attack is pending and
        // the player is not running. It appends "h", so the combo check below sees it as the
        // newest entry.
        if(time123 > 0.1f)
        {
            if (Input.GetKeyDown(KeyCode.H) && isAI == false && isPressH == false && isChayToiAction == false)
            {
                isPressH = true;
                comboPress.Add("h");
                time123 = 0f;
            }
        }
        
        if (isPressH == true && isAI == false )
        {
            // Skill combos match from the start of comboPress: s, a, h with at least 15 mana gives
            // Skill1, and a, s, a, h with at least 20 gives Skill2. HoldButtonA and HoldButtonD
            // append "a" for a tap of the key that walks in DiToi and "d" for the other key, so
            // the letters depend on facing.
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
            // If no skill was chosen, each directional variant is flagged when its key and
            // matching animator state are both present. Several variants can be flagged in the
            // same frame and then run side by side. The plain variant requires Idle and no other H
            // variant.
            if (isSkill1 == false && isSkill2 == false)
            {
                if (isPressA == true && isDiToiAction == true)
                {
                    isPressAH = true;
                }
                if (isPressD == true && isDiLuiAction == true)
                {
                    isPressDH = true;
                }
                if (isPressS == true && isSitDown == true)
                {
                    isPressSH = true;
                }
                if (isPressW == true && isJumping == true)
                {
                    isPressWH = true;
                }
                if (isPressAW == true && isJumping == true && isJumpToiAction == true)
                {
                    isPressAWH = true;
                }
                if (isPressDW == true && isJumping == true)
                {
                    isPressDWH = true;
                }
                if (isPressA == false && isPressD == false
                    && isPressAH == false && isPressDH == false && isPressSH == false && isPressWH == false && isPressAWH == false && isPressDWH == false && isIdleAction == true)
                {
                    isPress0H = true;
                }
            }


        }
        // Skill1 cast. On its first frame it spawns beforeEffectGO, pauses this animator and the
        // opponent's, spawns beforeEffect1GO, shows blackScreen and freezes the opponent. After
        // 1.15 s the second effect is destroyed. After 1.4 s the first is destroyed, the opponent
        // is restored and animation resumes. 0.3 s later the cast ends with 20 mana spent, about
        // 1.7 s in all.
        if (isSkill1 == true && isAI == false)
        {
            isPressH = false;
            animator.SetBool("Skill1", true);
            if (onceTime1 == true)
            {
                onceTime1 = false;
                tempBeforeEffect1 = Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }
            // timeBeforeEffect is already above zero on the cast's first frame, so this branch
            // runs on that same frame; onceTime2 limits it to one run per cast.
            if (timeBeforeEffect > 0f && onceTime2 == true)
            {
                animator.speed = 0;
                tgPlayer.SetAnimatorSpeedEnemy(0);
                onceTime2 = false;
                tempBeforeEffect2 = Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                BeforeEffec1();
            }
            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);
            }
            // BeforeEffec2 runs on every frame from 1.4 s until the cast ends, writing the saved
            // velocity back each time.
            if (timeBeforeEffect > 1.4f)
            {
                BeforeEffec2();
            }
            // Re-arming the once flags here lets the next freeze cast, of any of the four skills,
            // spawn its effects again. isStop keeps movement blocked for the closing 0.3 s.
            if(timeBeforeEffect > 1.4f)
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
        // Skill2 has no freeze. It applies a single upward force of 1600 if grounded, blocks
        // movement for 0.3 s and spends 20 mana at the end.
        if (isSkill2 == true && isAI == false)
        {
            isPressH = false;
            animator.SetBool("Skill2", true);
            if (grouded == true && tempSkill == true)
            {
                rig2D.AddForce(Vector2.up * 1600);
                tempSkill = false;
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


        // Plain H plays Attack4 for 0.3 s with movement blocked by isStop. It then clears its flag
        // and isPressH so H can be accepted again.
        if (isPress0H == true && isAI == false)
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
                timeAttack4 = 0;
                animator.SetBool("Attack4", false);
                isPress0H = false;
                isPressH = false;
                isStop = false;
            }
        }
        // The directional H variants reuse Attack4 with their own timers and also clear isPressA
        // or isPressD on every frame of the window.
        if (isPressAH == true && isAI == false)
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
                timeAttack1 = 0;
                isPressH = false;
                animator.SetBool("Attack4", false);
                isPressAH = false;
                isStop = false;
            }
        }
        if (isPressDH == true && isAI == false)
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
                timeAttack4D = 0;
                isPressH = false;
                animator.SetBool("Attack4", false);
                isPressDH = false;
                isStop = false;
            }
        }

        // The sitting and jumping variants only clear isMoving and do not set isStop. Every
        // jumping variant uses a 0.05 s window.
        if (isPressSH == true && isAI == false)
        {
            animator.SetBool("Attack12", true);
            timeAttack12 += Time.deltaTime;
            if (timeAttack12 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack12 = 0;
                isPressH = false;
                animator.SetBool("Attack12", false);
                isPressSH = false;
            }
        }
        // WH, AWH and DWH all advance timeAttack17, so variants flagged in the same frame share
        // one timer.
        if (isPressWH == true && isAI == false)
        {
            animator.SetBool("Attack17", true);
            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack17 = 0;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressWH = false;
            }
        }
        if (isPressAWH == true && isAI == false)
        {
            animator.SetBool("Attack17", true);
            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack17 = 0;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressAWH = false;
            }
        }
        if (isPressDWH == true && isAI == false)
        {
            animator.SetBool("Attack17", true);
            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack17 = 0;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressDWH = false;
            }
        }

        time1234 += Time.deltaTime;

        // A J keydown has the same 0.1 s cooldown and conditions as H and appends "j".
        if (time1234 > 0.1f)
        {
            if (Input.GetKeyDown(KeyCode.J) && isAI == false && isPressJ == false && isChayToiAction == false)
            {
                isPressJ = true;
                comboPress.Add("j");
                time1234 = 0f;
            }
        }
        //đấm
        
        if (isPressJ == true && isAI == false )
        {
            // s, d, j with at least 15 mana selects Skill3.
            if (comboPress.Count >= 3)
            {
                if (comboPress[0] == "s" && comboPress[1] == "d" && comboPress[2] == "j" && manaPlayer >= 15)
                {
                    isSkill3 = true;
                    typeAttack = "Skill3";
                }
            }
            if (isSkill3 == false)
            {
                if (isPressA == true && isDiToiAction == true)
                {
                    isPressAJ = true;
                }

                if (isPressD == true && isDiLuiAction == true)
                {
                    isPressDJ = true;
                }
                if (isPressS == true && isSitDown == true)
                {
                    isPressSJ = true;
                }
                if (isPressW == true && isJumping == true)
                {
                    isPressWJ = true;
                }
                if (isPressAW == true && isJumping == true && isJumpToiAction == true)
                {
                    isPressAWJ = true;
                }
                // The backward jump J variant also requires the JumpLui animator state, a check
                // the AW variant makes with JumpToi.
                if (isPressDW == true && isJumping == true && isJumpLuiAction == true)
                {
                    isPressDWJ = true;
                }
                if (isPressAJ == false && isPressDJ == false && isPressSJ == false && isPressWJ == false && isPressAWJ == false && isPressDWJ == false
                    && isIdleAction == true)
                {
                    isPress0J = true;
                }
                
            }


        }
        // Skill3 uses the same freeze sequence as Skill1. After 1.4 s, if grounded, it launches
        // the body once with 1400 up and 800 toward −x × swap. The cast ends 0.2 s later with 20
        // mana spent.
        if (isSkill3 == true && isAI == false)
        {
            isPressJ = false;
            animator.SetBool("Skill3", true);
            if (onceTime1 == true)
            {
                onceTime1 = false;
                tempBeforeEffect1 = Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }
            if (timeBeforeEffect > 0f && onceTime2 == true)
            {
                animator.speed = 0;
                tgPlayer.SetAnimatorSpeedEnemy(0);
                onceTime2 = false;
                tempBeforeEffect2 = Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                BeforeEffec1();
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

                if (grouded == true && tempSkill3 == true)
                {
                    rig2D.AddForce(Vector2.up * 1400);
                    rig2D.AddForce(Vector2.left * 800 * swap);
                    tempSkill3 = false;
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
        // Plain J plays Attack2 for 0.2 s with movement blocked.
        if (isPress0J == true && isAI == false)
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
                timeAttack2 = 0;
                animator.SetBool("Attack2", false);
                isPressJ = false;
                isStop = false;
                isPress0J = false;
            }
        }
        if (isPressAJ == true && isAI == false)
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
                timeAttack9 = 0;
                isPressJ = false;
                animator.SetBool("Attack2", false);
                isPressAJ = false;
                isStop = false;
            }
        }
        if (isPressDJ == true && isAI == false)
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
                timeAttack2D = 0;
                isPressJ = false;
                animator.SetBool("Attack2", false);
                isPressDJ = false;
                isStop = false;
            }
        }
        // The sitting J plays Attack14 for 0.3 s but only clears isMoving.
        if (isPressSJ == true && isAI == false)
        {
            animator.SetBool("Attack14", true);
            timeAttack14 += Time.deltaTime;
            if (timeAttack14 <= 0.3f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack14 = 0;
                isPressJ = false;
                animator.SetBool("Attack14", false);
                isPressSJ = false;
            }
        }
        if (isPressWJ == true && isAI == false)
        {
            animator.SetBool("Attack18", true);
            timeAttack18 += Time.deltaTime;
            if (timeAttack18 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack18 = 0;
                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressWJ = false;
            }
        }
        // AWJ and DWJ play Attack18 but time themselves with timeAttack19, the same timer the
        // jumping K variants use.
        if (isPressAWJ == true && isAI == false)
        {
            animator.SetBool("Attack18", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack19 = 0;
                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressAWJ = false;
            }
        }
        if (isPressDWJ == true && isAI == false)
        {
            animator.SetBool("Attack18", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack19 = 0;
                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressDWJ = false;
            }
        }

        time1235 += Time.deltaTime;
        // A K keydown needs a 0.2 s cooldown and appends "k".
        if (time1235 > 0.2f)
        {
            if (Input.GetKeyDown(KeyCode.K) && isAI == false && isPressK == false && isChayToiAction == false)
            {
                isPressK = true;
                comboPress.Add("k");
                time1235 = 0;
            }
        }
        if (isPressK == true && isAI == false )
        {
            // Skill4 needs five entries, a, d, s, a, k, all inside the 0.6 s combo window, and at
            // least 35 mana.
            if (comboPress.Count >= 5)
            {
                if (comboPress[0] == "a" && comboPress[1] == "d" && comboPress[2] == "s" && comboPress[3] == "a" && comboPress[4] == "k" && manaPlayer >= 35)
                {
                    isSkill4 = true;
                    typeAttack = "Skill4";
                }
            }
            if (isSkill4 == false)
            {
                if (isPressA == true && isDiToiAction == true)
                {
                    isPressAK = true;
                }
                if (isPressD == true && isDiLuiAction == true)
                {
                    isPressDK = true;
                }
                if (isPressS == true && isSitDown == true)
                {
                    isPressSK = true;
                }
                if (isPressW == true && isJumping == true)
                {
                    isPressWK = true;
                }
                if (isPressAW == true && isJumping == true && isJumpToiAction == true)
                {
                    isPressAWK = true;
                }
                if (isPressDW == true && isJumping == true && isJumpLuiAction == true)
                {
                    isPressDWK = true;
                }
                // Plain K requires Idle, neither direction held, and neither jumping K variant
                // flagged.
                if (isPressA == false && isPressD == false
                    && isPressAWK == false && isPressDWK == false && isIdleAction == true)
                {
                    isPress0K = true;
                }
            }

        }
        // Skill4 runs the freeze sequence with the beforeEffectDoGO pair of effects. It then
        // launches the body once with 1800 up and 500 toward −x × swap, ends 0.2 s later and
        // spends 35 mana.
        if (isSkill4 == true && isAI == false)
        {
            isPressK = false;
            animator.SetBool("Skill4", true);
            if (onceTime1 == true)
            {
                onceTime1 = false;
                tempBeforeEffect1 = Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;

            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }
            if (timeBeforeEffect > 0f && onceTime2 == true)
            {
                animator.speed = 0;
                tgPlayer.SetAnimatorSpeedEnemy(0);
                onceTime2 = false;
                tempBeforeEffect2 = Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                BeforeEffec1();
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
                if (grouded == true && tempSkill4 == true)
                {
                    rig2D.AddForce(Vector2.up * 1800);
                    rig2D.AddForce(Vector2.left * 500 * swap);
                    tempSkill4 = false;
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
        // Plain K plays Attack6 for 0.3 s with movement blocked.
        if (isPress0K == true && isAI == false)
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
                timeAttack6 = 0;
                animator.SetBool("Attack6", false);
                isPressK = false;
                isStop = false;
                isPress0K = false;
            }

        }
        if (isPressAK == true && isAI == false )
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
                timeAttack7 = 0;
                isPressK = false;
                animator.SetBool("Attack6", false);
                isPressAK = false;
                isStop = false;
            }
        }
        // The backward K variant adds a single push of 650 toward −x × swap. isAddForce holds the
        // latch until the window ends.
        if (isPressDK == true && isAI == false )
        {
            animator.SetBool("Attack6", true);

            if(isAddForce == true)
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
                timeAttack3 = 0;
                isPressK = false;
                animator.SetBool("Attack6", false);
                isPressDK = false;
                isAddForce = true;
                isStop = false;
            }
        }
        if (isPressSK == true && isAI == false)
        {
            animator.SetBool("Attack15", true);
            timeAttack15 += Time.deltaTime;
            if (timeAttack15 <= 0.3f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack15 = 0;
                isPressK = false;
                animator.SetBool("Attack15", false);
                isPressSK = false;
            }
        }
        if (isPressWK == true && isAI == false)
        {
            animator.SetBool("Attack19", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack19 = 0;
                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressWK = false;
            }
        }
        if (isPressAWK == true && isAI == false)
        {
            animator.SetBool("Attack19", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack19 = 0;
                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressAWK = false;
            }
        }
        if (isPressDWK == true && isAI == false)
        {
            animator.SetBool("Attack19", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack19 = 0;
                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressDWK = false;
            }
        }

        time1236 += Time.deltaTime;
        // An L keydown needs a 0.2 s cooldown and appends "l".
        if (time1236 > 0.2f)
        {
            if (Input.GetKeyDown(KeyCode.L) && isAI == false && isPressL == false && isChayToiAction == false)
            {
                isPressL = true;
                comboPress.Add("l");
                time1236 = 0;
            }
        }
        // Đá
        if (isPressL == true && isAI == false )
        {
            // d, s, a, l with at least 200 mana selects Skill5, which with the 200 cap means a
            // full bar.
            if (comboPress.Count >= 4)
            {
                if (comboPress[0] == "d" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "l" && manaPlayer >= 200)
                {
                    isSkill5 = true;
                    typeAttack = "Skill5";
                }
            }
            if (isSkill5 == false)
            {
                if (isPressA == true && isDiToiAction == true)
                {
                    isPressAL = true;
                }
                if (isPressD == true && isDiLuiAction == true)
                {
                    isPressDL = true;
                }
                if (isPressS == true && isSitDown == true)
                {
                    isPressSL = true;
                }
                if (isPressW == true && isJumping == true)
                {
                    isPressWL = true;
                }
                // The directional jump L variants need only the AW or DW flag, without the jump
                // and animator checks used for the other keys.
                if (isPressAW == true)
                {
                    isPressAWL = true;
                }
                if (isPressDW == true)
                {
                    isPressDWL = true;
                }
                if (isPressA == false && isPressD == false
                    && isPressAWL == false && isPressDWL == false && isIdleAction == true)
                {
                    isPress0L = true;
                }
            }


        }
        // Skill5 runs the freeze sequence with the beforeEffectDoGO pair of effects and uses
        // timeSkill1 as its closing timer. It ends 0.3 s after the freeze with 200 mana spent.
        if (isSkill5 == true && isAI == false)
        {
            isPressL = false;
            animator.SetBool("Skill5", true);
            if (onceTime1 == true)
            {
                onceTime1 = false;
                tempBeforeEffect1 = Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }
            if (timeBeforeEffect > 0f && onceTime2 == true)
            {
                animator.speed = 0;
                tgPlayer.SetAnimatorSpeedEnemy(0);
                onceTime2 = false;
                tempBeforeEffect2 = Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                BeforeEffec1();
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
        // Plain L plays Attack10 for 0.3 s with movement blocked.
        if (isPress0L == true && isAI == false)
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
                timeAttack10 = 0;
                animator.SetBool("Attack10", false);
                isPressL = false;
                isStop = false;
                isPress0L = false;
            }

        }
        if (isPressAL == true && isAI == false )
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
                timeAttack5 = 0;
                isPressL = false;
                animator.SetBool("Attack10", false);
                isPressAL = false;
                isStop = false;
            }
        }
        if (isPressDL == true && isAI == false )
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
                timeAttack8 = 0;
                isPressL = false;
                animator.SetBool("Attack10", false);
                isPressDL = false;
                isStop = false;
            }
        }
        // The sitting L plays Attack13 for 0.05 s and only clears isMoving.
        if (isPressSL == true && isAI == false)
        {
            animator.SetBool("Attack13", true);
            timeAttack13 += Time.deltaTime;
            if (timeAttack13 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack13 = 0;
                isPressL = false;
                animator.SetBool("Attack13", false);
                isPressSL = false;
            }
        }
        if (isPressWL == true && isAI == false)
        {
            animator.SetBool("Attack16", true);
            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack16 = 0;
                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressWL = false;
            }
        }
        if (isPressAWL == true && isAI == false)
        {
            animator.SetBool("Attack16", true);
            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack16 = 0;
                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressAWL = false;
            }
        }
        if (isPressDWL == true && isAI == false)
        {
            animator.SetBool("Attack16", true);
            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.05f)
            {
                isMoving = false;
            }
            else
            {
                timeAttack16 = 0;
                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressDWL = false;
            }
        }




        // With no attack key pending, isMoving becomes true when A or D is held and false
        // otherwise. While an attack is pending, it keeps the value set earlier in the frame.
        if (isPressH == false && isPressJ == false && isPressK == false && isPressL == false)
        {
            isMoving = true;
        }
        if (isPressA == false && isPressD == false && isPressH == false && isPressJ == false && isPressK == false && isPressL == false)
        {
            isMoving = false;
        }
    }
    /// <summary>
    /// On-screen trigger for Skill1 that bypasses comboPress. It requires Idle, no pending H, no
    /// cast in progress and 20 mana, and Update's Skill1 block then runs the cast.
    /// </summary>
    public void PressButtonSkill1()
    {
        if (isSkill1 == false && isIdleAction == true && isPressH == false && manaPlayer >= 20)
        {
            isPressH = true;
            isSkill1 = true;
        }
    }
    /// <summary>
    /// On-screen trigger for Skill3. It requires Idle, no pending J, no cast in progress and 20
    /// mana.
    /// </summary>
    public void PressButtonSkill3()
    {
        if (isSkill3 == false && isIdleAction == true && isPressJ == false && manaPlayer >= 20)
        {
            isPressJ = true;
            isSkill3 = true;
        }
    }
    /// <summary>
    /// On-screen trigger for Skill4. It requires Idle, no pending K, no cast in progress and 35
    /// mana.
    /// </summary>
    public void PressButtonSkill4()
    {
        if (isSkill4 == false && isIdleAction == true && isPressK == false && manaPlayer >= 35)
        {
            isPressK = true;
            isSkill4 = true;
        }
    }
    /// <summary>
    /// Jumps the animator straight to Idle before setting isSkill5. Unlike the other triggers, it
    /// leaves isPressL unchanged.
    /// </summary>
    public void PressButtonSkill5()
    {

        if (isSkill5 == false && isIdleAction == true && isPressL == false && manaPlayer >= 200)
        {
            animator.Play("Idle", 0);
            isSkill5 = true;
        }
    }
    //Handle animation and speed when press button attack H,J,K,L.
    public override void PressButtonH()
    {
        // Unlike the H key, the button adds nothing to comboPress, so it can only produce plain or
        // directional attacks. It is refused while Skill3 or Skill4 is casting, and resetting
        // time123 restarts the key cooldown.
        if (isAI == false && isPressH == false && isChayToiAction == false 
            && isSkill3 == false && isSkill4 == false )
        {
            isPressH = true;
            time123 = 0;
        }
    }
    public override void PressButtonJ()
    {
        // Same rules as the H button, resetting the J cooldown.
        if (isAI == false && isPressJ == false && isChayToiAction == false 
            && isSkill3 == false && isSkill4 == false)
        {
            isPressJ = true;
            time1234 = 0;
        }
    }
    public override void PressButtonK()
    {
        // Same rules as the H button, resetting the K cooldown.
        if (isAI == false && isPressK == false && isChayToiAction == false 
            && isSkill3 == false && isSkill4 == false )
        {
            isPressK = true;
            time1235 = 0;
        }
    }
    public override void PressButtonL()
    {
        // Same rules as the H button, resetting the L cooldown.
        if (isAI == false && isPressL == false && isChayToiAction == false
            && isSkill3 == false && isSkill4 == false)
        {
            isPressL = true;
            time1236 = 0;
        }
    }
    // Handle hold button A==> set animation
    public void HoldButtonA()
    {
        // Holding A turns off the D hold, so D is ignored until UpButtonA restores it. A always
        // moves toward negative x. Unflipped it walks forward: x − 0.065 × 1. Flipped it walks
        // backward: x + 0.065 × (−1).
        isGiuNutD = false;
        if (isGiuNutA == true)
        {
            if (sr.flipX == false)
            {
                // A tap is counted only from Idle and only once per press. pressA at 1 walks 0.065
                // per call, about 3.9 units per second at 60 fps, and 2 or more runs 0.3 per call,
                // about 18 units per second. The steps are not scaled by deltaTime.
                if (isIdleAction == true && boolNhanDiChuyen == true)
                {
                    boolNhanDiChuyen = false;
                    if (isPressW == false)
                    {
                        isPressA = true;
                        isMoving = true;
                    }
                    pressA += 1;
                    pressD = 0;
                    comboPress.Add("a");
                }
                isPressA = true;
                // A directional jump is flagged only if W is held, the body is already rising
                // while moving, and it is not a jump in place.
                if (isPressW == true && isJumping == true && isMoving == true && isJumpTaiCho == false)
                {
                    isPressAW = true;
                }
                if (isPressA == true && isMoving == true && isJumping == false && isSitDown == false)
                {
                    if (pressA == 1)
                    {
                        animator.SetBool("DiToi", true);
                        transform.position = new Vector2(transform.position.x - 0.065f * swap, transform.position.y);
                    }
                    if (pressA >1)
                    {
                        animator.SetBool("ChayToi", true);
                        transform.position = new Vector2(transform.position.x - 0.3f * swap, transform.position.y);
                    }
                }
            }
            else
            {
                // Facing the other way, A is the backward key. It counts into pressD, appends "d"
                // and is blocked while isXuLy is set. Only a single backward tap walks; a second
                // one starts the dash in Update.
                if (isIdleAction == true && boolNhanDiChuyen == true && isXuLy == false)
                {
                    boolNhanDiChuyen = false;
                    if (isPressW == false)
                    {
                        isPressD = true;
                        isMoving = true;
                    }
                    pressD += 1;
                    pressA = 0;


                    comboPress.Add("d");
                }
                isPressD = true;
                if (isPressW == true && isJumping == true && isMoving == true && isJumpTaiCho == false)
                {
                    isPressDW = true;
                }
                if (isPressD == true && isMoving == true && isJumping == false && isSitDown == false && pressD == 1)
                {
                    animator.SetBool("DiLui", true);
                    transform.position = new Vector2(transform.position.x + 0.065f * swap, transform.position.y);
                }

            }
        }
    }
    /// <summary>
    /// Releases the A hold. It restores the D hold, clears isXuLy, re-opens tap counting and stops
    /// the walk animation for whichever role A had. A run count above 1 is dropped at once, while a
    /// walk count is left for the 0.15 s decay in Update.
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
            if (pressA >1)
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
    /// Mirror of HoldButtonA with the roles swapped. D always moves toward positive x, walking
    /// backward when unflipped and forward when flipped.
    /// </summary>
    public void HoldButtonD()
    {
        isGiuNutA = false;
        if (isGiuNutD == true)
        {
            if (sr.flipX == false)
            {
                if (isIdleAction == true && boolNhanDiChuyen == true && isXuLy == false)
                {
                    boolNhanDiChuyen = false;
                    if (isPressW == false)
                    {
                        isPressD = true;
                        isMoving = true;
                    }
                    pressD += 1;
                    pressA = 0;


                    comboPress.Add("d");
                }
                isPressD = true;
                if (isPressW == true && isJumping == true && isMoving == true && isJumpTaiCho == false)
                {
                    isPressDW = true;
                }
                if (isPressD == true && isMoving == true && isJumping == false && isSitDown == false && pressD == 1)
                {
                    animator.SetBool("DiLui", true);
                    transform.position = new Vector2(transform.position.x + 0.065f * swap, transform.position.y);
                }

            }
            else
            {
                if (isIdleAction == true && boolNhanDiChuyen == true)
                {
                    boolNhanDiChuyen = false;
                    if (isPressW == false)
                    {
                        isPressA = true;
                        isMoving = true;
                    }
                    pressA += 1;
                    pressD = 0;
                    comboPress.Add("a");
                }
                isPressA = true;
                if (isPressW == true && isJumping == true && isMoving == true && isJumpTaiCho == false)
                {
                    isPressAW = true;
                }
                if (isPressA == true && isMoving == true && isJumping == false && isSitDown == false)
                {
                    if (pressA == 1)
                    {
                        animator.SetBool("DiToi", true);
                        transform.position = new Vector2(transform.position.x - 0.065f * swap, transform.position.y);
                    }
                    if (pressA > 1)
                    {
                        animator.SetBool("ChayToi", true);
                        transform.position = new Vector2(transform.position.x - 0.3f * swap, transform.position.y);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mirror of UpButtonA. It restores the A hold and ends whichever walk D was driving; a run
    /// count is dropped only when D was the forward key.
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
    /// Keeps the sit animation on and movement off while S is held. isSitDown itself is not set
    /// here.
    /// </summary>
    public override void HoldButtonS()
    {
        isMoving = false;
        isPressS = true;
        animator.SetBool("Ngoi", true);
    }
    /// <summary>
    /// Leaving the sit also turns off both guard animations. If E is still held, HoldButtonE sets
    /// the standing guard again on the next frame.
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
    /// Picks the crouching or the standing guard from isSitDown on each call.
    /// </summary>
    public void HoldButtonE()
    {
        isMoving = false;
        isPressE = true;
        if (isSitDown == true)
        {
            animator.SetBool("DoDon1", true);
        }
        else
        {
            animator.SetBool("DoDon", true);
        }
    }
    /// <summary>
    /// Clears only the guard bool that matches the current sit state.
    /// </summary>
    public void UpButtonE()
    {
        isDoDon = false;
        isPressE = false;
        isMoving = true;
        if (isSitDown == true)
        {
            animator.SetBool("DoDon1", false);
        }
        else
        {
            animator.SetBool("DoDon", false);
        }
    }
    /// <summary>
    /// Clears both tap counts, then jumps only when grounded and in Idle, DiToi or DiLui;
    /// &amp;&amp; binds before ||, so each alternative includes grounded. A jump from standing
    /// still is marked as a jump in place. While W is held, Update calls this at most every 0.2 s,
    /// and the force repeats only if the body is again grounded in one of those states.
    /// </summary>
    public void HoldButtonW()
    {
        isPressW = true;
        
        pressA = 0;
        pressD = 0;
       
        if (grouded == true && isIdleAction == true || grouded == true && isDiToiAction == true || grouded == true && isDiLuiAction == true)
        {
            rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
            if (isMoving == false)
            {
                isJumpTaiCho = true;

            }

        }
    }
    /// <summary>
    /// Freezes the opponent for a cast. It saves the opponent's velocity, zeroes its velocity and
    /// gravity, stops its update and disables its AI. The skill sound plays once and is not played
    /// again until playerSoundOnceTime is re-armed by Idle or a landing.
    /// </summary>
    void BeforeEffec1()
    {
        beforeVelocity = tgPlayer.velocity;
        tgPlayer.SetRig2DVelocity(new Vector2(0, 0));
        tgPlayer.SetGravityScale(0);
        tgPlayer.SetIsStopUpdate(true);
        tgPlayer.SetEnableAIScript(false);
        if(playerSoundOnceTime == true)
        {
            playerSoundOnceTime = false;
            AudioPlay.PlaySoundSkill();
        }
    }
    /// <summary>
    /// Reverses the freeze. Gravity is set back to a fixed 5 rather than a saved value.
    /// </summary>
    void BeforeEffec2()
    {
        tgPlayer.SetIsStopUpdate(false);
        tgPlayer.SetRig2DVelocity(beforeVelocity);
        tgPlayer.SetGravityScale(5);
        tgPlayer.SetEnableAIScript(true);
    }
    /// <summary>
    /// Overwrites typeAttack with the given name. Update also rewrites typeAttack from animator
    /// states, so a later frame can replace it.
    /// </summary>
    void SetTypeSkill(string typeSkill)
    {
        typeAttack = typeSkill;
    }
    /// <summary>
    /// Sets the DeathGround animator bool; nothing in this class clears it.
    /// </summary>
    void SetTrueDeathGround()
    {
        animator.SetBool("DeathGround", true);
    }
    // Set sound jump
    void SetPlaySoundJump()
    {
        AudioPlay.PlaySoundJump(1);
    }
    //Set play sound before punch
    void SetPlaySoundBeforePunch()
    {
        AudioPlay.PlaySoundBeforePunch();
    }
    //Set create skill with animation event
    void Skill5()
    {
        // Spawns one skill5GO per call at skill5Trai, whatever the facing.
        Instantiate(skill5GO, skill5Trai.position, skill5Trai.rotation);
    }
}
