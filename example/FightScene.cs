// The fight scene "<Player1><Player2>" as the scene file would hold it, built in code: the player's keyboard body,
// the opponent's AI body with its brain, hit handler and level, the fighters' shadows, the go-betweens, the stage's
// managers, the HUD with its pause menu, sound switch and touch buttons.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class FightScene : Scene
{
    public AbstractPlayer player, opponent;
    public AbstractEnemy enemy;
    public AbstractAI brain;
    public BoxCollider2D playerAttack, enemyAttack;

    // The start/end banner of the scene, which the opponent's script shows.
    public GameObject banner { get { return enemy.GetType().GetField("startGame")?.GetValue(enemy) as GameObject; } }

    // The first class of the pair's that the source does not hold with its own Update, or null.
    public static string Missing(string player1, string player2)
    {
        foreach (string name in new[] { "Player" + player1, "Player" + player2 + "AI", "AI" + player2, "Enemy" + player2 })
        {
            Type type = SceneBuilder.GameType(name);
            if (type == null || type.GetMethod("Update", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) == null)
                return name + " with its own Update";
        }
        return null;
    }

    public static FightScene Load(string player1, string player2)
    {
        PlayerPrefs.SetString("player1", player1);
        PlayerPrefs.SetString("player2", player2);
        LoadingScreenManager.LoadSceneName(player1 + player2);
        var fight = new FightScene { name = player1 + player2 };
        SceneBuilder s = fight.scene;
        s.Stage();
        s.Make("LevelManager", typeof(LevelManager));
        s.Make("LoadStage", typeof(LoadStage));
        s.Make("TrungGianPlayer", typeof(TrungGianPlayer));
        s.Make("TrungGianEnemy", typeof(TrungGianEnemy));
        s.Make("AudioPlay", typeof(AudioPlay), typeof(AudioSource));
        s.Make("RunningAudio", typeof(RunningAudio), typeof(AudioSource));
        s.Make("RunningAudioEnemy", typeof(RunningAudioEnemy), typeof(AudioSource));
        s.Make("AudioButtons", typeof(AudioButtons), typeof(AudioSource));

        s.player = Body(s, player1 + "Player", new Vector3(-4, -2), "AttackPlayer", SceneBuilder.GameType("Player" + player1));
        s.enemy = Body(s, player2 + "Enemy", new Vector3(4, -2), "AttackEnemy", SceneBuilder.GameType("Player" + player2 + "AI"),
            SceneBuilder.GameType("AI" + player2), SceneBuilder.GameType("Enemy" + player2), typeof(ChangeScene), typeof(LevelEnemy));
        // A shadow on the ground under each fighter, a little behind and tilted.
        foreach (GameObject body in new[] { s.player, s.enemy })
        {
            ShadowPlayer shadow = s.Make(body.name + "Shadow", typeof(SpriteRenderer), typeof(ShadowPlayer)).GetComponent<ShadowPlayer>();
            shadow.transform.SetParent(body.transform, false);
            shadow.transform.localPosition = new Vector3(0.3f, -1f);
            shadow.transform.localEulerAngles = new Vector3(0, 0, 10);
            shadow.player = body.GetComponent<AbstractPlayer>();
            shadow.positionY = -3;
        }
        fight.player = s.player.GetComponent<AbstractPlayer>();
        fight.opponent = s.enemy.GetComponent<AbstractPlayer>();
        fight.enemy = s.enemy.GetComponent<AbstractEnemy>();
        fight.brain = s.enemy.GetComponent<AbstractAI>();
        fight.playerAttack = s.player.transform.GetChild(0).GetComponent<BoxCollider2D>();
        fight.enemyAttack = s.enemy.transform.GetChild(0).GetComponent<BoxCollider2D>();

        Pause pause = s.Make("Pause", typeof(Pause)).GetComponent<Pause>();
        pause.transform.SetParent(s.hud.transform, false);
        pause.backgroundHUD2 = s.Make("BackgroundHUD2");
        pause.HUD2 = s.Make("HUD2");
        pause.HUD3 = s.Make("HUD3");
        foreach (GameObject panel in new[] { pause.backgroundHUD2, pause.HUD2, pause.HUD3 })
        {
            panel.transform.SetParent(s.hud.transform, false);
            panel.SetActive(false);
        }
        s.Button("PauseButton", onClick: pause.PauseGame);
        s.Button("Resume", pause.HUD2.transform, onClick: pause.ResumeGame);
        s.Button("Quit", pause.HUD2.transform, onClick: pause.QuitGame);
        pause.yesButton = s.Button("Yes", pause.HUD3.transform);
        s.Button("No", pause.HUD3.transform, onClick: pause.NoButton);
        s.SoundSwitch();
        foreach (string b in new[] { "A", "D", "W", "U", "S", "E" })
            s.Make("TouchInputButton" + b, SceneBuilder.GameType("TouchInputButton" + b)).transform.SetParent(s.hud.transform, false);
        s.Wire();
        fight.player.grouded = true;
        fight.opponent.grouded = true;
        return fight;
    }

    public static GameObject Body(SceneBuilder s, string name, Vector3 position, string attackTag, params Type[] scripts)
    {
        GameObject body = s.Make(name, new[] { typeof(Animator), typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(BoxCollider2D) }.Concat(scripts).ToArray());
        body.transform.position = position;
        body.GetComponent<BoxCollider2D>().size = new Vector2(1, 2);
        body.GetComponent<Rigidbody2D>().gravityScale = 5;
        body.GetComponent<Animator>().Play("Idle");
        // The attack clips switch on a hit box in front of the body.
        GameObject attack = s.Make(attackTag, typeof(BoxCollider2D));
        attack.tag = attackTag;
        attack.transform.SetParent(body.transform, false);
        BoxCollider2D box = attack.GetComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(3, 2);
        box.enabled = false;
        return body;
    }

    // What the animation clips would do this frame: the jump clip plays while a body is in the air,
    // an attack state switches on the hit box, and a damaged state switches off the hurt box for a moment.
    public override void Animate()
    {
        foreach (AbstractPlayer body in new[] { player, opponent })
        {
            bool inAir = body.GetComponent<Rigidbody2D>().velocity.y != 0;
            if (inAir && body.animator.state == "Idle") body.animator.Play("JumpTaiCho");
            if (!inAir && body.animator.state == "JumpTaiCho") body.animator.Play("Idle");
        }
        playerAttack.enabled = Attacking(player.animator);
        enemyAttack.enabled = Attacking(opponent.animator);
        if (enemy.boxCollider2D)
            enemy.boxCollider2D.enabled = !(enemy.anim && (enemy.anim.GetBool("Damaged1") || enemy.anim.GetBool("Damaged2")));
    }

    static bool Attacking(Animator animator)
    {
        return animator && animator.TrueBools().Any(b => b.StartsWith("Attack"));
    }

    // Both fighters' position, facing, animator state and bools, health and mana; the combo text, the AI's pressed
    // flags, the banner, the pause, the sound switch and the scene asked for.
    public override string State()
    {
        Image manaBar = player.GetType().GetField("backgroundManaBar")?.GetValue(player) as Image;
        string text = "frame " + Time.frameCount + " | " + Fighter(player) + " hp " + player.hpPlayer + " mana " + player.manaPlayer
            + (manaBar ? " (bar " + manaBar.fillAmount.ToString("F2") + ")" : "") + " | " + Fighter(opponent) + " hp " + enemy.hpEnemy + " mana " + enemy.manaEnemy;
        if (enemy.comboEnemyText && enemy.comboEnemyText.enabled) text += " | combo \"" + enemy.comboEnemyText.text + "\"";
        string pressed = string.Join(",", brain.GetType().GetFields().Where(f => f.Name.StartsWith("isPress") && f.FieldType == typeof(bool) && (bool)f.GetValue(brain)).Select(f => f.Name.Substring(7)));
        if (pressed != "") text += " | AI presses " + pressed;
        if (banner && banner.activeSelf && banner.transform.GetChild(0).GetComponent<Text>().text != "")
            text += " | banner \"" + banner.transform.GetChild(0).GetComponent<Text>().text + "\"";
        if (Time.timeScale == 0) text += " | paused";
        if (MuteAllSound.isMuteAll) text += " | sound off";
        return text + Asked();
    }

    public static string Fighter(AbstractPlayer body)
    {
        string bools = string.Join(",", body.animator.TrueBools());
        return body.name + " at " + ((Vector2)body.transform.position) + (body.sr.flipX ? " facing right" : " facing left")
            + " state " + body.animator.state + (bools == "" ? "" : " [" + bools + "]") + (body.isStopUpdate ? " stopped" : "");
    }
}
