// The menu scenes as their scene files hold them, built in code: the select menu ("SelectSence"), the tournament
// (named by its main script, "ScrollItem") and the two test scenes (TestAdClick, TestAssetBundle). Which characters
// and stages are open is read from PlayerPrefs, which no part of the project here sets.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MenuScene : Scene
{
    // The tournament scroll's order of fighters.
    public static readonly string[] TournamentRoster = { "Goku", "Vegeta", "Trunks", "Frieza", "KidBuu", "Cell", "TeenGohan",
        "AdultGohan", "Gotenks", "Raditz", "Piccolo", "Broly", "Bardock", "Nappa", "CaptainGinyu", "MisterBuu", "Android18", "Beerus" };
    // The stages that the menus know: "stage1" .. "stage23".
    const int Stages = 23;

    readonly int adsBefore = AdManager.Instance.asked.Count;

    MenuScene(string name)
    {
        this.name = name;
        scene.Make("AudioButtons", typeof(AudioButtons), typeof(AudioSource));
    }

    public static MenuScene Select()
    {
        var m = new MenuScene("SelectSence");
        SceneBuilder s = m.scene;
        s.Make("MainMenuSound", typeof(MainMenuSound), typeof(AudioSource));
        var menu = s.Make("SelectMenu", typeof(SelectMenu)).GetComponent<SelectMenu>();
        menu.listCharButtons = Roster.Select(n => s.Button(n)).ToList();
        menu.listStageButtons = Enumerable.Range(1, Stages).Select(i => s.Button("stage" + i)).ToList();
        menu.player1SelectBtn = s.Button("Player1Select", label: "").GetComponent<Button>();
        menu.player2SelectBtn = s.Button("Player2Select", label: "").GetComponent<Button>();
        menu.stageSelectBtn = s.Button("StageSelect").GetComponent<Button>();
        menu.startBtn = s.Button("Start").GetComponent<Button>();
        foreach (Button b in new[] { menu.player2SelectBtn, menu.stageSelectBtn, menu.startBtn }) b.interactable = false;
        menu.tapHere1 = Hint(s, "TapHere1", s.hud.transform);
        menu.tapHere2 = Hint(s, "TapHere2", s.hud.transform);
        s.SoundSwitch();
        s.Wire();
        return m;
    }

    // The ready screen (Canvas2) first; Ready opens the scroll of fighters (Canvas1, Main), each with its combo
    // panel: a frame and the enter button, labelled with the fighter's name.
    public static MenuScene Tournament()
    {
        var m = new MenuScene("ScrollItem");
        SceneBuilder s = m.scene;
        var scroll = s.Make("ScrollItem", typeof(ScrollItem)).GetComponent<ScrollItem>();
        scroll.canvas1 = s.Make("Canvas1", typeof(Canvas)).GetComponent<Canvas>();
        scroll.canvas2 = s.Make("Canvas2", typeof(Canvas)).GetComponent<Canvas>();
        scroll.mainGO = s.Make("Main");
        scroll.listChars = TournamentRoster.Select(n => s.Make(n, typeof(SpriteRenderer))).ToList();
        scroll.listChars.ForEach(c => c.transform.SetParent(scroll.mainGO.transform, false));
        scroll.listCombos = TournamentRoster.Select(n =>
        {
            GameObject combo = s.Make(n + "Combo");
            combo.transform.SetParent(scroll.canvas1.transform, false);
            GameObject frame = s.Make(n + "Frame", typeof(Image));
            frame.transform.SetParent(combo.transform, false);
            s.Button(n + "Enter", frame.transform, n);
            return combo;
        }).ToList();
        s.Button("Next", scroll.canvas1.transform, onClick: scroll.NextCharacter);
        s.Button("Previous", scroll.canvas1.transform, onClick: scroll.PreviousCharacter);
        s.Button("Ready", scroll.canvas2.transform, onClick: scroll.ReadyButton);
        scroll.tapHere1 = Hint(s, "TapHere1", scroll.canvas1.transform);
        scroll.tapHere2 = Hint(s, "TapHere2", scroll.canvas1.transform);
        scroll.canvas1.gameObject.SetActive(false);
        scroll.mainGO.SetActive(false);
        s.Wire();
        return m;
    }

    public static MenuScene AdTest()
    {
        var m = new MenuScene("TestAdClick");
        var ads = m.scene.Make("TestAdClick", typeof(TestAdClick)).GetComponent<TestAdClick>();
        m.scene.Button("Video", onClick: ads.ShowVideoAd);
        m.scene.Button("Ad", onClick: ads.ShowADByClick);
        m.scene.Wire();
        return m;
    }

    // The bundle's prefabs: the characters, blank.
    public static MenuScene BundleTest()
    {
        var m = new MenuScene("TestAssetBundle");
        var bundle = m.scene.Make("TestAssetBundle", typeof(TestAssetBundle)).GetComponent<TestAssetBundle>();
        bundle.transform.position = new Vector3(2, 3);
        bundle.prefabsChar = Roster.Select(n => m.scene.Make(n, typeof(SpriteRenderer))).ToList();
        bundle.prefabsChar.ForEach(Host.Asset);
        m.scene.Wire();
        return m;
    }

    // A "tap here" hint that bobs beside what it points at.
    static GameObject Hint(SceneBuilder s, string name, Transform parent)
    {
        GameObject hint = s.Make(name, typeof(Image), typeof(TapHere));
        hint.transform.SetParent(parent, false);
        return hint;
    }

    // The buttons open to a click, the choices made, the hints shown, what was placed, the ads asked for since the
    // scene was loaded, the sound switch and the scene asked for.
    public override string State()
    {
        string open = string.Join(",", Host.Objects.Select(g => g.GetComponent<Button>()).Where(b => b && b.interactable && b.isActiveAndEnabled).Select(b => b.name));
        string text = "frame " + Time.frameCount + " | open " + (open == "" ? "none" : open);
        SelectMenu menu = scene.Find<SelectMenu>();
        if (menu)
            text += " | player1 \"" + menu.player1SelectBtn.GetComponentInChildren<Text>().text + "\" player2 \"" + menu.player2SelectBtn.GetComponentInChildren<Text>().text
                + "\" stage " + (menu.showStage.sprite ? menu.showStage.sprite.name : "none");
        ScrollItem scroll = scene.Find<ScrollItem>();
        if (scroll && scroll.mainGO.activeSelf)
        {
            GameObject current = scroll.listChars[(int)scroll.curPosition - 1];
            text += " | character " + current.name + (current.GetComponent<SpriteRenderer>().color.r == 0 ? " (locked)" : "");
        }
        string hints = string.Join(",", Host.Objects.Where(g => g.GetComponent<TapHere>() && g.activeInHierarchy).Select(g => g.name));
        if (hints != "") text += " | hints " + hints;
        foreach (GameObject placed in Host.Objects.Where(g => g.name.EndsWith("(Clone)")))
            text += " | placed " + placed.name + " at " + (Vector2)placed.transform.position;
        if (AdManager.Instance.asked.Count > adsBefore) text += " | ads " + string.Join(",", AdManager.Instance.asked.Skip(adsBefore));
        if (MuteAllSound.isMuteAll) text += " | sound off";
        return text + Asked();
    }
}
