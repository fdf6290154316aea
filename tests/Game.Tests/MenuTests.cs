/*
 * Plays the menus through typed clicks and checks what they store and what they ask for. The
 * versus select menu opens only unlocked fighters and stages, fills player 1, then player 2, then
 * the stage, and then asks for the fight scene. The tournament scroll draws ten opponents and
 * stages, scrolls within the roster and enters only with an unlocked fighter. The pause menu stops
 * time and asks before quitting. Unlock stores each name under itself in PlayerPrefs, and button
 * presses are counted by the sounds recorded on the AudioButtons source.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The menus as the example's scenes join them: the versus select menu, the tournament's scroll of fighters, the
// fight's pause menu. Clicks are typed as a user would.
public class MenuTests : World
{
    // Which characters and stages the player has bought: the part of the game that stores it is not here.
    static void Unlock(params string[] names)
    {
        foreach (string n in names) PlayerPrefs.SetString(n, n);
    }

    /// <summary>
    /// Each press plays a sound through the AudioButtons source, and its played list gives how many
    /// presses there were and in what order.
    /// </summary>
    static List<string> Clicks { get { return Object.FindObjectOfType<AudioButtons>().GetComponent<AudioSource>().played; } }

    /// <summary>
    /// Open returns the buttons' interactable flags in list order, so they can be compared with the
    /// roster position by position.
    /// </summary>
    static bool[] Open(IEnumerable<GameObject> buttons) { return buttons.Select(b => b.GetComponent<Button>().interactable).ToArray(); }

    [Fact]
    public void SelectMenuFillsBothPlayersThenStageThenStartsTheFight()
    {
        Unlock("Goku", "Vegeta", "Cell", "stage1", "stage2");
        Scene scene = Load("SelectSence");
        SelectMenu menu = scene.scene.Find<SelectMenu>();
        // listCharButtons follows Roster order, so only the three unlocked names map to true; of
        // the first three stages only stage1 and stage2 are open.
        Assert.Equal(Scene.Roster.Select(n => n == "Goku" || n == "Vegeta" || n == "Cell"), Open(menu.listCharButtons));
        Assert.Equal(new[] { true, true, false }, Open(menu.listStageButtons).Take(3));

        Type(scene, "click Trunks");                     // Trunks is locked: nothing happens
        Assert.Null(menu.player1.sprite);
        // Goku and then Vegeta leave Vegeta in player 1's slot, and Player1Select confirms it and
        // opens player 2's select button.
        Type(scene, "click Goku", "click Vegeta", "click Player1Select");   // player 1 changes their mind
        Assert.True(menu.player2SelectBtn.interactable);
        Type(scene, "click Cell");
        Assert.Equal("Vegeta", menu.player1.sprite.name);
        Assert.Equal("Cell", menu.player2.sprite.name);
        Type(scene, "click Player2Select");
        // Once player 2 is confirmed every fighter button closes, and Start stays shut until a
        // stage is confirmed.
        Assert.All(Open(menu.listCharButtons), Assert.False);
        Assert.False(menu.startBtn.interactable);
        Type(scene, "click stage2", "click StageSelect");
        Assert.All(Open(menu.listStageButtons), Assert.False);
        Type(scene, "click Start");

        // Start stores the choices under player1, player2 and stage, asks for the scene named by
        // joining the two fighters, and asks for a banner and an interstitial ad.
        Assert.Equal(new[] { "Vegeta", "Cell", "stage2" }, new[] { "player1", "player2", "stage" }.Select(k => PlayerPrefs.GetString(k)));
        Assert.Equal("VegetaCell", SceneManager.requested);
        Assert.Equal(new[] { "BannerObject", "Interstitial" }, AdManager.Instance.asked);
        // The eight accepted clicks, from Goku through Start, each play button1.
        Assert.Equal(8, Clicks.Count(c => c == "button1"));
    }

    [Fact]
    public void SelectMenuHintsHideOnceBothPlayersAreConfirmedAndEscapeGoesBack()
    {
        Unlock("Goku", "Vegeta");
        Scene scene = Load("SelectSence");
        SelectMenu menu = scene.scene.Find<SelectMenu>();
        Assert.True(menu.tapHere1.activeSelf && menu.tapHere2.activeSelf);
        Type(scene, "click Player1Select");
        Assert.False(menu.tapHere1.activeSelf);
        Type(scene, "click Player2Select");
        Assert.False(menu.tapHere2.activeSelf);
        Assert.Equal(-1, PlayerPrefs.GetInt("match"));
        Type(scene, "Escape");
        Assert.Equal("MainMenu", SceneManager.requested);

        Host.Reset();                                    // the menu again, later: the hints are not shown any more
        menu = Load("SelectSence").scene.Find<SelectMenu>();
        Assert.False(menu.tapHere1.activeSelf || menu.tapHere2.activeSelf);
    }

    static Button Enter(ScrollItem scroll, int i) { return scroll.listCombos[i].transform.GetChild(0).GetChild(0).GetComponent<Button>(); }

    // Only the current fighter is shown, its frame lit and its enter button live.
    static int[] Lit(ScrollItem scroll)
    {
        // Lit scans the 18 slots and keeps each one that is shown, has an interactable enter
        // button and has a frame at full alpha.
        return Enumerable.Range(0, 18).Where(i => scroll.listChars[i].activeSelf && Enter(scroll, i).interactable
            && scroll.listCombos[i].transform.GetChild(0).GetComponent<Image>().color.a == 1f).ToArray();
    }

    [Fact]
    public void TournamentDrawsOpponentsAndStagesAndEntersWithAnOpenFighterOnly()
    {
        Unlock("Cell", "stage1", "stage2", "stage3", "stage4", "stage5");
        Scene scene = Load("ScrollItem");
        ScrollItem scroll = scene.scene.Find<ScrollItem>();
        // Ten opponents are stored under player20 to player29, all different and all from the
        // tournament roster; the first five stages are the five unlocked ones in any order, and
        // every later stage is one of them.
        string[] opponents = Enumerable.Range(0, 10).Select(i => PlayerPrefs.GetString("player2" + i)).ToArray();
        Assert.Equal(10, opponents.Distinct().Count());
        Assert.Subset(MenuScene.TournamentRoster.ToHashSet(), opponents.ToHashSet());
        string[] stages = Enumerable.Range(0, 10).Select(i => PlayerPrefs.GetString("stageTournament" + i)).ToArray();
        Assert.Equal(new[] { "stage1", "stage2", "stage3", "stage4", "stage5" }, stages.Take(5).OrderBy(s => s));
        Assert.Subset(new HashSet<string> { "stage1", "stage2", "stage3", "stage4", "stage5" }, stages.ToHashSet());

        Type(scene, "click Ready");
        Assert.True(scroll.canvas1.gameObject.activeSelf && scroll.mainGO.activeSelf);
        Assert.False(scroll.canvas2.gameObject.activeSelf);
        Assert.Equal(new[] { 0 }, Lit(scroll));
        // Slot 0 is drawn with red 0, shown black as locked, and slot 5 with red 1, the unlocked
        // Cell.
        Assert.Equal(new[] { 0f, 1f }, new[] { 0, 5 }.Select(i => scroll.listChars[i].GetComponent<SpriteRenderer>().color.r));
        Type(scene, "click GokuEnter");                  // Goku is locked: shown black and refused
        Assert.Null(SceneManager.requested);
        for (int i = 0; i < 6; i++) Type(scene, "click Next");
        Type(scene, "click Previous");
        // Six Next clicks and one Previous leave slot 5 lit, and its enter button asks for Cell
        // against the first opponent drawn.
        Assert.Equal(new[] { 5 }, Lit(scroll));
        Type(scene, "click CellEnter");
        Assert.Equal("Cell", PlayerPrefs.GetString("player1"));
        Assert.Equal("Cell" + opponents[0], SceneManager.requested);
        Assert.Equal(new[] { "BannerObject", "Interstitial" }, AdManager.Instance.asked);
        // Ready, the refusal, seven scroll clicks, one entry: each button answers once.
        Assert.Equal(new[] { "button1", "button2" }.Concat(Enumerable.Repeat("button1", 8)), Clicks);
    }

    [Fact]
    public void TournamentScrollStaysWithinTheRosterAndFollowsTheCurrentFighter()
    {
        Scene scene = Load("ScrollItem");
        ScrollItem scroll = scene.scene.Find<ScrollItem>();
        Assert.Equal("no button for Previous", Program.Play(scene, "click Previous"));   // the scroll is shown after Ready
        // curPosition starts at 1 and Previous does not take it lower.
        Assert.Equal(1, scroll.curPosition);
        Type(scene, "click Ready", "click Previous");
        Assert.Equal(1, scroll.curPosition);
        for (int i = 0; i < 7; i++) Type(scene, "click Next");
        Assert.Equal(1f, scroll.scrollRect.horizontalNormalizedPosition, 4);
        for (int i = 0; i < 12; i++) Type(scene, "click Next");
        // Nineteen Next clicks from position 1 would reach 20, but the scroll stops at 18, which
        // is slot index 17.
        Assert.Equal(18, scroll.curPosition);
        Assert.Equal(new[] { 17 }, Lit(scroll));
        Assert.Equal(4.3333f, scroll.scrollRect.horizontalNormalizedPosition, 3);
        Type(scene, "Escape");
        Assert.Equal("MainMenu", SceneManager.requested);
    }

    [Fact]
    public void TournamentHintsHideAfterTheFirstEntry()
    {
        Unlock("Goku");
        Scene scene = Load("ScrollItem");
        Type(scene, "click Ready");
        Assert.True(scene.scene.Find<ScrollItem>().tapHere1.activeSelf);
        // Goku is unlocked here, so this entry goes through, and a new load after Host.Reset
        // starts with both hints hidden.
        Type(scene, "click GokuEnter");
        Host.Reset();
        ScrollItem scroll = Load("ScrollItem").scene.Find<ScrollItem>();
        Assert.False(scroll.tapHere1.activeSelf || scroll.tapHere2.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndQuitAsksBeforeLeaving()
    {
        FightScene fight = (FightScene)Load("VegetaCell");
        Pause pause = fight.scene.Find<Pause>();
        // Pause sets the time scale to 0, shows both pause panels and disables the player body;
        // Resume puts the time scale back and hides the panels.
        Type(fight, "click PauseButton");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pause.backgroundHUD2.activeSelf && pause.HUD2.activeSelf);
        Assert.False(fight.player.enabled);
        Type(fight, "click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(pause.backgroundHUD2.activeSelf || pause.HUD2.activeSelf);

        // Quit swaps panel 2 for panel 3, and No swaps back without asking for another scene.
        Type(fight, "click PauseButton", "click Quit");
        Assert.True(pause.HUD3.activeSelf && !pause.HUD2.activeSelf);
        Type(fight, "click No");
        Assert.True(pause.HUD2.activeSelf && !pause.HUD3.activeSelf);
        Assert.Equal("VegetaCell", SceneManager.requested);
        // Yes asks for MainMenu and puts back the time scale and the player body before the scene
        // changes.
        Type(fight, "click Quit", "click Yes");
        Assert.Equal("MainMenu", SceneManager.requested);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(fight.player.enabled);
    }
}
