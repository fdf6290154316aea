/*
 * Runs a scripted cutscene between the player and the enemy, one step per frame. Update hides the
 * HUD and turns off the enemy's AI, then walks a two-level state machine: controllerMain picks the
 * stage and each stage's detail field picks its sub-step. Each stage opens with a TeleportToTarget
 * overload, which uses the shared tempTime clock and isFlash flag to hide the sprite, move this
 * GameObject to a target Transform, show it again and set the stage's detail to Step2. Drama31,
 * Drama32 and Drama33 place and push the enemy during the third stage, and Drama33 sets
 * controllerStep3 to End and sets isFlash true again. The third stage runs twice, once per side,
 * counted by count.
 */
using UnityEngine;
using UnityEngine.UI;

public class DramaPiccolo : MonoBehaviour
{
    // Tham chiếu tới nhân vật chính và nhân vật trung lập
    
    public GameObject player;
    public GameObject enemy;
    AbstractPlayer playerScript;
    EnemyNakoruru enemyScript;
    Rigidbody2D rigPlayer;
    Rigidbody2D rigEnemy;
    public GameObject playerBoxcollider;
    public LoadStage loadStage;

    Animator animator;
    SpriteRenderer sr;
    int swap;

    /// <summary>
    /// Stages in order of play. Update only moves controllerMain forward, from Step1 through Step4
    /// to End, except that Step3 can send itself back to its own Step1.
    /// </summary>
    public enum Step
    {
        Step1,
        Step2,
        Step3,
        Step4,
        End,
    }
    public Step controllerMain;

    /// <summary>
    /// Each detail enum has the same shape: Step1 runs the teleport, Step2 holds the stage's drama
    /// animation, and End tidies up and hands over. Unless a detail field is set in the Inspector,
    /// it starts at its default, which is the first member, Step1.
    /// </summary>
    public enum Step1Detail
    {
        Step1,
        Step2,
        End,
    }

    public Step1Detail controllerStep1;

    public enum Step2Detail
    {
        Step1,
        Step2,
        End,
    }

    public Step2Detail controllerStep2;
    public enum Step3Detail
    {
        Step1,
        Step2,
        End,
    }

    public Step3Detail controllerStep3;
    public enum Step4Detail
    {
        Step1,
        Step2,
        End,
    }

    public Step4Detail controllerStep4;

    public enum StepEndDetail
    {
        Step1,
        Step2,
        End,
    }

    public StepEndDetail controllerStepEnd;
    /// <summary>
    /// Seconds spent in Step1's End sub-step. Step4's End uses timeEndStep4Detail and the final
    /// stage's Step2 uses timeEndStepEndDetail. None of them is reset, so each hold is timed only
    /// once.
    /// </summary>
    float timeEndStep2Detail;
    float timeEndStep3Detail;
    float timeEndStep4Detail;
    float timeEndStepEndDetail;
    Vector2 beforeVelocity;
    // Flag
    public bool isFlash;
    /// <summary>
    /// Seconds into the current teleport. All overloads share it, and a finished teleport sets it
    /// back to 0.
    /// </summary>
    float tempTime;
    GameObject teleportion;
    /// <summary>
    /// Enemy placement points for Drama31 to Drama33: the Phai set is used on the first Step3 pass
    /// (count 0) and the Trai set on the second.
    /// </summary>
    public Transform positionAnimationDrama31Phai;
    public Transform positionAnimationDrama32Phai;
    public Transform positionAnimationDrama33Phai;
    public Transform positionAnimationDrama31Trai;
    public Transform positionAnimationDrama32Trai;
    public Transform positionAnimationDrama33Trai;
    /// <summary>
    /// Teleport targets: 1_1 in Step1 and again in Step4, 2_1 in Step2, 3_1Trai and 3_1Phai in the
    /// two Step3 passes, and 4_1 in the final stage with its y forced to -2.5.
    /// </summary>
    public Transform positionDramaBardock1_1;
    public Transform positionDramaBardock2_1;
    public Transform positionDramaBardock3_1Phai;
    public Transform positionDramaBardock3_1Trai;
    public Transform positionDramaBardock4_1;

    /// <summary>
    /// Number of finished Step3 passes: 0 during the first pass, 1 during the second, and 2 ends
    /// the stage.
    /// </summary>
    public int count;
    float timeAnimation;

    /// <summary>
    /// Reads the animator, sprite renderer and teleport effect prefab from the player's
    /// PlayerPiccolo component, so those must already be set when this Start runs. Setting isFlash
    /// lets the opening teleport begin on the first Update.
    /// </summary>
    void Start()
    {
        playerScript = player.GetComponent<PlayerPiccolo>();
        rigPlayer = player.GetComponent<Rigidbody2D>();
        animator = playerScript.animator;
        teleportion = playerScript.teleportion;
        sr = playerScript.sr;
        swap = playerScript.swap;
        enemyScript = enemy.GetComponent<EnemyNakoruru>();
        rigEnemy = enemy.GetComponent<Rigidbody2D>();
        controllerMain = Step.Step1;
        isFlash = true;

    }

    // Update is called once per frame
    void Update()
    {
        // Both are applied again every frame for the whole cutscene, so the HUD and the enemy AI
        // stay off even if something turns them back on in between.
        loadStage.hud.SetActive(false);
        enemyScript.aiScript.enabled = false;
        switch (controllerMain)
        {
            case Step.Step1:
                switch (controllerStep1)
                {

                    case Step1Detail.Step1:
                        rigPlayer.gravityScale = 5;
                        TeleportToTarget(ref isFlash, this.positionDramaBardock1_1.position, ref controllerStep1);
                        break;
                    // This sub-step has no exit of its own. Drama1 stays on until controllerStep1
                    // is set to End from elsewhere.
                    case Step1Detail.Step2:
                        rigPlayer.gravityScale = 5;
                        animator.SetBool("Drama1", true);
                        break;
                    case Step1Detail.End:
                        // Waits just over 0.25 s before handing over; at 60 fps (about 0.0167 s
                        // per frame) that is the 16th frame. The enemy is stopped at the handover.
                        timeEndStep2Detail += Time.deltaTime;
                        if (timeEndStep2Detail > 0.25f)
                        {
                            rigPlayer.gravityScale = 5;
                            animator.SetBool("Drama1", false);
                            controllerMain = Step.Step2;
                            rigEnemy.velocity = new Vector2(0, 0);
                        }
                      
                        break;
                }

                break;
            case Step.Step2:
                switch (controllerStep2)
                {
                    case Step2Detail.Step1:
                        // Gravity is off and the player's velocity is zeroed every frame of this
                        // teleport, so the body does not drift while it waits at
                        // positionDramaBardock2_1.
                        rigPlayer.gravityScale = 0;
                        TeleportToTarget(ref isFlash, this.positionDramaBardock2_1.position, ref controllerStep2);
                        rigPlayer.velocity = new Vector2(0, 0);
                        break;
                    case Step2Detail.Step2:
                        animator.SetBool("Drama2", true);
                        break;
                    // The next stage starts on the following frame, but its teleport only runs if
                    // isFlash has been set true again after the Step2 teleport cleared it.
                    case Step2Detail.End:
                        animator.SetBool("Drama2", false);

                        controllerMain = Step.Step3;
                        break;
                }
                break;
            case Step.Step3:
                switch (controllerStep3)
                {
                    case Step3Detail.Step1:
                        rigPlayer.gravityScale = 5;
                        // The first pass (count 0) goes to the Trai point and the second pass
                        // (count 1) goes to the Phai point.
                        if (count == 0)
                        {
                            TeleportToTarget(ref isFlash, this.positionDramaBardock3_1Trai.position, ref controllerStep3);
                        }
                        else
                        {
                            TeleportToTarget(ref isFlash, this.positionDramaBardock3_1Phai.position, ref controllerStep3);
                        }
                        break;
                    case Step3Detail.Step2:
                        // The sprite is flipped on the first pass and unflipped on the second.
                        if (count == 0)
                        {
                            playerScript.sr.flipX = true;
                        }
                        else
                        {
                            playerScript.sr.flipX = false;
                        }
                        animator.SetBool("Drama3", true);
                        break;
                    // Reached when Drama33 sets controllerStep3 to End. Traced: pass one ends with
                    // count 1 and flipX true, then loops back to Step1. Pass two ends with count 2
                    // and flipX false, then hands over to Step4.
                    case Step3Detail.End:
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

                        // Setting the sub-step back to Step1 replays the teleport. It can run
                        // because Drama33 set isFlash back to true before this point.
                        if (count < 2)
                        {
                            controllerMain = Step.Step3;
                            controllerStep3 = Step3Detail.Step1;

                        }
                        else
                        {
                            controllerMain = Step.Step4;
                        }
                        break;
                }
                break;
            case Step.Step4:
                switch (controllerStep4)
                {
                    case Step4Detail.Step1:
                        rigPlayer.gravityScale = 5;
                        // Returns to the same point as Step1, then plays Drama5.
                        TeleportToTarget(ref isFlash, this.positionDramaBardock1_1.position, ref controllerStep4);
                        break;
                    case Step4Detail.Step2:
                        rigPlayer.gravityScale = 5;
                        animator.SetBool("Drama5", true);
                        break;
                    case Step4Detail.End:
                        // Uses the same 0.25 s hold as Step1's End, on its own timer.
                        timeEndStep4Detail += Time.deltaTime;
                        if (timeEndStep4Detail > 0.25f)
                        {
                            rigPlayer.gravityScale = 5;
                            animator.SetBool("Drama5", false);
                            controllerMain = Step.End;
                            rigEnemy.velocity = new Vector2(0, 0);

                        }

                        break;
                }

                break;
            case Step.End:
                switch (controllerStepEnd)
                {

                    case StepEndDetail.Step1:
                        // Enemy health is forced to 0 on every frame until this final teleport
                        // finishes.
                        enemyScript.hpEnemy = 0;
                        rigPlayer.gravityScale = 5;
                        rigPlayer.velocity = new Vector2(0, 0);
                        // Only x and z come from positionDramaBardock4_1; y is fixed at -2.5.
                        Vector3 p = this.positionDramaBardock4_1.position;
                        p.y = -2.5f;
                        TeleportToTarget(ref isFlash, p, ref controllerStepEnd);

                        break;
                    case StepEndDetail.Step2:
                        // Drama4 is held for just over 0.42 s, timed on timeEndStepEndDetail.
                        // After that, the enemy's gravity is set back to 5.
                        animator.SetBool("Drama4", true);
                        timeEndStepEndDetail += Time.deltaTime;
                        if (timeEndStepEndDetail > 0.42f)
                        {
                            animator.SetBool("Drama4", false);
                            controllerMain = Step.End;
                            rigEnemy.gravityScale = 5;

                        }
                        break;
                    case StepEndDetail.End:
                        break;
                }

                break;
        }
    }

    /// <summary>
    /// Runs one frame of a timed teleport, with tempTime as the clock. Up to 0.05 s it sets
    /// ChayLui. From 0.05 to 0.1 s it spawns the teleport effect at the current spot and hides the
    /// sprite. From 0.1 to 0.25 s it moves this GameObject to target. From 0.25 to 0.28 s it spawns
    /// the effect again at the new spot. Past 0.30 s it shows the sprite, clears isFlash and sets
    /// the stage to Step2. An effect spawns on every frame inside a window, so the first window
    /// gives about three at 60 fps.
    /// </summary>
    private void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step1Detail controllerStep1)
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
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
                sr.enabled = false;
            }
            if (tempTime > 0.1f && tempTime <= 0.25f)
            {
                // The position is set on every frame in this window, not once, so the move only
                // happens if at least one frame lands inside (0.1, 0.25].
                gameObject.transform.position = target;
            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
            }
            // Nothing happens between 0.28 and 0.30 s. The first frame past 0.30 s finishes the
            // teleport and zeroes tempTime for the next one.
            if (tempTime > 0.30f)
            {
                tempTime = 0;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep1 = Step1Detail.Step2;
            }

        }
    }
    /// <summary>
    /// Same timeline as the Step1Detail overload; when it finishes, controllerStep2 goes to Step2.
    /// </summary>
    private void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step2Detail controllerStep2)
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

                Instantiate(teleportion, this.transform.position, this.transform.rotation);
                sr.enabled = false;
            }
            if (tempTime > 0.1f && tempTime <= 0.25f)
            {
                gameObject.transform.position = target;
            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
            }
            if (tempTime > 0.30f)
            {
                tempTime = 0;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep2 = Step2Detail.Step2;
            }

        }
    }
    /// <summary>
    /// Same timeline again; when it finishes, controllerStep3 goes to Step2, where Drama3 plays.
    /// </summary>
    private void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step3Detail controllerStep3)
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

                Instantiate(teleportion, this.transform.position, this.transform.rotation);
                sr.enabled = false;
            }
            if (tempTime > 0.1f && tempTime <= 0.25f)
            {
                gameObject.transform.position = target;
            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
            }
            if (tempTime > 0.30f)
            {
                tempTime = 0;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep3 = Step3Detail.Step2;
            }

        }
    }
    /// <summary>
    /// Same as the earlier overloads, except the move window is (0.1, 0.15]. About three frames at
    /// 60 fps fall inside it, and the move happens only if at least one does.
    /// </summary>
    private void TeleportToTarget(ref bool isFlash, Vector3 target, ref Step4Detail controllerStep4)
    {
        if (isFlash)
        {
            tempTime += Time.deltaTime;
            if (tempTime <= 0.05f)
            {
                animator.SetBool("ChayLui", true);
            }
            if (tempTime > 0.05f && tempTime <= 0.10f)
            {
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
                sr.enabled = false;
               
            }
            if (tempTime > 0.1f && tempTime <= 0.15f)
            {
                gameObject.transform.position = target;
            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
            }
            if (tempTime > 0.30f)
            {
                tempTime = 0;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep4 = Step4Detail.Step2;
            }

        }
    }

    /// <summary>
    /// Final-stage teleport with the same narrow (0.1, 0.15] move window as the Step4 overload.
    /// When it finishes, controllerStepEnd goes to Step2.
    /// </summary>
    private void TeleportToTarget(ref bool isFlash, Vector3 target, ref StepEndDetail controllerStepEnd)
    {
        if (isFlash)
        {
            tempTime += Time.deltaTime;
            if (tempTime <= 0.05f)
            {
                animator.SetBool("ChayLui", true);

            }
            if (tempTime > 0.05f && tempTime <= 0.10f)
            { 
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
                sr.enabled = false;
             

            }
            if (tempTime > 0.1f && tempTime <= 0.15f)
            {
                gameObject.transform.position = target;

            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
               
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
            }
            if (tempTime > 0.30f)
            {
                tempTime = 0;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStepEnd = StepEndDetail.Step2;
            }

        }
    }

   
    //Hình ảnh nhân vật chính và nhân vật trung lập trong đoạn drama
    void Drama31()
    {
        // Stops the enemy, turns its gravity off and plays DamagedDrama5 on layer 0. Then it
        // places the enemy at the Drama31 point on the Phai side when count is 0, or on the Trai
        // side otherwise.
        rigEnemy.velocity = new Vector2(0, 0);
        rigEnemy.gravityScale = 0;
        enemy.GetComponent<Animator>().Play("DamagedDrama5", 0);
        if (count == 0)
        {
            enemy.transform.position = this.positionAnimationDrama31Phai.position;
        }
        else
        {
            enemy.transform.position = this.positionAnimationDrama31Trai.position;
        }
        

    }

    /// <summary>
    /// Works like Drama31, but uses the Drama32 points and does not zero the enemy's velocity.
    /// </summary>
    void Drama32()
    {
        rigEnemy.gravityScale = 0;
        enemy.GetComponent<Animator>().Play("DamagedDrama5", 0);
        if (count == 0)
        {
            enemy.transform.position = this.positionAnimationDrama32Phai.position;
        }
        else
        {
            enemy.transform.position = this.positionAnimationDrama32Trai.position;
        }
       
    }

    /// <summary>
    /// Ends a Step3 pass. It switches the enemy to DamagedDrama4, sets its gravity back to 5 and
    /// places it at a Drama33 point. Then it pushes the enemy left on the first pass or right on
    /// the second, sets controllerStep3 to End and sets isFlash true so the next teleport can run.
    /// </summary>
    void Drama33()
    {
        enemy.GetComponent<Animator>().Play("DamagedDrama4",0);
        enemy.GetComponent<Animator>().SetBool("DamagedDrama4", true);
        rigEnemy.gravityScale = 5;
        enemy.GetComponent<SpriteRenderer>().flipX = true;
       
        if (count == 0)
        {
            enemy.transform.position = this.positionAnimationDrama33Phai.position;
            // Both pushes use the default ForceMode2D.Force, so how far the enemy moves depends on
            // its mass. The 1300 sideways and 700 downward components add up to one diagonal push.
            rigEnemy.AddForce(Vector2.left * 1300);
            rigEnemy.AddForce(Vector2.down * 700);
        }
        else
        {
            enemy.transform.position = this.positionAnimationDrama33Trai.position;
            rigEnemy.AddForce(Vector2.right * 1300);
            rigEnemy.AddForce(Vector2.down * 700);
        }
        controllerStep3 = Step3Detail.End;


        animator.SetBool("Drama3", false);
        isFlash = true;
    }
}
