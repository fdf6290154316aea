/*
 * Tests fire Vegeta's skill animation events with SendMessage on the player, step frames, then
 * check the SkillDragonBallNormal blasts this spawns, the camera shake on a hit and the
 * after-image a SkillDragonBall leaves. Fight() loads the fight, switches the AI brain off after
 * one frame, and lets ten more frames pass before any skill is fired. Blast finds a blast by its
 * movement type, and Heading turns two positions into a unit direction so angles can be compared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Skills as the animation events fire them: Vegeta's ki blasts (SkillDragonBallNormal), the camera shake on a hit,
// and the after-image (GhostTrail) a SkillDragonBall leaves.
public class SkillTests : World
{
    // Vegeta faces the opponent (right) with the AI's brain off.
    static FightScene Fight()
    {
        FightScene fight = FightScene.Load("Vegeta", "Cell");
        Frames(fight, 1);
        // The brain is switched off only after the first frame has run.
        fight.brain.enabled = false;
        Frames(fight, 10);
        return fight;
    }

    static SkillDragonBallNormal Blast(SkillDragonBallNormal.TypeMovement kind)
    {
        // Single throws if there is no blast of that kind or more than one, so a test may fire
        // each kind at most once.
        return Object.FindObjectsOfType<SkillDragonBallNormal>().Single(b => b.controllerMovement == kind);
    }

    static Vector3 Heading(Vector3 from, Vector3 to)
    {
        // If the blast has not moved, the length is zero and the components come out NaN, so call
        // this only after frames have passed.
        return (to - from) / (to - from).magnitude;
    }

    [Fact]
    public void BlastsFlyTheirPathsAndLeaveWhenSpent()
    {
        FightScene fight = Fight();
        fight.player.SendMessage("Skill13");
        fight.player.SendMessage("Skill1");
        fight.player.SendMessage("Skill12");
        SkillDragonBallNormal straight = Blast(SkillDragonBallNormal.TypeMovement.Type1);
        SkillDragonBallNormal slanting = Blast(SkillDragonBallNormal.TypeMovement.Type2);
        SkillDragonBallNormal held = Blast(SkillDragonBallNormal.TypeMovement.Type5);
        Assert.Equal("SkillPlayer", straight.tag);
        Vector3 a = straight.transform.position, b = slanting.transform.position, c = held.transform.position;
        Frames(fight, 30);
        Vector3 flown = straight.transform.position - a;
        // In 30 frames the straight blast covers more than 4 units along x and none along y.
        Assert.True(flown.x > 4f);
        Assert.Equal(0f, flown.y, 3);
        // Type2 slants down ahead at the 50 degrees Skill1 gives it.
        Vector3 slant = Heading(b, slanting.transform.position);
        // 0.766 and -0.643 are cos 50° and -sin 50°, so the blast heads forward and down at 50
        // degrees.
        Assert.Equal(0.766f, slant.x, 2);
        Assert.Equal(-0.643f, slant.y, 2);
        // Type5 waits for the second event.
        Assert.Equal(c, held.transform.position);
        fight.player.SendMessage("Skill12Run");
        Frames(fight, 30);
        Vector3 released = Heading(c, held.transform.position);
        Assert.Equal(0.766f, released.x, 2);
        Assert.Equal(-0.643f, released.y, 2);
        // Seventy frames after firing, both moving blasts are gone, and the destroyed objects
        // compare false. The held blast was only released 40 frames ago, so it is still there.
        Frames(fight, 40);
        Assert.False(straight);
        Assert.False(slanting);
        Assert.True(held);
        Frames(fight, 30);
        Assert.False(held);
    }

    [Fact]
    public void BlastNeverReleasedLeavesAfterItsWait()
    {
        FightScene fight = Fight();
        fight.player.SendMessage("Skill12");
        SkillDragonBallNormal held = Blast(SkillDragonBallNormal.TypeMovement.Type5);
        // The unreleased blast is still alive after 230 frames and gone by 250, so its wait ends
        // in between.
        Frames(fight, 230);
        Assert.True(held);
        Frames(fight, 20);
        Assert.False(held);
    }

    [Fact]
    public void SkillPlayerBlastTouchingTheOpponentLowersItsHealthAndShakesTheCamera()
    {
        FightScene fight = Fight();
        CameraStage camera = Object.FindObjectOfType<CameraStage>();
        Vector3 stood = camera.transform.position = new Vector3(0, 1, -10);
        AudioSource punches = Object.FindObjectOfType<AudioPlay>().GetComponent<AudioSource>();
        fight.player.SendMessage("Skill13");
        // The loop stops at the first drop in health or after 60 frames. One hit takes 10 of the
        // 100.
        for (int i = 0; i < 60 && fight.enemy.hpEnemy == 100; i++) Frames(fight, 1);
        Assert.Equal(90, fight.enemy.hpEnemy);
        Assert.True(camera.isShake);
        Assert.Single(punches.played);
        bool moved = false;
        for (int i = 0; i < 30; i++)
        {
            Frames(fight, 1);
            moved |= camera.transform.position != stood;
        }
        Assert.True(moved);
        Assert.False(camera.isShake);
        Assert.Equal(stood, camera.transform.position);
        // Health is still 90 after the shake ends, so the blast hit only once.
        Assert.Equal(90, fight.enemy.hpEnemy);
    }

    [Fact]
    public void GhostTrailShowsTheSkillsSpriteFadesAndLeaves()
    {
        var scene = new SceneBuilder();
        scene.Make("Main Camera", typeof(Camera), typeof(CameraStage));
        GameObject skill = scene.Make("Skill5", typeof(SpriteRenderer), typeof(SkillDragonBall));
        SpriteRenderer sr = skill.GetComponent<SpriteRenderer>();
        sr.sprite = new Sprite { name = "kamehameha" };
        sr.flipX = true;
        scene.Wire();
        // One step is enough for the SkillDragonBall to leave exactly one GhostTrail, which copies
        // its sprite and flipX.
        Host.Step();
        GhostTrail ghost = Object.FindObjectsOfType<GhostTrail>().Single();
        SpriteRenderer image = ghost.GetComponent<SpriteRenderer>();
        Assert.Same(sr.sprite, image.sprite);
        Assert.True(image.flipX);
        Assert.Equal(1f, image.color.a);
        // Ten steps in, the alpha has faded partway; by twenty steps the trail is destroyed.
        for (int i = 0; i < 9; i++) Host.Step();
        Assert.InRange(image.color.a, 0.1f, 0.9f);
        for (int i = 0; i < 10; i++) Host.Step();
        Assert.False(ghost);
        for (int i = 0; i < 60; i++) Host.Step();
        Assert.Empty(Object.FindObjectsOfType<GhostTrail>());
    }
}
