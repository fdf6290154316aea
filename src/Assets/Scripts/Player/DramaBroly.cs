/*
 * Runs a scripted sequence in four stages from Update, using a two-level state machine:
 * controllerMain picks the stage and a detail enum for that stage picks the phase within it. In
 * each stage the player first does a flash teleport through one of the TeleportToTarget overloads,
 * which share tempTime and the isFlash gate, then an animator bool is set and the stage waits for
 * its detail field to reach End. Drama11 to Drama23 place, animate and launch the enemy. Drama14
 * and Drama23 also finish stages 1 and 3 and re-arm isFlash for the next teleport.
 */
using UnityEngine;
using UnityEngine.UI;

public class DramaBroly : MonoBehaviour
{
    /// <summary>
    /// Top-level stage. In stages 1 to 4, detail Step1 is a teleport and detail Step2 is a player
    /// animation.
    /// </summary>
    public enum Step
    {
        Step1,
        Step2,
        Step3,
        Step4,
        End,
    }
    public enum Step1Detail
    {
        Step1,
        Step2,
        End,
    }
    public enum Step2Detail
    {
        Step1,
        Step2,
        End,
    }
    public enum Step3Detail
    {
        Step1,
        Step2,
        End,
    }
    public enum Step4Detail
    {
        Step1,
        Step2,
        End,
    }
    public enum StepEndDetail
    {
        Step1,
        Step2,
        End,
    }
    public GameObject player;
    public GameObject enemy;
    /// <summary>
    /// Typed as the base player class but filled from the PlayerBroly component in Start. The
    /// animator, sprite renderer and teleport effect prefab are read from it there.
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

    /// <summary>
    /// Every detail field starts at its first enum value (Step1) by default, so each stage begins
    /// with its teleport.
    /// </summary>
    public Step controllerMain;
    public Step1Detail controllerStep1;
    public Step2Detail controllerStep2;
    public Step3Detail controllerStep3;
    public Step4Detail controllerStep4;
    public StepEndDetail controllerStepEnd;

    /// <summary>
    /// Phase timers that add deltaTime and are never reset here, so each one measures the time
    /// since its phase first ran.
    /// </summary>
    float timeEndStep2Detail;
    float timeEndStep3Detail;
    float timeEndStep4Detail;
    float timeEndStepEndDetail;

    Vector2 beforeVelocity;
    /// <summary>
    /// Gate for the teleport. TeleportToTarget advances only while this is true and clears it when
    /// done, so a teleport runs once until Drama14 or Drama23 set it again.
    /// </summary>
    public bool isFlash;
    /// <summary>
    /// Seconds into the current teleport. All TeleportToTarget overloads share it, and it is reset
    /// to 0 only when one of them finishes.
    /// </summary>
    float tempTime;
    GameObject teleportion;

    public Transform positionAnimationDrama11;
    public Transform positionAnimationDrama12;
    public Transform positionAnimationDrama13;
    public Transform positionAnimationDrama21;
    public Transform positionAnimationDrama22;
    public Transform positionDramaBardock1_1;
    public Transform positionDramaBardock2_1;
    public Transform positionDramaBardock3_1;
    public Transform positionDramaBardock4_1;
    public int count;
    float timeAnimation;

    // Start is called before the first frame update
    void Start()
    {
        playerScript = player.GetComponent<PlayerBroly>();
        rigPlayer = player.GetComponent<Rigidbody2D>();
        animator = playerScript.animator;
        teleportion = playerScript.teleportion;
        sr = playerScript.sr;
        swap = playerScript.swap;

        enemyScript = enemy.GetComponent<EnemyNakoruru>();
        rigEnemy = enemy.GetComponent<Rigidbody2D>();

        // Starts at stage 1 with isFlash set, so the first teleport begins on the first Update.
        controllerMain = Step.Step1;
        isFlash = true;
    }

    private void Update()
    {
        // Both are set again every frame, including in the End stage, so anything that turns them
        // back on elsewhere is undone on the next Update.
        loadStage.hud.SetActive(false);
        enemyScript.aiScript.enabled = false;
        switch (controllerMain)
        {
            case Step.Step1:
                switch (controllerStep1)
                {
                    case Step1Detail.Step1:
                        // Gravity is off so the player holds its position in the air during and
                        // after the teleport.
                        rigPlayer.gravityScale = 0;
                        TeleportToTarget(ref isFlash, positionDramaBardock1_1.position, ref controllerStep1);
                        break;
                    case Step1Detail.Step2:
                        // Stays here until controllerStep1 becomes End; within this class only
                        // Drama14 sets it.
                        animator.SetBool("Drama1", true);
                        break;
                    case Step1Detail.End:
                        // Switches only the stage; controllerStep1 stays End, so this branch does
                        // not run again.
                        controllerMain = Step.Step2;
                        break;
                }
                break;
            case Step.Step2:
                switch (controllerStep2)
                {
                    case Step2Detail.Step1:
                        rigPlayer.gravityScale = 0;
                        timeEndStep2Detail += Time.deltaTime;
                        // Waits 0.32 s before teleporting. The timer is not reset, so once it
                        // passes the threshold the teleport call runs every frame and returns at
                        // once after isFlash clears.
                        if (timeEndStep2Detail > 0.32f)
                        {
                            Vector3 temp = positionDramaBardock2_1.position;
                            // X and Z come from the marker, but Y is pinned to 4.2.
                            temp.y = 4.2f;
                            TeleportToTarget(ref isFlash, temp , ref controllerStep2);
                        }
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
                        // Gravity is set back to 5, so the player falls once placed at the stage 3
                        // point.
                        rigPlayer.gravityScale = 5;
                        TeleportToTarget(ref isFlash, positionDramaBardock3_1.position, ref controllerStep3);
                        break;
                    case Step3Detail.Step2:
                        // Left only when Drama23 sets controllerStep3 to End. Drama23 also clears
                        // Drama3 and re-arms isFlash for stage 4.
                        animator.SetBool("Drama3", true);
                        break;
                    case Step3Detail.End:
                        controllerMain = Step.Step4;
                        break;
                }
                break;
            case Step.Step4:
                switch (controllerStep4)
                {
                    case Step4Detail.Step1:
                        // Enemy HP is forced to 0 on every frame of the stage 4 teleport.
                        enemyScript.hpEnemy = 0;
                        rigPlayer.gravityScale = 5;
                        // Velocity is zeroed each frame so the player does not carry momentum into
                        // the teleport. The target's Y is then pinned to -2.5.
                        rigPlayer.velocity = new Vector2(0, 0);
                        Vector3 temp = positionDramaBardock4_1.position;
                        temp.y = -2.5f;
                        TeleportToTarget(ref isFlash, temp, ref controllerStep4);
                        break;
                    case Step4Detail.Step2:
                        animator.SetBool("Drama4", true);
                        timeEndStep4Detail += Time.deltaTime;
                        // Example: at 60 fps (deltaTime about 0.0167) 25 frames give about 0.417,
                        // so the threshold is passed on the 26th frame.
                        if (timeEndStep4Detail > 0.42f)
                        {
                            animator.SetBool("Drama4", false);
                            // controllerStep4 stays at Step2; the stage switch alone stops this
                            // branch. Enemy gravity is set back to 5 so it falls.
                            controllerMain = Step.End;
                            rigEnemy.gravityScale = 5;
                        }
                        break;
                    case Step4Detail.End:
                       
                        break;
                }
                break;
            case Step.End:
                // Every phase of the End stage is empty, so from here on Update only keeps the HUD
                // hidden and the AI disabled.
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
    /// Advances a flash teleport by one frame, using tempTime as a timeline. From 0 to 0.05 s it
    /// plays ChayLui. From 0.05 to 0.1 s it spawns the effect and hides the sprite. From 0.1 to
    /// 0.25 s it moves this GameObject to target, and from 0.25 to 0.28 s it spawns the effect at
    /// the new spot. After 0.3 s it restores sprite and animation, clears isFlash and sets the
    /// detail state to Step2; nothing happens between 0.28 and 0.3 s.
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
                // Runs on every frame inside the window, so the number of effects depends on frame
                // rate: at 60 fps the 0.05 s window spawns about three.
                Instantiate(teleportion, transform.position, transform.rotation);
                sr.enabled = false;

            }
            if (tempTime > 0.1f && tempTime <= 0.25f)
            {
                // Assigned on every frame of the window, so any movement during it is overwritten.
                gameObject.transform.position = target;
            }
            if (tempTime > 0.25f && tempTime <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }
            if (tempTime > 0.3f)
            {
                // Reset before the last step so the next teleport, through any overload, starts
                // its timeline at 0.
                tempTime = 0;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep1 = Step1Detail.Step2;
            }
        }

    }

    /// <summary>
    /// Same timeline as the Step1Detail overload; it finishes by setting controllerStep2 to Step2.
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
                tempTime = 0;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep2 = Step2Detail.Step2;
            }
        }

    }

    /// <summary>
    /// Same timeline as the Step1Detail overload; it finishes by setting controllerStep3 to Step2.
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
                tempTime = 0;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep3 = Step3Detail.Step2;
            }
        }

    }

    /// <summary>
    /// Same timeline, except the move happens only between 0.1 and 0.15 s; from 0.15 to 0.25 s the
    /// hidden sprite stays at the target.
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
                tempTime = 0;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStep4 = Step4Detail.Step2;
            }
        }

    }

    /// <summary>
    /// Same timeline as the Step4Detail overload; it finishes by setting controllerStepEnd to
    /// Step2.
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
                tempTime = 0;
                animator.SetBool("ChayLui", false);
                sr.enabled = true;
                isFlash = false;
                controllerStepEnd = StepEndDetail.Step2;
            }
        }

    }


    /// <summary>
    /// Stops the enemy and turns off its gravity so it hangs at the first marker while
    /// DamagedDrama5 plays on animator layer 0.
    /// </summary>
    void Drama11()
    {
        rigEnemy.velocity = new Vector2(0, 0);
        rigEnemy.gravityScale = 0;
        enemy.GetComponent<Animator>().Play("DamagedDrama5", 0);
        enemy.transform.position = positionAnimationDrama11.position;
    }

    /// <summary>
    /// Unlike Drama11, this keeps the enemy's velocity and only turns off gravity before moving it
    /// to the second marker.
    /// </summary>
    void Drama12()
    {
        rigEnemy.gravityScale = 0;
        enemy.GetComponent<Animator>().Play("DamagedDrama5", 0);
        enemy.transform.position = positionAnimationDrama12.position;
    }

    /// <summary>
    /// Switches the enemy to DamagedDrama4 at the third marker and leaves its gravity as it was.
    /// </summary>
    void Drama13()
    {
        enemy.GetComponent<Animator>().Play("DamagedDrama4", 0);
        enemy.transform.position = positionAnimationDrama13.position;
    }

    /// <summary>
    /// Ends stage 1. It sets enemy gravity to 5, flips its sprite and launches it up and left from
    /// the Drama13 marker (750 left, 1900 up, one AddForce each with the default force mode). It
    /// then sets controllerStep1 to End, clears Drama1 and re-arms isFlash so the stage 2 teleport
    /// can run.
    /// </summary>
    void Drama14()
    {
        enemy.GetComponent<Animator>().SetBool("DamagedDrama4", true);
        rigEnemy.gravityScale = 5;
        enemy.GetComponent<SpriteRenderer>().flipX = true;
        enemy.transform.position = positionAnimationDrama13.position;
        rigEnemy.AddForce(Vector2.left * (750));
        rigEnemy.AddForce(Vector2.up * (1900));
        controllerStep1 = Step1Detail.End;
        animator.SetBool("Drama1", false);
        isFlash = true;
    }


    /// <summary>
    /// Turns off enemy gravity and holds it at the Drama21 marker while DamagedDrama5 plays.
    /// </summary>
    void Drama21()
    {
        rigEnemy.gravityScale = 0;
        enemy.GetComponent<Animator>().Play("DamagedDrama5", 0);
        enemy.transform.position = positionAnimationDrama21.position;
    }

    /// <summary>
    /// Moves the enemy to the Drama22 marker with DamagedDrama5, keeping gravity as Drama21 left
    /// it.
    /// </summary>
    void Drama22()
    {
        enemy.GetComponent<Animator>().Play("DamagedDrama5", 0);
        enemy.transform.position = positionAnimationDrama22.position;
    }


    /// <summary>
    /// Ends stage 3 like Drama14 ends stage 1, but with a flatter launch (1500 left, 700 up) from
    /// the Drama22 marker. It also sets controllerStep3 to End, clears Drama3 and re-arms isFlash
    /// for the stage 4 teleport.
    /// </summary>
    void Drama23()
    {
        enemy.GetComponent<Animator>().Play("DamagedDrama4", 0);
        enemy.GetComponent<Animator>().SetBool("DamagedDrama4", true);
        rigEnemy.gravityScale = 5;
        enemy.GetComponent<SpriteRenderer>().flipX = true;
        enemy.transform.position = positionAnimationDrama22.position;
        rigEnemy.AddForce(Vector2.left * (1500));
        rigEnemy.AddForce(Vector2.up * (700));
        controllerStep3 = Step3Detail.End;
        animator.SetBool("Drama3", false);
        isFlash = true;
    }
}
