/*
 * Drives a spawned skill effect in two phases. While turnOn is false, Update slides it sideways
 * (and one Yuri effect also downward) in the direction set by the owning fighter's swap value.
 * Once a timer passes, or turnOn is set from outside, TurnOn plays the ending animation and
 * destroys some effects after a delay. Start caches the fighter components found in the scene and
 * the collider's authored offset, then SetUpStart mirrors the sprite and collider to match the
 * travel direction. playerEnemy picks the player-side references (value 1) or the AI-side ones
 * (any other value).
 */
using UnityEngine;

public class Skill1 : MonoBehaviour
{
	/// <summary>
	/// Seconds of travel; Update compares it with 1 (0.5 for Effect4Yuri) to switch into the ending
	/// phase, and TurnOn keeps adding to it afterwards.
	/// </summary>
	float time;
	/// <summary>
	/// Seconds spent in the Effect2, Effect4 or Effect2ChunLi animator state; passing 0.6 s (0.8 s
	/// for Effect2ChunLi) destroys the effect.
	/// </summary>
	float time1;
	public Animator animator;
	/// <summary>
	/// When true, Update stops moving the effect and calls TurnOn every frame instead; it is
	/// public, so it can also be set from outside this script.
	/// </summary>
	public bool turnOn;
	/// <summary>
	/// Looked up once in Start; a fighter that is not in the scene stays null and its branches are
	/// skipped in every method.
	/// </summary>
	Player playerAkuma;
	PlayerChunLi playerChunLi;
	PlayerYuri playerYuri;
	PlayerAthena playerAthena;
	PlayerAkumaAI playerAkumaAI;
	PlayerChunLiAI playerChunLiAI;
	PlayerYuriAI playerYuriAI;
	PlayerAthenaAI playerAthenaAI;

	SpriteRenderer sr;
    BoxCollider2D bc;
    /// <summary>
    /// Authored collider offset, read before SetUpStart may mirror it, so the mirrored value is
    /// always built from the unmirrored one.
    /// </summary>
    Vector2 offset;
    /// <summary>
    /// Cleared on Ground contact; only the Effect2Yuri branches check it, so it halts that effect's
    /// diagonal fall.
    /// </summary>
    bool isRunning;

	/// <summary>
	/// Owner side: 1 uses the player references and moves by subtracting, any other value uses the
	/// AI references and moves by adding; it also multiplies into every speed and flip test.
	/// </summary>
	public int playerEnemy;

	// Use this for initialization
	void Start ()
    {
        isRunning = true;
		animator = GetComponent<Animator> ();
        //phan bieet player la nhan vat nao
		playerAkuma = FindObjectOfType<Player> ();
        playerChunLi = FindObjectOfType<PlayerChunLi>();
        playerYuri = FindObjectOfType<PlayerYuri>();
        playerAthena = FindObjectOfType<PlayerAthena>();
        playerAkumaAI = FindObjectOfType<PlayerAkumaAI>();
        playerChunLiAI = FindObjectOfType<PlayerChunLiAI>();
        playerYuriAI = FindObjectOfType<PlayerYuriAI>();
        playerAthenaAI = FindObjectOfType<PlayerAthenaAI>();

        sr = GetComponent<SpriteRenderer>();
        bc = GetComponent<BoxCollider2D>();
        // Must be read before SetUpStart, which may overwrite bc.offset.
        offset = bc.offset;

        // Runs once, after the references and offset are cached, because the flip decisions depend
        // on both.
        SetUpStart();
	}

    private void Update()
    {
        //neu va cham di thi dung lai
        if (turnOn == true)
        {
            // The else below belongs to this if, so once turnOn is set none of the movement code
            // runs.
            TurnOn();
        }
        else   
            //neu skill do la cua player tu boTri
            if (playerEnemy == 1)
            {
                // Player side: x falls by 5 × swap × playerEnemy units per second, so with
                // playerEnemy 1 and swap 1 the effect moves 5 units/s left, and with swap −1 5
                // units/s right, matching the unflipped and flipped cases of SetUpStart.
                if (playerAkuma != null)
                {
                    transform.position = new Vector2(transform.position.x -Time.deltaTime * 5 * playerAkuma.swap  * playerEnemy, transform.position.y);
                    time += Time.deltaTime;
                    // After just over one second of travel the next frame goes to TurnOn instead;
                    // at 5 units/s that is about 5 units of distance.
                    if (time> 1)
                    {
                        turnOn = true;
                    }
                }
                if (playerChunLi != null)
                {
                    transform.position = new Vector2(transform.position.x - Time.deltaTime *5 * playerChunLi.swap * playerEnemy, transform.position.y);
                    time += Time.deltaTime;
                    if (time > 1)
                    {
                        turnOn = true;
                    }
                }
                if (playerYuri != null)
                {
                    // Effect2Yuri also drops 6 units per second until OnTriggerEnter2D clears
                    // isRunning on Ground contact; after that it stays in place, and this branch
                    // does not set turnOn.
                    if(gameObject.name ==  "Effect2Yuri(Clone)" && isRunning == true )
                    { 
                        transform.position = new Vector2(transform.position.x - Time.deltaTime * 5 * playerYuri.swap * playerEnemy, transform.position.y - Time.deltaTime * 6);
                       
                    }
            
                    if (gameObject.name == "Effect1Yuri(Clone)")
                    {
                        // Effect1Yuri moves at 4 units/s and does not advance time in this branch.
                        transform.position = new Vector2(transform.position.x  - Time.deltaTime * 4 * playerYuri.swap * playerEnemy, transform.position.y);
                    }

                    if( gameObject.name== "Effect4Yuri(Clone)" )
                    {
                        // Effect4Yuri is the fastest at 8 units/s and ends after 0.5 s, roughly 4
                        // units of travel.
                        transform.position = new Vector2(transform.position.x - Time.deltaTime * 8 * playerYuri.swap * playerEnemy, transform.position.y);
                        time += Time.deltaTime;
                        if (time > 0.5f)
                        {
                            turnOn = true;
                        }
                    }
                }
                if (playerAthena!= null)
                {
                    // This branch moves every effect whatever its object name, with the same 5
                    // units/s and 1 s limit.
                    transform.position = new Vector2(transform.position.x - Time.deltaTime * 5 * playerAthena.swap * playerEnemy, transform.position.y);
                    time += Time.deltaTime;
                    if (time > 1)
                    {
                        turnOn = true;
                    }
                }
            }
            else
            {
                // AI side: same speeds, but x grows by speed × swap × playerEnemy; with
                // playerEnemy −1 and swap 1 the effect moves 5 units/s left, which SetUpStart
                // leaves unflipped.
                if (playerAkumaAI != null)
                {
                    transform.position = new Vector2(transform.position.x + Time.deltaTime * 5 * playerAkumaAI.swap * playerEnemy, transform.position.y);
                    time += Time.deltaTime;
                    if (time > 1)
                    {
                        turnOn = true;
                    }
                }
                if (playerChunLiAI != null)
                {
                    transform.position = new Vector2(transform.position.x + Time.deltaTime * 5 * playerChunLiAI.swap * playerEnemy, transform.position.y);
                    time += Time.deltaTime;
                    if (time > 1)
                    {
                        turnOn = true;
                    }
                }
                if (playerYuriAI != null)
                {
                    if (gameObject.name == "Effect2Yuri(Clone)" && isRunning == true)
                    {
                        // Mirrors the player-side Effect2Yuri fall, with the horizontal sign
                        // reversed.
                        transform.position = new Vector2(transform.position.x + Time.deltaTime * 5 * playerYuriAI.swap * playerEnemy, transform.position.y - Time.deltaTime * 6);

                    }

                    if (gameObject.name == "Effect1Yuri(Clone)")
                    {
                        transform.position = new Vector2(transform.position.x + Time.deltaTime * 4 * playerYuriAI.swap * playerEnemy, transform.position.y);
                    }

                    if (gameObject.name == "Effect4Yuri(Clone)")
                    {
                        transform.position = new Vector2(transform.position.x + Time.deltaTime * 8 * playerYuriAI.swap * playerEnemy, transform.position.y);
                        time += Time.deltaTime;
                        if (time > 0.5f)
                        {
                            turnOn = true;
                        }
                    }
                }
                if (playerAthenaAI != null)
                {
                    transform.position = new Vector2(transform.position.x + Time.deltaTime * 5 * playerAthenaAI.swap * playerEnemy, transform.position.y);
                    time += Time.deltaTime;
                    if (time > 1)
                    {
                        turnOn = true;
                    }
                }
            }

    }

    /// <summary>
    /// Sets the sprite facing and collider side once per effect. On the player side the effect
    /// stays unflipped when swap × playerEnemy is 1, and on the AI side when it is −1; otherwise
    /// flipX is set and the collider's x offset is negated from the stored original. Example: an AI
    /// effect with playerEnemy −1 and owner swap −1 gives 1, so it is flipped, an offset of (0.5,
    /// 0) becomes (−0.5, 0), and Update then moves it right.
    /// </summary>
    private void SetUpStart()
    {
        if (playerEnemy == 1)
        {

            if (playerAkuma != null)
            {
                // With playerEnemy fixed at 1 in this branch, this test reduces to swap == 1.
                if (playerAkuma.swap * playerEnemy == 1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;
                    bc.offset = new Vector2(-offset.x, offset.y);
                }
            }
            if (playerChunLi != null)
            {
                if (playerChunLi.swap * playerEnemy == 1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;
                    bc.offset = new Vector2(-offset.x, offset.y);
                }
            }
            if (playerYuri != null)
            {
                if (playerYuri.swap * playerEnemy == 1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;
                    bc.offset = new Vector2(-offset.x, offset.y);
                }
            }
            if (playerAthena!=null)
            {
                if (playerAthena.swap * playerEnemy == 1)
                {
                    sr.flipX = false;
                }
                else 
                {
                    sr.flipX = true;
                    bc.offset = new Vector2(-offset.x, offset.y);
                }   
            }
        }
        else
        {
            if (playerAkumaAI != null)
            {
                if (playerAkumaAI.swap * playerEnemy == -1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;
                    bc.offset = new Vector2(-offset.x, offset.y);
                }
            }
            if (playerChunLiAI != null)
            {
                if (playerChunLiAI.swap * playerEnemy == -1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;
                    bc.offset = new Vector2(-offset.x, offset.y);
                }
            }
            if (playerYuriAI != null)
            {
                if (playerYuriAI.swap * playerEnemy == -1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;
                    bc.offset = new Vector2(-offset.x, offset.y);
                }
            }
            if (playerAthenaAI != null)
            {
                if (playerAthenaAI.swap * playerEnemy == -1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;
                    bc.offset = new Vector2(-offset.x, offset.y);
                }
            }
        }
    }

	/// <summary>
	/// Ending phase, called every frame while turnOn is true. The Akuma and ChunLi branches fire
	/// the TurnOn trigger each frame and destroy the object once time1 passes the limit while
	/// animator layer 0 is in the named end state. The Yuri and Athena branches only set the End or
	/// End2 bools and do not destroy anything in this method.
	/// </summary>
	private void TurnOn()
    {
        if (playerEnemy == 1)
        {
            if (playerAkuma != null)
            {
                animator.SetTrigger("TurnOn");
                transform.position = new Vector2(transform.position.x - Time.deltaTime * 0, transform.position.y);
                time += Time.deltaTime;
                // time1 only advances while layer 0 is in Effect2 or Effect4, so the transition
                // into those states does not count; at 60 fps, 0.6 s is about 36 frames in the
                // state.
                if (animator.GetCurrentAnimatorStateInfo(0).IsName("Effect2"))
                {
                    time1 += Time.deltaTime;
                    if (time1 > 0.6f)
                    {
                        Destroy(gameObject);
                    }    
                }
                if (animator.GetCurrentAnimatorStateInfo(0).IsName("Effect4"))
                {
                    time1 += Time.deltaTime;
                    if (time1 > 0.6f)
                    {
                        Destroy(gameObject);
                    }
                }
                    
                
            }
            
            if (playerChunLi != null)
            {
                animator.SetTrigger("TurnOn");
                transform.position = new Vector2(transform.position.x - Time.deltaTime * 0, transform.position.y);
                time += Time.deltaTime;
                // The Effect2ChunLi state has to last 0.8 s, longer than the 0.6 s used above,
                // before destruction.
                if (animator.GetCurrentAnimatorStateInfo(0).IsName("Effect2ChunLi"))
                {
                    time1 += Time.deltaTime;
                    if (time1 > 0.8f)
                    {
                        Destroy(gameObject);
                    }
                }
            }
            if (playerYuri != null)
            {
                // Yuri effects are told apart by clone name: Effect4Yuri sets End and Effect2Yuri
                // sets End2, while Effect1Yuri changes nothing here.
                if( gameObject.name == "Effect4Yuri(Clone)")
                {
                    animator.SetBool("End", true);
                    transform.position = new Vector2(transform.position.x - Time.deltaTime * 0, transform.position.y);
                }
                if (gameObject.name == "Effect2Yuri(Clone)")
                {
                    animator.SetBool("End2", true);
                    transform.position = new Vector2(transform.position.x - Time.deltaTime * 0, transform.position.y);
                }
            }
            if (playerAthena != null)
            {
                // Only the Effect1Athena clone reacts; any other Athena effect with turnOn set
                // runs this method every frame without change.
                if (gameObject.name == "Effect1Athena(Clone)")
                {
                    animator.SetBool("End", true);
                    transform.position = new Vector2(transform.position.x - Time.deltaTime * 0, transform.position.y);
                }
            }
        }
        else
        {
            // AI-side counterpart of the branches above, with the same animator names and timings.
            if (playerAkumaAI != null)
            {
                animator.SetTrigger("TurnOn");
                transform.position = new Vector2(transform.position.x - Time.deltaTime * 0, transform.position.y);
                time += Time.deltaTime;
                if (animator.GetCurrentAnimatorStateInfo(0).IsName("Effect2"))
                {
                    time1 += Time.deltaTime;
                    if (time1 > 0.6f)
                    {
                        Destroy(gameObject);
                    }
                }
                if (animator.GetCurrentAnimatorStateInfo(0).IsName("Effect4"))
                {
                    time1 += Time.deltaTime;
                    if (time1 > 0.6f)
                    {
                        Destroy(gameObject);
                    }
                }


            }

            if (playerChunLiAI != null)
            {
                animator.SetTrigger("TurnOn");
                transform.position = new Vector2(transform.position.x - Time.deltaTime * 0, transform.position.y);
                time += Time.deltaTime;
                if (animator.GetCurrentAnimatorStateInfo(0).IsName("Effect2ChunLi"))
                {
                    time1 += Time.deltaTime;
                    if (time1 > 0.8f)
                    {
                        Destroy(gameObject);
                    }
                }
            }
            if (playerYuriAI != null)
            {
                if (gameObject.name == "Effect4Yuri(Clone)")
                {
                    animator.SetBool("End", true);
                    transform.position = new Vector2(transform.position.x - Time.deltaTime * 0, transform.position.y);
                }
                if (gameObject.name == "Effect2Yuri(Clone)")
                {
                    animator.SetBool("End2", true);
                    transform.position = new Vector2(transform.position.x - Time.deltaTime * 0, transform.position.y);
                }
            }
            if (playerAthenaAI != null)
            {
                if (gameObject.name == "Effect1Athena(Clone)")
                {
                    animator.SetBool("End", true);
                    transform.position = new Vector2(transform.position.x - Time.deltaTime * 0, transform.position.y);
                }
            }
        }
    }

    /// <summary>
    /// Ground contact stops Effect2Yuri's fall through isRunning and sets End1 on the animator of
    /// any effect carrying this script; the tag must match the string exactly.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Ground")
        {
            isRunning = false;
            animator.SetBool("End1", true);
        }    
    }

    /// <summary>
    /// Destroys the whole GameObject of this effect, not just this component.
    /// </summary>
    private void DestroySkill()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Removes the first active object named Effect1AthenaSub found in the scene, if there is one;
    /// GameObject.Find returns null when none is active, which the if treats as false, and a single
    /// call removes at most one match.
    /// </summary>
    private void DestroySubSkill()
    {
        if(GameObject.Find("Effect1AthenaSub"))
        {
            Destroy(GameObject.Find("Effect1AthenaSub"));
        }    
    }
}
