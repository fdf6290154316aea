/*
 * Drives a scripted finishing sequence for a Gotenks player against an enemy as a per-frame state
 * machine run from Update. controllerMain steps through phases Step1 to Step4 and then End, and
 * each phase's detail field passes through teleport, animation and hand-off states. The
 * TeleportToTarget overloads share the tempTime timer and the isFlash flag, and some phases call
 * an overload that belongs to the next phase. A teleport begun in one phase therefore keeps
 * running under the next, because tempTime is not reset at the hand-off. The sequence ends by
 * setting the enemy's hp to 0 and clearing the Drama5 animation bool.
 */
using UnityEngine;

public class DramaGotenks : MonoBehaviour
{

    public GameObject player;
    public GameObject enemy;
    AbstractPlayer playerScript;
    EnemyNakoruru enemyScript;
    Rigidbody2D rigPlayer;
    Rigidbody2D rigEnemy;
    /// <summary>
    /// Hidden for the whole of Step1 through Step4 and shown again when Step4 finishes.
    /// </summary>
    public GameObject playerBoxcollider;

    public LoadStage loadStage;
    Animator animator;
    SpriteRenderer sr;
    int swap;
    public enum Step
    {
        Step1,
        Step2,
        Step3,
        Step4,
        End
    }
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

    /// <summary>
    /// Per-phase timers that only grow; each gates a hand-off to the next phase.
    /// </summary>
    float timeEndStep2Detail;
    float timeEndStep3Detail;
    float timeEndStepEndDetail;



    Vector2 beforeVelocity;

    /// <summary>
    /// Raised in Start and again when the player lands in the End phase; every TeleportToTarget
    /// call clears it on completion.
    /// </summary>
    public bool isFlash;

    /// <summary>
    /// Shared by all overloads, so a teleport started under one phase keeps counting when a later
    /// phase calls a different overload.
    /// </summary>
    float tempTime;
    GameObject teleportion;


    /// <summary>
    /// The two points the player teleports between during phases Step2 to End.
    /// </summary>
    public Transform positionDramaGotenks2_1;
    public Transform positionDramaGotenks3_1;

    // Start is called before the first frame update
    void Start()
    {
        playerScript = player.GetComponent<PlayerGotenks>();
        rigPlayer = player.GetComponent<Rigidbody2D>();

        animator = playerScript.animator;
        teleportion = playerScript.teleportion;
        sr = playerScript.sr;
        swap = playerScript.swap;

        enemyScript = enemy.GetComponent<EnemyNakoruru>();
        rigEnemy = enemy.GetComponent<Rigidbody2D>();
        controllerMain = Step.Step1;
        // isFlash starts true, so the first TeleportToTarget call in Step2 runs at once.
        isFlash = true;

    }

    // Update is called once per frame
    void Update()
    {
        loadStage.hud.SetActive(false);
        switch (controllerMain)
        {
            case Step.Step1:
                // Applied every frame of Step1, along with zero gravity.
                playerBoxcollider.SetActive(false);

                rigPlayer.gravityScale = 0;
                switch (controllerStep1)
                {

                    case Step1Detail.Step1:
                        animator.SetBool("Drama1", true);
                        // Moves 0.6 units per frame against the facing sign: with swap at 1 the x
                        // position drops by 0.6 per frame, about 36 units per second at 60 frames
                        // per second.
                        gameObject.transform.position = new Vector3(gameObject.transform.position.x - 0.6f * swap, gameObject.transform.position.y, gameObject.transform.position.z);
                        playerScript.effectDiToi.SetActive(true);
                        break;

                    case Step1Detail.Step2:
                        animator.SetBool("Drama1", false);
                        // Step2 resolves within one frame, and the phase changes on the following
                        // frame.
                        controllerStep1 = Step1Detail.End;
                        break;
                    case Step1Detail.End:
                        controllerMain = Step.Step2;
                        break;
                }
                break; ;
            case Step.Step2:

                switch (controllerStep2)
                {
                    case Step2Detail.Step1:
                        TeleportToTarget(ref isFlash, positionDramaGotenks2_1.position, ref controllerStep2);
                        break;
                    case Step2Detail.Step2:
                        animator.SetBool("Drama2", true);
                        sr.flipX = true;
                        break;
                    case Step2Detail.End:
                        rigPlayer.gravityScale = 0;
                        // Calls the Step3 overload, so a finished teleport here would mark
                        // controllerStep3 as Step2, not controllerStep2.
                        TeleportToTarget(ref isFlash, positionDramaGotenks3_1.position, ref controllerStep3);
                        // The phase changes after 0.25 s, before the 0.3 s a teleport needs to
                        // finish, so Step3.Step1 carries on the same teleport with the shared
                        // tempTime.
                        timeEndStep2Detail += Time.deltaTime;

                        if (timeEndStep2Detail > 0.25f)
                        {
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
                        // Same target as the teleport begun in Step2.End, so it picks up that run
                        // partway through and finishes it.
                        TeleportToTarget(ref isFlash, positionDramaGotenks3_1.position, ref controllerStep3);
                        break;
                    case Step3Detail.Step2:
                        // Drama2 is cleared only here, so it stays on until the Step3 teleport
                        // completes.
                        animator.SetBool("Drama2", false);
                        animator.SetBool("Drama3", true);
                        sr.flipX = false;
                        break;
                    case Step3Detail.End:
                        timeEndStep3Detail += Time.deltaTime;
                        // Begins the Step4 teleport early; after 0.29 s the phase switches and
                        // Step4.Step1 continues the run toward the same target.
                        TeleportToTarget(ref isFlash, positionDramaGotenks2_1.position, ref controllerStep4);
                        if (timeEndStep3Detail > 0.29f)
                        {
                            rigEnemy.velocity = new Vector2(0, 0);
                            rigEnemy.gravityScale = 0;
                            controllerMain = Step.Step4;
                        }
                        break;
                }
                break;
            case Step.Step4:
                switch (controllerStep4)
                {
                    case Step4Detail.Step1:
                        TeleportToTarget(ref isFlash, positionDramaGotenks2_1.position, ref controllerStep4);
                        break;
                    case Step4Detail.Step2:
                        sr.flipX = true;
                        animator.SetBool("Drama3", false);
                        animator.SetBool("Drama4", true);
                        break;
                    case Step4Detail.End:
                        // Restores the collider and gravity 5 so the player falls and can land
                        // during the End phase.
                        playerBoxcollider.SetActive(true);
                        rigPlayer.gravityScale = 5;
                        controllerMain = Step.End;
                        break;
                }
                break;
            case Step.End:
                switch (controllerStepEnd)
                {
                    case StepEndDetail.Step1:
                        animator.SetBool("Drama4", false);
                        // Passes the player's speedUp value to the animator on every frame while
                        // the player is in the air.
                        animator.SetFloat("JumpDrama", player.GetComponent<PlayerGotenks>().speedUp);
                        // Waits on the animator's Grounded bool; once it is true, isFlash is
                        // raised so the final teleport can start.
                        if (animator.GetBool("Grounded"))
                        {
                            controllerStepEnd = StepEndDetail.Step2;
                            isFlash = true;
                        }
                        break;
                    case StepEndDetail.Step2:
                        TeleportToTarget(ref isFlash, positionDramaGotenks3_1.position, ref controllerStepEnd);
                        break;
                    case StepEndDetail.End:
                        sr.flipX = false;
                        // Set on every frame of the final state.
                        enemyScript.hpEnemy = 0;
                        timeEndStepEndDetail += Time.deltaTime;
                        if (timeEndStepEndDetail > 0.2f)
                        {
                            // Drama5 is set true only when the End teleport finishes, and from 0.2
                            // s on this clears it each frame; the 0.25 s branch writes the same
                            // value.
                            animator.SetBool("Drama5", false);
                        }
                        if (timeEndStepEndDetail > 0.25f)
                        {
                            animator.SetBool("Drama5", false);
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Plays a time-sliced teleport from tempTime: ChayLui starts at or below 0.05 s, the effect
    /// spawns and the sprite hides from 0.05 to 0.1 s, the position snaps to target from 0.1 to
    /// 0.25 s, the effect spawns again from 0.25 to 0.28 s, and past 0.3 s it resets and moves the
    /// state on.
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
                // Runs on every frame inside this window, so a frame rate near 60 creates about
                // three effect instances.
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
            // Only tempTime above 0.3 s completes the run; frames between 0.28 and 0.3 s do
            // nothing.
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
    /// Matches the Step2Detail overload but finishes by setting controllerStep3 to Step2.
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
    /// Matches the Step2Detail overload for Step4Detail; it is called from both Step3.End and
    /// Step4.Step1.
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
    /// Unlike the other overloads, it jumps straight to the End detail state and turns on Drama5,
    /// so it is the only path here that starts the final animation.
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
                controllerStepEnd = StepEndDetail.End;
                animator.SetBool("Drama5", true);
            }


        }
    }

}
