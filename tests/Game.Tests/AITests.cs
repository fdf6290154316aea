using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The AI opponent: its brain (AI<Y>) presses for its body (Player<Y>AI) from the distance to the player.
public class AITests : World
{
    // The ground check of the body: grouded is read by the brain and the body and set by nothing in the source.
    static void Frame(FightScene fight)
    {
        // Set before each step so the brain and the body read this frame's height.
        fight.opponent.grouded = fight.opponent.transform.position.y < -1.95f;
        Frames(fight, 1);
    }

    [Theory]
    [InlineData("Bardock")] [InlineData("Beerus")] [InlineData("Broly")] [InlineData("Cell")] [InlineData("Frieza")]
    [InlineData("Gotenks")] [InlineData("KidBuu")] [InlineData("MisterBuu")] [InlineData("Nappa")] [InlineData("Piccolo")]
    [InlineData("Raditz")] [InlineData("TeenGohan")] [InlineData("Trunks")] [InlineData("Vegeta")]
    public void BrainWalksJumpsAttacksAndFiresSkillsFromTheDistance(string name)
    {
        // A fixed seed makes the brain's random choices repeat from run to run.
        Random.InitState(1);
        FightScene fight = FightScene.Load("Vegeta", name);
        AbstractPlayer body = fight.opponent;
        Frames(fight, 1);
        // With the brain off for 60 frames the body must stay put and show only Grounded. That way
        // any motion after this comes from the brain.
        fight.brain.enabled = false;
        Vector3 start = body.transform.position;
        for (int i = 0; i < 60; i++) Frame(fight);
        Assert.Equal(start.x, body.transform.position.x, 3);
        Assert.Equal(start.y, body.transform.position.y, 1);
        Assert.Equal(new[] { "Grounded" }, body.animator.TrueBools());

        // Far away (8): it jumps toward the player.
        fight.brain.enabled = true;
        for (int i = 0; i < 30; i++) Frame(fight);
        // The player is on the left. After 30 frames the body must be above y 1 and more than 1
        // unit nearer.
        Assert.True(body.transform.position.y > 1 && body.transform.position.x < start.x - 1);

        // Close (3), with mana: it walks, attacks and fires a skill.
        for (int i = 0; i < 120; i++) Frame(fight);
        // An offset of 3 counts as close. Mana 200 makes every skill affordable.
        body.transform.position = fight.player.transform.position + new Vector3(3, 0);
        fight.enemy.manaEnemy = 200;
        var seen = new HashSet<string>();
        for (int i = 0; i < 600; i++)
        {
            Frame(fight);
            seen.UnionWith(body.animator.TrueBools());
        }
        Assert.Contains("DiToi", seen);
        Assert.Contains(seen, b => b.StartsWith("Attack"));
        Assert.Contains("Skill1", seen);
        Assert.True(fight.enemy.manaEnemy < 200);
    }

    // Below the skills' mana the close brain only attacks.
    [Theory]
    [InlineData("Bardock")] [InlineData("Beerus")] [InlineData("Broly")] [InlineData("Cell")] [InlineData("Frieza")]
    [InlineData("Gotenks")] [InlineData("KidBuu")] [InlineData("MisterBuu")] [InlineData("Nappa")] [InlineData("Piccolo")]
    [InlineData("Raditz")] [InlineData("TeenGohan")] [InlineData("Trunks")] [InlineData("Vegeta")]
    public void BrainFiresNoSkillWithoutMana(string name)
    {
        Random.InitState(1);
        FightScene fight = FightScene.Load("Vegeta", name);
        AbstractPlayer body = fight.opponent;
        Frames(fight, 1);
        body.transform.position = fight.player.transform.position + new Vector3(3, 0);
        var seen = new HashSet<string>();
        for (int i = 0; i < 600; i++)
        {
            Frame(fight);
            seen.UnionWith(body.animator.TrueBools());
        }
        Assert.Contains(seen, b => b.StartsWith("Attack"));
        Assert.DoesNotContain(seen, b => b.StartsWith("Skill"));
        // The opponent starts with no mana, and 600 frames of the close brain never raise it.
        Assert.Equal(0, fight.enemy.manaEnemy);
    }
}
