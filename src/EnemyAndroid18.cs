/*
 * Runs one enemy fighter each frame on top of AbstractEnemy.Update: it caps mana, redraws the
 * health and mana bars, tracks combos taken, turns to face the active player, and plays hit
 * reactions with knockback and slow motion. Start must cache sr, anim, rig2D and changeScene
 * before Update uses them. A trailing health bar keeps showing the health from before a combo
 * while the combo counter is visible. After death, a timed sequence shows the win banner and the
 * end panel, then changes scene.
 */
using UnityEngine.UI;
using UnityEngine;

public class EnemyAndroid18 : AbstractEnemy
{
    public GameObject playerGO;
    public AIAndroid18 aiScript;
    public TrungGianEnemy tgEnemy;
    public bool flipX;
    SpriteRenderer sr;
    float tempTime;
    public Image backgroundHealthBar;
    public Image backgroundManaBar;
    float timeDeath;
    public Image endGame;
    public LoadStage loadStage;
    public GameObject startGame;
    ChangeScene changeScene;
    void Start()
    {
        // Fixes the mana cap at 200, so the mana bar and the clamp in Update both use it.
        maxManaEnemy = 200;
        changeScene = GetComponent<ChangeScene>();
        isXuLy = true;
        sr = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
        backgroundHealthBar.fillAmount = hpEnemy / maxHpEnemy;
        backgroundManaBar.fillAmount = manaEnemy / maxManaEnemy;
    }

    bool deathAnimation = true;
    float timeCountDamaged2;
    int countDamaged2;
    float tempTime2;
    public Image backgroundHealthSub;
    float timeHealthSub;
    bool runAd = true;
    float beforeHP;
    float beforeFillAmount = 1;
    public override void Update()
    {
        base.Update();
        // Once a heavy hit is counted, timeCountDamaged2 starts running. Past 3 seconds of scaled
        // time it clears both itself and the count.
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
        backgroundHealthBar.fillAmount = hpEnemy / maxHpEnemy;
        backgroundManaBar.fillAmount = manaEnemy / maxManaEnemy;
        // This reads sr.flipX before this frame's facing update, so it uses last frame's side. An
        // enemy left of the player gives 1, which makes Vector2.left forces push it left, away
        // from the player.
        if (sr.flipX)
        {
            swap = 1;
        }
        else
        {
            swap = -1;
        }

        // Tinh combo
        timeCombo += Time.deltaTime;
        // A combo lapses 1.5 s after timeCombo was last reset, which hides the counter. bestCombo
        // keeps the highest count seen.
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
        // While the counter is hidden, the trailing bar lerps from beforeFillAmount toward the
        // current health fraction. It reaches that fraction when timeHealthSub hits 4.
        if (!comboEnemyText.enabled)
        {
            timeHealthSub += Time.deltaTime;
            if (beforeHP < 0)
            {
                beforeHP = 0;
            }
            backgroundHealthSub.fillAmount = Mathf.Lerp(beforeFillAmount, gameObject.GetComponent<AbstractEnemy>().hpEnemy / gameObject.GetComponent<AbstractEnemy>().maxHpEnemy, timeHealthSub / 4);
        }
        // With no combo running, the snapshot tracks current health every frame. During a combo it
        // stays frozen, so the trailing bar holds the pre-combo health until the counter hides.
        if (!comboEnemyText.enabled && countCombo == 0)
        {
            beforeHP = gameObject.GetComponent<AbstractEnemy>().hpEnemy;
            beforeFillAmount = gameObject.GetComponent<AbstractEnemy>().hpEnemy / gameObject.GetComponent<AbstractEnemy>().maxHpEnemy;
        }
        if (comboEnemyText.enabled)
        {
            timeHealthSub = 0;
        }

        // Nhan sat thuong
        if (!comboEnemyText.enabled)
        {
            // The same steps run a second time, so timeHealthSub gains two deltaTime steps per
            // frame, and the fill is redrawn from the snapshot the block above just took.
            timeHealthSub += Time.deltaTime;
            if (beforeHP < 0)
            {
                beforeHP = 0;
            }
            backgroundHealthSub.fillAmount = Mathf.Lerp(beforeFillAmount, gameObject.GetComponent<AbstractEnemy>().hpEnemy / gameObject.GetComponent<AbstractEnemy>().maxHpEnemy, timeHealthSub / 4);
        }
        if (!comboEnemyText.enabled && countCombo == 0)
        {
            beforeHP = gameObject.GetComponent<AbstractEnemy>().hpEnemy;
            beforeFillAmount = gameObject.GetComponent<AbstractEnemy>().hpEnemy / gameObject.GetComponent<AbstractEnemy>().maxHpEnemy;
        }
        if (comboEnemyText.enabled)
        {
            timeHealthSub = 0;
        }

        // Xoay huong
        if (transform.position.x - playerGO.transform.position.x < 0)
        {
            // tgEnemy receives the opposite of the sr.flipX value set here, through EnableFlipX
            // and DisableFlipX.
            sr.flipX = true;
            EnableFlipX();
        }
        else if (transform.position.x - playerGO.transform.position.x >= 0)
        {
            sr.flipX = false;
            DisableFlipX();
        }
        // Light hit: vangNguoc lets the push apply once. Time then runs at 0.6 with timeModeSkill
        // held at 0 until tempTime passes 0.1 scaled seconds, about 0.17 real seconds.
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
                anim.SetBool("Damaged1", false);
                tempTime = 0;
                Time.timeScale = 1;
                vangNguoc = true;
            }
            else
            {
                Time.timeScale = 0.6f;
                aiScript.timeModeSkill = 0;
            }
        }
        // Heavy hit: velocity is zeroed so the 3000 sideways and 1500 upward forces launch from
        // rest. A second counted heavy hit also pushes the player 5000 the other way and resets
        // the count.
        if (anim.GetBool("Damaged2"))
        {
            tempTime2 += Time.deltaTime;
            if (vangNguoc)
            {
                countDamaged2++;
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
            if (tempTime2 > 0)
            {
                Time.timeScale = 1;
            }
            else
            {
                Time.timeScale = 0.01f;
                aiScript.timeModeSkill = 0;
            }
            if (tempTime2 > 0.2f)
            {
                anim.SetBool("Damaged2", false);
                tempTime2 = 0;
                vangNguoc = true;
            }
        }
        if (death)
        {
            // Runs once, guarded by deathAnimation, and only while loadStage.curTime is at or
            // below 0.1.
            if (loadStage.curTime <= 0.1f && deathAnimation)
            {
                anim.Play("Death");
                rig2D.velocity = new Vector2(0, 0);
                rig2D.AddForce(Vector2.left * Constant.instance.damaged2x * swap);
                rig2D.AddForce(Vector2.up * Constant.instance.damaged2y);
                deathAnimation = false;
            }
            // timeDeath counts scaled time, so at 0.01 speed and 60 fps, passing 0.02 takes about
            // 120 frames. After that each frame ends at speed 1, and the later thresholds at 0.5,
            // 2.5, 4 and 7 follow real seconds.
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
            if (timeDeath > 7f)
            {
                // PlayerPrefs.GetInt returns 0 for a missing key, so only a stored -1 takes the ad
                // and selection-scene route.
                if (PlayerPrefs.GetInt("tournament") != -1)
                {
                    changeScene.GoToNextGame();
                }
                else
                {
                    // runAd limits the ads to one showing, while GoToNameScene is called again on
                    // every later frame.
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
