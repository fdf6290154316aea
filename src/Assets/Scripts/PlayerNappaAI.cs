/*
 * Drives one fighter each frame: animation, movement, jumps, a back-dash, guarding, timed attacks
 * and skill cut-ins, all from press flags that are mostly read only when isAI is true. Update
 * first runs base.Update, then maps the current Animator state to a typeAttack code, ages the
 * combo buffer and tap counters, and then handles each flag in a fixed order, with the attack
 * blocks last. Each attack flag holds its animator bool for just over 0.1 seconds and then clears
 * itself. The four skill blocks share timeBeforeEffect, onceTime1 and onceTime2: they freeze both
 * fighters behind blackScreen through tgEnemy, restore the opponent after 1.4 seconds and take
 * manaEnemy from enemy when they end. The small parameterless methods at the end apply forces,
 * play sounds or set typeAttack.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerNappaAI : AbstractNappa
{
    private bool isRunningSkill1 = false;
    /// <summary>
    /// Its isStart flag gates the in-place jump, and Update consumes it by setting it back to
    /// false.
    /// </summary>
    public AINappa aiScript;
    /// <summary>
    /// Handle on the opponent, used to freeze and later restore its animator, velocity, gravity and
    /// updates during skill cut-ins.
    /// </summary>
    public TrungGianEnemy tgEnemy;
    /// <summary>
    /// Loses manaEnemy when a skill finishes: 200 for skill 1, 20 for skill 3 and 35 for skills 4
    /// and 5.
    /// </summary>
    public EnemyNappa enemy;
    /// <summary>
    /// Set while pressD is above 1; it runs the timed back-dash in Update until tempTime passes
    /// 0.45 seconds.
    /// </summary>
    bool isFlash = false;

    /// <summary>
    /// Seconds spent in the current skill cut-in. All four skill blocks share it, and it returns to
    /// 0 only when a skill's tail timer finishes.
    /// </summary>
    private float timeBeforeEffect = 0;
    /// <summary>
    /// Spawned cut-in effects. Every skill destroys the first one once the clock passes 1.4 seconds
    /// and the second once it passes 1.15 seconds.
    /// </summary>
    private GameObject tempBeforeEffect1, tempBeforeEffect2;
    public SpriteRenderer blackScreen;

    /// <summary>
    /// Spawn point for every cut-in effect. Skills 1 and 3 use beforeEffectGO and beforeEffect1GO,
    /// and skills 4 and 5 use the two Do prefabs.
    /// </summary>
    public Transform beforeEffect;
    public GameObject beforeEffectGO;
    public GameObject beforeEffect1GO;
    public GameObject beforeEffectDoGO, beforeEffectDo1GO;


    /// <summary>
    /// Opponent velocity saved just before it is zeroed for a cut-in, and written back once the
    /// clock passes 1.4 seconds.
    /// </summary>
    Vector2 beforeVelocity;
    float beforeSpeed;

    public bool isBoxCollider3 = true;

    /// <summary>
    /// Holds the last projectile spawned by Skill3Nakoruru.
    /// </summary>
    GameObject createdSkill1;
    public Transform skill3Position;
    public Transform skill1Trai;
    public Transform skill5Trai;

    
    public Transform skill1Phai;
    public Transform skill5Phai;
    public GameObject skill1GO;
    public GameObject skill3GO;
    public GameObject skill5GO;

    /// <summary>
    /// tempTime is the back-dash clock. tempTime1 is one reset clock shared by both the A and D tap
    /// counters, and the dash also zeroes it.
    /// </summary>
    private float tempTime, tempTime1;

    /// <summary>
    /// Time the combo buffer has been non-empty. It is zeroed only when the buffer is cleared, so
    /// the 0.6 second window counts from the first entry, not from the latest one.
    /// </summary>
    float timeComboPress = 0;



    /// <summary>
    /// onceTime1 and onceTime2 make the cut-in setup run once. Each skill block sets them back to
    /// true once its clock passes 1.4 seconds.
    /// </summary>
    private bool boolNhanDiChuyen = true, onceTime1 = true, onceTime2 = true;

    /// <summary>
    /// Input flags that Update reads. The single-letter attack flags are cleared by Update itself
    /// after their 0.1 second pulse.
    /// </summary>
    public bool isIdleAction = false, isPressA = false, isPressD = false, isPressW = false, isPressE = false, isPressH = false, isPressJ = false, isPressK = false, isPressL = false, isRunning;
    bool tempSkill = true, tempSkill3 = true, tempSkill4 = true;

    public bool isJumpTaiCho = false, isPressAW, isPressDW;
    /// <summary>
    /// Directional attack flags, each named for its key combination. Each one plays a shared
    /// animation for about 0.1 seconds, then clears itself and the matching single-key flag.
    /// </summary>
    public bool isPressAH = false, isPressDH = false, isPressSH = false, isPressWH = false, isPressAWH = false, isPressDWH = false, isPressAJ = false, isPressDJ = false, isPressSJ = false, isPressWJ = false, isPressAWJ = false, isPressDWJ = false, isPressAK = false, isPressDK = false, isPressWK = false, isPressAWK = false, isPressDWK = false, isPressAL = false, isPressDL = false, isPressSL = false, isPressWL = false, isPressAWL = false, isPressDWL = false;

    /// <summary>
    /// Per-attack clocks that add up Time.deltaTime while their flag is set. Some of them are
    /// shared by several flags.
    /// </summary>
    public float timeAttack4, timeAttack2, timeAttack6, timeAttack10, timeAttack1, timeAttack4D, timeAttack9, timeAttack2D, timeAttack7,
    timeAttack3, timeAttack5, timeAttack8, timeAttack12, timeAttack14, timeAttack15, timeAttack13, timeAttack16, timeAttack17, timeAttack18, timeAttack19;
    float timeSkill1, timeSkill2, timeSkill3, timeSkill4;
    private float time123, time1234, time1235, time1236;

    bool tempAttack8 = true;
    /// <summary>
    /// Guards so the forward-jump and back-jump forces are applied once per press. They are set
    /// back to true once the flag drops.
    /// </summary>
    bool tempJumpAW = true;
    bool tempJumpDW = true;
    public bool tempFlip1 = true;
    public bool tempFlip2 = true;



    /// <summary>
    /// Keeps the skill sound to one play. The Idle state and each landing set it back to true.
    /// </summary>
    bool playerSoundOnceTime = true;

    bool playerSoundRunningOnceTime = true;
    /// <summary>
    /// Runs base.Start first, then caches the Animator, Rigidbody2D and SpriteRenderer from this
    /// GameObject. Update uses all three with no null checks, so all three components must be
    /// present.
    /// </summary>
    public override void Start()
    {
        base.Start();

        animator = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
    }


    // Update is called once per frame
    override public void Update()
    {
        // The base update runs every frame, even while isStopUpdate makes the rest of this method
        // return early.
        base.Update();

        if (isStopUpdate)
            return;

        // The running flag follows the animator state, and while it is true the running sound is
        // requested every frame.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("ChayToi"))
        {

            isChayToiAction = true;
        }
        else
        {
            isChayToiAction = false;
        }

        // Being in Idle lets the skill sound play again and hides the walking effect.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {

            isIdleAction = true;
            playerSoundOnceTime = true;


            effectDiToi.SetActive(false);
        }
        else
        {
                
            isIdleAction = false;
        }



        if (isChayToiAction)
        {
            RunningAudioEnemy.PlaySoundRunning();
        }


        // Maps the current attack animation state to a letter code. Some states share a code, for
        // example Attack4 and Attack17 both give "H". If no listed state is current, typeAttack
        // keeps its previous value.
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



        // swap is 1 when the sprite is not flipped and -1 when it is. It signs every horizontal
        // offset and force below. For example, walking with A subtracts 0.065 times swap, so with
        // swap 1 the x position drops by 0.065.
        if (!sr.flipX)
        {
            swap = 1;
        }
        else
        {
            swap = -1;
        }

        // The combo buffer is replaced with an empty list once it has been non-empty for more than
        // 0.6 seconds, and at once while skill 1 is active.
        if (comboPress.Count > 0)
        {
            timeComboPress += Time.deltaTime;
            if (timeComboPress > 0.6f)
            {
                timeComboPress = 0;
                comboPress = new List<string>();
            }

            if (isSkill1)
            {
                timeComboPress = 0;
                comboPress = new List<string>();
            }
        }
        // A tap counter goes back to 0 once 0.15 seconds pass after its key is released. This
        // window is what lets a second tap within it raise the counter above 1.
        if (!isPressA)
        {
            if (pressA > 0)
            {
                tempTime1 += Time.deltaTime;
                if (tempTime1 > 0.15f)
                {
                    tempTime1 = 0;
                    pressA = 0;
                }
            }
        }
        if (!isPressD)
        {
            if (pressD > 0)
            {
                tempTime1 += Time.deltaTime;
                if (tempTime1 > 0.15f)
                {
                    tempTime1 = 0;
                    pressD = 0;
                }
            }
        }



        // Jump in place. It needs a pending aiScript.isStart and fires only when grounded and in
        // the Idle state. isJumpTaiCho is set only when the fighter is not moving, so only then
        // does the JumpTaiCho float follow speedUp.
        if (isAI && isPressW)
        {
            if (aiScript.isStart)
            {
                aiScript.isStart = false;

                if (grouded)
                {

                    if (isIdleAction)
                    {

                        rig2D.AddForce(Constant.instance.jumpTaiCho * Vector2.up);
                        if (!isMoving)
                        {
                            isJumpTaiCho = true;



                        }
                    }
                }


            }
        }





        // speedUp still holds last frame's value here, because it is recomputed further down. Any
        // upward motion on the previous frame marks the fighter as jumping.
        if (speedUp > 0)
        {
            isJumping = true;
        }

        if (isJumping)
        {


            // Landing means grounded while falling faster than 0.02 in speedUp units, which is
            // 0.36 in raw vertical velocity (0.02 × 18). Landing clears all jump and walk flags,
            // plays the jump sound and re-arms the skill sound.
            if (grouded)
            {
                if (speedUp < -0.02f)
                {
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
            }
        }




        // Pressing D while the A tap counter is live cancels the forward walk and turns the input
        // into a first D tap.
        if (pressA > 0)
        {
            if (isPressD)
            {
                pressA = 0;
                pressD = 1;

                animator.SetBool("DiToi", false);
            }
        }



        // Scales vertical velocity for the jump blend parameters. For example, a velocity of 9
        // gives 0.5.
        speedUp = rig2D.velocity.y / 18f;

        animator.SetBool("Grounded", grouded);

        if (isJumpTaiCho)
        {
            animator.SetFloat("JumpTaiCho", speedUp);
        }
        // Grounded frames set all three jump floats to -2, which overrides the JumpTaiCho value
        // set just above.
        if (grouded)
        {
            animator.SetFloat("JumpTaiCho", -2f);
            animator.SetFloat("JumpToi", -2f);

            animator.SetFloat("JumpLui", -2f);
        }






        // Forward movement moves the transform directly on each Update call. One tap (pressA == 1)
        // walks 0.065 units, and a second tap within the reset window (pressA > 1) runs 0.3 units.
        // Both move against the facing sign.
        if (isAI && isPressA)
        {
            isPressA = true;

            if (pressA == 1)
            {

                animator.SetBool("DiToi", true);

                Vector2 pos = this.transform.position;

                pos.x -= 0.065f * swap;

                this.transform.position = pos;

            }



            if (pressA > 1)
            {
                //## đang chạy lại

                animator.SetBool("ChayToi", true);

                Vector2 pos = this.transform.position;

                pos.x -= 0.3f * swap;

                this.transform.position = pos;





            }
        }

        // Releasing A stops the walk. The run bool and the counter are cleared only if a run was
        // in progress.
        if (isAI && !isPressA)
        {
            isPressA = false;
            isMoving = false;
            animator.SetBool("DiToi", false);
            if (pressA > 1)
            {
                animator.SetBool("ChayToi", false);
                pressA = 0;
            }
        }

        if (isAI)
        {

            // Forward jump. The upward and horizontal forces are added once per press, with the
            // horizontal force in the same direction as the A walk. While the flag stays set,
            // JumpToi follows speedUp.
            if (isPressAW)
            {
                animator.SetFloat("JumpToi", speedUp);
                if (tempJumpAW)
                {
                    rig2D.AddForce(Constant.instance.jumpTaiCho * Vector2.up);
                    rig2D.AddForce(Constant.instance.jumpToiLui * Vector2.left * swap);
                    tempJumpAW = false;
               
                }
            }
            else
            {
                tempJumpAW = true;
            }


        }

        // Walking back mirrors the forward walk, moving 0.065 units per update in the facing
        // direction. A second tap is handled by the dash below instead.
        if (isAI && isPressD)
        {
            isPressD = true;

            if (pressD == 1)
            {

                animator.SetBool("DiLui", true);

                Vector2 pos = this.transform.position;

                pos.x += 0.065f * swap;

                this.transform.position = pos;


            }
        }

        if (isAI && !isPressD)
        {

            isPressD = false;
            isMoving = false;
            animator.SetBool("DiLui", false);
        }





        // The back-dash is not gated on isAI. Its clock windows are: 0 to 0.05 seconds plays
        // ChayLui, 0.05 to 0.1 spawns teleportion and hides the sprite, 0.1 to 0.25 shifts 0.85
        // units per frame, 0.25 to 0.28 spawns teleportion again, and after 0.45 everything
        // resets. At 60 frames per second the shift window spans about 9 frames, which is about
        // 7.65 units.
        if (pressD > 1)
        {
            isFlash = true;
        }
        if (isFlash)
        {

            tempTime += Time.deltaTime;

			if (tempTime<=0.05f) {

				animator.SetBool ("ChayLui", true);

			}



			if (tempTime > 0.05f && tempTime <= 0.1f) {

				Instantiate (teleportion, this.transform.position, this.transform.rotation);
				sr.enabled = false;
			}

			if (tempTime > 0.1f && tempTime <= 0.25f) {
				tempTime1 = 0;
				Vector2 pos = this.transform.position;

				pos.x += 0.85f * swap;

				this.transform.position = pos;
			}



			if (tempTime > 0.25f && tempTime <= 0.28f ) {

				Instantiate (teleportion, this.transform.position, this.transform.rotation);
			}





			if (tempTime > 0.45f)
			{
				Instantiate(effectJump, positionEffectJump.position, positionEffectJump.rotation);
				tempTime = 0;

				animator.SetBool("ChayLui", false);
				pressD = 0;



				boolNhanDiChuyen = true;

				sr.enabled = true;



				isFlash = false;


			}
		}

		if (isAI)
		{

			// Back jump mirrors the forward jump: the horizontal force goes right times swap, and
			// JumpLui follows speedUp.
			if (isPressDW)
			{
				animator.SetFloat("JumpLui", speedUp);
				if (tempJumpDW)
				{
					rig2D.AddForce(Constant.instance.jumpTaiCho * Vector2.up);
					rig2D.AddForce(Constant.instance.jumpToiLui * Vector2.right * swap);
					tempJumpDW = false;
				}
			}else
			{
				tempJumpDW = true;
			}
		}

		// Crouch holds isSitDown and the Ngoi bool while S is set. On any frame without S,
		// isMoving is set back to true.
		if (isAI && isPressS)
		{
			isPressS = true;
			isSitDown = true;
			isMoving = false;

			animator.SetBool("Ngoi", true);
		}
		if (isAI && !isPressS)
		{
			isSitDown = false;
			isPressS = false;
			isMoving = true;
			animator.SetBool("Ngoi", false);
		}

		// Guarding is re-applied every frame, either held or released, so the DoDon bools track
		// the flag continuously.
		if (isAI && isPressE)
		{

			HoldButtonE();
		}
		if (isAI && !isPressE)
		{

			UpButtonE();
		}



		// A single press becomes one animator pulse. The bool stays true until its clock passes
		// 0.1 seconds, then both the bool and the flag are cleared.
		if (isPressH && isAI)
		{

			animator.SetBool("Attack4", true);

			timeAttack4 += Time.deltaTime;
			if (timeAttack4 > 0.1f)
			{
				timeAttack4 = 0;

				animator.SetBool("Attack4", false);

				isPressH = false;
			}
		}
		
		// Skill 1 cut-in. On the first frame the clock is already positive, so the setup runs at
		// once: play the sound, freeze both animators, show blackScreen, save and zero the
		// opponent's velocity and gravity, and stop its updates. Past 1.4 seconds the opponent is
		// restored, with gravity set to 5, and a tail of 0.3 seconds follows. On each tail frame
		// the re-armed guards run the setup again, but the restore steps later in that same frame
		// undo it.
		if (isSkill1 && isAI && grouded)
		{

			isPressH = false;

			animator.SetBool("Skill1", true);
		
			if (onceTime1)
			{
				onceTime1 = false;
				tempBeforeEffect1 = (GameObject)Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
			}

			timeBeforeEffect += Time.deltaTime;
			if (timeBeforeEffect > 1.4f)
			{
				Destroy(tempBeforeEffect1);
			}

			if (timeBeforeEffect > 0 && onceTime2)
			{

				//play sound skill
				if (playerSoundOnceTime)
				{
					playerSoundOnceTime = false;
					AudioPlay.PlaySoundSkill();
				}

				animator.speed = 0;

				//Tung enemy
				tgEnemy.SetAnimatorSpeed(0);


				onceTime2 = false;
				tempBeforeEffect2 = (GameObject)Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
				blackScreen.enabled = true;
                beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
				tgEnemy.SetGravityScale(0);
				tgEnemy.SetIsStopUpdate(true);


			}
            if (timeBeforeEffect > 1.15f)

            {
                Destroy(tempBeforeEffect2);

            }


            if (timeBeforeEffect > 1.4f)
            {

                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                
                //make sure skill end !
                tgEnemy.KeyUpEvent();

            }

            if (timeBeforeEffect > 1.4f)
            {

                blackScreen.enabled = false;

                onceTime1 = true;
                onceTime2 = true;

				timeSkill1 += Time.deltaTime;
				if (timeSkill1 > 0.3f)
				{

					animator.speed = 1;

					//Tung enemy
					tgEnemy.SetAnimatorSpeed(1);

					timeBeforeEffect = 0;
					timeSkill1 = 0;

					animator.SetBool("Skill1", false);
					// Mana is taken only once the tail timer ends, together with clearing the
					// skill flag.
					enemy.manaEnemy -= 200;
					isSkill1 = false;

					isRunningSkill1 = false;
				}
				else
				{

					//Tung enemy

					tgEnemy.SetAnimatorSpeed(1);

					animator.speed = 1;

					isMoving = false;



				}



			}


		}

        // Skill 5 follows the same timeline as skill 1, using the Do effect prefabs, with a 0.05
        // second tail and a 35 mana cost.
        if (isSkill5 && isAI && grouded)
        {

            isPressL = false;

            animator.SetBool("Skill5", true);

            if (onceTime1)
            {
                onceTime1 = false;
                tempBeforeEffect1 = (GameObject)Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
            }

            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }

            if (timeBeforeEffect > 0 && onceTime2)
            {

                //play sound skill
                if (playerSoundOnceTime)
                {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }

                animator.speed = 0;

                //Tung enemy

                tgEnemy.SetAnimatorSpeed(0);



                onceTime2 = false;
                tempBeforeEffect2 = (GameObject)Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
				beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                tgEnemy.SetGravityScale(0);
                tgEnemy.SetIsStopUpdate(true);


            }

            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);

            }


            if (timeBeforeEffect > 1.4f)
            {

                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                
                //make sure skill end !
                tgEnemy.KeyUpEvent();

            }

            if (timeBeforeEffect > 1.4f)
            {

                blackScreen.enabled = false;

                onceTime1 = true;
                onceTime2 = true;

                timeSkill1 += Time.deltaTime;
                if (timeSkill1 > 0.05f)
                {

                    animator.speed = 1;

                    //Tung enemy

                    tgEnemy.SetAnimatorSpeed(1);


                    timeBeforeEffect = 0;
                    timeSkill1 = 0;

                    animator.SetBool("Skill5", false);
                    isSkill5 = false;

                    enemy.manaEnemy -= 35;
                }
                else
                {

                    animator.speed = 1;

                    //Tung enemy
                    tgEnemy.SetAnimatorSpeed(1);

                    isMoving = false;
                }
            }


        }

		// Crouching H. It plays Attack12 for 0.1 seconds with movement held off, then clears both
		// this flag and isPressH.
		if(isPressSH && isAI)
		{
			animator.SetBool("Attack12", true);

			timeAttack12 += Time.deltaTime;
			if(timeAttack12 <= 0.1f)
			{
			
				isMoving = false;
			}
			else
			{
				timeAttack12 = 0;

				isPressH = false;

				animator.SetBool("Attack12", false);

				isPressSH = false;
			}

		}






		// The W, A+W and D+W H variants all play Attack17 and share the timeAttack17 clock.
		if(isPressWH && isAI)
		{
			animator.SetBool("Attack17", true);

			timeAttack17 += Time.deltaTime;
			if(timeAttack17 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack17 = 0;

				isPressH = false;

				animator.SetBool("Attack17", false);

				isPressWH = false;
			}

		}





		if(isPressAWH && isAI)
		{
			animator.SetBool("Attack17", true);

			timeAttack17 += Time.deltaTime;
			if(timeAttack17 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack17 = 0;

				isPressH = false;

				animator.SetBool("Attack17", false);

				isPressAWH = false;
			}

		}





		if(isPressDWH && isAI)
		{
			animator.SetBool("Attack17", true);

			timeAttack17 += Time.deltaTime;
			if(timeAttack17 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack17 = 0;

				isPressH = false;

				animator.SetBool("Attack17", false);

				isPressDWH = false;
			}

		}





		
		if(isPressJ && isAI)
		{
			animator.SetBool("Attack2", true);

			timeAttack2 += Time.deltaTime;
			if(timeAttack2 > 0.1f)
			{
				timeAttack2 = 0;

				animator.SetBool("Attack2", false);

				isPressJ = false;
			}
		}
		// Skill 3 runs the same cut-in as skill 1 but does not check grouded. Its tail lasts 0.2
		// seconds and it costs 20 mana.
		if(isSkill3 && isAI)
		{
			isPressJ = false;

			animator.SetBool("Skill3", true);

            if (onceTime1)
            {
                onceTime1 = false;
                tempBeforeEffect1 = (GameObject)Instantiate(beforeEffectGO, beforeEffect.position, beforeEffect.rotation);
            }

            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }

            if (timeBeforeEffect > 0 && onceTime2)
            {

                //play sound skill
                if (playerSoundOnceTime)
                {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }

                animator.speed = 0;

                //Tung enemy

                tgEnemy.SetAnimatorSpeed(0);



                onceTime2 = false;
                tempBeforeEffect2 = (GameObject)Instantiate(beforeEffect1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;

                beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0, 0));

                tgEnemy.SetGravityScale(0);
                tgEnemy.SetIsStopUpdate(true);


            }

            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);

            }





            if (timeBeforeEffect > 1.4f)
            {
                tgEnemy.SetIsStopUpdate(false);


                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                
                //make sure skill end !
                tgEnemy.KeyUpEvent();

            }
            if (timeBeforeEffect > 1.4f)
            {

                blackScreen.enabled = false;

                onceTime1 = true;
                onceTime2 = true;

				timeSkill3 += Time.deltaTime;
				if(timeSkill3 > 0.2f)
				{

					animator.speed = 1;

					//Tung enemy

					tgEnemy.SetAnimatorSpeed(1);

                    timeBeforeEffect = 0;

                    timeSkill3 = 0;

					animator.SetBool("Skill3", false);

					isSkill3 = false;

					enemy.manaEnemy -= 20;
				}else
				{

					animator.speed = 1;

					//Tung enemy
					tgEnemy.SetAnimatorSpeed(1);

					isMoving = false;
				}
			}
		}










		// Crouching J. It plays Attack14 for 0.1 seconds, then clears this flag and isPressJ.
		if(isPressSJ && isAI)
		{
			animator.SetBool("Attack14", true);

			timeAttack14 += Time.deltaTime;
			if(timeAttack14 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack14 = 0;

				isPressJ = false;

				animator.SetBool("Attack14", false);

				isPressSJ = false;
			}

		}






		// The W+J, A+W+J and D+W+J variants all play Attack18.
		if(isPressWJ && isAI)
		{
			animator.SetBool("Attack18", true);

			timeAttack18 += Time.deltaTime;
			if(timeAttack18 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack18 = 0;

				isPressJ = false;

				animator.SetBool("Attack18", false);

				isPressWJ = false;
			}

		}





		// The A+W and D+W J variants time with timeAttack19, the same clock the W+K variants use,
		// so either group resets the other's progress.
		if(isPressAWJ && isAI)
		{
			animator.SetBool("Attack18", true);

			timeAttack19 += Time.deltaTime;
			if(timeAttack19 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack19 = 0;

				isPressJ = false;

				animator.SetBool("Attack18", false);

				isPressAWJ = false;
			}

		}





		if(isPressDWJ && isAI)
		{
			animator.SetBool("Attack18", true);

			timeAttack19 += Time.deltaTime;
			if(timeAttack19 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack19 = 0;

				isPressJ = false;

				animator.SetBool("Attack18", false);

				isPressDWJ = false;
			}

		}





		
		if(isPressK && isAI)
		{
			animator.SetBool("Attack6", true);

			timeAttack6 += Time.deltaTime;
			if(timeAttack6 > 0.1f)
			{
				timeAttack6 = 0;

				animator.SetBool("Attack6", false);

				isPressK = false;
			}
		}
		// Skill 4 matches skill 3 but uses the Do effect prefabs. Its tail lasts 0.2 seconds and
		// it costs 35 mana.
		if(isSkill4 && isAI)
		{
			isPressK = false;

			animator.SetBool("Skill4", true);


            if (onceTime1)
            {
                onceTime1 = false;
                tempBeforeEffect1 = (GameObject)Instantiate(beforeEffectDoGO, beforeEffect.position, beforeEffect.rotation);
            }

            timeBeforeEffect += Time.deltaTime;
            if (timeBeforeEffect > 1.4f)
            {
                Destroy(tempBeforeEffect1);
            }

            if (timeBeforeEffect > 0 && onceTime2)
            {


                //play sound skill
                if (playerSoundOnceTime)
                {
                    playerSoundOnceTime = false;
                    AudioPlay.PlaySoundSkill();
                }

                animator.speed = 0;

                //Tung enemy

                tgEnemy.SetAnimatorSpeed(0);



                onceTime2 = false;
                tempBeforeEffect2 = (GameObject)Instantiate(beforeEffectDo1GO, beforeEffect.position, beforeEffect.rotation);
                blackScreen.enabled = true;
                beforeVelocity = tgEnemy.velocity;
                tgEnemy.SetRig2DVelocity(new Vector2(0, 0));
                tgEnemy.SetGravityScale(0);
                tgEnemy.SetIsStopUpdate(true);


            }

            if (timeBeforeEffect > 1.15f)
            {
                Destroy(tempBeforeEffect2);

            }


            if (timeBeforeEffect > 1.4f)
            {
                tgEnemy.SetIsStopUpdate(false);
                tgEnemy.SetRig2DVelocity(beforeVelocity);
                tgEnemy.SetGravityScale(5);
                
                //make sure skill end !
                tgEnemy.KeyUpEvent();

            }

            if (timeBeforeEffect > 1.4f)
            {

                blackScreen.enabled = false;

                onceTime1 = true;
                onceTime2 = true;

				timeSkill4 += Time.deltaTime;
				if(timeSkill4 > 0.2f)
				{

					animator.speed = 1;

					//Tung enemy

					tgEnemy.SetAnimatorSpeed(1);


                    timeBeforeEffect = 0;

                    timeSkill4 = 0;

					animator.SetBool("Skill4", false);

					isSkill4 = false;
					enemy.manaEnemy -= 35;
				}else
				{

					animator.speed = 1;

					//Tung enemy
					tgEnemy.SetAnimatorSpeed(1);

					isMoving = false;
				}
			}
		}






		// Crouching K. It plays Attack15 for 0.1 seconds, then clears this flag and isPressK.
		if(isPressSK && isAI)
		{
			animator.SetBool("Attack15", true);

			timeAttack15 += Time.deltaTime;
			if(timeAttack15 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack15 = 0;

				isPressK = false;

				animator.SetBool("Attack15", false);

				isPressSK = false;
			}

		}






		// The W+K, A+W+K and D+W+K variants all play Attack19 on the shared timeAttack19 clock.
		if(isPressWK && isAI)
		{
			animator.SetBool("Attack19", true);

			timeAttack19 += Time.deltaTime;
			if(timeAttack19 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack19 = 0;

				isPressK = false;

				animator.SetBool("Attack19", false);

				isPressWK = false;
			}

		}





		if(isPressAWK && isAI)
		{
			animator.SetBool("Attack19", true);

			timeAttack19 += Time.deltaTime;
			if(timeAttack19 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack19 = 0;

				isPressK = false;

				animator.SetBool("Attack19", false);

				isPressAWK = false;
			}

		}





		if(isPressDWK && isAI)
		{
			animator.SetBool("Attack19", true);

			timeAttack19 += Time.deltaTime;
			if(timeAttack19 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack19 = 0;

				isPressK = false;

				animator.SetBool("Attack19", false);

				isPressDWK = false;
			}

		}





		
		
		// The L pulse works like H, J and K, using Attack10.
		if(isPressL && isAI)
		{
			animator.SetBool("Attack10", true);

			timeAttack10 += Time.deltaTime;
			if(timeAttack10 > 0.1f)
			{
				timeAttack10 = 0;

				animator.SetBool("Attack10", false);

				isPressL = false;
			}
		}


		// Crouching L plays Attack13. The W+L variants play Attack16 on a shared timeAttack16
		// clock.
		if(isPressSL && isAI)
		{
			animator.SetBool("Attack13", true);

			timeAttack13 += Time.deltaTime;
			if(timeAttack13 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack13 = 0;

				isPressL = false;

				animator.SetBool("Attack13", false);

				isPressSL = false;
			}

		}






		if(isPressWL && isAI)
		{
			animator.SetBool("Attack16", true);

			timeAttack16 += Time.deltaTime;
			if(timeAttack16 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack16 = 0;

				isPressL = false;

				animator.SetBool("Attack16", false);

				isPressWL = false;
			}

		}





		if(isPressAWL && isAI)
		{
			animator.SetBool("Attack16", true);

			timeAttack16 += Time.deltaTime;
			if(timeAttack16 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack16 = 0;

				isPressL = false;

				animator.SetBool("Attack16", false);

				isPressAWL = false;
			}

		}





		if(isPressDWL && isAI)
		{
			animator.SetBool("Attack16", true);

			timeAttack16 += Time.deltaTime;
			if(timeAttack16 <= 0.1f)
			{

				isMoving = false;
			}
			else
			{
				timeAttack16 = 0;

				isPressL = false;

				animator.SetBool("Attack16", false);

				isPressDWL = false;
			}

		}





		// Final movement state. With no attack flag set, isMoving is true if A or D is pressed and
		// false otherwise. With any attack flag set, neither line fires, so the value set earlier
		// in this frame stays.
		if(!isPressH && !isPressJ && !isPressK && !isPressL)
			isMoving = true;

		if(!isPressA && !isPressD && !isPressH && !isPressJ && !isPressK && !isPressL)
			isMoving = false;

	}

	/// <summary>
	/// Releasing the guard clears the crouched or standing guard bool, whichever matches isSitDown
	/// at that moment, and allows movement again.
	/// </summary>
	public void UpButtonE(){
		
		isDoDon = false;
		isPressE = false;
		isMoving = true;

		if (isSitDown)
		{
			animator.SetBool("DoDon1", false);
		}
		else
		{
			animator.SetBool("DoDon", false);
		}
	}	

	/// <summary>
	/// Update calls this every frame while E is held. It stops movement and sets the guard bool
	/// that matches the current crouch state.
	/// </summary>
	public void HoldButtonE(){
		isMoving = false;
		isPressE = true;
		isDoDon = true;

		if (isSitDown)
		{
			animator.SetBool("DoDon1", true);
		}
		else
		{
			animator.SetBool("DoDon", true);
		}
	}

	/// <summary>
	/// Spawns skill3GO at skill3Position and marks it with playerEnemy = -1. Both facing branches
	/// do the same thing. The prefab must carry a Skill1Nakoruru component, or GetComponent returns
	/// null and the assignment throws.
	/// </summary>
	private void Skill3Nakoruru()
	{
		if (swap == 1)
		{
			createdSkill1 = (GameObject)Instantiate(skill3GO, skill3Position.position, skill3Position.rotation);
			createdSkill1.GetComponent<Skill1Nakoruru>().playerEnemy = -1;
		}
		else
		{
			createdSkill1 = (GameObject)Instantiate(skill3GO, skill3Position.position, skill3Position.rotation);
			createdSkill1.GetComponent<Skill1Nakoruru>().playerEnemy = -1;
		}
	}
	
	/// <summary>
	/// Adds a 600-unit horizontal push times swap toward the left. With swap 1 this is the same
	/// direction as the A walk.
	/// </summary>
	void AddForceX2()
	{
		
			rig2D.AddForce(Vector2.left * 600 * swap);

	}

	/// <summary>
	/// Same direction as AddForceX2, but with 1300 units of force.
	/// </summary>
	void AddForceX()
	{

		rig2D.AddForce(Vector2.left * 1300 * swap);

	}

	void AddForceY()
	{
		rig2D.AddForce(Vector2.up * 500);
	}

	/// <summary>
	/// Sets typeAttack directly. The animator-state checks at the top of the next Update overwrite
	/// it if a listed attack state is current.
	/// </summary>
	void SetTypeSkill(string typeSkill)
	{
		typeAttack = typeSkill;
	}

	void SetTrueDeathGround()
	{
		animator.SetBool("DeathGround", true);
	}

	void SetPlaySoundJump()
	{
		AudioPlay.PlaySoundJump(1);
	}
	void SetPlaySoundBeforePunch()
	{
		AudioPlay.PlaySoundBeforePunch();
	}
	/// <summary>
	/// Pushes in the same direction as the A walk, using the NormalAttack constant.
	/// </summary>
	void AddForceNormalAttackForward()
	{
		rig2D.AddForce(Constant.instance.NormalAttack * Vector2.left * swap);

	}

	/// <summary>
	/// Pushes the opposite way with 50 less force. For example, if NormalAttack were 300, this
	/// force would be 250.
	/// </summary>
	void AddForceNormalAttackBack()
	{
		rig2D.AddForce(Vector2.right * (Constant.instance.NormalAttack - 50)* swap);

	}

}
