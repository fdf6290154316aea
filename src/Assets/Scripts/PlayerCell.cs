/*
 * Drives the player-controlled fighter each frame. It reads keyboard keys and on-screen pointer
 * flags and turns them into walking, running, a dash, jumps, blocking and attacks, and it copies
 * the Animator's current state back into fields such as isIdleAction. Key presses are appended as
 * letters to comboPress. When an attack key arrives, that list is matched from its first entry
 * against fixed sequences to start a mana-costing skill; otherwise a plain attack is picked from
 * the current direction, crouch or jump state. Almost every action is a flag set in one frame and
 * cleared later by a timer fed with Time.deltaTime, so the order of the blocks in Update matters.
 * During a skill wind-up the Animator is paused, a black overlay is shown and tgPlayer is frozen
 * through BeforeEffec1, then released through BeforeEffec2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerCell : AbstractCell
{
    /// <summary>
    /// Points at the last PlayerCell whose Start has run; nothing in this class clears it again.
    /// </summary>
    public static PlayerCell instance = null;
    public GameObject s1, s2, s4, s3;
    /// <summary>
    /// Scanned once in Start to pick enemyActive; entries that are null or inactive are skipped.
    /// </summary>
    public List<GameObject> listEnemy;
    GameObject enemyActive;
    /// <summary>
    /// Receives the freeze and release calls during every skill wind-up, and SetAnimatorSpeedEnemy
    /// with 0 and then 1 around it.
    /// </summary>
    public TrungGianPlayer tgPlayer;
    /// <summary>
    /// Velocity of tgPlayer saved by BeforeEffec1 and written back by BeforeEffec2.
    /// </summary>
    Vector2 beforeVelocity;
    float beforeSpeed;
    GameObject createdSkill1;
    /// <summary>
    /// Gate that counts a movement press once. HoldButtonA and HoldButtonD clear it when they bump
    /// pressA or pressD from Idle, and key release or the end of the dash sets it back, so a key
    /// held down for many frames counts as a single tap.
    /// </summary>
    public bool boolNhanDiChuyen = true;
    /// <summary>
    /// Mirrors of the Animator's current layer-0 state, refreshed near the top of Update before any
    /// input is handled.
    /// </summary>
    public bool isIdleAction, isDiToiAction, isDiLuiAction, isChayLuiAction, isJumpToiAction, isJumpLuiAction;
    /// <summary>
    /// isStop is true while an attack or skill timer is running. Together with isMoving it decides
    /// isNhanGiuNutDiChuyen, which gates keyboard movement.
    /// </summary>
    public bool isStop, isSwap;
    public float timeSwap;
    /// <summary>
    /// Wind-up latches for the skills. onceTime1 guards spawning the first pre-effect, and
    /// onceTime2 guards pausing the Animator and calling BeforeEffec1. Both are set back to true
    /// once the wind-up passes 1.4 s.
    /// </summary>
    private bool onceTime1 = true;
    private bool onceTime2 = true;
    /// <summary>
    /// Latches that let Skill2, Skill3 and Skill4 apply their launch force in only one frame; each
    /// is restored when its skill ends.
    /// </summary>
    private bool tempSkill = true;
    private bool tempSkill3 = true;
    private bool tempSkill4 = true;
    /// <summary>
    /// Set when a forward walk meets a held D. While it is true, the D-side branches of HoldButtonA
    /// and HoldButtonD do not count a new press. UpButtonA and UpButtonD clear it.
    /// </summary>
    public bool isXuLy;
    private bool tempAttack8 = true;
    /// <summary>
    /// One-shot latches for the sideways push of a directional jump; each re-arms in any frame
    /// where its isPressAW or isPressDW flag is false.
    /// </summary>
    private bool tempJumpAW = true, tempJumpDW = true;
    public bool tempFlip1 = true, tempFlip2 = true;
    public bool isPressDownA;
    /// <summary>
    /// Overlay that is enabled at the start of each skill wind-up and disabled once the wind-up
    /// passes 1.4 s.
    /// </summary>
    public SpriteRenderer blackScreen;
    public Transform beforeEffect;
    public GameObject beforeEffectGO, beforeEffect1GO;
    public GameObject beforeEffectDoGO, beforeEffectDo1GO;
    public Transform skill1Trai, skill5Trai, skill1Phai, skill5Phai;
    public GameObject skill1GO, skill5GO;
    /// <summary>
    /// Lets BeforeEffec1 play the skill sound once; it is re-armed whenever the Animator is in Idle
    /// and on landing.
    /// </summary>
    private bool playerSoundOnceTime = true;
    private bool playerSoundRunningOnceTime = true;
    /// <summary>
    /// Elapsed time of the current dash sequence, measured from the frame isFlash became true.
    /// </summary>
    private float tempTime;
    private bool isFlash;
    /// <summary>
    /// Release timer shared by the A and D keys. After 0.15 s with the key up, pressA or pressD
    /// drops to 0. The dash also zeroes it while it moves the body.
    /// </summary>
    private float tempTime1;
    /// <summary>
    /// Time since comboPress became non-empty; it is not reset when further letters arrive.
    /// </summary>
    private float timeComboPress = 0f;
    #region bool attack
    /// <summary>
    /// Held-direction and attack-key flags. An attack key flag such as isPressH stays true from the
    /// press until the attack or skill it started finishes, which also blocks a repeat press of
    /// that key.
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
    public bool isJumpTaiCho = false;
    public bool isPressAW = false, isPressDW = false;
    /// <summary>
    /// Attack variant flags. The last letter is the attack key, and the prefix is the state it was
    /// pressed in: 0 standing idle, A or D walking, S crouching, W vertical jump, AW or DW
    /// directional jump. Each selects an Animator bool and is cleared by its own timer.
    /// </summary>
    public bool isPress0H = false, isPressAH = false, isPressDH = false, isPressSH = false, isPressWH = false, isPressAWH = false, isPressDWH = false;
    public bool isPress0J = false, isPressAJ = false, isPressDJ = false, isPressSJ = false, isPressWJ = false, isPressAWJ = false, isPressDWJ = false;
    public bool isPress0K = false, isPressAK = false, isPressDK = false, isPressWK = false, isPressAWK = false, isPressDWK = false;
    public bool isPress0L = false, isPressAL = false, isPressDL = false, isPressSL = false, isPressWL = false, isPressAWL = false, isPressDWL = false;
    /// <summary>
    /// Lets the D+K attack push the body once per attack.
    /// </summary>
    private bool isAddForce = true;
    /// <summary>
    /// Elapsed-time accumulators for the attack variants. Some variants share one accumulator; for
    /// example, timeAttack19 serves both the jump K attacks and the directional jump J attacks.
    /// </summary>
    public float timeAttack4, timeAttack2, timeAttack6, timeAttack10;
    public float timeAttack1, timeAttack4D, timeAttack9, timeAttack2D, timeAttack7, timeAttack3, timeAttack5, timeAttack8;
    public float timeAttack12, timeAttack14, timeAttack15, timeAttack13;
    public float timeAttack16, timeAttack17, timeAttack18, timeAttack19;
    /// <summary>
    /// Wind-up clock shared by Skill1, Skill3, Skill4 and Skill5, with milestones at 1.15 s and 1.4
    /// s.
    /// </summary>
    private float timeBeforeEffect;
    private GameObject tempBeforeEffect1, tempBeforeEffect2;
    /// <summary>
    /// Post-wind-up timers; Skill5 reuses timeSkill1.
    /// </summary>
    private float timeSkill1, timeSkill2, timeSkill3, timeSkill4;
    /// <summary>
    /// Cooldown clocks for H, J, K, L and W in that order; each is zeroed when its key is accepted.
    /// </summary>
    private float time123 = 0f;
    private float time1234 = 0f;
    private float time1235 = 0f;
    private float time1236 = 0f;
    private float time1237 = 0f;
    #endregion
    #region slider
    /// <summary>
    /// Bars drawn through Image.fillAmount as current over max; for example, 150 mana over 200
    /// gives 0.75.
    /// </summary>
    public Image backgroundHealthBar;
    public Image backgroundManaBar;
    #endregion
    // Use this for initialization
    public override void Start()
    {
        // The mana cap is 200, which is also the full cost of Skill5. It is assigned before
        // base.Start is called.
        maxManaPlayer = 200f;
        base.Start();
        PlayerCell.instance = this;
        // comboList and comboList2 are filled with copies of the template entries, so the lists
        // and templates are separate List objects.
        comboTemplate = new List<string> { "J", "L", "K", "H" };
        comboList = new List<string>();
        foreach (var x in comboTemplate)
        {
            comboList.Add(x);
        }
        comboTemplate2 = new List<string> { "SH", "SJ", "SL", "SK" };
        comboList2 = new List<string>();
        foreach (var x in comboTemplate2)
        {
            comboList2.Add(x);
        }

        // gán component vào animator và spriteRenderer
        animator = GetComponent<Animator>();
        sr = GetComponent<SpriteRenderer>();

        // gán slider hp và mp
        backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
        // Both bars are drawn from the starting values before the first Update.
        backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;

        animator.SetBool("Idle", true);

        // If several enemies are active, the last one in the list wins; if none is, enemyActive
        // stays null.
        foreach (var x in listEnemy)
        {
            if (x != null && x.active)
            {
                enemyActive = x;
            }
        }

    }

    // Update is called once per frame
    public override void Update()
    {
        // base.Update runs first. The s1 object then shows whenever mana has reached 200, the
        // Skill5 threshold. This toggle comes before the isStopUpdate return, so it keeps working
        // while the rest of Update is skipped.
        base.Update();
        if (manaPlayer >= 200f)
        {
            s1.SetActive(true);
        }
        else
        {
            s1.SetActive(false);
        }
        if (isStopUpdate)
        {
            return;
        }
        // Only the upper bound is clamped. The ExtraPower charge further down can push mana past
        // the cap for the rest of the frame, and the value is clamped again at the start of the
        // next frame.
        if (manaPlayer >= maxManaPlayer)
        {
            manaPlayer = maxManaPlayer;
        }
        backgroundHealthBar.fillAmount = hpPlayer / maxHpPlayer;
        backgroundManaBar.fillAmount = manaPlayer / maxManaPlayer;

        // kiem tra neu ở motion này thì tắt tất cả animation attack
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            // Idle re-arms the skill sound, resets typeAttack to SH and hides effectDiToi.
            playerSoundOnceTime = true;
            isIdleAction = true;
            //type -> gán cho mô tả animation ( ví dụ: phím a đã được tác động nhân vật đang di chuyển sang trái)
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
        // The running sound is requested in every frame spent in ChayToi.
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

        // While an aerial attack state plays, typeAttack names the key that launched it: Attack17
        // H, Attack18 J, Attack19 K, Attack16 L.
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
        // Running keeps pressA at 2, so the run branch in HoldButtonA and HoldButtonD stays
        // selected.
        if (isChayToiAction)
        {
            pressA = 2;
        }

        // mô tả thời gian hướng mắt của nhân vật theo flip.X của spriteRenderer
        if (!sr.flipX)
        {
            // swap is +1 when the sprite is unflipped and -1 when it is flipped. Every horizontal
            // offset and force below is multiplied by it, so one formula serves both facings.
            swap = 1;
        }
        else
        {
            swap = -1;
        }

        // mô tả thời gian nhấn phím của nhận vật, nếu thời gian nhấn phính lớn hơn n mili giây
        // , mảng input tất cả bị xóa
        if (comboPress.Count > 0)
        {
            // Because the timer is not reset when a letter is added, a whole sequence must fit in
            // 0.6 s from its first letter. For example, S, A and H at 0, 0.25 and 0.5 s still
            // match, but an H at 0.7 s lands in a fresh list. A running Skill1 also empties the
            // list each frame.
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

        // nếu biến isPressA đang là false , và pressA lớn hơn 0
        if (!isPressA && pressA > 0)
        {
            // bắt đầu đếm thời gian tempTime1 -> = 0.15f thì thả phím di chuyển
            tempTime1 += Time.deltaTime;
            // Release timer for A: once A has been up for more than 0.15 s, the tap count pressA
            // is forgotten. A new press from Idle before then raises pressA to 2, which
            // HoldButtonA turns into a run.
            if (tempTime1 > 0.15f)
            {
                tempTime1 = 0f;
                pressA = 0;
            }
        }

        // nếu nhân vật trong trạng thái DiToi thì biến pressA = 1 ( di chuyển và đứng )
        if (isDiToiAction)
        {
            pressA = 1;
        }

        // The backward walk state pins the D count at 1, just as DiToi does for A.
        if (isDiLuiAction)
        {
            pressD = 1;
        }

        if (!isPressD && pressD > 0)
        {
            // Same release timer for D. It shares tempTime1 with A, so time built up while one key
            // is released counts toward the other.
            tempTime1 += Time.deltaTime;
            if (tempTime1 > 0.15f)
            {
                tempTime1 = 0f;
                pressD = 0;
            }
        }
        // gọi hàm Combo1
        Combo1();

        // gọi hàm Combo2
        Combo2();

        // kiểm tra tubUp 117
        if (Input.GetKeyDown(KeyCode.U))
        {
            // kiểm tra grouded( người chơi đang đứng dưới đất ), kiểm tra trạng thái động tác isIdleAction
            if (grouded == true && isIdleAction == true)
            {
                // gán giá trị cho animation ExtraPower= true;
                animator.SetBool("ExtraPower", true);
                // ExtraPower starts only from standing Idle on the ground; the sub-effect is moved
                // to its anchor.
                extraPowerSub.SetActive(true);
                extraPowerSub.transform.position = positionExtraPowerSub.position;
            }
        }

        // sự kiện khi người chơi tác động ( nhấn nút phím )
        if (isPointerDownU)
        {
            // kiểm tra người chơi trên đất và trong trạng thái Idle
            if (grouded == true && isIdleAction == true)
            {
                // gán giá trị cho animation ExtraPower = true
                animator.SetBool("ExtraPower", true);
                extraPowerSub.SetActive(true);
                extraPowerSub.transform.position = positionExtraPowerSub.position;
            }
        }


        // sự kiện liên tục nhấn phím (nhấn giữ phím)
        if (Input.GetKey(KeyCode.U))
        {
            //gán animation phím U = true;
            animator.SetBool("ExtraPower", true);

            // kiếm tra tính trạng animator đang là ExtraPower
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("ExtraPower"))
            {
                // tăng tốc độ chạy mana
                manaPlayer += Time.deltaTime * 45f;

                //kích hoạt hiệu ứng năng lượng
                extraPower.SetActive(true);
                // Charging adds 45 mana per second only while the Animator is actually in
                // ExtraPower; from 0 mana the 200 cap takes about 4.4 s.
                extraPowerSub.SetActive(true);

                //gán vị trí cho hiệu ứng năng lượng
                extraPower.transform.position = positionExtraPower.position;
                extraPowerSub.transform.position = positionExtraPowerSub.position;
            }
        }

        // The on-screen U button runs the same charge as the held key, with its own 45 per second.
        if (isPointerDownU)
        {
            //gán animation phím U = true;
            animator.SetBool("ExtraPower", true);

            // kiếm tra tính trạng animator đang là ExtraPower
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("ExtraPower"))
            {
                // tăng tốc độ chạy mana
                manaPlayer += Time.deltaTime * 45f;

                //kích hoạt hiệu ứng năng lượng
                extraPower.SetActive(true);
                extraPowerSub.SetActive(true);

                //gán vị trí cho hiệu ứng năng lượng
                extraPower.transform.position = positionExtraPower.position;
                extraPowerSub.transform.position = positionExtraPowerSub.position;
            }
        }

        // nếu giữ nút U và chuyển sang state khác thì biến animation ExtraPower = false và ẩn hiệu ứng năng lượng ( đang trong trạng thái nhân vật khác )
        // nếu thả nút phím U
        if (Input.GetKeyUp(KeyCode.U))
        {
            // gán animation ExtraPower = false
            animator.SetBool("ExtraPower", false);

            // ẩn hiệu ứng năng lượng
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }

        // ExtraPower is switched off in every frame where neither the key nor the on-screen button
        // is held.
        if (isPointerDownU == false && !Input.GetKey(KeyCode.U))
        {
            // gán animation ExtraPower = false
            animator.SetBool("ExtraPower", false);

            // ẩn hiệu ứng năng lượng
            extraPower.SetActive(false);
            extraPowerSub.SetActive(false);
        }

        // nếu nhân vật chuyển sang trạng thái bị đánh
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged1") || animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged2"))
        {
            // gán animation ExtraPower = false
            animator.SetBool("ExtraPower", false);

            // ẩn hiệu ứng năng lượng
            extraPower.SetActive(false);
            // Being hit hides the charge effects even if U is still held; the held-key block sets
            // the ExtraPower bool again on the next frame.
            extraPowerSub.SetActive(false);
        }

        // kiểm tra tubUp 112
        if (Input.GetKeyDown(KeyCode.P))
        {
            // P drives the Skill5 Animator bool directly, without the mana check or wind-up of the
            // L sequence.
            animator.SetBool("Skill5", true);
        }

        if (Input.GetKeyUp(KeyCode.P))
        {
            animator.SetBool("Skill5", false);
        }

        // kiểm tra tubUp 101
        if (Input.GetKeyDown(KeyCode.E) && isSkill1)
        {
            // E can also set the Skill1 bool while isSkill1 is true; releasing E clears it.
            animator.SetBool("Skill1", true);
        }

        if (Input.GetKeyUp(KeyCode.E))
        {
            animator.SetBool("Skill1", false);
        }

        // W cooldown: a held W or on-screen W calls HoldButtonW at most once per 0.2 s. Pressing
        // or releasing A or D also zeroes this clock, so a jump cannot fire within 0.2 s of a
        // direction change.
        time1237 += Time.deltaTime;

        if (time1237 > 0.2f)
        {
            if (Input.GetKey(KeyCode.W))
            {
                if (isAI == false)
                {
                    HoldButtonW();
                    time1237 = 0f;
                }

            }
            if (isPointerDownW)
            {
                if (isAI == false)
                {
                    HoldButtonW();
                    time1237 = 0f;
                }
            }
        }

        if (isJumpTaiCho)
        {
            // A vertical jump cancels directional input for its whole duration.
            isGiuNutA = false;
            isGiuNutD = false;
            isPressAW = false;
            isPressDW = false;
        }

        // speedUp still holds last frame's value here, since it is recomputed further down. A
        // value of 0.04 means an upward velocity of 0.72 (0.04 × 18).
        if (speedUp > 0.04f)
        {
            isJumping = true;
        }

        if (isJumping)
        {
            //Animation
            pressA = 0;
            pressD = 0;
        }

        if (isJumping && grouded && speedUp < -0.02f)
        {
            // Landing means being grounded while falling faster than 0.36 units per second (0.02 ×
            // 18). It clears every jump and direction flag, re-enables both direction keys,
            // returns to Idle and plays the jump sound.
            isJumpTaiCho = false;
            isJumping = false;

            // Nhay nut W

            isPressW = false;
            isPressAW = false;
            isPressDW = false;

            // Nhay nut A
            isPressA = false;

            // Nhay nut D
            isPressD = false;

            isGiuNutD = true;
            isGiuNutA = true;

            //ANimation
            animator.SetBool("Idle", true);
            AudioPlay.PlaySoundJump(1);
            playerSoundOnceTime = true;
        }

        if (pressA == 1 && isPressD == true)
        {
            // Walking forward and then holding D moves the count to the D side, drops the walk
            // bools, and sets isXuLy so the D branches ignore new taps until a key is released.
            pressA = 0;
            pressD = 1;
            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
            animator.SetBool("Idle", false);
            isXuLy = true;
        }

        if (isChayLuiAction)
        {
            // The backward run state pins the D count at 2, which keeps the dash condition below
            // true.
            pressD = 2;
            pressA = 0;
        }

        // isDiToiAction là state trong animation
        if (isDiToiAction && isPressA == false)
        {
            // Still in the DiToi state after A was released: the walk count stays at 1 and the
            // bools are cleared so the Animator can leave DiToi.
            pressA = 1;
            pressD = 0;
            animator.SetBool("DiToi", false);
            animator.SetBool("DiToi", false);
            animator.SetBool("DiLui", false);
            animator.SetBool("Idle", false);
        }

        // nếu nhấn A và D cùng lúc thì dừng di chuyển
        if (isPressA == true && isPressD == true)
        {
            // Holding A and D together cancels both counters and both walk bools.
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

        // kiểm tra nếu đang ở trạng thái Idle mà isPressA đang bật (true)
        if (isIdleAction == true && isPressA == true)
        {
            // Idle means no walk is in progress, so a leftover isPressA is cleared.
            isPressA = false;
        }

        // Vertical velocity scaled by 1/18; for example, 9 units/s upward gives 0.5. It feeds the
        // jump blend floats, which are forced to -2 while grounded.
        speedUp = rig2D.velocity.y / 18f;
        animator.SetBool("Grounded", grouded);
        if (isJumpTaiCho)
        {
            animator.SetFloat("JumpTaiCho", speedUp);
        }
        if (grouded == true)
        {
            animator.SetFloat("JumpTaiCho", -2f);
            animator.SetFloat("JumpToi", -2f);
            animator.SetFloat("JumpLui", -2f);
        }

        // Here isNhanGiuNutDiChuyen is updated only when isMoving is false. A running attack
        // (isStop) blocks keyboard movement, and its end re-enables it.
        if (isStop == true && isMoving == false)
        {
            isNhanGiuNutDiChuyen = false;
        }

        if (isStop == false && isMoving == false)
        {
            isNhanGiuNutDiChuyen = true;
        }

        // Kiểm tra sự kiện phím A
        if (Input.GetKeyDown(KeyCode.A))
        {
            if (isAI == false)
            {
                // A key press arms isGiuNutA only when no D tap count is pending, and it restarts
                // the W cooldown.
                if (isNhanGiuNutDiChuyen == true && pressD == 0)
                {
                    isGiuNutA = true;
                    time1237 = 0f;
                }
            }
        }

        if (Input.GetKey(KeyCode.A))
        {
            if (isAI == false)
            {
                if (isNhanGiuNutDiChuyen == true)
                {
                    // HoldButtonA runs in every frame the key is held and applies the per-frame
                    // step itself.
                    HoldButtonA();
                }
            }
        }

        if (isPointerDownA)
        {
            if (isAI == false)
            {
                if (isNhanGiuNutDiChuyen == true)
                {
                    HoldButtonA();
                }
            }
        }

        if (Input.GetKeyUp(KeyCode.A))
        {
            if (isAI == false)
            {
                // Release resets the walk and run bools for whichever role A had, and restarts the
                // W cooldown.
                UpButtonA();
                time1237 = 0f;
            }
        }

        if (isAI == false)
        {
            // Directional jump from A. Both direction keys stay disabled while airborne, and the
            // JumpToi blend tracks speedUp. The sideways push is applied once per jump through
            // tempJumpAW; with swap 1 it is jumpToiLui toward -x, and with swap -1 toward +x.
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



        if (Input.GetKeyDown(KeyCode.D))
        {
            if (isAI == false)
            {
                // Mirror of A: D arms isGiuNutD only when no A tap count is pending.
                if (isNhanGiuNutDiChuyen == true && pressA == 0)
                {
                    isGiuNutD = true;
                    time1237 = 0f;
                }

            }
        }

        if (Input.GetKey(KeyCode.D))
        {
            if (isAI == false)
            {
                if (isNhanGiuNutDiChuyen == true)
                {
                    HoldButtonD();
                }

            }
        }

        if (isPointerDownD)
        {
            if (isAI == false)
            {
                if (isNhanGiuNutDiChuyen == true)
                {
                    HoldButtonD();
                }

            }
        }

        if (Input.GetKeyUp(KeyCode.D))
        {
            if (isAI == false)
            {
                UpButtonD();
                time1237 = 0f;
            }
        }
        // A second D tap inside the release window (pressD 2) starts the dash; the backward run
        // state also sets pressD to 2.
        if (pressD > 1)
        {
            isFlash = true;
        }

        if (isFlash)
        {
            // Dash timeline on tempTime. Up to 0.05 s the ChayLui bool is set. From 0.05 to 0.1 s
            // a teleportion effect spawns each frame and the sprite is hidden. From 0.1 to 0.25 s
            // the body moves 0.85 × swap per frame, and from 0.25 to 0.28 s more teleports spawn.
            // The step is per frame, so at 60 fps about 9 frames cover roughly 7.6 units.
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
                // Zeroing the release timer here keeps pressD from dropping to 0 while the dash
                // moves.
                tempTime1 = 0f;
                Vector2 v2 = transform.position;
                v2.x += 0.85f * swap;
                transform.position = v2;
            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }
            if (tempTime > 0.45f)
            {
                Instantiate(effectJump, positionEffectJump.position, positionEffectJump.rotation);
                // After 0.45 s a jump effect spawns, the sprite returns, pressD goes back to 0,
                // and boolNhanDiChuyen is re-armed so the next D press counts from 1.
                tempTime = 0f;
                animator.SetBool("ChayLui", false);
                pressD = 0;
                boolNhanDiChuyen = true;
                sr.enabled = true;
                isFlash = false;
            }
        }

        if (isAI == false)
        {
            // Directional jump from D, the mirror of the AW block. It pushes toward +x when swap
            // is 1 and is latched by tempJumpDW.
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

        if (Input.GetKeyDown(KeyCode.S) && isAI == false)
        {
            // S goes first to PressButtonS on the key-down frame, then to HoldButtonS while held
            // and to UpButtonS on release.
            PressButtonS();
        }

        if (Input.GetKey(KeyCode.S) && isAI == false)
        {
            HoldButtonS();
        }

        if (isPointerDownS)
        {
            if (isAI == false)
            {
                HoldButtonS();
            }
        }


        if (Input.GetKeyUp(KeyCode.S) && isAI == false)
        {
            UpButtonS();
        }

        // Kiểm tra sự kiện nút E
        if (Input.GetKeyDown(KeyCode.E) && isAI == false)
        {
            // E starts blocking. isDoDon holds the body in place each frame until UpButtonE clears
            // it, and the crouching block uses DoDon1.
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

        // nếu isDoDon đang là true bắt đầu chuẩn bị với đấm 
        if (isDoDon == true)
        {
            // While blocking, both tap counters are zeroed every frame, so a walk or dash cannot
            // start.
            isMoving = false;
            pressA = 0;
            pressD = 0;
        }

        if (Input.GetKey(KeyCode.E) && isAI == false)
        {
            HoldButtonE();
        }

        if (isPointerDownE)
        {
            if (isAI == false)
            {
                HoldButtonE();
            }
        }

        if (Input.GetKeyUp(KeyCode.E) && isAI == false)
        {
            UpButtonE();
        }

        // skill và Attack
        time123 += Time.deltaTime;

        if (time123 > 0.1f && Input.GetKeyDown(KeyCode.H) && isAI == false && isPressH == false && isChayToiAction == false)
        {
            // H is accepted only after a 0.1 s cooldown, while no H attack is pending and the
            // player is not running; it appends h to comboPress.
            isPressH = true;
            comboPress.Add("h");
            time123 = 0f;
        }
        if (isPressH == true && isAI == false)
        {
            // Matching reads comboPress from index 0, so the sequence must be the first entries in
            // the list. For example, [s,a,h] with at least 15 mana selects Skill1. The two checks
            // cannot both match, because their first letters differ.
            if (comboPress.Count >= 3 && comboPress[0] == "s" && comboPress[1] == "a" && comboPress[2] == "h" && manaPlayer >= 15f)
            {
                // skill 1
                typeAttack = "Skill1";
                isSkill1 = true;
            }

            // [a,s,a,h] with at least 20 mana selects Skill2.
            if (comboPress.Count >= 4 && comboPress[0] == "a" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "h" && manaPlayer >= 20f)
            {
                //Skill combo 1
                typeAttack = "Skill2";
                isSkill2 = true;
            }

            if (isSkill1 == false && isSkill2 == false)
            {

                // Without a skill, each state test may set its own variant flag. The idle variant
                // is taken only when none of the others is set and the Animator is in Idle.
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

                if (isPressA == false && isPressD == false &&
                    isPressAH == false && isPressDH == false &&
                    isPressSH == false && isPressWH == false &&
                    isPressAWH == false && isPressDWH == false &&
                    isIdleAction == true)
                {
                    isPress0H = true;
                }
            }

        }

        if (isSkill1 == true && isAI == false)
        {
            // Skill wind-up, the same shape as Skill3, Skill4 and Skill5. On the first frame the
            // Animator is paused, tgPlayer gets SetAnimatorSpeedEnemy(0), the second pre-effect
            // and the black screen appear, and BeforeEffec1 runs. Time.deltaTime is not affected
            // by animator.speed, so timeBeforeEffect keeps growing.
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

            if (timeBeforeEffect > 0f && onceTime2 == true)
            {
                animator.speed = 0f;
                tgPlayer.SetAnimatorSpeedEnemy(0);
                onceTime2 = false;
                tempBeforeEffect2 = Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                BeforeEffec1();
            }

            if (timeBeforeEffect > 1.15f)
            {
                // At 1.15 s the second pre-effect is removed; at 1.4 s the first one is removed
                // too and BeforeEffec2 runs.
                Destroy(tempBeforeEffect2);
            }

            if (timeBeforeEffect > 1.4f)
            {
                BeforeEffec2();
            }

            // khi kết thúc đoạn hoàn chiêu thì tiếp tục skill
            // tắt màu đen và tiếp tục skill
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;

                // After the wind-up, the skill holds isStop for 0.3 s, then restores the Animator
                // speed, clears the Skill1 bool and deducts 20 mana.
                timeSkill1 += Time.deltaTime;
                if (timeSkill1 > 0.3f)
                {
                    animator.speed = 1f;
                    tgPlayer.SetAnimatorSpeedEnemy(1);
                    timeBeforeEffect = 0f;
                    timeSkill1 = 0f;
                    animator.SetBool("Skill1", false);
                    manaPlayer -= 20f;
                    isSkill1 = false;
                    isStop = false;
                }
                else
                {
                    tgPlayer.SetAnimatorSpeedEnemy(1);
                    animator.speed = 1f;
                    isMoving = false;
                    isStop = true;
                }
            }
        }

        // Skill2 has no wind-up: one upward force of 1600 if grounded, 0.3 s of isStop, then 20
        // mana is deducted and tempSkill is re-armed.
        if (isSkill2 == true && isAI == false)
        {
            isPressH = false;
            animator.SetBool("Skill2", true);
            if (grouded == true && tempSkill == true)
            {
                rig2D.AddForce(Vector2.up * 1600f);
                tempSkill = false;
            }
            timeSkill2 += Time.deltaTime;
            // Skill này không cần hiệu ứng hóa tuyến
            // còn nếu có skill hóa tuyến thì phải cho hiệu ứng trước skill đã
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

        if (isPress0H == true && isAI == false)
        {
            // Standing H: Attack4 for 0.3 s with isStop set, then the flags clear and isPressH is
            // free again.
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

        if (isPressAH == true && isAI == false)
        {
            // Walking H reuses Attack4 and also drops isPressA so the walk stops; the backward
            // walk version below drops isPressD.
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
                timeAttack4D = 0f;
                isPressH = false;
                animator.SetBool("Attack4", false);
                isPressDH = false;
                isStop = false;
            }
        }

        if (isPressSH == true && isAI == false)
        {
            // Crouching H plays Attack12. It holds isMoving false for only 0.05 s and does not set
            // isStop.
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

        if (isPressWH == true && isAI == false)
        {
            // Jump H variants all play Attack17 and share timeAttack17; while that state plays,
            // Update sets typeAttack to H.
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
                timeAttack17 = 0f;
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
                timeAttack17 = 0f;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressDWH = false;
            }
        }


        time1234 += Time.deltaTime;

        if (time1234 > 0.1f && Input.GetKeyDown(KeyCode.J) && isAI == false && isPressJ == false && isChayToiAction == false)
        {
            // J works like H with its own 0.1 s cooldown, time1234, and appends j.
            isPressJ = true;
            comboPress.Add("j");
            time1234 = 0f;
        }
        if (isPressJ == true && isAI == false)
        {
            // [s,d,j] with at least 15 mana starts Skill3.
            if (comboPress.Count >= 3 && comboPress[0] == "s" && comboPress[1] == "d" && comboPress[2] == "j" && manaPlayer >= 15f)
            {
                // skill 3
                isSkill3 = true;
                typeAttack = "Skill3";
            }
            if (isSkill3 == false)
            {

                if (isPressA == true && isDiToiAction == true)
                {
                    // J uses the same state tests as H. Its idle variant ignores isPressA and
                    // isPressD and relies on the other J flags and the Idle state.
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

                if (isPressDW == true && isJumping == true && isJumpLuiAction == true)
                {
                    isPressDWJ = true;
                }

                if (isPressAJ == false && isPressDJ == false &&
                    isPressSJ == false && isPressWJ == false &&
                    isPressAWJ == false && isPressDWJ == false &&
                    isIdleAction == true)
                {
                    isPress0J = true;
                }
            }

        }

        if (isSkill3 == true && isAI == false)
        {
            // Skill3 uses the same wind-up. Then, if grounded, it pushes up by 1400 and by 800
            // toward -x times swap, holds isStop for 0.2 s and deducts 20 mana.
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
                animator.speed = 0f;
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

            // khi kết thúc đoạn hoàn chiêu thì tiếp tục skill
            // tắt màu đen và tiếp tục skill
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;

                if (grouded == true && tempSkill3 == true)
                {
                    rig2D.AddForce(Vector2.up * 1400f);
                    rig2D.AddForce(Vector2.left * 800f * swap);
                    tempSkill3 = false;
                }
                timeSkill3 += Time.deltaTime;
                if (timeSkill3 > 0.2f)
                {
                    animator.speed = 1f;
                    tgPlayer.SetAnimatorSpeedEnemy(1);
                    timeBeforeEffect = 0f;
                    timeSkill3 = 0f;
                    animator.SetBool("Skill3", false);
                    isSkill3 = false;
                    manaPlayer -= 20f;
                    tempSkill3 = true;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1f;
                    tgPlayer.SetAnimatorSpeedEnemy(1);
                    isMoving = false;
                    isStop = true;
                }
            }
        }

        if (isPress0J == true && isAI == false)
        {
            // Standing J: Attack2 for 0.2 s; the walking versions share the bool but keep their
            // own timers.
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
                timeAttack9 = 0f;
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
                timeAttack2D = 0f;
                isPressJ = false;
                animator.SetBool("Attack2", false);
                isPressDJ = false;
                isStop = false;
            }
        }

        if (isPressSJ == true && isAI == false)
        {
            // Crouching J plays Attack14 for 0.3 s without setting isStop.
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
                timeAttack18 = 0f;
                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressWJ = false;
            }
        }

        if (isPressAWJ == true && isAI == false)
        {
            // The directional jump J variants play Attack18 but time themselves with timeAttack19,
            // the accumulator the jump K attacks also use.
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
                timeAttack19 = 0f;
                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressDWJ = false;
            }
        }

        time1235 += Time.deltaTime;

        if (time1235 > 0.2f && Input.GetKeyDown(KeyCode.K) && isAI == false && isPressK == false && isChayToiAction == false)
        {
            // K has a 0.2 s cooldown, longer than those of H and J.
            isPressK = true;
            comboPress.Add("k");
            time1235 = 0f;
        }
        if (isPressK == true && isAI == false)
        {
            // [a,d,s,a,k] with at least 35 mana starts Skill4, which then costs 35.
            if (comboPress.Count >= 5 && comboPress[0] == "a" && comboPress[1] == "d" && comboPress[2] == "s" && comboPress[3] == "a" && comboPress[4] == "k" && manaPlayer >= 35f)
            {
                // skill 4
                isSkill4 = true;
                typeAttack = "Skill4";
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

                if (isPressA == false && isPressD == false && isPressAWK == false && isPressDWK == false && isIdleAction == true)
                {
                    // The idle K variant checks fewer flags than H and J do; the crouch and
                    // vertical-jump K flags are not part of its test.
                    isPress0K = true;
                }
            }

        }

        if (isSkill4 == true && isAI == false)
        {
            // Skill4 uses the Do pre-effects. Then, if grounded, it launches by 1800 up and 500
            // toward -x times swap; 0.2 s later it ends and deducts 35 mana.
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
                animator.speed = 0f;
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


            // khi kết thúc đoạn hoàn chiêu thì tiếp tục skill
            // tắt màu đen và tiếp tục skill
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;

                if (grouded == true && tempSkill4 == true)
                {
                    rig2D.AddForce(Vector2.up * 1800f);
                    rig2D.AddForce(Vector2.left * 500f * swap);
                    tempSkill4 = false;
                }
                timeSkill4 += Time.deltaTime;
                if (timeSkill4 > 0.2f)
                {
                    animator.speed = 1f;
                    tgPlayer.SetAnimatorSpeedEnemy(1);
                    timeBeforeEffect = 0f;
                    timeSkill4 = 0f;
                    animator.SetBool("Skill4", false);
                    isSkill4 = false;
                    manaPlayer -= 35f;
                    tempSkill4 = true;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1f;
                    tgPlayer.SetAnimatorSpeedEnemy(1);
                    isStop = true;
                    isMoving = false;
                }
            }
        }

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
                timeAttack6 = 0f;
                animator.SetBool("Attack6", false);
                isPressK = false;
                isStop = false;
                isPress0K = false;
            }
        }

        if (isPressAK == true && isAI == false)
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

        if (isPressDK == true && isAI == false)
        {
            // Backward K plays Attack6 with a single push of 650 toward -x times swap, latched by
            // isAddForce until the attack ends.
            animator.SetBool("Attack6", true);
            if (isAddForce)
            {
                rig2D.AddForce(Vector2.left * 650f * swap);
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
                isAddForce = true;
                isPressK = false;
                animator.SetBool("Attack6", false);
                isPressDK = false;
                isStop = false;
            }
        }

        if (isPressSK == true && isAI == false)
        {
            // Crouching K plays Attack15 for 0.3 s without setting isStop.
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

        if (isPressWK == true && isAI == false)
        {
            // Jump K variants play Attack19 and share timeAttack19 for their 0.05 s window.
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
                timeAttack19 = 0f;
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
                timeAttack19 = 0f;
                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressDWK = false;
            }
        }

        time1236 += Time.deltaTime;

        if (time1236 > 0.2f && Input.GetKeyDown(KeyCode.L) && isAI == false && isPressL == false && isChayToiAction == false)
        {
            // L shares the 0.2 s cooldown length of K and appends l.
            isPressL = true;
            comboPress.Add("l");
            time1236 = 0f;
        }
        if (isPressL == true && isAI == false)
        {
            // [d,s,a,l] needs the full 200 mana, which Skill5 then deducts, so a Skill5 from a
            // full bar leaves 0.
            if (comboPress.Count >= 4 && comboPress[0] == "d" && comboPress[1] == "s" && comboPress[2] == "a" && comboPress[3] == "l" && manaPlayer >= 200f)
            {
                // skill 5
                isSkill5 = true;
                typeAttack = "Skill5";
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

                if (isPressAW == true)
                {
                    // The directional jump L flags are set from isPressAW and isPressDW alone,
                    // without the jumping or jump-state checks used for the other keys.
                    isPressAWL = true;
                }

                if (isPressDW == true)
                {
                    isPressDWL = true;
                }

                if (isPressA == false && isPressD == false && isPressAWL == false && isPressDWL == false && isIdleAction == true)
                {
                    isPress0L = true;
                }
            }


        }

        if (isSkill5 == true && isAI == false)
        {
            // Skill5 follows the Skill4 wind-up with the Do pre-effects but applies no force; it
            // reuses timeSkill1 for its 0.3 s tail.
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
                animator.speed = 0f;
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

            // khi kết thúc đoạn hoàn chiêu thì tiếp tục skill
            // tắt màu đen và tiếp tục skill
            if (timeBeforeEffect > 1.4f)
            {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;

                timeSkill1 += Time.deltaTime;
                if (timeSkill1 > 0.3f)
                {
                    animator.speed = 1f;
                    tgPlayer.SetAnimatorSpeedEnemy(1);
                    timeBeforeEffect = 0f;
                    timeSkill1 = 0f;
                    animator.SetBool("Skill5", false);
                    isSkill5 = false;
                    manaPlayer -= 200f;
                    isStop = false;
                }
                else
                {
                    animator.speed = 1f;
                    tgPlayer.SetAnimatorSpeedEnemy(1);
                    isMoving = false;
                    isStop = true;
                }
            }
        }

        if (isPress0L == true && isAI == false)
        {
            // Standing L: Attack10 for 0.3 s with isStop, like the walking L versions.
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

        if (isPressAL == true && isAI == false)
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

        if (isPressDL == true && isAI == false)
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

        if (isPressSL == true && isAI == false)
        {
            // Crouching L plays Attack13 for 0.05 s; the jump L variants play Attack16 and share
            // timeAttack16.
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
                timeAttack16 = 0f;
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
                timeAttack16 = 0f;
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
                timeAttack16 = 0f;
                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressDWL = false;
            }
        }

        if (isPressH == false && isPressJ == false && isPressK == false && isPressL == false)
        {
            // Final movement flag. With no attack key pending, isMoving ends up true exactly when
            // isPressA or isPressD is set; while an attack key is pending, it keeps the value set
            // earlier in the frame.
            isMoving = true;
        }

        if (isPressA == false && isPressD == false && isPressH == false && isPressJ == false && isPressK == false && isPressL == false)
        {
            isMoving = false;
        }

    }

    public void PressButtonSkill1()
    {
        // The on-screen Skill1 entry skips the key sequence. It needs Idle, a free H and 20 mana,
        // and Update then runs the wind-up.
        if (isSkill1 == false && isIdleAction == true && isPressH == false && manaPlayer >= 20f)
        {
            isPressH = true;
            isSkill1 = true;
        }
    }

    public void PressButtonSkill3()
    {
        // The on-screen Skill3 entry needs Idle, a free J and 20 mana.
        if (isSkill3 == false && isIdleAction == true && isPressJ == false && manaPlayer >= 20f)
        {
            isPressJ = true;
            isSkill3 = true;
        }
    }

    public void PressButtonSkill4()
    {
        // The on-screen Skill4 entry needs Idle, a free K and 35 mana.
        if (isSkill4 == false && isIdleAction == true && isPressK == false && manaPlayer >= 35f)
        {
            isPressK = true;
            isSkill4 = true;
        }
    }

    public void PressButtonSkill5()
    {
        // Skill5 from the button needs 200 mana. It forces the Animator into Idle and sets
        // isSkill5 without marking isPressL.
        if (isSkill5 == false && isIdleAction == true && isPressL == false && manaPlayer >= 200f)
        {
            animator.Play("Idle", 0);
            isSkill5 = true;
        }
    }

    public override void PressButtonH()
    {
        // The on-screen H marks the key and restarts its cooldown but adds no h to comboPress, so
        // it cannot complete a key sequence. It is refused while running or during Skill3 or
        // Skill4.
        if (isAI == false && isPressH == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
        {
            isPressH = true;
            time123 = 0f;
        }
    }

    public override void PressButtonJ()
    {
        // J, K and L buttons follow the same pattern, each restarting its own cooldown clock.
        if (isAI == false && isPressJ == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
        {
            isPressJ = true;
            time1234 = 0f;
        }
    }

    public override void PressButtonK()
    {
        if (isAI == false && isPressK == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
        {
            isPressK = true;
            time1235 = 0f;
        }
    }

    public override void PressButtonL()
    {
        if (isAI == false && isPressL == false && isChayToiAction == false && isSkill3 == false && isSkill4 == false)
        {
            isPressL = true;
            time1236 = 0f;
        }
    }

    //Button cho phần di chuyển
    // ---------------------------------------------------------------
    // nút A
    public void HoldButtonA()
    {
        // Holding A first disables D input. The facing then decides A's role: unflipped it is the
        // forward key (DiToi), flipped it is the backward key (DiLui). Both roles move toward -x.
        // For example, with swap -1, x += 0.065 × -1 still lowers x.
        isGiuNutD = false;
        if (isGiuNutA == true)
        {
            if (sr.flipX == false)
            {
                // A fresh tap from Idle is counted once and logged as a in comboPress. isMoving is
                // set only when not in a W jump.
                if (isIdleAction == true && boolNhanDiChuyen == true)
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

                #region nhay co huong A
                // Pressing the direction in mid-air after a W jump that began while moving turns
                // it into a directional jump; a jump in place is not steered.
                if (isPressW == true && isJumping == true && isMoving == true && isJumpTaiCho == false)
                {
                    isPressAW = true;
                }
                if (isPressA == true && isMoving == true && isJumping == false && isSitDown == false) // di chuyen
                {
                    // pressA 1 walks 0.065 per frame; 2 or more runs at 0.3 per frame, which is 18
                    // units/s at 60 fps.
                    if (pressA == 1)
                    {
                        animator.SetBool("DiToi", true);
                        Vector2 v2 = transform.position;
                        v2.x -= 0.065f * swap;
                        transform.position = v2;
                    }
                    if (pressA > 1)
                    {
                        animator.SetBool("ChayToi", true);
                        Vector2 v2 = transform.position;
                        v2.x -= 0.3f * swap;
                        transform.position = v2;
                    }
                }
                #endregion
            }
            else // d
            {
                // Flipped facing: A plays the backward role, is counted on pressD and logged as d,
                // and isXuLy blocks the count.
                if (isIdleAction == true && boolNhanDiChuyen == true && isXuLy == false)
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
                #region nhay co huong D
                if (isPressW == true && isJumping == true && isMoving == true && isJumpTaiCho == false)
                {
                    isPressDW = true;
                }
                // The backward walk moves only while pressD is 1; a second tap leaves movement to
                // the dash in Update.
                if (isPressD == true && isMoving == true && isJumping == false && isSitDown == false && pressD==1) // di chuyen
                {
                    animator.SetBool("DiLui", true);
                    Vector2 v2 = transform.position;
                    v2.x += 0.065f * swap;
                    transform.position = v2;
                }
                #endregion
            }
        }
    }

    public override void UpButtonA()
    {
        // Releasing A re-enables D, re-arms tap counting and stops the walk for A's current role.
        // A run count above 1 is cleared here instead of by the 0.15 s timer.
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

    // nút D
    public void HoldButtonD()
    {

        // Mirror of HoldButtonA: unflipped, D is the backward key; flipped, it is the forward key.
        // Both roles move toward +x.
        isGiuNutA = false;
        if (isGiuNutD == true)
        {
            if (sr.flipX == false) // d~
            {

                if (isIdleAction == true && boolNhanDiChuyen == true && isXuLy == false)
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

                #region nhay co huong D
                if (isPressW == true && isJumping == true && isMoving == true && isJumpTaiCho == false)
                {
                    isPressDW = true;
                }
                if (isPressD == true && isMoving == true && isJumping == false && isSitDown == false && pressD == 1) // di chuyen
                {
                    animator.SetBool("DiLui", true);
                    Vector2 v2 = transform.position;
                    v2.x += 0.065f * swap;
                    transform.position = v2;
                }
                #endregion
            }
            else // a<
            {

                if (isIdleAction == true && boolNhanDiChuyen == true)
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
                #region nhay co huong A
                if (isPressW == true && isJumping == true && isMoving == true && isJumpTaiCho == false)
                {
                    isPressAW = true;
                }
                if (isPressA == true && isMoving == true && isJumping == false && isSitDown == false) // di chuyen
                {
                    if (pressA == 1)
                    {
                        animator.SetBool("DiToi", true);
                        Vector2 v2 = transform.position;
                        v2.x -= 0.065f * swap;
                        transform.position = v2;
                    }
                    if (pressA > 1)
                    {
                        animator.SetBool("ChayToi", true);
                        Vector2 v2 = transform.position;
                        v2.x -= 0.3f * swap;
                        transform.position = v2;
                    }
                }
                #endregion
            }
        }

    }

    // nút D
    public override void UpButtonD()
    {
        // Mirror of UpButtonA: it re-enables A and stops the walk or run for D's current role.
        isXuLy = false;
        isGiuNutA = true;
        if (sr.flipX == false) // d~
        {
            boolNhanDiChuyen = true;
            isPressD = false;
            isMoving = false;
            animator.SetBool("DiLui", false);
        }
        else // a<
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

    // nút S
    public override void HoldButtonS()
    {
        // Holding S only sets the crouch bool. isSitDown is not set here, while UpButtonS clears
        // it along with both block bools.
        isMoving = false;
        isPressS = true;
        animator.SetBool("Ngoi", true);
    }

    public override void UpButtonS()
    {
        isSitDown = false;

        isPressS = false;
        isMoving = true;
        animator.SetBool("Ngoi", false);
        animator.SetBool("DoDon1", false);
        animator.SetBool("DoDon", false);
    }

    // nút E
    public void HoldButtonE()
    {
        // Held E keeps isMoving false and picks DoDon1 or DoDon from isSitDown in each frame.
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
        // Releasing E ends blocking and clears the bool that matches the current crouch state.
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
        // A W attempt zeroes both tap counters. The upward force jumpTaiCho is applied only when
        // grounded and in Idle, DiToi or DiLui, since && binds tighter than ||. Jumping while not
        // moving marks a jump in place, which later blocks steering.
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

    private void BeforeEffec1()
    {
        // Saves tgPlayer's velocity, then stops it, sets its gravity scale to 0, and halts its
        // updates and AI for the wind-up. The skill sound plays once until Idle or landing re-arms
        // it.
        beforeVelocity = tgPlayer.velocity;
        tgPlayer.SetRig2DVelocity(new Vector2(0f, 0f));
        tgPlayer.SetGravityScale(0f);
        tgPlayer.SetIsStopUpdate(true);
        tgPlayer.SetEnableAIScript(false);
        if (playerSoundOnceTime == true)
        {
            playerSoundOnceTime = false;
            AudioPlay.PlaySoundSkill();
        }
    }

    private void BeforeEffec2()
    {
        // Undoes BeforeEffec1 with the saved velocity, and sets the gravity scale to 5 rather than
        // to a saved value.
        tgPlayer.SetIsStopUpdate(false);
        tgPlayer.SetRig2DVelocity(beforeVelocity);
        tgPlayer.SetGravityScale(5f);
        tgPlayer.SetEnableAIScript(true);
    }

    // Hàm để gán typeAttack
    private void SetTypeSkill(string typeSkill)
    {
        // Overwrites typeAttack; Update rewrites it in Idle and in the aerial attack states.
        typeAttack = typeSkill;
    }

    private void SetTrueDeathGround()
    {
        animator.SetBool("DeathGround", true);
    }

    private void SetPlaySoundJump()
    {
        AudioPlay.PlaySoundJump(1);
    }

    private void SetPlaySoundBeforePunch()
    {
        AudioPlay.PlaySoundBeforePunch();
    }

    private void Skill5()
    {
        // Spawns skill5GO at the skill5Trai anchor with that anchor's rotation.
        Instantiate(skill5GO, skill5Trai.position, skill5Trai.rotation);
    }

    private void AddForceAttack15()
    {
        // Pushes 400 toward +x times swap, the opposite direction to AddForceAttack14's 450.
        rig2D.AddForce(Vector2.right * 400f * swap);
    }

    private void AddForceAttack14()
    {
        rig2D.AddForce(Vector2.left * 450f * swap);
    }
}
