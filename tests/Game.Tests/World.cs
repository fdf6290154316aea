using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty world: the engine's state is static, as Unity's is.
public abstract class World : IDisposable
{
    protected World()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        MuteAllSound.isMuteAll = false;
        AdManager.Instance.asked.Clear();
        UnityEngine.SceneManagement.SceneManager.requested = null;
    }

    public virtual void Dispose()
    {
        // Errors the host logged during the test fail it here, before the reset wipes them.
        Assert.Empty(Host.errors);
        Host.Reset();
    }

    // A scene of the example's, loaded with its first frame played, and lines typed into it.
    protected static Scene Load(string name)
    {
        Scene scene = Scene.Load(name, out _);
        scene.Step();
        return scene;
    }

    protected static void Type(Scene scene, params string[] lines)
    {
        // Any line for which Program.Play returns non-null fails the test.
        foreach (string line in lines) Assert.Null(Program.Play(scene, line));
    }

    protected static void Frames(FightScene fight, int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Hold(keys);
            fight.Step();
        }
    }

    // A double tap of D, then D held: the body runs forward.
    protected static void Run(FightScene fight)
    {
        Frames(fight, 1, KeyCode.D);
        // Two frames with no key release D, so the hold that follows counts as a second tap.
        Frames(fight, 2);
        Frames(fight, 5, KeyCode.D);
    }
}
