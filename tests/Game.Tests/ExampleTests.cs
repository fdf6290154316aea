using UnityEngine;
using Xunit;

// The start: typed lines play the fight scene, one step a line, and one line of state after each.
public class ExampleTests : World
{
    [Fact]
    public void TypedLinesPlayTheFightAndReportIt()
    {
        FightScene fight = FightScene.Load("Vegeta", "Cell");
        Assert.Equal("VegetaCell", UnityEngine.SceneManagement.SceneManager.requested);
        Assert.Null(Program.Play(fight, "x10"));
        Assert.Equal(10, Time.frameCount);
        Assert.Equal("unknown key skipped: Q", Program.Play(fight, "D Q x5"));
        Assert.Equal(15, Time.frameCount);
        string state = Program.State(fight);
        Assert.Contains("VegetaPlayer at (", state);
        Assert.Contains("[Idle,Grounded,DiToi]", state);
        Assert.Contains("CellEnemy at (", state);
        Assert.Equal("no touch button Z", Program.Play(fight, "down Z"));
        Assert.Null(Program.Play(fight, "click PauseGame"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PairWithoutItsClassesIsRefused()
    {
        Assert.Null(FightScene.Missing("Vegeta", "Cell"));
        Assert.Equal("PlayerGoku with its own Update", FightScene.Missing("Goku", "Cell"));
        Assert.Equal("EnemyVegeta with its own Update", FightScene.Missing("Cell", "Vegeta"));
    }
}
