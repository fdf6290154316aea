/*
 * Runs one enemy fighter each frame on top of AbstractEnemy.Update: it caps mana, redraws the
 * health and mana bars, tracks combos, faces the active player, and plays light and heavy hit
 * reactions with knockback and slow motion. Start caches the components that Update reads. After
 * death, a timed sequence shows WIN and then the end panel before changing scene.
 */
using UnityEngine.UI;
using UnityEngine;

public class EnemyAthena : AbstractEnemy
{
    public GameObject playerGO;
    public AIAthena aiScript;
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
        changeScene = GetComponent<ChangeScene>();
        isXuLy = true;
        sr = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
        backgroundHealthBar.fillAmount = hpEnemy / maxHpEnemy;
        backgroundManaBar.fillAmount = manaEnemy / maxManaEnemy;
    }

    bool deathAnimation = true;
    bool runAd = true;
    public override void Update()
    {
        base.Update();
        // Refreshed every frame so facing follows whichever character LoadStage currently has
        // active.
        playerGO = LoadStage.Instance.playerActive;
        if (manaEnemy >= maxManaEnemy)
        {
            manaEnemy = maxManaEnemy;
        }
        flipX = tgEnemy.flipX;
        backgroundHealthBar.fillAmount = hpEnemy / maxHpEnemy;
        backgroundManaBar.fillAmount = manaEnemy / maxManaEnemy;
        // Uses sr.flipX from before this frame's facing update. An enemy left of the player gives
        // 1, so Vector2.left forces push it away from the player.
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
        // A combo lapses 2 s after timeCombo was last reset. bestCombo keeps the highest count.
        if (timeCombo > 2f)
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

        // Xoay huong
        if (transform.position.x - playerGO.transform.position.x < 0)
        {
            // tgEnemy is given the opposite of this sr.flipX value.
            sr.flipX = true;
            EnableFlipX();
        }
        else if (transform.position.x - playerGO.transform.position.x >= 0)
        {
            sr.flipX = false;
            DisableFlipX();
        }
        // vangNguoc lets the push happen once per hit. Time runs at 0.6 and timeModeSkill stays 0
        // until tempTime passes 0.1 scaled seconds, about 0.17 real seconds.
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
        // This shares tempTime with the light hit. Velocity is zeroed so the damaged2x and
        // damaged2y forces launch from rest, then the same 0.1 s slowdown applies.
        if (anim.GetBool("Damaged2"))
        {
            tempTime += Time.deltaTime;
            if (vangNguoc)
            {
                rig2D.velocity = new Vector2(0, 0);
                rig2D.AddForce(Vector2.left * Constant.instance.damaged2x * swap);
                rig2D.AddForce(Vector2.up * Constant.instance.damaged2y);
                vangNguoc = false;
                anim.Play("Damaged2");
            }
            if (tempTime > 0.1f)
            {
                anim.SetBool("Damaged2", false);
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
        if (death)
        {
            // Runs once, guarded by deathAnimation, and only when loadStage.curTime is at most
            // 0.1.
            if (loadStage.curTime <= 0.1f && deathAnimation)
            {
                anim.Play("Death");
                rig2D.AddForce(Vector2.left * 600 * swap);
                rig2D.AddForce(Vector2.up * 1400);
                deathAnimation = false;
            }
            // At 0.8 speed, 0.5 scaled seconds is about 0.63 real seconds before normal speed
            // returns and the WIN banner appears.
            timeDeath += Time.deltaTime;
            Time.timeScale = 0.8f;
            if (timeDeath > 0.5f)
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
            // PlayerPrefs.GetInt gives 0 for a missing key, so only a stored -1 takes the ad and
            // selection-scene route. runAd keeps the ads to one showing, though GoToNameScene
            // repeats every later frame.
            if (timeDeath > 4.5f)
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
