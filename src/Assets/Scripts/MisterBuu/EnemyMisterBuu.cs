/*
 * Gives an enemy its per-frame behaviour after AbstractEnemy.Update runs. Bars for health and mana
 * follow the current values, the sprite faces the player that LoadStage marks active, and Animator
 * bools Damaged1 and Damaged2 trigger knockback reactions whose one-time impulse is gated by
 * vangNguoc. Those reactions and the death sequence write Time.timeScale globally, and death
 * drives a timed run of a win banner, an end-game image and a scene change.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyMisterBuu : AbstractEnemy
{

    public GameObject playerGO;

    public AIMisterBuu aiScript;

    public TrungGianEnemy tgEnemy;
    public bool flipX;
    private SpriteRenderer sr;
    private float tempTime;

    public Image backgroundHealthBar;
    public Image backgroundManaBar;

    private float timeDeath;
    public Image endGame;

    public LoadStage loadStage;
    public GameObject startGame;
    private ChangeScene changeScene;

    /// <summary>
    /// Counts scaled time after a Damaged2 hit is counted; at 3 s both it and countDamaged2 return
    /// to 0, so a later hit starts a new pair.
    /// </summary>
    private float timeCountDamaged2 = 0;
    private int countDamaged2 = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Start forces a 200 mana cap over any prior value, and Update clamps manaEnemy to it.
        maxManaEnemy = 200;
        changeScene = GetComponent<ChangeScene>();
        isXuLy = true;
        sr = GetComponent<SpriteRenderer>();
        this.anim = GetComponent<Animator>();
        this.rig2D = GetComponent<Rigidbody2D>();
        backgroundHealthBar.fillAmount = (hpEnemy / maxHpEnemy);
        backgroundManaBar.fillAmount = (manaEnemy / maxManaEnemy);
    }

    float tempTime2 = 0;

    public Image backgroundHealthSub;
    private float timeHealthSub;
    float beforeHP;
    private bool deathAnimation = true;
    private bool runAd = true;
    /// <summary>
    /// Pre-combo health ratio the sub bar holds during a combo; starts full at 1.
    /// </summary>
    private float beforeFillAmount = 1f;
    public override void Update()
    {
        base.Update();
        if (countDamaged2 > 0)
        {
            timeCountDamaged2 += Time.deltaTime;
            if (timeCountDamaged2 > 3)
            {
                timeCountDamaged2 = 0;
                countDamaged2 = 0;
            }
        }
        playerGO = LoadStage.Instance.playerActive;
        if (manaEnemy >= maxManaEnemy)
        {
            manaEnemy = maxManaEnemy;
        }
        flipX = tgEnemy.flipX;
        backgroundHealthBar.fillAmount = (hpEnemy / maxHpEnemy);
        backgroundManaBar.fillAmount = (manaEnemy / maxManaEnemy);
        // Facing and force direction agree: a flipped sprite means the player is to the right,
        // swap becomes 1, and Vector2.left times swap then points away from the player.
        if (sr.flipX)
        {
            swap = 1; // hướng trái
        }
        else
        {
            swap = -1; // hướng phải

        }
        // Only this line advances timeCombo; beyond 1.5 s the combo resets and its text hides, and
        // while the count is positive the text shows and bestCombo keeps the highest value.
        timeCombo += Time.deltaTime;
        if (timeCombo > 1.5f)
        {
            countCombo = 0;
            comboEnemyText.enabled = false;
        }
        if (countCombo > 0)
        {
            comboEnemyText.enabled = true;
            if (countCombo > bestCombo)
            {
                bestCombo = countCombo;
            }
        }

        // During a combo these blocks skip the sub bar and keep timeHealthSub at 0, so it stays at
        // beforeFillAmount. With the text hidden and countCombo 0, beforeFillAmount is reset to
        // the current ratio before the repeated pass, which lerps from that ratio to itself, so
        // the sub bar ends each such frame equal to the health bar.
        if (comboEnemyText.enabled == false)
        {
            timeHealthSub += Time.deltaTime;
            if (beforeHP < 0)
            {
                beforeHP = 0;
            }
            backgroundHealthSub.fillAmount = Mathf.Lerp(beforeFillAmount, gameObject.GetComponent<AbstractEnemy>().hpEnemy / gameObject.GetComponent<AbstractEnemy>().maxHpEnemy, timeHealthSub / 4.0f);
        }
        if (comboEnemyText.enabled == false && countCombo == 0)
        {
            beforeHP = gameObject.GetComponent<AbstractEnemy>().hpEnemy;
            beforeFillAmount = gameObject.GetComponent<AbstractEnemy>().hpEnemy / gameObject.GetComponent<AbstractEnemy>().maxHpEnemy;
        }
        if (comboEnemyText.enabled)
        {
            timeHealthSub = 0;
        }
        if (comboEnemyText.enabled == false)
        {
            timeHealthSub += Time.deltaTime;
            if (beforeHP < 0)
            {
                beforeHP = 0;
            }
            backgroundHealthSub.fillAmount = Mathf.Lerp(beforeFillAmount, gameObject.GetComponent<AbstractEnemy>().hpEnemy / gameObject.GetComponent<AbstractEnemy>().maxHpEnemy, timeHealthSub / 4.0f);
        }
        if (comboEnemyText.enabled == false && countCombo == 0)
        {
            beforeHP = gameObject.GetComponent<AbstractEnemy>().hpEnemy;
            beforeFillAmount = gameObject.GetComponent<AbstractEnemy>().hpEnemy / gameObject.GetComponent<AbstractEnemy>().maxHpEnemy;
        }
        if (comboEnemyText.enabled)
        {
            timeHealthSub = 0;
        }

        // The enemy being left of the player sets sr.flipX true but sends false to
        // tgEnemy.SetFlipX, keeping the two flags opposite.
        if ((transform.position.x - playerGO.transform.position.x) < 0)
        {
            sr.flipX = true;
            this.EnableFlipX();
        }
        else if ((transform.position.x - playerGO.transform.position.x) >= 0)
        {
            sr.flipX = false;
            DisableFlipX();
        }

        // Damaged1 lasts 0.1 s of scaled time at 0.6 speed, keeping aiScript.timeModeSkill at 0;
        // one push of Constant.instance.damaged1 is applied, and on expiry speed returns to 1 and
        // vangNguoc is set again.
        if (anim.GetBool("Damaged1"))
        {
            tempTime += Time.deltaTime;
            if (vangNguoc)
            {
                rig2D.AddForce(Vector2.left * Constant.instance.damaged1 * swap);
                vangNguoc = false;
            }

            if (tempTime > 0.1f)
            {
                this.anim.SetBool("Damaged1", false);
                tempTime = 0;
                Time.timeScale = 1f;
                vangNguoc = true;
            }
            else
            {
                Time.timeScale = 0.6f;
                aiScript.timeModeSkill = 0;
            }
        }

        if (anim.GetBool("Damaged2"))
        {
            tempTime2 += Time.deltaTime;
            if (vangNguoc)
            {
                // Velocity is cleared so the 3000 sideways and 1500 upward launch is the same
                // every time. On the second counted hit inside the window the active player is
                // pushed 5000 along Vector2.right times swap, away from the enemy, and the count
                // resets.
                countDamaged2++;
                // reset lại vận tốc ngay lập tức, liên tục add force tạo hiệu ứng bị bắn lên trời
                rig2D.velocity = new Vector2(0, 0);
                rig2D.AddForce(Vector2.left * 3000 * swap);
                rig2D.AddForce(Vector2.up * 1500);

                vangNguoc = false;
                if (countDamaged2 >= 2)
                {
                    loadStage.playerActive.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 5000 * swap);
                    countDamaged2 = 0;
                }
                anim.Play("Damaged2");
            }

            // Because tempTime2 has just been advanced, this picks speed 1 on any frame with
            // elapsed scaled time and 0.01 only when deltaTime was 0.
            if (tempTime2 > 0)
            {
                Time.timeScale = 1f;
            }
            else
            {
                Time.timeScale = 0.01f;
                aiScript.timeModeSkill = 0;
            }

            if (tempTime2 > 0.2f)
            {
                this.anim.SetBool("Damaged2", false);
                tempTime2 = 0;
                vangNguoc = true;
            }
        }

        if (death)
        {
            // Runs once, on the first dead frame with loadStage.curTime at or below 0.1; if that
            // never happens the timeline still proceeds without the launch.
            if (loadStage.curTime <= 0.1f && deathAnimation)
            {
                anim.Play("Death");
                rig2D.velocity = new Vector2(0, 0);
                rig2D.AddForce(Vector2.left * Constant.instance.damaged2x * swap);
                rig2D.AddForce(Vector2.up * Constant.instance.damaged2y);
                deathAnimation = false;
            }

            // With timeScale forced to 0.01 each frame, the first 0.02 of scaled time stretches to
            // roughly 120 frames at 60 fps, each adding about 0.00017. Afterwards: 0.5 shows WIN,
            // 2.5 replaces it with endGame, 4 hides endGame and sets levelPlayer.active.
            timeDeath += Time.deltaTime;
            Time.timeScale = 0.01f;
            if (timeDeath > 0.02f)
            {
                Time.timeScale = 1;
            }
            if (timeDeath > 0.5f)
            {
                startGame.gameObject.SetActive(true);
                startGame.transform.GetChild(0).GetComponent<Text>().text = "WIN";
            }
            if (timeDeath > 2.5f)
            {
                startGame.gameObject.SetActive(false);
                endGame.gameObject.SetActive(true);
            }
            if (timeDeath > 4f)
            {
                endGame.gameObject.SetActive(false);
                LevelManager.Instance.levelPlayer.active = true;
            }
            // Past 7 the scene change is requested each frame. A missing "tournament" key reads as
            // 0 and goes to the next game; only -1 shows the ads once, guarded by runAd, and loads
            // SelectSence.
            if (timeDeath > 7f)
            {
                if (PlayerPrefs.GetInt("tournament") != -1)
                {
                    changeScene.GoToNextGame();
                }
                else
                {
                    if (runAd)
                    {
                AdManager.Instance.ShowInterstitialAd();
                    AdManager.Instance.ShowBannerAd();

                        runAd = false;
                    }
                    
                    changeScene.GoToNameScene("SelectSence");
                }
            }

        }

    }

    private void EnableFlipX()
    {
        tgEnemy.SetFlipX(false);
    }
    private void DisableFlipX()
    {
        tgEnemy.SetFlipX(true);
    }
}
