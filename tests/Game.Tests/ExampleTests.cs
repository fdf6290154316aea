/*
 * Drives the text front end from start to finish. Scene.Load turns a scene name into a built
 * scene, or into null with a refusal message. Program.Play feeds one typed line to a loaded scene
 * and returns null or a one-line complaint. Program.Main reads lines from standard input and
 * prints a line for each step. Run swaps the console streams so that a whole run, from the select
 * menu to the fight and back to the main menu, can be read back as an array of lines.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The start: it loads scenes by name, plays them from typed lines, one step a line with one line of state after each,
// and builds the next scene when a script asks for it.
public class ExampleTests : World
{
    [Fact]
    public void TypedLinesPlayTheFightAndReportIt()
    {
        FightScene fight = (FightScene)Scene.Load("VegetaCell", out _);
        Assert.Equal("VegetaCell", UnityEngine.SceneManagement.SceneManager.requested);
        // x10 steps ten frames from a frame count of zero, and the next line's x5 adds five more,
        // so the count reads 15; the unknown Q is reported but the rest of the line still plays.
        Assert.Null(Program.Play(fight, "x10"));
        Assert.Equal(10, Time.frameCount);
        Assert.Equal("unknown key skipped: Q", Program.Play(fight, "D Q x5"));
        Assert.Equal(15, Time.frameCount);
        string state = fight.State();
        Assert.Contains("VegetaPlayer at (", state);
        Assert.Contains("state DiToi [Idle,Grounded,DiToi]", state);
        Assert.Contains("CellEnemy at (", state);
        // A down line names a touch button, and this scene has none called Z, so the line comes
        // back as a message.
        Assert.Equal("no touch button Z", Program.Play(fight, "down Z"));
        Assert.Null(Program.Play(fight, "click PauseGame"));
        Assert.Equal(0, Time.timeScale);
        Assert.EndsWith("| paused", fight.State());
    }

    [Fact]
    public void UnknownSceneAndPairWithoutItsClassesAreRefused()
    {
        Assert.Null(Scene.Load("Vegeta", out string refused));
        Assert.StartsWith("unknown scene Vegeta; known: SelectSence, ScrollItem", refused);
        Assert.Null(Scene.Load("GokuCell", out refused));
        Assert.Equal("no fight GokuCell: the source has no PlayerGoku with its own Update", refused);
        Assert.Null(Scene.Load("CellAndroid18", out refused));
        Assert.Equal("no fight CellAndroid18: the source has no PlayerAndroid18AI with its own Update", refused);
    }

    static string[] Run(string input, params string[] args)
    {
        TextReader stdin = Console.In;
        TextWriter stdout = Console.Out;
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        // The finally restores the real console streams even when Main throws, so a failing run
        // does not leave later tests writing into this StringWriter.
        try { Program.Main(args); }
        finally { Console.SetIn(stdin); Console.SetOut(stdout); }
        // RemoveEmptyEntries drops the empty piece after the last newline, so the length checked
        // below is the count of printed lines.
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    // The select menu's Start loads the fight, and Pause's quit there the main menu, where the example ends.
    [Fact]
    public void SceneAskedForIsBuiltAndPlayedOn()
    {
        // The select menu opens only the names stored under themselves in PlayerPrefs, so the two
        // fighters and the stage are unlocked before the run.
        foreach (string key in new[] { "Vegeta", "Cell", "stage1" }) PlayerPrefs.SetString(key, key);
        string[] lines = Run("click Vegeta\nclick Player1Select\nclick Cell\nclick Player2Select\nclick stage1\nclick StageSelect\nclick Start\n"
            + "x5\nclick PauseButton\nclick Quit\nclick Yes\nx5\n", "SelectSence");
        Assert.Equal("scene SelectSence", lines[0]);
        Assert.StartsWith("frame 1 | open Vegeta,Cell,stage1,Player1Select,PlaySound | player1 \"\"", lines[1]);
        Assert.EndsWith("| player1 \"Vegeta\" player2 \"Cell\" stage stage1 | ads BannerObject,Interstitial | scene VegetaCell", lines[8]);
        Assert.Equal("scene VegetaCell", lines[9]);
        Assert.StartsWith("frame 6 | VegetaPlayer", lines[11]);
        Assert.EndsWith("| scene MainMenu", lines[14]);
        Assert.Equal("scene MainMenu: no script of the source belongs to the main menu; the example ends here", lines[15]);
        Assert.Equal(16, lines.Length);
    }
}
