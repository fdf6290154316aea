/*
 * Drives a computer-controlled fighter once per frame. Update first reads the animator's current
 * state to set typeAttack and the idle and run flags, and decays the combo list and the double-tap
 * counters. Then, while isAI is set, it turns the public isPress* and isSkill* flags, which other
 * code raises, into animator booleans, per-frame position steps and Rigidbody2D forces. Each
 * attack flag keeps its animator bool true for just over 0.1 s and then clears itself. The four
 * skill blocks share one clock: they freeze this animator and the opponent reached through
 * tgEnemy, then restore both after 1.4 s and reduce enemy.manaEnemy.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerCellAI : AbstractCell
{
    /// <summary>
    /// Cleared when the Skill1 timeline finishes; nothing in this class sets it to true.
    /// </summary>
    private bool isRunningSkill1 = false;
    /// <summary>
    /// Its isStart flag is consumed before the standing jump is tried, so a held W gives at most
    /// one jump force for each time isStart is raised.
    /// </summary>
    public AICell aiScript;
    /// <summary>
    /// Opponent handle that the skill timelines freeze (animator speed 0, zero velocity, zero
    /// gravity, update stopped) and later restore.
    /// </summary>
    public TrungGianEnemy tgEnemy;
    /// <summary>
    /// Its manaEnemy is reduced when a skill finishes: by 200 for Skill1, 20 for Skill3 and 35 for
    /// Skill4 and Skill5.
    /// </summary>
    public EnemyCell enemy;
    /// <summary>
    /// Set on any frame where pressD is above 1, and held until the teleport dash sequence passes
    /// 0.45 s.
    /// </summary>
    bool isFlash = false;
    /// <summary>
    /// Shared clock for all four skill timelines. The freeze runs on the first frame, the second
    /// effect is removed after 1.15 s and the opponent is released after 1.4 s. It returns to 0
    /// only when a skill finishes.
    /// </summary>
    float timeBeforeEffect = 0f;
    /// <summary>
    /// Kept so the spawned effects can be destroyed later: the first after 1.4 s and the second
    /// after 1.15 s.
    /// </summary>
    GameObject tempBeforeEffect1;
    GameObject tempBeforeEffect2;
    /// <summary>
    /// Enabled while a skill holds the opponent frozen and disabled once the 1.4 s mark passes.
    /// </summary>
    public SpriteRenderer blackScreen;

    public Transform beforeEffect;
    public GameObject beforeEffectGO;
    public GameObject beforeEffect1GO;

    public GameObject beforeEffectDoGO;
    public GameObject beforeEffectDo1GO;


    /// <summary>
    /// Opponent velocity saved at the freeze and written back after 1.4 s, so its motion resumes
    /// where it stopped.
    /// </summary>
    Vector2 beforeVelocity;
    float beforeSpeed;

    /// <summary>
    /// Holds the most recent object spawned by Skill3Nakoruru.
    /// </summary>
    GameObject createdSkill1;
    public Transform skill3Position;

    public Transform skill1Trai;
    public Transform skill5Trai;
    public Transform skill1Phai;
    public Transform skill5Phai;
    public GameObject skill1GO;
    public GameObject skill3GO;
    public GameObject skill5GO;

    /// <summary>
    /// Clock for the teleport dash. tempTime1 below is one timer shared by the pressA and pressD
    /// decay checks.
    /// </summary>
    float tempTime = 0f;
    float tempTime1 = 0f;
    /// <summary>
    /// Time since comboPress became non-empty. After 0.6 s the list is replaced with an empty one.
    /// </summary>
    float timeComboPress = 0f;

    public bool isIdleAction = false;

    public bool isPressA = false;
    public bool isPressD = false;
    public bool isPressW = false;
    public bool isPressE = false;
    bool boolNhanDiChuyen = true;

    public bool isPressH = false;
    public bool isPressJ = false;
    public bool isPressK = false;
    public bool isPressL = false;

    public bool isRunning = false;
    /// <summary>
    /// Set when a standing jump starts while isMoving is false. While it is set, the JumpTaiCho
    /// animator float follows speedUp.
    /// </summary>
    public bool isJumpTaiCho = false;
    public bool isPressAW = false;
    public bool isPressDW = false;

    public bool isPressAH = false;
    public bool isPressDH = false;
    public bool isPressSH = false;
    public bool isPressWH = false;
    public bool isPressAWH = false;
    public bool isPressDWH = false;

    public bool isPressAJ = false;
    public bool isPressDJ = false;
    public bool isPressSJ = false;
    public bool isPressWJ = false;
    public bool isPressAWJ = false;
    public bool isPressDWJ = false;

    public bool isPressAK = false;
    public bool isPressDK = false;
    public bool isPressWK = false;
    public bool isPressAWK = false;
    public bool isPressDWK = false;

    public bool isPressAL = false;
    public bool isPressDL = false;
    public bool isPressSL = false;
    public bool isPressWL = false;
    public bool isPressAWL = false;
    public bool isPressDWL = false;
    /// <summary>
    /// Per-attack timers. Each one adds deltaTime while its press flag is set and returns to 0 once
    /// it passes 0.1 s. Some timers are shared: timeAttack19 is advanced by the WK, AWK, DWK, AWJ
    /// and DWJ blocks, so flags that are set together advance it together.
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
    /// timeSkill1 times the tail of both Skill1 (0.3 s) and Skill5 (0.05 s). timeSkill3 and
    /// timeSkill4 each serve one skill.
    /// </summary>
    float timeSkill1 = 0;
    float timeSkill2 = 0;
    float timeSkill3 = 0;
    float timeSkill4 = 0;

    float time123 = 0;
    float time1234 = 0;
    float time1235 = 0;
    float time1236 = 0;

    /// <summary>
    /// One-shot gates for each skill run. onceTime1 guards the first effect spawn and onceTime2
    /// guards the freeze. Both are re-armed on every frame past the 1.4 s mark.
    /// </summary>
    bool onceTime1 = true;
    bool onceTime2 = true;
    public bool isBoxCollider3 = true;
    bool tempSkill = true;
    bool tempSkill3 = true;
    bool tempSkill4 = true;
    bool tempAttack8 = true;

    bool tempJumpAW = true;
    bool tempJumpDW = true;

    public bool tempFlip1 = true;
    public bool tempFlip2 = true;

    /// <summary>
    /// Lets the skill sound play only once. It is re-armed when the animator reaches Idle or the
    /// fighter lands from a jump.
    /// </summary>
    bool playerSoundOnceTime = true;
    bool playerSoundRunningOnceTime = true;

    /// <summary>
    /// Calls base.Start first and then caches the components from this GameObject. If a component
    /// is missing, GetComponent returns null and the first Update that uses it throws.
    /// </summary>
    public override void Start()
    {
        base.Start();
        animator = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Runs in a fixed order: base update, stop check, state mirroring, input decay, jump and
    /// landing, movement, dash, stance, attacks and skills, and finally the isMoving summary. Later
    /// blocks can overwrite flags that earlier blocks set in the same frame.
    /// </summary>
    public override void Update()
    {
        base.Update();
        // When isStopUpdate is set, base.Update still runs but none of this fighter's own logic
        // does.
        if (isStopUpdate)
        {
            return;
        }
        // Mirrors the animator's current layer-0 state into flags. The run sound plays on every
        // frame spent in ChayToi.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("ChayToi"))
        {
            isChayToiAction = true;
        }
        else
        {
            isChayToiAction = false;
        }

        // Entering Idle re-arms the skill sound and hides effectDiToi.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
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
            RunningAudioEnemy.PlaySoundRunning();
        }

        // Maps the playing attack state to a typeAttack string. Only one state is current at a
        // time, so at most one of these blocks matches. If none matches, typeAttack keeps its
        // previous value, including one set by SetTypeSkill.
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

        // Facing sign used by every horizontal move and force. For example, with flipX set, swap
        // is -1, so the A step of -0.065 * swap moves the fighter +0.065 in x.
        if (!sr.flipX)
        {
            swap = 1;
        }
        else
        {
            swap = -1;
        }

        // The combo list is cleared after 0.6 s, or at once while isSkill1 is set. Assigning a new
        // list leaves any other holder of the old reference with its old entries.
        if (comboPress.Count > 0)
        {
            timeComboPress += Time.deltaTime;
            if (timeComboPress > 0.6f)
            {
                timeComboPress = 0;
                List<string> tempComboPress = new List<string>();
                comboPress = tempComboPress;
            }
            if (isSkill1)
            {
                timeComboPress = 0;
                List<string> tempComboPress = new List<string>();
                comboPress = tempComboPress;
            }
        }

        // The A tap count drops to 0 once A has been released for more than 0.15 s. With 0.04 s
        // frames the timer reads 0.12 after three frames and 0.16 after four, so the reset happens
        // on the fourth frame.
        if (!isPressA && pressA > 0)
        {
            tempTime1 += Time.deltaTime;
            if (tempTime1 > 0.15f)
            {
                tempTime1 = 0f;
                pressA = 0;
            }
        }

        if (!isPressD && pressD > 0)
        {
            tempTime1 += Time.deltaTime;
            if (tempTime1 > 0.15f)
            {
                tempTime1 = 0f;
                pressD = 0;
            }
        }

        // Standing jump. It fires only if the fighter is grounded and the animator is in Idle, and
        // the isStart flag is cleared either way.
        if (isAI && isPressW && aiScript.isStart)
        {
            aiScript.isStart = false;
            if (grouded && isIdleAction)
            {
                rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
                if (!isMoving)
                {
                    isJumpTaiCho = true;
                }
            }
        }

        //jump
        if (speedUp > 0)
        {
            // speedUp still holds last frame's value here, because it is recomputed further down.
            isJumping = true;
        }

        // Landing is detected when the fighter was jumping, is grounded and last frame's speedUp
        // was below -0.02 (vertical velocity below -0.36). All jump and walk press flags are then
        // cleared and the land sound plays.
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

        // If D is pressed while an A tap count is live, the forward walk is cancelled and the D
        // count restarts at 1.
        if (pressA > 0 && isPressD)
        {
            pressA = 0;
            pressD = 1;
            animator.SetBool("DiToi", false);
        }

        // The vertical velocity is scaled down to drive the jump blend floats. For example, a
        // velocity y of 9 gives 0.5.
        speedUp = rig2D.velocity.y / 18;

        animator.SetBool("Grounded", grouded);
        if (isJumpTaiCho)
        {
            animator.SetFloat("JumpTaiCho", speedUp);
        }

        // While grounded, the jump floats are forced to -2. This overrides the JumpTaiCho value
        // set just above in the same frame.
        if (grouded)
        {
            animator.SetFloat("JumpTaiCho", -2);
            animator.SetFloat("JumpToi", -2);
            animator.SetFloat("JumpLui", -2);
        }
        /// <summary>
        /// /A
        /// </summary>
        if (isAI && isPressA)
        {
            // A single tap walks 0.065 units a frame against the facing sign, and a double tap
            // runs 0.3 a frame. Both steps are applied per frame, not scaled by Time.deltaTime.
            isPressA = true;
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

        // Releasing A stops the walk. The run bool and tap count are cleared only if the fighter
        // was running.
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
        /// <summary>
        /// //AW
        /// </summary>
        if (isAI)
        {
            // The AW jump forces are applied once per press through tempJumpAW, which is re-armed
            // only once isPressAW is false, for example after landing.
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
        /// <summary>
        /// /D
        /// </summary>
        if (isAI && isPressD)
        {
            // A single D tap steps back 0.065 units a frame. A double tap is handled by the dash
            // below.
            isPressD = true;
            if (pressD == 1)
            {
                animator.SetBool("DiLui", true);
                transform.position = new Vector2(transform.position.x + 0.065f * swap, transform.position.y);
            }
        }

        if (isAI && !isPressD)
        {
            isPressD = false;
            isMoving = false;
            animator.SetBool("DiLui", false);
        }

        if (pressD > 1)
        {
            isFlash = true;
        }

        // Dash timeline on tempTime. Up to 0.05 s it plays ChayLui. From 0.05 to 0.1 s it spawns a
        // teleport effect and hides the sprite. From 0.1 to 0.25 s it moves 0.85 units every
        // frame. From 0.25 to 0.28 s it spawns a second teleport effect, and after 0.45 s it
        // restores everything. The spawns and moves repeat on each frame inside a window, so at
        // about 60 fps the move window covers roughly nine frames, or about 7.6 units.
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
            if (tempTime > 0.1f && tempTime <= 0.25f)
            {
                tempTime1 = 0f;
                transform.position = new Vector2(transform.position.x + 0.85f * swap, transform.position.y);
            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }
            if (tempTime > 0.45f)
            {
                Instantiate(effectJump, positionEffectJump.position, positionEffectJump.rotation); ;
                tempTime = 0f;
                animator.SetBool("ChayLui", false);
                pressD = 0;
                boolNhanDiChuyen = true;
                sr.enabled = true;
                isFlash = false;
            }
        }

        // The DW jump mirrors the AW jump, pushing along +x times swap instead of -x.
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

        // Holding S sets the sit stance. Releasing it sets isMoving true, which the summary at the
        // end of Update can still overwrite.
        if (isAI && isPressS)
        {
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

        // Calls HoldButtonE or UpButtonE on each frame, according to isPressE.
        if (isAI && isPressE)
        {
            HoldButtonE();
        }

        if (isAI && !isPressE)
        {
            UpButtonE();
        }
        /// <summary>
        /// Attack4
        /// </summary>
        if (isPressH && isAI)
        {
            animator.SetBool("Attack4", true);
            timeAttack4 += Time.deltaTime;
            if (timeAttack4 > 0.1)
            {
                timeAttack4 = 0;
                animator.SetBool("Attack4", false);
                isPressH = false;
            }
        }

        /// <summary>
        /// Skill1
        /// </summary>
        if (isSkill1 && isAI && grouded)
        {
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

            if (timeBeforeEffect > 0 && onceTime2)
            {
                if (playerSoundOnceTime)
                {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                // Setting animator.speed to 0 freezes only the animation. Update keeps running on
                // Time.deltaTime, so the timeline clock keeps counting during the freeze.
                animator.speed = 0;
                tgEnemy.SetAnimatorSpeed(0);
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

            // This restore runs on every frame from 1.4 s until the tail ends, re-applying the
            // saved velocity, gravity 5 and KeyUpEvent each time.
            if (timeBeforeEffect > 1.4f)
            {
                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                tgEnemy.KeyUpEvent();
            }

            // During the tail, onceTime1 and onceTime2 are re-armed every frame. The skill then
            // ends when its tail timer passes its limit.
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;
                timeSkill1 += Time.deltaTime;
                if (timeSkill1 > 0.3f)
                {
                    animator.speed = 1;
                    tgEnemy.SetAnimatorSpeed(1);
                    timeBeforeEffect = 0;
                    timeSkill1 = 0;
                    animator.SetBool("Skill1", false);
                    // Mana is spent only at the end, so a timeline that never reaches its tail
                    // does not reduce it.
                    enemy.manaEnemy -= 200f;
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
        /// <summary>
        /// /Skill5
        /// </summary>

        if (isSkill5 && isAI && grouded)
        {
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

            if (timeBeforeEffect > 0 && onceTime2)
            {
                if (playerSoundOnceTime)
                {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                animator.speed = 0;
                tgEnemy.SetAnimatorSpeed(0);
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
                timeSkill1 += Time.deltaTime;
                if (timeSkill1 > 0.05f)
                {
                    animator.speed = 1;
                    tgEnemy.SetAnimatorSpeed(1);
                    timeBeforeEffect = 0;
                    timeSkill1 = 0;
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
        /// <summary>
        /// Attack12
        /// </summary>
        if (isPressSH && isAI)
        {
            animator.SetBool("Attack12", true);
            timeAttack12 += Time.deltaTime;
            if (timeAttack12 <= 0.1f)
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
        /// <summary>
        /// /Attack17
        /// </summary>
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
                timeAttack17 = 0;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressWH = false;
            }
        }
        /// <summary>
        /// /Attack17
        /// </summary>
        if (isPressAWH && isAI)
        {
            animator.SetBool("Attack17", true);
            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.1f)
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
        /// <summary>
        /// /Attack17
        /// </summary>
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
                timeAttack17 = 0;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressDWH = false;
            }
        }

        /// <summary>
        /// Attack2
        /// </summary>
        if (isPressJ && isAI)
        {
            animator.SetBool("Attack2", true);

            timeAttack2 += Time.deltaTime;
            if (timeAttack2 > 0.1)
            {
                timeAttack2 = 0;
                animator.SetBool("Attack2", false);
                isPressJ = false;
            }
        }

        /// <summary>
        /// Skill3
        /// </summary>
        if (isSkill3 && isAI)
        {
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

            if (timeBeforeEffect > 0 && onceTime2)
            {
                if (playerSoundOnceTime)
                {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                animator.speed = 0;
                tgEnemy.SetAnimatorSpeed(0);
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
                    timeBeforeEffect = 0;
                    timeSkill3 = 0;
                    animator.SetBool("Skill3", false);
                    isSkill3 = false;
                    enemy.manaEnemy -= 20f;
                }
                else
                {
                    animator.speed = 1;
                    tgEnemy.SetAnimatorSpeed(1);
                    isMoving = false;
                }
            }
        }

        /// <summary>
        /// Attack14
        /// </summary>
        if (isPressSJ && isAI)
        {
            animator.SetBool("Attack14", true);
            timeAttack14 += Time.deltaTime;
            if (timeAttack14 <= 0.1f)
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

        /// <summary>
        /// Attack18
        /// </summary>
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
                timeAttack18 = 0;
                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressWJ = false;
            }
        }

        /// <summary>
        /// /Attack18
        /// </summary>
        if (isPressAWJ && isAI)
        {
            animator.SetBool("Attack18", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f)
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

        /// <summary>
        /// Attack18
        /// </summary>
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
                timeAttack19 = 0;
                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressDWJ = false;
            }
        }

        /// <summary>
        /// Attack6
        /// </summary>
        if (isPressK && isAI)
        {
            animator.SetBool("Attack6", true);

            timeAttack6 += Time.deltaTime;
            if (timeAttack6 > 0.1)
            {
                timeAttack6 = 0;
                animator.SetBool("Attack6", false);
                isPressK = false;
            }
        }

        /// <summary>
        /// Skill4
        /// </summary>
        if (isSkill4 && isAI)
        {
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

            if (timeBeforeEffect > 0 && onceTime2)
            {
                if (playerSoundOnceTime)
                {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                animator.speed = 0;
                tgEnemy.SetAnimatorSpeed(0);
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
                    timeBeforeEffect = 0;
                    timeSkill4 = 0;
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

        /// <summary>
        /// Attack15
        /// </summary>
        if (isPressSK && isAI)
        {
            animator.SetBool("Attack15", true);
            timeAttack15 += Time.deltaTime;
            if (timeAttack15 <= 0.1f)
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

        /// <summary>
        /// Attack19
        /// </summary>
        if (isPressWK && isAI)
        {
            animator.SetBool("Attack19", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f)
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

        /// <summary>
        /// /Attack19
        /// </summary>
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
                timeAttack19 = 0;
                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressAWK = false;
            }
        }

        /// <summary>
        /// Attack19
        /// </summary>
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
                timeAttack19 = 0;
                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressDWK = false;
            }
        }

        /// <summary>
        /// Attack10
        /// </summary>
        if (isPressL && isAI)
        {
            animator.SetBool("Attack10", true);

            timeAttack10 += Time.deltaTime;
            if (timeAttack10 > 0.1)
            {
                timeAttack10 = 0;
                animator.SetBool("Attack10", false);
                isPressL = false;
            }
        }

        /// <summary>
        /// Attack13
        /// </summary>
        if (isPressSL && isAI)
        {
            animator.SetBool("Attack13", true);
            timeAttack13 += Time.deltaTime;
            if (timeAttack13 <= 0.1f)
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

        /// <summary>
        /// Attack16
        /// </summary>
        if (isPressWL && isAI)
        {
            animator.SetBool("Attack16", true);
            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.1f)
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

        /// <summary>
        /// /Attack16
        /// </summary>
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
                timeAttack16 = 0;
                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressAWL = false;
            }
        }

        /// <summary>
        /// Attack16
        /// </summary>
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
                timeAttack16 = 0;
                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressDWL = false;
            }
        }

        // The final isMoving value for the frame, which overrides the isMoving = false set by the
        // blocks above. With no attack key set it becomes true, unless A and D are also released,
        // in which case the next check sets it false.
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
    /// Clears the guard state and resets only the bool that matches the current isSitDown. If the
    /// stance changed while E was held, the other bool keeps its value.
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
    /// Sets the guard state and stops movement. It picks DoDon1 when sitting and DoDon when
    /// standing.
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
    /// component. If the prefab lacks that component, GetComponent returns null and the assignment
    /// throws.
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
    /// A push of 600 along -x times the facing sign. For example, swap = -1 gives +600 to the
    /// right.
    /// </summary>
    void AddForceX2()
    {
        rig2D.AddForce(Vector2.left * 600 * swap);
    }

    /// <summary>
    /// Same direction rule as AddForceX2, with a push of 1300.
    /// </summary>
    void AddForceX()
    {
        rig2D.AddForce(Vector2.left * 1300 * swap);
    }

    /// <summary>
    /// A fixed upward push of 500 that does not depend on facing.
    /// </summary>
    void AddForceY()
    {
        rig2D.AddForce(Vector2.up * 500);
    }

    /// <summary>
    /// The next Update overwrites this value if the animator is in one of the attack states mapped
    /// there.
    /// </summary>
    void SetTypeSkill(string typeSkill)
    {
        typeAttack = typeSkill;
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
    /// Pushes along -x times swap with the configured NormalAttack force, the same direction as the
    /// forward walk.
    /// </summary>
    void AddForceNormalAttackForward()
    {
        rig2D.AddForce(Vector2.left * Constant.instance.NormalAttack * swap);
    }
    /// <summary>
    /// Pushes the opposite way with 50 less force. For example, a NormalAttack of 300 gives 250
    /// along +x times swap.
    /// </summary>
    void AddForceNormalAttackBack()
    {
        rig2D.AddForce(Vector2.right * (Constant.instance.NormalAttack - 50f) * swap);
    }
}
