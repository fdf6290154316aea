using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The fight scene as the game joins it: a keyboard body, the AI opponent, the go-betweens and the stage's managers.
public class FightTests : World
{
    [Fact]
    public void KeyboardFighterWalksOnTheKeysHeld()
    {
        FightScene fight = FightScene.Load("Vegeta", "Cell");
        Frames(fight, 1);
        float start = fight.player.transform.position.x;
        Frames(fight, 20, KeyCode.D);
        Assert.True(fight.player.animator.GetBool("DiToi"));
        Assert.True(fight.player.transform.position.x > start + 0.5f);
        Frames(fight, 1);
        Frames(fight, 20, KeyCode.A);
        Assert.True(fight.player.animator.GetBool("DiLui"));
    }

    // The opponent stands still next to the player: its brain is off.
    static FightScene Close()
    {
        FightScene fight = FightScene.Load("Vegeta", "Cell");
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
        Assert.Equal(90, fight.enemy.hpEnemy);
        Assert.Equal("1 Hits", fight.enemy.comboEnemyText.text);
        Image healthBar = ((EnemyCell)fight.enemy).backgroundHealthBar;
        Assert.Equal(0.9f, healthBar.fillAmount, 3);
    }
}
