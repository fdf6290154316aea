using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Where the game goes from a fight (ChangeScene, Pause) and the sound switch (StatusSound, MuteAllSound).
public class SceneChangeTests : World
{
    // The player's punch kills the opponent (brain off, next to the player, one hit from death); then the
    // death sequence plays past its 7 seconds and on.
    static FightScene WonFight()
    {
        FightScene fight = FightTests.Close();
        fight.enemy.hpEnemy = 10;
        Frames(fight, 1, KeyCode.H);
        // 480 frames are 8 seconds at 60 frames a second, past the 7-second death sequence.
        Frames(fight, 480);
        return fight;
    }

    // ScrollItem starts a tournament at match 0 and names the ten opponents "player20".."player29".
    [Theory]
    [InlineData(0, "VegetaFrieza", 1)]
    [InlineData(9, "MainMenu", -1)]
    public void WonTournamentFightGoesOnToTheNextMatchOrBackToTheMenuAfterTheLast(int match, string scene, int next)
    {
        PlayerPrefs.SetInt("tournament", match);
        PlayerPrefs.SetInt("match", match);
        // The next opponent is stored so the won match leads on to Vegeta against Frieza.
        PlayerPrefs.SetString("player2" + (match + 1), "Frieza");
        FightScene fight = WonFight();
        Assert.Equal("WIN", fight.banner.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(scene, SceneManager.requested);
        // The matches run 0 to 9. After the last, both keys go back to -1, the versus value.
        Assert.Equal(next, PlayerPrefs.GetInt("match"));
        Assert.Equal(next, PlayerPrefs.GetInt("tournament"));
    }

    // The sound is switched off in the menu (StatusSound), then the fight is loaded with its own sources.
    [Fact]
    public void MutingSilencesPunchesRunningAndClicksAndUnmutingBringsThemBack()
    {
        // The switch is clicked in the menu and must still hold after Host.Reset, when the fight
        // loads.
        Scene menu = Scene.Load("SelectSence", out _);
        menu.Step();
        Assert.Null(Program.Play(menu, "click PlaySound"));
        Assert.True(GameObject.Find("StopSound").activeSelf);
        Host.Reset();

        FightScene fight = FightScene.Load("Vegeta", "Cell");
        StatusSound status = fight.scene.Find<StatusSound>();
        AudioPlay audioPlay = Object.FindObjectOfType<AudioPlay>();
        AudioSource punches = audioPlay.GetComponent<AudioSource>();
        AudioSource running = Object.FindObjectOfType<RunningAudio>().GetComponent<AudioSource>();
        AudioSource clicks = Object.FindObjectOfType<AudioButtons>().GetComponent<AudioSource>();
        running.clip = new AudioClip { name = "running" };
        Pause pause = fight.scene.Find<Pause>();
        Frames(fight, 1);
        Assert.True(audioPlay.backgroundSource.mute);
        Assert.True(status.stopSound.activeSelf && !status.playSound.activeSelf);
        AudioPlay.PlaySound(0);
        pause.PauseGame();
        pause.ResumeGame();
        Run(fight);
        Frames(fight, 5);
        // While muted nothing is recorded, even sounds asked for directly.
        Assert.Empty(punches.played);
        Assert.Empty(running.played);
        Assert.Empty(clicks.played);

        Assert.Null(Program.Play(fight, "click StopSound"));
        Assert.True(status.playSound.activeSelf);
        AudioPlay.PlaySound(0);
        pause.PauseGame();
        pause.ResumeGame();
        Frames(fight, 5);
        Assert.Empty(running.played); // standing, no running sound
        Run(fight);
        // PlaySound(0) is recorded as "0".
        Assert.Equal(new[] { "0" }, punches.played);
        Assert.NotEmpty(running.played);
        Assert.Equal(new[] { "button1", "button1" }, clicks.played);

        // Switched off mid-fight, the running already sounding is silenced at once.
        Assert.Null(Program.Play(fight, "click PlaySound"));
        Assert.True(running.mute);
    }
}
