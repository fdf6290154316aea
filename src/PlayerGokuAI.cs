/*
 * Drives an AI-controlled fighter one frame at a time. Each Update reads the current Animator
 * state to set typeAttack, works out facing from the sprite flip, and turns the public isPress*
 * and isSkill* flags into animator parameters, position nudges and Rigidbody2D forces. Most attack
 * flags are one-shot: a timer adds up deltaTime and, after about 0.1 s, clears the animator bool
 * and the flag. Skill flags run a longer timed sequence that freezes this animator and the
 * opponent through tgEnemy, shows a black screen and effect objects, restores the opponent after
 * 1.4 s, and then takes mana from enemy. The skill sequences share onceTime1, onceTime2,
 * timeBeforeEffect, the two effect references and beforeVelocity, so only one of them can run
 * cleanly at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Uses inherited state (animator, rig2D, sr, swap, grouded, isAI, pressA, pressD, comboPress,
/// speedUp, typeAttack and the skill flags). Most input blocks in Update only act when isAI is
/// true.
/// </summary>
public class PlayerGokuAI : AbstractGoku
{
    bool boolNhanDiChuyen = true;
    /// <summary>
    /// onceTime1 and onceTime2 are one-time latches for a skill sequence: the first spawns the
    /// opening effect, and the second does the freeze and black screen. Both are set back to true
    /// once timeBeforeEffect passes 1.4 s.
    /// </summary>
    bool onceTime1 = true;
    bool onceTime2 = true;
    /// <summary>
    /// Set to true and otherwise left alone in this class.
    /// </summary>
    public bool isBoxCollider3 = true;
    bool tempSkill = true;
    bool tempSkill3 = true;
    bool tempSkill4 = true;
    bool tempAttack8 = true;
    public bool tempFlip1 = true, tempFlip2 = true;
    /// <summary>
    /// Lets the skill sound play once. It is set back to true whenever the Idle state is seen and
    /// on landing.
    /// </summary>
    bool playerSoundOnceTime = true;
    /// <summary>
    /// Latches so the diagonal jump force is added only on the first frame of isPressAW or
    /// isPressDW. The latch is set back to true on any frame the flag is false.
    /// </summary>
    bool tempJumpAW = true;
    bool tempJumpDW = true;
    bool playerSoundRunningOnceTime = true;
    private bool isRunningSkill1;

    //AI
    public AIGoku aiScript;

    /// <summary>
    /// Receives the freeze and restore calls (animator speed, velocity, gravity, update stop)
    /// during every skill sequence.
    /// </summary>
    public TrungGianEnemy tgEnemy;
    /// <summary>
    /// Mana is taken from enemy.manaEnemy when a skill sequence finishes.
    /// </summary>
    public EnemyGoku enemy;

    /// <summary>
    /// Set while pressD is above 1, and drives the 0.45 s dash timeline that tempTime measures.
    /// </summary>
    bool isFlash = false;
    /// <summary>
    /// Elapsed time of the running skill sequence. It is shared by Skill1, Skill3, Skill4 and
    /// Skill5, and goes back to 0 only when a sequence ends.
    /// </summary>
    private float timeBeforeEffect;
    private GameObject tempBeforeEffect1;
    private GameObject tempBeforeEffect2;
    public SpriteRenderer blackScreen;
    public Transform beforeEffect;
    public GameObject beforeEffectGO;
    public GameObject beforeEffect1GO;
    public GameObject beforeEffectDoGO;
    public GameObject beforeEffectDo1GO;

    /// <summary>
    /// Opponent velocity saved at the start of a freeze and handed back through tgEnemy after 1.4
    /// s.
    /// </summary>
    private Vector2 beforeVelocity;
    private float beforeSpeed;

    //skill
    private GameObject createdSkill1;

    public Transform skill3Position;
    public Transform skill1Trai;
    public Transform skill5Trai;
    public Transform skill1Phai;
    public Transform skill5Phai;

    public GameObject skill1GO;
    public GameObject skill3GO;
    public GameObject skill5GO;

    //time
    float tempTime = 0f;
    /// <summary>
    /// Shared by the pressA and pressD decay timers and also zeroed during the dash. If both counts
    /// are waiting to decay, each adds deltaTime in the same frame, so 0.15 s is reached in about
    /// half the time.
    /// </summary>
    float tempTime1 = 0f;
    /// <summary>
    /// Counts only while comboPress is non-empty.
    /// </summary>
    float timeComboPress = 0f;

    //press button
    public bool isIdleAction, isPressA, isPressD, isPressW, isPressE, isPressH, isPressJ, isPressK, isPressL, isRunning, isJumpTaiCho;
    public bool isPressAW, isPressDW, isPressAH, isPressDH, isPressSH, isPressWH, isPressAWH, isPressDWH;
    public bool isPressAJ, isPressDJ, isPressSJ, isPressWJ, isPressAWJ, isPressDWJ;
    public bool isPressAK, isPressDK, isPressWK, isPressAWK, isPressDWK;
    public bool isPressAL, isPressDL, isPressSL, isPressWL, isPressAWL, isPressDWL;

    //time attack
    public float timeAttack4 = 0f;
    public float timeAttack2 = 0f;
    public float timeAttack6 = 0f;
    public float timeAttack10 = 0f;
    public float timeAttack1 = 0f;
    public float timeAttack4D = 0f;
    public float timeAttack9 = 0f;
    public float timeAttack2D = 0f;
    public float timeAttack7 = 0f;
    public float timeAttack3 = 0f;
    public float timeAttack5 = 0f;
    public float timeAttack8 = 0f;
    public float timeAttack12;
    public float timeAttack14;
    public float timeAttack15;
    public float timeAttack13;
    public float timeAttack16;
    public float timeAttack17;
    public float timeAttack18;
    public float timeAttack19;

    /// <summary>
    /// timeSkill1 times the tail of both Skill1 and Skill5.
    /// </summary>
    float timeSkill1 = 0f;
    float timeSkill2 = 0f;
    float timeSkill3 = 0f;
    float timeSkill4 = 0f;

    float time123;
    float time1234 = 0f;
    float time1235;
    float time1236;

    /// <summary>
    /// base.Start runs first, then the Animator, Rigidbody2D and SpriteRenderer on this object are
    /// cached. Update calls all three every frame.
    /// </summary>
    public override void Start()
    {
        base.Start();
        animator = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// base.Update runs before the isStopUpdate check, so inherited per-frame logic continues even
    /// while this class's logic is paused.
    /// </summary>
    public override void Update()
    {
        base.Update();

        if (isStopUpdate)
        {
            return;
        }
        //Kiem tra nhan vat co chay toi khong
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("ChayToi"))
        {
            // isChayToiAction is recomputed every frame from layer 0's current state, so it is
            // never true for longer than the state lasts.
            isChayToiAction = true;
        }
        else
        {
            isChayToiAction = false;
        }
        //Kiem tra nhan vat co Idle khong
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            // Reaching Idle sets the skill sound latch back to true and hides effectDiToi, which
            // ends any walk effect left from movement.
            isIdleAction = true;
            playerSoundOnceTime = true;
            effectDiToi.SetActive(false);
        }
        else
        {
            isIdleAction = false;
        }
        if (isChayToiAction)
        {
            // Called on every frame the ChayToi state is current, not once per run.
            RunningAudioEnemy.PlaySoundRunning();
        }

        // Maps the current Animator state to an attack type. Only one state is current, so at most
        // one assignment takes effect per frame. Attack17/18/19/16 give the same codes as
        // Attack4/2/6/10. If no state matches, typeAttack keeps its last value, including one set
        // by SetTypeSkill.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack4"))
        {
            typeAttack = "H";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
        {
            typeAttack = "J";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack6"))
        {
            typeAttack = "K";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack10"))
        {
            typeAttack = "L";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack12"))
        {
            typeAttack = "SH";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack14"))
        {
            typeAttack = "SJ";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack15"))
        {
            typeAttack = "SK";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack13"))
        {
            typeAttack = "SL";
        }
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

        // swap is +1 when the sprite is not flipped and -1 when it is. Movement multiplies by
        // swap, so pressing A with swap = 1 moves toward -x (vt.x -= 0.065 * 1).
        if (!sr.flipX)
        {
            swap = 1;
        }
        else
        {
            swap = -1;
        }

        // comboPress is cleared 0.6 s after it first becomes non-empty, or at once while isSkill1
        // is set. For example, with a 0.016 s frame, 38 frames add up to about 0.61 s, which
        // triggers the clear.
        if (comboPress.Count > 0)
        {
            timeComboPress += Time.deltaTime;
            if (timeComboPress > 0.6f)
            {
                timeComboPress = 0f;
                comboPress = new List<string>();
            }
            if (isSkill1)
            {
                timeComboPress = 0f;
                comboPress = new List<string>();
            }
        }
        //Xach Trai - Phai
        if (!isPressA)
        {
            // After A is released, a non-zero pressA count survives 0.15 s of frames and then
            // drops to 0. This sets how long a second press has to turn a walk into a run.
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
        // Nhay tai cho

        if (isAI && isPressW && aiScript.isStart)
        {
            // isStart is used up even when the ground and Idle checks fail, so a jump signal that
            // arrives mid-air or mid-action is lost.
            aiScript.isStart = false;
            if (grouded && isIdleAction)
            {
                // The jump force is added only while grounded and Idle. isJumpTaiCho is set only
                // if not moving, and that flag is what feeds the JumpTaiCho animator float.
                rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
                if (!isMoving)
                {
                    isJumpTaiCho = true;
                }
            }
        }


        // speedUp here still holds the previous frame's value, because it is recalculated further
        // down. The landing check therefore uses last frame's vertical velocity.
        if (speedUp > 0)
        {
            isJumping = true;
        }
        // Landing means grounded while speedUp < -0.02, which is a vertical velocity below -0.36
        // (0.02 × 18). All jump and direction flags are cleared and the jump sound plays.
        if (isJumping && grouded && speedUp < -0.02f)
        {
            isJumpTaiCho = false;
            isJumping = false;
            isPressW = false;
            isPressAW = false;
            isPressDW = false;
            isPressA = false;
            isPressD = false;
            AudioPlay.PlaySoundJump(1);
            playerSoundOnceTime = true;
        }

        // If an A count is waiting and D is now held, the direction switches to D with a count of
        // 1 and the walk animation stops.
        if (pressA > 0 && isPressD)
        {
            pressA = 0;
            pressD = 1;
            animator.SetBool("DiToi", false);
        }
        // Vertical velocity is scaled down by 18 for the animator, for example vy = 9 gives
        // speedUp = 0.5.
        speedUp = rig2D.velocity.y / 18;
        animator.SetBool("Grounded", grouded);
        if (isJumpTaiCho)
        {
            animator.SetFloat("JumpTaiCho", speedUp);
        }
        // This runs after the JumpTaiCho write above, so while grounded all three jump floats end
        // the frame at -2.
        if (grouded)
        {
            animator.SetFloat("JumpTaiCho", -2);
            animator.SetFloat("JumpToi", -2);
            animator.SetFloat("JumpLui", -2);
        }

        // DI CHUYEN TRAI - PHAI - NHAY LEN - XUONG
        if (isAI && isPressA)
        {
            // pressA == 1 walks 0.065 units per frame, and pressA > 1 runs 0.3 units per frame.
            // Both are fixed steps applied straight to transform.position without deltaTime.
            isPressA = true;
            if (pressA == 1)
            {
                animator.SetBool("DiToi", true);
                Vector2 vt;
                vt = transform.position;
                vt.x -= 0.065f * swap;
                transform.position = vt;
            }
            if (pressA > 1)
            {
                animator.SetBool("ChayToi", true);
                Vector2 vt;
                vt = transform.position;
                vt.x -= 0.3f * swap;
                transform.position = vt;
            }
        }
        // Releasing A clears DiToi. ChayToi and the count are reset only if the press had reached
        // running (pressA > 1).
        if (isAI && !isPressA)
        {
            isPressA = false;
            isMoving = false;
            animator.SetBool("DiToi", false);
            if (pressA > 1)
            {
                animator.SetBool("ChayToi", false);
                pressA = 0;
            }
        }
        // While isPressAW is held, JumpToi follows speedUp each frame. The up force and the
        // -x-times-swap force are added once per press through tempJumpAW.
        if (isAI)
        {
            if (isPressAW)
            {
                animator.SetFloat("JumpToi", speedUp);
                if (tempJumpAW)
                {
                    rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
                    rig2D.AddForce(Vector2.left * Constant.instance.jumpToiLui * swap);
                    tempJumpAW = false;
                }
            }
            else
            {
                tempJumpAW = true;
            }
        }
        // D only has a walk step of +0.065 × swap per frame. A count above 1 starts the dash below
        // instead of a run.
        if (isAI && isPressD)
        {
            isPressD = true;
            if (pressD == 1)
            {
                animator.SetBool("DiLui", true);
                Vector2 vt;
                vt = transform.position;
                vt.x += 0.065f * swap;
                transform.position = vt;
            }
        }
        if (isAI && !isPressD)
        {
            isPressD = false;
            isMoving = false;
            animator.SetBool("DiLui", false);
        }
        // This check has no isAI condition, so any pressD above 1 starts the dash.
        if (pressD > 1)
        {
            isFlash = true;
        }
        // Flash
        if (isFlash)
        {
            // Dash timeline: 0–0.05 s plays ChayLui; 0.05–0.1 s spawns a teleport effect on each
            // frame and hides the sprite; 0.1–0.25 s moves 0.85 × swap per frame; 0.25–0.28 s
            // spawns teleport effects again; after 0.45 s everything is restored. At 60 fps the
            // move window is about 9 frames, roughly 7.6 units.
            tempTime += Time.deltaTime;
            if (tempTime <= 0.05f)
            {
                animator.SetBool("ChayLui", true);
            }
            if (tempTime > 0.05f && tempTime <= 0.1f)
            {
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
                sr.enabled = false;
            }
            if (tempTime > 0.1f && tempTime <= 0.25f)
            {
                // Keeps the shared decay timer at zero while the dash moves, so pressD is not
                // cleared by decay partway through.
                tempTime1 = 0f;
                Vector2 vt;
                vt = transform.position;
                vt.x += 0.85f * swap;
                transform.position = vt;
            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
            }
            // Ends the dash: spawns the landing effect, shows the sprite again, zeroes pressD and
            // tempTime, and clears isFlash so the timeline stops.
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
        // Mirror of the A+W jump, with the sideways force along +x times swap and JumpLui as the
        // animator float.
        if (isAI)
        {
            if (isPressDW)
            {
                animator.SetFloat("JumpLui", speedUp);
                if (tempJumpDW)
                {
                    rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
                    rig2D.AddForce(Vector2.right * Constant.instance.jumpToiLui * swap);
                    tempJumpDW = false;
                }
            }
            else
            {
                tempJumpDW = true;
            }
        }
        //Ngoi
        if (isAI && isPressS)
        {
            // Holding S sets the sit state. Releasing it sets isMoving to true, which the end of
            // Update can still override.
            isPressS = true;
            isSitDown = true;
            isMoving = false;
            animator.SetBool("Ngoi", true);
        }
        if (isAI && !isPressS)
        {
            isSitDown = false;
            isPressS = false;
            isMoving = true;
            animator.SetBool("Ngoi", false);
        }

        //DoDon
        if (isAI && isPressE)
        {
            // Called on every frame the flag is set. The sit block above has already run, so
            // isSitDown reflects this frame when choosing DoDon1 or DoDon.
            HoldButtonE();
        }
        if (isAI && !isPressE)
        {
            // Runs on every frame E is not held, so DoDon/DoDon1 are cleared and isMoving is set
            // to true each frame until later blocks change it.
            UpButtonE();
        }

        // DON DANH BUTTON H
        if (isPressH && isAI)
        {
            // Single H attack: the bool stays true until more than 0.1 s has built up (about 7
            // frames at 60 fps), and then both the bool and the flag are cleared.
            animator.SetBool("Attack4", true);

            timeAttack4 += Time.deltaTime;
            if (timeAttack4 > 0.1f)
            {
                timeAttack4 = 0f;
                animator.SetBool("Attack4", false);
                isPressH = false;
            }
        }

        // Skill 1 - Dao len
        if (isSkill1 && isAI && grouded)
        {
            // Skill1 only advances while grounded. In the air its timer pauses with the black
            // screen and freeze in whatever state they were in. It also cancels a pending H
            // attack.
            isPressH = false;
            animator.SetBool("Skill1", true);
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
            if (timeBeforeEffect > 0f && onceTime2)
            {
                if (playerSoundOnceTime)
                {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                // Freeze step, guarded by onceTime2: both animators are stopped, and the
                // opponent's velocity is saved and zeroed, its gravity set to 0 and its updates
                // stopped.
                animator.speed = 0f;
                tgEnemy.SetAnimatorSpeed(0f);
                onceTime2 = false;
                tempBeforeEffect2 = Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                tgEnemy.SetGravityScale(0);
                tgEnemy.SetIsStopUpdate(true);
            }
            // The second effect is removed after 1.15 s and the first after 1.4 s, so the first
            // one outlasts the freeze overlay.
            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);
            }
            // From 1.4 s on, the opponent gets its saved velocity back and gravity 5, and
            // KeyUpEvent is called. These calls repeat on every frame of the tail.
            if (timeBeforeEffect > 1.4f)
            {
                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                tgEnemy.KeyUpEvent();
            }
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;
                // Tail timer: after 0.3 s more the sequence ends, 200 mana is taken from enemy,
                // and isSkill1 and isRunningSkill1 are cleared. Until then both animators run at
                // speed 1 and isMoving stays false.
                timeSkill1 += Time.deltaTime;

                if (timeSkill1 > 0.3f)
                {
                    animator.speed = 1;
                    tgEnemy.SetAnimatorSpeed(1);
                    timeBeforeEffect = 0f;
                    timeSkill1 = 0f;
                    animator.SetBool("Skill1", false);
                    enemy.manaEnemy -= 200;
                    isSkill1 = false;
                    isRunningSkill1 = false;
                }
                else
                {
                    tgEnemy.SetAnimatorSpeed(1);
                    animator.speed = 1;
                    isMoving = false;                    
                }
            }
        }

        // Skill 5
        if (isSkill5 && isAI && grouded)
        {
            // Same sequence as Skill1, with the Do effect prefabs, cancelling L. It shares
            // timeSkill1 with Skill1, ends 0.05 s after the 1.4 s mark and takes 35 mana.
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
            if (timeBeforeEffect > 0f && onceTime2)
            {
                if (playerSoundOnceTime)
                {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                animator.speed = 0f;
                tgEnemy.SetAnimatorSpeed(0f);
                onceTime2 = false;
                tempBeforeEffect2 = Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0,0));
                tgEnemy.SetGravityScale(0);
                tgEnemy.SetIsStopUpdate(true);
            }
            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);
            }
            if (timeBeforeEffect > 1.4f)
            {
                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                tgEnemy.KeyUpEvent();
            }
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;
                timeSkill1 += Time.deltaTime;

                if (timeSkill1 > 0.05f)
                {
                    animator.speed = 1;
                    tgEnemy.SetAnimatorSpeed(1);
                    timeBeforeEffect = 0f;
                    timeSkill1 = 0f;
                    animator.SetBool("Skill5", false);
                    isSkill5 = false;
                    enemy.manaEnemy -= 35;
                }
                else
                {
                    animator.speed = 1;
                    tgEnemy.SetAnimatorSpeed(1);
                    isMoving = false;
                }
            }
        }
        // SHIFT H
        if (isPressSH && isAI)
        {
            // Shift+H: isMoving is held false for the first 0.1 s. On the first frame past that,
            // Attack12, isPressSH and isPressH are all cleared.
            animator.SetBool("Attack12", true);

            timeAttack12 += Time.deltaTime;
            if (timeAttack12 <= 0.1f)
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
        // W H
        if (isPressWH && isAI)
        {
            animator.SetBool("Attack17", true);

            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.1f)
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
        // A W H
        if (isPressAWH && isAI)
        {
            // Uses the same Attack17 bool and timeAttack17 timer as the W H and D W H blocks. If
            // several of these flags are set together, each adds deltaTime, so the 0.1 s limit is
            // reached sooner.
            animator.SetBool("Attack17", true);

            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.1f)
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
        // D W H
        if (isPressDWH && isAI)
        {
            animator.SetBool("Attack17", true);

            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.1f)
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

        // DON DANH BUTTON J
        if (isPressJ && isAI)
        {
            // Single J attack, with the same 0.1 s one-shot pattern as H.
            animator.SetBool("Attack2", true);

            timeAttack2 += Time.deltaTime;
            if (timeAttack2 > 0.1f)
            {
                timeAttack2 = 0f;
                animator.SetBool("Attack2", false);
                isPressJ = false;
            }
        }
        // Skill 3
        if (isSkill3 && isAI)
        {
            // Skill3 uses the same effects as Skill1 but has no grounded check, so it also runs in
            // the air. It ends 0.2 s after the 1.4 s mark and takes 20 mana.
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
            if (timeBeforeEffect > 0f && onceTime2)
            {
                if (playerSoundOnceTime)
                {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                animator.speed = 0f;
                tgEnemy.SetAnimatorSpeed(0f);
                onceTime2 = false;
                tempBeforeEffect2 = Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                tgEnemy.SetGravityScale(0);
                tgEnemy.SetIsStopUpdate(true);
            }
            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);
            }
            if (timeBeforeEffect > 1.4f)
            {
                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                tgEnemy.KeyUpEvent();
            }
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;
                timeSkill3 += Time.deltaTime;

                if (timeSkill3 > 0.2f)
                {
                    animator.speed = 1;
                    tgEnemy.SetAnimatorSpeed(1);
                    timeBeforeEffect = 0f;
                    timeSkill3 = 0f;
                    animator.SetBool("Skill3", false);
                    isSkill3 = false;
                    enemy.manaEnemy -= 20;
                }
                else
                {
                    animator.speed = 1;
                    tgEnemy.SetAnimatorSpeed(1);
                    isMoving = false;
                }
            }
        }
        //SHIFT J 
        if (isPressSJ && isAI)
        {
            // Shift+J: holds isMoving false for 0.1 s, then clears Attack14 along with isPressSJ
            // and isPressJ.
            animator.SetBool("Attack14", true);

            timeAttack14 += Time.deltaTime;
            if (timeAttack14 <= 0.1f)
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
        // W J
        if (isPressWJ && isAI)
        {
            animator.SetBool("Attack18", true);

            timeAttack18 += Time.deltaTime;
            if (timeAttack18 <= 0.1f)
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
        // A W J
        if (isPressAWJ && isAI)
        {
            // The A+W+J and D+W+J blocks drive the Attack18 bool but count with timeAttack19,
            // which the W K, A W K and D W K blocks also use.
            animator.SetBool("Attack18", true);

            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f)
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
        // D W J
        if (isPressDWJ && isAI)
        {
            animator.SetBool("Attack18", true);

            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f)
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

        // DON DANH BUTTON K
        if (isPressK && isAI)
        {
            // Single K attack, with the same 0.1 s one-shot pattern.
            animator.SetBool("Attack6", true);

            timeAttack6 += Time.deltaTime;
            if (timeAttack6 > 0.1f)
            {
                timeAttack6 = 0f;
                animator.SetBool("Attack6", false);
                isPressK = false;
            }
        }
        // Skill 4
        if (isSkill4 && isAI)
        {
            // Skill4 uses the Do effect prefabs and has no grounded check. It ends 0.2 s after the
            // 1.4 s mark and takes 35 mana.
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
            if (timeBeforeEffect > 0f && onceTime2)
            {
                if (playerSoundOnceTime)
                {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                animator.speed = 0f;
                tgEnemy.SetAnimatorSpeed(0f);
                onceTime2 = false;
                tempBeforeEffect2 = Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                tgEnemy.SetGravityScale(0);
                tgEnemy.SetIsStopUpdate(true);
            }
            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);
            }
            if (timeBeforeEffect > 1.4f)
            {
                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                tgEnemy.KeyUpEvent();
            }
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;
                timeSkill4 += Time.deltaTime;

                if (timeSkill4 > 0.2f)
                {
                    animator.speed = 1;
                    tgEnemy.SetAnimatorSpeed(1);
                    timeBeforeEffect = 0f;
                    timeSkill4 = 0f;
                    animator.SetBool("Skill4", false);
                    isSkill4 = false;
                   
                    enemy.manaEnemy -= 35;
                }
                else
                {
                    animator.speed = 1;
                    tgEnemy.SetAnimatorSpeed(1);
                    isMoving = false;
                }
            }
        }

        // SHIFT K
        if (isPressSK && isAI)
        {
            // Shift+K: holds isMoving false for 0.1 s, then clears Attack15, isPressSK and
            // isPressK.
            animator.SetBool("Attack15", true);

            timeAttack15 += Time.deltaTime;
            if (timeAttack15 <= 0.1f)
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
        // W K
        if (isPressWK && isAI)
        {
            // The W K, A W K and D W K blocks share both the Attack19 bool and the timeAttack19
            // timer.
            animator.SetBool("Attack19", true);

            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f)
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
        // A W K
        if (isPressAWK && isAI)
        {
            animator.SetBool("Attack19", true);

            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f)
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
        // D W K
        if (isPressDWK && isAI)
        {
            animator.SetBool("Attack19", true);

            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f)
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

        // DON DANH BUTTON L
        if (isPressL && isAI)
        {
            // Single L attack, with the same 0.1 s one-shot pattern.
            animator.SetBool("Attack10", true);

            timeAttack10 += Time.deltaTime;
            if (timeAttack10 > 0.1f)
            {
                timeAttack10 = 0f;
                animator.SetBool("Attack10", false);
                isPressL = false;
            }
        }

        // SHIFT L
        if (isPressSL && isAI)
        {
            // Shift+L: holds isMoving false for 0.1 s, then clears Attack13, isPressSL and
            // isPressL.
            animator.SetBool("Attack13", true);

            timeAttack13 += Time.deltaTime;
            if (timeAttack13 <= 0.1f)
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
        // W L
        if (isPressWL && isAI)
        {
            // The W L, A W L and D W L blocks share the Attack16 bool and timeAttack16.
            animator.SetBool("Attack16", true);

            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.1f)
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
        // A W L
        if (isPressAWL && isAI)
        {
            animator.SetBool("Attack16", true);

            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.1f)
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
        // D W L
        if (isPressDWL && isAI)
        {
            animator.SetBool("Attack16", true);

            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.1f)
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

        // These last checks decide isMoving for the frame. With no attack flags it becomes true,
        // and then false again if neither A nor D is held. While any attack flag is set, the value
        // set by earlier blocks is kept.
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
    /// Clears the guard state and sets isMoving to true. Only the bool that matches the current sit
    /// state (DoDon1 when sitting, DoDon otherwise) is cleared.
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
    /// Sets the guard flags, stops movement and raises DoDon1 or DoDon depending on isSitDown. It
    /// is public, so it can also be called outside Update.
    /// </summary>
    public void HoldButtonE()
    {
        isMoving = false;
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

    /// <summary>
    /// Spawns skill3GO at skill3Position and sets playerEnemy to -1 on its Skill1Nakoruru
    /// component. Both swap branches do the same thing. createdSkill1 is overwritten on each call.
    /// </summary>
    void Skill3Nakoruru()
    {
        if (swap == 1)
        {
            createdSkill1 = Instantiate(skill3GO, skill3Position.position, skill3Position.rotation);
            createdSkill1.GetComponent<Skill1Nakoruru>().playerEnemy = -1;
        }
        else
        {
            createdSkill1 = Instantiate(skill3GO, skill3Position.position, skill3Position.rotation);
            createdSkill1.GetComponent<Skill1Nakoruru>().playerEnemy = -1;
        }
    }

    /// <summary>
    /// Adds 600 along -x times swap, the same direction the A walk moves, so the push follows
    /// facing.
    /// </summary>
    void AddForceX2()
    {
        rig2D.AddForce(Vector2.left * 600 * swap);
    }

    /// <summary>
    /// Same direction as AddForceX2 but with 1300, more than twice the push.
    /// </summary>
    void AddForceX()
    {
        rig2D.AddForce(Vector2.left * 1300 * swap);
    }
    
    /// <summary>
    /// Adds a fixed upward force of 500, whichever way the fighter faces.
    /// </summary>
    void AddForceY()
    {
        rig2D.AddForce(Vector2.up * 500);
    }

    /// <summary>
    /// The value set here lasts only until Update next finds a mapped attack state, which
    /// overwrites typeAttack.
    /// </summary>
    void SetTypeSkill(string typeSkill)
    {
        this.typeAttack = typeSkill;
    }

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
    /// Pushes along -x times swap with Constant.instance.NormalAttack, the same direction as
    /// AddForceX.
    /// </summary>
    void AddForceNormalAttackForward()
    {
        rig2D.AddForce(Vector2.left * Constant.instance.NormalAttack * swap);
    }

    /// <summary>
    /// Pushes the opposite way with 50 less force. For example, if NormalAttack were 300 this adds
    /// 250 toward +x times swap.
    /// </summary>
    void AddForceNormalAttackBack()
    {
        rig2D.AddForce(Vector2.right * (Constant.instance.NormalAttack - 50) * swap);
    }
}
