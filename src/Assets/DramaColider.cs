/*
 * Plays scripted hit reactions on one enemy when a 2D trigger touches an object tagged "Drama",
 * for cutscene sequences that each belong to one playable character. The name of the touching
 * object's parent picks the character branch, and that branch's step fields on the matching Drama
 * component pick which reaction runs. A matching reaction shakes the stage camera, spawns a hit
 * effect, pushes the enemy's Rigidbody2D, restarts a damage animation and sets the component's
 * isFlash flag. It then moves the tested step field away from the value it tested, so one step
 * reacts only once unless that field is set back. Start must cache the enemy's components before
 * the first trigger arrives, and the private count field carries hit counts for the steps that
 * need more than one contact.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Sits on an object with a 2D trigger collider. It only reacts to contacts; Update does nothing,
/// so the reactions here run only inside OnTriggerEnter2D.
/// </summary>
public class DramaColider : MonoBehaviour
{
    
    /// <summary>
    /// Read only in the Gotenks branch, which needs it to carry a PlayerGotenks component whose
    /// effectDiToi object gets hidden on the first hit.
    /// </summary>
    public GameObject player;
    /// <summary>
    /// Every force, animation and sprite flip below lands on this object through the three
    /// components cached from it in Start, not on the object this script sits on.
    /// </summary>
    public GameObject enemy;
    /// <summary>
    /// Each Drama reference is dereferenced only inside the branch whose parent-name test passed,
    /// because the &amp;&amp; stops evaluation first. A character that never collides here can
    /// leave its reference unassigned without an error.
    /// </summary>
    public DramaGotenks dramaGotenks;
    public DramaGoku dramaGoku;
    public DramaVegeta dramaVegeta;
    public DramaAdultGohan dramaAdultGohan;
    public DramaTrunks dramaTrunks;
    public DramaBardock dramaBardock;
    public DramaPiccolo dramaPiccolo;
    public DramaTeenGohan dramaTeenGohan;
    public DramaRaditz dramaRaditz;
    public DramaBroly dramaBroly;

    /// <summary>
    /// Cached once in Start from enemy. If enemy lacks a Rigidbody2D, Animator or SpriteRenderer,
    /// the matching field is null and the first reaction that uses it throws.
    /// </summary>
    private Rigidbody2D rigEnemy;
    private Animator animator;
    private SpriteRenderer sr;

    /// <summary>
    /// Hit-effect prefab cloned on every reaction. It must have at least seven direct children,
    /// because children at index 3 and 6 are rotated right after each clone is made.
    /// </summary>
    public GameObject damagedEffefct;
    /// <summary>
    /// Supplies both the position and the starting rotation of every spawned hit effect, so moving
    /// this transform moves where every hit effect appears.
    /// </summary>
    public Transform positionDamagedEffect;

    /// <summary>
    /// Hit counter shared by the multi-hit steps of Vegeta, Adult Gohan, Trunks and Raditz. It is
    /// private and only ever incremented in this class. The thresholds those steps test assume it
    /// starts each counted step at zero.
    /// </summary>
    private int count;
    // Start is called before the first frame update
    void Start()
    {
        // Runs before the first physics callback, so the cached components are ready before any
        // trigger contact is handled.
        rigEnemy = enemy.GetComponent<Rigidbody2D>();
        animator = enemy.GetComponent<Animator>();
        sr = enemy.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Every character block below is a separate if, and so is every step test inside a block. One
    /// contact can therefore run several reactions in order when more than one step field holds its
    /// tested value at the same time.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The tag test comes first, so untagged colliders never reach transform.parent. A collider
        // tagged "Drama" must have a parent, or reading parent.name throws.
        if (collision.tag == "Drama" && collision.gameObject.transform.parent.name == "GotenksPlayer")
        {
            // This is the only step here that fires on Step1 rather than Step2. It sets the same
            // field to Step2 and never to End.
            if (dramaGotenks.controllerStep1 == DramaGotenks.Step1Detail.Step1)
            {
                
                // The camera is searched for on every hit rather than cached. A CameraStage must
                // be active in the scene, or the .gameObject access on the null result throws.
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                // Random.Range with int arguments excludes the upper bound, so the angle is a
                // whole number from 0 to 179 degrees.
                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                // Children 3 and 6 get the same absolute z angle. With rotate = 42, both end up at
                // (0, 0, 42) no matter how positionDamagedEffect is rotated.
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);


                // Moving controllerStep1 off Step1 keeps this block from firing again on the next
                // contact. The new Step2 value is left for other code to act on.
                dramaGotenks.controllerStep1 = DramaGotenks.Step1Detail.Step2;
                // A plain horizontal push of 500 to the left with no vertical part, so gravity
                // acts on the enemy as usual.
                rigEnemy.AddForce(Vector2.left * 500);
                // Layer -1 plays the first state with this name. A normalized time of 0 restarts
                // the clip from its start even if it is already playing, so repeated hits always
                // replay the full flinch.
                animator.Play("DamagedDrama1", -1, 0.0f);
                
                // Raised on the Drama component instead of here, so that component can react to
                // the hit; this script only sets it and never clears it.
                dramaGotenks.isFlash = true;
                
                // Needs the player object to carry a PlayerGotenks component with effectDiToi
                // assigned, or this line throws.
                player.GetComponent<PlayerGotenks>().effectDiToi.SetActive(false);


            }

            // This tests a different field from the block above, so the change to controllerStep1
            // cannot chain into this block within the same contact.
            if (dramaGotenks.controllerStep2 == DramaGotenks.Step2Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                dramaGotenks.controllerStep2 = DramaGotenks.Step2Detail.End;
                // The two pushes add into one diagonal launch. Right 1500 plus up 1050 gives a
                // force of (1500, 1050), throwing the enemy up and to the right.
                rigEnemy.AddForce(Vector2.right * 1500);
                rigEnemy.AddForce(Vector2.up * 1050);
                animator.Play("DamagedDrama2", -1, 0.0f);
                // Sets facing explicitly rather than toggling it, so the result does not depend on
                // how earlier hits left the sprite.
                sr.flipX = false;
                dramaGotenks.isFlash = true;

            }

            // Pushes left after the rightward launch of step 2 and flips the sprite the other way
            // to match.
            if (dramaGotenks.controllerStep3 == DramaGotenks.Step3Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                dramaGotenks.controllerStep3 = DramaGotenks.Step3Detail.End;
                rigEnemy.AddForce(Vector2.left * 750);
                animator.Play("DamagedDrama2", -1, 0.0f);
                sr.flipX = true;
                dramaGotenks.isFlash = true;

            }

            // Final Gotenks hit. It drives the enemy down and to the right instead of lifting it.
            if (dramaGotenks.controllerStep4 == DramaGotenks.Step4Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                dramaGotenks.controllerStep4 = DramaGotenks.Step4Detail.End;
                rigEnemy.AddForce(Vector2.right * 900);
                rigEnemy.AddForce(Vector2.down * 800);
                // Raising gravityScale to 5 makes the downward slam land faster. Later hits that
                // expect the enemy to float set it back to 0 themselves.
                rigEnemy.gravityScale = 5;
                animator.Play("DamagedDrama3", -1, 0.0f);

            }
        }
        // Goku sequence. Its steps mirror the Gotenks ones with different forces, and its last
        // step is held in controllerStepEnd.
        if (collision.tag == "Drama" && collision.gameObject.transform.parent.name == "GokuPlayer")
        {
            // Only an animation and the effects, with no force. The enemy flinches in place.
            if (dramaGoku.controllerStep1 == DramaGoku.Step1Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);


                dramaGoku.controllerStep1 = DramaGoku.Step1Detail.End;
                animator.Play("DamagedDrama1", -1, 0.0f);
                dramaGoku.isFlash = true;
            }

            if (dramaGoku.controllerStep2 == DramaGoku.Step2Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                dramaGoku.controllerStep2 = DramaGoku.Step2Detail.End;
                // Same size of launch as Gotenks step 2 but pointed left, giving (-1500, 1050).
                rigEnemy.AddForce(Vector2.left * 1500);
                rigEnemy.AddForce(Vector2.up * 1050);
                animator.Play("DamagedDrama2", -1, 0.0f);
                sr.flipX = false;
                dramaGoku.isFlash = true;

            }

            // A down-and-right slam of (800, -700) with heavier gravity, and the sprite flipped to
            // face the hit.
            if (dramaGoku.controllerStep3 == DramaGoku.Step3Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                dramaGoku.controllerStep3 = DramaGoku.Step3Detail.End;
                rigEnemy.AddForce(Vector2.right * 800);
                rigEnemy.AddForce(Vector2.down * 700);
                rigEnemy.gravityScale = 5;
                animator.Play("DamagedDrama3", -1, 0.0f);
                sr.flipX = true;

                dramaGoku.isFlash = true;
            }

            // Closing Goku hit. It plays "Death" instead of a damage clip and slams the enemy
            // down-left at (-1300, -700) with gravity 5.
            if (dramaGoku.controllerStepEnd == DramaGoku.StepEndDetail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                dramaGoku.controllerStepEnd = DramaGoku.StepEndDetail.End;
                rigEnemy.AddForce(Vector2.left * 1300);
                rigEnemy.AddForce(Vector2.down * 700);
                rigEnemy.gravityScale = 5;
                animator.Play("Death", -1, 0.0f);
                sr.flipX = true;
                dramaGoku.isFlash = true;

            }
        }
        // Vegeta sequence. Step 3 is the only one in this branch that needs two contacts to
        // finish.
        if (collision.tag == "Drama" && collision.gameObject.transform.parent.name == "VegetaPlayer")
        {
            if (dramaVegeta.controllerStep1 == DramaVegeta.Step1Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);


                dramaVegeta.controllerStep1 = DramaVegeta.Step1Detail.End;
                // Steps 1 and 2 push 400 in opposite directions, right then left, so two hits rock
                // the enemy back and forth.
                rigEnemy.AddForce(Vector2.right * 400);
                animator.Play("DamagedDrama1", -1, 0.0f);
                dramaVegeta.isFlash = true;
            }

            if (dramaVegeta.controllerStep2 == DramaVegeta.Step2Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                dramaVegeta.controllerStep2 = DramaVegeta.Step2Detail.End;
                rigEnemy.AddForce(Vector2.left * 400);
                animator.Play("DamagedDrama1", -1, 0.0f);
                dramaVegeta.isFlash = true;
            }

            // Multi-hit step. count decides what each contact does, and only the second one moves
            // the step to End.
            if (dramaVegeta.controllerStep3 == DramaVegeta.Step3Detail.Step2)
            {
                // Incremented before the tests below, so the first contact in this step sees 1
                // when count started at 0.
                count++;
                // Gravity is turned off on every contact here, so the small lift of the first hit
                // holds the enemy in the air for the second.
                rigEnemy.gravityScale = 0;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);
                
                // First contact, count 1: a lift of 350 and the DamagedDrama2 clip.
                if (count == 1)
                {
                    rigEnemy.AddForce(Vector2.up * 350);
                    animator.Play("DamagedDrama2", -1, 0.0f);
                }
                // Second contact, count 2: a right push of 1000 with no new animation, and the
                // step ends. With count above 2, neither test matches and only the shake, effect
                // and flash happen.
                if (count == 2)
                {
                    rigEnemy.AddForce(Vector2.right * 1000);
                    dramaVegeta.controllerStep3 = DramaVegeta.Step3Detail.End;
                }

                // Runs on every contact of this step, whatever count holds, so each hit still
                // flashes.
                dramaVegeta.isFlash = true;




            }

            // Last Vegeta hit. It sends the enemy left and slightly up at (-1100, 200) and leaves
            // gravityScale at whatever earlier steps set.
            if (dramaVegeta.controllerStep4 == DramaVegeta.Step4Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                dramaVegeta.controllerStep4 = DramaVegeta.Step4Detail.End;
                rigEnemy.AddForce(Vector2.left * 1100);
                rigEnemy.AddForce(Vector2.up * 200);
                animator.Play("DamagedDrama2", -1, 0.0f);

                dramaVegeta.isFlash = true;


            }


        }
        // Adult Gohan sequence. Step 2 repeats its push on each contact until count reaches 2.
        if (collision.tag == "Drama" && collision.gameObject.transform.parent.name == "AdultGohanPlayer")
        {
            if (dramaAdultGohan.controllerStep1 == DramaAdultGohan.Step1Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);


                dramaAdultGohan.controllerStep1 = DramaAdultGohan.Step1Detail.End;
                rigEnemy.AddForce(Vector2.left * 300);
                animator.Play("DamagedDrama1", -1, 0.0f);
                dramaAdultGohan.isFlash = true;

            }

            // Each contact pushes right 300 and replays the flinch.
            if (dramaAdultGohan.controllerStep2 == DramaAdultGohan.Step2Detail.Step2)
            {
                // Counted before the check below. Starting from 0, the first contact makes it 1
                // and the second makes it 2, which ends the step.
                count++;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);
                rigEnemy.AddForce(Vector2.right * 300);
                animator.Play("DamagedDrama1", -1, 0.0f);
                dramaAdultGohan.isFlash = true;

                // Uses equality, so the step ends only on the contact that makes count exactly 2.
                // A count already past 2 keeps the step at Step2.
                if (count == 2)
                {
                    dramaAdultGohan.controllerStep2 = DramaAdultGohan.Step2Detail.End;
                }
            }

            // Gravity off before the launch, so the (-1800, 700) push carries the enemy up and
            // left without falling back.
            if (dramaAdultGohan.controllerStep3 == DramaAdultGohan.Step3Detail.Step2)
            {
                rigEnemy.gravityScale = 0;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                rigEnemy.AddForce(Vector2.up * 700);
                rigEnemy.AddForce(Vector2.left * 1800);
                animator.Play("DamagedDrama2", -1, 0.0f);
                dramaAdultGohan.controllerStep3 = DramaAdultGohan.Step3Detail.End;
                dramaAdultGohan.isFlash = true;



            }

            // Same force and clip as Vegeta's last step: (-1100, 200) with DamagedDrama2.
            if (dramaAdultGohan.controllerStep4 == DramaAdultGohan.Step4Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                dramaAdultGohan.controllerStep4 = DramaAdultGohan.Step4Detail.End;
                rigEnemy.AddForce(Vector2.left * 1100);
                rigEnemy.AddForce(Vector2.up * 200);
                animator.Play("DamagedDrama2", -1, 0.0f);

                dramaAdultGohan.isFlash = true;
            }


        }

        // Trunks sequence. Step 2 is a three-contact combo driven by count.
        if (collision.tag == "Drama" && collision.gameObject.transform.parent.name == "TrunksPlayer")
        {
            // Floating launch: gravity 0, then up 700 and left 1350.
            if (dramaTrunks.controllerStep1 == DramaTrunks.Step1Detail.Step2)
            {
                rigEnemy.gravityScale = 0;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);


                dramaTrunks.controllerStep1 = DramaTrunks.Step1Detail.End;
                rigEnemy.AddForce(Vector2.up * 700);
                rigEnemy.AddForce(Vector2.left * 1350);
                animator.Play("DamagedDrama2", -1, 0.0f);
                dramaTrunks.isFlash = true;
            }

            // Every contact pushes right 200. From count 0, three contacts add 600 in total before
            // the step ends.
            if (dramaTrunks.controllerStep2 == DramaTrunks.Step2Detail.Step2)
            {
                count++;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);
                rigEnemy.AddForce(Vector2.right * 200);
                animator.Play("DamagedDrama2", -1, 0.0f);
                dramaTrunks.isFlash = true;

                // Step 2 ends on the third counted contact. Equality is tested, so only the
                // contact that makes count exactly 3 ends it.
                if (count == 3)
                {
                    dramaTrunks.controllerStep2 = DramaTrunks.Step2Detail.End;
                }
            }

            // Mostly a horizontal throw of 2000 to the left, with a small downward part of 100 and
            // no gravity.
            if (dramaTrunks.controllerStep3 == DramaTrunks.Step3Detail.Step2)
            {
                rigEnemy.gravityScale = 0;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                rigEnemy.AddForce(Vector2.down * 100);
                rigEnemy.AddForce(Vector2.left * 2000);
                animator.Play("DamagedDrama2", -1, 0.0f);
                dramaTrunks.controllerStep3 = DramaTrunks.Step3Detail.End;
                dramaTrunks.isFlash = true;



            }




        }

        // Bardock sequence. The direction of its first launch comes from the component's own
        // count, not from this class's count.
        if (collision.tag == "Drama" && collision.gameObject.transform.parent.name == "BardockPlayer")
        {
            // Always lifts 700 with gravity off. Only the horizontal part depends on
            // dramaBardock.count.
            if (dramaBardock.controllerStep1 == DramaBardock.Step1Detail.Step2)
            {
                rigEnemy.gravityScale = 0;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);


                dramaBardock.controllerStep1 = DramaBardock.Step1Detail.End;
                rigEnemy.AddForce(Vector2.up * 700);

                // A count of 0 sends the enemy left 1150. Any other value, negative included,
                // sends it right 1150.
                if (dramaBardock.count == 0)
                {
                    rigEnemy.AddForce(Vector2.left * 1150);
                }
                else
                {
                    rigEnemy.AddForce(Vector2.right * 1150);
                }
                
                animator.Play("DamagedDrama2", -1, 0.0f);
                dramaBardock.isFlash = true;
            }

            // Fixed floating launch of (-1350, 700), with no dependence on dramaBardock.count.
            if (dramaBardock.controllerStep3 == DramaBardock.Step3Detail.Step2)
            {
                rigEnemy.gravityScale = 0;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);


                rigEnemy.AddForce(Vector2.up * 700);
                rigEnemy.AddForce(Vector2.left * 1350);
                animator.Play("DamagedDrama2", -1, 0.0f);
                dramaBardock.controllerStep3 = DramaBardock.Step3Detail.End;
                dramaBardock.isFlash = true;
            }




        }
        
        // Teen Gohan sequence. Its steps go from a flinch to a float, then a slam, then a final
        // launch.
        if (collision.tag == "Drama" && collision.gameObject.transform.parent.name == "TeenGohanPlayer")
        {
            // Light push right 200 with the first flinch clip, leaving gravity as it was.
            if (dramaTeenGohan.controllerStep1 == DramaTeenGohan.Step1Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);


                dramaTeenGohan.controllerStep1 = DramaTeenGohan.Step1Detail.End;
                rigEnemy.AddForce(Vector2.right * 200);
                animator.Play("DamagedDrama1", -1, 0.0f);
                dramaTeenGohan.isFlash = true;

            }

            // Gravity 0 and a (-1300, 900) push lift the enemy up and left.
            if (dramaTeenGohan.controllerStep2 == DramaTeenGohan.Step2Detail.Step2)
            {
                rigEnemy.gravityScale = 0;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                rigEnemy.AddForce(Vector2.up * 900);
                rigEnemy.AddForce(Vector2.left * 1300);
                animator.Play("DamagedDrama2", -1, 0.0f);
                dramaTeenGohan.isFlash = true;
                dramaTeenGohan.controllerStep2 = DramaTeenGohan.Step2Detail.End;
            }

            // Gravity goes back to 5 and a (200, -700) push drives the enemy down after the
            // floating step.
            if (dramaTeenGohan.controllerStep3 == DramaTeenGohan.Step3Detail.Step2)
            {
                rigEnemy.gravityScale = 5;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);
                rigEnemy.AddForce(Vector2.down * 700);
                rigEnemy.AddForce(Vector2.right * 200);
                animator.Play("DamagedDrama3", -1, 0.0f);
                dramaTeenGohan.controllerStep3 = DramaTeenGohan.Step3Detail.End;
                dramaTeenGohan.isFlash = true;

            }

            // Even with gravity 5, an upward 1100 and left 700 throw the enemy up before it falls.
            if (dramaTeenGohan.controllerStep4 == DramaTeenGohan.Step4Detail.Step2)
            {
                rigEnemy.gravityScale = 5;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                dramaTeenGohan.controllerStep4 = DramaTeenGohan.Step4Detail.End;
                rigEnemy.AddForce(Vector2.up * 1100);
                rigEnemy.AddForce(Vector2.left * 700);
                animator.Play("DamagedDrama4", -1, 0.0f);
                // Sets an Animator bool as well as forcing the clip. Nothing in this class clears
                // it, so it stays true after this hit.
                animator.SetBool("DamagedDrama4", true);
                dramaTeenGohan.isFlash = true;
            }
        }
        
        // Broly has a single reaction, tested on controllerStep2.
        if (collision.tag == "Drama" && collision.gameObject.transform.parent.name == "BrolyPlayer")
        {
            // Up 600 and right 400 with gravity 5 give a short hop, and it sets the same
            // DamagedDrama4 bool as the Teen Gohan finish.
            if (dramaBroly.controllerStep2 == DramaBroly.Step2Detail.Step2)
            {
                rigEnemy.gravityScale = 5;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                rigEnemy.AddForce(Vector2.up * 600);
                rigEnemy.AddForce(Vector2.right * 400);
                animator.Play("DamagedDrama4", -1, 0.0f);
                animator.SetBool("DamagedDrama4", true);
                dramaBroly.isFlash = true;
                dramaBroly.controllerStep2 = DramaBroly.Step2Detail.End;
            }
        }
       
        // Raditz sequence. Steps 1 to 3 are single pushes that alternate direction, and step 4
        // takes two contacts.
        if (collision.tag == "Drama" && collision.gameObject.transform.parent.name == "RaditzPlayer")
        {
            if (dramaRaditz.controllerStep1 == DramaRaditz.Step1Detail.Step2)
            {
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);


                dramaRaditz.controllerStep1 = DramaRaditz.Step1Detail.End;
                rigEnemy.AddForce(Vector2.right * 300);
                animator.Play("DamagedDrama1", -1, 0.0f);
                dramaRaditz.isFlash = true;
            }

            // Each of steps 2 and 3 sets gravity 5 and pushes 300, left then right, giving a
            // back-and-forth stagger.
            if (dramaRaditz.controllerStep2 == DramaRaditz.Step2Detail.Step2)
            {
                rigEnemy.gravityScale = 5;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                rigEnemy.AddForce(Vector2.left * 300);
                animator.Play("DamagedDrama1", -1, 0.0f);
                dramaRaditz.isFlash = true;
                dramaRaditz.controllerStep2 = DramaRaditz.Step2Detail.End;
            }

            if (dramaRaditz.controllerStep3 == DramaRaditz.Step3Detail.Step2)
            {
                rigEnemy.gravityScale = 5;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);
                rigEnemy.AddForce(Vector2.right * 300);
                animator.Play("DamagedDrama1", -1, 0.0f);
                dramaRaditz.isFlash = true;
                dramaRaditz.controllerStep3 = DramaRaditz.Step3Detail.End;
            }

            // Two-contact finish. The first contact only flinches the enemy, and the second
            // launches it and ends the step.
            if (dramaRaditz.controllerStep4 == DramaRaditz.Step4Detail.Step2)
            {
                // Counted first, so from 0 the contacts see 1 and then 2. Since count is shared,
                // earlier counted steps of another character would shift which branch runs.
                count++;
                rigEnemy.gravityScale = 5;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);
                
                
                // First contact: a left 300 push and the light flinch. isFlash is not set on this
                // contact.
                if (count == 1)
                {
                    rigEnemy.AddForce(Vector2.left * 300);
                    animator.Play("DamagedDrama1", -1, 0.0f);
                }

                // Second contact: the step ends and an up 1300, left 700 launch with gravity 5
                // throws the enemy up and left. This is the only contact in the step that raises
                // isFlash.
                if (count == 2)
                {
                    dramaRaditz.controllerStep4 = DramaRaditz.Step4Detail.End;
                    rigEnemy.AddForce(Vector2.up * 1300);
                    rigEnemy.AddForce(Vector2.left * 700);
                    animator.Play("DamagedDrama2", -1, 0.0f);
                    dramaRaditz.isFlash = true;
                }
            }
        }

        // Piccolo sequence. It alternates floating launches with a slam, and its steps are tested
        // on controllerStep1, 2 and 4.
        if (collision.tag == "Drama" && collision.gameObject.transform.parent.name == "PiccoloPlayer")
        {
            // Gravity 0, then (-1150, 700), so the enemy floats up and left.
            if (dramaPiccolo.controllerStep1 == DramaPiccolo.Step1Detail.Step2)
            {
                rigEnemy.gravityScale = 0;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);


                dramaPiccolo.controllerStep1 = DramaPiccolo.Step1Detail.End;
                rigEnemy.AddForce(Vector2.up * 700);
                rigEnemy.AddForce(Vector2.left * 1150);
                animator.Play("DamagedDrama2", -1, 0.0f);
                dramaPiccolo.isFlash = true;
            }

            // Gravity 5 with a (700, -900) push slams the enemy down and right. It also sets the
            // DamagedDrama4 bool, which stays true afterwards.
            if (dramaPiccolo.controllerStep2 == DramaPiccolo.Step2Detail.Step2)
            {
                rigEnemy.gravityScale = 5;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                rigEnemy.AddForce(Vector2.down * 900);
                rigEnemy.AddForce(Vector2.right * 700);
                animator.Play("DamagedDrama4", -1, 0.0f);
                animator.SetBool("DamagedDrama4", true);
                dramaPiccolo.controllerStep2 = DramaPiccolo.Step2Detail.End;

                dramaPiccolo.isFlash = true;
            }

            
                
            // Gravity goes back to 0 for a final floating launch of (-1250, 600) with the
            // DamagedDrama2 clip.
            if (dramaPiccolo.controllerStep4 == DramaPiccolo.Step4Detail.Step2)
            {
                rigEnemy.gravityScale = 0;
                GameObject camera = FindObjectOfType<CameraStage>().gameObject;
                camera.GetComponent<CameraStage>().isShake = true;

                int rotate = Random.Range(0, 180);
                GameObject effect = Instantiate(damagedEffefct, positionDamagedEffect.position, positionDamagedEffect.rotation);
                effect.transform.GetChild(3).eulerAngles = new Vector3(0, 0, rotate);
                effect.transform.GetChild(6).eulerAngles = new Vector3(0, 0, rotate);

                dramaPiccolo.controllerStep4 = DramaPiccolo.Step4Detail.End;
                rigEnemy.AddForce(Vector2.up * 600);
                rigEnemy.AddForce(Vector2.left * 1250);
                animator.Play("DamagedDrama2", -1, 0.0f);
                dramaPiccolo.isFlash = true;
            }
        }

       
    }

}
