/*
 * Drives this enemy by writing simulated key flags into a PlayerYuriAI component every frame, in
 * place of real input. Start marks scriptPlayer as AI-driven and builds the table of combo codes.
 * Update reads scriptPlayer's animator state and the x offsets to playerGO and to chan1 or chan2,
 * then decides on moves, presses while airborne, skills and random 3-to-6-step combos in one of
 * two mirrored halves chosen by sr.flipX. Each decision only raises a local flag plus the shared
 * isStart latch. The output blocks after both halves consume those flags in a fixed order, hold
 * the matching scriptPlayer flag for a timer, and re-arm.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All state lives in fields that persist between frames. Fields named time… are seconds counted up
/// with Time.deltaTime and compared with fixed limits, and the bool beside each one is the gate
/// that its timer opens or closes.
/// </summary>
public class AIYuri : AbstractAI
{
    /// <summary>
    /// When set, Update returns before anything else runs, so this script advances no timer and
    /// sets or releases no scriptPlayer flag.
    /// </summary>
    public bool isStopUpdate;
    public GameObject playerGO;
    /// <summary>
    /// distance is this object's x minus playerGO's x, so it is negative when playerGO lies further
    /// right. The flipped half tests negative bands and the unflipped half tests the same bands
    /// mirrored to positive values. distanceChan1 and distanceChan2 are the chan object's x minus
    /// this object's x.
    /// </summary>
    public float distance, distanceChan1, distanceChan2;
    public PlayerYuriAI scriptPlayer;
    public SpriteRenderer sr;
    public GameObject chan1, chan2;
    /// <summary>
    /// Tracks whether layer 0 of scriptPlayer's animator is in the Idle state this frame; most new
    /// decisions and several output blocks wait for it.
    /// </summary>
    public bool isIdleAction;

    /// <summary>
    /// Recomputed at the top of each half, so exactly one of the two is true, until modeTanCong
    /// clears both for the rest of that frame.
    /// </summary>
    public bool mode1, mode2;
    public bool turnOnModeSkill = true;
    /// <summary>
    /// modeTanCong runs the current combo and is set only when a DiToi or DiLui move ends within
    /// 2.1 of playerGO. modeSkill lets the skill roll run and is cleared by jump states, airborne
    /// frames, low mana or range.
    /// </summary>
    public bool modeTanCong, modeSkill;
    /// <summary>
    /// Counts only while the skill gate is closed, so skill attempts come at least 0.5 s apart.
    /// </summary>
    public float timeModeSkill;

    /// <summary>
    /// Current combo as codes from dict. It is cleared and rebuilt only after countCombo has
    /// reached zero inside modeTanCong.
    /// </summary>
    public List<String> combo;
    /// <summary>
    /// Steps of the combo still to perform. The end of each H, J, K, L, SH, SJ, SK, SL, WH, WJ, WK
    /// and WL hold subtracts one, and the value never goes below zero.
    /// </summary>
    public int countCombo;
    /// <summary>
    /// Combo length captured when the combo is built, so dem - countCombo is the index of the
    /// current step.
    /// </summary>
    public int dem;
    /// <summary>
    /// Idle time counted while onceTimeW is false; after 0.5 s it re-arms onceTimeW even if no WH,
    /// WJ, WK or WL hold has finished.
    /// </summary>
    public float timeOnceTimeW;
    /// <summary>
    /// Lets a combo W step press W once. A W step clears it. The end of a WH/WJ/WK/WL hold,
    /// scriptPlayer reporting isJumping while grouded, or the 0.5 s idle timer sets it again.
    /// </summary>
    public bool onceTimeW = true;
    /// <summary>
    /// Shared request to draw a new timeRandom. Whichever of the DiToi, SitDown and DiLui blocks
    /// runs first while it is set takes the request and clears it.
    /// </summary>
    public bool isRandomTime;
    public float timeRandom;

    /// <summary>
    /// Each isValueRandom flag allows one roll and stays false until its own reset. Flag 1 resets
    /// when distance leaves the far band. Flag 2 resets when distance leaves the close band. Flag 3
    /// resets when speedUp drops below -0.9. Flag 4 resets whenever modeSkill is cleared together
    /// with the skill requests.
    /// </summary>
    public bool isValueRandom1 = true;
    public bool isValueRandom2 = true;
    public bool isValueRandom3 = true;
    public bool isValueRandom4 = true;

    /// <summary>
    /// Number of steps in a new combo. It is 3 to 6 because integer Random.Range excludes its upper
    /// bound of 7.
    /// </summary>
    private int comboRange;
    /// <summary>
    /// Records which W step pressed W (0 for wh, 1 for wj, 2 for wk, 3 for wl), so that the
    /// isJumpTaiCho branch of the airborne window later fires WH, WJ, WK or WL to match.
    /// </summary>
    private int typeAttackW;
    /// <summary>
    /// Idle time spent on the current W step; the W press waits until this exceeds 0.2 s.
    /// </summary>
    public float timeAttackW;

    /// <summary>
    /// Maps keys 0 to 11 to combo codes. Random.Range(0, 12) yields exactly these keys, so a lookup
    /// always finds an entry.
    /// </summary>
    Dictionary<int, String> dict;
    /// <summary>
    /// valueRandom is one shared roll reused in three places: the airborne choice (0 to 3), the
    /// far-band choice (0 or 1) and the close backstep check (forced to 0). A value written by one
    /// use can therefore be read by another. valueRandom4 is the 0 to 99 skill roll.
    /// </summary>
    public int valueRandom, valueRandom4;

    /// <summary>
    /// Each onceTimeSkill flag makes its skill set the scriptPlayer flag only on the first frame of
    /// the cooldown.
    /// </summary>
    public bool onceTimeSkill1 = true;
    public bool onceTimeSkill3 = true;
    public bool onceTimeSkill4 = true;
    public bool onceTimeSkill5 = true;

    /// <summary>
    /// Allows one airborne press per jump; it is re-armed together with isValueRandom3 once speedUp
    /// falls below -0.9.
    /// </summary>
    private bool onceTimeAttackJump = true;
    /// <summary>
    /// Allows one isPhongThu decision per stay in the far band; it is re-armed on leaving that
    /// band.
    /// </summary>
    public bool onceTimeDistance1216 = true;

    /// <summary>
    /// Starts true so that the first Update builds a combo; after that it is set only when a combo
    /// runs out.
    /// </summary>
    public bool createCombo = true;

    /// <summary>
    /// Band flags for the mode2 distance ranges. distance63 gates the (-9.5, -5) and (-5, -2.1)
    /// blocks and their mirrors, and it is switched off for the 1 s isIdle pause.
    /// </summary>
    public bool distance65, distance553, distance63, distance521, distance1216;
    /// <summary>
    /// boolDistance lets the idle pause start only once per stay in the middle band, and boolTemp
    /// sets tempInt once there; leaving that band resets both.
    /// </summary>
    public bool boolTemp = true, boolDistance = true;
    public int tempInt;
    public float timeNgat, timeNgat1;

    /// <summary>
    /// Set on every frame that DiToi is active. It is cleared when DiToi times out, or after about
    /// 0.4 s inside the close band. While it is set, the close backstep cannot start.
    /// </summary>
    public bool isRunning;
    public float timeRunning;
    /// <summary>
    /// Time spent in the close band; it resets to 0 as soon as mode2 sees distance outside that
    /// band.
    /// </summary>
    public float timeNhayLui;

    //start hành động
    public bool isRun;

    /// <summary>
    /// Single latch shared by all pending presses. A decision sets it together with a flag, and the
    /// first output block that matches clears it. Block order therefore decides which of several
    /// same-frame requests is acted on.
    /// </summary>
    public bool isStart;

    /// <summary>
    /// isPressA and isPressD are in this AI's own frame. The D and A output blocks swap them onto
    /// scriptPlayer's A and D when sr.flipX is set.
    /// </summary>
    public bool isPressA;
    public bool isPressD;
    public bool isPressW;
    public bool isPressS;
    public bool isPressE;
    public bool isPressAW;
    public bool isPressDW;

    public bool isSkill1;
    /// <summary>
    /// Each isReloadSkill flag stays false through its cooldown (4, 6, 8 and 8 s for skills 1, 3, 4
    /// and 5) and blocks new requests of that skill in the roll.
    /// </summary>
    public bool isReloadSkill1 = true;
    public float timeReloadSkill1;
    public bool isSkill3 = false;

    public bool isReloadSkill3 = true;
    public float timeReloadSkill3;
    public bool isSkill4 = false;

    public bool isReloadSkill4 = true;
    public float timeReloadSkill4;
    public bool isSkill5 = false;

    public bool isReloadSkill5 = true;
    public float timeReloadSkill5;

    public bool isPressSH;
    /// <summary>
    /// The isReloadPress… flags are false while their press is held on scriptPlayer, and the
    /// matching time… field measures that hold.
    /// </summary>
    public bool isReloadPressSH = true;
    public float timeReloadPressSH;

    public bool isPressSJ;
    public bool isReloadPressSJ = true;
    public float timeReloadPressSJ;

    public bool isPressSK;
    public bool isReloadPressSK = true;
    public float timeReloadPressSK;

    public bool isPressSL;
    public bool isReloadPressSL = true;
    public float timeReloadPressSL;

    public bool isPressWH;
    public bool isReloadPressWH = true;
    public float timeReloadPressWH;

    public bool isPressWJ;
    public bool isReloadPressWJ = true;
    public float timeReloadPressWJ;

    public bool isPressWK;
    public bool isReloadPressWK = true;
    public float timeReloadPressWK;

    public bool isPressWL;
    public bool isReloadPressWL = true;
    public float timeReloadPressWL;

    public bool isPressDWH;
    public bool isReloadPressDWH = true;
    public float timeReloadPressDWH;

    public bool isPressAWH;
    public bool isReloadPressAWH = true;
    public float timeReloadPressAWH;

    public bool isPressDWJ;
    public bool isReloadPressDWJ = true;
    public float timeReloadPressDWJ;

    public bool isPressAWJ;
    public bool isReloadPressAWJ = true;
    public float timeReloadPressAWJ;

    public bool isPressDWK;
    public bool isReloadPressDWK = true;
    public float timeReloadPressDWK;

    public bool isPressAWK;
    public bool isReloadPressAWK = true;
    public float timeReloadPressAWK;

    public bool isPressDWL;
    public bool isReloadPressDWL = true;
    public float timeReloadPressDWL;

    public bool isPressAWL;
    public bool isReloadPressAWL = true;
    public float timeReloadPressAWL;

    /// <summary>
    /// The halves alternate about 5 s of isTanCong with about 3 s of isPhongThu. A far-band
    /// decision can end isPhongThu early.
    /// </summary>
    public bool isTanCong = true;
    public float timeTanCong;
    public bool isPhongThu;
    public float timePhongThu;
    /// <summary>
    /// Cleared by moves that start a jump or a backstep. While it is false, isPressA and isPressD
    /// are wiped each frame and no such move can begin, until 0.1 s has passed.
    /// </summary>
    public bool onceTime;
    public float timeOnceTime;

    /// <summary>
    /// Busy flag for 0.9 s after an AW or DW decision; while it is set, it also keeps both jump
    /// reloads off.
    /// </summary>
    public bool isJumpAI;
    public float timeJumpAI;
    /// <summary>
    /// Jump reloads: each one becomes true 3 s after it was last cleared.
    /// </summary>
    public bool isReloadNhayLui = true;
    public float timeReloadNhayLui;

    /// <summary>
    /// Busy flag for 0.45 s after a backstep started by a decision.
    /// </summary>
    public bool isNhayLuiAI;
    public float timeNhayLuiAI;
    /// <summary>
    /// 3 s cooldown of the close backstep.
    /// </summary>
    public bool isReloadChayLui = true;
    public float timeReloadChayLui;
    public bool isReloadNhayToi = true;
    public float timeReloadNhayToi;
    public bool isNhayToiAI;
    public float timeNhayToiAI;

    /// <summary>
    /// A move in progress. Each one ends after its random duration, or hands over to modeTanCong
    /// once playerGO is within 2.1.
    /// </summary>
    public bool isDiLui, isDiToi;
    public float timeDiLui, timeDiToi;

    /// <summary>
    /// While set, distance63 is held off for 1 s.
    /// </summary>
    public bool isIdle;
    public float timeIdle;
    public bool isReloadSitDown = true;
    public float timeReloadSitDown;
    public bool isSitDown;
    public float timeSitDown;

    /// <summary>
    /// While false, H is held on scriptPlayer for 0.3 s.
    /// </summary>
    public bool isReloadPressH = true;
    public float timeReloadPressH;

    public bool isPressH;
    public bool isReloadPressJ = true;
    public float timeReloadPressJ;

    public bool isPressJ;
    public bool isReloadPressK = true;
    public float timeReloadPressK;

    public bool isPressK;
    public bool isReloadPressL = true;
    public float timeReloadPressL;

    public bool isPressL;

    /// <summary>
    /// Needs an EnemyYuri and a SpriteRenderer on this object, and scriptPlayer assigned
    /// beforehand. playerGO is read from EnemyYuri only here, so a later reassignment there does
    /// not reach this script.
    /// </summary>
    void Start()
    {
        playerGO = this.gameObject.GetComponent<EnemyYuri>().playerGO;
        // Marks scriptPlayer as AI-driven before the first Update starts writing its press flags.
        scriptPlayer.isAI = true;
        sr = this.GetComponent<SpriteRenderer>();

        // Code table for combos. Single letters become plain presses, s-prefixed codes hold S
        // during the press, and w-prefixed codes press W and later fire the matching WH/WJ/WK/WL
        // inside the airborne window.
        dict = new Dictionary<int, string>();
        dict.Add(0, "h");
        dict.Add(1, "sh");
        dict.Add(2, "wh");
        dict.Add(3, "j");
        dict.Add(4, "sj");
        dict.Add(5, "wj");
        dict.Add(6, "l");
        dict.Add(7, "sl");
        dict.Add(8, "wl");
        dict.Add(9, "k");
        dict.Add(10, "sk");
        dict.Add(11, "wk");
    }

    /// <summary>
    /// Runs the decision half chosen by sr.flipX, then the shared output blocks. Decisions made
    /// this frame therefore reach scriptPlayer in this same frame.
    /// </summary>
    void Update()
    {
        // Returning here also skips the output blocks, so any scriptPlayer flag already set by
        // this script stays set.
        if (isStopUpdate) return;

        // Only layer 0 is checked. Any other state makes isIdleAction false and holds back most
        // new decisions until Idle returns.
        if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            isIdleAction = true;
        }
        else
        {
            isIdleAction = false;
        }


        // Each of these four animator states cancels skill mode; the grounded test further down
        // also clears it whenever scriptPlayer is airborne.
        if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpTaiCho"))
        {
            modeSkill = false;
        }

        if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpToi"))
        {
            modeSkill = false;
        }

        if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("JumpLui"))
        {
            modeSkill = false;
        }

        if (scriptPlayer.animator.GetCurrentAnimatorStateInfo(0).IsName("DoDon"))
        {
            modeSkill = false;
        }

        // Flipped half: its distance bands are negative, and chan2 is the reference for mode1.
        if (sr.flipX)
        {
            // Example: this object at x 10 and playerGO at x 22 give -12, which lies inside the
            // (-17, -8) far band.
            distance = this.gameObject.transform.position.x - playerGO.gameObject.transform.position.x;
            distanceChan2 = chan2.gameObject.transform.position.x - this.gameObject.transform.position.x;
            // Example: this object at 10, chan2 at 11 and playerGO at 11 give distance -1 and
            // distanceChan2 1. Their difference of -2 has an absolute value under 3.7, so mode1 is
            // chosen.
            if (Mathf.Abs(distanceChan2) < 2.8 && Mathf.Abs(distance - distanceChan2) < 3.7)
            {
                mode1 = true;
                mode2 = false;
            }
            else
            {
                mode1 = false;
                mode2 = true;
            }

            //tấn công/ phòng thủ
            if (isTanCong)
            {
                timeTanCong += Time.deltaTime;
                if (timeTanCong > 5f)
                {
                    timeTanCong = 0f;
                    isTanCong = false;
                    isPhongThu = true;
                }
                else isPhongThu = false;
            }

            // After 3 s of isPhongThu the cycle returns to isTanCong; the else keeps the two
            // phases exclusive.
            if (isPhongThu)
            {
                timePhongThu += Time.deltaTime;
                if (timePhongThu > 3)
                {
                    timePhongThu = 0f;
                    isPhongThu = false;
                    isTanCong = true;
                }
                else isTanCong = false;
            }

            // Wipes A and D requests on each frame of the 0.1 s lockout. A move that sets isPressA
            // or isPressD while clearing onceTime still gets through, because the output blocks
            // consume it later in that frame, before this runs again.
            if (!onceTime)
            {
                isPressA = false;
                isPressD = false;

                timeOnceTime += Time.deltaTime;

                if (timeOnceTime > 0.1f)
                {
                    onceTime = true;
                    timeOnceTime = 0f;
                }
            }

            // Airborne window: it fires at most once per jump, while speedUp lies strictly between
            // -0.15 and -0.1 and scriptPlayer is not grouded. The branch used depends on the press
            // scriptPlayer reports.
            if (scriptPlayer.speedUp < -0.1f && scriptPlayer.speedUp > -0.15f && !scriptPlayer.grouded)
            {
                // For a DW press, it rolls 0 to 3 once per jump and requests DWH, DWJ, DWK or DWL
                // respectively.
                if (scriptPlayer.isPressDW)
                {
                    modeSkill = false;
                    // onceTimeAttackJump is shared by all three branches, so only the first
                    // matching branch in a frame fires and the later ones find it already spent.
                    if (onceTimeAttackJump)
                    {
                        onceTimeAttackJump = false;
                        if (isValueRandom3)
                        {
                            isValueRandom3 = false;
                            valueRandom = UnityEngine.Random.Range(0, 4);
                        }

                        if (valueRandom == 0)
                        {
                            isPressDWH = true;
                            isStart = true;
                        }

                        if (valueRandom == 1)
                        {
                            isPressDWJ = true;
                            isStart = true;
                        }

                        if (valueRandom == 2)
                        {
                            isPressDWK = true;
                            isStart = true;
                        }

                        if (valueRandom == 3)
                        {
                            isPressDWL = true;
                            isStart = true;
                        }
                    }
                }

                // Same roll for an AW press. If isPressDW and isPressAW were both set, the DW
                // branch above has already spent onceTimeAttackJump.
                if (scriptPlayer.isPressAW)
                {
                    modeSkill = false;
                    if (onceTimeAttackJump)
                    {
                        onceTimeAttackJump = false;
                        if (isValueRandom3)
                        {
                            isValueRandom3 = false;
                            valueRandom = UnityEngine.Random.Range(0, 4);
                        }

                        if (valueRandom == 0)
                        {
                            isPressAWH = true;
                            isStart = true;
                        }

                        if (valueRandom == 1)
                        {
                            isPressAWJ = true;
                            isStart = true;
                        }

                        if (valueRandom == 2)
                        {
                            isPressAWK = true;
                            isStart = true;
                        }

                        if (valueRandom == 3)
                        {
                            isPressAWL = true;
                            isStart = true;
                        }
                    }
                }

                // A W press takes typeAttackW from the combo step instead of a random roll. For
                // example, a wk step leaves 2, which requests WK here.
                if (scriptPlayer.isJumpTaiCho)
                {
                    modeSkill = false;
                    if (onceTimeAttackJump)
                    {
                        onceTimeAttackJump = false;
                        if (isValueRandom3)
                        {
                            isValueRandom3 = false;
                            valueRandom = typeAttackW;
                        }

                        if (valueRandom == 0)
                        {
                            isPressWH = true;
                            isStart = true;
                        }

                        if (valueRandom == 1)
                        {
                            isPressWJ = true;
                            isStart = true;
                        }

                        if (valueRandom == 2)
                        {
                            isPressWK = true;
                            isStart = true;
                        }

                        if (valueRandom == 3)
                        {
                            isPressWL = true;
                            isStart = true;
                        }
                    }
                }
            }

            // This is the only place the airborne press is re-armed, so a jump whose speedUp never
            // drops below -0.9 leaves it spent for the next one.
            if (scriptPlayer.speedUp < -0.9f)
            {
                onceTimeAttackJump = true;
                isValueRandom3 = true;
            }

            //mode skill/ mode tấn công
            if (distance > -6f && distance < 0f && scriptPlayer.enemy.manaEnemy >= 25f && isIdleAction &&
                scriptPlayer.grouded)
            {
                // Skill mode opens only with playerGO 0 to 6 to the right, mana at least 25, and
                // the character idle and grounded.
                modeSkill = true;
            }

            if ((distance > -6f && distance < 0f && scriptPlayer.enemy.manaEnemy < 25f) ||
                (distance < -6f || !scriptPlayer.grouded))
            {
                // Skill mode closes on low mana within range, on distance beyond -6, or when
                // airborne, and any unconsumed skill request is dropped. With the character
                // grounded, a distance of exactly -6 or of 0 and above matches neither test, so
                // modeSkill keeps its value.
                modeSkill = false;

                // Re-arming here gives the next skill-mode stay a fresh 0 to 99 roll.
                isValueRandom4 = true;

                isSkill1 = false;
                isSkill3 = false;
                isSkill4 = false;
                isSkill5 = false;
            }

            if (modeSkill)
            {
                // One roll per skill-mode stay; the same value is retried on every attempt until
                // skill mode closes.
                if (isValueRandom4)
                {
                    isValueRandom4 = false;
                    valueRandom4 = UnityEngine.Random.Range(0, 100);
                }

                // Attempts need no move in progress, the Idle state, and over 0.5 s gathered.
                // Resetting timeModeSkill here while counting only in the else makes each next
                // attempt wait another 0.5 s.
                if (!isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction && timeModeSkill > 0.5f)
                {
                    timeModeSkill = 0f;

                    // The roll selects at most one skill: 0 to 14 gives skill 1, 15 to 49 skill 3,
                    // 50 to 64 skill 4, and 65 to 99 skill 5. Example: valueRandom4 of 40 at
                    // distance -5 fails the > -4 test, so that attempt passes with no request.
                    if (isReloadSkill1 && scriptPlayer.enemy.manaEnemy >= 20f && (valueRandom4 >= 0 && valueRandom4 < 15))
                    {
                        isSkill1 = true;
                        isStart = true;
                    }

                    if (distance > -4 && isReloadSkill3 && scriptPlayer.enemy.manaEnemy >= 20f &&
                        (valueRandom4 >= 15 && valueRandom4 < 50))
                    {
                        isSkill3 = true;
                        isStart = true;
                    }

                    // Skills 4 and 5 need 35 mana, more than the 25 that opens skill mode. With 25
                    // to 34 mana, rolls of 50 and above therefore never produce a request.
                    if (isReloadSkill4 && scriptPlayer.enemy.manaEnemy >= 35f && (valueRandom4 >= 50 && valueRandom4 < 65))
                    {
                        isSkill4 = true;
                        isStart = true;
                    }

                    if (isReloadSkill5 && scriptPlayer.enemy.manaEnemy >= 35f && (valueRandom4 >= 65 && valueRandom4 < 100))
                    {
                        isSkill5 = true;
                        isStart = true;
                    }
                }
                else
                {
                    timeModeSkill += Time.deltaTime;
                }
            }

            //tạo/gọi combo
            if (countCombo == 0 && createCombo)
            {
                // Example: comboRange 4 might draw h, wk, sj, h. countCombo and dem both become 4,
                // and steps are then read at indexes 0 to 3 as countCombo falls from 4 to 1.
                comboRange = UnityEngine.Random.Range(3, 7);
                for (int i = 0; i < comboRange; i++)
                {
                    int x = UnityEngine.Random.Range(0, 12);
                    combo.Add(dict[x]);
                }

                // The builder runs as soon as the last combo has ended, even outside modeTanCong.
                // The new combo then waits until a move ends close enough to set modeTanCong.
                countCombo = combo.Count;
                dem = countCombo;
                createCombo = false;
            }

            // Once scriptPlayer reports isJumping while grouded, the W step is re-armed
            // immediately.
            if (scriptPlayer.isJumping && scriptPlayer.grouded) onceTimeW = true;
            // Fallback re-arm after 0.5 s of Idle, in case a W press led to no WH, WJ, WK or WL
            // hold.
            if (!onceTimeW && isIdleAction)
            {
                timeOnceTimeW += Time.deltaTime;
                if (timeOnceTimeW > 0.5f)
                {
                    timeOnceTimeW = 0f;
                    onceTimeW = true;
                }
            }

            // Combo runner. Clearing mode1 and mode2 keeps both mode blocks below from running in
            // this frame.
            if (modeTanCong)
            {
                mode1 = false;
                mode2 = false;
                if (countCombo > 0)
                {
                    // W steps wait for Idle and over 0.2 s, then press W once. The step advances
                    // only after the resulting WH, WJ, WK or WL hold ends, because that is where
                    // countCombo drops.
                    if (combo[dem - countCombo] == "wh" && isIdleAction)
                    {
                        timeAttackW += Time.deltaTime;

                        if (timeAttackW > 0.2f)
                        {
                            if (onceTimeW)
                            {
                                onceTimeW = false;
                                isPressW = true;
                                isStart = true;
                                typeAttackW = 0;
                            }

                            // The timer resets even when onceTimeW blocked the press, so each
                            // retry needs a fresh 0.2 s.
                            timeAttackW = 0f;
                        }
                    }

                    if (combo[dem - countCombo] == "wj" && isIdleAction)
                    {
                        timeAttackW += Time.deltaTime;

                        if (timeAttackW > 0.2f)
                        {
                            if (onceTimeW)
                            {
                                onceTimeW = false;
                                isPressW = true;
                                isStart = true;
                                typeAttackW = 1;
                            }

                            timeAttackW = 0f;
                        }
                    }

                    if (combo[dem - countCombo] == "wk" && isIdleAction)
                    {
                        timeAttackW += Time.deltaTime;

                        if (timeAttackW > 0.2f)
                        {
                            if (onceTimeW)
                            {
                                onceTimeW = false;
                                isPressW = true;
                                isStart = true;
                                typeAttackW = 2;
                            }

                            timeAttackW = 0f;
                        }
                    }


                    if (combo[dem - countCombo] == "wl" && isIdleAction)
                    {
                        timeAttackW += Time.deltaTime;

                        if (timeAttackW > 0.2f)
                        {
                            if (onceTimeW)
                            {
                                onceTimeW = false;
                                isPressW = true;
                                isStart = true;
                                typeAttackW = 3;
                            }

                            timeAttackW = 0f;
                        }
                    }

                    // Non-W steps request their press on every frame while they are current,
                    // without waiting for Idle. The output block's hold keeps the press from
                    // restarting until it ends, and its end moves the combo on.
                    if (combo[dem - countCombo] == "h")
                    {
                        isPressH = true;
                        isStart = true;
                    }

                    // For s-prefixed steps, the output block also holds S for the full length of
                    // the press.
                    if (combo[dem - countCombo] == "sh")
                    {
                        isPressSH = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "j")
                    {
                        isPressJ = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "sj")
                    {
                        isPressSJ = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "k")
                    {
                        isPressK = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "sk")
                    {
                        isPressSK = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "l")
                    {
                        isPressL = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "sl")
                    {
                        isPressSL = true;
                        isStart = true;
                    }
                }
                else
                {
                    // An empty countCombo ends the combo. Clearing the list and setting
                    // createCombo let the builder make the next combo on the following frame.
                    modeTanCong = false;
                    combo.Clear();
                    createCombo = true;
                }
            }

            //mode1: Tấn công Player - mode2: Tấn công Chan2
            //đánh vào mode 1
            if (mode1 && !mode2 && !modeTanCong && isReloadNhayToi && !isNhayLuiAI && onceTime && !isJumpAI &&
                !isNhayToiAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction)
            {
                // mode1 answers with an AW press whenever the character is free and idle and the 3
                // s NhayToi reload allows it; isJumpAI then blocks other moves for 0.9 s.
                isPressAW = true;
                isStart = true;
                isJumpAI = true;
                onceTime = false;
            }

            //đánh vào mode 2
            if (mode2 && !mode1 && !modeTanCong)
            {
                // Far band (-17, -8).
                if (distance > -17f && distance < -8f)
                {
                    distance1216 = true;

                    if (isTanCong && !isPhongThu && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && !isSitDown &&
                        isIdleAction)
                    {
                        // In the isTanCong phase, it runs via isPressD with isRun set; the DiToi
                        // block draws a duration of 0.7 to 1.0 s.
                        isRun = true;
                        isPressD = true;
                        isStart = true;
                        isDiToi = true;

                        isRandomTime = true;
                    }

                    // In the isPhongThu phase, it makes one choice per stay in the band, either a
                    // DW press or a running backstep, and either one ends isPhongThu early. Any
                    // value other than 0, including one left by the airborne roll, takes the
                    // backstep branch.
                    if (!isTanCong && isPhongThu && onceTimeDistance1216)
                    {
                        if (isValueRandom1)
                        {
                            isValueRandom1 = false;
                            valueRandom = UnityEngine.Random.Range(0, 2);
                        }

                        if (valueRandom == 0)
                        {
                            if (onceTime && !isJumpAI && !isNhayLuiAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction)
                            {
                                isPressDW = true;
                                isStart = true;
                                isJumpAI = true;
                                onceTime = false;

                                onceTimeDistance1216 = false;
                                isTanCong = true;
                                isPhongThu = false;
                            }
                        }
                        else
                        {
                            if (onceTime && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction)
                            {
                                isRun = true;
                                // isPressD is cleared so that only the A request reaches the
                                // output blocks this frame.
                                isPressD = false;
                                isPressA = true;
                                isStart = true;
                                onceTime = false;
                                isNhayLuiAI = true;

                                onceTimeDistance1216 = false;
                                isTanCong = true;
                                isPhongThu = false;
                            }
                        }
                    }
                }
                else
                {
                    // Leaving the far band re-arms its one-time choice and its roll.
                    distance1216 = false;
                    onceTimeDistance1216 = true;
                    isValueRandom1 = true;
                }

                // Skipped while distance63 is off. In this script it is set true only on leaving
                // (-6.5, -3) or at the end of an isIdle pause.
                if (distance63)
                {
                    if (distance > -9.5 && distance < -5f)
                    {
                        distance65 = true;

                        // isTanCong gives an AW press and isPhongThu a DW press. Each needs its
                        // own 3 s reload, and isJumpAI then clears both reloads.
                        if (isTanCong && !isPhongThu && isReloadNhayToi && onceTime && !isJumpAI && !isNhayToiAI &&
                            !isDiLui && !isDiToi && isIdleAction)
                        {
                            isPressAW = true;
                            isStart = true;
                            isJumpAI = true;
                            onceTime = false;
                        }


                        if (!isTanCong && isPhongThu && isReloadNhayLui && onceTime && !isJumpAI && !isNhayLuiAI &&
                            !isDiLui && !isDiToi && isIdleAction)
                        {
                            isPressDW = true;
                            isStart = true;
                            isJumpAI = true;
                            onceTime = false;
                        }
                    }
                    else
                    {
                        distance65 = false;
                    }
                }

                // Middle band (-6.5, -3), which overlaps the bands on both sides. Example: moving
                // in from -7 to -5.5 sets distance65 in the block above and distance553 here. With
                // distance521 still false from the last frame, isIdle starts a 1 s pause.
                if (distance > -6.5f && distance < -3f)
                {
                    distance553 = true;

                    if (distance65 && distance553 && !distance521 && boolDistance && isIdleAction)
                    {
                        boolDistance = false;

                        if (boolTemp)
                        {
                            boolTemp = false;
                            tempInt = 0;
                        }

                        if (tempInt == 0)
                        {
                            isIdle = true;
                        }
                    }
                }
                else
                {
                    // Leaving the middle band re-arms the pause and switches distance63 back on.
                    distance553 = false;
                    boolTemp = true;
                    boolDistance = true;
                    distance63 = true;
                }


                if (distance63)
                {
                    // Near band (-5, -2.1): a walk without running, through A in isPhongThu and
                    // through D in isTanCong. Durations are drawn in the DiLui and DiToi blocks.
                    if (distance > -5f && distance < -2.1f)
                    {
                        distance521 = true;

                        if (!isTanCong && isPhongThu && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
                        {
                            isRun = false;
                            isPressA = true;
                            isStart = true;
                            isDiLui = true;

                            isRandomTime = true;
                        }

                        if (isTanCong && !isPhongThu && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
                        {
                            isRun = false;
                            isPressD = true;
                            isStart = true;
                            isDiToi = true;

                            isRandomTime = true;
                        }
                    }
                    else
                    {
                        distance521 = false;
                    }
                }

                // Close band (-2.5, -0.6). After 0.2 s here, isRunning is dropped after a further
                // 0.2 s, which frees the close backstep.
                if (distance > -2.5f && distance < -0.6f)
                {
                    timeNhayLui += Time.deltaTime;
                    if (timeNhayLui > 0.2f && isRunning)
                    {
                        timeRunning += Time.deltaTime;
                        if (timeRunning > 0.2f)
                        {
                            isRunning = false;
                            timeRunning = 0f;
                        }
                    }
                }
                else
                {
                    timeNhayLui = 0;

                    // Re-arms the close backstep's roll for its next stay.
                    isValueRandom2 = true;
                }
            }


            //code chạy DiToi
            if (isDiToi)
            {
                // DiToi move: 0.7 to 1.0 s when started from the far or near band.
                timeDiToi += Time.deltaTime;
                if (isRandomTime)
                {
                    isRandomTime = false;
                    // Float Random.Range can return either end of its range.
                    timeRandom = UnityEngine.Random.Range(0.7f, 1.0f);
                }

                // A timeout releases D and running. Reaching within 2.1 of playerGO instead stops
                // the move and starts the combo.
                if (timeDiToi >= timeRandom)
                {
                    isRun = false;
                    isDiToi = false;
                    timeDiToi = 0f;
                    isPressD = false;
                    isRunning = false;
                }
                else
                {
                    isRunning = true;
                    
                    // Example: playerGO 1.8 to the right gives -1.8, which is above -2.1, so
                    // modeTanCong starts. isRunning is left set on this path and falls later in
                    // the close band.
                    if (distance > -2.1f)
                    {
                        isRun = false;
                        isDiToi = false;
                        timeDiToi = 0f;
                        isPressD = false;

                        modeTanCong = true;
                    }
                }
            }

            //code SitDown
            if (isSitDown)
            {
                // Holds S for a random 0.3 to 0.5 s while isSitDown is set, then releases it.
                timeSitDown += Time.deltaTime;
                if (isRandomTime)
                {
                    isRandomTime = false;
                    timeRandom = UnityEngine.Random.Range(0.3f, 0.5f);
                }

                if (timeSitDown >= timeRandom)
                {
                    isSitDown = false;
                    timeSitDown = 0f;
                    isPressS = false;
                }
            }

            //code NhayToi - DoDon - NhayLui 
            if (isJumpAI)
            {
                // Both reloads are cleared on each frame of the 0.9 s window, while their own
                // timers already count. Each reload therefore ends 3 s after the AW or DW press.
                isReloadNhayLui = false;
                isReloadNhayToi = false;

                timeJumpAI += Time.deltaTime;
                if (timeJumpAI > 0.9f)
                {
                    timeJumpAI = 0f;
                    isJumpAI = false;
                }
            }

            //reload NhayLui - NhayToi
            if (!isReloadNhayLui)
            {
                // 3 s reload. Because it counts during the jump too, one jump blocks the next
                // decision jump for about 3 s in total.
                timeReloadNhayLui += Time.deltaTime;
                if (timeReloadNhayLui > 3f)
                {
                    timeReloadNhayLui = 0f;
                    isReloadNhayLui = true;
                }
            }

            if (!isReloadNhayToi)
            {
                timeReloadNhayToi += Time.deltaTime;
                if (timeReloadNhayToi > 3f)
                {
                    timeReloadNhayToi = 0f;
                    isReloadNhayToi = true;
                }
            }

            if (!isReloadChayLui)
            {
                // Ending the backstep cooldown also clears isStart and isPressE, which drops any
                // press still waiting on the latch at that moment.
                timeReloadChayLui += Time.deltaTime;
                if (timeReloadChayLui > 3f)
                {
                    timeReloadChayLui = 0f;
                    isReloadChayLui = true;
                    isStart = false;
                    isPressE = false;
                }
            }

            if (!isReloadSitDown)
            {
                timeReloadSitDown += Time.deltaTime;
                if (timeReloadSitDown > 3f)
                {
                    timeReloadSitDown = 0f;
                    isReloadSitDown = true;
                }
            }

            //Idle
            if (isIdle)
            {
                // distance63 stays off for the full 1 s, so the (-9.5, -5) and (-5, -2.1) blocks
                // stay silent. boolDistance keeps the pause from restarting until distance leaves
                // (-6.5, -3).
                distance63 = false;
                timeIdle += Time.deltaTime;

                if (timeIdle > 1f)
                {
                    timeIdle = 0f;
                    distance63 = true;
                    isIdle = false;
                }
            }

            //Code DiLui
            if (isDiLui)
            {
                // DiLui move: 0.4 to 0.55 s. It too hands over to the combo if playerGO comes
                // within 2.1.
                timeDiLui += Time.deltaTime;
                if (isRandomTime)
                {
                    isRandomTime = false;
                    timeRandom = UnityEngine.Random.Range(0.4f, 0.55f);
                }

                if (timeDiLui > timeRandom)
                {
                    isDiLui = false;
                    timeDiLui = 0f;
                    isPressA = false;
                }
                else
                {
                    if (distance > -2.1f)
                    {
                        isRun = false;
                        isDiLui = false;
                        timeDiLui = 0f;
                        isPressA = false;
                        
                        modeTanCong = true;
                    }
                }
            }

            // Close backstep. valueRandom is set to 0 once per stay, but if another roll writes a
            // different value afterwards, the backstep stays blocked until isValueRandom2 is
            // re-armed on leaving the close band.
            if (!isRunning && distance > -2.1f && distance < -0.6f)
            {
                if (isValueRandom2)
                {
                    isValueRandom2 = false;
                    valueRandom = 0;
                }

                if (isReloadChayLui && valueRandom == 0 && onceTime && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi &&
                    !isSitDown && isIdleAction)
                {
                    // A running backstep through A; the 3 s isReloadChayLui cooldown and the 0.45
                    // s isNhayLuiAI window start together.
                    isRun = true;
                    isPressD = false;
                    isPressA = true;
                    isStart = true;
                    onceTime = false;
                    isNhayLuiAI = true;
                    isReloadChayLui = false;
                }
            }

            if (isNhayLuiAI)
            {
                // For 0.45 s after the backstep, no other decision move can start.
                timeNhayLuiAI += Time.deltaTime;
                if (timeNhayLuiAI > 0.45f)
                {
                    timeNhayLuiAI = 0f;
                    isNhayLuiAI = false;
                }
            }
        }
        else
        {
            // The unflipped half mirrors the flipped one: chan1 replaces chan2, bands are positive
            // with playerGO to the left, and A and D requests are swapped. After the output
            // mapping, both halves press the same scriptPlayer key for the same move.
            distance = this.gameObject.transform.position.x - playerGO.gameObject.transform.position.x;
            distanceChan1 = chan1.gameObject.transform.position.x - this.gameObject.transform.position.x;
            // Example: this object at 10, chan1 at 9 and playerGO at 9 give distance 1 and
            // distanceChan1 -1. Their difference of 2 is under 3.7, so mode1 is chosen.
            if (Mathf.Abs(distanceChan1) < 2.8 && Mathf.Abs(distance - distanceChan1) < 3.7)
            {
                mode1 = true;
                mode2 = false;
            }
            else
            {
                mode1 = false;
                mode2 = true;
            }


            //tấn công/ phòng thủ
            if (isTanCong)
            {
                // Same 5 s and 3 s cycle. The timers are shared with the flipped half, so a facing
                // change mid-phase continues the count.
                timeTanCong += Time.deltaTime;
                if (timeTanCong > 5f)
                {
                    timeTanCong = 0f;
                    isTanCong = false;
                    isPhongThu = true;
                }
                else isPhongThu = false;
            }

            if (isPhongThu)
            {
                timePhongThu += Time.deltaTime;
                if (timePhongThu > 3)
                {
                    timePhongThu = 0f;
                    isPhongThu = false;
                    isTanCong = true;
                }
                else isTanCong = false;
            }

            // Same 0.1 s lockout; it wipes A and D whichever half requested them.
            if (!onceTime)
            {
                isPressA = false;
                isPressD = false;

                timeOnceTime += Time.deltaTime;

                if (timeOnceTime > 0.1f)
                {
                    onceTime = true;
                    timeOnceTime = 0f;
                }
            }

            // The airborne window matches the flipped half's because it reads only scriptPlayer's
            // airborne state and presses, not the facing.
            if (scriptPlayer.speedUp < -0.1f && scriptPlayer.speedUp > -0.15f && !scriptPlayer.grouded)
            {
                if (scriptPlayer.isPressDW)
                {
                    modeSkill = false;
                    if (onceTimeAttackJump)
                    {
                        onceTimeAttackJump = false;
                        if (isValueRandom3)
                        {
                            isValueRandom3 = false;
                            valueRandom = UnityEngine.Random.Range(0, 4);
                        }

                        if (valueRandom == 0)
                        {
                            isPressDWH = true;
                            isStart = true;
                        }

                        if (valueRandom == 1)
                        {
                            isPressDWJ = true;
                            isStart = true;
                        }

                        if (valueRandom == 2)
                        {
                            isPressDWK = true;
                            isStart = true;
                        }

                        if (valueRandom == 3)
                        {
                            isPressDWL = true;
                            isStart = true;
                        }
                    }
                }

                if (scriptPlayer.isPressAW)
                {
                    modeSkill = false;
                    if (onceTimeAttackJump)
                    {
                        onceTimeAttackJump = false;
                        if (isValueRandom3)
                        {
                            isValueRandom3 = false;
                            valueRandom = UnityEngine.Random.Range(0, 4);
                        }

                        if (valueRandom == 0)
                        {
                            isPressAWH = true;
                            isStart = true;
                        }

                        if (valueRandom == 1)
                        {
                            isPressAWJ = true;
                            isStart = true;
                        }

                        if (valueRandom == 2)
                        {
                            isPressAWK = true;
                            isStart = true;
                        }

                        if (valueRandom == 3)
                        {
                            isPressAWL = true;
                            isStart = true;
                        }
                    }
                }

                if (scriptPlayer.isJumpTaiCho)
                {
                    modeSkill = false;
                    if (onceTimeAttackJump)
                    {
                        onceTimeAttackJump = false;
                        if (isValueRandom3)
                        {
                            isValueRandom3 = false;
                            // typeAttackW again picks the W press, carried over from whichever
                            // half ran the combo step.
                            valueRandom = typeAttackW;
                        }

                        if (valueRandom == 0)
                        {
                            isPressWH = true;
                            isStart = true;
                        }

                        if (valueRandom == 1)
                        {
                            isPressWJ = true;
                            isStart = true;
                        }

                        if (valueRandom == 2)
                        {
                            isPressWK = true;
                            isStart = true;
                        }

                        if (valueRandom == 3)
                        {
                            isPressWL = true;
                            isStart = true;
                        }
                    }
                }
            }

            if (scriptPlayer.speedUp < -0.9f)
            {
                onceTimeAttackJump = true;
                isValueRandom3 = true;
            }

            //mode skill/ mode tấn công
            if (distance > 0 && distance < 6 && scriptPlayer.enemy.manaEnemy >= 25f && isIdleAction &&
                scriptPlayer.grouded)
            {
                // Skill mode opens with playerGO 0 to 6 to the left, mana at least 25, and the
                // character idle and grounded.
                modeSkill = true;
            }

            if ((distance > 0 && distance < 6 && scriptPlayer.enemy.manaEnemy < 25f) ||
                (distance > 6 || !scriptPlayer.grouded))
            {
                // Distance above 6, low mana within range, or being airborne closes skill mode.
                // With the character grounded, exactly 6, or 0 and below, leaves it unchanged.
                modeSkill = false;

                isValueRandom4 = true;

                isSkill1 = false;
                isSkill3 = false;
                isSkill4 = false;
                isSkill5 = false;
            }

            if (modeSkill)
            {
                if (isValueRandom4)
                {
                    isValueRandom4 = false;
                    valueRandom4 = UnityEngine.Random.Range(0, 100);
                }

                if (!isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction && timeModeSkill > 0.5f)
                {
                    timeModeSkill = 0f;

                    if (isReloadSkill1 && scriptPlayer.enemy.manaEnemy >= 20f && (valueRandom4 >= 0 && valueRandom4 < 15))
                    {
                        isSkill1 = true;
                        isStart = true;
                    }

                    // Skill 3 here needs distance under 4, the mirror of > -4. Example:
                    // valueRandom4 of 30 at distance 4.5 lets the attempt pass with no request.
                    if (distance < 4 && isReloadSkill3 && scriptPlayer.enemy.manaEnemy >= 20f &&
                        (valueRandom4 >= 15 && valueRandom4 < 50))
                    {
                        isSkill3 = true;
                        isStart = true;
                    }

                    if (isReloadSkill4 && scriptPlayer.enemy.manaEnemy >= 35f && (valueRandom4 >= 50 && valueRandom4 < 65))
                    {
                        isSkill4 = true;
                        isStart = true;
                    }

                    if (isReloadSkill5 && scriptPlayer.enemy.manaEnemy >= 35f && (valueRandom4 >= 65 && valueRandom4 < 100))
                    {
                        isSkill5 = true;
                        isStart = true;
                    }
                }
                else
                {
                    timeModeSkill += Time.deltaTime;
                }
            }

            //tạo/gọi combo
            if (countCombo == 0 && createCombo)
            {
                // Combo state is common to both halves, so a facing change mid-combo keeps the
                // current step index.
                comboRange = UnityEngine.Random.Range(3, 7);
                for (int i = 0; i < comboRange; i++)
                {
                    int x = UnityEngine.Random.Range(0, 12);
                    combo.Add(dict[x]);
                }

                countCombo = combo.Count;
                dem = countCombo;
                createCombo = false;
            }

            if (scriptPlayer.isJumping && scriptPlayer.grouded) onceTimeW = true;
            if (!onceTimeW && isIdleAction)
            {
                timeOnceTimeW += Time.deltaTime;
                if (timeOnceTimeW > 0.5f)
                {
                    timeOnceTimeW = 0f;
                    onceTimeW = true;
                }
            }

            // Same step dispatch as the flipped half. W steps press W rather than a direction, so
            // they do not depend on facing.
            if (modeTanCong)
            {
                mode1 = false;
                mode2 = false;
                if (countCombo > 0)
                {
                    if (combo[dem - countCombo] == "wh" && isIdleAction)
                    {
                        timeAttackW += Time.deltaTime;

                        if (timeAttackW > 0.2f)
                        {
                            if (onceTimeW)
                            {
                                onceTimeW = false;
                                isPressW = true;
                                isStart = true;
                                typeAttackW = 0;
                            }

                            timeAttackW = 0f;
                        }
                    }

                    if (combo[dem - countCombo] == "wj" && isIdleAction)
                    {
                        timeAttackW += Time.deltaTime;

                        if (timeAttackW > 0.2f)
                        {
                            if (onceTimeW)
                            {
                                onceTimeW = false;
                                isPressW = true;
                                isStart = true;
                                typeAttackW = 1;
                            }

                            timeAttackW = 0f;
                        }
                    }

                    if (combo[dem - countCombo] == "wk" && isIdleAction)
                    {
                        timeAttackW += Time.deltaTime;

                        if (timeAttackW > 0.2f)
                        {
                            if (onceTimeW)
                            {
                                onceTimeW = false;
                                isPressW = true;
                                isStart = true;
                                typeAttackW = 2;
                            }

                            timeAttackW = 0f;
                        }
                    }


                    if (combo[dem - countCombo] == "wl" && isIdleAction)
                    {
                        timeAttackW += Time.deltaTime;

                        if (timeAttackW > 0.2f)
                        {
                            if (onceTimeW)
                            {
                                onceTimeW = false;
                                isPressW = true;
                                isStart = true;
                                typeAttackW = 3;
                            }

                            timeAttackW = 0f;
                        }
                    }

                    if (combo[dem - countCombo] == "h")
                    {
                        isPressH = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "sh")
                    {
                        isPressSH = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "j")
                    {
                        isPressJ = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "sj")
                    {
                        isPressSJ = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "k")
                    {
                        isPressK = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "sk")
                    {
                        isPressSK = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "l")
                    {
                        isPressL = true;
                        isStart = true;
                    }

                    if (combo[dem - countCombo] == "sl")
                    {
                        isPressSL = true;
                        isStart = true;
                    }
                }
                else
                {
                    modeTanCong = false;
                    combo.Clear();
                    createCombo = true;
                }
            }

            //mode1: Tấn công Player - mode2: Tấn công Chan2
            //đánh vào mode 1
            if (mode1 && !mode2 && !modeTanCong && isReloadNhayToi && !isNhayLuiAI && onceTime && !isJumpAI &&
                !isNhayToiAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction)
            {
                // The mode1 press is AW in this half too, because the AW output block forwards it
                // without any A/D swap.
                isPressAW = true;
                isStart = true;
                isJumpAI = true;
                onceTime = false;
            }

            //đánh vào mode 2
            if (mode2 && !mode1 && !modeTanCong)
            {
                // Far band (8, 17).
                if (distance > 8f && distance < 17f)
                {
                    distance1216 = true;

                    if (isTanCong && !isPhongThu && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && !isSitDown &&
                        isIdleAction)
                    {
                        // Runs with isPressA, which the unflipped A output block sends to
                        // scriptPlayer's A.
                        isRun = true;
                        isPressA = true;
                        isStart = true;
                        isDiToi = true;

                        isRandomTime = true;
                    }

                    if (!isTanCong && isPhongThu && onceTimeDistance1216)
                    {
                        if (isValueRandom1)
                        {
                            isValueRandom1 = false;
                            valueRandom = UnityEngine.Random.Range(0, 2);
                        }

                        if (valueRandom == 0)
                        {
                            if (onceTime && !isJumpAI && !isNhayLuiAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction)
                            {
                                isPressDW = true;
                                isStart = true;
                                isJumpAI = true;
                                onceTime = false;

                                onceTimeDistance1216 = false;
                                isTanCong = true;
                                isPhongThu = false;
                            }
                        }
                        else
                        {
                            if (onceTime && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction)
                            {
                                // The backstep uses isPressD here, the mirror of the flipped
                                // half's A.
                                isRun = true;
                                isPressA = false;
                                isPressD = true;
                                isStart = true;
                                onceTime = false;
                                isNhayLuiAI = true;

                                onceTimeDistance1216 = false;
                                isTanCong = true;
                                isPhongThu = false;
                            }
                        }
                    }
                }
                else
                {
                    // Leaving (8, 17) re-arms the one-time isPhongThu choice.
                    distance1216 = false;
                    onceTimeDistance1216 = true;
                    isValueRandom1 = true;
                }

                if (distance63)
                {
                    // Band (5, 9.5), gated by distance63 as in the flipped half.
                    if (distance > 5f && distance < 9.5)
                    {
                        distance65 = true;

                        if (isTanCong && !isPhongThu && isReloadNhayToi && onceTime && !isJumpAI && !isNhayToiAI &&
                            !isDiLui && !isDiToi && isIdleAction)
                        {
                            isPressAW = true;
                            isStart = true;
                            isJumpAI = true;
                            onceTime = false;
                        }


                        if (!isTanCong && isPhongThu && isReloadNhayLui && onceTime && !isJumpAI && !isNhayLuiAI &&
                            !isDiLui && !isDiToi && isIdleAction)
                        {
                            isPressDW = true;
                            isStart = true;
                            isJumpAI = true;
                            onceTime = false;
                        }
                    }
                    else
                    {
                        distance65 = false;
                    }
                }

                // Middle band (3, 6.5). Example: coming in from 7 to 5.5 sets distance65 and then
                // distance553, which starts the 1 s pause.
                if (distance > 3f && distance < 6.5)
                {
                    distance553 = true;

                    if (distance65 && distance553 && !distance521 && boolDistance && isIdleAction)
                    {
                        boolDistance = false;

                        if (boolTemp)
                        {
                            boolTemp = false;
                            tempInt = 0;
                        }

                        if (tempInt == 0)
                        {
                            isIdle = true;
                        }
                    }
                }
                else
                {
                    distance553 = false;
                    boolTemp = true;
                    boolDistance = true;
                    distance63 = true;
                }


                if (distance63)
                {
                    // Band (2.1, 5): a D walk in isPhongThu and an A walk in isTanCong.
                    if (distance > 2.1f && distance < 5f)
                    {
                        distance521 = true;

                        if (!isTanCong && isPhongThu && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
                        {
                            isRun = false;
                            isPressD = true;
                            isStart = true;
                            isDiLui = true;

                            isRandomTime = true;
                        }

                        if (isTanCong && !isPhongThu && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && isIdleAction)
                        {
                            isRun = false;
                            isPressA = true;
                            isStart = true;
                            isDiToi = true;

                            isRandomTime = true;
                        }
                    }
                    else
                    {
                        distance521 = false;
                    }
                }

                // Close band (0.6, 2.5), with the same 0.2 s plus 0.2 s drop of isRunning.
                if (distance > 0.6f && distance < 2.5f)
                {
                    timeNhayLui += Time.deltaTime;
                    if (timeNhayLui > 0.2f && isRunning)
                    {
                        timeRunning += Time.deltaTime;
                        if (timeRunning > 0.2f)
                        {
                            isRunning = false;
                            timeRunning = 0f;
                        }
                    }
                }
                else
                {
                    timeNhayLui = 0;

                    isValueRandom2 = true;
                }
            }


            //code chạy DiToi
            if (isDiToi)
            {
                timeDiToi += Time.deltaTime;
                if (isRandomTime)
                {
                    isRandomTime = false;
                    timeRandom = UnityEngine.Random.Range(0.7f, 1.0f);
                }

                if (timeDiToi >= timeRandom)
                {
                    isRun = false;
                    isDiToi = false;
                    timeDiToi = 0f;
                    isPressA = false;
                    isRunning = false;
                }
                else
                {
                    isRunning = true;
                    
                    // A distance below 2.1 ends the move and starts the combo; isRunning is not
                    // cleared on this path here either.
                    if (distance < 2.1f)
                    {
                        isRun = false;
                        isDiToi = false;
                        timeDiToi = 0f;
                        isPressA = false;

                        modeTanCong = true;
                    }
                }
            }

            //code SitDown
            if (isSitDown)
            {
                timeSitDown += Time.deltaTime;
                if (isRandomTime)
                {
                    isRandomTime = false;
                    timeRandom = UnityEngine.Random.Range(0.3f, 0.5f);
                }

                if (timeSitDown >= timeRandom)
                {
                    isSitDown = false;
                    timeSitDown = 0f;
                    isPressS = false;
                }
            }

            //code NhayToi - DoDon - NhayLui 
            if (isJumpAI)
            {
                // The same 0.9 s window, and both jump reloads are held off while it lasts.
                isReloadNhayLui = false;
                isReloadNhayToi = false;

                timeJumpAI += Time.deltaTime;
                if (timeJumpAI > 0.9f)
                {
                    timeJumpAI = 0f;
                    isJumpAI = false;
                }
            }

            //reload NhayLui - NhayToi
            if (!isReloadNhayLui)
            {
                timeReloadNhayLui += Time.deltaTime;
                if (timeReloadNhayLui > 3f)
                {
                    timeReloadNhayLui = 0f;
                    isReloadNhayLui = true;
                }
            }

            if (!isReloadNhayToi)
            {
                timeReloadNhayToi += Time.deltaTime;
                if (timeReloadNhayToi > 3f)
                {
                    timeReloadNhayToi = 0f;
                    isReloadNhayToi = true;
                }
            }

            if (!isReloadChayLui)
            {
                // Same 3 s backstep cooldown; ending it also clears isStart and isPressE.
                timeReloadChayLui += Time.deltaTime;
                if (timeReloadChayLui > 3f)
                {
                    timeReloadChayLui = 0f;
                    isReloadChayLui = true;
                    isStart = false;
                    isPressE = false;
                }
            }

            if (!isReloadSitDown)
            {
                timeReloadSitDown += Time.deltaTime;
                if (timeReloadSitDown > 3f)
                {
                    timeReloadSitDown = 0f;
                    isReloadSitDown = true;
                }
            }

            //Idle
            if (isIdle)
            {
                // The same 1 s pause of distance63.
                distance63 = false;
                timeIdle += Time.deltaTime;

                if (timeIdle > 1f)
                {
                    timeIdle = 0f;
                    distance63 = true;
                    isIdle = false;
                }
            }

            //Code DiLui
            if (isDiLui)
            {
                timeDiLui += Time.deltaTime;
                if (isRandomTime)
                {
                    isRandomTime = false;
                    timeRandom = UnityEngine.Random.Range(0.4f, 0.55f);
                }

                if (timeDiLui > timeRandom)
                {
                    isDiLui = false;
                    timeDiLui = 0f;
                    // Releases D, the key this half's DiLui pressed.
                    isPressD = false;
                }
                else
                {
                    if (distance < 2.1f)
                    {
                        isRun = false;
                        isDiLui = false;
                        timeDiLui = 0f;
                        isPressD = false;
                        
                        modeTanCong = true;
                    }
                }
            }

            // Close backstep in (0.6, 2.1), using D in this half.
            if (!isRunning && distance > 0.6f && distance < 2.1f)
            {
                if (isValueRandom2)
                {
                    isValueRandom2 = false;
                    valueRandom = 0;
                }

                if (isReloadChayLui && valueRandom == 0 && onceTime && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi &&
                    !isSitDown && isIdleAction)
                {
                    isRun = true;
                    isPressA = false;
                    isPressD = true;
                    isStart = true;
                    onceTime = false;
                    isNhayLuiAI = true;
                    isReloadChayLui = false;
                }
            }

            if (isNhayLuiAI)
            {
                // The same 0.45 s busy window after the backstep.
                timeNhayLuiAI += Time.deltaTime;
                if (timeNhayLuiAI > 0.45f)
                {
                    timeNhayLuiAI = 0f;
                    isNhayLuiAI = false;
                }
            }
        }

        //Code H(đấm)
        if (isPressH && isStart)
        {
            // Output blocks for both halves. A pending flag paired with isStart is consumed, the
            // reload flag drops, and the scriptPlayer flag is set on each frame of the hold. When
            // the timer passes its limit, the reload re-arms and, for combo presses, countCombo
            // drops.
            isPressH = false;
            isStart = false;
            isReloadPressH = false;
        }

        if (!isReloadPressH)
        {
            // Set on each frame of the 0.3 s hold; this script only ever sets it to true.
            scriptPlayer.isPressH = true;
            timeReloadPressH += Time.deltaTime;
            if (timeReloadPressH > 0.3f)
            {
                timeReloadPressH = 0f;
                isReloadPressH = true;

                // countCombo drops only here, at the end of the hold, and that moves the combo to
                // its next step.
                if (countCombo > 0)
                {
                    countCombo -= 1;
                }
            }
        }

        //Code WH
        if (isPressWH && isStart)
        {
            isPressWH = false;
            isStart = false;
            isReloadPressWH = false;
        }

        if (!isReloadPressWH)
        {
            // WH, WJ, WK and WL are held 0.2 s each. They also re-arm onceTimeW, so the next W
            // step can press W.
            scriptPlayer.isPressWH = true;
            timeReloadPressWH += Time.deltaTime;
            if (timeReloadPressWH > 0.2f)
            {
                timeReloadPressWH = 0f;
                isReloadPressWH = true;

                if (countCombo > 0)
                {
                    countCombo -= 1;
                }

                onceTimeW = true;
            }
        }

        //Code WJ
        if (isPressWJ && isStart)
        {
            isPressWJ = false;
            isStart = false;
            isReloadPressWJ = false;
        }

        if (!isReloadPressWJ)
        {
            scriptPlayer.isPressWJ = true;
            timeReloadPressWJ += Time.deltaTime;
            if (timeReloadPressWJ > 0.2f)
            {
                timeReloadPressWJ = 0f;
                isReloadPressWJ = true;

                if (countCombo > 0)
                {
                    countCombo -= 1;
                }

                onceTimeW = true;
            }
        }

        //Code WK
        if (isPressWK && isStart)
        {
            isPressWK = false;
            isStart = false;
            isReloadPressWK = false;
        }

        if (!isReloadPressWK)
        {
            scriptPlayer.isPressWK = true;
            timeReloadPressWK += Time.deltaTime;
            if (timeReloadPressWK > 0.2f)
            {
                timeReloadPressWK = 0f;
                isReloadPressWK = true;
                if (countCombo > 0)
                {
                    countCombo -= 1;
                }

                onceTimeW = true;
            }
        }

        //Code WL
        if (isPressWL && isStart)
        {
            isPressWL = false;
            isStart = false;
            isReloadPressWL = false;
        }

        if (!isReloadPressWL)
        {
            scriptPlayer.isPressWL = true;
            timeReloadPressWL += Time.deltaTime;
            if (timeReloadPressWL > 0.2f)
            {
                timeReloadPressWL = 0f;
                isReloadPressWL = true;
                if (countCombo > 0)
                {
                    countCombo -= 1;
                }

                onceTimeW = true;
            }
        }

        //Code DWH
        if (isPressDWH && isStart)
        {
            isPressDWH = false;
            isStart = false;
            isReloadPressDWH = false;
        }

        if (!isReloadPressDWH)
        {
            // DW and AW presses are held 0.2 s but change neither countCombo nor onceTimeW.
            scriptPlayer.isPressDWH = true;
            timeReloadPressDWH += Time.deltaTime;
            if (timeReloadPressDWH > 0.2f)
            {
                timeReloadPressDWH = 0f;
                isReloadPressDWH = true;
            }
        }

        //Code DWJ
        if (isPressDWJ && isStart)
        {
            isPressDWJ = false;
            isStart = false;
            isReloadPressDWJ = false;
        }

        if (!isReloadPressDWJ)
        {
            scriptPlayer.isPressDWJ = true;
            timeReloadPressDWJ += Time.deltaTime;
            if (timeReloadPressDWJ > 0.2f)
            {
                timeReloadPressDWJ = 0f;
                isReloadPressDWJ = true;
            }
        }

        //Code DWK
        if (isPressDWK && isStart)
        {
            isPressDWK = false;
            isStart = false;
            isReloadPressDWK = false;
        }

        if (!isReloadPressDWK)
        {
            scriptPlayer.isPressDWK = true;
            timeReloadPressDWK += Time.deltaTime;
            if (timeReloadPressDWK > 0.2f)
            {
                timeReloadPressDWK = 0f;
                isReloadPressDWK = true;
            }
        }

        //Code DWL
        if (isPressDWL && isStart)
        {
            isPressDWL = false;
            isStart = false;
            isReloadPressDWL = false;
        }

        if (!isReloadPressDWL)
        {
            scriptPlayer.isPressDWL = true;
            timeReloadPressDWL += Time.deltaTime;
            if (timeReloadPressDWL > 0.2f)
            {
                timeReloadPressDWL = 0f;
                isReloadPressDWL = true;
            }
        }

        //Code AWH
        if (isPressAWH && isStart)
        {
            isPressAWH = false;
            isStart = false;
            isReloadPressAWH = false;
        }

        if (!isReloadPressAWH)
        {
            // These AW presses come only from the airborne window's random roll.
            scriptPlayer.isPressAWH = true;
            timeReloadPressAWH += Time.deltaTime;
            if (timeReloadPressAWH > 0.2f)
            {
                timeReloadPressAWH = 0f;
                isReloadPressAWH = true;
            }
        }

        //Code AWJ
        if (isPressAWJ && isStart)
        {
            isPressAWJ = false;
            isStart = false;
            isReloadPressAWJ = false;
        }

        if (!isReloadPressAWJ)
        {
            scriptPlayer.isPressAWJ = true;
            timeReloadPressAWJ += Time.deltaTime;
            if (timeReloadPressAWJ > 0.2f)
            {
                timeReloadPressAWJ = 0f;
                isReloadPressAWJ = true;
            }
        }

        //Code AWK
        if (isPressAWK && isStart)
        {
            isPressAWK = false;
            isStart = false;
            isReloadPressAWK = false;
        }

        if (!isReloadPressAWK)
        {
            scriptPlayer.isPressAWK = true;
            timeReloadPressAWK += Time.deltaTime;
            if (timeReloadPressAWK > 0.2f)
            {
                timeReloadPressAWK = 0f;
                isReloadPressAWK = true;
            }
        }

        //Code AWL
        if (isPressAWL && isStart)
        {
            isPressAWL = false;
            isStart = false;
            isReloadPressAWL = false;
        }

        if (!isReloadPressAWL)
        {
            scriptPlayer.isPressAWL = true;
            timeReloadPressAWL += Time.deltaTime;
            if (timeReloadPressAWL > 0.2f)
            {
                timeReloadPressAWL = 0f;
                isReloadPressAWL = true;
            }
        }

        //Code SH
        if (isPressSH && isStart)
        {
            // S variants leave isStart set on the first frame, so the S block below can consume it
            // and hold S. isStart is cleared only when the hold ends.
            isPressS = true;
            isReloadPressSH = false;
            isPressSH = false;
        }

        if (!isReloadPressSH)
        {
            scriptPlayer.isPressSH = true;
            timeReloadPressSH += Time.deltaTime;
            // SH is held 0.25 s, SJ 0.3 s, SK 0.6 s and SL 0.65 s. At the end, isPressS and
            // isStart both go false, which lets the S release block lift scriptPlayer.isPressS in
            // that same frame.
            if (timeReloadPressSH > 0.25f)
            {
                timeReloadPressSH = 0f;
                isReloadPressSH = true;

                isPressS = false;
                isStart = false;

                if (countCombo > 0)
                {
                    countCombo -= 1;
                }
            }
        }

        //Code J (đá)
        if (isPressJ && isStart)
        {
            isPressJ = false;
            isStart = false;
            isReloadPressJ = false;
        }

        if (!isReloadPressJ)
        {
            scriptPlayer.isPressJ = true;
            timeReloadPressJ += Time.deltaTime;
            // J is held 0.4 s; K and L below are held 0.35 s each.
            if (timeReloadPressJ > 0.4f)
            {
                timeReloadPressJ = 0f;
                isReloadPressJ = true;

                if (countCombo > 0)
                {
                    countCombo -= 1;
                }
            }
        }

        //Code SJ
        if (isPressSJ && isStart)
        {
            isPressS = true;
            isReloadPressSJ = false;
            isPressSJ = false;
        }

        if (!isReloadPressSJ)
        {
            scriptPlayer.isPressSJ = true;
            timeReloadPressSJ += Time.deltaTime;
            if (timeReloadPressSJ > 0.3f)
            {
                timeReloadPressSJ = 0f;
                isReloadPressSJ = true;

                isPressS = false;
                isStart = false;

                if (countCombo > 0)
                {
                    countCombo -= 1;
                }
            }
        }


        //Code K
        if (isPressK && isStart)
        {
            isPressK = false;
            isStart = false;
            isReloadPressK = false;
        }

        if (!isReloadPressK)
        {
            scriptPlayer.isPressK = true;
            timeReloadPressK += Time.deltaTime;
            if (timeReloadPressK > 0.35f)
            {
                timeReloadPressK = 0f;
                isReloadPressK = true;

                if (countCombo > 0)
                {
                    countCombo -= 1;
                }
            }
        }

        //Code SK
        if (isPressSK && isStart)
        {
            isPressS = true;
            isReloadPressSK = false;
            isPressSK = false;
        }

        if (!isReloadPressSK)
        {
            scriptPlayer.isPressSK = true;
            timeReloadPressSK += Time.deltaTime;
            // SK's 0.6 s hold keeps S held just as long, since S is released only when the hold
            // ends.
            if (timeReloadPressSK > 0.6f)
            {
                timeReloadPressSK = 0f;
                isReloadPressSK = true;

                isPressS = false;
                isStart = false;

                if (countCombo > 0)
                {
                    countCombo -= 1;
                }
            }
        }


        //Code L
        if (isPressL && isStart)
        {
            isPressL = false;
            isStart = false;
            isReloadPressL = false;
        }

        if (!isReloadPressL)
        {
            scriptPlayer.isPressL = true;
            timeReloadPressL += Time.deltaTime;
            if (timeReloadPressL > 0.35f)
            {
                timeReloadPressL = 0f;
                isReloadPressL = true;

                if (countCombo > 0)
                {
                    countCombo -= 1;
                }
            }
        }

        //Code SL
        if (isPressSL && isStart)
        {
            isPressS = true;
            isReloadPressSL = false;
            isPressSL = false;
        }

        if (!isReloadPressSL)
        {
            scriptPlayer.isPressSL = true;
            timeReloadPressSL += Time.deltaTime;
            if (timeReloadPressSL > 0.65f)
            {
                timeReloadPressSL = 0f;
                isReloadPressSL = true;

                isPressS = false;
                isStart = false;

                if (countCombo > 0)
                {
                    countCombo -= 1;
                }
            }
        }

        //Code AW
        if (isPressAW && isStart && isIdleAction)
        {
            // AW, W and DW are forwarded only in the Idle state and leave isStart set. A later
            // block, this frame or the next, can still consume the latch.
            scriptPlayer.isPressAW = true;
            isPressAW = false;
        }

        //Code W
        if (isPressW && isStart && isIdleAction)
        {
            // A W request from a combo step waits here until the animator is back in Idle.
            scriptPlayer.isPressW = true;
            isPressW = false;
        }

        //Code DW
        if (isPressDW && isStart && isIdleAction)
        {
            scriptPlayer.isPressDW = true;
            isPressDW = false;
        }

        //Code chạy D
        if (isPressD && isStart)
        {
            // A D request becomes scriptPlayer's D without flipX and scriptPlayer's A with flipX.
            // pressD or pressA is 2 when isRun is set and 1 otherwise.
            isStart = false;
            if (!sr.flipX)
            {
                if (isRun)
                {
                    scriptPlayer.pressD = 2;
                }
                else
                {
                    scriptPlayer.pressD = 1;
                }

                scriptPlayer.isPressD = true;
            }
            else
            {
                if (isRun)
                {
                    scriptPlayer.pressA = 2;
                }
                else
                {
                    scriptPlayer.pressA = 1;
                }

                scriptPlayer.isPressA = true;
            }
        }

        // The release runs only when isPressD and isStart are both false, so any press still
        // waiting on the shared latch delays lifting the direction key.
        if (!isPressD && !isStart)
        {
            if (!sr.flipX)
            {
                scriptPlayer.isPressD = false;
            }
            else
            {
                scriptPlayer.isPressA = false;
            }
        }

        //Code chạy A
        if (isPressA && isStart)
        {
            // An A request maps the other way: scriptPlayer's A without flipX and scriptPlayer's D
            // with it.
            isStart = false;
            if (!sr.flipX)
            {
                if (isRun)
                {
                    scriptPlayer.pressA = 2;
                }
                else
                {
                    scriptPlayer.pressA = 1;
                }

                scriptPlayer.isPressA = true;
            }
            else
            {
                if (isRun)
                {
                    scriptPlayer.pressD = 2;
                }
                else
                {
                    scriptPlayer.pressD = 1;
                }

                scriptPlayer.isPressD = true;
            }
        }

        // Lifts the key that an A request maps to, under the same latch rule.
        if (!isPressA && !isStart)
        {
            if (!sr.flipX)
            {
                scriptPlayer.isPressA = false;
            }
            else
            {
                scriptPlayer.isPressD = false;
            }
        }

        //Code ngồi xuống
        if (isPressS && isStart)
        {
            // Holds scriptPlayer.isPressS for an S variant or for SitDown, until isPressS and
            // isStart are both false.
            isStart = false;
            scriptPlayer.isPressS = true;
        }

        if (!isPressS && !isStart)
        {
            scriptPlayer.isPressS = false;
        }

        //Code chạy lùi
        if (isPressE && isStart)
        {
            isStart = false;
            scriptPlayer.isPressE = true;
        }

        if (!isPressE && !isStart)
        {
            scriptPlayer.isPressE = false;
        }

        //Code Skill1
        if (isSkill1 && isStart && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction)
        {
            // Skill requests are consumed only when no move is in progress and the character is
            // idle. Otherwise they stay pending until skill mode closes and clears them.
            isSkill1 = false;
            isStart = false;
            isReloadSkill1 = false;
        }

        if (!isReloadSkill1)
        {
            // scriptPlayer.isSkill1 is set true once, on the first frame of the 4 s cooldown.
            if (onceTimeSkill1)
            {
                onceTimeSkill1 = false;
                scriptPlayer.isSkill1 = true;
            }

            timeReloadSkill1 += Time.deltaTime;
            if (timeReloadSkill1 > 4f)
            {
                timeReloadSkill1 = 0f;
                isReloadSkill1 = true;
                onceTimeSkill1 = true;
            }
        }

        //Code Skill3
        if (isSkill3 && isStart && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction)
        {
            isSkill3 = false;
            isStart = false;
            isReloadSkill3 = false;
        }

        if (!isReloadSkill3)
        {
            // The 6 s cooldown of skill 3 starts with the same single write to scriptPlayer.
            if (onceTimeSkill3)
            {
                onceTimeSkill3 = false;
                scriptPlayer.isSkill3 = true;
            }

            timeReloadSkill3 += Time.deltaTime;
            if (timeReloadSkill3 > 6f)
            {
                timeReloadSkill3 = 0f;
                isReloadSkill3 = true;
                onceTimeSkill3 = true;
            }
        }

        //Code Skill4
        if (isSkill4 && isStart && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction)
        {
            isSkill4 = false;
            isStart = false;
            isReloadSkill4 = false;
        }

        if (!isReloadSkill4)
        {
            // Skill 4 writes its scriptPlayer flag once and then waits 8 s.
            if (onceTimeSkill4)
            {
                onceTimeSkill4 = false;
                scriptPlayer.isSkill4 = true;
            }

            timeReloadSkill4 += Time.deltaTime;
            if (timeReloadSkill4 > 8f)
            {
                timeReloadSkill4 = 0f;
                isReloadSkill4 = true;
                onceTimeSkill4 = true;
            }
        }

        //Code Skill5
        if (isSkill5 && isStart && !isNhayLuiAI && !isJumpAI && !isDiLui && !isDiToi && !isSitDown && isIdleAction)
        {
            isSkill5 = false;
            isStart = false;
            isReloadSkill5 = false;
        }

        if (!isReloadSkill5)
        {
            // Skill 5 follows the same pattern with an 8 s cooldown, after which onceTimeSkill5
            // allows its next write.
            if (onceTimeSkill5)
            {
                onceTimeSkill5 = false;
                scriptPlayer.isSkill5 = true;
            }

            timeReloadSkill5 += Time.deltaTime;
            if (timeReloadSkill5 > 8f)
            {
                timeReloadSkill5 = 0f;
                isReloadSkill5 = true;
                onceTimeSkill5 = true;
            }
        }
    }
}
