// A cutscene "Drama<X>" as its scene file holds it, built in code: the fighter's keyboard body with its Drama<X>, the
// opponent (EnemyNakoruru with DramaColider, which takes the blows) on the stage, and the clips' hit box, a child of
// the fighter tagged "Drama". The clips' events are typed ("event Drama41").
using System;
using System.Linq;
using UnityEngine;

public class DramaScene : Scene
{
    public BoxCollider2D hitBox;
    public MonoBehaviour drama;

    public static DramaScene Load(string who)
    {
        PlayerPrefs.SetString("player1", who);
        var d = new DramaScene { name = "Drama" + who };
        SceneBuilder s = d.scene;
        s.Stage();
        s.Make("LoadStage", typeof(LoadStage));
        s.Make("LevelManager", typeof(LevelManager));
        s.Make("TrungGianPlayer", typeof(TrungGianPlayer));
        foreach (Type sound in new[] { typeof(AudioPlay), typeof(RunningAudio), typeof(AudioButtons) })
            s.Make(sound.Name, sound, typeof(AudioSource));
        Type drama = SceneBuilder.GameType("Drama" + who);
        s.player = FightScene.Body(s, who + "Player", new Vector3(-1, -2), "Drama", SceneBuilder.GameType("Player" + who), drama);
        s.enemy = FightScene.Body(s, "NakoruruEnemy", new Vector3(1, -2), "AttackEnemy", typeof(PlayerNakoruruAI), typeof(EnemyNakoruru), typeof(AIAthena), typeof(DramaColider));
        d.hitBox = s.player.transform.GetChild(0).GetComponent<BoxCollider2D>();
        d.hitBox.size = new Vector2(40, 40);
        s.Wire();
        d.drama = (MonoBehaviour)s.player.GetComponent(drama);
        s.player.GetComponent<AbstractPlayer>().grouded = true;
        return d;
    }

    // While a Drama clip plays (a bool DramaN on), its blows switch the hit box on two frames of four.
    public override void Animate()
    {
        hitBox.enabled = scene.player.GetComponent<Animator>().TrueBools().Any(b => b.StartsWith("Drama")) && Time.frameCount % 4 < 2;
    }

    // The drama's stage, both bodies, the opponent's health and whether the fight's HUD is shown.
    public override string State()
    {
        return "frame " + Time.frameCount + " | " + name + " " + drama.GetType().GetField("controllerMain").GetValue(drama)
            + " | " + FightScene.Fighter(scene.player.GetComponent<AbstractPlayer>()) + " | " + FightScene.Fighter(scene.enemy.GetComponent<AbstractPlayer>())
            + " hp " + scene.enemy.GetComponent<EnemyNakoruru>().hpEnemy + " | hud " + (LoadStage.Instance.hud.activeSelf ? "on" : "off") + Asked();
    }
}
