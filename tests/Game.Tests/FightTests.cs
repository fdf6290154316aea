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
}
