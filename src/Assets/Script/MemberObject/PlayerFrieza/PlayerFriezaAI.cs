/*
 * Turns a set of public press and skill flags into movement, jumps, attacks and skill sequences
 * for one fighter, once per frame in Update. Update reads the Animator's current state to set
 * isChayToiAction, isIdleAction and typeAttack. It then reads the flags and writes Animator
 * parameters, moves the transform or adds Rigidbody2D forces, and clears the one-shot flags once
 * their short timers run out. The four skill blocks share one clock and freeze the opponent
 * through tgEnemy while a black screen and effects play. The private helpers at the end have no
 * callers here; Unity can call such methods by name, for example as animation events.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fields such as animator, rig2D, sr, swap, pressA, pressD, comboPress, grouded, isAI and the
/// isSkill flags are not declared here, so they come from AbstractFrieza or its bases.
/// </summary>
public class PlayerFriezaAI : AbstractFrieza {
    /// <summary>
    /// Set back to true when the teleport dash below finishes.
    /// </summary>
    private bool boolNhanDiChuyen = true;
    /// <summary>
    /// Guards creating the first pre-skill effect once per skill run; it is shared by all four
    /// skill blocks and rearmed once the skill clock passes 1.4 s.
    /// </summary>
    private bool onceTime1 = true;
    /// <summary>
    /// Guards the one-time freeze step of a skill run (sound, Animator pause, opponent freeze); it
    /// is rearmed together with onceTime1.
    /// </summary>
    private bool onceTime2 = true;
    public bool isBoxCollider3 = true;
    private bool tempSkill = true;
    private bool tempSkill3 = true;
    private bool tempSkill4 = true;
    private bool tempAttack8 = true;
    /// <summary>
    /// Latches for the A+W and D+W jumps, so each jump force is added once per press; they turn
    /// true again on any frame the matching flag is false.
    /// </summary>
    private bool tempJumpAW = true;
    private bool tempJumpDW = true;
    public bool tempFlip1 = true;
    public bool tempFlip2 = true;
    private bool isRunningSkill1 = false;
    /// <summary>
    /// Its isStart flag is consumed by Update as a one-shot trigger for a standing jump.
    /// </summary>
    public AIFrieza aiScript;
    /// <summary>
    /// Used by the skill sequences to pause the opponent's animation, zero and later restore its
    /// velocity and gravity, and stop its update.
    /// </summary>
    public TrungGianEnemy tgEnemy;

    /// <summary>
    /// manaEnemy on this object is debited when each skill sequence ends.
    /// </summary>
    public EnemyFrieza enemy;
    /// <summary>
    /// True while the teleport dash sequence is playing; it is driven by tempTime and cleared at
    /// 0.45 s.
    /// </summary>
    private bool isFlash = false;

    /// <summary>
    /// Shared clock for every skill sequence: effects and the freeze start on the first frame, the
    /// second effect is destroyed after 1.15 s, and the opponent is released after 1.4 s.
    /// </summary>
    private float timeBeforeEffect;
    private GameObject tempBeforeEffect1;
    private GameObject tempBeforeEffect2;
    /// <summary>
    /// Enabled while the opponent is frozen during a skill and disabled once the 1.4 s mark is
    /// passed.
    /// </summary>
    public SpriteRenderer blackScreen;
    public Transform beforeEffect;
    public GameObject beforeEffectGO;
    public GameObject beforeEffect1GO;
    public GameObject beforeEffectDoGO;
    public GameObject beforeEffectDo1GO;
    private bool playerSoundOnceTime = true;
    private bool playerSoundRunningOnceTime = true;
    /// <summary>
    /// The opponent's velocity, saved when it is frozen and written back after 1.4 s.
    /// </summary>
    private Vector2 beforeVelocity;
    private float beforeSpeed;

    /// <summary>
    /// Holds the last projectile spawned by Skill3Nakoruru.
    /// </summary>
    private GameObject createdSkill1;

    public Transform skill3Position;

    public Transform skill1Trai;
    public Transform skill5Trai;
    public Transform skill1Phai;
    public Transform skill5Phai;

    public GameObject skill1GO;
    public GameObject skill3GO;
    public GameObject skill5GO;

    /// <summary>
    /// Clock for the teleport dash; it is zeroed when the dash ends.
    /// </summary>
    private float tempTime = 0;
    /// <summary>
    /// Decay clock for the pressA and pressD tap counters. Both counters share it, and the dash
    /// zeroes it while it moves.
    /// </summary>
    private float tempTime1 = 0;
    /// <summary>
    /// Age of the current comboPress list; after 0.6 s the list is replaced with an empty one.
    /// </summary>
    private float timeComboPress = 0;

    /// <summary>
    /// Mirrors whether Animator layer 0 is in the "Idle" state; it gates the standing jump.
    /// </summary>
    public bool isIdleAction = false;
    /// <summary>
    /// Public input flags written from outside this class and acted on in Update only while isAI is
    /// set. The attack flags are cleared here after about 0.1 s, so they act as one-shot triggers.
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
    /// Set when a standing jump starts while not moving; while set, speedUp is fed to the
    /// "JumpTaiCho" parameter.
    /// </summary>
    public bool isJumpTaiCho = false;
    /// <summary>
    /// Combined direction-plus-attack flags: each plays its attack state for about 0.1 s, then
    /// clears itself and the matching single-button flag.
    /// </summary>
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

    //Attack
    public float timeAttack4;
    /// <summary>
    /// Per-attack timers. Attack17 is timed by timeAttack17 for the W, AW and DW H combos; Attack16
    /// is timed by timeAttack16 for the W, AW and DW L combos.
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
    /// Tail timers that run after the freeze ends; timeSkill1 serves both Skill1 and Skill5.
    /// </summary>
    float timeSkill1;
    float timeSkill2;
    float timeSkill3;
    float timeSkill4;

    float time123;
    float time1234;
    float time1235;
    float time1236;

    /// <summary>
    /// Calls the base Start first, then caches the Animator, Rigidbody2D and SpriteRenderer from
    /// this GameObject; Update uses them without null checks.
    /// </summary>
    public override void Start() {
        base.Start();
        animator = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Per-frame order matters: base update, stop check, state mirroring, typeAttack, facing, combo
    /// expiry, tap decay, jumps and landing, walking, dash, skills and attacks, then the final
    /// isMoving override.
    /// </summary>
    public override void Update() {
        base.Update();
        // base.Update has already run at this point. Returning here skips every timer below, so
        // they pause rather than advance while stopped.
        if (isStopUpdate) {
            return;
        }
        // Checked every frame; while the run state plays, the running sound is requested each
        // frame.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("ChayToi")) {
            isChayToiAction = true;
        } else {
            isChayToiAction = false;
        }

        // Entering Idle rearms playerSoundOnceTime, so the next skill plays its sound again, and
        // hides the walk effect.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle")) {
            isIdleAction = true;
            playerSoundOnceTime = true;
            effectDiToi.SetActive(false);
        } else {
            isIdleAction = false;
        }

        if (isChayToiAction) {
            RunningAudioEnemy.PlaySoundRunning();
        }
        //========type attack
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack4")) {
            // Maps the current attack state to a button family: Attack4/17 give "H", Attack2/18
            // "J", Attack6/19 "K", Attack10/16 "L", and Attack12/14/15/13 give
            // "SH"/"SJ"/"SK"/"SL". When no listed state is current, typeAttack keeps its previous
            // value.
            typeAttack = "H";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack2")) {
            typeAttack = "J";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack6")) {
            typeAttack = "K";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack10")) {
            typeAttack = "L";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack12")) {
            typeAttack = "SH";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack14")) {
            typeAttack = "SJ";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack15")) {
            typeAttack = "SK";
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack13")) {
            typeAttack = "SL";
        }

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
        // swap is 1 when the sprite is not flipped and -1 when it is. It multiplies every
        // horizontal move, so with swap 1, A moves toward -x and D toward +x.
        if (!sr.flipX) {
            swap = 1;
        } else {
            swap = -1;
        }
        // The combo timer only runs while the list holds entries. At 60 fps the list is cleared
        // after about 37 frames, and a running Skill1 clears it at once.
        if (comboPress.Count > 0) {
            timeComboPress += Time.deltaTime;

            if (timeComboPress > 0.6f) {
                timeComboPress = 0;
                comboPress = new List<string>();
            }

            if (isSkill1) {
                timeComboPress = 0;
                comboPress = new List<string>();
            }
        }


        // A tap count left after A is released falls back to 0 once 0.15 s has passed, which ends
        // the window for a second tap to turn into a run.
        if (!isPressA) {
            if (pressA > 0) {
                tempTime1 += Time.deltaTime;
                if (tempTime1 > 0.15f) {
                    tempTime1 = 0;
                    pressA = 0;
                }
            }
        }
        // Uses the same tempTime1 as A, so when both counters are pending they decay on one clock.
        if (!isPressD) {
            if (pressD > 0) {
                tempTime1 += Time.deltaTime;
                if (tempTime1 > 0.15f) {
                    tempTime1 = 0;
                    pressD = 0;
                }
            }
        }
        // w
        if (isAI) {
            // isStart is cleared even if the jump does not happen, so a trigger that arrives while
            // airborne or not idle is dropped rather than queued.
            if (isPressW && aiScript.isStart) {
                aiScript.isStart = false;
                if (grouded) {
                    if (isIdleAction) {
                        rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
                        if (!isMoving) {
                            isJumpTaiCho = true;
                        }
                    }
                }
            }
        }

        // speedUp still holds last frame's value here (it is recomputed below), so any upward
        // motion marks the jump as started.
        if (speedUp > 0) {
            isJumping = true;
        }

        // Landing: grounded while still falling faster than -0.02 ends the jump. It clears the
        // jump and walk flags, plays the jump sound and rearms the skill sound.
        if (isJumping && grouded && speedUp < -0.02f) {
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

        // When A was tapped and D is now held, D takes over with a count of 1 and the forward walk
        // animation stops.
        if (pressA > 0 && isPressD) {
            pressA = 0;
            pressD = 1;
            animator.SetBool("DiToi", false);
        }
        // Normalised vertical speed: for example, a velocity of 9 gives 0.5 and -18 gives -1. It
        // feeds the jump blend parameters.
        speedUp = rig2D.velocity.y / 18;
        animator.SetBool("Grounded", grouded);
        if (isJumpTaiCho) {
            animator.SetFloat("JumpTaiCho", speedUp);
        }
        // Runs after the JumpTaiCho write above, so on the ground -2 always wins for all three
        // jump parameters.
        if (grouded) {
            animator.SetFloat("JumpTaiCho", -2f);
            animator.SetFloat("JumpToi", -2f);
            animator.SetFloat("JumpLui", -2f);
        }

        if (isAI) {
            // A
            if (isPressA) {
                isPressA = true;
                // A count of 1 walks 0.065 units per Update call and a count above 1 runs 0.3
                // units. Both move toward -swap, so with swap 1 a run shifts x by -0.3 each frame.
                if (pressA == 1) {
                    animator.SetBool("DiToi", true);
                    transform.position = new Vector2(transform.position.x + 0.065f * -1 * swap, transform.position.y);
                }
                if (pressA > 1) {
                    animator.SetBool("ChayToi", true);
                    transform.position = new Vector2(transform.position.x + 0.3f * -1 * swap, transform.position.y);
                }
            }
            // Releasing A resets a run count to 0 at once; a count of 1 is left for the 0.15 s
            // decay above.
            if (!isPressA) {
                isPressA = false;
                isMoving = false;
                animator.SetBool("DiToi", false);
                if (pressA > 1) {
                    animator.SetBool("ChayToi", false);
                    pressA = 0;
                }
            }

            //di chuyển tới kết hợp A
            if (isPressAW) {
                // JumpToi follows speedUp every frame, but the upward and backward-of-facing
                // forces are added only on the first frame; landing clears isPressAW, which rearms
                // the latch.
                animator.SetFloat("JumpToi", speedUp);
                if (tempJumpAW) {
                    rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
                    rig2D.AddForce(Vector2.left * Constant.instance.jumpToiLui * swap);
                    tempJumpAW = false;
                }
            } else {
                tempJumpAW = true;
            }
            //d
            if (isPressD) {
                isPressD = true;
                // D only has a walk here; a count above 1 starts the teleport dash below instead
                // of a run.
                if (pressD == 1) {
                    animator.SetBool("DiLui", true);
                    transform.position = new Vector2(transform.position.x + 0.065f * 1 * swap, transform.position.y);
                }
            }
            if (!isPressD) {
                isPressD = false;
                isMoving = false;
                animator.SetBool("DiLui", false);
            }
        }
        // Outside the isAI block, so any pressD above 1 starts the dash whatever sets it.
        if (pressD > 1) {
            isFlash = true;
        }

        // Dash timeline: 0–0.05 s plays ChayLui; 0.05–0.1 s spawns a teleport effect each frame
        // and hides the sprite; 0.1–0.25 s moves 0.85 per frame; 0.25–0.28 s spawns effects again;
        // after 0.45 s everything resets. At 60 fps the move window is about 9 frames, roughly 7.6
        // units.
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
                // Keeps the pressD decay clock at zero during the move, so pressD stays above 1
                // until the dash clears it at 0.45 s.
                tempTime1 = 0;
                transform.position = new Vector2(transform.position.x + 0.85f * 1 * swap, transform.position.y);
            }
            if (tempTime > 0.25f && tempTime <= 0.28f) {
                Instantiate(teleportion, transform.position, transform.rotation);
            }
            if (tempTime > 0.45f) {
                // The end of the dash spawns the jump effect, shows the sprite again and zeroes
                // pressD, so the dash does not restart on the next frame.
                Instantiate(effectJump, positionEffectJump.position, positionEffectJump.rotation);
                tempTime = 0;
                animator.SetBool("ChayLui", false);
                pressD = 0;
                boolNhanDiChuyen = true;
                sr.enabled = true;
                isFlash = false;
            }
        }
        if (isAI) {
            //kỹ năng lùi kết hợp w
            if (isPressDW) {
                // Mirror of the A+W jump: the horizontal force is toward +swap, and its latch
                // rearms once isPressDW is cleared.
                animator.SetFloat("JumpLui", speedUp);
                if (tempJumpDW) {
                    rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
                    rig2D.AddForce(Vector2.right * Constant.instance.jumpToiLui * swap);
                    tempJumpDW = false;
                }
            } else {
                tempJumpDW = true;
            }
            //ngồi
            if (isPressS) {
                // While sitting, isMoving is set false; the final override at the end of Update
                // can still replace it.
                isPressS = true;
                isSitDown = true;
                isMoving = false;
                animator.SetBool("Ngoi", true);
            }

            if (!isPressS) {
                isSitDown = false;
                isPressS = false;
                isMoving = true;
                animator.SetBool("Ngoi", false);
            }
            //do don
            if (isPressE) {
                // Called every frame while E is held; otherwise UpButtonE runs every frame to
                // clear the guard.
                HoldButtonE();
            }

            if (!isPressE) {
                UpButtonE();
            }
            //Attack H
            if (isPressH) {
                // Holds Attack4 true for just over 0.1 s, then clears both the bool and isPressH,
                // so one press gives one attack.
                animator.SetBool("Attack4", true);
                timeAttack4 += Time.deltaTime;
                if (timeAttack4 > 0.1f) {
                    timeAttack4 = 0;
                    animator.SetBool("Attack4", false);
                    isPressH = false;
                }
            }

            // Skill1 runs only on the ground. On its first frame timeBeforeEffect becomes
            // positive, so spawning, the sound, pausing both Animators, the black screen and
            // freezing the opponent all happen in the same frame. This Update keeps running while
            // animator.speed is 0, so the clock still advances.
            if (isSkill1 && grouded) {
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
                    if (playerSoundOnceTime) {
                        playerSoundOnceTime = false;
                        AudioPlay.PlaySoundSkill();
                    }
                    animator.speed = 0;
                    tgEnemy.SetAnimatorSpeed(0f);
                    onceTime2 = false;
                    tempBeforeEffect2 = Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                    blackScreen.enabled = true;
                    // Saved before zeroing, so the opponent can resume with the velocity it had
                    // when the freeze began.
                    beforeVelocity = tgEnemy.velocity;
                    tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                    tgEnemy.SetGravityScale(0f);
                    tgEnemy.SetIsStopUpdate(true);
                }

                if (timeBeforeEffect > 1.15f) {
                    Destroy(tempBeforeEffect2);
                }

                // From 1.4 s these calls repeat on every frame of the tail. 500 / 100 is integer
                // division, so the gravity scale restored is 5.
                if (timeBeforeEffect > 1.4f) {
                    tgEnemy.SetIsStopUpdate(false);
                    tgEnemy.SetRig2DVelocity(beforeVelocity);
                    tgEnemy.SetGravityScale(500 / 100);
                    tgEnemy.KeyUpEvent();
                }

                // Tail phase: the once flags are rearmed and the Animators resume. After a further
                // 0.3 s the skill ends, the clock resets and 200 is taken from enemy.manaEnemy.
                if (timeBeforeEffect > 1.4f) {
                    blackScreen.enabled = false;
                    onceTime1 = true;
                    onceTime2 = true;
                    timeSkill1 += Time.deltaTime;
                    if (timeSkill1 > 0.3f) {
                        animator.speed = 1;
                        tgEnemy.SetAnimatorSpeed(1f);
                        timeBeforeEffect = 0;
                        timeSkill1 = 0;
                        animator.SetBool("Skill1", false);
                        enemy.manaEnemy -= 200f;
                        isSkill1 = false;
                        isRunningSkill1 = false;
                    } else {
                        tgEnemy.SetAnimatorSpeed(1f);
                        animator.speed = 1;
                        isMoving = false;
                    }
                }
            }

            // Same timeline as Skill1, with the other pair of effects. It clears isPressL, and its
            // tail is only 0.05 s before 35 mana is taken; it shares timeSkill1 with Skill1.
            if (isSkill5 && grouded) {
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
                    if (playerSoundOnceTime) {
                        playerSoundOnceTime = false;
                        AudioPlay.PlaySoundSkill();
                    }
                    animator.speed = 0;
                    tgEnemy.SetAnimatorSpeed(0f);
                    onceTime2 = false;
                    tempBeforeEffect2 = Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                    blackScreen.enabled = true;
                    beforeVelocity = tgEnemy.velocity;
                    tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                    tgEnemy.SetGravityScale(0f);
                    tgEnemy.SetIsStopUpdate(true);
                }

                if (timeBeforeEffect > 1.15f) {
                    Destroy(tempBeforeEffect2);
                }

                if (timeBeforeEffect > 1.4f) {
                    tgEnemy.SetIsStopUpdate(false);
                    tgEnemy.SetRig2DVelocity(beforeVelocity);
                    tgEnemy.SetGravityScale(500 / 100);
                    tgEnemy.KeyUpEvent();
                }

                if (timeBeforeEffect > 1.4f) {
                    blackScreen.enabled = false;
                    onceTime1 = true;
                    onceTime2 = true;
                    timeSkill1 += Time.deltaTime;
                    if (timeSkill1 > 0.05f) {
                        animator.speed = 1;
                        tgEnemy.SetAnimatorSpeed(1f);
                        timeBeforeEffect = 0;
                        timeSkill1 = 0;
                        animator.SetBool("Skill5", false);
                        isSkill5 = false;
                        enemy.manaEnemy -= 35f;
                    } else {
                        animator.speed = 1;
                        tgEnemy.SetAnimatorSpeed(1f);
                        isMoving = false;
                    }
                }
            }
            //So H kết hợp S
            if (isPressSH) {
                // While the timer is at or below 0.1 s isMoving is forced false. After that the
                // state and both the combo flag and isPressH are cleared.
                animator.SetBool("Attack12", true);
                timeAttack12 += Time.deltaTime;
                if (timeAttack12 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack12 = 0;
                    isPressH = false;
                    animator.SetBool("Attack12", false);
                    isPressSH = false;
                }
            }
            //So H kết hợp W
            if (isPressWH) {
                // The W, AW and DW H combos all play Attack17 and advance timeAttack17.
                animator.SetBool("Attack17", true);
                timeAttack17 += Time.deltaTime;
                if (timeAttack17 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack17 = 0;
                    isPressH = false;
                    animator.SetBool("Attack17", false);
                    isPressWH = false;
                }
            }

            //So H kết hợp AW
            if (isPressAWH) {
                animator.SetBool("Attack17", true);
                timeAttack17 += Time.deltaTime;
                if (timeAttack17 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack17 = 0;
                    isPressH = false;
                    animator.SetBool("Attack17", false);
                    isPressAWH = false;
                }
            }
            //So H kết hợp DW
            if (isPressDWH) {
                animator.SetBool("Attack17", true);
                timeAttack17 += Time.deltaTime;
                if (timeAttack17 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack17 = 0;
                    isPressH = false;
                    animator.SetBool("Attack17", false);
                    isPressDWH = false;
                }
            }

            //Attack J
            if (isPressJ) {
                // J's basic attack: Attack2 for just over 0.1 s, then isPressJ is cleared.
                animator.SetBool("Attack2", true);
                timeAttack2 += Time.deltaTime;
                if (timeAttack2 > 0.1f) {
                    timeAttack2 = 0;
                    animator.SetBool("Attack2", false);
                    isPressJ = false;
                }
            }
            //Skill3
            if (isSkill3) {
                // Skill3 follows the Skill1 timeline but has no grounded check. It has a 0.2 s
                // tail and takes 20 mana at the end.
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
                    if (playerSoundOnceTime) {
                        playerSoundOnceTime = false;
                        AudioPlay.PlaySoundSkill();
                    }
                    animator.speed = 0;
                    tgEnemy.SetAnimatorSpeed(0f);
                    onceTime2 = false;
                    tempBeforeEffect2 = Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                    blackScreen.enabled = true;
                    beforeVelocity = tgEnemy.velocity;
                    tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                    tgEnemy.SetGravityScale(0f);
                    tgEnemy.SetIsStopUpdate(true);
                }

                if (timeBeforeEffect > 1.15f) {
                    Destroy(tempBeforeEffect2);
                }

                if (timeBeforeEffect > 1.4f) {
                    tgEnemy.SetIsStopUpdate(false);
                    tgEnemy.SetRig2DVelocity(beforeVelocity);
                    tgEnemy.SetGravityScale(500 / 100);
                    tgEnemy.KeyUpEvent();
                }

                if (timeBeforeEffect > 1.4f) {
                    blackScreen.enabled = false;
                    onceTime1 = true;
                    onceTime2 = true;
                    timeSkill3 += Time.deltaTime;
                    if (timeSkill3 > 0.2f) {
                        animator.speed = 1;
                        tgEnemy.SetAnimatorSpeed(1f);
                        timeBeforeEffect = 0;
                        timeSkill3 = 0;
                        animator.SetBool("Skill3", false);
                        isSkill3 = false;
                        enemy.manaEnemy -= 20f;
                    } else {
                        animator.speed = 1;
                        tgEnemy.SetAnimatorSpeed(1f);
                        isMoving = false;
                    }
                }
            }
            //So J kết hợp S
            if (isPressSJ) {
                animator.SetBool("Attack14", true);
                timeAttack14 += Time.deltaTime;
                if (timeAttack14 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack14 = 0;
                    isPressJ = false;
                    animator.SetBool("Attack14", false);
                    isPressSJ = false;
                }
            }
            //So J kết hợp W
            if (isPressWJ) {
                animator.SetBool("Attack18", true);
                timeAttack18 += Time.deltaTime;
                if (timeAttack18 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack18 = 0;
                    isPressJ = false;
                    animator.SetBool("Attack18", false);
                    isPressWJ = false;
                }
            }

            //So J kết hợp AW
            if (isPressAWJ) {
                animator.SetBool("Attack18", true);
                timeAttack19 += Time.deltaTime;
                if (timeAttack19 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack19 = 0;
                    isPressJ = false;
                    animator.SetBool("Attack18", false);
                    isPressAWJ = false;
                }
            }
            //So J kết hợp DW
            if (isPressDWJ) {
                animator.SetBool("Attack18", true);
                timeAttack19 += Time.deltaTime;
                if (timeAttack19 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack19 = 0;
                    isPressJ = false;
                    animator.SetBool("Attack18", false);
                    isPressDWJ = false;
                }
            }

            //Attack K
            if (isPressK) {
                // K's basic attack: Attack6 for just over 0.1 s, then isPressK is cleared.
                animator.SetBool("Attack6", true);
                timeAttack6 += Time.deltaTime;
                if (timeAttack6 > 0.1f) {
                    timeAttack6 = 0;
                    animator.SetBool("Attack6", false);
                    isPressK = false;
                }
            }
            //Skill4
            if (isSkill4) {
                // Skill4 uses the same effects as Skill5 and needs no grounded check. Its 0.2 s
                // tail ends by taking 35 mana.
                isPressK = false;
                animator.SetBool("Skill4", true);
                if (onceTime1) {
                    onceTime1 = false;
                    tempBeforeEffect1 = Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
                }
                timeBeforeEffect += Time.deltaTime;
                if (timeBeforeEffect > 1.4f) {
                    Destroy(tempBeforeEffect1);
                }
                if (timeBeforeEffect > 0f && onceTime2) {
                    if (playerSoundOnceTime) {
                        playerSoundOnceTime = false;
                        AudioPlay.PlaySoundSkill();
                    }
                    animator.speed = 0;
                    tgEnemy.SetAnimatorSpeed(0f);
                    onceTime2 = false;
                    tempBeforeEffect2 = Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                    blackScreen.enabled = true;
                    beforeVelocity = tgEnemy.velocity;
                    tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                    tgEnemy.SetGravityScale(0f);
                    tgEnemy.SetIsStopUpdate(true);
                }

                if (timeBeforeEffect > 1.15f) {
                    Destroy(tempBeforeEffect2);
                }

                if (timeBeforeEffect > 1.4f) {
                    tgEnemy.SetIsStopUpdate(false);
                    tgEnemy.SetRig2DVelocity(beforeVelocity);
                    tgEnemy.SetGravityScale(500 / 100);
                    tgEnemy.KeyUpEvent();
                }

                if (timeBeforeEffect > 1.4f) {
                    blackScreen.enabled = false;
                    onceTime1 = true;
                    onceTime2 = true;
                    timeSkill4 += Time.deltaTime;
                    if (timeSkill4 > 0.2f) {
                        animator.speed = 1;
                        tgEnemy.SetAnimatorSpeed(1f);
                        timeBeforeEffect = 0;
                        timeSkill4 = 0;
                        animator.SetBool("Skill4", false);
                        isSkill4 = false;
                        enemy.manaEnemy -= 35f;
                    } else {
                        animator.speed = 1;
                        tgEnemy.SetAnimatorSpeed(1f);
                        isMoving = false;
                    }
                }
            }
            //So K kết hợp S
            if (isPressSK) {
                animator.SetBool("Attack15", true);
                timeAttack15 += Time.deltaTime;
                if (timeAttack15 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack15 = 0;
                    isPressK = false;
                    animator.SetBool("Attack15", false);
                    isPressSK = false;
                }
            }
            //So K kết hợp W
            if (isPressWK) {
                // The W, AW and DW K combos all play Attack19 and advance timeAttack19.
                animator.SetBool("Attack19", true);
                timeAttack19 += Time.deltaTime;
                if (timeAttack19 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack19 = 0;
                    isPressK = false;
                    animator.SetBool("Attack19", false);
                    isPressWK = false;
                }
            }

            //So K kết hợp AW
            if (isPressAWK) {
                animator.SetBool("Attack19", true);
                timeAttack19 += Time.deltaTime;
                if (timeAttack19 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack19 = 0;
                    isPressK = false;
                    animator.SetBool("Attack19", false);
                    isPressAWK = false;
                }
            }
            //So K kết hợp DW
            if (isPressDWK) {
                animator.SetBool("Attack19", true);
                timeAttack19 += Time.deltaTime;
                if (timeAttack19 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack19 = 0;
                    isPressK = false;
                    animator.SetBool("Attack19", false);
                    isPressDWK = false;
                }
            }

            //Attack L
            if (isPressL) {
                // L's basic attack: Attack10 for just over 0.1 s, then isPressL is cleared.
                animator.SetBool("Attack10", true);
                timeAttack10 += Time.deltaTime;
                if (timeAttack10 > 0.1f) {
                    timeAttack10 = 0;
                    animator.SetBool("Attack10", false);
                    isPressL = false;
                }
            }
            //So L kết hợp S
            if (isPressSL) {
                animator.SetBool("Attack13", true);
                timeAttack13 += Time.deltaTime;
                if (timeAttack13 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack13 = 0;
                    isPressL = false;
                    animator.SetBool("Attack13", false);
                    isPressSL = false;
                }
            }
            //So L kết hợp W
            if (isPressWL) {
                // The W, AW and DW L combos all play Attack16 and advance timeAttack16.
                animator.SetBool("Attack16", true);
                timeAttack16 += Time.deltaTime;
                if (timeAttack16 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack16 = 0;
                    isPressL = false;
                    animator.SetBool("Attack16", false);
                    isPressWL = false;
                }
            }

            //So L kết hợp AW
            if (isPressAWL) {
                animator.SetBool("Attack16", true);
                timeAttack16 += Time.deltaTime;
                if (timeAttack16 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack16 = 0;
                    isPressL = false;
                    animator.SetBool("Attack16", false);
                    isPressAWL = false;
                }
            }
            //So L kết hợp DW
            if (isPressDWL) {
                animator.SetBool("Attack16", true);
                timeAttack16 += Time.deltaTime;
                if (timeAttack16 <= 0.1f) {
                    isMoving = false;
                } else {
                    timeAttack16 = 0;
                    isPressL = false;
                    animator.SetBool("Attack16", false);
                    isPressDWL = false;
                }
            }
        }
        //ovverite moving

        if (!isPressH && !isPressJ && !isPressK && !isPressL) {
            // Runs last, so it overrides every earlier isMoving write. With no attack pressed it
            // becomes true; if A or D is also not held, the next check turns it false.
            isMoving = true;
        }

        // Nothing held gives false. Holding only A gives true from the line above, and holding an
        // attack leaves the value set earlier in this frame.
        if (!isPressA && !isPressD && !isPressH && !isPressJ && !isPressK && !isPressL) {
            isMoving = false;
        }
    }

    /// <summary>
    /// Ends guarding. Only the guard parameter that matches the current sitting state is cleared:
    /// DoDon1 when sitting, DoDon when standing.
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
    /// Starts guarding and stops movement. It sets DoDon1 when sitting and DoDon when standing.
    /// </summary>
    public void HoldButtonE() {
        isMoving = false;
        isPressE = true;
        isDoDon = true;
        if (isSitDown) {
            animator.SetBool("DoDon1", true);
        } else {
            animator.SetBool("DoDon", true);
        }
    }

    //animation
    private void Skill3Nakoruru() {
        if (swap == 1) {
            createdSkill1 = Instantiate(skill3GO, skill3Position.position, skill3Position.rotation);
            createdSkill1.GetComponent<Skill1Nakoruru>().playerEnemy = -1;
        } else {
            createdSkill1 = Instantiate(skill3GO, skill3Position.position, skill3Position.rotation);
            createdSkill1.GetComponent<Skill1Nakoruru>().playerEnemy = -1;
        }
    }

    private void AddForceX2() {
        // Adds a horizontal force of 600 toward -swap, so with swap 1 the push is to the left.
        rig2D.AddForce(Vector2.left * 600 * swap);
    }

    private void AddForceX() {
        // Adds a horizontal force of 1300 toward -swap.
        rig2D.AddForce(Vector2.left * 1300 * swap);
    }

    private void AddForceY() {
        // Adds an upward force of 500 whatever the facing.
        rig2D.AddForce(Vector2.up * 500);
    }

    private void SetTypeSkill(string typeSkill) {
        // The table at the top of Update can overwrite this on the next frame if the current state
        // is listed there.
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

    private void AddForceNormalAttackForward() {
        // Pushes toward -swap with Constant.instance.NormalAttack.
        rig2D.AddForce(Vector2.left * Constant.instance.NormalAttack * swap);
    }

    private void AddForceNormalAttackBack() {
        // Pushes toward +swap with 50 less than the forward push; for example, a NormalAttack of
        // 300 gives 250.
        rig2D.AddForce(Vector2.right * (Constant.instance.NormalAttack - 50f) * swap);
    }
}
