// The fight scene "<Player1><Player2>" as the scene file would hold it, built in code: the player's keyboard body,
// the opponent's AI body with its brain and hit handler, the go-betweens, the stage's managers, the HUD and its buttons.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class FightScene
{
    public SceneBuilder scene;
    public AbstractPlayer player, opponent;
    public AbstractEnemy enemy;
    public AbstractAI brain;
    public BoxCollider2D playerAttack, enemyAttack;
    public string name;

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
        var fight = new FightScene { scene = new SceneBuilder(), name = player1 + player2 };
        SceneBuilder s = fight.scene;
        s.Make("Main Camera", typeof(Camera), typeof(CameraStage));
        s.Make("LevelManager", typeof(LevelManager));
        s.Make("LoadStage", typeof(LoadStage));
        s.Make("TrungGianPlayer", typeof(TrungGianPlayer));
        s.Make("TrungGianEnemy", typeof(TrungGianEnemy));
        s.Make("AudioPlay", typeof(AudioPlay), typeof(AudioSource));
        s.Make("RunningAudio", typeof(RunningAudio), typeof(AudioSource));
        s.Make("RunningAudioEnemy", typeof(RunningAudioEnemy), typeof(AudioSource));
        s.Make("AudioButtons", typeof(AudioButtons), typeof(AudioSource));
        GameObject ground = s.Make("Ground", typeof(BoxCollider2D));
        ground.GetComponent<BoxCollider2D>().size = new Vector2(100, 2);
        ground.transform.position = new Vector3(0, -2);
        // The stage's edges: chan1 on the right, chan2 on the left.
        (s.roles["chan1"] = s.Make("chan1")).transform.position = new Vector3(8, 0);
        (s.roles["chan2"] = s.Make("chan2")).transform.position = new Vector3(-8, 0);

        s.player = Body(s, player1 + "Player", new Vector3(-4, 0), "AttackPlayer", SceneBuilder.GameType("Player" + player1));
        s.enemy = Body(s, player2 + "Enemy", new Vector3(4, 0), "AttackEnemy", SceneBuilder.GameType("Player" + player2 + "AI"),
            SceneBuilder.GameType("AI" + player2), SceneBuilder.GameType("Enemy" + player2), typeof(ChangeScene));
        fight.player = s.player.GetComponent<AbstractPlayer>();
        fight.opponent = s.enemy.GetComponent<AbstractPlayer>();
        fight.enemy = s.enemy.GetComponent<AbstractEnemy>();
        fight.brain = s.enemy.GetComponent<AbstractAI>();
        fight.playerAttack = s.player.transform.GetChild(0).GetComponent<BoxCollider2D>();
        fight.enemyAttack = s.enemy.transform.GetChild(0).GetComponent<BoxCollider2D>();

        GameObject pause = s.Make("Pause", typeof(Pause));
        pause.transform.SetParent(s.hud.transform, false);
        foreach (string b in new[] { "A", "D", "W", "U", "S", "E" })
            s.Make("TouchInputButton" + b, SceneBuilder.GameType("TouchInputButton" + b)).transform.SetParent(s.hud.transform, false);
        s.Wire();
        fight.player.grouded = true;
        fight.opponent.grouded = true;
        return fight;
    }

    static GameObject Body(SceneBuilder s, string name, Vector3 position, string attackTag, params Type[] scripts)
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
    public void Animate()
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

    public void Step()
    {
        Animate();
        Host.Step();
    }
}
