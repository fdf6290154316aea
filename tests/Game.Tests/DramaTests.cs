using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Cutscenes: a Drama<X> on the player's body plays the finishing move on the opponent (EnemyNakoruru), whose
// DramaColider takes the blows of the clips' hit box (a child tagged "Drama").
public class DramaTests : World
{
    DramaScene scene;
    GameObject enemy;
    MonoBehaviour drama;
    Animator anim;
    // The clips' events: while bool "DramaN" is on, its clip's events are typed one a frame.
    readonly Dictionary<string, string[]> clips = new Dictionary<string, string[]>();
    readonly Dictionary<string, int> played = new Dictionary<string, int>();

    void Load(string who, params string[] clipEvents)
    {
        scene = (DramaScene)Scene.Load("Drama" + who, out _);
        enemy = scene.scene.enemy;
        drama = scene.drama;
        anim = scene.scene.player.GetComponent<Animator>();
        // Each argument has the form "DramaN:e1,e2". An argument without ':' throws here.
        foreach (string c in clipEvents) clips[c.Split(':')[0]] = c.Split(':')[1].Split(',');
    }

    void Frame()
    {
        string line = "";
        foreach (var clip in clips)
        {
            played.TryGetValue(clip.Key, out int n);
            // Once its bool is off, a clip starts again from its first event the next time the
            // bool turns on.
            if (!anim.GetBool(clip.Key)) n = 0;
            else if (n < clip.Value.Length && line == "") line = "event " + clip.Value[n++];
            played[clip.Key] = n;
        }
        // Play returns null when the line is accepted. Any message fails the test.
        Assert.Null(Program.Play(scene, line));
    }

    string Field(string name) { return drama.GetType().GetField(name).GetValue(drama).ToString(); }
    /// <summary>
    /// Blows are counted by the hit-effect clones left in the scene, under the name as spelled.
    /// </summary>
    static int Blows { get { return Host.Objects.Count(g => g.name == "damagedEffefct(Clone)"); } }

    // Each drama steps through its stages; the opponent takes its blows (camera shake, knock-back) and ends at 0
    // health. AdultGohan's Step4 blow sets that stage's detail to End, where its code does nothing more: it stays there.
    [Theory]
    [InlineData("Goku", "End", 4, "Drama1:Drama1", "Drama4:Drama41,Drama42,Drama43")]
    [InlineData("Gotenks", "End", 4)]
    [InlineData("AdultGohan", "Step4", 5)]
    [InlineData("Bardock", "End", 3, "Drama2:Drama41,Drama42,Drama43,Drama44")]
    [InlineData("Broly", "End", 1, "Drama1:Drama11,Drama12,Drama13,Drama14", "Drama3:Drama21,Drama22,Drama23")]
    [InlineData("Piccolo", "End", 3, "Drama3:Drama31,Drama32,Drama33")]
    [InlineData("Raditz", "End", 5)]
    [InlineData("TeenGohan", "End", 4)]
    [InlineData("Trunks", "End", 5)]
    public void DramaPlaysOutToTheFinishingBlow(string who, string last, int blows, params string[] clipEvents)
    {
        Load(who, clipEvents);
        bool shook = false, knocked = false;
        var stages = new List<string>();
        for (int i = 0; i < 400; i++)
        {
            Frame();
            shook |= CameraStage.instance.isShake;
            knocked |= Math.Abs(enemy.GetComponent<Rigidbody2D>().velocity.x) > 1;
            stages.Add(Field("controllerMain"));
        }
        string[] order = { "Step1", "Step2", "Step3", "Step4", "End" };
        // The stages must come in order, none skipped, up to `last`. For example, "Step4" means
        // Step1 through Step4.
        Assert.Equal(order.Take(Array.IndexOf(order, last) + 1), stages.Distinct());
        Assert.False(LoadStage.Instance.hud.activeSelf);
        Assert.True(shook && knocked);
        Assert.Equal(0, enemy.GetComponent<EnemyNakoruru>().hpEnemy);
        Assert.Equal(blows, Blows); // each blow lands once
    }

    // A stage of several blows moves on only at its last one (DramaColider counts them).
    [Theory]
    [InlineData("AdultGohan", "controllerStep2", 2)]
    [InlineData("Raditz", "controllerStep4", 2)]
    [InlineData("Trunks", "controllerStep2", 3)]
    public void StageOfSeveralBlowsEndsAtTheLast(string who, string step, int blows)
    {
        Load(who);
        int taken = 0;
        for (int i = 0; i < 300; i++)
        {
            // This is sampled before the frame, so the blow that ends the stage still counts as
            // taken.
            bool waiting = Field(step) == "Step2";
            int before = Blows;
            Frame();
            if (waiting && Blows > before) taken++;
        }
        Assert.Equal(blows, taken);
        Assert.Equal("End", Field(step));
    }

    // Gotenks' cutscene waits, switched off in the scene, until the player presses M.
    [Fact]
    public void GotenksDramaStartsOnKeyM()
    {
        Load("Gotenks");
        // The drama is switched off as in the scene. Only M turns it on.
        drama.enabled = false;
        for (int i = 0; i < 30; i++) Frame();
        Assert.True(LoadStage.Instance.hud.activeSelf);
        Assert.Equal(0, Blows);
        Assert.Null(Program.Play(scene, "M"));
        for (int i = 0; i < 5; i++) Frame();
        Assert.False(LoadStage.Instance.hud.activeSelf);
        // Five frames after M the cutscene has already left Step1.
        Assert.Equal("Step2", Field("controllerMain"));
    }
}
