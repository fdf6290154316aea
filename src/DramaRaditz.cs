/*
 * Plays a five-stage cutscene for the Raditz player. Each frame it hides the HUD and turns off the
 * enemy's AI, then steps a two-level state machine: controllerMain picks the stage and each
 * stage's detail field picks its sub-step. Every stage's Step1 calls a TeleportToTarget overload.
 * While isFlash is true, that overload uses the shared tempTime clock to hide the sprite, move
 * this GameObject to a target Transform, show it again and set the detail to Step2. Step2 holds
 * the stage's drama animation, End clears it and starts the next stage, and the last stage zeroes
 * the enemy's health.
 */
using UnityEngine;
using UnityEngine.UI;

public class DramaRaditz : MonoBehaviour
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
    /// Unlike DramaPiccolo, every stage here runs once in a straight line; Step3 does not repeat.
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
    /// Detail fields start at Step1, their first member, unless set in the Inspector. Step2 holds
    /// an animation, and End moves controllerMain on.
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
    /// timeEndStep3Detail times Step4's End, and timeEndStep4Detail times the final Drama5 hold.
    /// Neither is reset, so each hold is timed only once.
    /// </summary>
    float timeEndStep2Detail;
    float timeEndStep3Detail;
    float timeEndStep4Detail;
    float timeEndStepEndDetail;
    Vector2 beforeVelocity;
    // Flag
    public bool isFlash;
    float tempTime;
    GameObject teleportion;

    /// <summary>
    /// 1_1 to 4_1 are the teleport targets for Step1 to Step4 in turn. 5_1 is used by the final
    /// stage, with its y forced to -2.5.
    /// </summary>
    public Transform positionDramaBardock1_1;
    public Transform positionDramaBardock2_1;
    public Transform positionDramaBardock3_1;
    public Transform positionDramaBardock4_1;
    public Transform positionDramaBardock5_1;
    public int count;
    float timeAnimation;


    // Use this for initialization
    void Start()
    {
        // Reads the animator, sprite renderer and teleport effect prefab from the player's
        // PlayerRaditz component, so those must already be set when this Start runs. Setting
        // isFlash lets the first teleport start on the first Update.
        playerScript = player.GetComponent<PlayerRaditz>();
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
        // Both are applied again every frame, so the HUD and the enemy AI stay off for the whole
        // cutscene.
        loadStage.hud.SetActive(false);
        enemyScript.aiScript.enabled = false;
        switch (controllerMain)
        {
            case Step.Step1:
                switch (controllerStep1)
                {

                    case Step1Detail.Step1:
                        // Unlike DramaPiccolo's first stage, gravity is off during this opening
                        // teleport.
                        rigPlayer.gravityScale = 0;
                        TeleportToTarget(ref isFlash, this.positionDramaBardock1_1.position, ref controllerStep1);
                        break;
                    // This sub-step has no exit of its own. Drama1 stays on until controllerStep1
                    // is set to End from elsewhere.
                    case Step1Detail.Step2:
                        animator.SetBool("Drama1", true);
                        break;
                    case Step1Detail.End:
                        animator.SetBool("Drama1", false);
                        controllerMain = Step.Step2;
                        break;
                }

                break;
            case Step.Step2:
                switch (controllerStep2)
                {
                    case Step2Detail.Step1:
                        // Velocity is zeroed and gravity is kept off on every frame of this
                        // teleport, so the body does not drift.
                        rigPlayer.velocity = new Vector2(0, 0);
                        rigPlayer.gravityScale = 0;
                        TeleportToTarget(ref isFlash, this.positionDramaBardock2_1.position, ref controllerStep2);
                        break;
                    case Step2Detail.Step2:
                        animator.SetBool("Drama2", true);
                        break;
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
                        // Gravity comes back on for the third and fourth stages.
                        rigPlayer.gravityScale = 5;
                        TeleportToTarget(ref isFlash, this.positionDramaBardock3_1.position, ref controllerStep3);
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
                        TeleportToTarget(ref isFlash, this.positionDramaBardock4_1.position, ref controllerStep4);
                        break;
                    case Step4Detail.Step2:
                        animator.SetBool("Drama4", true);
                        break;
                    // Drama4 is cleared on the first End frame, but the stage only changes after
                    // just over 0.2 s (the 13th frame at 60 fps). At that point the enemy is left
                    // floating, with gravity 0 and no velocity.
                    case Step4Detail.End:
                        animator.SetBool("Drama4", false);
                        timeEndStep3Detail += Time.deltaTime;
                        if (timeEndStep3Detail > 0.2f)
                        {
                            rigEnemy.gravityScale = 0;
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
                        // Enemy health is forced to 0 on every frame until the final teleport
                        // finishes.
                        enemyScript.hpEnemy = 0;
                        rigPlayer.gravityScale = 5;
                        rigPlayer.velocity = new Vector2(0, 0);
                        // Only x and z come from positionDramaBardock5_1; y is fixed at -2.5.
                        Vector3 p = this.positionDramaBardock5_1.position;
                        p.y = -2.5f;
                        TeleportToTarget(ref isFlash, p, ref controllerStepEnd);
                        break;
                    case StepEndDetail.Step2:
                        // The final hold uses Drama5, where DramaPiccolo uses Drama4. It lasts
                        // just over 0.42 s, then the enemy's gravity is set to 5 so it falls from
                        // where Step4 left it.
                        animator.SetBool("Drama5", true);
                        timeEndStep4Detail += Time.deltaTime;
                        if (timeEndStep4Detail > 0.42f)
                        {
                            animator.SetBool("Drama5", false);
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
    /// ChayLui. From 0.05 to 0.1 s it spawns the effect at the current spot and hides the sprite.
    /// From 0.1 to 0.25 s it moves this GameObject to target. From 0.25 to 0.28 s it spawns the
    /// effect again. Past 0.30 s it shows the sprite, clears isFlash and sets the stage to Step2.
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
                // The position is set on every frame in the window, so at least one frame must
                // land inside (0.1, 0.25] for the move to happen.
                gameObject.transform.position = target;
            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, this.transform.position, this.transform.rotation);
            }
            // The first frame past 0.30 s finishes the teleport and zeroes tempTime, so the next
            // stage's teleport starts its timeline from 0.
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
    /// Same timeline again; when it finishes, controllerStep3 goes to Step2.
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
    /// Here the move window is (0.1, 0.15]. About three frames at 60 fps fall inside it, and the
    /// move happens only if at least one does.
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
    /// Final-stage teleport with the same narrow move window; when it finishes, controllerStepEnd
    /// goes to Step2, where Drama5 plays.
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

}
