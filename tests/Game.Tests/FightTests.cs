/*
 * Checks the fight's rules through public fields. Hits from the keyboard body lower the opponent's
 * health and raise its combo counter. Enough of them set death, show the win banner and ask for
 * the next scene. The big skill freezes the opponent and its brain for a while, and pausing blocks
 * the movement keys. Close is shared by these tests: it parks the opponent one unit to the right
 * of the player with its brain off and then runs 200 idle frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The fight scene as the game joins it: a keyboard body, the AI opponent, the go-betweens and the stage's managers.
public class FightTests : World
{
    // The opponent stands still next to the player: its brain is off.
    internal static FightScene Close(string player1 = "Vegeta", string player2 = "Cell")
    {
        FightScene fight = FightScene.Load(player1, player2);
        Frames(fight, 1);
        fight.brain.enabled = false;
        fight.opponent.transform.position = fight.player.transform.position + new Vector3(1, 0);
        Frames(fight, 200);
        return fight;
    }

    [Fact]
    public void AttackTouchingTheOpponentLowersItsHealthAndCountsHits()
    {
        FightScene fight = Close();
        Frames(fight, 1, KeyCode.H);
        Frames(fight, 30);
        int hits = fight.enemy.countCombo;
        Assert.True(hits > 0);
        // Each hit takes 10 from a start of 100, so three hits leave 70 and the combo text reads
        // "3 Hits"; the health bar's fill follows health over 100.
        Assert.Equal(100 - 10 * hits, fight.enemy.hpEnemy);
        Assert.Equal(hits + " Hits", fight.enemy.comboEnemyText.text);
        Image healthBar = ((EnemyCell)fight.enemy).backgroundHealthBar;
        Assert.Equal(fight.enemy.hpEnemy / 100, healthBar.fillAmount, 3);
    }

    [Theory]
    [InlineData("Vegeta", "Cell")] [InlineData("Cell", "Vegeta")] [InlineData("Piccolo", "Trunks")]
    public void EnoughHitsEndInWinAndTheSceneAskedForNext(string player1, string player2)
    {
        // With the stored tournament value at -1, the scene asked for after the win is
        // SelectSence.
        PlayerPrefs.SetInt("tournament", -1);
        FightScene fight = Close(player1, player2);
        // The loop stops as soon as death is set and runs at most 40 rounds; each round puts the
        // opponent back one unit from the player, so every H press is made from the same spacing.
        for (int i = 0; i < 40 && !fight.enemy.death; i++)
        {
            fight.opponent.transform.position = fight.player.transform.position + new Vector3(1, 0);
            Frames(fight, 1, KeyCode.H);
            Frames(fight, 30);
        }
        Assert.True(fight.enemy.death);
        Assert.Equal(0, fight.enemy.hpEnemy);
        // WIN is checked after 120 more frames; the request for the next scene and for an
        // interstitial ad is checked 400 frames after that.
        Frames(fight, 120);
        Assert.Equal("WIN", fight.banner.transform.GetChild(0).GetComponent<Text>().text);
        Frames(fight, 400);
        Assert.Equal("SelectSence", UnityEngine.SceneManagement.SceneManager.requested);
        Assert.Contains("Interstitial", AdManager.Instance.asked);
    }

    [Fact]
    public void BigSkillFreezesTheOpponentAndReleasesIt()
    {
        FightScene fight = Close();
        // Thirty frames of U charge enough mana for the S, D, H combo below, which FighterTests
        // shows 14 frames cannot do.
        Frames(fight, 30, KeyCode.U);
        // The brain is switched on here so that the freeze can be seen switching it off and then
        // back on.
        fight.brain.enabled = true;
        foreach (KeyCode key in new[] { KeyCode.S, KeyCode.D, KeyCode.H })
        {
            Frames(fight, 1, key);
            Frames(fight, 1);
        }
        // While frozen, the opponent's update is stopped, its brain is off, gravity is 0 and the
        // animator speed is 0; after 100 frames all return, with gravity at 5.
        Assert.True(fight.opponent.isStopUpdate);
        Assert.False(fight.brain.enabled);
        Assert.Equal(0, fight.opponent.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(0, fight.opponent.animator.speed);
        Frames(fight, 100);
        Assert.False(fight.opponent.isStopUpdate);
        Assert.True(fight.brain.enabled);
        Assert.Equal(5, fight.opponent.GetComponent<Rigidbody2D>().gravityScale);
    }

    // A typed click holds no keys: D held before the pause is pressed anew after Resume.
    [Fact]
    public void PauseStopsAndRestoresThePlayersControls()
    {
        // Loading by scene name builds the pair the way the front end does; the brain is turned
        // off so that only the player can move.
        FightScene fight = (FightScene)Load("VegetaCell");
        fight.brain.enabled = false;
        float x = fight.player.transform.position.x;
        // While paused, twenty frames of D leave the player's x unchanged; after Resume the same
        // line moves it right.
        Type(fight, "click PauseButton", "D x20");
        Assert.Equal(x, fight.player.transform.position.x);
        Type(fight, "click Resume", "D x20");
        Assert.True(fight.player.transform.position.x > x);
    }
}

// Where a hit lands: TrungGianPlayer, as AbstractEnemy hands it the player's attack or projectile.
public class HitRuleTests : World
{
    [Fact]
    public void SkillKnocksHarderAndTheLastHitStopsAtZero()
    {
        FightScene fight = FightScene.Load("Vegeta", "Cell");
        Frames(fight, 1);
        TrungGianPlayer tgPlayer = fight.scene.Find<TrungGianPlayer>();
        var blast = new GameObject("blast").AddComponent<BoxCollider2D>();
        blast.tag = "SkillPlayer";
        // A collider tagged SkillPlayer plays Damaged2 rather than Damaged1 and does not kill from
        // full health; an AttackPlayer tag plays Damaged1.
        tgPlayer.XuLyVaChamEnemy(blast, 1, 10);
        Assert.True(fight.enemy.anim.GetBool("Damaged2"));
        Assert.False(fight.enemy.anim.GetBool("Damaged1"));
        Assert.False(fight.enemy.death);
        // With 4 health left, a hit worth 10 leaves health at 0 rather than below it, and sets
        // death.
        fight.enemy.hpEnemy = 4;
        blast.tag = "AttackPlayer";
        tgPlayer.XuLyVaChamEnemy(blast, 2, 10);
        Assert.True(fight.enemy.anim.GetBool("Damaged1"));
        Assert.Equal(0, fight.enemy.hpEnemy);
        Assert.True(fight.enemy.death);
    }
}
