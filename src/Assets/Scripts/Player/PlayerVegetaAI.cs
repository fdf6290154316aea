/*
 * Runs an AI-driven fighter each frame from public press flags such as isPressA, isPressH and
 * isPressSH, which other code sets. Each flag becomes animator parameters, position steps, physics
 * forces and timed resets. Update first copies the current animator state into shared flags (idle,
 * running, typeAttack) and gets the facing sign swap from the sprite flip. It then expires the
 * combo and double-tap counters and runs the movement, jump, guard, attack and special-skill
 * blocks in a fixed order, most of them gated on isAI. Special skills freeze both animators and,
 * through tgEnemy, the opponent's physics and update behind a black screen for about 1.4 s, then
 * restore them and take mana from enemy. The small private methods at the end are not called from
 * Update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads and writes inherited state directly (animator, rig2D, sr, grouded, pressA, pressD, swap,
/// typeAttack, isSkill1 and the other skill flags), so the base class and this class share one set
/// of fields.
/// </summary>
public class PlayerVegetaAI : AbstractVegeta {
    #region Varirable
    private bool isRunningSkill1 = false;
    /// <summary>
    /// Set back to true when the back-dash timeline finishes.
    /// </summary>
    private bool boolNhanDiChuyen = true;
    /// <summary>
    /// Latch for spawning the first pre-skill effect. It is set back to true once a skill passes
    /// 1.4 s. Skills 1, 3, 4 and 5 all share it with onceTime2 and timeBeforeEffect.
    /// </summary>
    private bool onceTime1 = true;
    /// <summary>
    /// Latch for the freeze step of a skill cast (stopping animators, black screen, holding the
    /// opponent). It is set back to true together with onceTime1.
    /// </summary>
    private bool onceTime2 = true;
    public bool isBoxCollider3 = true;
    private bool tempSkill = true, tempSkill3 = true, tempSkill4 = true, tempAttack8 = true;
    //jump Forward
    private bool tempJumpAW = true, tempJumpDW = true;
    // Emoji flip
    public bool tempFlip1 = true, tempFlip2 = true;
    // Sound
    private bool playerSoundOnceTime = true, playerSoundRunningOnceTime = true;
    /// <summary>
    /// Its isStart flag is consumed here to trigger a single standing jump.
    /// </summary>
    public AIVegeta aiScript;
    /// <summary>
    /// Used during special skills to freeze and later restore the opponent's animator, velocity,
    /// gravity and update.
    /// </summary>
    public TrungGianEnemy tgEnemy;
    /// <summary>
    /// Its manaEnemy is reduced when a special skill finishes.
    /// </summary>
    public EnemyVegeta enemy;
    /// <summary>
    /// True while the back-dash timeline runs. It is raised whenever pressD exceeds 1 and lowered
    /// only at the end of the timeline.
    /// </summary>
    private bool isFlash = false;
    #endregion

    #region Speciall Skill Variable
    /// <summary>
    /// Seconds since the current special skill began. The milestones are 0, 1.15 and 1.4 s,
    /// followed by a per-skill tail timer.
    /// </summary>
    private float timeBeforeEffect = 0f;
    /// <summary>
    /// Handles to the two spawned pre-skill effects, kept so they can be destroyed at 1.4 s and
    /// 1.15 s.
    /// </summary>
    private GameObject tempBeforeEffect1, tempBeforeEffect2;
    public SpriteRenderer blackScreen;
    public Transform beforeEffect;
    /// <summary>
    /// Skills 1 and 3 spawn beforeEffectGO and beforeEffect1GO; skills 4 and 5 spawn the two Do
    /// variants.
    /// </summary>
    public GameObject beforeEffectGO, beforeEffect1GO, beforeEffectDoGO, beforeEffectDo1GO;
    /// <summary>
    /// Opponent velocity saved just before it is zeroed, and written back at 1.4 s.
    /// </summary>
    private Vector2 beforeVelocity;
    private float beforeSpeed;
    #endregion
    #region Variable SkillGO
    /// <summary>
    /// Holds the most recent skill3GO instance spawned by Skill3Nakoruru.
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
    #endregion
    /// <summary>
    /// tempTime drives the back-dash timeline. tempTime1 is one clock shared by the A and D tap
    /// expiry, and the dash also zeroes it.
    /// </summary>
    private float tempTime = 0f, tempTime1 = 0f;
    /// <summary>
    /// Time the combo buffer has been non-empty since it was last cleared.
    /// </summary>
    private float timeComboPress;
    //Boolean
    public bool isIdleAction;
    /// <summary>
    /// Public so that the controlling code can raise these flags. The attack blocks below lower
    /// their own flag after their hold time.
    /// </summary>
    public bool isPressA, isPressD, isPressW, isPressE, isPressH, isPressJ, isPressK, isPressL;
    public bool isRunning;
    public bool isJumpTaiCho;
    public bool isPressAW, isPressDW, isPressAH, isPressDH, isPressSH, isPressWH, isPressAWH, isPressDWH, isPressAJ, isPressDJ, isPressSJ, isPressWJ, isPressAWJ, isPressDWJ, isPressAK, isPressDK, isPressWK, isPressAWK, isPressDWK, isPressAL, isPressDL, isPressSL, isPressWL, isPressAWL, isPressDWL;
    
    /// <summary>
    /// Per-attack hold timers. Each one accumulates Time.deltaTime while its attack bool is held
    /// and is reset to 0 after 0.1 s.
    /// </summary>
    public float timeAttack4, timeAttack2, timeAttack6, timeAttack10, timeAttack1, timeAttack4D, timeAttack9, timeAttack2D, timeAttack7, timeAttack3, timeAttack5, timeAttack8;
    
    public float timeAttack12, timeAttack14, timeAttack15, timeAttack13, timeAttack16, timeAttack17, timeAttack18, timeAttack19;

    /// <summary>
    /// timeSkill1 times the tail of both skill 1 and skill 5; timeSkill3 and timeSkill4 time their
    /// own skills.
    /// </summary>
    private float timeSkill1, timeSkill2, timeSkill3, timeSkill4;

    private float time123, time1234, time1235, time1236;

    /// <summary>
    /// Calls base.Start first, then caches the Animator, Rigidbody2D and SpriteRenderer on this
    /// object, which Update uses every frame without null checks.
    /// </summary>
    public override void Start() {
        base.Start();

        animator = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
        
    }

    // Update is called once per frame
    public override void Update() {
        // base.Update runs before the isStopUpdate check, so the base logic keeps running on
        // frames where everything below is skipped.
        base.Update();

        if (isStopUpdate == true) {
            return;
        }
        // While the ChayToi state plays, PlaySoundRunning is called on every frame.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("ChayToi")) {
            isChayToiAction = true;
        } else {
            isChayToiAction = false;
        }
        // Entering Idle rearms the skill sound and hides the effectDiToi object.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle")) {
            isIdleAction = true;
            playerSoundOnceTime = true;
            effectDiToi.SetActive(false);
        } else {
            isIdleAction = false;
        }
        if (isChayToiAction == true) {
            RunningAudioEnemy.PlaySoundRunning();
        }
        
        // Maps the animator state to an attack letter. Standing attacks give H/J/K/L,
        // Attack12/14/15/13 give SH/SJ/SK/SL, and Attack17/18/19/16 map back to H/J/K/L. If no
        // listed state is playing, typeAttack keeps its last value.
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

        //Check swap
        if (sr.flipX == false) {
            swap = 1;
        } else {
            swap = -1;
        }

        //check combopress
        if (comboPress.Count > 0) {
            timeComboPress += Time.deltaTime;
            if (timeComboPress > 0.6f) {
                timeComboPress = 0f;
                comboPress = new List<string>();
            }
            if (isSkill1) {
                timeComboPress = 0f;
                comboPress = new List<string>();
            }
        }
        //check reset pressAD
        if (isPressA == false && pressA > 0) {
            tempTime1 += Time.deltaTime;
            if (tempTime1 > 0.15f) {
                tempTime1 = 0f;
                pressA = 0;
            }
        }
        if (isPressD == false && pressD > 0) {
            tempTime1 += Time.deltaTime;
            if (tempTime1 > 0.15f) {
                tempTime1 = 0f;
                pressD = 0;
            }
        }
        //AI AddForce
        if (isAI == true && isPressW == true && aiScript.isStart == true) {
            aiScript.isStart = false;
            if (grouded == true && isIdleAction == true) {
                rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
                if (isMoving == false) {
                    isJumpTaiCho = true;
                }

            }
        }
        // speedUp still holds last frame's value here, because it is recomputed after these
        // checks.
        if (speedUp > 0.0f){
            isJumping = true;
        }
        // A landing counts when a jump was seen rising, the fighter is grounded and speedUp is
        // below -0.02 (vertical velocity below -0.36). The landing clears every movement press,
        // plays the jump sound and rearms the skill sound.
        if (isJumping == true && grouded == true && speedUp < -0.02f){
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

        ///////////////////////////////////
        //ANIMATOR PRESS A
        if (pressA > 0 && isPressD == true) {
            pressA = 0;
            pressD = 1;
            animator.SetBool("DiToi", false);
        }

        // Vertical velocity divided by 18 (for example 9 becomes 0.5) is the value fed to the jump
        // blend floats.
        speedUp = rig2D.velocity.y / 18;
        animator.SetBool("Grounded", grouded);
        if (isJumpTaiCho == true) {
            animator.SetFloat("JumpTaiCho", speedUp);
        }
        // On every grounded frame the three jump floats are pinned to -2, which overrides the
        // JumpTaiCho value written just above.
        if (grouded == true) {
            animator.SetFloat("JumpTaiCho", -2f);
            animator.SetFloat("JumpToi", -2f);
            animator.SetFloat("JumpLui", -2f);
        }

        //AI DI TOI
        if (isAI == true && isPressA == true) {
            isPressA = true;
            if (pressA == 1){
                animator.SetBool("DiToi", true);
                
                Vector2 temp = transform.position;
                
                temp.x -= 0.065f * swap;
                transform.position = temp;
            }
            if (pressA > 1){
                animator.SetBool("ChayToi", true);
                Vector2 temp = transform.position;
                temp.x -= 0.3f * swap;
                transform.position = temp;
            }
        }
        // On release, ChayToi is cleared and pressA zeroed only after a run. A single-tap walk
        // keeps its count until the 0.15 s expiry above.
        if (isAI == true && isPressA == false) {
            isPressA = false;
            isMoving = false;
            animator.SetBool("DiToi", false);
            if (pressA > 1) {
                animator.SetBool("ChayToi", false);
                pressA = 0;
            }
            
        }

        //AI AW
        if (isAI == true) {
            // The forward jump applies one upward force plus one force in the forward-walk
            // direction per press. The JumpToi float follows speedUp on every frame while the flag
            // is held.
            if (isPressAW == true) {
                animator.SetFloat("JumpToi", speedUp);
                if (tempJumpAW == true) {
                    rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
                    rig2D.AddForce(Vector2.left * Constant.instance.jumpToiLui * swap);
                    tempJumpAW = false;
                }

            } else {
                tempJumpAW = true;
            }

        }
        
        //AI DI LUI
        if (isAI == true && isPressD == true) {
            isPressD = true;
            if (pressD == 1){
                animator.SetBool("DiLui", true);
                
                Vector2 temp = transform.position;
                
                temp.x += 0.065f * swap;
                transform.position = temp;
            }
        }
        if (isAI == true && isPressD == false) {
            isPressD = false;
            isMoving = false;
            animator.SetBool("DiLui", false);
        }

        //AI ChayLui
        if (pressD > 1){
            isFlash = true;
        }
        if (isFlash == true){
            tempTime += Time.deltaTime;
            if (tempTime <= 0.05f){
                animator.SetBool("ChayLui", true);                       
            }
            
            if (tempTime > 0.05f && tempTime <= 0.1f){
                // One teleport effect is spawned per frame inside the 0.05 s window, so the count
                // depends on frame rate.
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
                sr.enabled = false;
            }
            if (tempTime > 0.1f && tempTime <= 0.25f){
                // The movement is 0.85 units per frame. At 60 fps about 9 frames fall in the 0.15
                // s window, giving about 7.6 units. Zeroing tempTime1 also holds off the D-tap
                // expiry while moving.
                tempTime1 = 0f;
                Vector2 temp = transform.position;
                temp.x += 0.85f * swap;
                transform.position = temp;
            }
            
            if (tempTime > 0.25f && tempTime <= 0.28f){
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
            }
            // Ends the dash by spawning the jump effect, showing the sprite again and clearing
            // pressD, so a new double tap is needed for another dash.
            if (tempTime > 0.45f){
                Instantiate(effectJump, positionEffectJump.position, positionEffectJump.rotation);
                tempTime = 0f;
                animator.SetBool("ChayLui", false);
                pressD = 0;
                boolNhanDiChuyen = true;
                sr.enabled = true;
                isFlash = false;
            }
        }

        //AI DW
        if (isAI == true) {
            // Mirror of the forward jump: an upward force plus a force in the back-walk direction,
            // applied once per press.
            if (isPressDW == true) {
                animator.SetFloat("JumpLui", speedUp);

                if (tempJumpDW == true) {
                    rig2D.AddForce(Vector2.up * Constant.instance.jumpTaiCho);
                    rig2D.AddForce(Vector2.right * Constant.instance.jumpToiLui * swap);
                    tempJumpDW = false;
                }
            } else {
                tempJumpDW = true;
            }
        }
       
        //AI NGOI
        if (isAI == true && isPressS == true) {
            isPressS = true;
            isSitDown = true;
            isMoving = false;
            animator.SetBool("Ngoi", true);
        }
        if (isAI == true && isPressS == false) {
            isSitDown = false;
            isPressS = false;
            isMoving = true;
            animator.SetBool("Ngoi", false);
        }

        //AI DO DON
        if (isAI == true && isPressE == true) {
            HoldButtonE();
        }
        if (isAI == true && isPressE == false) {
            UpButtonE();
        }

        //AI DANH H
        if (isPressH == true && isAI == true) {
            animator.SetBool("Attack4", true);
            timeAttack4 += Time.deltaTime;
            if (timeAttack4 > 0.1f) {
                timeAttack4 = 0f;
                animator.SetBool("Attack4", false);
                isPressH = false;
            }

        }
        //AI skill 1
        if (isSkill1 == true && isAI == true && grouded == true) {
            isPressH = false;
            animator.SetBool("Skill1", true);
            if (onceTime1 == true) {
                onceTime1 = false;
                // Spawned only while onceTime1 is set. The handle is what the 1.4 s Destroy uses.
                tempBeforeEffect1 = (GameObject) Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f ){
                Destroy(tempBeforeEffect1);
            }

            // timeBeforeEffect is already above 0 after the first add, so the freeze happens on
            // the skill's first frame.
            if (timeBeforeEffect > 0f && onceTime2 == true) {
                if (playerSoundOnceTime == true) {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                // Only this fighter's animation stops here. Its own Rigidbody2D is not frozen.
                animator.speed = 0f;
                tgEnemy.SetAnimatorSpeed(0f);
                onceTime2 = false;

                tempBeforeEffect2 = (GameObject) Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                
                // The opponent's velocity is saved before it is zeroed, so the restore at 1.4 s
                // puts back the motion it had at cast time.
                beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                tgEnemy.SetGravityScale(0);
                tgEnemy.SetIsStopUpdate(true);
            }
            if (timeBeforeEffect > 1.15f ){                
                Destroy(tempBeforeEffect2);
            }
            // These restore calls run on every frame after 1.4 s until the tail ends. Gravity is
            // set to the fixed value 5, not to a saved one.
            if (timeBeforeEffect > 1.4f ){
                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                tgEnemy.KeyUpEvent();
            }
            if (timeBeforeEffect > 1.4f) {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;
                // The tail timer starts once the 1.4 s freeze is over. On this skill the cast ends
                // when it passes 0.3 s.
                timeSkill1 += Time.deltaTime;
                if (timeSkill1 > 0.3f) {
                    animator.speed = 1f;
                    tgEnemy.SetAnimatorSpeed(1f);
                    timeBeforeEffect = 0f;
                    timeSkill1 = 0f;
                    animator.SetBool("Skill1", false);
                    // Skill 1 costs enemy 200 mana, removed once when the tail finishes.
                    enemy.manaEnemy -= 200f;
                    isSkill1 = false;   
                    isRunningSkill1 = false;
                    
                } else {
                    // During the tail both animators run at full speed and isMoving is held false.
                    tgEnemy.SetAnimatorSpeed(1f);
                    animator.speed = 1f;
                    isMoving = false;
                }
            }
        }
        ///////////////////////////////////////////////////////////////////////
        //AI skill 5
        if (isSkill5 == true && isAI == true && grouded == true) {
            isPressL = false;

            animator.SetBool("Skill5", true);
            if (onceTime1 == true) {
                onceTime1 = false;
                tempBeforeEffect1 = (GameObject) Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f ){
                Destroy(tempBeforeEffect1);
            }
            if (timeBeforeEffect > 0f && onceTime2 == true) {
                if (playerSoundOnceTime == true) {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                animator.speed = 0f;
                tgEnemy.SetAnimatorSpeed(0f);
                onceTime2 = false;
                tempBeforeEffect2 = (GameObject) Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                
                beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                tgEnemy.SetGravityScale(0);
                tgEnemy.SetIsStopUpdate(true);
            }
            if (timeBeforeEffect > 1.15f ){                
                Destroy(tempBeforeEffect2);
            }
            if (timeBeforeEffect > 1.4f ){
                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                tgEnemy.KeyUpEvent();
            }
            if (timeBeforeEffect > 1.4f) {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;
                timeSkill1 += Time.deltaTime;
                if (timeSkill1 > 0.05f) {
                    animator.speed = 1f;
                    tgEnemy.SetAnimatorSpeed(1f);
                    timeBeforeEffect = 0f;
                    timeSkill1 = 0f;
                    animator.SetBool("Skill5", false);
                    isSkill5 = false;
                    enemy.manaEnemy -= 35f;
                    
                } else {
                    animator.speed = 1f;
                    tgEnemy.SetAnimatorSpeed(1f);
                    isMoving = false;
                }
            }
        }
        ///////////////////////////////////////////////////////////////
        //AI SH
        if (isPressSH == true && isAI == true) {
            animator.SetBool("Attack12", true);
            timeAttack12 += Time.deltaTime;
            if (timeAttack12 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack12 = 0f;
                isPressH = false;
                animator.SetBool("Attack12", false);
                isPressSH = false;
            }
        }
        //AI WH
        if (isPressWH == true && isAI == true) {
            animator.SetBool("Attack17", true);
            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack17 = 0f;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressWH = false;
            }
        }
        //AI AWH
        if (isPressAWH == true && isAI == true) {
            animator.SetBool("Attack17", true);
            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack17 = 0f;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressAWH = false;
            }
        }
        //AI DWH
        if (isPressDWH == true && isAI == true) {
            animator.SetBool("Attack17", true);
            timeAttack17 += Time.deltaTime;
            if (timeAttack17 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack17 = 0f;
                isPressH = false;
                animator.SetBool("Attack17", false);
                isPressDWH = false;
            }
        }
        ///////////DANH J/////////////
        if (isPressJ == true && isAI == true) {
            animator.SetBool("Attack2", true);
            timeAttack2 += Time.deltaTime;
            if (timeAttack2 > 0.1f) {
                timeAttack2 = 0f;
                animator.SetBool("Attack2", false);
                isPressJ = false;
            }

        }
        //AI skill 3
        if (isSkill3 == true && isAI == true) {
            isPressJ = false;

            animator.SetBool("Skill3", true);
            if (onceTime1 == true) {
                onceTime1 = false;
                tempBeforeEffect1 = (GameObject) Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f ){
                Destroy(tempBeforeEffect1);
            }

            if (timeBeforeEffect > 0f && onceTime2 == true) {
                if (playerSoundOnceTime == true) {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                animator.speed = 0f;
                tgEnemy.SetAnimatorSpeed(0f);
                onceTime2 = false;

                tempBeforeEffect2 = (GameObject) Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                
                beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                tgEnemy.SetGravityScale(0);
                tgEnemy.SetIsStopUpdate(true);
            }
            if (timeBeforeEffect > 1.15f ){                
                Destroy(tempBeforeEffect2);
            }
            if (timeBeforeEffect > 1.4f ){
                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                tgEnemy.KeyUpEvent();
            }
            if (timeBeforeEffect > 1.4f) {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;
                timeSkill3 += Time.deltaTime;
                if (timeSkill3 > 0.2f) {
                    animator.speed = 1f;
                    tgEnemy.SetAnimatorSpeed(1f);
                    timeBeforeEffect = 0f;
                    timeSkill3 = 0f;
                    animator.SetBool("Skill3", false);
                    isSkill3 = false;
                    enemy.manaEnemy -= 20f;
                } else {
                    animator.speed = 1f;
                    tgEnemy.SetAnimatorSpeed(1f);
                    isMoving = false;
                }
            }
        }
        /////////////////
        //AI SJ
        if (isPressSJ == true && isAI == true) {
            animator.SetBool("Attack14", true);
            timeAttack14 += Time.deltaTime;
            if (timeAttack14 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack14 = 0f;
                isPressJ = false;
                animator.SetBool("Attack14", false);
                isPressSJ = false;
            }
        }
        //AI WJ
        if (isPressWJ == true && isAI == true) {
            animator.SetBool("Attack18", true);
            timeAttack18 += Time.deltaTime;
            if (timeAttack18 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack18 = 0f;
                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressWJ = false;
            }
        }
        //AI AWJ
        if (isPressAWJ == true && isAI == true) {
            animator.SetBool("Attack18", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack19 = 0f;
                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressAWJ = false;
            }
        }
        //AI DWJ
        if (isPressDWJ == true && isAI == true) {
            animator.SetBool("Attack18", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack19 = 0f;
                isPressJ = false;
                animator.SetBool("Attack18", false);
                isPressDWJ = false;
            }
        }
        //////////DANH K/////////////
        if (isPressK == true && isAI == true) {
            animator.SetBool("Attack6", true);
            timeAttack6 += Time.deltaTime;
            if (timeAttack6 > 0.1f) {
                timeAttack6 = 0f;
                animator.SetBool("Attack6", false);
                isPressK = false;
            }
        }
        //AI skill 4
        if (isSkill4 == true && isAI == true) {
            isPressK = false;

            animator.SetBool("Skill4", true);
            if (onceTime1 == true) {
                onceTime1 = false;
                tempBeforeEffect1 = (GameObject) Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
            }
            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f ){
                Destroy(tempBeforeEffect1);
            }

            if (timeBeforeEffect > 0f && onceTime2 == true) {
                if (playerSoundOnceTime == true) {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }
                animator.speed = 0f;
                tgEnemy.SetAnimatorSpeed(0f);
                onceTime2 = false;
                tempBeforeEffect2 = (GameObject) Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                
                beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                tgEnemy.SetGravityScale(0);
                tgEnemy.SetIsStopUpdate(true);
            }
            if (timeBeforeEffect > 1.15f ){                
                Destroy(tempBeforeEffect2);
            }
            if (timeBeforeEffect > 1.4f ){
                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                tgEnemy.KeyUpEvent();
            }
            if (timeBeforeEffect > 1.4f) {
                blackScreen.enabled = false;
                onceTime1 = true;
                onceTime2 = true;
                timeSkill4 += Time.deltaTime;
                if (timeSkill4 > 0.2f) {
                    animator.speed = 1f;
                    tgEnemy.SetAnimatorSpeed(1f);
                    timeBeforeEffect = 0f;
                    timeSkill4 = 0f;
                    animator.SetBool("Skill4", false);
                    isSkill4 = false;
                    enemy.manaEnemy -= 35f;
                } else {
                    animator.speed = 1f;
                    tgEnemy.SetAnimatorSpeed(1f);
                    isMoving = false;
                }
            }
        }
        /////////////////////
        //AI SK
        if (isPressSK == true && isAI == true) {
            animator.SetBool("Attack15", true);
            timeAttack15 += Time.deltaTime;
            if (timeAttack15 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack15 = 0f;
                isPressK = false;
                animator.SetBool("Attack15", false);
                isPressSK = false;
            }
        }
        //AI WK
        if (isPressWK == true && isAI == true) {
            animator.SetBool("Attack19", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack19 = 0f;
                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressWK = false;
            }
        }
        //AI AWK
        if (isPressAWK == true && isAI == true) {
            animator.SetBool("Attack19", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack19 = 0f;
                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressAWK = false;
            }
        }
        //AI DWK
        if (isPressDWK == true && isAI == true) {
            animator.SetBool("Attack19", true);
            timeAttack19 += Time.deltaTime;
            if (timeAttack19 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack19 = 0f;
                isPressK = false;
                animator.SetBool("Attack19", false);
                isPressDWK = false;
            }
        }
        ////////////////DANH L/////////////
        if (isPressL == true && isAI == true) {
            animator.SetBool("Attack10", true);
            timeAttack10 += Time.deltaTime;
            if (timeAttack10 > 0.1f) {
                timeAttack10 = 0f;
                animator.SetBool("Attack10", false);
                isPressL = false;
            }

        }
        //AI SL
        if (isPressSL == true && isAI == true) {
            animator.SetBool("Attack13", true);
            timeAttack13 += Time.deltaTime;
            if (timeAttack13 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack13 = 0f;
                isPressL = false;
                animator.SetBool("Attack13", false);
                isPressSL = false;
            }
        }
        //AI WL
        if (isPressWL == true && isAI == true) {
            animator.SetBool("Attack16", true);
            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack16 = 0f;
                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressWL = false;
            }
        }
        //AI AWL
        if (isPressAWL == true && isAI == true) {
            animator.SetBool("Attack16", true);
            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack16 = 0f;
                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressAWL = false;
            }
        }
        //AI DWL
        if (isPressDWL == true && isAI == true) {
            animator.SetBool("Attack16", true);
            timeAttack16 += Time.deltaTime;
            if (timeAttack16 <= 0.1f) {
                isMoving = false;
            } else {

                timeAttack16 = 0f;
                isPressL = false;
                animator.SetBool("Attack16", false);
                isPressDWL = false;
            }
        }

        //MOVING TRUE.
        if (isPressH == false && isPressJ == false && isPressK == false && isPressL == false){
            isMoving = true;
        }
        if (isPressA == false && isPressD == false && isPressH == false && isPressJ == false && isPressK == false && isPressL == false){
            isMoving = false;
        }
    }

    //AI DO DON
    public void UpButtonE() {
        isDoDon = false;
        isPressE = false;
        isMoving = true;
        if (isSitDown == true) {
            animator.SetBool("DoDon1", false);
        } else {
            animator.SetBool("DoDon", false);
        }

    }
    /// <summary>
    /// Holds the guard: isMoving goes false, and DoDon1 is raised when crouching, DoDon otherwise.
    /// </summary>
    public void HoldButtonE() {
        isMoving = false;
        isPressE = true;
        isDoDon = true;

        if (isSitDown == true) {
            animator.SetBool("DoDon1", true);
        } else {
            animator.SetBool("DoDon", true);
        }
    }
    /////////////Special Skill///////////////////
    private void Skill3Nakoruru() {
        if (swap == 1) {
            createdSkill1 = (GameObject) Instantiate(skill3GO, skill3Position.position, skill3Position.rotation);
            createdSkill1.GetComponent<Skill1Nakoruru>().playerEnemy = -1;
        } else {
            createdSkill1 = (GameObject) Instantiate(skill3GO, skill3Position.position, skill3Position.rotation);
            createdSkill1.GetComponent<Skill1Nakoruru>().playerEnemy = -1;
        }
    }


    /// <summary>
    /// Vector2.left times swap points the same way as the forward walk step. This push uses 600 and
    /// AddForceX uses 1300; AddForceY pushes up with 500.
    /// </summary>
    private void AddForceX2() {
        rig2D.AddForce(Vector2.left * 600 * swap);
    }
    private void AddForceX() {
        rig2D.AddForce(Vector2.left * 1300 * swap);
    }
    private void AddForceY() {
        rig2D.AddForce(Vector2.up * 500);
    }
    /// <summary>
    /// Overrides typeAttack only until Update next sees one of the mapped attack states.
    /// </summary>
    private void SetTypeSkill(string typeSkill) {
        typeAttack = typeSkill;
    }

    //check jump to fall
    private void SetTrueDeathGround() {
        animator.SetBool("DeathGround", true);
    }
    private void SetPlaySoundJump() {
        AudioPlay.PlaySoundJump(1);
    }
    private void SetPlaySoundBeforePunch() {
        AudioPlay.PlaySoundBeforePunch();
    }
    /// <summary>
    /// Forward push of NormalAttack strength. The back version pushes the opposite way with 50
    /// less, for example 300 becomes 250.
    /// </summary>
    private void AddForceNormalAttackForward() {
        rig2D.AddForce(Vector2.left * Constant.instance.NormalAttack * swap);
    }
    private void AddForceNormalAttackBack() {
        rig2D.AddForce(Vector2.right * (Constant.instance.NormalAttack - 50) * swap);
    }
}
