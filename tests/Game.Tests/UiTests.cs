using System.Linq;
using UnityEngine;
using Xunit;

// The small jobs the example's scenes carry: the sound switch, the fighters' shadows, the buttons' effects, the
// enemy's level, ads.
public class UiTests : World
{
    // The menu's music and button clicks follow the switch, and its two buttons change places.
    [Fact]
    public void SoundSwitchMutesAndPlaysTheMenuAndFlipsItsButtons()
    {
        Scene menu = Load("SelectSence");
        StatusSound status = menu.scene.Find<StatusSound>();
        AudioSource music = menu.scene.Find<MainMenuSound>().GetComponent<AudioSource>();
        AudioSource clicks = menu.scene.Find<AudioButtons>().GetComponent<AudioSource>();
        Assert.True(status.playSound.activeSelf && !status.stopSound.activeSelf);
        Assert.True(music.isPlaying && !music.mute);

        Type(menu, "click PlaySound", "click Player1Select");
        Assert.True(status.stopSound.activeSelf && !status.playSound.activeSelf);
        Assert.True(music.mute);
        // The click typed while muted is not recorded.
        Assert.Empty(clicks.played);

        Type(menu, "click StopSound", "click Player2Select");
        Assert.True(status.playSound.activeSelf && !status.stopSound.activeSelf);
        Assert.False(music.mute);
        Assert.Equal(new[] { "button1" }, clicks.played);
    }

    [Fact]
    public void SceneEnteredWhileMutedShowsTheStopButtonAndSilencesTheMusic()
    {
        // The static flag is set before the scene loads, so the scene reads it on entering.
        MuteAllSound.isMuteAll = true;
        Scene menu = Load("SelectSence");
        StatusSound status = menu.scene.Find<StatusSound>();
        Assert.True(status.stopSound.activeSelf && !status.playSound.activeSelf);
        Assert.True(menu.scene.Find<MainMenuSound>().GetComponent<AudioSource>().mute);
    }

    static ShadowPlayer Shadow(AbstractPlayer fighter) { return fighter.GetComponentInChildren<ShadowPlayer>(); }

    // A shadow lies on the ground under its fighter, a little behind and tilted, takes its sprite and its walk
    // offsets mirrored by facing, and drops out of sight while the fighter is in the air.
    [Fact]
    public void ShadowsFollowTheirFightersSpriteWalkAndJump()
    {
        FightScene fight = (FightScene)Load("VegetaCell");
        fight.brain.enabled = false;
        ShadowPlayer shadow = Shadow(fight.player);
        shadow.diToiPosition = new Vector3(0.5f, -1f);
        shadow.diLuiPosition = new Vector3(-0.2f, -1f);
        fight.player.sr.sprite = new Sprite { name = "VegetaIdle" };
        Type(fight, "x30");
        Assert.Equal("VegetaIdle", shadow.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new Vector3(0.3f, -1f), shadow.transform.localPosition);
        Assert.Equal(10f, shadow.transform.localEulerAngles.z, 3);
        // The opponent faces the other way, so its offset and tilt come out negated: -0.3, and 350
        // degrees, which is -10.
        Assert.Equal(new Vector3(-0.3f, -1f), Shadow(fight.opponent).transform.localPosition);
        Assert.Equal(350f, Shadow(fight.opponent).transform.localEulerAngles.z, 3);

        Type(fight, "D x10");
        // Walking right, the player, who faces right, takes diToiPosition; walking left, it takes
        // diLuiPosition.
        Assert.Equal(new Vector3(0.5f, -1f), shadow.transform.localPosition);
        Type(fight, "x30", "A x10");
        Assert.Equal(new Vector3(-0.2f, -1f), shadow.transform.localPosition);
        Type(fight, "x30", "W x5");
        // In the air the shadow drops to -12, out of sight.
        Assert.Equal(-12f, shadow.transform.localPosition.y);
        Type(fight, "x120");
        // Once landed, the shadow is back on the ground at -1.
        Assert.Equal(-1f, shadow.transform.localPosition.y);
    }

    [Fact]
    public void ButtonsGrowWhilePressedAndTheHintsBob()
    {
        Scene menu = Load("SelectSence");
        GameObject start = GameObject.Find("Start"), hint = GameObject.Find("TapHere1");
        Type(menu, "down Start");
        Assert.Equal(new Vector3(1.2f, 1.2f, 0), start.transform.localScale);
        // Only the pressed button grows.
        Assert.Equal(Vector3.one, GameObject.Find("Goku").transform.localScale);
        Type(menu, "up Start");
        Assert.Equal(new Vector3(1f, 1f, 0), start.transform.localScale);

        float top = 0;
        for (int i = 0; i < 24; i++) { Type(menu, ""); top = System.Math.Max(top, hint.transform.position.y); }
        // With precision 0, the hint's top rounds to 10 within 24 frames.
        Assert.Equal(10f, top, 0);
        Type(menu, "x25");
        Assert.InRange(hint.transform.position.y, -1f, 1f);  // back down, within two frames' steps
    }

    [Fact]
    public void EnemyLevelFollowsTheTournamentMatch()
    {
        Assert.Equal(1, Level(0));
        // Levels grow by about seven a match: match m lies within 7m − 2 to 7m + 1, so match 4
        // falls between 26 and 29.
        for (int match = 1; match <= 8; match++) Assert.InRange(Level(match), 7 * match - 2, 7 * match + 1);
        Assert.Equal(60, Level(9));
        Assert.Equal(60, Level(-1));                     // no tournament: a versus fight
    }

    // Each match is a fight scene of its own, loaded after the menu stored the match.
    static int Level(int match)
    {
        // Each call resets the host first, so only one fight scene is searched.
        Host.Reset();
        PlayerPrefs.SetInt("match", match);
        return Load("VegetaCell").scene.Find<LevelEnemy>().curLevel;
    }

    [Fact]
    public void AdButtonsAskForTheirAdAndTheBundleTestPlacesItsFirstPrefab()
    {
        Scene ads = Load("TestAdClick");
        Type(ads, "click Ad", "click Video");
        Assert.Equal(new[] { "Unity:video:rewarded", "Interstitial" }, AdManager.Instance.asked);
        Assert.Equal(new[] { "button1" }, ads.scene.Find<AudioButtons>().GetComponent<AudioSource>().played);

        Host.Reset();
        Load("TestAssetBundle");
        // The bundle test places exactly one clone.
        GameObject placed = Host.Objects.Single(g => g.name.EndsWith("(Clone)"));
        Assert.Equal("Goku(Clone)", placed.name);
        Assert.Equal(new Vector3(2, 3), placed.transform.position);
    }
}
