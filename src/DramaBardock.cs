/*
 * Runs a scripted sequence between a player and an enemy, and keeps the HUD hidden and the enemy's
 * AI disabled on each frame. Update drives a stage field plus one detail field per stage: detail
 * Step1 teleports the player, Step2 holds a "DramaN" animator flag, and End cleans up and moves
 * on. Stages 1 and 2 run twice, with count choosing the Phai points on the first pass and the Trai
 * points on the second, and then stages 3 and 4 run once. The TeleportToTarget overloads share
 * tempTime and clear isFlash when they finish. Drama41 to Drama44 place and push the enemy, and
 * Drama44 also ends stage 2 and sets isFlash again for the next teleport.
 */
using UnityEngine;
using UnityEngine.UI;

public class DramaBardock : MonoBehaviour
{
    public GameObject player;
    public GameObject enemy;
    /// <summary>
    /// Typed as AbstractPlayer but filled from a PlayerBardock component in Start; animator,
    /// teleportion, sr and swap are read from it there.
    /// </summary>
    AbstractPlayer playerScript;
    EnemyNakoruru enemyScript;
    Rigidbody2D rigPlayer;
    Rigidbody2D rigEnemy;
    public GameObject playerBoxcollider;
    public LoadStage loadStage;
    Animator animator;
    SpriteRenderer sr;
    int swap;
    public Step controllerMain;
    public Step1Detail controllerStep1;
    public Step2Detail controllerStep2;
    public Step3Detail controllerStep3;
    public Step4Detail controllerStep4;
    public StepEndDetail controllerStepEnd;
    float timeEndStep2Detail = 0.0f;
    float timeEndStep3Detail = 0.0f;
    float timeEndStep4Detail = 0.0f;
    float timeEndStepEndDetail = 0.0f;
    Vector2 beforeVelocity;
    /// <summary>
    /// Gate for TeleportToTarget, which clears it when a teleport completes; Start and Drama44 are
    /// the only places in this class that set it true.
    /// </summary>
    public bool isFlash;
    /// <summary>
    /// Elapsed time of the teleport in progress, shared by all overloads and set back to zero only
    /// when a teleport completes.
    /// </summary>
    float tempTime;
    GameObject teleportion;
    /// <summary>
    /// Enemy placement points for Drama41 to Drama44; the Phai set is used while count is 0 and the
    /// Trai set otherwise.
    /// </summary>
    public Transform positionAnimationDrama41Phai;
    public Transform positionAnimationDrama42Phai;
    public Transform positionAnimationDrama43Phai;
    public Transform positionAnimationDrama44Phai;

    public Transform positionAnimationDrama41Trai;
    public Transform positionAnimationDrama42Trai;
    public Transform positionAnimationDrama43Trai;
    public Transform positionAnimationDrama44Trai;
    /// <summary>
    /// Player teleport targets for stages 1 and 2, chosen by count in the same way.
    /// </summary>
    public Transform positionDramaBardock1_1Phai;
    public Transform positionDramaBardock1_1Trai;
    public Transform positionDramaBardock2_1Phai;
    public Transform positionDramaBardock2_1Trai;
    public Transform positionDramaBardock3_1;
    /// <summary>
    /// Stage 4 keeps only the x and z of this point; Update fixes y at -2.5.
    /// </summary>
    public Transform positionDramaBardock4_1;
    /// <summary>
    /// Number of finished stage 2 passes: 0 on the first pass, 1 on the second, and reaching 2
    /// leads on to stage 3. It is public, so an inspector value other than 0 makes the first pass
    /// use the Trai points.
    /// </summary>
    public int count;
    float timeAnimation;
    /// <summary>
    /// Caches components from the player and enemy; the player needs a PlayerBardock and the enemy
    /// an EnemyNakoruru for the reads here and in Update to work.
    /// </summary>
    void Start()
    {
        playerScript = this.player.GetComponent<PlayerBardock>();
        rigPlayer = player.GetComponent<Rigidbody2D>();
        animator = playerScript.animator;
        teleportion = playerScript.teleportion;
        sr = playerScript.sr;
        swap = playerScript.swap;
        enemyScript = enemy.GetComponent<EnemyNakoruru>();
        rigEnemy = enemy.GetComponent<Rigidbody2D>();

        // Begins at stage 1 with isFlash armed; detail fields keep their inspector values.
        this.controllerMain = Step.Step1;
        isFlash = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Repeated every frame, so the HUD and AI stay off for as long as this component is
        // enabled.
        loadStage.hud.SetActive(false);
        enemyScript.aiScript.enabled = false;
        switch (controllerMain)
        {
            case Step.Step1:
                switch (controllerStep1)
                {
                    case Step1Detail.Step1:
                        // Gravity off before the teleport so the player does not fall from the
                        // target point.
                        rigPlayer.gravityScale = 0;
                        // count 0 selects the Phai target, and any other value selects the Trai
                        // target.
                        if (count == 0)
                        {
                            this.TeleportToTarget(ref isFlash, positionDramaBardock1_1Phai.position, ref controllerStep1);
                        }
                        else
                        { this.TeleportToTarget(ref isFlash, positionDramaBardock1_1Trai.position, ref controllerStep1); }
                        
                        break;
                    case Step1Detail.Step2:
                        // Kept at zero on each frame while Drama1 plays.
                        rigPlayer.gravityScale = 0;
                        animator.SetBool("Drama1", true);
                        break;
                    case Step1Detail.End:
                        // Restores gravity at 5 and leaves stage 1 in one frame; controllerStep1
                        // reaches End only through the public field.
                        rigPlayer.gravityScale = 5;
                        animator.SetBool("Drama1", false);
                        this.controllerMain = Step.Step2;
                        break;
                }
                break;
            case Step.Step2:
                switch (controllerStep2)
                {
                    case Step2Detail.Step1:
                        rigPlayer.gravityScale = 0;
                        if (count == 0)
                        {
                            // Turns the sprite to match the side, with flipX true for Phai and
                            // false for Trai, on each frame of the teleport.
                            playerScript.sr.flipX = true;
                            this.TeleportToTarget(ref isFlash, positionDramaBardock2_1Phai.position, ref controllerStep2);
                            
                        }
                        else
                        {
                            
                            playerScript.sr.flipX = false;
                            this.TeleportToTarget(ref isFlash, positionDramaBardock2_1Trai.position, ref controllerStep2);
                            
                        }
                        // Zeroed on each frame so the player holds still at the target while
                        // gravity is off.
                        rigPlayer.velocity = new Vector2(0, 0);

                        break;
                    case Step2Detail.Step2:
                        rigPlayer.velocity = new Vector2(0, 0);
                        if (count == 0)
                        {
                            playerScript.sr.flipX = true;
                        }
                        else
                        {
                            playerScript.sr.flipX = false;
                        }
                        // Drama2 stays true until Drama44 clears it and moves controllerStep2 to
                        // End.
                        animator.SetBool("Drama2", true);
                        break;
                    case Step2Detail.End:
                        // Runs once per pass because it leaves the case in the same frame.
                        // Example: on the first pass count goes from 0 to 1, flipX becomes true,
                        // both detail fields reset and control returns to stage 1 with the Trai
                        // targets. On the second pass count goes from 1 to 2, flipX becomes false
                        // and control goes to stage 3.
                        count++;
                        
                        if (count == 1)
                        {
                            playerScript.sr.flipX = true;
                        }
                        if (count == 2)
                        {
                            playerScript.sr.flipX = false;
                        }
                        rigPlayer.velocity = new Vector2(0, 0);
                        // Both detail fields are reset to Step1 here; left as they were, the
                        // second pass would go straight to their End cases.
                        if (count < 2)
                        {
                            controllerMain = Step.Step1;
                            controllerStep1 = Step1Detail.Step1;
                            controllerStep2 = Step2Detail.Step1;
                        }
                        else
                        {this.controllerMain = Step.Step3;}
                        
                        break;
                }
                break;
            case Step.Step3:
                switch (controllerStep3)
                {
                    case Step3Detail.Step1:
                        // Gravity off so the player stays at the stage 3 target.
                        rigPlayer.gravityScale = 0;
                        this.TeleportToTarget(ref isFlash, positionDramaBardock3_1.position, ref controllerStep3);
                        break;
                    case Step3Detail.Step2:
                        animator.SetBool("Drama3", true);
                        break;
                    case Step3Detail.End:
                        timeEndStep3Detail += Time.deltaTime;
                        // Waits just over 0.25 s, about 16 frames at 60 fps since 15 × 0.0167 ≈
                        // 0.25, before moving on; the timer is never reset.
                        if (timeEndStep3Detail > 0.25f)
                        {
                            animator.SetBool("Drama3", false);
                            this.controllerMain = Step.Step4;
                            // Stops the enemy so stage 4 starts with it at rest.
                            rigEnemy.velocity = new Vector2(0, 0);
                        }
                        
                        break;
                }
                break;
            case Step.Step4:
                switch (controllerStep4)
                {
                    case Step4Detail.Step1:
                        // Runs on each frame of the stage 4 teleport: forces enemy hp to zero,
                        // restores player gravity and zeroes the player's velocity.
                        enemyScript.hpEnemy = 0;
                        rigPlayer.gravityScale = 5;
                        rigPlayer.velocity = new Vector2(0, 0);
                        {
                            Vector3 vt = positionDramaBardock4_1.position;
                            // Keeps the x and z of the stage 4 point but fixes y at -2.5.
                            vt.y = -2.5f;
                            // Runs only if isFlash is true again; stage 3's teleport cleared it.
                            this.TeleportToTarget(ref isFlash, vt , ref controllerStep4);
                        }
                        break;
                    case Step4Detail.Step2:
                        animator.SetBool("Drama4", true);
                        timeEndStep4Detail += Time.deltaTime;
                        // Once past 0.42 s (about the 26th frame at 60 fps) the sequence moves to
                        // End and the enemy's gravity returns to 5. The timer is never reset.
                        if (timeEndStep4Detail > 0.42f)
                        {
                            animator.SetBool("Drama4", false);
                            this.controllerMain = Step.End;
                            rigEnemy.gravityScale = 5;
                        }
                        break;
                    case Step4Detail.End:
                        break;
                }
                break;
            // End and its detail cases hold no actions beyond the per-frame HUD and AI lines.
            case Step.End:
                switch (controllerStepEnd)
                {
                    case StepEndDetail.Step1:

                        break;
                    case StepEndDetail.Step2:
                        break;
                    case StepEndDetail.End:

                        break;
                }
                break;

        }
    }
    /// <summary>
    /// Runs one frame of a teleport lasting just over 0.3 s by adding deltaTime to tempTime and
    /// acting by time window. Up to 0.05 s it sets ChayLui. From 0.05 to 0.1 s it spawns the effect
    /// at the old position and hides the sprite. From 0.1 to 0.25 s it moves this GameObject to
    /// target. From 0.25 to 0.28 s it spawns the effect at the new position. Past 0.3 s it resets
    /// tempTime, clears ChayLui, shows the sprite, clears isFlash and sets the detail step to
    /// Step2.
    /// </summary>
    void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step1Detail controllerStep1)
    {
        if (isFlash)
        {

            tempTime += Time.deltaTime;

            if (tempTime <= 0.05f)
            {
                animator.SetBool("ChayLui", true);

            }

            if (tempTime > 0.05f && tempTime <= 0.1f)
            {
                // Checked each frame, so one effect spawns for every frame inside this window.
                Instantiate(teleportion, transform.position, transform.rotation);
                sr.enabled = false;
            }

            if (tempTime > 0.1f && tempTime <= 0.25f)
            {
                gameObject.transform.position = target;

            }

            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }
            // The span from 0.28 to 0.3 s is a pause with no action.
            if (tempTime > 0.3f)
            {
                tempTime = 0f;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep1 = Step1Detail.Step2;
            }
        }
    }
    /// <summary>
    /// Same timeline as the Step1Detail overload; it writes Step2 to controllerStep2.
    /// </summary>
    void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step2Detail controllerStep2)
    {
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
                gameObject.transform.position = target;

            }

            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }
            if (tempTime > 0.3f)
            {
                tempTime = 0f;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep2 = Step2Detail.Step2;
            }
        }
    }
    /// <summary>
    /// Same timeline as the Step1Detail overload; it writes Step2 to controllerStep3.
    /// </summary>
    void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step3Detail controllerStep3)
    {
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
                gameObject.transform.position = target;

            }

            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }
            if (tempTime > 0.3f)
            {
                tempTime = 0f;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep3 = Step3Detail.Step2;
            }
        }
    }
    /// <summary>
    /// Differs from the first three overloads: the move happens only between 0.1 and 0.15 s, which
    /// leaves 0.15 to 0.25 s with the sprite hidden and no action.
    /// </summary>
    void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step4Detail controllerStep4)
    {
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

            if (tempTime > 0.1f && tempTime <= 0.15f)
            {
                gameObject.transform.position = target;

            }

            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }
            if (tempTime > 0.3f)
            {
                tempTime = 0f;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep4 = Step4Detail.Step2;
            }
        }
    }
    /// <summary>
    /// Same timeline as the Step4Detail overload; it writes Step2 to controllerStepEnd.
    /// </summary>
    void TeleportToTarget(ref bool isFlash, Vector3 target, ref StepEndDetail controllerStepEnd)
    {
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

            if (tempTime > 0.1f && tempTime <= 0.15f)
            {
                gameObject.transform.position = target;

            }

            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }
            if (tempTime > 0.3f)
            {
                tempTime = 0f;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStepEnd = StepEndDetail.Step2;
            }
        }
    }
    /// <summary>
    /// Stops the enemy, removes its gravity and plays the DamagedDrama4 state on layer 0, then puts
    /// the enemy at the first point of the side that count selects.
    /// </summary>
    void Drama41()
    {
        rigEnemy.velocity = new Vector2(0, 0);
        rigEnemy.gravityScale = 0;
        enemy.GetComponent<Animator>().Play("DamagedDrama4", 0);
        if (count == 0)
        {
            enemy.transform.position = positionAnimationDrama41Phai.position;
        }
        else
        {
            enemy.transform.position = positionAnimationDrama41Trai.position;
        }
        
    }
    /// <summary>
    /// Like Drama41, but it leaves the enemy's velocity as it is. With gravity at zero, the enemy
    /// keeps any motion it already had.
    /// </summary>
    void Drama42()
    {
        rigEnemy.gravityScale = 0;
        enemy.GetComponent<Animator>().Play("DamagedDrama4", 0);
        if (count == 0)
        {
            enemy.transform.position = positionAnimationDrama42Phai.position;
        }
        else
        {
            enemy.transform.position = positionAnimationDrama42Trai.position;
        }
       
    }
    /// <summary>
    /// Like Drama42, using the third point of the side that count selects.
    /// </summary>
    void Drama43()
    {
        rigEnemy.gravityScale = 0;
        enemy.GetComponent<Animator>().Play("DamagedDrama4", 0);
        if (count == 0)
        {
            enemy.transform.position = positionAnimationDrama43Phai.position;
        }
        else
        {
            enemy.transform.position = positionAnimationDrama43Trai.position;
        }
        
    }
    /// <summary>
    /// Releases the enemy and ends stage 2. It sets the DamagedDrama4 bool, restores gravity at 5,
    /// flips the enemy sprite, moves the enemy to the fourth point and pushes it sideways and down.
    /// Then it sets controllerStep2 to End, clears Drama2 and sets isFlash again.
    /// </summary>
    void Drama44()
    {
        // Sets an animator bool named DamagedDrama4, whereas Drama41 to Drama43 play a state of
        // that name.
        enemy.GetComponent<Animator>().SetBool("DamagedDrama4", true);
        rigEnemy.gravityScale = 5;
        // flipX is set true on both sides.
        enemy.GetComponent<SpriteRenderer>().flipX = true;
        if (count == 0)
        {
            enemy.transform.position = positionAnimationDrama44Phai.position;
            // AddForce uses the default Force mode: the Phai side adds 650 to the right and 700
            // down, and the Trai side adds 650 to the left and 700 down.
            rigEnemy.AddForce(Vector2.right * 650);
            rigEnemy.AddForce(Vector2.down * 700);
        }
        else
        {
            enemy.transform.position = positionAnimationDrama44Trai.position;
            rigEnemy.AddForce(Vector2.left * 650);
            rigEnemy.AddForce(Vector2.down * 700);
        }
        
        // The only place in this class that moves controllerStep2 to End, which is what lets
        // Update count the pass.
        this.controllerStep2 = Step2Detail.End;
        animator.SetBool("Drama2", false);
        // Sets isFlash again so the next stage 1 pass, or stage 3 after the second pass, can start
        // its teleport.
        isFlash = true;
    }

    /// <summary>
    /// Top-level stages, which Update runs in declaration order; stages 1 and 2 repeat while count
    /// is below 2.
    /// </summary>
    public enum Step
    {
        Step1,
        Step2,
        Step3,
        Step4,
        End
    }
    /// <summary>
    /// Each detail enum tracks one stage: Step1 teleports, Step2 holds the stage animation and End
    /// hands off to the next stage.
    /// </summary>
    public enum Step1Detail
    {
        Step1,
        Step2,
        End
    }
    public enum Step2Detail
    {
        Step1,
        Step2,
        End
    }
    public enum Step3Detail
    {
        Step1,
        Step2,
        End
    }
    public enum Step4Detail
    {
        Step1,
        Step2,
        End

    }
    public enum StepEndDetail
    {
        Step1,
        Step2,
        End

    }
}
