using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared player base. Update drives combo state from animator state names, so renaming an animator
/// state breaks the matching string checks here.
/// </summary>
public abstract class AbstractPlayer : MonoBehaviour
{
    public float hpPlayer = 100;
    public float maxHpPlayer = 100;
    public float maxManaPlayer = 50;
    public int swap = 1;


    public bool isStopUpdate;
    public bool isAI;
    /// <summary>
    /// chan1 is the right bound and chan2 the left bound for the x clamp in Update.
    /// </summary>
    public Transform chan1;
    public Transform chan2;
    public GameObject ghostTrail;
    public GameObject effectDiToi;
    public Vector3 beforePositionEffectDiToi;
    public GameObject teleportion;
    public GameObject extraPower;
    public GameObject extraPowerSub;
    public Transform positionExtraPower;
    public Transform positionExtraPowerSub;



    #region  [ANIMATION]
    public Animator animator;
    public SpriteRenderer sr;
    
    public bool grouded;
    #endregion

    public string typeAttack;

    public bool isPressSK;

    public float manaPlayer;

    public bool isPointerDownA;
    public bool isPointerDownD;
    public bool isPointerDownS;
    public bool isPointerDownW;
    public bool isPointerDownE;
    public bool isPointerDownU;

    public bool isNhanGiuNutDiChuyen;
    public bool isGiuNutA;
    public bool isGiuNutD;

    public bool isSkill1;
    public bool isSkill2;
    public bool isSkill3;
    public bool isSkill4;
    public bool isSkill5;

    public bool isDoDon;
    public float tempTimeTeleport;
    public bool isFlashSkill;
    public bool onceTimeFlashSkill = false;

    #region SK[3] PHÍM I
    /// <summary>
    /// comboList is a working copy consumed from the front. It is refilled from comboTemplate when
    /// empty.
    /// </summary>
    public List<string> comboList ;
    public List<string> comboTemplate;
    public int countComboList;
    public float timeDelay = 0;
    public bool isPressI;
    public bool isPressIJump;
    public bool isPressOJump;
    public bool isPressS;
    #endregion

    #region  COMBO ĐÒN ĐÁNH
    public int pressA = 0;
    public int pressD = 0;
    public bool isSitDown;
    public bool isMoving;
    public List<string> comboPress;
    #endregion

    #region  PHÍM O
    /// <summary>
    /// comboList2 holds the crouch combo. Entries are expected to be "SH", "SJ", "SK" or "SL".
    /// </summary>
    public List<string> comboList2;
    public List<string> comboTemplate2;
    public int countComboList2;
    public float timeDelay2 = 0;
    public bool isPressO;
    #endregion


    public Vector3 beforePositionLocalEffectChan;
    public Transform positionEffectChan;
    public GameObject effectChan;
    public bool onceTimeEffectChan = true;

    public Transform positionEffectJump;
    public GameObject effectJump;



    public bool isChayToiAction;
    public bool isJumping;
    public float speedUp;

    #region Khai báo
    public virtual void UpButtonA() { }
    public virtual void UpButtonD() { }
    public virtual void UpButtonS() { }
    public virtual void PressButtonL() { } // Nhấn I rồi phím L
    public virtual void PressButtonK() { } // Nhấn I rồi phím K
    public virtual void PressButtonJ() { } // Nhấn I rồi phím j
    public virtual void PressButtonH() { } // Nhấn I rồi phím h
    #endregion

    public virtual void Combo1()
    {

        if (Input.GetKeyDown(KeyCode.I) && !isPressI)
        {
            // Only objects whose name contains "Player" react to input.
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle") && gameObject.name.Contains("Player"))
            {
                isPressI = true;
            }
        }
        if(Input.GetKeyDown(KeyCode.I) && !isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpTaiCho") && gameObject.name.Contains("Player"))
            {
                isPressIJump = true;
            }
        }
        if (Input.GetKeyDown(KeyCode.I) && !isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpToi") && gameObject.name.Contains("Player"))
            {
                isPressIJump = true;
            }
        }
        if (Input.GetKeyDown(KeyCode.I) && !isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpLui") && gameObject.name.Contains("Player"))
            {
                isPressIJump = true;
            }
        }


        if (isPressIJump)
        {
            PressButtonH();
        }

        if (isPressI)
        {

            timeDelay += Time.deltaTime;
            if (timeDelay > 0)
            {
                // The list is refilled from the template once it is empty. With an empty template,
                // nothing is dispatched and isPressI stays set.
                if (comboList.Count == 0)
                {
                    foreach (var item in comboTemplate)
                    {
                        comboList.Add(item);
                    }
                }
                // Only "H", "J", "K" and "L" dispatch. Any other head entry is never removed by
                // Update, so the combo stalls on it.
                if (comboList.Count > 0)
                {
                    if (comboList[0] == "H")
                    {
                        PressButtonH();
                    }
                    if (comboList[0] == "J")
                    {
                        PressButtonJ();
                    }
                    if (comboList[0] == "K")
                    {
                        PressButtonK();
                    }
                    if (comboList[0] == "L")
                    {
                        PressButtonL();
                    }
                }
               
            }

        }
    }
    public virtual void PressButtonS()
    {
        isPressS = true;
        isSitDown = true;
        isMoving = false;
        pressA = 0;
        pressD = 0;
        // This appends on every call, and Combo2 calls it once per frame during the crouch window.
        comboPress.Add("s");
        animator.SetBool("Ngoi", true);
    }
    public virtual void HoldButtonS() { }
    public virtual void Combo2()
    {

        if (Input.GetKeyDown(KeyCode.O) && !isPressO && !isPressI && timeDelay == 0 && timeDelay2 == 0 && gameObject.name.Contains("Player"))
        {
            isPressO = true;
        }

        // These O-in-air checks are gated on isPressIJump, not isPressOJump.
        if (Input.GetKeyDown(KeyCode.O) && !isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpTaiCho") && gameObject.name.Contains("Player"))
            {
                isPressOJump = true;
            }
        }
        if (Input.GetKeyDown(KeyCode.O) && !isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpToi") && gameObject.name.Contains("Player"))
            {
                isPressOJump = true;
            }
        }
        if (Input.GetKeyDown(KeyCode.O) && !isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpLui") && gameObject.name.Contains("Player"))
            {
                isPressOJump = true;
            }
        }


        if (isPressOJump)
        {
            PressButtonH();
        }
        
        if (isPressO)
        {
            timeDelay2 += Time.deltaTime;
            // For the first 0.1 s of the hold, the player crouches every frame, and PressButtonS
            // appends "s" to comboPress each time. After that, the template loads and steps
            // dispatch only while the animator is in Ngoi.
            if (timeDelay2 > 0.1f)
            {
                if (comboList2.Count == 0)
                {
                    if (animator.GetCurrentAnimatorStateInfo(0).IsName("Ngoi"))
                    {
                        foreach (var item in comboTemplate2)
                        {
                            comboList2.Add(item);
                        }
                    }
                }
                if (comboList2.Count > 0)
                {
                    if (animator.GetCurrentAnimatorStateInfo(0).IsName("Ngoi"))
                    {
                        if (comboList2[0] == "SH")
                        {
                            PressButtonH();
                        }
                        if (comboList2[0] == "SJ")
                        {
                            PressButtonJ();
                        }
                        if (comboList2[0] == "SK")
                        {
                            PressButtonK();
                        }
                        if (comboList2[0] == "SL")
                        {
                            PressButtonL();
                        }
                    }
                }
            }
            else
            {
                PressButtonS();
                HoldButtonS();
            }

        }
    }

    public virtual void Update()
    {
        // Clamps x between chan2 (lower bound) and chan1 (upper bound). This assumes chan1 lies to
        // the right of chan2; if they are swapped, both checks fire every frame and the chan2 snap
        // wins.
        if (transform.position.x > chan1.position.x)
        {
            transform.position = new Vector3(chan1.position.x, transform.position.y, transform.position.z);
        }
        if (transform.position.x < chan2.position.x)
        {
            transform.position = new Vector3(chan2.position.x, transform.position.y, transform.position.z);
        }
        // Returning to Idle zeroes timeDelay2, which is one of the conditions for arming O again.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            timeDelay2 = 0;
        }
        // Jump-attack flags survive only while Attack17 is playing. On any other frame they are
        // cleared here before Combo1/Combo2 run, so PressButtonH repeats each frame only during
        // Attack17.
        if(animator.GetCurrentAnimatorStateInfo(0).IsName("Attack17") == false)
        {
            isPressIJump = false;
            isPressOJump = false;
        }
        // The state checks run before Combo1/Combo2, so the step just entered is removed before
        // the next dispatch reads comboList[0]. Remove deletes the first match and runs every
        // frame the state lasts, so duplicate "H" entries are removed on later frames of the same
        // state.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack4"))
        {
            typeAttack = "H";
            comboList.Remove("H");
            isPressI = false;
            timeDelay = 0;
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
        {
            comboList.Remove("J");
            typeAttack = "J";
            isPressI = false;
            timeDelay = 0;
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack6"))
        {
            comboList.Remove("K");
            typeAttack = "K";
            isPressI = false;
            timeDelay = 0;
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack10"))
        {
            comboList.Remove("L");
            typeAttack = "L";
            isPressI = false;
            timeDelay = 0;
        }

        // A crouch attack only finishes once timeDelay2 exceeds 0.15. Combo2 keeps growing
        // timeDelay2 while isPressO is set, so the reset and UpButtonS happen some frames after
        // the state begins.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack12"))
        {
            typeAttack = "SH";
            if (timeDelay2 > 0.15f)
            {
                UpButtonS();
                isPressO = false;
                timeDelay2 = 0;
                comboList2.Remove("SH");
            }
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack14"))
        {
            typeAttack = "SJ";
            if (timeDelay2 > 0.15f)
            {
                UpButtonS();
                isPressO = false;
                timeDelay2 = 0;
                comboList2.Remove("SJ");
            }
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack15"))
        {
            typeAttack = "SK";
            if (timeDelay2 > 0.15f)
            {
                UpButtonS();
                isPressO = false;
                timeDelay2 = 0;
                comboList2.Remove("SK");
            }
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Attack13"))
        {
            typeAttack = "SL";
            if (timeDelay2 > 0.15f)
            {
                UpButtonS();
                isPressO = false;
                timeDelay2 = 0;
                comboList2.Remove("SL");
            }
        }


        // Runs after the state-driven resets above, so a step finished this frame frees the combo
        // before input is read.
        Combo1();
        Combo2();

        if(effectDiToi != null)
        {
            // Mirrors the offset captured in Start rather than the current one, because this line
            // overwrites localPosition every frame. The first child must carry a SpriteRenderer.
            if (sr.flipX)
            {
                effectDiToi.GetComponent<SpriteRenderer>().flipY = true;
                effectDiToi.GetComponent<Transform>().GetChild(0).GetComponent<SpriteRenderer>().flipY = true;
                effectDiToi.GetComponent<Transform>().localPosition = new Vector3(beforePositionEffectDiToi.x * -1f, beforePositionEffectDiToi.y, beforePositionEffectDiToi.z);
            }
            else
            {
                effectDiToi.GetComponent<SpriteRenderer>().flipY = false;
                effectDiToi.GetComponent<Transform>().GetChild(0).GetComponent<SpriteRenderer>().flipY = false;
                effectDiToi.GetComponent<Transform>().localPosition = new Vector3(beforePositionEffectDiToi.x, beforePositionEffectDiToi.y, beforePositionEffectDiToi.z);
            }
        }
        // Being hit or dying cancels extra power, the dash and its trail effect.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged1") || animator.GetCurrentAnimatorStateInfo(0).IsName("Damaged2") || animator.GetCurrentAnimatorStateInfo(0).IsName("Death"))
        {
            animator.SetBool("ExtraPower", false);
            extraPower.SetActive(false);
            animator.SetBool("ChayToi", false);
            if(effectDiToi != null)
            {
                effectDiToi.SetActive(false);
            }
        }

        #region [HIỆU ỨNG CHÂN CHẠY]
        // This mirror runs opposite to effectDiToi: the stored offset is used when flipX is set
        // and negated otherwise.
        if(sr.flipX)
        {
            positionEffectChan.localPosition = beforePositionLocalEffectChan;
        }
        else
        {
            positionEffectChan.localPosition = new Vector3(beforePositionLocalEffectChan.x * -1f, beforePositionLocalEffectChan.y, beforePositionLocalEffectChan.z);
        }
       
        // Spawns one foot effect per dash; the guard resets once isChayToiAction goes false.
        if (isChayToiAction)
        {
            if (onceTimeEffectChan)
            {
                onceTimeEffectChan = false;
                if (sr.flipX)
                {
                    GameObject bang = Instantiate(effectChan, positionEffectChan.position, positionEffectChan.rotation) as GameObject;
                    bang.GetComponent<SpriteRenderer>().flipX = false;
                }
                else
                {
                    GameObject bang = Instantiate(effectChan, positionEffectChan.position, positionEffectChan.rotation) as GameObject;
                    bang.GetComponent<SpriteRenderer>().flipX = true;
                }
            }
        }
        else
        {
            onceTimeEffectChan = true;
        }
        #endregion

        #region [JUMP]
        // Nothing here clears isJumping, so an effect spawns on every frame that is grounded with
        // speedUp below -0.02.
        if(isJumping)
        {
            if(grouded && speedUp < -0.02f)
            {
                GameObject bang = Instantiate(effectJump, positionEffectJump.position, positionEffectJump.rotation) as GameObject;
            }
        }
        #endregion
    }
    public virtual void Start()
    {
        // Baselines must be read before Update starts overwriting these local positions.
        beforePositionLocalEffectChan = positionEffectChan.localPosition;
        if(effectDiToi != null)
        {
            beforePositionEffectDiToi = effectDiToi.GetComponent<Transform>().localPosition;
        }
        
    }

    public void CreateEffectChan()
    {
        float offset = 0.95f;
        if (sr.flipX)
        {
            // Shifts the effect 0.95 against the facing side. For example, with x = 2 it spawns at
            // 1.05 when flipX is set and at 2.95 otherwise.
            Vector3 posBang = new Vector3(positionEffectChan.position.x + (offset * -1), positionEffectChan.position.y, positionEffectChan.position.z);
            GameObject bang = Instantiate(effectChan, posBang, positionEffectChan.rotation) as GameObject;
            // Scale z is 0; only x and y matter for a sprite.
            bang.transform.localScale = new Vector3(4.2f, 4f, 0f);
            bang.GetComponent<SpriteRenderer>().flipX = false;
        }
        else
        {
            Vector3 posBang = new Vector3(positionEffectChan.position.x + (offset * 1), positionEffectChan.position.y, positionEffectChan.position.z);
            GameObject bang = Instantiate(effectChan, posBang, positionEffectChan.rotation) as GameObject;
            bang.transform.localScale = new Vector3(4.2f, 4f, 0f);
            bang.GetComponent<SpriteRenderer>().flipX = true;
        }
    }

    public virtual void CreateEffectChanSkill()
    {
        float offset = 0.95f;
        if (sr.flipX)
        {
            Vector3 posBang = new Vector3(positionEffectChan.position.x + (offset * -1), positionEffectChan.position.y, positionEffectChan.position.z);
            GameObject bang = Instantiate(effectChan, posBang, positionEffectChan.rotation) as GameObject;
            bang.transform.localScale = new Vector3(4.2f, 4f, 0f);
            bang.GetComponent<SpriteRenderer>().flipX = false;
        }
        else
        {
            Vector3 posBang = new Vector3(positionEffectChan.position.x + (offset * 1), positionEffectChan.position.y, positionEffectChan.position.z);
            GameObject bang = Instantiate(effectChan, posBang, positionEffectChan.rotation) as GameObject;
            bang.transform.localScale = new Vector3(4.2f, 4f, 0f);
            bang.GetComponent<SpriteRenderer>().flipX = true;
        }
    }

    /// <summary>
    /// Timeline in seconds from tempTimeTeleport: up to 0.05 starts the animation and arms the
    /// move, 0.05–0.1 spawns the effect at the origin each frame and hides the sprite, 0.1–0.25
    /// moves once, 0.25–0.28 spawns at the target, and above 0.30 restores everything and clears
    /// the caller's flag. Nothing happens between 0.28 and 0.30.
    /// </summary>
    public void TeleportToTarget(ref bool isFlash, Vector3 target)
    {
        if (isFlash == true)
        {
            tempTimeTeleport += Time.deltaTime;

            
            // The windows are measured in frame time. A frame longer than 0.05 s skips this
            // window, leaving onceTimeFlashSkill as it was, so the move then depends on its
            // earlier value.
            if (tempTimeTeleport <= 0.05f)
            {
                onceTimeFlashSkill = true;
                animator.SetBool("FlashSkill", true);
            }
            if (tempTimeTeleport > 0.05f && tempTimeTeleport <= 0.1f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
                sr.enabled = false;
            }
            if (tempTimeTeleport > 0.1f && tempTimeTeleport <= 0.25f)
            {
                if (onceTimeFlashSkill)
                {
                    onceTimeFlashSkill = false;
                    gameObject.transform.position = target;
                }
            }
            if (tempTimeTeleport > 0.25f && tempTimeTeleport <= 0.28f)
            {
                Instantiate(teleportion, transform.position, transform.rotation);
            }
            if (tempTimeTeleport > 0.30f)
            {
                tempTimeTeleport = 0;
                animator.SetBool("FlashSkill", false);
                sr.enabled = true;
                isFlash = false;
            }
        }

    }

    #region ButtonMoblie
    // Bấm I tấn công
    public void PressButtonIMoblie()
    {

        if(!isPressI)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("Idle") && gameObject.name.Contains("Player"))
            {
                isPressI = true;
            }
        }
        if (!isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpTaiCho") && gameObject.name.Contains("Player"))
            {
                isPressIJump = true;
            }
        }
        if (!isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpToi") && gameObject.name.Contains("Player"))
            {
                isPressIJump = true;
            }
        }
        if (!isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpLui") && gameObject.name.Contains("Player"))
            {
                isPressIJump = true;
            }
        }


        if (isPressIJump)
        {
            PressButtonH();
        }

        if (isPressI)
        {

            timeDelay += Time.deltaTime;
            if (timeDelay > 0)
            {
                if (comboList.Count == 0)
                {
                    foreach (var item in comboTemplate)
                    {
                        comboList.Add(item);
                    }
                }
                if (comboList.Count > 0)
                {
                    if (comboList[0] == "H")
                    {
                        PressButtonH();
                    }
                    if (comboList[0] == "J")
                    {
                        PressButtonJ();
                    }
                    if (comboList[0] == "K")
                    {
                        PressButtonK();
                    }
                    if (comboList[0] == "L")
                    {
                        PressButtonL();
                    }
                }

            }

        }
    }

    // Bấm O tấn công
    public void PressButtonOMoblie()
    {

        if(!isPressO && !isPressI && timeDelay == 0 && timeDelay2 == 0 && gameObject.name.Contains("Player"))
        {
            isPressO = true;
        }

        if (!isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpTaiCho") && gameObject.name.Contains("Player"))
            {
                isPressOJump = true;
            }
        }
        if (!isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpToi") && gameObject.name.Contains("Player"))
            {
                isPressOJump = true;
            }
        }
        if (!isPressIJump)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("JumpLui") && gameObject.name.Contains("Player"))
            {
                isPressOJump = true;
            }
        }


        if (isPressOJump)
        {
            PressButtonH();
        }

        if (isPressO)
        {
            timeDelay2 += Time.deltaTime;
            if (timeDelay2 > 0.1f)
            {
                if (comboList2.Count == 0)
                {
                    if (animator.GetCurrentAnimatorStateInfo(0).IsName("Ngoi"))
                    {
                        foreach (var item in comboTemplate2)
                        {
                            comboList2.Add(item);
                        }
                    }
                }
                if (comboList2.Count > 0)
                {
                    if (animator.GetCurrentAnimatorStateInfo(0).IsName("Ngoi"))
                    {
                        if (comboList2[0] == "SH")
                        {
                            PressButtonH();
                        }
                        if (comboList2[0] == "SJ")
                        {
                            PressButtonJ();
                        }
                        if (comboList2[0] == "SK")
                        {
                            PressButtonK();
                        }
                        if (comboList2[0] == "SL")
                        {
                            PressButtonL();
                        }
                    }
                }
            }
            else
            {
                PressButtonS();
                HoldButtonS();
            }

        }
    }
    #endregion

}
