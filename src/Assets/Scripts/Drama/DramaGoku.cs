/*
 * Runs a scripted finishing sequence in which this object repeatedly teleports beside an enemy and
 * triggers drama animations, driven one frame at a time by Update. controllerMain selects the
 * phase (Step1 to Step4, then End), and each phase has its own detail field that moves from
 * teleport (Step1) to animation (Step2) to hand-off (End). The TeleportToTarget overloads share
 * one tempTime timer and the isFlash flag, and each finished teleport moves its phase on to the
 * next detail state. The Drama methods place and launch the enemy, and Drama43 finishes a Step4
 * pass, which runs twice before the End phase.
 */
using UnityEngine;

public class DramaGoku : MonoBehaviour
{
    public GameObject player;
    public GameObject enemy;
    AbstractPlayer playerScript;
    EnemyNakoruru enemyScript;
    Rigidbody2D rigPlayer;
    Rigidbody2D rigEnemy;

    public GameObject playerBoxcollider;

    /// <summary>
    /// Only its hud object is used; Update hides it on every frame while this component is active.
    /// </summary>
    public LoadStage loadStage;
    Animator animator;
    SpriteRenderer sr;
    /// <summary>
    /// Copied once in Start from the player script, so later changes to the player's value are not
    /// seen here.
    /// </summary>
    int swap;
    /// <summary>
    /// Top-level phase; Update reads it every frame and runs exactly one phase's detail switch.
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
    /// Each detail enum follows one pattern: Step1 runs a teleport, Step2 holds an animation bool,
    /// and End hands control to the next phase.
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

    public Step controllerMain;

    public Step1Detail controllerStep1;
    public Step2Detail controllerStep2;
    public Step3Detail controllerStep3;
    public Step4Detail controllerStep4;
    public StepEndDetail controllerStepEnd;

    float timeEndStep2Detail;
    float timeEndStep3Detail;
    float timeEndStepEndDetail;



    Vector2 beforeVelocity;

    /// <summary>
    /// Gates every TeleportToTarget call: a teleport advances only while this is true and clears it
    /// when done, so each later teleport needs it raised again (Start and Drama43 do this).
    /// </summary>
    public bool isFlash;

    /// <summary>
    /// One timer shared by every TeleportToTarget overload; it is reset to 0 only when a teleport
    /// completes.
    /// </summary>
    float tempTime;
    GameObject teleportion;

    /// <summary>
    /// Anchor points where Drama41, Drama42 and Drama43 place the enemy.
    /// </summary>
    public Transform positionAnimationDrama41;
    public Transform positionAnimationDrama42;
    public Transform positionAnimationDrama43;


    /// <summary>
    /// Teleport targets for phases Step1, Step2, Step3, Step4 and End, in that order.
    /// </summary>
    public Transform positionDramaGoku1_1;

    public Transform positionDramaGoku2_1;

    public Transform positionDramaGoku3_1;

    public Transform positionDramaGoku4_1;

    public Transform positionDramaGoku5_1;



    /// <summary>
    /// Counts finished Step4 passes; at 0 the Step4 End state loops back, and once Drama43 raises
    /// it the sequence moves to End.
    /// </summary>
    int count;

    /// <summary>
    /// Time spent in StepEndDetail.Step2, used to clear the Drama5 bool after 0.2 s.
    /// </summary>
    float timeAnimation;




    // Start is called before the first frame update
    void Start()
    {
        // Only the AbstractPlayer members are used later, but the lookup requires a PlayerGoku
        // component on the player object.
        playerScript = player.GetComponent<PlayerGoku>();
        rigPlayer = player.GetComponent<Rigidbody2D>();

        animator = playerScript.animator;
        teleportion = playerScript.teleportion;
        sr = playerScript.sr;
        swap = playerScript.swap;

        enemyScript = enemy.GetComponent<EnemyNakoruru>();
        rigEnemy = enemy.GetComponent<Rigidbody2D>();
        // Starting with isFlash true lets the first teleport begin on the very first Update.
        controllerMain = Step.Step1;
        isFlash = true;
    }

    // Update is called once per frame
    void Update()
    {
        loadStage.hud.SetActive(false);
        // Turned off every frame so the enemy's AI cannot act during the scripted sequence.
        enemyScript.aiScript.enabled = false;
        switch (controllerMain)
        {
            case Step.Step1:
                switch (controllerStep1)
                {
                    case Step1Detail.Step1:
                        // Zero gravity keeps the body from falling while the teleport runs and the
                        // first animation plays.
                        rigPlayer.gravityScale = 0;
                        TeleportToTarget(ref isFlash, positionDramaGoku1_1.position, ref controllerStep1);
                        break;
                    case Step1Detail.Step2:
                        rigPlayer.gravityScale = 0;
                        animator.SetBool("Drama1", true);
                        break;
                    case Step1Detail.End:
                        // Gravity 5 is the value restored after each zero-gravity stretch.
                        rigPlayer.gravityScale = 5;
                        animator.SetBool("Drama1", false);
                        controllerMain = Step.Step2;
                        break;
                }
                break;
            case Step.Step2:
                switch (controllerStep2)
                {
                    case Step2Detail.Step1:
                        TeleportToTarget(ref isFlash, positionDramaGoku2_1.position, ref controllerStep2);
                        break;
                    case Step2Detail.Step2:
                        animator.SetBool("Drama2", true);
                        break;
                    case Step2Detail.End:
                        rigPlayer.gravityScale = 5;
                        // Waits just over 0.2 s of frame time before freezing the enemy and moving
                        // to Step3.
                        timeEndStep2Detail += Time.deltaTime;
                        animator.SetBool("Drama2", false);
                        if (timeEndStep2Detail > 0.2f)
                        {
                            // Clearing velocity and gravity leaves the enemy hanging in place for
                            // the next phase.
                            rigEnemy.velocity = new Vector2(0, 0);
                            rigEnemy.gravityScale = 0;
                            controllerMain = Step.Step3;
                        }
                        break;
                }
                break;
            case Step.Step3:
                switch (controllerStep3)
                {
                    case Step3Detail.Step1:
                        rigPlayer.gravityScale = 0;
                        TeleportToTarget(ref isFlash, positionDramaGoku3_1.position, ref controllerStep3);
                        break;
                    case Step3Detail.Step2:
                        animator.SetBool("Drama3", true);
                        break;
                    case Step3Detail.End:
                        animator.SetBool("Drama3", false);
                        controllerMain = Step.Step4;
                        break;
                }
                break;
            case Step.Step4:
                switch (controllerStep4)
                {
                    case Step4Detail.Step1:
                        rigPlayer.gravityScale = 5;
                        TeleportToTarget(ref isFlash, positionDramaGoku4_1.position, ref controllerStep4);
                        break;
                    case Step4Detail.Step2:
                        animator.SetBool("Drama4", true);
                        break;
                    case Step4Detail.End:

                        // First pass: count is 0, so the Step4 teleport and animation run again;
                        // Drama43 has already set count to 1, so the second pass ends in Step.End.
                        if (count == 0)
                        {
                            controllerStep4 = Step4Detail.Step1;
                        }
                        else
                        {
                            controllerMain = Step.End;
                        }
                        break;
                }
                break;
            case Step.End:
                switch (controllerStepEnd)
                {
                    case StepEndDetail.Step1:
                        TeleportToTarget(ref isFlash, positionDramaGoku5_1.position, ref controllerStepEnd);
                        break;
                    case StepEndDetail.Step2:
                        // Looks up PlayerGoku on this object rather than on the player field, and
                        // switches its skill controller.
                        gameObject.GetComponent<PlayerGoku>().controller = AbstractGoku.TypeSkill5.type3;
                        // Written on every frame of this state.
                        enemyScript.hpEnemy = 0;
                        animator.SetBool("Drama5", true);
                        // Drama5 is set true first on each frame, so after 0.2 s both calls run
                        // and false is the value written last.
                        timeAnimation += Time.deltaTime;
                        if (timeAnimation > 0.2f)
                        {
                            animator.SetBool("Drama5", false);
                        }
                        break;

                    case StepEndDetail.End:
                        break;
                }
                break;
        }

    }


    /// <summary>
    /// Plays a time-sliced teleport from tempTime: at or below 0.05 s it starts ChayLui; from 0.05
    /// to 0.1 s it spawns the effect and hides the sprite; from 0.1 to 0.25 s it snaps to target;
    /// from 0.25 to 0.28 s it spawns the effect again; past 0.3 s it resets and moves the given
    /// detail state to Step2. At about 0.0167 s per frame this takes roughly 19 frames.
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
                // Runs on every frame inside the window, so at about 60 frames per second roughly
                // three effect instances are created here.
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
            // Nothing happens between 0.28 and 0.3 s; the finishing branch needs tempTime above
            // 0.3.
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
    /// Matches the Step1Detail overload but writes Step2 into a Step2Detail field.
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
    /// Matches the Step1Detail overload for Step3Detail.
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
    /// Matches the Step1Detail overload for Step4Detail; the Step4 phase runs it on both of its
    /// passes.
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
                controllerStep4 = Step4Detail.Step2;
            }


        }
    }
    /// <summary>
    /// Unlike the other overloads, the snap to target happens only between 0.1 and 0.15 s, so
    /// frames between 0.15 and 0.25 s leave the position unchanged.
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
    /// Zero gravity plus a force of 1000 to the right and 500 downward push the player diagonally
    /// right and down.
    /// </summary>
    void Drama1()
    {
        rigPlayer.gravityScale = 0;
        rigPlayer.AddForce(Vector2.right * 1000);
        rigPlayer.AddForce(Vector2.down * 500);

    }
    /// <summary>
    /// Places the enemy at an anchor with gravity off and restarts the DamagedDrama4 state on
    /// animator layer 0; Drama42 does the same at the second anchor.
    /// </summary>
    void Drama41()
    {
        rigEnemy.gravityScale = 0;
        enemy.GetComponent<Animator>().Play("DamagedDrama4", 0);
        enemy.transform.position = positionAnimationDrama41.position;

    }
    void Drama42()
    {
        rigEnemy.gravityScale = 0;
        enemy.GetComponent<Animator>().Play("DamagedDrama4", 0);
        enemy.transform.position = positionAnimationDrama42.position;

    }
    void Drama43()
    {
        // Throws the enemy: gravity back to 5, sprite flipped, placed at the third anchor, then
        // pushed 1300 left and 700 up.
        enemy.GetComponent<Animator>().SetBool("DamagedDrama4", true);

        rigEnemy.gravityScale = 5;
        enemy.GetComponent<SpriteRenderer>().flipX = true;
        enemy.transform.position = positionAnimationDrama43.position;
        rigEnemy.AddForce(Vector2.left * 1300);
        rigEnemy.AddForce(Vector2.up * 700);
        // Ends the current Step4 pass, counts it and raises isFlash so the next teleport (repeat
        // pass or End) can run.
        controllerStep4 = Step4Detail.End;
        animator.SetBool("Drama4", false);
        count++;
        isFlash = true;
    }
}
