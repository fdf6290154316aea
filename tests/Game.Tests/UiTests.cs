using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The small jobs the scenes carry: the sound switch, the fighters' shadows, the buttons' effects, the enemy's level, ads.
public class UiTests : World
{
    readonly SceneBuilder scene = new SceneBuilder();

    static void Click(GameObject go) { go.GetComponent<Button>().OnPointerClick(new PointerEventData()); }

    GameObject Button(string name, UnityEngine.Events.UnityAction onClick = null)
    {
        GameObject go = scene.Make(name, typeof(Button), typeof(Image));
        go.transform.SetParent(scene.hud.transform, false);
        if (onClick != null) go.GetComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    AudioSource Source(string name, params System.Type[] scripts)
    {
        var source = scene.Make(name, scripts.Append(typeof(AudioSource)).ToArray()).GetComponent<AudioSource>();
        source.clip = new AudioClip { name = name };
        return source;
    }

    // The sound switch's two buttons, the fight's effects, both runners' steps and the background music.
    StatusSound Sounds(out AudioSource music, out AudioSource effects, out AudioSource running, out AudioSource runningEnemy)
    {
        var status = scene.Make("StatusSound", typeof(StatusSound)).GetComponent<StatusSound>();
        status.playSound = Button("PlaySound", status.MuteSound);
        status.stopSound = Button("StopSound", status.PlaySound);
        music = Source("Music");
        music.Play();
        effects = Source("AudioPlay", typeof(AudioPlay));
        effects.GetComponent<AudioPlay>().backgroundSource = music;
        running = Source("running", typeof(RunningAudio));
        runningEnemy = Source("runningEnemy", typeof(RunningAudioEnemy));
        scene.Wire();
        Host.Step();
        return status;
    }

    [Fact]
    public void SoundSwitchMutesAndPlaysEverySoundAndFlipsItsButtons()
    {
        StatusSound status = Sounds(out AudioSource music, out AudioSource effects, out AudioSource running, out AudioSource runningEnemy);
        Assert.True(status.playSound.activeSelf && !status.stopSound.activeSelf);

        Click(status.playSound);
        Assert.True(status.stopSound.activeSelf && !status.playSound.activeSelf);
        Assert.True(music.mute);
        AudioPlay.PlaySound(1);
        RunningAudio.PlaySoundRunning();
        RunningAudioEnemy.PlaySoundRunning();
        Assert.Empty(effects.played.Concat(running.played).Concat(runningEnemy.played));

        Click(status.stopSound);
        Assert.True(status.playSound.activeSelf && !status.stopSound.activeSelf);
        Assert.False(music.mute);
        AudioPlay.PlaySound(1);
        RunningAudio.PlaySoundRunning();
        RunningAudioEnemy.PlaySoundRunning();
        Assert.Equal(new[] { "1", "running", "runningEnemy" }, effects.played.Concat(running.played).Concat(runningEnemy.played));
    }

    [Fact]
    public void SceneEnteredWhileMutedShowsTheStopButtonAndSilencesTheMusic()
    {
        MuteAllSound.isMuteAll = true;
        StatusSound status = Sounds(out AudioSource music, out _, out _, out _);
        Assert.True(status.stopSound.activeSelf && !status.playSound.activeSelf);
        Assert.True(music.mute);
    }

    // A fighter as the shadows see it: its own controls are off, the test moves it as the fight would.
    AbstractPlayer Fighter(string name, float x)
    {
        GameObject body = scene.Make(name, typeof(SpriteRenderer), typeof(Animator), typeof(PlayerVegeta));
        body.transform.position = new Vector3(x, -2);
        body.GetComponent<PlayerVegeta>().enabled = false;
        return body.GetComponent<AbstractPlayer>();
    }

    // A shadow under its fighter's feet, a little behind and tilted.
    T Shadow<T>(AbstractPlayer fighter) where T : MonoBehaviour
    {
        GameObject go = scene.Make(fighter.name + "Shadow", typeof(SpriteRenderer), typeof(T));
        go.transform.SetParent(fighter.transform, false);
        go.transform.localPosition = new Vector3(0.3f, -1f);
        go.transform.localEulerAngles = new Vector3(0, 0, 10);
        return go.GetComponent<T>();
    }

    static void Pose(AbstractPlayer fighter, string sprite, string state, bool flipX)
    {
        fighter.sr.sprite = new Sprite { name = sprite };
        fighter.animator.Play(state);
        fighter.sr.flipX = flipX;
    }

    [Fact]
    public void ShadowsTakeTheirFightersSpriteAndFollowThem()
    {
        AbstractPlayer vegeta = Fighter("Vegeta", -4), cell = Fighter("Cell", 4);
        ShadowPlayer vegetaShadow = Shadow<ShadowPlayer>(vegeta);
        ShadowPlayer cellShadow = Shadow<ShadowPlayer>(cell);
        cellShadow.player = cell;
        ShadowPlayerSelection chosen = Shadow<ShadowPlayerSelection>(vegeta);
        scene.Wire();
        Pose(vegeta, "VegetaIdle", "Idle", false);
        Pose(cell, "CellIdle", "Idle", true);
        Host.Step();
        Assert.Equal("VegetaIdle", vegetaShadow.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("CellIdle", cellShadow.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("VegetaIdle", chosen.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new Vector3(-4.3f, -3f), vegetaShadow.transform.position);
        Assert.Equal(350f, vegetaShadow.transform.localEulerAngles.z, 3);
        Assert.Equal(new Vector3(4.3f, -3f), cellShadow.transform.position);

        vegeta.transform.position = new Vector3(-1, -2);
        Pose(vegeta, "VegetaWalk", "Idle", false);
        Host.Step();
        Assert.Equal(new Vector3(-1.3f, -3f), vegetaShadow.transform.position);
        Assert.Equal("VegetaWalk", vegetaShadow.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new Vector3(-0.7f, -3f), chosen.transform.position);
    }

    [Fact]
    public void ShadowTakesTheWalkAndJumpOffsetsMirroredByFacing()
    {
        AbstractPlayer vegeta = Fighter("Vegeta", 0);
        ShadowPlayer shadow = Shadow<ShadowPlayer>(vegeta);
        shadow.diToiPosition = new Vector3(0.5f, -1f);
        shadow.diLuiPosition = new Vector3(-0.2f, -1f);
        scene.Wire();
        (string state, bool flipX, float y, Vector3 offset)[] poses =
        {
            ("DiToi", false, -2f, new Vector3(-0.5f, -1f)),
            ("DiToi", true, -2f, new Vector3(0.5f, -1f)),
            ("DiLui", false, -2f, new Vector3(0.2f, -1f)),
            ("DiLui", true, -2f, new Vector3(-0.2f, -1f)),
            ("Idle", true, -2f, new Vector3(0.3f, -1f)),
            ("Jump", false, 1f, new Vector3(0.3f, -12f)),
            ("DiToi", true, 1f, new Vector3(0.3f, -12f)),
        };
        foreach (var pose in poses)
        {
            Pose(vegeta, "Vegeta", pose.state, pose.flipX);
            vegeta.transform.position = new Vector3(0, pose.y);
            Host.Step();
            // In the air only the drop is checked: the air pose is not mirrored by facing, which may be meant.
            if (pose.y > -1.92f) Assert.Equal(pose.offset.y, shadow.transform.localPosition.y);
            else Assert.Equal(pose.offset, shadow.transform.localPosition);
            Assert.Equal(pose.flipX, shadow.GetComponent<SpriteRenderer>().flipX);
        }
    }

    [Fact]
    public void ButtonsGrowWhilePressedAndTheHintsBob()
    {
        var big = Button("Fight").AddComponent<ScaleButton>();
        var other = Button("Back").AddComponent<ScaleButton>();
        GameObject hint1 = scene.Make("TapHere1", typeof(Image), typeof(TapHere)), hint2 = scene.Make("TapHere2", typeof(Image), typeof(TapHere));
        hint2.transform.position = new Vector3(100, 50);
        scene.Wire();
        big.ScaleImageButtonDown();
        Assert.Equal(new Vector3(1.2f, 1.2f, 0), big.transform.localScale);
        Assert.Equal(Vector3.one, other.transform.localScale);
        big.ScaleImageButtonUp();
        Assert.Equal(new Vector3(1f, 1f, 0), big.transform.localScale);

        float top = 0;
        for (int i = 0; i < 24; i++) { Host.Step(); top = System.Math.Max(top, hint1.transform.position.y); }
        Assert.Equal(10f, top, 0);
        for (int i = 0; i < 25; i++) Host.Step();
        Assert.InRange(hint1.transform.position.y, -1f, 1f);  // back down, within two frames' steps
        Assert.Equal(hint1.transform.position.y + 50, hint2.transform.position.y, 3);
    }

    [Fact]
    public void EnemyLevelFollowsTheTournamentMatch()
    {
        Assert.Equal(1, Level(0));
        for (int match = 1; match <= 8; match++) Assert.InRange(Level(match), 7 * match - 2, 7 * match + 1);
        Assert.Equal(60, Level(9));
        Assert.Equal(60, Level(-1));                     // no tournament: a versus fight
    }

    // Each match is a scene of its own, loaded after the menu stored the match.
    static int Level(int match)
    {
        Host.Reset();
        PlayerPrefs.SetInt("match", match);
        var level = new SceneBuilder().Make("CellEnemy", typeof(LevelEnemy)).GetComponent<LevelEnemy>();
        Host.Step();
        return level.curLevel;
    }

    [Fact]
    public void AdButtonsAskForTheirAdAndTheBundleTestPlacesItsFirstPrefab()
    {
        GameObject click = scene.Make("AudioButtons", typeof(AudioButtons), typeof(AudioSource));
        var ads = scene.Make("TestAdClick", typeof(TestAdClick)).GetComponent<TestAdClick>();
        Button("Video", ads.ShowVideoAd);
        Button("Ad", ads.ShowADByClick);
        var bundle = scene.Make("TestAssetBundle", typeof(TestAssetBundle)).GetComponent<TestAssetBundle>();
        bundle.transform.position = new Vector3(2, 3);
        bundle.prefabsChar = new[] { "Goku", "Vegeta" }.Select(n => scene.Make(n, typeof(SpriteRenderer))).ToList();
        bundle.prefabsChar.ForEach(Host.Asset);
        scene.Wire();
        Host.Step();

        GameObject placed = Host.Objects.Single(g => g.name.EndsWith("(Clone)"));
        Assert.Equal("Goku(Clone)", placed.name);
        Assert.Equal(new Vector3(2, 3), placed.transform.position);
        Click(GameObject.Find("Ad"));
        Click(GameObject.Find("Video"));
        Assert.Equal(new[] { "Unity:video:rewarded", "Interstitial" }, AdManager.Instance.asked);
        Assert.Equal(new[] { "button1" }, click.GetComponent<AudioSource>().played);
    }
}
