/*
 * Drives a player-controlled fighter each frame. It reads keyboard keys and on-screen pointer
 * flags, mirrors the current Animator state into flags, and turns input into walking, running, a
 * blink dash, jumps, crouch, guard, charging, basic attacks and mana-costing skills. Update works
 * in a fixed order: refresh the bars and state flags, expire stale input, then handle charge (U),
 * jump (W), movement (A/D), S and E, and finally the four attack buttons H, J, K and L. Each
 * attack button appends to a shared combo buffer, checks it for a skill sequence, otherwise picks
 * a variant from the current movement state, and runs a per-frame timer that clears its flags when
 * it expires. Skills with an intro freeze this animator and call tgPlayer to stop and later
 * restore motion through BeforeEffec1 and BeforeEffec2. The public button methods only set flags,
 * which Update consumes on later frames.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Subclass of AbstractCaptainGinyu that overrides Start, Update and several button handlers. The
/// animator, sprite renderer, rigidbody, mana, combo buffer and many flags it uses are inherited,
/// not declared in this class.
/// </summary>
public class PlayerCaptainGinyu : AbstractCaptainGinyu
{
    /// <summary>
    /// Assigned in Start, so when several instances start, the one that starts last is the one
    /// stored.
    /// </summary>
    public static PlayerCaptainGinyu instance = null;
    /// <summary>
    /// s1 is shown only while mana is at least 200; Update switches it on every frame, even while
    /// updates are stopped.
    /// </summary>
    public GameObject s1, s2, s4,s3;
    /// <summary>
    /// Scanned once in Start. The loop never breaks, so the last non-null active entry becomes
    /// enemyActive.
    /// </summary>
    public List<GameObject> listEnemy;
    GameObject enemyActive;
    //Di chuyen, animation Animator
    public TrungGianPlayer tgPlayer;
    /// <summary>
    /// Edge latch for movement: the first frame of an A or D hold from idle counts one press and
    /// clears this flag. It is set again on release and at the end of the blink dash, so holding a
    /// key never counts twice.
    /// </summary>
    public bool boolNhanDiChuyen = true;
    /// <summary>
    /// Velocity read from tgPlayer in BeforeEffec1 and written back in BeforeEffec2.
    /// </summary>
    Vector2 beforeVelocity;
    float beforeSpeed;
    GameObject createdSkill1;
    /// <summary>
    /// Rewritten every frame in Update from the Animator's layer 0 state, so these flags lag the
    /// Animator by at most one frame and should not be set from outside.
    /// </summary>
    public bool isIdleAction, isDiToiAction, isDiLuiAction, isChayLuiAction, isJumpToiAction, isJumpLuiAction;
    /// <summary>
    /// True while an attack or skill timer is running. Together with isMoving being false, it
    /// blocks new movement holds through isNhanGiuNutDiChuyen.
    /// </summary>
    public bool isStop;
    public bool isSwap;
    public float timeSwap;
    /// <summary>
    /// Set when a walk-forward state meets a held D. It blocks the D-side first-press branch in
    /// both hold methods until either A or D is released.
    /// </summary>
    public bool isXuLy;
    public bool isPressDownA;
    /// <summary>
    /// maxManaPlayer is assigned before base.Start is called, so the value is already in place when
    /// the base initialization runs.
    /// </summary>
    public override void Start()
    {
        maxManaPlayer = 200f;
        base.Start();
        instance = this;
        // The templates are copied element by element into separate lists, so later edits to
        // comboList or comboList2 leave the templates unchanged.
        comboTemplate = new List<string>() { "J", "L", "K", "H" };
        comboList = new List<string>();
        foreach (string x in comboTemplate)
        {
            comboList.Add(x);
        }
        comboTemplate2 = new List<string>() { "SH", "SJ", "SL", "SK" };
        comboList2 = new List<string>();
        foreach (string x in comboTemplate2)
        {
            comboList2.Add(x);
        }
        animator = this.GetComponent<Animator>();
        sr = this.GetComponent<SpriteRenderer>();
        // The bar fill is a 0 to 1 ratio. For example, 150 hp of 200 gives 0.75.
        backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
        backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;
        animator.SetBool("Idle", true);
        // Null slots are skipped. Any number of entries may be active, but only the last one found
        // is kept.
        foreach (GameObject enemy in listEnemy)
        {
            if (enemy != null)
            {
                if (enemy.active)
                {
                    enemyActive = enemy;
                }
            }
        }
    }

    bool onceTime1 = true;
    bool onceTime2 = true;
    bool tempSkill = true;
    bool tempSkill3 = true;
    bool tempSkill4 = true;
    bool tempAttack8 = true;
    bool tempJumpAW = true;
    bool tempJumpDW = true;

    public override void Update()
    {
        // The base update runs first, so anything it changes this frame is visible to every check
        // below.
        base.Update();
        // Placed before the isStopUpdate return, so the s1 indicator still tracks mana while the
        // rest of the update is halted.
        if (manaPlayer >= 200f)
        {
            s1.active = true;
        }
        else
        {
            s1.active = false;
        }
        // While isStopUpdate is set, nothing below runs: no input, timers, bars or attacks.
        if (isStopUpdate)
        {
            return;
        }
        // Clamps mana after charging. For example, 199.5 plus 1.2 from a charge frame gives 200.7,
        // which becomes 200 here before the bar is drawn.
        if (manaPlayer >= maxManaPlayer)
        {
            manaPlayer = maxManaPlayer;
        }
        backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
        backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;

        //Kiem tra hanh vi nhan vat---------------------------------------
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            // Re-arms the one-shot skill sound used in BeforeEffec1, so each skill started after
            // returning to Idle plays its sound again.
            playerSoundOnceTime = true;
            isIdleAction = true;
            // The Idle state resets typeAttack; the air attack states below overwrite it while
            // they play.
            typeAttack = "SH";

            // The effectDiToi object is hidden as soon as the Animator is back in Idle.
            effectDiToi.SetActive(false);
        }
        else
        {
            this.isIdleAction = false;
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
            // isChayToiAction is inherited. It also blocks the keyboard attack presses below and
            // the touch attack buttons.
            isChayToiAction = true;
        }
        else
        {
            isChayToiAction = false;
        }
        if (isChayToiAction)
        {
            // Called on every frame the run state plays, not only when it starts.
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
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack17"))
        {
            // Each of the air attack states 16 to 19 tags typeAttack with a single button letter
            // while it plays.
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
        if (isChayToiAction)
        {
            // Keeps the run counter at 2 for as long as the run state plays, so the decay below
            // cannot drop it mid-run.
            pressA = 2;
        }
        //Kiem tra huong nhan vat
        if (!sr.flipX)
        {
            // swap is +1 when the sprite is not flipped and -1 when it is. Every horizontal offset
            // and force in this class is multiplied by it.
            swap = 1;
        }
        else
        {
            swap = -1;
        }
        //Sau 0.6s huy comboPress
        if (comboPress.Count > 0)
        {
            // The clock counts from the frame the buffer first becomes non-empty, not from the
            // latest key. For example, with s at 0 s, a at 0.3 s and h at 0.55 s the buffer
            // survives, but if h comes at 0.65 s the buffer was already emptied at about 0.6 s.
            timeComboPress += Time.deltaTime;
            if (timeComboPress > 0.6f)
            {
                timeComboPress = 0f;
                comboPress = new List<string>();
            }
            if (isSkill1)
            {
                // Starting skill 1 empties the buffer, so the same s, a, h sequence cannot match
                // again on the next frame.
                timeComboPress = 0f;
                comboPress = new List<string>();
            }
        }


        //Huy gia tri pressA
        if (!isPressA && pressA > 0)
        {
            // pressA decays to 0 once A has been released for more than 0.15 s. A second A tap
            // inside that window raises pressA to 2, which starts a run.
            tempTime1 += Time.deltaTime;
            if (tempTime1 > 0.15f)
            {
                tempTime1 = 0f;
                pressA = 0;
            }
        }
        if (isDiToiAction)
        {
            // While the walk-forward state plays, pressA is pinned at 1, so the decay only begins
            // after the Animator leaves that state.
            pressA = 1;
        }
        if (isDiLuiAction)
        {
            pressD = 1;
        }
        //Huy gia tri pressD
        if (!isPressD && pressD > 0)
        {
            // Uses the same tempTime1 clock as the pressA decay, so when both counters are
            // decaying the clock advances twice per frame and both expire sooner.
            tempTime1 += Time.deltaTime;
            if (tempTime1 > 0.15f)
            {
                tempTime1 = 0f;
                pressD = 0;
            }
        }

        // Both inherited combo methods run after the input windows above have been updated and
        // before this frame's key presses are read.
        Combo1();
        Combo2();

        //Nhan nut u------------------------------------
        if (Input.GetKeyDown(KeyCode.U) && grouded && isIdleAction)
        {
            // A fresh U press starts charging only from Idle on the ground. The pointer check
            // below fires on every frame the pointer is down under the same conditions.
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
        //Giu nut u
        if (Input.GetKey(KeyCode.U))
        {
            // Mana is added only while the ExtraPower state is actually playing, at 45 per second.
            // For example, 2 s of charge gives 90 mana, and the clamp above caps it at 200 on the
            // next frame.
            animator.SetBool("ExtraPower", true);
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("ExtraPower"))
            {
                manaPlayer += Time.deltaTime * 45f;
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
                manaPlayer += Time.deltaTime * 45f;
                extraPower.SetActive(true);
                extraPowerSub.SetActive(true);
                extraPower.transform.position = positionExtraPower.position;
                extraPowerSub.transform.position = positionExtraPowerSub.position;
            }
        }

        //Tha nut u
        if (Input.GetKeyUp(KeyCode.U))
        {
            // On key release, the charge bool is cleared and both effects are hidden.
            animator.SetBool("ExtraPower", false);
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }
        if (!isPointerDownU && !Input.GetKey(KeyCode.U))
        {
            // Runs on every frame in which neither the U key nor the U pointer is held, so
            // charging stops whichever input was released.
            animator.SetBool("ExtraPower", false);
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged1") || animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged2"))
        {
            // Entering either damage state cancels charging, even while U is still held.
            animator.SetBool("ExtraPower", false);
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }


        //Nhan nut p------------------------------------------
        if (Input.GetKeyDown(KeyCode.P))
        {
            // P only toggles the Skill5 Animator bool. No mana is checked or spent here, and the
            // skill 5 pipeline further down is not started.
            animator.SetBool("Skill5", true);
        }
        if (Input.GetKeyUp(KeyCode.P))
        {
            animator.SetBool("Skill5", false);
        }
        //Nhan nut e(Phone)------------------------------------------
        if (Input.GetKeyDown(KeyCode.E) && isSkill1)
        {
            // E starts the Skill1 animation only while isSkill1 is already set. Releasing E clears
            // the bool regardless.
            animator.SetBool("Skill1", true);
        }
        if (Input.GetKeyUp(KeyCode.E))
        {
            animator.SetBool("Skill1", false);
        }

        //Nhay------------
        time1237 += Time.deltaTime;
        // time1237 is a jump cooldown: W is acted on at most once every 0.2 s. A/D key-down and
        // key-up also reset it, which delays a jump by 0.2 s after those events.
        if (time1237 > 0.2f)
        {
            if (Input.GetKey(KeyCode.W) && !isAI)
            {
                HoldButtonW();
                time1237 = 0f;
            }
            if (isPointerDownW && !isAI)
            {
                HoldButtonW();
                time1237 = 0f;
            }
        }
        
        
        if (isJumpTaiCho)
        {
            // A standing jump drops the movement holds and the diagonal-jump flags, so nothing
            // adds sideways motion to it.
            isGiuNutA = false;
            isGiuNutD = false;

            isPressAW = false;
            isPressDW = false;
        }
        if (speedUp > 0.04f)
        {
            // speedUp here is still the previous frame's value, computed further down. 0.04
            // corresponds to an upward velocity above 0.72 (0.04 × 18).
            isJumping = true;
        }
        if (isJumping)
        {
            // The walk and run counters are zeroed while airborne, so landing never resumes a run.
            pressA = 0;
            pressD = 0;
        }
        if (isJumping && grouded && speedUp < -0.02f)
        {
            // Landing is detected when the character is grounded and speedUp is below -0.02
            // (velocity.y below -0.36). All jump and movement flags are reset, both holds are
            // re-armed and the jump sound plays.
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


        //Kiem tra pressA(Chay)
        if (pressA == 1 && isPressD)
        {
            // Walking forward while D is pressed cancels the walk and sets isXuLy, which stops D
            // from counting a fresh back step until a key is released.
            pressA = 0;
            pressD = 1;
            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
            animator.SetBool("Idle", false);
            isXuLy = true;
        }
        if (isChayLuiAction)
        {
            // The back-run state forces pressD to 2, which turns on the blink dash below.
            pressD = 2;
            pressA = 0;
        }
        if (isDiToiAction && !isPressA)
        {
            // If the walk-forward state is still playing after A is released, its bools are
            // cleared so the Animator returns from the walk.
            pressA = 1;
            pressD = 0;
            animator.SetBool("DiToi", false);
            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
            animator.SetBool("Idle", false);
        }

        if (isPressA && isPressD)   //Chay toi - chay lui
        {
            // Holding A and D together zeroes both counters and stops walking in either direction.
            pressA = 0;
            pressD = 0;

            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
        }
        if (isPressA && isPressD && isChayToiAction)    //Hai nut A, D khi chay
        {
            pressA = 0;
            pressD = 0;

            // Both keys held during the run state stop the run.
            animator.SetBool("ChayToi", false);
        }
        if (isIdleAction && isPressA)
        {
            // isPressA is cleared on every idle frame. HoldButtonA sets it again each frame the
            // key is held, so it stays true only during an actual hold.
            isPressA = false;
        }
        // speedUp is vertical velocity divided by 18; for example, 9 units per second upward gives
        // 0.5. It drives the jump blend floats and the jump checks above on the next frame.
        speedUp = rig2D.velocity.y / 18f;
        animator.SetBool("Grounded", grouded);
        if (isJumpTaiCho)
        {
            animator.SetFloat("JumpTaiCho", speedUp);
        }
        if (grouded)
        {
            // On the ground, all three jump floats are pinned at -2.0, overriding the JumpTaiCho
            // value set just above on that frame.
            animator.SetFloat("JumpTaiCho", -2.0f);
            animator.SetFloat("JumpToi", -2.0f);
            animator.SetFloat("JumpLui", -2.0f);
        }
        //---------------------------------------------------------

        //Nhan nut a------------------------------------------
        if (isStop && !isMoving)
        {
            // During an attack (isStop true, isMoving false), holds of A and D are ignored. They
            // are allowed again once the attack clears isStop.
            isNhanGiuNutDiChuyen = false;
        }
        if (!isStop && !isMoving)
        {
            isNhanGiuNutDiChuyen = true;
        }
        if (Input.GetKeyDown(KeyCode.A) && !isAI && isNhanGiuNutDiChuyen && pressD == 0)
        {
            // A key-down arms the A hold only when no back-step count is pending (pressD is 0).
            isGiuNutA = true;
            time1237 = 0f;
        }
        if (Input.GetKey(KeyCode.A) && !isAI && isNhanGiuNutDiChuyen)
        {
            // HoldButtonA runs on every frame of the hold; the edge logic inside it decides
            // whether this frame counts as a new press.
            HoldButtonA();
        }
        if (isPointerDownA && !isAI && isNhanGiuNutDiChuyen)
        {
            HoldButtonA();
        }

        if (Input.GetKeyUp(KeyCode.A) && !isAI)
        {
            // Releasing A also resets the jump cooldown, so W is ignored for the next 0.2 s.
            UpButtonA();
            time1237 = 0f;
        }

        //Nut a + nut w (Nhay toi)------------------------------------------
        if (!isAI)
        {
            // The diagonal forward jump cancels the opposite diagonal and both holds. The sideways
            // force is applied only once per jump, and tempJumpAW is re-armed once isPressAW turns
            // false.
            if (this.isPressAW)
            {
                this.isPressDW = false;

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
                    // Left times swap: with swap +1 this pushes toward -x, the same direction
                    // HoldButtonA walks when the sprite is not flipped.
                    rig2D.AddForce(Vector2.left * Constant.instance.jumpToiLui * swap);
                    tempJumpAW = false;
                }
            }
            else
            {
                tempJumpAW = true;
            }
        }
        //Nut d + nut w (Nhay lui)------------------------------------------
        if (Input.GetKeyDown(KeyCode.D) && !isAI && isNhanGiuNutDiChuyen && pressA == 0)
        {
            // Mirror of the A key-down gate: D is armed only when pressA is 0.
            isGiuNutD = true;
            time1237 = 0f;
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
            time1237 = 0f;
        }
        if (pressD > 1)
        {
            // pressD above 1 means a second back tap within the 0.15 s decay window, and this
            // starts the blink dash.
            isFlash = true;
        }
        //flash
        if (isFlash)
        {
            // The blink dash is timed by tempTime. Up to 0.05 s it plays ChayLui. From 0.05 to 0.1
            // s it spawns a teleportion object and hides the sprite each frame. From 0.1 to 0.25 s
            // it moves the character. From 0.25 to 0.28 s it spawns another teleportion object.
            // After 0.45 s it spawns a jump effect and restores everything.
            tempTime += Time.deltaTime;
            if (tempTime <= 0.05f)
            {
                animator.SetBool("ChayLui", true);
            }
            if (tempTime > 0.05f && tempTime <= 0.1f)
            {
                // Runs on every frame inside the 0.05 to 0.1 s window, so the number of
                // teleportion objects spawned depends on the frame rate.
                GameObject temp = (GameObject)Instantiate(teleportion, transform.position, transform.rotation);
                sr.enabled = false;
            }
            if (tempTime > 0.1f && tempTime <= 0.25f)
            {
                tempTime1 = 0f;

                Vector2 temp = transform.position;
                // Moves the character 0.85 × swap on x per frame, the opposite sign of forward
                // walking. At 60 fps, about 9 frames fall in the 0.15 s window, which is roughly
                // 7.65 units; the distance grows with the frame rate.
                temp.x += 0.85f * swap;
                transform.position = temp;
            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                GameObject temp1 = (GameObject)Instantiate(teleportion, transform.position, transform.rotation);
            }
            if (tempTime > 0.45f)
            {
                GameObject temp2 = (GameObject)Instantiate(effectJump, positionEffectJump.position, positionEffectJump.rotation);
                tempTime = 0f;
                animator.SetBool("ChayLui", false);
                pressD = 0;
                // Ending the dash re-arms the movement latch and the sprite, and pressD returns to
                // 0 so the dash does not restart.
                boolNhanDiChuyen = true;
                sr.enabled = true;
                isFlash = false;
            }
        }
        //nut w + d(lui)
        if (!isAI)
        {
            // Mirror of the forward diagonal jump: it cancels the forward diagonal, and its right
            // × swap force is applied once per jump, latched by tempJumpDW.
            if (this.isPressDW)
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

        //Nhan nut s (Ngoi xuong)------------------------------------------
        if (Input.GetKeyDown(KeyCode.S) && !isAI)
        {
            // Key-down calls the inherited PressButtonS; both hold paths then set the crouch bool
            // every frame.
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
        //Nhan nut e (Do don)--------------------------------------------------
        if (Input.GetKeyDown(KeyCode.E) && !isAI)
        {
            // Guard chooses DoDon1 when isSitDown is set and DoDon otherwise.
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
        //Do don
        if (isDoDon)
        {
            // While guarding, movement is cancelled every frame and both walk and run counters
            // stay at 0.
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

        //Tan cong-skill1-------------------------------------------------------
        time123 += Time.deltaTime;
        // time123 limits H presses to one per 0.1 s. isPressH also stays true until the chosen
        // attack ends, so H cannot enter the buffer twice during one attack.
        if (time123 > 0.1f && Input.GetKeyDown(KeyCode.H) && !isAI && !isPressH && !isChayToiAction)
        {
            isPressH = true;
            comboPress.Add("h");
            time123 = 0f;
        }
        //Nhan nut H
        if (isPressH && !isAI)
        {
            // Combo checks compare from index 0, so any extra key pressed before the sequence
            // prevents a match. For example, d, s, a, h fails check 1 because slot 0 is d.
            if (comboPress.Count >= 3)
            {
                //Check 1
                if (comboPress[0] == "s" && comboPress[1] == "a" && comboPress[2] == "h" && manaPlayer >= 15f)
                {
                    typeAttack = "Skill1";
                    isSkill1 = true;
                }
            }
            if (comboPress.Count >= 4)
            {
                //Check 2
                if (comboPress[0] == "a" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "h" && manaPlayer >= 20f)
                {
                    typeAttack = "Skill2";
                    isSkill2 = true;
                }
            }
            // With no skill matched, the variant is chosen from the current movement state.
            // Several variant flags can be set on the same frame, and each then runs its own block
            // below.
            if (!isSkill1 && !isSkill2)
            {
                //Nut a + h
                if (isPressA && isDiToiAction)
                {
                    isPressAH = true;
                }
                //Nut d + h
                if (isPressD && isDiLuiAction)
                {
                    isPressDH = true;
                }
                //Nut s + h
                if (isPressS && isSitDown)
                {
                    isPressSH = true;
                }
                //Nut w + h
                if (isPressW && isJumping)
                {
                    isPressWH = true;
                }
                //Nut a+ w + h
                if (isPressAW && isJumping && isJumpToiAction)
                {
                    isPressAWH = true;
                }
                //Nut d + w + h
                if (isPressDW && isJumping)
                {
                    isPressDWH = true;
                }
                //Nut 0 + h(Chi nut h)
                if (!isPressA && !isPressD && !isPressAH && !isPressDH && !isPressSH
                    && !isPressWH && !isPressAWH && !isPressDWH && isIdleAction)
                {
                    // The plain H attack is chosen only from Idle and only when no directional
                    // variant was set.
                    isPress0H = true;
                }
            }
        }
        //Kiem tra skill1-------------------
        if (isSkill1 && !isAI)
        {
            //Tat press H,tat animation danh thuong H
            isPressH = false;
            // Skill intro: on the first frame the character is frozen (animator speed 0, tgPlayer
            // calls, black screen, BeforeEffec1). The second effect is removed after 1.15 s and
            // the first after 1.4 s. Past 1.4 s motion is restored, and 0.3 s later the skill ends
            // and spends 20 mana. The timer uses Time.deltaTime, so it keeps running while
            // animator.speed is 0.
            animator.SetBool("Skill1", true);
            if (onceTime1)
            {
                onceTime1 = false;
                tempBeforeEffect1 = (GameObject)Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }
            // timeBeforeEffect was just increased, so it is above 0 on the first frame whenever
            // deltaTime is positive; only the onceTime2 latch limits this block.
            if (timeBeforeEffect > 0.0f && onceTime2)
            {
                animator.speed = 0.0f;
                tgPlayer.SetAnimatorSpeedEnemy(0.0f);
                onceTime2 = false;
                tempBeforeEffect2 = (GameObject)Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                BeforeEffec1();
            }
            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);
            }
            if (timeBeforeEffect > 1.4f)
            {
                // BeforeEffec2 is called on every frame once the timer is past 1.4 s, not just
                // once.
                BeforeEffec2();
            }
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                // The latches are re-armed inside this branch, so each later frame of the skill
                // re-enters the latch blocks above. The 1.15 s and 1.4 s checks then destroy the
                // new effects and restore speed within the same frame.
                onceTime1 = true;
                onceTime2 = true;

                timeSkill1 += Time.deltaTime;
                if (timeSkill1 > 0.3f)
                {
                    animator.speed = 1.0f;
                    tgPlayer.SetAnimatorSpeedEnemy(1.0f);
                    
                    timeBeforeEffect = 0;
                    timeSkill1 = 0f;
                    animator.SetBool("Skill1", false);
                    // Mana is spent only when the skill ends, not when it starts.
                    manaPlayer -= 20f;
                    isSkill1 = false;
                    isStop = false;
                }
                else
                {
                    tgPlayer.SetAnimatorSpeedEnemy(1.0f);
                    animator.speed = 1.0f;
                    isMoving = false;
                    isStop = true;
                }
            }
        }

        //Kiem tra skill2-------------------
        if (isSkill2 && !isAI)
        {
            // Skill 2 has no intro. It adds 1600 upward force once, only if grounded, and ends
            // after 0.3 s, spending 20 mana.
            isPressH = false;
            animator.SetBool("Skill2", true);
            if (grouded && tempSkill)
            {
                rig2D.AddForce(Vector2.up * 1600f);
                tempSkill = false;
            }
            timeSkill2 += Time.deltaTime;
            //Time transition Skill2
            if (timeSkill2 > 0.3f)
            {
                timeSkill2 = 0f;
                animator.SetBool("Skill2", false);
                isSkill2 = false;
                manaPlayer -= 20f;
                tempSkill = true;
                isStop = false;
            }
            else
            {
                isMoving = false;
                isStop = true;
            }
        }
        //Tan cong-skill1-------------------------------------------------------

        //Kiem tra hold nut H-------------------
        //Nut H
        if (isPress0H && !isAI)
        {
            // The plain H attack plays Attack4 for 0.3 s of accumulated frame time, holding isStop
            // so movement is blocked. For example, at 60 fps that is about 18 frames.
            animator.SetBool("Attack4", true);
            timeAttack4 += Time.deltaTime;
            //Time transition Attack4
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
        //Nut a + H
        if (isPressAH && !isAI)
        {
            // Forward+H uses the same Attack4 bool but its own timer, and clears isPressA on each
            // frame of the attack.
            animator.SetBool("Attack4", true);
            timeAttack1 += Time.deltaTime;
            //Time transition Attack1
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
        //Nut d + H
        if (isPressDH && !isAI)
        {
            animator.SetBool("Attack4", true);
            timeAttack4D += Time.deltaTime;
            //Time transition Attack4D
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
        //Nut s + H
        if (isPressSH && !isAI)
        {
            // Crouch attacks last only 0.05 s and do not set isStop, so movement is not locked by
            // them.
            animator.SetBool("Attack12", true);
            timeAttack12 += Time.deltaTime;
            //Time transition Attack12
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

        //Nut w + H
        if (isPressWH && !isAI)
        {
            // The three air H variants share timeAttack17. If more than one is set on the same
            // frame, the timer advances once per flag and the attacks end sooner.
            animator.SetBool("Attack17", true);
            timeAttack17 += Time.deltaTime;
            //Time transition Attack17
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
        //Nut a + w + H
        if (isPressAWH && !isAI)
        {
            animator.SetBool("Attack17", true);
            timeAttack17 += Time.deltaTime;
            //Time transition Attack17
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

        //Nut d + w + H
        if (isPressDWH && !isAI)
        {
            animator.SetBool("Attack17", true);
            timeAttack17 += Time.deltaTime;
            //Time transition Attack17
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


        //Tan cong-skill3-------------------------------------------------------
        time1234 += Time.deltaTime;
        // J uses its own 0.1 s cooldown clock and the same buffer as H, so mixed sequences such as
        // s, d, j can match.
        if (time1234 > 0.1f && Input.GetKeyDown(KeyCode.J) && !isAI && !isPressJ && !isChayToiAction)
        {
            isPressJ = true;
            comboPress.Add("j");
            time1234 = 0f;
        }
        //Nhan nut J
        if (isPressJ && !isAI)
        {
            // Check 3 needs the buffer to start with s, d, j and mana of at least 15.
            if (comboPress.Count >= 3)
            {
                //Check 3
                if (comboPress[0] == "s" && comboPress[1] == "d" && comboPress[2] == "j" && manaPlayer >= 15f)
                {
                    isSkill3 = true;
                    typeAttack = "Skill3";
                }
            }
            if (!isSkill3)
            {
                //Nut a + j
                if (isPressA && isDiToiAction)
                {
                    isPressAJ = true;
                }
                //Nut d + j
                if (isPressD && isDiLuiAction)
                {
                    isPressDJ = true;
                }
                //Nut s + j
                if (isPressS && isSitDown)
                {
                    isPressSJ = true;
                }
                //Nut w + j
                if (isPressW && isJumping)
                {
                    isPressWJ = true;
                }
                //Nut a+ w + j
                if (isPressAW && isJumping && isJumpToiAction)
                {
                    isPressAWJ = true;
                }
                //Nut d + w + j
                if (isPressDW && isJumping && isJumpLuiAction)
                {
                    isPressDWJ = true;
                }
                //Nut 0 + j(Chi nut j)
                if (!isPressAJ && !isPressDJ && !isPressSJ
                    && !isPressWJ && !isPressAWJ && !isPressDWJ && isIdleAction)
                {
                    // Unlike the H version, this does not test isPressA or isPressD directly; Idle
                    // plus no other J variant is enough.
                    isPress0J = true;
                }
            }
        }
        //Kiem tra skill3-------------------
        if (isSkill3 && !isAI)
        {
            // Same intro timeline as skill 1. Past 1.4 s it adds an upward force of 1400 and a
            // sideways force of 800 × swap once, if grounded. It ends 0.2 s later and spends 20
            // mana.
            isPressJ = false;
            animator.SetBool("Skill3", true);
            if (onceTime1)
            {
                onceTime1 = false;
                tempBeforeEffect1 = (GameObject)Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }
            if (timeBeforeEffect > 0.0f && onceTime2)
            {
                animator.speed = 0.0f;
                tgPlayer.SetAnimatorSpeedEnemy(0.0f);
                onceTime2 = false;
                tempBeforeEffect2 = (GameObject)Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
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
                // tempSkill3 latches the launch so it happens once per use, and it is re-armed
                // when the skill ends.
                if (grouded && tempSkill3)
                {
                    rig2D.AddForce(Vector2.up * 1400f);
                    rig2D.AddForce(Vector2.left * 800f * swap);
                    tempSkill3 = false;
                }
                timeSkill3 += Time.deltaTime;
                //Time transition Skill3
                if (timeSkill3 > 0.2f)
                {
                    animator.speed = 1.0f;
                    tgPlayer.SetAnimatorSpeedEnemy(1.0f);
                    timeBeforeEffect = 0;
                    timeSkill3 = 0f;
                    animator.SetBool("Skill3", false);
                    isSkill3 = false;
                    manaPlayer -= 20f;
                    tempSkill3 = true;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1.0f;
                    tgPlayer.SetAnimatorSpeedEnemy(1.0f);
                    isMoving = false;
                    isStop = true;
                }
            }
        }

        //Kiem tra skill3 + button J-------------------
        //Nut J
        if (isPress0J && !isAI)
        {
            // Plain J plays Attack2 for 0.2 s and holds isStop while it runs.
            animator.SetBool("Attack2", true);
            timeAttack2 += Time.deltaTime;
            //Time transition Attack2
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
        //Nut a + J
        if (isPressAJ && !isAI)
        {
            // Forward+J reuses the Attack2 bool with its own timer (timeAttack9), and clears
            // isPressA on each frame.
            animator.SetBool("Attack2", true);
            timeAttack9 += Time.deltaTime;
            //Time transition Attack9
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

        //Nut d + J
        if (isPressDJ && !isAI)
        {
            // Back+J reuses Attack2 with timer timeAttack2D, clearing isPressD on each frame.
            animator.SetBool("Attack2", true);
            timeAttack2D += Time.deltaTime;
            //Time transition Attack2D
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

        //Nut s + J
        if (isPressSJ && !isAI)
        {
            // Crouch+J lasts 0.3 s without setting isStop.
            animator.SetBool("Attack14", true);
            timeAttack14 += Time.deltaTime;
            //Time transition Attack14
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

        //Nut w + J
        if (isPressWJ && !isAI)
        {
            // Jump+J uses its own timer, but the diagonal J variants below share timeAttack19 with
            // the air K variants.
            animator.SetBool("Attack18", true);
            timeAttack18 += Time.deltaTime;
            //Time transition Attack18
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
        //Nut a + w + J
        if (isPressAWJ && !isAI)
        {
            // Shares timeAttack19 with the back-jump J and all air K variants, so any of them
            // running on the same frame shortens the others.
            animator.SetBool("Attack18", true);
            timeAttack19 += Time.deltaTime;
            //Time transition Attack18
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

        //Nut d + w + J
        if (isPressDWJ && !isAI)
        {
            animator.SetBool("Attack18", true);
            timeAttack19 += Time.deltaTime;
            //Time transition Attack18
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


        //Tan cong-skill4-------------------------------------------------------
        time1235 += Time.deltaTime;
        // K has a longer 0.2 s cooldown than H and J.
        if (time1235 > 0.2f && Input.GetKeyDown(KeyCode.K) && !isAI && !isPressK && !isChayToiAction)
        {
            isPressK = true;
            comboPress.Add("k");
            time1235 = 0f;
        }
        //Nhan nut K
        if (isPressK && !isAI)
        {
            // Check 4 is five keys long (a, d, s, a, k) and needs at least 35 mana, the amount
            // spent when skill 4 ends.
            if (comboPress.Count >= 5)
            {
                //Check 4
                if (comboPress[0] == "a" && comboPress[1] == "d" && comboPress[2] == "s" && comboPress[3] == "a" && comboPress[4] == "k" && manaPlayer >= 35f)
                {
                    isSkill4 = true;
                    typeAttack = "Skill4";
                }
            }
             // If skill 4 did not match, the variant chooser runs just as it does for H and J.
             if (!isSkill4)
            {
                //Nut a + k
                if (isPressA && isDiToiAction)
                {
                    isPressAK = true;
                }
                //Nut d + k
                if (isPressD && isDiLuiAction)
                {
                    isPressDK = true;
                }
                //Nut s + k
                if (isPressS && isSitDown)
                {
                    isPressSK = true;
                }
                //Nut w + k
                if (isPressW && isJumping)
                {
                    isPressWK = true;
                }
                //Nut a+ w + k
                if (isPressAW && isJumping && isJumpToiAction)
                {
                    isPressAWK = true;
                }
                //Nut d + w + k
                if (isPressDW && isJumping && isJumpLuiAction)
                {
                    isPressDWK = true;
                }
                //Nut 0 + k(Chi nut k)
                if (!isPressA && !isPressD && !isPressAWK && !isPressDWK && isIdleAction)
                {
                    // The plain K attack tests only the A, D, AWK and DWK flags plus Idle before
                    // it is chosen.
                    isPress0K = true;
                }
            }
        }
        //Kiem tra skill4------------------------
        if (isSkill4 && !isAI)
        {
            // Same intro timeline as skills 1 and 3, but it spawns the beforeEffectDoGO and
            // beforeEffectDo1GO effects. Past 1.4 s it applies 1800 up and 500 × swap sideways
            // once if grounded, then ends 0.2 s later, spending 35 mana.
            isPressK = false;
            animator.SetBool("Skill4", true);
            if (onceTime1)
            {
                onceTime1 = false;
                tempBeforeEffect1 = (GameObject)Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }
            if (timeBeforeEffect > 0.0f && onceTime2)
            {
                animator.speed = 0.0f;
                tgPlayer.SetAnimatorSpeedEnemy(0.0f);
                onceTime2 = false;
                tempBeforeEffect2 = (GameObject)Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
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
                if (grouded && tempSkill4)
                {
                    rig2D.AddForce(Vector2.up * 1800f);
                    rig2D.AddForce(Vector2.left * 500f * swap);
                    tempSkill4 = false;
                }
                timeSkill4 += Time.deltaTime;
                //Time transition Skill4
                if (timeSkill4 > 0.2f)
                {
                    animator.speed = 1.0f;
                    tgPlayer.SetAnimatorSpeedEnemy(1.0f);
                    
                    timeBeforeEffect = 0;
                    timeSkill4 = 0f;
                    animator.SetBool("Skill4", false);
                    isSkill4 = false;
                    manaPlayer -= 35f;
                    tempSkill4 = true;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1.0f;
                    tgPlayer.SetAnimatorSpeedEnemy(1.0f);
                    isStop = true;
                    isMoving = false;
                }
            }
        }

        //Kiem tra skill4 + button K-------------------
        //Nut K
        if (isPress0K && !isAI)
        {
            // Plain K plays Attack6 for 0.3 s while holding isStop.
            animator.SetBool("Attack6", true);
            timeAttack6 += Time.deltaTime;
            //Time transition Attack6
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
        //Nut a + K
        if (isPressAK && !isAI)
        {
            // Forward+K reuses the Attack6 bool with timer timeAttack7.
            animator.SetBool("Attack6", true);
            timeAttack7 += Time.deltaTime;
            //Time transition Attack7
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
        //Nut d + K
        if (isPressDK && !isAI)
        {
            animator.SetBool("Attack6", true);
            // isAddForce applies the 650 × swap push once per back+K attack; it is re-armed when
            // the attack's timer expires.
            if (isAddForce)
            {
                rig2D.AddForce(Vector2.left * 650f * swap);
                isAddForce = false;
            }
            timeAttack3 += Time.deltaTime;
            //Time transition Attack3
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

        //Nut s + K
        if (isPressSK && !isAI)
        {
            // Crouch+K runs for 0.3 s using its own timer.
            animator.SetBool("Attack15", true);
            timeAttack15 += Time.deltaTime;
            //Time transition Attack15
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

        //Nut w + K
        if (isPressWK && !isAI)
        {
            // All three air K variants share timeAttack19, which is also used by two air J
            // variants.
            animator.SetBool("Attack19", true);
            timeAttack19 += Time.deltaTime;
            //Time transition Attack19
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

        //Nut a + w + K
        if (isPressAWK && !isAI)
        {
            animator.SetBool("Attack19", true);
            timeAttack19 += Time.deltaTime;
            //Time transition Attack19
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

        //Nut d + w + K
        if (isPressDWK && !isAI)
        {
            animator.SetBool("Attack19", true);
            timeAttack19 += Time.deltaTime;
            //Time transition Attack19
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


        //Tan cong-skill5-------------------------------------------------------
        time1236 += Time.deltaTime;
        // L also uses a 0.2 s cooldown between presses.
        if (time1236 > 0.2f && Input.GetKeyDown(KeyCode.L) && !isAI && !isPressL && !isChayToiAction)
        {
            isPressL = true;
            comboPress.Add("l");
            time1236 = 0f;
        }
        //Nhan nut L
        if (isPressL && !isAI)
        {

            // Check 5 needs d, s, a, l and at least 200 mana. Because mana is clamped to
            // maxManaPlayer (200), this means a completely full bar.
            if (comboPress.Count >= 4)
            {
                //Check 5
                if (comboPress[0] == "d" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "l" && manaPlayer >= 200f)
                {
                    isSkill5 = true;
                    typeAttack = "Skill5";
                }
            }
            if (!isSkill5)
            {
                //Nut a + l
                if (isPressA && isDiToiAction)
                {
                    isPressAL = true;
                }
                //Nut d + l
                if (isPressD && isDiLuiAction)
                {
                    isPressDL = true;
                }
                //Nut s + l
                if (isPressS && isSitDown)
                {
                    isPressSL = true;
                }
                //Nut w + l
                if (isPressW && isJumping)
                {
                    isPressWL = true;
                }
                //Nut a + w + l
                if (isPressAW)
                {
                    // The diagonal L variants test only the diagonal-jump flags and do not also
                    // require isJumping, unlike the H, J and K versions.
                    isPressAWL = true;
                }
                //Nut d+ w + l
                if (isPressDW)
                {
                    isPressDWL = true;
                }
                //Nut 0 + l(Chi nut l)
                if (!isPressA && !isPressD && !isPressAWL && !isPressDWL && isIdleAction)
                {
                    isPress0L = true;
                }
            }
        }
        //Kiem tra skill5-------------------
        if (isSkill5 && !isAI)
        {
            // Same intro timeline, using the Do effects. It reuses the timeSkill1 timer for its
            // 0.3 s tail and spends 200 mana, which takes a full bar to 0.
            isPressL = false;
            animator.SetBool("Skill5", true);
            if (onceTime1)
            {
                onceTime1 = false;
                tempBeforeEffect1 = (GameObject)Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }
            if (timeBeforeEffect > 0.0f && onceTime2)
            {
                animator.speed = 0.0f;
                tgPlayer.SetAnimatorSpeedEnemy(0.0f);
                onceTime2 = false;
                tempBeforeEffect2 = (GameObject)Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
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
                    animator.speed = 1.0f;
                    tgPlayer.SetAnimatorSpeedEnemy(1.0f);
                    
                    timeBeforeEffect = 0;
                    timeSkill1 = 0f;
                    animator.SetBool("Skill5", false);
                    isSkill5 = false;
                    manaPlayer -= 200;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1.0f;
                    tgPlayer.SetAnimatorSpeedEnemy(1.0f);
                    isMoving = false;
                    isStop = true;
                }
            }
        }

        //Kiem tra skill5+ button L-------------------
        //Nut L
        if (isPress0L && !isAI)
        {
            // Plain L plays Attack10 for 0.3 s while holding isStop.
            animator.SetBool("Attack10", true);
            timeAttack10 += Time.deltaTime;
            //Time transition Attack10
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
        //Nut a + L
        if (isPressAL && !isAI)
        {
            // Forward+L reuses Attack10 with timer timeAttack5, clearing isPressA on each frame.
            animator.SetBool("Attack10", true);
            timeAttack5 += Time.deltaTime;
            //Time transition Attack5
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

        //Nut d + L
        if (isPressDL && !isAI)
        {
            // Back+L reuses Attack10 with timer timeAttack8, clearing isPressD on each frame.
            animator.SetBool("Attack10", true);
            timeAttack8 += Time.deltaTime;
            //Time transition Attack8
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

        //Nut s + L
        if (isPressSL && !isAI)
        {
            // Crouch+L lasts 0.05 s without setting isStop.
            animator.SetBool("Attack13", true);
            timeAttack13 += Time.deltaTime;
            //Time transition Attack13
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

        //Nut w + L
        if (isPressWL && !isAI)
        {
            // The three air L variants share timeAttack16.
            animator.SetBool("Attack16", true);
            timeAttack16 += Time.deltaTime;
            //Time transition Attack16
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
        //Nut a + w + L
        if (isPressAWL && !isAI)
        {
            animator.SetBool("Attack16", true);
            timeAttack16 += Time.deltaTime;
            //Time transition Attack16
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

        //Nut d + w + L
        if (isPressDWL && !isAI)
        {
            animator.SetBool("Attack16", true);
            timeAttack16 += Time.deltaTime;
            //Time transition Attack16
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



        //Tan cong-------------------------------------------------------
        if (!isPressH && !isPressJ && !isPressK && !isPressL)
        {
            // isMoving is settled last. It is first true when no attack button flag is set, then
            // false again when neither A nor D is pressed either. So it ends true only if A or D
            // is held with no attack pending; for example, A held and H pending leaves whatever
            // value earlier code set.
            isMoving = true;
        }

        // Runs after the check above, so with no buttons at all the result is false.
        if (!isPressA && !isPressD && !isPressH && !isPressJ && !isPressK && !isPressL)
        {
            isMoving = false;
        }
    }

    //Button Skill
    public void PressButtonSkill1()
    {
        // Touch path for skill 1. It sets the skill flag directly, bypassing the combo buffer, and
        // requires Idle and at least 20 mana. Setting isPressH also stops the keyboard H press
        // until the skill clears it.
        if (!isSkill1 && isIdleAction && !isPressH && manaPlayer >= 20f)
        {
            isPressH = true;
            isSkill1 = true;
        }
    }
    public void PressButtonSkill3()
    {
        // Touch path for skill 3; same gating, using isPressJ.
        if (!isSkill3 && isIdleAction && !isPressJ && manaPlayer >= 20f)
        {
            isPressJ = true;
            isSkill3 = true;
        }
    }
    public void PressButtonSkill4()
    {
        // Touch path for skill 4; it requires 35 mana, the amount spent when the skill ends.
        if (!isSkill4 && isIdleAction && !isPressK && manaPlayer >= 35f)
        {
            isPressK = true;
            isSkill4 = true;
        }
    }
    public void PressButtonSkill5()
    {
        // Skill 5 from touch forces the Animator into Idle first and does not set isPressL, unlike
        // the other three buttons.
        if (!isSkill5 && isIdleAction && !isPressL && manaPlayer >= 200f)
        {
            animator.Play("Idle", 0);
            isSkill5 = true;
        }
    }
    //---------------------------------------------------------
    //Default button attack
    public override void PressButtonH()
    {
        // Touch attack: it only sets isPressH, and the variant chooser in the next Update picks
        // the attack. Nothing is added to comboPress, so touch presses never form a skill
        // sequence. Resetting time123 blocks the keyboard H for 0.1 s.
        if (!isAI && !isPressH && !isChayToiAction && !isSkill3 && !isSkill4)
        {
            isPressH = true;
            time123 = 0;
        }
    }
    public override void PressButtonJ()
    {
        // Same as PressButtonH for J. It is refused while skill 3 or skill 4 is active.
        if (!isAI && !isPressJ && !isChayToiAction && !isSkill3 && !isSkill4)
        {
            isPressJ = true;
            time1234 = 0;
        }
    }
    public override void PressButtonK()
    {
        // Same pattern for K, resetting the K cooldown clock.
        if (!isAI && !isPressK && !isChayToiAction && !isSkill3 && !isSkill4)
        {
            isPressK = true;
            time1235 = 0;
        }
    }
    public override void PressButtonL()
    {
        // Same pattern for L, resetting the L cooldown clock.
        if (!isAI && !isPressL && !isChayToiAction && !isSkill3 && !isSkill4)
        {
            isPressL = true;
            time1236 = 0;
        }
    }
    //---------------------------------------------------------
    public void HoldButtonA()
    {
        // A always cancels the D hold. When the sprite is not flipped, A is forward and moves by
        // -x × swap. When flipped, A takes the back-step path, the same code HoldButtonD uses when
        // not flipped.
        isGiuNutD = false;
        if (isGiuNutA)
        {
            if (!sr.flipX)
            {
                if (isIdleAction && boolNhanDiChuyen)
                {
                    // Counts a press only on the first frame from Idle; boolNhanDiChuyen stays
                    // false until release. For example, tap A then tap again within 0.15 s: pressA
                    // goes 1 then 2, and the next branch switches from walking to running.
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
                isPressA = true;
                if (isPressW && isJumping && isMoving && !isJumpTaiCho)
                {
                    isPressAW = true;
                }
                if (isPressA && isMoving && !isJumping && !isSitDown)
                {
                    if (pressA == 1)
                    {
                        // Walking moves 0.065 units per frame and running 0.3 per frame, set
                        // directly on transform.position, so speed scales with frame rate (about
                        // 3.9 and 18 units per second at 60 fps).
                        animator.SetBool("DiToi", true);
                        Vector2 position = transform.position;
                        position.x -= 0.065f * swap;
                        transform.position = position;
                    }
                    if (pressA > 1)
                    {
                        animator.SetBool("ChayToi", true);
                        Vector2 velocity = transform.position;
                        velocity.x -= 0.3f * swap;
                        transform.position = velocity;
                    }
                }
            }
            else
            {
                // The flipped branch is blocked by isXuLy, the same as the D-side press in
                // HoldButtonD.
                if (isIdleAction && boolNhanDiChuyen && !isXuLy)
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
                isPressD = true;
                if (isPressW && isJumping && isMoving && !isJumpTaiCho)
                {
                    isPressDW = true;
                }
                // The back step only moves while pressD is exactly 1; a value of 2 is handled by
                // the blink dash instead.
                if (isPressD && isMoving && !isJumping && !isSitDown && pressD == 1)
                {
                    animator.SetBool("DiLui", true);
                    Vector2 position = transform.position;
                    position.x += 0.065f * swap;
                    transform.position = position;
                }
            }
        }
    }

    public override void UpButtonA()
    {
        // Release re-arms the D hold and the press latch. The walk bool is cleared, but pressA is
        // only reset if a run was in progress, so a quick re-tap can still reach 2 before the 0.15
        // s decay.
        isXuLy = false;

        isGiuNutD = true;
        if (!sr.flipX)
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
            // In the flipped case, releasing A ends a back step; pressD is left to decay in
            // Update, which keeps the double-tap dash possible.
            boolNhanDiChuyen = true;
            isPressD = false;
            isMoving = false;
            animator.SetBool("DiLui", false);
        }
    }
    public void HoldButtonD()
    {
        // Mirror of HoldButtonA: D cancels the A hold. When not flipped, D is the back step; when
        // flipped, D becomes the forward walk or run.
        isGiuNutA = false;
        if (isGiuNutD)
        {
            if (!sr.flipX)
            {
                if (isIdleAction && boolNhanDiChuyen && !isXuLy)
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
                isPressD = true;
                if (isPressW && isJumping && isMoving && !isJumpTaiCho)
                {
                    isPressDW = true;
                }
                if (isPressD && isMoving && !isJumping && !isSitDown && pressD == 1)
                {
                    animator.SetBool("DiLui", true);
                    Vector2 position = transform.position;
                    position.x += 0.065f * swap;
                    transform.position = position;
                }
            }
            else
            {
                if (isIdleAction && boolNhanDiChuyen)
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
                isPressA = true;
                if (isPressW && isJumping && isMoving && !isJumpTaiCho)
                {
                    isPressAW = true;
                }
                if (isPressA && isMoving && !isJumping && !isSitDown)
                {
                    if (pressA == 1)
                    {
                        animator.SetBool("DiToi", true);
                        Vector2 position = transform.position;
                        position.x -= 0.065f * swap;
                        transform.position = position;
                    }
                    if (pressA > 1)
                    {
                        animator.SetBool("ChayToi", true);
                        Vector2 velocity = transform.position;
                        velocity.x -= 0.3f * swap;
                        transform.position = velocity;
                    }
                }
            }
        }
    }
    public override void UpButtonD()
    {
        // Mirror of UpButtonA: it re-arms the A hold and the latch, and resets pressA only if a
        // run was active.
        isXuLy = false;

        isGiuNutA = true;
        if (!sr.flipX)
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
    public override void HoldButtonS()
    {
        // Holding S stops movement every frame and sets the crouch bool. isSitDown is not set
        // here.
        isMoving = false;

        isPressS = true;
        animator.SetBool("Ngoi", true);
    }
    public override void UpButtonS()
    {
        // Releasing S also clears both guard bools, so a guard held through a crouch ends with the
        // crouch.
        isSitDown = false;

        isPressS = false;
        isMoving = true;
        animator.SetBool("Ngoi", false);

        animator.SetBool("DoDon1", false);
        animator.SetBool("DoDon", false);
    }
    public void HoldButtonE()
    {
        // The guard bool depends on isSitDown at the moment of each call, so the chosen bool can
        // switch while E is held.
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
    public void UpButtonE()
    {
        // Only the bool that matches the current isSitDown is cleared, so if isSitDown changed
        // during the guard, the other bool stays set.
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

    public void HoldButtonW()
    {
        // Pressing W zeroes both walk and run counters, so a jump always cancels a pending double
        // tap.
        isPressW = true;
        pressA = 0;
        pressD = 0;

        // && binds tighter than ||, so this reads as grounded and in one of Idle, walk-forward or
        // walk-back. Running, crouching or attacking gives no jump force.
        if (grouded && isIdleAction || grouded && isDiToiAction || grouded && isDiLuiAction)
        {
            rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
            if (!isMoving)
            {
                // Marked as a standing jump only when not moving; otherwise the diagonal-jump
                // flags set in the hold methods take over.
                isJumpTaiCho = true;
            }
        }
    }

    //Audio
    bool playerSoundOnceTime = true;
    bool playerSoundRunningOnceTime = true;

    //Co ***************
    public bool tempFlip1 = true;
    public bool tempFlip2 = true;

    //Effect
    public GameObject beforeEffectGO, beforeEffect1GO, beforeEffectDoGO, beforeEffectDo1GO;
    
    public Transform skill1Trai, skill5Trai;
    public Transform skill1Phai, skill5Phai;

    public GameObject skill1GO, skill5GO;

    //Skill
    float tempTime = 0f;
    /// <summary>
    /// isFlash turns on when pressD exceeds 1, and tempTime is the dash clock; both are reset
    /// together after 0.45 s.
    /// </summary>
    bool isFlash = false;
    float tempTime1 = 0f;
    float timeComboPress = 0;

    //Button
    public bool isPressA, isPressD, isPressW, isPressE, isPressH, isPressJ, isPressK, isPressL, isRunning;
    /// <summary>
    /// isJumpTaiCho marks a standing jump, and isPressAW and isPressDW mark forward and backward
    /// diagonal jumps; landing clears all three.
    /// </summary>
    public bool isJumpTaiCho, isPressAW, isPressDW;
    public bool isPress0H, isPressAH, isPressDH, isPressSH, isPressWH, isPressAWH, isPressDWH;
    public bool isPress0J, isPressAJ, isPressDJ, isPressSJ, isPressWJ, isPressAWJ, isPressDWJ;
    public bool isPress0K, isPressAK, isPressDK, isPressWK, isPressAWK, isPressDWK;
    public bool isPress0L, isPressAL, isPressDL, isPressSL, isPressWL, isPressAWL, isPressDWL;

    public float timeAttack4, timeAttack2, timeAttack6, timeAttack10;
    public float timeAttack1, timeAttack4D, timeAttack9, timeAttack2D, timeAttack7;
    public float timeAttack3, timeAttack5, timeAttack8;
    public float timeAttack12, timeAttack14, timeAttack15, timeAttack13;
    public float timeAttack16, timeAttack17, timeAttack18, timeAttack19;

    /// <summary>
    /// Shared by skills 1, 3, 4 and 5, so two of these running on the same frames would advance it
    /// twice.
    /// </summary>
    float timeBeforeEffect = 0f;
    GameObject tempBeforeEffect1, tempBeforeEffect2;
    float timeSkill1 = 0f, timeSkill2 = 0f, timeSkill3 = 0f, timeSkill4 = 0;

    /// <summary>
    /// Cooldown clocks for H, J, K, L and W, in that order. The touch attack buttons reset the
    /// first four.
    /// </summary>
    float time123 = 0f, time1234 = 0f, time1235 = 0f, time1236 = 0f, time1237 = 0f;

    //Mana,hp bar
    public Image backgroundHealthBar, backgroundManaBar;

    //Blurry Screen
    public SpriteRenderer blackScreen;
    /// <summary>
    /// Spawn point for both intro effects of every skill with an intro.
    /// </summary>
    public Transform beforeEffect;

    //Add force attack
    bool isAddForce = true;

    /// <summary>
    /// Sets typeAttack from the given string; no caller appears in this class.
    /// </summary>
    void SetTypeSkill(string typeSkill)
    {
        typeAttack = typeSkill;
    }
    /// <summary>
    /// Sets the DeathGround Animator bool; it is never cleared in this class.
    /// </summary>
    void SetTrueDeathGround()
    {
        animator.SetBool("DeathGround", true);
    }
    void SetPlaySoundJump()
    {
        AudioPlay.PlaySoundJump(1);
    }

    void SetPlaySoundBeforePunch()
    {
        AudioPlay.PlaySoundBeforePunch();
    }
    /// <summary>
    /// Spawns skill5GO at skill5Trai whatever the facing; skill5Phai is not used here.
    /// </summary>
    void Skill5()
    {
        GameObject temp = (GameObject)Instantiate(skill5GO, skill5Trai.position, skill5Trai.rotation);
    }
    /// <summary>
    /// Right times swap is the backward direction (opposite to forward walking), with a force of
    /// 400.
    /// </summary>
    void AddForceAttack15()
    {
        rig2D.AddForce(Vector2.right * 400f * swap);
    }
    /// <summary>
    /// Left times swap is the forward direction, with a force of 450.
    /// </summary>
    void AddForceAttack14()
    {
        rig2D.AddForce(Vector2.left * 450f * swap);
    }
    void BeforeEffec1()
    {
        // The velocity is saved before it is zeroed so BeforeEffec2 can put it back. The skill
        // sound plays once until playerSoundOnceTime is re-armed on Idle or landing.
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
    void BeforeEffec2()
    {
        tgPlayer.SetIsStopUpdate(false);
        tgPlayer.SetRig2DVelocity(beforeVelocity);
        // Gravity is restored to a fixed 5 rather than to the value before the freeze.
        tgPlayer.SetGravityScale(5);
        tgPlayer.SetEnableAIScript(true);
    }
}
