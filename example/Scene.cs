// A loaded scene as the host plays it: the objects its scene file holds, what its clips do each frame, and one line
// of its state after each step. Load builds a scene from the name the game asks for, as Unity's build list does.
using System.Linq;
using UnityEngine;

public abstract class Scene
{
    public SceneBuilder scene = new SceneBuilder();
    public string name;

    // The select menu's characters, in its order: a fight scene is named by two of them, "<Player1><Player2>".
    public static readonly string[] Roster = { "Goku", "Vegeta", "Trunks", "KidBuu", "Frieza", "Cell", "Android18", "Nappa",
        "CaptainGinyu", "TeenGohan", "AdultGohan", "Gotenks", "MisterBuu", "Broly", "Beerus", "Raditz", "Piccolo", "Bardock" };
    // The cutscenes with a script that plays them: "Drama<X>".
    public static readonly string[] Dramas = { "Goku", "Gotenks", "AdultGohan", "Bardock", "Broly", "Piccolo", "Raditz", "TeenGohan", "Trunks" };

    public static string Known
    {
        get { return "SelectSence, ScrollItem, <Player1><Player2> (a fight, e.g. VegetaCell), " + string.Join(", ", Dramas.Select(d => "Drama" + d)) + ", TestAdClick, TestAssetBundle"; }
    }

    // What the animation clips would do this frame.
    public virtual void Animate() { }

    public void Step()
    {
        Animate();
        Host.Step();
    }

    public abstract string State();

    // The scene asked for, when it is not this one.
    protected string Asked()
    {
        string asked = UnityEngine.SceneManagement.SceneManager.requested;
        return asked != null && asked != name ? " | scene " + asked : "";
    }

    // Builds the named scene, or says why there is none.
    public static Scene Load(string name, out string refused)
    {
        refused = null;
        switch (name)
        {
            case "SelectSence": return MenuScene.Select();
            case "ScrollItem": return MenuScene.Tournament();
            case "TestAdClick": return MenuScene.AdTest();
            case "TestAssetBundle": return MenuScene.BundleTest();
        }
        if (name.StartsWith("Drama") && Dramas.Contains(name.Substring(5))) return DramaScene.Load(name.Substring(5));
        foreach (string player1 in Roster.Where(name.StartsWith))
        {
            string player2 = name.Substring(player1.Length);
            if (!Roster.Contains(player2)) continue;
            string missing = FightScene.Missing(player1, player2);
            if (missing == null) return FightScene.Load(player1, player2);
            refused = "no fight " + name + ": the source has no " + missing;
            return null;
        }
        refused = "unknown scene " + name + "; known: " + Known;
        return null;
    }
}
