using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The menus as their scenes join them: the versus select menu, the tournament's scroll of fighters, the fight's pause menu.
public class MenuTests : World
{
    // The select menu's order of buttons; the tournament's scroll has its own.
    static readonly string[] SelectRoster = { "Goku", "Vegeta", "Trunks", "KidBuu", "Frieza", "Cell", "Android18", "Nappa",
        "CaptainGinyu", "TeenGohan", "AdultGohan", "Gotenks", "MisterBuu", "Broly", "Beerus", "Raditz", "Piccolo", "Bardock" };
    static readonly string[] TournamentRoster = { "Goku", "Vegeta", "Trunks", "Frieza", "KidBuu", "Cell", "TeenGohan",
        "AdultGohan", "Gotenks", "Raditz", "Piccolo", "Broly", "Bardock", "Nappa", "CaptainGinyu", "MisterBuu", "Android18", "Beerus" };

    SceneBuilder scene = new SceneBuilder();
    AudioSource clicks;

    public MenuTests()
    {
        clicks = scene.Make("AudioButtons", typeof(AudioButtons), typeof(AudioSource)).GetComponent<AudioSource>();
    }

    // Which characters and stages the player has bought: the part of the game that stores it is not here.
    static void Unlock(params string[] names)
    {
        foreach (string n in names) PlayerPrefs.SetString(n, n);
    }

    // A UI button with its picture (a sprite named as the button) and, when given, a label child.
    GameObject Button(string name, Transform parent = null, string label = null, UnityEngine.Events.UnityAction onClick = null)
    {
        GameObject go = scene.Make(name, typeof(Button), typeof(Image));
        go.transform.SetParent(parent ?? scene.hud.transform, false);
        go.GetComponent<Image>().sprite = new Sprite { name = name };
        if (label != null) scene.Make(name + "Label", typeof(Text)).transform.SetParent(go.transform, false);
        if (label != null) go.GetComponentInChildren<Text>().text = label;
        if (onClick != null) go.GetComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    static void Click(Component c) { c.GetComponent<Button>().OnPointerClick(new PointerEventData()); }
    static void Click(GameObject go) { Click(go.transform); }

    static void Press(KeyCode key)
    {
        Host.Hold(key);
        Host.Step();
        Host.Hold();
    }

    SelectMenu Select()
    {
        var menu = scene.Make("SelectMenu", typeof(SelectMenu)).GetComponent<SelectMenu>();
        menu.listCharButtons = SelectRoster.Select(n => Button(n)).ToList();
        menu.listStageButtons = new[] { "stage1", "stage2", "stage3" }.Select(n => Button(n)).ToList();
        menu.player1SelectBtn = Button("Player1Select", label: "").GetComponent<Button>();
        menu.player2SelectBtn = Button("Player2Select", label: "").GetComponent<Button>();
        menu.stageSelectBtn = Button("StageSelect").GetComponent<Button>();
        menu.startBtn = Button("Start").GetComponent<Button>();
        foreach (Button b in new[] { menu.player2SelectBtn, menu.stageSelectBtn, menu.startBtn }) b.interactable = false;
        menu.tapHere1 = Button("TapHere1");
        menu.tapHere2 = Button("TapHere2");
        scene.Wire();
        Host.Step();
        return menu;
    }

    static bool[] Open(IEnumerable<GameObject> buttons) { return buttons.Select(b => b.GetComponent<Button>().interactable).ToArray(); }

    [Fact]
    public void SelectMenuFillsBothPlayersThenStageThenStartsTheFight()
    {
        Unlock("Goku", "Vegeta", "Cell", "stage1", "stage2");
        SelectMenu menu = Select();
        Assert.Equal(SelectRoster.Select(n => n == "Goku" || n == "Vegeta" || n == "Cell"), Open(menu.listCharButtons));
        Assert.Equal(new[] { true, true, false }, Open(menu.listStageButtons));

        Click(menu.listCharButtons[2]);                  // Trunks is locked: nothing happens
        Assert.Null(menu.player1.sprite);
        Click(menu.listCharButtons[0]);
        Click(menu.listCharButtons[1]);                  // player 1 changes their mind
        Click(menu.player1SelectBtn);
        Assert.False(menu.player2SelectBtn.interactable);
        Host.Step();
        Assert.True(menu.player2SelectBtn.interactable);
        Click(menu.listCharButtons[5]);
        Assert.Equal("Vegeta", menu.player1.sprite.name);
        Assert.Equal("Cell", menu.player2.sprite.name);
        Click(menu.player2SelectBtn);
        Host.Step();
        Assert.All(Open(menu.listCharButtons), Assert.False);
        Assert.False(menu.startBtn.interactable);
        Click(menu.listStageButtons[1]);
        Click(menu.stageSelectBtn);
        Host.Step();
        Assert.All(Open(menu.listStageButtons), Assert.False);
        Click(menu.startBtn);

        Assert.Equal(new[] { "Vegeta", "Cell", "stage2" }, new[] { "player1", "player2", "stage" }.Select(k => PlayerPrefs.GetString(k)));
        Assert.Equal("VegetaCell", SceneManager.requested);
        Assert.Equal(new[] { "BannerObject", "Interstitial" }, AdManager.Instance.asked);
        Assert.Equal(8, clicks.played.Count(c => c == "button1"));
    }

    [Fact]
    public void SelectMenuHintsHideOnceBothPlayersAreConfirmedAndEscapeGoesBack()
    {
        Unlock("Goku", "Vegeta");
        SelectMenu menu = Select();
        Assert.True(menu.tapHere1.activeSelf && menu.tapHere2.activeSelf);
        Click(menu.player1SelectBtn);
        Assert.False(menu.tapHere1.activeSelf);
        Host.Step();
        Click(menu.player2SelectBtn);
        Assert.False(menu.tapHere2.activeSelf);
        Assert.Equal(-1, PlayerPrefs.GetInt("match"));
        Press(KeyCode.Escape);
        Assert.Equal("MainMenu", SceneManager.requested);

        Host.Reset();                                    // the menu again, later: the hints are not shown any more
        scene = new SceneBuilder();
        menu = Select();
        Assert.False(menu.tapHere1.activeSelf || menu.tapHere2.activeSelf);
    }

    ScrollItem Tournament()
    {
        var scroll = scene.Make("ScrollItem", typeof(ScrollItem)).GetComponent<ScrollItem>();
        scroll.listChars = TournamentRoster.Select(n => scene.Make(n, typeof(SpriteRenderer))).ToList();
        scroll.listCombos = TournamentRoster.Select(n =>
        {
            GameObject combo = scene.Make(n + "Combo");
            GameObject frame = scene.Make(n + "Frame", typeof(Image));
            frame.transform.SetParent(combo.transform, false);
            Button(n + "Enter", frame.transform, n);
            return combo;
        }).ToList();
        scroll.canvas1 = scene.Make("Canvas1", typeof(Canvas)).GetComponent<Canvas>();
        scroll.canvas1.gameObject.SetActive(false);
        scroll.mainGO = scene.Make("Main");
        scroll.mainGO.SetActive(false);
        scroll.canvas2 = scene.Make("Canvas2", typeof(Canvas)).GetComponent<Canvas>();
        Button("Next", onClick: scroll.NextCharacter);
        Button("Previous", onClick: scroll.PreviousCharacter);
        Button("Ready", onClick: scroll.ReadyButton);
        scene.Wire();
        Host.Step();
        return scroll;
    }

    static Button Enter(ScrollItem scroll, int i) { return scroll.listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>(); }

    // Only the current fighter is shown, its frame lit and its enter button live.
    static int[] Lit(ScrollItem scroll)
    {
        return Enumerable.Range(0, 18).Where(i => scroll.listChars[i].activeSelf && Enter(scroll, i).interactable
            && scroll.listCombos[i].transform.GetChild(0).GetComponent<Image>().color.a == 1f).ToArray();
    }

    [Fact]
    public void TournamentDrawsOpponentsAndStagesAndEntersWithAnOpenFighterOnly()
    {
        Unlock("Cell", "stage1", "stage2", "stage3", "stage4", "stage5");
        ScrollItem scroll = Tournament();
        string[] opponents = Enumerable.Range(0, 10).Select(i => PlayerPrefs.GetString("player2" + i)).ToArray();
        Assert.Equal(10, opponents.Distinct().Count());
        Assert.Subset(TournamentRoster.ToHashSet(), opponents.ToHashSet());
        string[] stages = Enumerable.Range(0, 10).Select(i => PlayerPrefs.GetString("stageTournament" + i)).ToArray();
        Assert.Equal(new[] { "stage1", "stage2", "stage3", "stage4", "stage5" }, stages.Take(5).OrderBy(s => s));
        Assert.Subset(new HashSet<string> { "stage1", "stage2", "stage3", "stage4", "stage5" }, stages.ToHashSet());

        Click(GameObject.Find("Ready"));
        Assert.True(scroll.canvas1.gameObject.activeSelf && scroll.mainGO.activeSelf);
        Assert.False(scroll.canvas2.gameObject.activeSelf);
        Assert.Equal(new[] { 0 }, Lit(scroll));
        Assert.Equal(new[] { 0f, 1f }, new[] { 0, 5 }.Select(i => scroll.listChars[i].GetComponent<SpriteRenderer>().color.r));
        Click(Enter(scroll, 0));                         // Goku is locked: shown black and refused
        Assert.Null(SceneManager.requested);
        for (int i = 0; i < 6; i++) Click(GameObject.Find("Next"));
        Click(GameObject.Find("Previous"));
        Assert.Equal(new[] { 5 }, Lit(scroll));
        Click(Enter(scroll, 5));
        Assert.Equal("Cell", PlayerPrefs.GetString("player1"));
        Assert.Equal("Cell" + opponents[0], SceneManager.requested);
        Assert.Equal(new[] { "BannerObject", "Interstitial" }, AdManager.Instance.asked);
        // Ready, the refusal, seven scroll clicks, one entry: each button answers once.
        Assert.Equal(new[] { "button1", "button2" }.Concat(Enumerable.Repeat("button1", 8)), clicks.played);
    }

    [Fact]
    public void TournamentScrollStaysWithinTheRosterAndFollowsTheCurrentFighter()
    {
        ScrollItem scroll = Tournament();
        Click(GameObject.Find("Previous"));
        Assert.Equal(1, scroll.curPosition);
        for (int i = 0; i < 7; i++) Click(GameObject.Find("Next"));
        Host.Step();
        Assert.Equal(1f, scroll.scrollRect.horizontalNormalizedPosition, 4);
        for (int i = 0; i < 12; i++) Click(GameObject.Find("Next"));
        Host.Step();
        Assert.Equal(18, scroll.curPosition);
        Assert.Equal(new[] { 17 }, Lit(scroll));
        Assert.Equal(4.3333f, scroll.scrollRect.horizontalNormalizedPosition, 3);
        Press(KeyCode.Escape);
        Assert.Equal("MainMenu", SceneManager.requested);
    }

    [Fact]
    public void TournamentHintsHideAfterTheFirstEntry()
    {
        Unlock("Goku");
        ScrollItem scroll = Tournament();
        Assert.True(scroll.tapHere1.activeSelf);
        Click(Enter(scroll, 0));
        Host.Reset();
        scene = new SceneBuilder();
        scroll = Tournament();
        Assert.False(scroll.tapHere1.activeSelf || scroll.tapHere2.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndQuitAsksBeforeLeaving()
    {
        scene.Make("TrungGianPlayer", typeof(TrungGianPlayer));
        var pause = scene.Make("Pause", typeof(Pause)).GetComponent<Pause>();
        pause.backgroundHUD2 = scene.Make("BackgroundHUD2");
        pause.HUD2 = scene.Make("HUD2");
        pause.HUD3 = scene.Make("HUD3");
        foreach (GameObject hud in new[] { pause.backgroundHUD2, pause.HUD2, pause.HUD3 }) hud.SetActive(false);
        pause.yesButton = Button("Yes", pause.HUD3.transform);
        Button("No", pause.HUD3.transform, onClick: pause.NoButton);
        Button("Resume", pause.HUD2.transform, onClick: pause.ResumeGame);
        Button("Quit", pause.HUD2.transform, onClick: pause.QuitGame);
        GameObject pauseButton = Button("PauseButton", onClick: pause.PauseGame);
        scene.Wire();
        Host.Step();

        Click(pauseButton);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pause.backgroundHUD2.activeSelf && pause.HUD2.activeSelf);
        Click(GameObject.Find("Resume"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(pause.backgroundHUD2.activeSelf || pause.HUD2.activeSelf);

        Click(pauseButton);
        Click(GameObject.Find("Quit"));
        Assert.True(pause.HUD3.activeSelf && !pause.HUD2.activeSelf);
        Click(GameObject.Find("No"));
        Assert.True(pause.HUD2.activeSelf && !pause.HUD3.activeSelf);
        Assert.Null(SceneManager.requested);
        Click(GameObject.Find("Quit"));
        Click(pause.yesButton);
        Assert.Equal("MainMenu", SceneManager.requested);
        Assert.Equal(1f, Time.timeScale);
    }
}
