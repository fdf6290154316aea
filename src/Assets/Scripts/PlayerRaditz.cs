/*
 * Drives a player-controlled fighter by turning keyboard keys and on-screen button flags into
 * animator parameters, direct position steps, rigidbody forces and timed attack and skill
 * sequences that cost mana. Each Update first copies the animator's current layer-0 state into
 * flags, then runs charging, blocking, crouching, jumping, the walk/run/dash counters pressA and
 * pressD, and for each of H, J, K and L a press step, a classification step and timer blocks that
 * hold an animation for a fixed time. Key presses are also pushed into comboPress, whose leading
 * entries select the costly skills. The four skill sequences share onceTime1, onceTime2 and
 * timeBeforeEffect and use BeforeEffec1/BeforeEffec2 through tgPlayer to freeze and later restore
 * animator speed, velocity, gravity, updates and the AI script.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerRaditz : AbstractRaditz
{
    /// <summary>
    /// Makes a held A or D count as one tap: the first idle frame of a hold sets it false, bumps
    /// pressA or pressD and records the key in comboPress. UpButtonA, UpButtonD and the end of the
    /// dash set it true again.
    /// </summary>
    public bool boolNhanDiChuyen = true;
    /// <summary>
    /// onceTime1 and onceTime2 are shared by all four skill sequences. onceTime1 gates spawning the
    /// first pre-effect and onceTime2 gates the freeze. Both are re-armed once timeBeforeEffect
    /// passes 1.4 s.
    /// </summary>
    private bool onceTime1 = true;
    private bool onceTime2 = true;
    /// <summary>
    /// Latch that lets the Skill2 upward force apply only once per use. It is re-armed when Skill2
    /// ends; tempSkill3 and tempSkill4 do the same for their skills.
    /// </summary>
    private bool tempSkill = true;
    private bool tempSkill3 = true;
    private bool tempSkill4 = true;
    private bool tempAttack8 = true;
    /// <summary>
    /// Let the diagonal jump push apply only on the first frame isPressAW or isPressDW is true.
    /// They are re-armed on any frame the flag is false.
    /// </summary>
    private bool tempJumpAW = true;
    private bool tempJumpDW = true;
    public bool tempFlip1 = true;
    public bool tempFlip2 = true;

    public DramaGotenks dramaGotenks;

    /// <summary>
    /// Shown only while mana is at least 200, the amount Skill5 needs and spends.
    /// </summary>
    public GameObject s1;
    public GameObject s2;
    public GameObject s4;
    public GameObject s3;

    /// <summary>
    /// Start scans this list and keeps the last entry that is non-null and active as enemyActive.
    /// </summary>
    public List<GameObject> listEnemy;
    GameObject enemyActive;

    /// <summary>
    /// Skill sequences use this to set animator speed, velocity and gravity scale, toggle updates
    /// and toggle the AI script, and to read a velocity that is saved and later restored.
    /// </summary>
    public TrungGianPlayer tgPlayer;

    /// <summary>
    /// Velocity read from tgPlayer when a skill freezes, written back by BeforeEffec2.
    /// </summary>
    Vector2 beforeVelocity;
    float beforeSpeed;
    GameObject createdSkill1;

    /// <summary>
    /// Lets the skill sound in BeforeEffec1 play once. It is re-armed on every frame the Idle state
    /// is current and again on landing.
    /// </summary>
    bool playerSoundOnceTime = true;
    bool playerSoundRunningOnceTime = true;
    /// <summary>
    /// One-shot latch for the backward push of the D+K attack, re-armed when that attack's timer
    /// runs out.
    /// </summary>
    bool isAddForce = true;

    public bool isIdleAction;
    public bool isDiToiAction;
    public bool isDiLuiAction;
    public bool isChayLuiAction;
    public bool isJumpToiAction;
    public bool isJumpLuiAction;

    /// <summary>
    /// True while an attack or skill holds the character. With isMoving false it clears
    /// isNhanGiuNutDiChuyen, which blocks the A/D hold handlers.
    /// </summary>
    public bool isStop;
    public bool isSwap;
    public float timeSwap;

    /// <summary>
    /// Set when D arrives while an A tap is still counted (pressA == 1). While true it stops a new
    /// backward tap from being counted in HoldButtonD (facing unflipped) and HoldButtonA (facing
    /// flipped). The A and D release handlers clear it.
    /// </summary>
    public bool isXuLy;

    public bool isPressDownA;

    public SpriteRenderer blackScreen;

    public Transform beforeEffect;
    public GameObject beforeEffectGO;
    public GameObject beforeEffect1GO;
    public GameObject beforeEffectDoGO;
    public GameObject beforeEffectDo1GO;

    /// <summary>
    /// Hides the base class's static instance; Start points it at this component.
    /// </summary>
    public new static PlayerRaditz instance = null;

    public Transform skill1Trai;
    public Transform skill5Trai;

    public Transform skill1Phai;
    public Transform skill5Phai;

    public GameObject skill1GO;
    public GameObject skill5GO;

    /// <summary>
    /// Clock for the dash sequence, which runs while isFlash is true.
    /// </summary>
    float tempTime;
    bool isFlash;
    /// <summary>
    /// One timer decays both pressA and pressD after release. The dash also zeroes it every frame
    /// while it moves the character.
    /// </summary>
    float tempTime1;
    /// <summary>
    /// Time since comboPress became non-empty; the buffer is dropped after 0.6 s.
    /// </summary>
    float timeComboPress;

    public bool isPressA;
    public bool isPressD;
    public bool isPressW;
    public bool isPressE;
    public bool isPressH;
    public bool isPressJ;
    public bool isPressK;
    public bool isPressL;

    public bool isRunning;

    /// <summary>
    /// True for a jump started while isMoving was false. While set, every frame clears the A/D hold
    /// permits and both diagonal-jump flags. Landing clears it.
    /// </summary>
    public bool isJumpTaiCho;

    /// <summary>
    /// Diagonal jump flags, set by the hold handlers when a direction is held during a jump not
    /// started standing still.
    /// </summary>
    public bool isPressAW;
    public bool isPressDW;

    /// <summary>
    /// Variant flags for the H attack: 0 is neutral and the letters give the held key or jump
    /// state. Classification sets them; each one stays set until its own timer block clears it. The
    /// J, K and L groups below work the same way.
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

    /// <summary>
    /// Per-attack hold timers fed by Time.deltaTime. Some are shared by more than one variant; for
    /// example, the three air variants of K all add to timeAttack19.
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
    /// Shared clock for the freeze phase of whichever skill sequence is running; reset only when
    /// that sequence ends.
    /// </summary>
    float timeBeforeEffect;
    GameObject tempBeforeEffect1;
    GameObject tempBeforeEffect2;

    /// <summary>
    /// timeSkill1 times the end phase of both Skill1 and Skill5.
    /// </summary>
    float timeSkill1;
    float timeSkill2;
    float timeSkill3;
    float timeSkill4;

    /// <summary>
    /// time123, time1234, time1235 and time1236 count time since the last accepted H, J, K and L
    /// key press. time1237 paces the repeated jump calls from a held W.
    /// </summary>
    float time123, time1234, time1235, time1236, time1237;

    public Image backgroundHealthBar;
    public Image backgroundManaBar;
    /// <summary>
    /// On-screen Skill1 button. It works only from the Idle state, with no H attack running and
    /// mana at least 20, the amount the Skill1 sequence subtracts when it ends. Setting isSkill1
    /// starts that sequence on the next Update.
    /// </summary>
    public void PressButtonSkill1()
    {
        if (!isSkill1 && isIdleAction && !isPressH && manaPlayer >= 20)
        {
            isPressH = true;
            isSkill1 = true;
        }
    }

    /// <summary>
    /// On-screen Skill3 button, with the same idle and mana rules; the Skill3 sequence subtracts 20
    /// when it ends.
    /// </summary>
    public void PressButtonSkill3()
    {
        if (!isSkill3 && isIdleAction && !isPressJ && manaPlayer >= 20)
        {
            isPressJ = true;
            isSkill3 = true;
        }
    }

    /// <summary>
    /// On-screen Skill4 button; it needs 35 mana, which the Skill4 sequence subtracts.
    /// </summary>
    public void PressButtonSkill4()
    {
        if (!isSkill4 && isIdleAction && !isPressK && manaPlayer >= 35)
        {
            isPressK = true;
            isSkill4 = true;
        }
    }

    /// <summary>
    /// On-screen Skill5 button. Unlike the others it leaves isPressL alone and forces the animator
    /// into Idle before setting isSkill5, which starts the sequence that costs 200 mana.
    /// </summary>
    public void PressButtonSkill5()
    {
        if (!isSkill5 && isIdleAction && !isPressL && manaPlayer >= 200)
        {
            animator.Play("Idle", 0);
            isSkill5 = true;
        }
    }

    public override void Start()
    {
        // Set before base.Start runs, so anything the base does in Start already sees 200.
        maxManaPlayer = 200;
        base.Start();
        instance = this;
        // Keeps separate copies of the key lists in comboList and comboList2, so changing a
        // working list leaves its template as it was.
        comboTemplate = new List<string>()
        {
            "H","J","K","L",
        };

        comboList = new List<string>();
        foreach (var item in comboTemplate)
        {
            comboList.Add(item);
        }

        comboTemplate2 = new List<string>()
        {
            "SH","SK","SL","SJ",
        };

        comboList2 = new List<string>();
        foreach (var item in comboTemplate2)
        {
            comboList2.Add(item);
        }
        // Components are fetched after base.Start, so these assignments win over anything the base
        // set.
        animator = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();

        backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
        backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;

        animator.SetBool("Idle", true);

        // With several active enemies the last one in list order ends up as enemyActive.
        foreach (var item in listEnemy)
        {
            if(item != null && item.active)
            {
                enemyActive = item;
            }
        }
    }

    public override void Update()
    {
        // Base logic runs first each frame. The M key and the s1 indicator below are handled
        // before the isStopUpdate return, so they still work while the rest of Update is stopped.
        base.Update();
        if (Input.GetKeyDown(KeyCode.M))
        {
            dramaGotenks.enabled = true;
        }

        if(manaPlayer >= 200)
        {
            s1.active = true;
        } else
        {
            s1.active = false;
        }

        if (isStopUpdate)
            return;

        // Clamps mana charged past the maximum on a previous frame. Charging later in this frame
        // can push it over again until the next clamp.
        if (manaPlayer >= maxManaPlayer)
        {
            manaPlayer = maxManaPlayer;
        }

        backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
        backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;

        // The following checks copy the animator's current layer-0 state into flags. Each flag
        // follows the state actually playing, not the bools set this frame, so it changes only
        // after the animator transitions.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            playerSoundOnceTime = true;
            isIdleAction = true;
            // "SH" is the value typeAttack holds while idle. The air attack states below replace
            // it with a single key letter.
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


        // While running forward the count is pinned at 2, so HoldButtonA keeps taking its run
        // branch.
        if (isChayToiAction)
        {
            pressA = 2;
        }
        // swap mirrors every horizontal step and force: +1 when the sprite is not flipped, -1 when
        // it is. For example, the walk step x -= 0.065 * swap moves left by 0.065 when unflipped.
        if (sr.flipX == false)
        {
            swap = 1;
        }
        else
        {
            swap = -1;
        }

        // The buffer lives 0.6 s from when it first became non-empty, not from the last key.
        // Example: s at 0.0 s, a at 0.4 s, h at 0.65 s; the list is cleared at about 0.6 s, so h
        // starts a fresh list and no combo matches. An active Skill1 also clears it every frame.
        if (comboPress.Count > 0)
        {
            timeComboPress += Time.deltaTime;
            if (timeComboPress > 0.6f)
            {
                timeComboPress = 0;
                comboPress = new List<string>() { };
            }

            if (isSkill1)
            {
                timeComboPress = 0;
                comboPress = new List<string>() { };
            }
        }

        // pressA drops to 0 only 0.15 s after A is released. A new tap from Idle within that
        // window raises it to 2, which HoldButtonA turns into running.
        if (isPressA == false && pressA > 0)
        {
            tempTime1 += Time.deltaTime;
            if (tempTime1 > 0.15f)
            {
                tempTime1 = 0;
                pressA = 0;
            }
        }

        // While a walk state plays, its count is held at 1, so a press during the walk does not
        // reach the run or dash value.
        if (isDiToiAction)
        {
            pressA = 1;
        }

        if (isDiLuiAction)
        {
            pressD = 1;
        }

        if (isPressD == false && pressD > 0)
        {
            tempTime1 += Time.deltaTime;
            if (tempTime1 > 0.15f)
            {
                tempTime1 = 0;
                pressD = 0;
            }
        }

        Combo1();

        Combo2();


        // Charging can start only when grounded and idle, either from the U key or the on-screen U
        // button.
        if (Input.GetKeyDown(KeyCode.U) && grouded && isIdleAction)
        {
            animator.SetBool("ExtraPower", true);
            extraPowerSub.SetActive(true);
            extraPowerSub.transform.position = positionExtraPowerSub.position;
        }

        if(isPointerDownU && grouded && isIdleAction)
        {
            animator.SetBool("ExtraPower", true);
            extraPowerSub.SetActive(true);
            extraPowerSub.transform.position = positionExtraPowerSub.position;
        }


        // While U is held and the ExtraPower state is playing, mana rises by 45 per second; for
        // example, 2 s adds 90. The charge effects are kept on their anchor points each frame.
        if (Input.GetKey(KeyCode.U))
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

        if (isPointerDownU)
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



        // Charging ends when U is released, when neither U nor the on-screen button is held, or
        // when a damage state plays.
        if (Input.GetKeyUp(KeyCode.U))
        {
            animator.SetBool("ExtraPower", false);
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }

        if (isPointerDownU == false && !Input.GetKey(KeyCode.U))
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

        // P drives the Skill5 animator bool directly, apart from the isSkill5 sequence and its
        // mana cost.
        if (Input.GetKeyDown(KeyCode.P))
        {
            animator.SetBool("Skill5", true);
        }
        if (Input.GetKeyUp(KeyCode.P))
        {
            animator.SetBool("Skill5", false);
        }

        if (Input.GetKeyDown(KeyCode.E) && isSkill1)
        {
            animator.SetBool("Skill1", true);
        }
        if (Input.GetKeyUp(KeyCode.E))
        {
            animator.SetBool("Skill1", false);
        }

        // A held W calls HoldButtonW at most about once per 0.2 s. Pressing or releasing A or D
        // zeroes time1237 too, which delays the next repeat.
        time1237 += Time.deltaTime;
        if (time1237 > 0.2f)
        {
            if (Input.GetKey(KeyCode.W) && isAI == false)
            {
                HoldButtonW();
                time1237 = 0;

            }
            if (isPointerDownW && isAI == false)
            {
                HoldButtonW();
                time1237 = 0;

            }
        }

        if (isJumpTaiCho)
        {
            isGiuNutA = false;
            isGiuNutD = false;

            isPressAW = false;
            isPressDW = false;

        }


        // speedUp still holds last frame's value here, because it is recomputed further down. It
        // is vertical velocity / 18, so 0.04 means about 0.72 upward.
        if (speedUp > 0.04f)
        {
            isJumping = true;
        }

        if (isJumping)
        {
            pressA = 0;
            pressD = 0;
        }
        // Landing is detected once grounded with speedUp below -0.02 (vertical velocity under
        // about -0.36). Every jump and direction flag is reset and both hold permits are re-armed.
        if (isJumping && grouded && speedUp < -0.02f)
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

        // A forward tap still counted while D is pressed: the count moves to D, the walk bools
        // drop, and isXuLy blocks a new backward tap until a release.
        if (pressA == 1 && isPressD)
        {
            pressA = 0;
            pressD = 1;
            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
            animator.SetBool("Idle", false);
            isXuLy = true;
        }

        if (isChayLuiAction)
        {
            pressD = 2;
            pressA = 0;
        }

        // Walking forward without A held drops the movement bools so the animator can leave DiToi,
        // while keeping the tap count at 1.
        if (isDiToiAction && !isPressA)
        {
            pressA = 1;
            pressD = 0;
            animator.SetBool("DiToi", false);
            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
            animator.SetBool("Idle", false);
        }

        // Holding A and D together cancels both counts and both walks. If the character is also
        // running, the run is cancelled too.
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

        // Clears a stale A flag while idle, so the next attack press from Idle is not classified
        // as an A variant.
        if (isIdleAction && isPressA)
        {
            isPressA = false;
        }

        speedUp = rig2D.velocity.y / 18;

        animator.SetBool("Grounded", grouded);

        // A standing jump feeds vertical speed into the JumpTaiCho float. On the ground all three
        // jump floats are forced to -2.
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

        // When isMoving is true, neither branch runs and the hold permission keeps its last value.
        if (isStop && !isMoving)
        {
            isNhanGiuNutDiChuyen = false;
        }

        if (!isStop && !isMoving)
        {
            isNhanGiuNutDiChuyen = true;
        }

        // A key-down gives A the hold permit only when no backward count is pending (pressD == 0).
        if (Input.GetKeyDown(KeyCode.A) && isAI == false && isNhanGiuNutDiChuyen && pressD == 0)
        {
            isGiuNutA = true;
            time1237 = 0;
        }

        if (Input.GetKey(KeyCode.A) && isAI == false && isNhanGiuNutDiChuyen)
        {
            HoldButtonA();
        }

        if (isPointerDownA && isAI == false && isNhanGiuNutDiChuyen)
        {
            HoldButtonA();
        }

        if (Input.GetKeyUp(KeyCode.A) && isAI == false)
        {
            UpButtonA();
            time1237 = 0;
        }

        // Diagonal jump (A during a jump): the hold permits are cleared, and a single push of
        // jumpToiLui is applied on the first flagged frame, to the left when unflipped and to the
        // right when flipped.
        if (isAI == false)
        {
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



        if (Input.GetKeyDown(KeyCode.D) && isAI == false && isNhanGiuNutDiChuyen && pressA == 0)
        {
            isGiuNutD = true;
            time1237 = 0;
        }

        if (Input.GetKey(KeyCode.D) && isAI == false && isNhanGiuNutDiChuyen)
        {
            HoldButtonD();
        }

        if (isPointerDownD && isAI == false && isNhanGiuNutDiChuyen)
        {
            HoldButtonD();
        }

        if (Input.GetKeyUp(KeyCode.D) && isAI == false)
        {
            UpButtonD();
            time1237 = 0;
        }

        // A backward count above 1 (a second tap, or the ChayLui state) starts the dash.
        if (pressD > 1)
        {
            isFlash = true;
        }

        // Dash timeline on tempTime: up to 0.05 s it sets ChayLui; from 0.05 to 0.1 s it spawns a
        // teleport effect each frame and hides the sprite; from 0.1 to 0.25 s it moves 0.85 * swap
        // per frame (about 9 frames, roughly 7.6 units at 60 fps); from 0.25 to 0.28 s it spawns
        // another effect; after 0.45 s it restores everything.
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
                tempTime1 = 0;
                Vector2 velocity = transform.position;
                velocity.x += 0.85f * swap;
                transform.position = velocity;
            }

            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }

            if (tempTime > 0.45f)
            {
                Instantiate(effectJump, positionEffectJump.position, positionEffectJump.rotation);
                tempTime = 0f;
                animator.SetBool("ChayLui", false);
                pressD = 0;
                boolNhanDiChuyen = true;
                sr.enabled = true;
                isFlash = false;
            }
        }



        // Backward diagonal jump: same as the forward one, but the single push is to the right
        // when unflipped.
        if (isAI == false)
        {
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

        if (Input.GetKeyDown(KeyCode.S) && isAI == false)
        {
            PressButtonS();
        }

        if (Input.GetKey(KeyCode.S) && isAI == false)
        {
            HoldButtonS();
        }

        if(isPointerDownS && isAI == false)
        {
            HoldButtonS();
        }


        if (Input.GetKeyUp(KeyCode.S) && isAI == false)
        {
            UpButtonS();
        }

        // E starts a block, choosing the crouching DoDon1 or standing DoDon bool from isSitDown.
        // While isDoDon is true, both movement counts stay at 0.
        if (Input.GetKeyDown(KeyCode.E) && isAI == false)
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

        if (isDoDon)
        {
            isMoving = false;
            pressA = 0;
            pressD = 0;
        }
        if (Input.GetKey(KeyCode.E) && isAI == false)
        {
            HoldButtonE();
        }
        if (isPointerDownE && isAI == false)
        {
            HoldButtonE();
        }

        if (Input.GetKeyUp(KeyCode.E) && isAI == false)
        {
            UpButtonE();
        }

        // A new H key press is accepted only 0.1 s after the last accepted one and only when not
        // running forward. It records "h" for the combo checks. The on-screen PressButtonH sets
        // isPressH without adding to comboPress.
        time123 += Time.deltaTime;
        if (time123 > 0.1f && Input.GetKeyDown(KeyCode.H) && isAI == false && isPressH == false && isChayToiAction == false)
        {
            isPressH = true;
            comboPress.Add("h");
            time123 = 0;
        }

        // Runs on every frame isPressH is true. The skill checks look only at the first entries of
        // comboPress; for example, ["s","a","h"] with at least 15 mana selects Skill1. A buffer
        // that begins with another key does not match.
        if (isPressH && isAI == false)
        {
            if (comboPress.Count >= 3 && comboPress[0] == "s" && comboPress[1] == "a" && comboPress[2] == "h" && manaPlayer >= 15)
            {
                typeAttack = "Skill1";
                isSkill1 = true;
            }

            if (comboPress.Count >= 4 && comboPress[0] == "a" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "h" && manaPlayer >= 20)
            {
                typeAttack = "Skill2";
                isSkill2 = true;
            }

            // When no skill matches, each held direction or state sets its own variant flag. The
            // neutral variant needs the Idle state and no other H variant.
            if (isSkill1 == false && isSkill2 == false)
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
                if (isPressA == false && isPressD == false && isPressAH == false && isPressDH == false && isPressSH == false
                    && isPressWH == false && isPressAWH == false && isPressDWH == false && isIdleAction)
                {
                    isPress0H = true;
                }
            }
        }





        // Skill1 timeline on timeBeforeEffect. First frame: both pre-effects spawn, the animator
        // and tgPlayer's animator stop, the screen goes black and BeforeEffec1 freezes. At 1.15 s
        // the second effect is removed; after 1.4 s the first goes, BeforeEffec2 runs every frame,
        // and 0.3 s more pass at normal speed with isStop set. Then 20 mana is spent. The clock
        // uses Time.deltaTime, so it advances while animator speed is 0.
        if (isSkill1 && isAI == false)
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

            if (timeBeforeEffect > 0f && onceTime2)
            {
                animator.speed = 0;
                tgPlayer.SetAnimatorSpeedEnemy(0f);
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

                timeSkill1 += Time.deltaTime;
                if (timeSkill1 > 0.3f)
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1f);
                    timeBeforeEffect = 0;
                    timeSkill1 = 0f;
                    animator.SetBool("Skill1", false);
                    manaPlayer -= 20;
                    isSkill1 = false;
                    isStop = false;
                }
                else
                {
                    tgPlayer.SetAnimatorSpeedEnemy(1f);
                    animator.speed = 1;
                    isMoving = false;
                    isStop = true;
                }
            }
        }

        // Skill2 has no freeze. If grounded, it applies a single 1600 upward force, holds 0.3 s,
        // then spends 20 mana and re-arms the latch.
        if (isSkill2 && isAI == false)
        {
            isPressH = false;
            animator.SetBool("Skill2", true);

            if (grouded && tempSkill == true)
            {
                rig2D.AddForce(Vector2.up * 1600f);
                tempSkill = false;
            }

            timeSkill2 += Time.deltaTime;
            if (timeSkill2 > 0.3f)
            {
                timeSkill2 = 0f;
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



        // Ground H attacks play Attack4 for 0.3 s with isStop set, then clear their own flag and
        // isPressH. The crouch and air variants below only stop movement and do not set isStop;
        // the crouch variant lasts 0.05 s.
        if (isPress0H && isAI == false)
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

        if (isPressAH && isAI == false)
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

        if (isPressDH && isAI == false)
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

        if (isPressSH && isAI == false)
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

        // The three air H variants share timeAttack17. When more than one is set, the timer gains
        // deltaTime once per set flag.
        if (isPressWH && isAI == false)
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

        if (isPressAWH && isAI == false)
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

        if (isPressDWH && isAI == false)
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



        // A new J key press is accepted 0.1 s after the last accepted one; "j" goes into the combo
        // buffer.
        time1234 += Time.deltaTime;
        if (time1234 > 0.1f && Input.GetKeyDown(KeyCode.J) && isAI == false && isPressJ == false && isChayToiAction == false)
        {
            isPressJ = true;
            comboPress.Add("j");
            time1234 = 0;
        }

        if (isPressJ && isAI == false)
        {
            // A buffer starting s, d, j with at least 15 mana selects Skill3. The backward air
            // variant also needs the JumpLui state.
            if (comboPress.Count >= 3 && comboPress[0] == "s" && comboPress[1] == "d" && comboPress[2] == "j" && manaPlayer >= 15)
            {
                isSkill3 = true;
                typeAttack = "Skill3";
            }

            if (isSkill3 == false)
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
                if (isPressAJ == false && isPressDJ == false && isPressSJ == false && isPressWJ == false && isPressAWJ == false && isPressDWJ == false && isIdleAction)
                {
                    isPress0J = true;
                }
            }
        }



        // Skill3 has the same freeze timeline as Skill1. After 1.4 s, if grounded, it applies a
        // single 1400 upward force and an 800 * swap push to the left, holds 0.2 s, then spends 20
        // mana.
        if (isSkill3 && isAI == false)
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

            if (timeBeforeEffect > 0f && onceTime2)
            {
                animator.speed = 0;
                tgPlayer.SetAnimatorSpeedEnemy(0f);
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

                if (grouded && tempSkill3 == true)
                {
                    rig2D.AddForce(Vector2.up * 1400f);
                    rig2D.AddForce(Vector2.left * 800f * swap);
                    tempSkill3 = false;
                }

                timeSkill3 += Time.deltaTime;
                if (timeSkill3 > 0.2f)
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1f);
                    timeBeforeEffect = 0;
                    timeSkill3 = 0f;
                    animator.SetBool("Skill3", false);
                    isSkill3 = false;
                    manaPlayer -= 20;
                    tempSkill3 = true;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1f);
                    isMoving = false;
                    isStop = true;
                }
            }
        }


        // Ground J attacks play Attack2 for 0.2 s; the crouch variant plays Attack14 for 0.3 s
        // without isStop.
        if (isPress0J && isAI == false)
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

        if (isPressAJ && isAI == false)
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

        if (isPressDJ && isAI == false)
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

        if (isPressSJ && isAI == false)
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

        if (isPressWJ && isAI == false)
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

        // The forward and backward air J variants add to timeAttack19, the same timer the air K
        // variants use.
        if (isPressAWJ && isAI == false)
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

        if (isPressDWJ && isAI == false)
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




        // A K key press needs 0.2 s since the last accepted one. A buffer starting a, d, s, a, k
        // with at least 35 mana selects Skill4.
        time1235 += Time.deltaTime;
        if (time1235 > 0.2f && Input.GetKeyDown(KeyCode.K) && isAI == false && isPressK == false && isChayToiAction == false)
        {
            isPressK = true;
            comboPress.Add("k");
            time1235 = 0;
        }

        if (isPressK && isAI == false)
        {
            if (comboPress.Count >= 5 && comboPress[0] == "a" && comboPress[1] == "d" && comboPress[2] == "s" && comboPress[3] == "a" && comboPress[4] == "k" && manaPlayer >= 35)
            {
                isSkill4 = true;
                typeAttack = "Skill4";
            }

            if (isSkill4 == false)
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
                // The neutral K variant checks only the A/D keys, the diagonal K flags and the
                // Idle state.
                if (isPressA == false && isPressD == false && isPressAWK == false && isPressDWK == false && isIdleAction)
                {
                    isPress0K = true;
                }
            }
        }

        // Skill4 uses the second pair of pre-effect prefabs with the same freeze timeline. After
        // 1.4 s it applies a single 1800 upward force and a 500 * swap push if grounded, holds 0.2
        // s, then spends 35 mana.
        if (isSkill4 && isAI == false)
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

            if (timeBeforeEffect > 0f && onceTime2)
            {
                animator.speed = 0;
                tgPlayer.SetAnimatorSpeedEnemy(0f);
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

                if (grouded && tempSkill4 == true)
                {
                    rig2D.AddForce(Vector2.up * 1800f);
                    rig2D.AddForce(Vector2.left * 500f * swap);
                    tempSkill4 = false;
                }

                timeSkill4 += Time.deltaTime;
                if (timeSkill4 > 0.2f)
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1f);
                    timeBeforeEffect = 0;
                    timeSkill4 = 0f;
                    animator.SetBool("Skill4", false);
                    isSkill4 = false;
                    manaPlayer -= 35;
                    tempSkill4 = true;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1f);
                    isStop = true;
                    isMoving = false;
                }
            }
        }

        if (isPress0K && isAI == false)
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

        if (isPressAK && isAI == false)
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

        // The backward K attack adds a single 650 * swap push to the left at its start; isAddForce
        // re-arms when its 0.3 s ends.
        if (isPressDK && isAI == false)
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
                timeAttack3 = 0;
                isPressK = false;
                animator.SetBool("Attack6", false);
                isPressDK = false;
                isAddForce = true;
                isStop = false;
            }
        }

        if (isPressSK && isAI == false)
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

        if (isPressWK && isAI == false)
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

        if (isPressAWK && isAI == false)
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

        if (isPressDWK && isAI == false)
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


        // An L key press needs 0.2 s since the last accepted one. A buffer starting d, s, a, l
        // with at least 200 mana selects Skill5.
        time1236 += Time.deltaTime;
        if (time1236 > 0.2f && Input.GetKeyDown(KeyCode.L) && isAI == false && isPressL == false && isChayToiAction == false)
        {
            isPressL = true;
            comboPress.Add("l");
            time1236 = 0;
        }

        if (isPressL && isAI == false)
        {
            if (comboPress.Count >= 4 && comboPress[0] == "d" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "l" && manaPlayer >= 200)
            {
                isSkill5 = true;
                typeAttack = "Skill5";
            }

            if (isSkill5 == false)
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
                // The diagonal L variants depend only on the diagonal jump flags, with no extra
                // jump-state check.
                if (isPressAW)
                {
                    isPressAWL = true;
                }
                if (isPressDW)
                {
                    isPressDWL = true;
                }
                if (isPressA == false && isPressD == false && isPressAWL == false && isPressDWL == false && isIdleAction)
                {
                    isPress0L = true;
                }
            }
        }

        // Skill5 follows the Skill4 freeze timeline, except that the second effect is removed at
        // 1.35 s. Its end phase uses timeSkill1, shared with Skill1, and spends 200 mana.
        if (isSkill5 && isAI == false)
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

            if (timeBeforeEffect > 0f && onceTime2)
            {
                animator.speed = 0;
                tgPlayer.SetAnimatorSpeedEnemy(0f);
                onceTime2 = false;
                tempBeforeEffect2 = Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                BeforeEffec1();
            }

            if (timeBeforeEffect > 1.35f)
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
                    tgPlayer.SetAnimatorSpeedEnemy(1f);
                    timeBeforeEffect = 0;
                    timeSkill1 = 0f;
                    animator.SetBool("Skill5", false);
                    isSkill5 = false;
                    manaPlayer -= 200;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1;
                    tgPlayer.SetAnimatorSpeedEnemy(1f);
                    isMoving = false;
                    isStop = true;
                }
            }
        }

        // Ground L attacks play Attack10 for 0.3 s; the crouch and air variants hold 0.05 s
        // without isStop.
        if (isPress0L && isAI == false)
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

        if (isPressAL && isAI == false)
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

        if (isPressDL && isAI == false)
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

        if (isPressSL && isAI == false)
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

        if (isPressWL && isAI == false)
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

        if (isPressAWL && isAI == false)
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

        if (isPressDWL && isAI == false)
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



        // These two checks run in order, so isMoving ends up true only when A or D is held and no
        // attack key is active.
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
    /// Freeze step: saves tgPlayer's velocity, then zeroes velocity and gravity, stops updates and
    /// disables the AI script. The skill sound plays once until playerSoundOnceTime is re-armed. It
    /// must be followed by BeforeEffec2.
    /// </summary>
    void BeforeEffec1()
    {
        beforeVelocity = tgPlayer.velocity;

        tgPlayer.SetRig2DVelocity(new Vector2(0, 0));
        tgPlayer.SetGravityScale(0f);

        tgPlayer.SetIsStopUpdate(true);
        tgPlayer.SetEnableAIScript(false);

        if (playerSoundOnceTime)
        {
            playerSoundOnceTime = false;
            AudioPlay.PlaySoundSkill();
        }
    }

    /// <summary>
    /// Restore step: re-enables updates and the AI script, writes back the saved velocity and sets
    /// gravity to a fixed 5 rather than a saved value. The skills call it on every frame after 1.4
    /// s until they end.
    /// </summary>
    void BeforeEffec2()
    {
        tgPlayer.SetIsStopUpdate(false);

        tgPlayer.SetRig2DVelocity(beforeVelocity);
        tgPlayer.SetGravityScale(5f);

        tgPlayer.SetEnableAIScript(true);
    }

    #region Animation Event
    /// <summary>
    /// These methods are not called in this class; the region marks them as animation event
    /// targets, which Unity invokes by name.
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
    #endregion

    /// <summary>
    /// On-screen attack buttons. Each is refused while running forward or during Skill3 or Skill4,
    /// and it zeroes its key's press timer. It does not add to comboPress, so these buttons alone
    /// never complete a combo.
    /// </summary>
    public override void PressButtonH()
    {
        if (isAI == false && isPressH == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
        {
            isPressH = true;
            time123 = 0;
        }
    }

    public override void PressButtonJ()
    {
        if (isAI == false && isPressJ == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
        {
            isPressJ = true;
            time1234 = 0;
        }
    }

    public override void PressButtonK()
    {
        if (isAI == false && isPressK == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
        {
            isPressK = true;
            time1235 = 0;
        }
    }

    public override void PressButtonL()
    {
        if (isAI == false && isPressL == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
        {
            isPressL = true;
            time1236 = 0;
        }
    }

    /// <summary>
    /// A always moves toward -x. When unflipped it is the forward key (pressA, DiToi, walk 0.065 or
    /// run 0.3 per frame, recorded as "a"). When flipped it acts as backward (pressD, DiLui,
    /// recorded as "d"), and x += 0.065 * swap with swap -1 still lowers x. Steps are per frame, so
    /// speed follows frame rate: 0.065 at 60 fps is about 3.9 units per second.
    /// </summary>
    public void HoldButtonA()
    {
        // Holding A withdraws D's hold permit, so D holds are ignored until A is released.
        isGiuNutD = false;

        if (isGiuNutA == true)
        {
            if (sr.flipX == false)
            {
                if (isIdleAction && boolNhanDiChuyen == true)
                {
                    boolNhanDiChuyen = false;
                    if (isPressW == false)
                    {
                        isPressA = true;
                        isMoving = true;
                    }

                    pressA++;
                    pressD = 0;
                    comboPress.Add("a");
                }

                isPressA = true;

                if (isPressW && isJumping && isMoving && isJumpTaiCho == false)
                {
                    isPressAW = true;
                }
                if (isPressA == true && isMoving == true && isJumping == false && isSitDown == false)
                {
                    if (pressA == 1)
                    {
                        animator.SetBool("DiToi", true);
                        Vector2 velocity = transform.position;
                        velocity.x -= 0.065f * swap;
                        transform.position = velocity;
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
                if (isIdleAction && boolNhanDiChuyen == true && isXuLy == false)
                {
                    boolNhanDiChuyen = false;
                    if (isPressW == false)
                    {
                        isPressD = true;
                        isMoving = true;
                    }
                    pressD++;
                    pressA = 0;
                    comboPress.Add("d");
                }

                isPressD = true;

                if (isPressW && isJumping && isMoving && isJumpTaiCho == false)
                {
                    isPressDW = true;
                }

                // Backward movement has only a walk step at pressD == 1; a higher count goes to
                // the dash in Update instead.
                if (isPressD == true && isMoving == true && isJumping == false && isSitDown == false && pressD == 1)
                {
                    animator.SetBool("DiLui", true);
                    Vector2 velocity = transform.position;
                    velocity.x += 0.065f * swap;
                    transform.position = velocity;
                }
            }
        }
    }

    /// <summary>
    /// Release of A: clears whichever role A had for the current facing, re-arms tap counting, and
    /// gives D its hold permit back. A run count is reset to 0 only when releasing from a run.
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
    /// Mirror of HoldButtonA: D always moves toward +x. It is the backward key when unflipped and
    /// the forward/run key when flipped.
    /// </summary>
    public void HoldButtonD()
    {
        isGiuNutA = false;
        if (isGiuNutD == true)
        {
            if (sr.flipX == false)
            {
                if (isIdleAction && boolNhanDiChuyen == true && isXuLy == false)
                {
                    boolNhanDiChuyen = false;
                    if (isPressW == false)
                    {
                        isPressD = true;
                        isMoving = true;
                    }
                    pressD++;
                    pressA = 0;
                    comboPress.Add("d");
                }

                isPressD = true;

                if (isPressW && isJumping && isMoving && isJumpTaiCho == false)
                {
                    isPressDW = true;
                }

                if (isPressD == true && isMoving == true && isJumping == false && isSitDown == false && pressD == 1)
                {
                    animator.SetBool("DiLui", true);
                    Vector2 velocity = transform.position;
                    velocity.x += 0.065f * swap;
                    transform.position = velocity;
                }
            }
            else
            {
                if (isIdleAction && boolNhanDiChuyen == true)
                {
                    boolNhanDiChuyen = false;
                    if (isPressW == false)
                    {
                        isPressA = true;
                        isMoving = true;
                    }

                    pressA++;
                    pressD = 0;
                    comboPress.Add("a");
                }

                isPressA = true;

                if (isPressW && isJumping && isMoving && isJumpTaiCho == false)
                {
                    isPressAW = true;
                }

                if (isPressA == true && isMoving == true && isJumping == false && isSitDown == false)
                {
                    if (pressA == 1)
                    {
                        animator.SetBool("DiToi", true);
                        Vector2 velocity = transform.position;
                        velocity.x -= 0.065f * swap;
                        transform.position = velocity;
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

    /// <summary>
    /// Release of D: mirror of UpButtonA, returning A's hold permit.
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
    /// Holding S stops movement and sets the crouch bool. isSitDown is not set here.
    /// </summary>
    public override void HoldButtonS()
    {
        isMoving = false;
        isPressS = true;
        animator.SetBool("Ngoi", true);
    }

    /// <summary>
    /// Releasing S clears the crouch and both block bools, so a crouching block ends with the
    /// crouch.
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
    /// Keeps the block bool that matches the current crouch state set while E is held.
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
    /// Jump: zeroes both movement counts. Because &amp;&amp; binds tighter than ||, force is
    /// applied only when grounded and idle or walking, so a run does not qualify. A jump started
    /// while isMoving is false is marked standing (isJumpTaiCho).
    /// </summary>
    public void HoldButtonW()
    {
        isPressW = true;
        pressA = 0;
        pressD = 0;
        if (grouded && isIdleAction || (grouded && isDiToiAction || grouded && isDiLuiAction))
        {
            rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
            if (isMoving == false)
            {
                isJumpTaiCho = true;
            }
        }
    }
}
