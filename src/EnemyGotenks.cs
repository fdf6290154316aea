/*
 * Drives one enemy fighter's frame update after AbstractEnemy.Update: bar refresh, turning toward
 * the active player, two timed hit reactions and a timed defeat sequence, in that order within
 * each frame. A hit reaction starts when the Animator bool Damaged1 or Damaged2 is set. This class
 * applies the knockback once, holds Time.timeScale for the reaction, then clears the bool. The
 * sub-health bar trails the real health bar while the combo text is hidden. Death runs a timeline
 * keyed on timeDeath: WIN, then endGame, then levelPlayer marked active, then a scene change.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyGotenks : AbstractEnemy
{
    public GameObject playerGO;
    public AIGotenks aiScript;
    public TrungGianEnemy tgEnemy;

    public bool flipX;
    private SpriteRenderer sr;
    private float tempTime = 0f;

    public Image backgroundHealthBar;
    public Image backgroundManaBar;

    private float timeDeath = 0f;
    public Image endGame;
    private bool deathAnimation = true;

    public LoadStage loadStage;

    public GameObject startGame;
    private ChangeScene changeScene;

    private float timeCountDamaged2 = 0f;
    private int countDamaged2 = 0;
    private float tempTime2 = 0f;

    //SubHealth
    public Image backgroundHealthSub;
    private float timeHealthSub = 0f;
    private float beforeHP;

    private bool runAd = true;

    private float beforeFillAmount = 1f;

    private void Start()
    {
        // Fixes the mana ceiling at 200 before the first bar draw, replacing any inspector value.
        maxManaEnemy = 200;
        changeScene = GetComponent<ChangeScene>();

        isXuLy = true;

        sr = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();

        backgroundHealthBar.fillAmount = hpEnemy / maxHpEnemy;
        backgroundManaBar.fillAmount = manaEnemy / maxManaEnemy;
    }
    public override void Update()
    {
        base.Update();

        if (countDamaged2 > 0)
        {
            timeCountDamaged2 += Time.deltaTime;
            if (timeCountDamaged2 > 3f)
            {
                timeCountDamaged2 = 0f;
                countDamaged2 = 0;
            }
        }

        playerGO = LoadStage.Instance.playerActive;

        //mana
        if (manaEnemy >= maxManaEnemy)
            manaEnemy = maxManaEnemy;

        flipX = tgEnemy.flipX;

        backgroundHealthBar.fillAmount = hpEnemy / maxHpEnemy;
        backgroundManaBar.fillAmount = manaEnemy / maxManaEnemy;

        // swap uses last frame's sr.flipX, because the facing step runs later in this frame. For
        // example, an enemy at x=2 and a player at x=5 set flipX true, so from the next frame swap
        // is +1 and Vector2.left * swap pushes the enemy toward -x.
        if (sr.flipX)
        {
            swap = 1;
        }
        else
        {
            swap = -1;
        }

        // timeCombo only grows here; once it passes 1.5 s the combo count is cleared and its text
        // hidden.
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
                bestCombo = countCombo;
        }

        //sub health
        if (!comboEnemyText.enabled)
        {
            //Set HealthChange
            timeHealthSub += Time.deltaTime;
            if (beforeHP < 0)
                beforeHP = 0;
            // Lerps from the held fill to the live HP ratio over 4 s of timeHealthSub, which is
            // zeroed while the combo text shows.
            backgroundHealthSub.fillAmount = Mathf.Lerp(beforeFillAmount, gameObject.GetComponent<AbstractEnemy>().hpEnemy / gameObject.GetComponent<AbstractEnemy>().maxHpEnemy, timeHealthSub / 4f);
        }

        if (!comboEnemyText.enabled && countCombo == 0)
        {
            beforeHP = gameObject.GetComponent<AbstractEnemy>().hpEnemy;
            beforeFillAmount = gameObject.GetComponent<AbstractEnemy>().hpEnemy / gameObject.GetComponent<AbstractEnemy>().maxHpEnemy;
        }

        //Reset
        if (comboEnemyText.enabled)
            timeHealthSub = 0;


        //Quay mat
        if (transform.position.x - playerGO.transform.position.x < 0)
        {
            sr.flipX = true;
            EnableFlipX();
        }
        else if (transform.position.x - playerGO.transform.position.x >= 0)
        {
            sr.flipX = false;
            DisableFlipX();
        }
        if (anim.GetBool("Damaged1"))
        {
            // Damaged1: for the first 0.1 scaled seconds the game runs at 0.6 speed and
            // aiScript.timeModeSkill is held at 0. Then the bool clears, speed returns to 1 and
            // vangNguoc re-arms for the next hit.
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
                countDamaged2++;

                rig2D.velocity = new Vector2(0, 0);

                rig2D.AddForce(Vector2.left * 3000 * swap);
                rig2D.AddForce(Vector2.up * 1500);
                vangNguoc = false;

                if (countDamaged2 >= 2)
                {
                    // On the second Damaged2 hit in the window, the active player is pushed with
                    // 5000 along +x times swap, which is away from the enemy.
                    loadStage.playerActive.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 5000 * swap);
                    countDamaged2 = 0;
                }

                anim.Play("Damaged2", 0);

            }
            if (tempTime2 > 0)
            {
                Time.timeScale = 1f;
            }
            else
            {
                Time.timeScale = 0.01f;
                aiScript.timeModeSkill = 0;
            }
            // Damaged2 lasts 0.2 scaled seconds before the bool clears and vangNguoc re-arms.
            if (tempTime2 > 0.2f)
            {
                anim.SetBool("Damaged2", false);
                tempTime2 = 0;
                vangNguoc = true;
            }
        }

        //death
        if (death)
        {
            // The death launch fires once, and only after loadStage.curTime reaches 0.1 or less;
            // it zeroes velocity, then applies the Constant damaged2x and damaged2y forces.
            if (loadStage.curTime <= 0.1f && deathAnimation)
            {
                anim.Play("Death", 0);

                rig2D.velocity = new Vector2(0, 0);

                rig2D.AddForce(Vector2.left * Constant.instance.damaged2x * swap);
                rig2D.AddForce(Vector2.up * Constant.instance.damaged2y);

                deathAnimation = false;

            }
            timeDeath += Time.deltaTime;
            Time.timeScale = 0.01f;
            if (timeDeath > 0.02f)
            {
                Time.timeScale = 1f;
            }

            // The timeline steps are cumulative: at 3 s both this check and the next run, and the
            // later one wins because it sets startGame inactive after this one activates it.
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

            if (timeDeath > 4.0f)
            {

                endGame.gameObject.SetActive(false);

                //Set level
                LevelManager.Instance.levelPlayer.active = true;


            }

            if (timeDeath > 7.0f)
            {
                // A missing tournament key reads as 0 and takes the GoToNextGame path; only -1
                // returns to SelectSence.
                if (PlayerPrefs.GetInt("tournament") != -1)
                {
                    changeScene.GoToNextGame();
                }
                else
                {
                    // runAd limits the ads to one showing, but the scene change is requested again
                    // on every frame past 7 s.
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
