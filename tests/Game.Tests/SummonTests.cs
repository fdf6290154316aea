using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Summons and boss skills next to their owner, and the skill effects that play out and end.
public class SummonTests : World
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test builds its scene afresh.
    /// </summary>
    readonly SceneBuilder scene = new SceneBuilder();

    // The stage: its camera and its edges.
    void Stage()
    {
        scene.Make("Main Camera", typeof(Camera), typeof(CameraStage));
        (scene.roles["chan1"] = scene.Make("chan1")).transform.position = new Vector3(8, 0);
        (scene.roles["chan2"] = scene.Make("chan2")).transform.position = new Vector3(-8, 0);
    }

    // The owner: a bare character piece standing at the origin.
    GameObject Owner(Type type, int swap = 1)
    {
        Stage();
        GameObject owner = scene.Make(type.Name, typeof(Animator), typeof(SpriteRenderer), type);
        ((AbstractPlayer)owner.GetComponent(type)).swap = swap;
        return owner;
    }

    // A point of the scene that moves with the owner.
    Transform Point(GameObject owner, float x, float y = 0)
    {
        GameObject point = scene.Make("point");
        // worldPositionStays is false, so the local position below is relative to the owner.
        point.transform.SetParent(owner.transform, false);
        point.transform.localPosition = new Vector3(x, y);
        return point.transform;
    }

    static void Frames(int n) { for (int i = 0; i < n; i++) Host.Step(); }

    // Koromaru runs out ahead of its owner (forward is -x while the owner's swap is 1), strikes with bool AttackN on,
    // and comes back to its place by the owner; its points turn round with the owner.
    [Theory]
    [InlineData("Koromaru", "PlayerKen", 1, 1)]
    [InlineData("Koromaru", "PlayerKen", 2, 1)]
    [InlineData("Koromaru", "PlayerKen", 3, -1)]
    [InlineData("KoromaruEnemy", "PlayerKenAI", 1, -1)]
    [InlineData("KoromaruEnemy", "PlayerKenAI", 2, 1)]
    [InlineData("KoromaruEnemy", "PlayerKenAI", 3, 1)]
    public void KoromaruAttacksAndComesBack(string summon, string owner, int attack, int swap)
    {
        GameObject ken = Owner(SceneBuilder.GameType(owner), swap);
        Type type = SceneBuilder.GameType(summon);
        GameObject dog = scene.Make(summon, typeof(Animator), typeof(SpriteRenderer), type);
        dynamic pet = dog.GetComponent(type);
        pet.positionKen = ken.transform;
        pet.positionPet = Point(ken, 1.5f);
        pet.positionAttack1 = Point(ken, -4);
        pet.positionAttack2 = Point(ken, -3);
        pet.v = 0.1f; pet.a = 0.6f; pet.alpha = 1f;
        // The dog starts at its place, 1.5 on the side of the owner that swap picks.
        dog.transform.position = new Vector3(1.5f * swap, 0);
        scene.Wire();
        // Two steps run first, so the pieces have started before the attack flag is set.
        Frames(2);
        type.GetField("isAttack" + attack).SetValue(pet, true);
        float ahead = 0;
        var bools = new HashSet<string>();
        for (int i = 0; i < 200; i++)
        {
            Host.Step();
            // This is how far the dog went forward of its place: 1.5 − x × swap. With swap 1, x =
            // -1 gives 2.5; with swap -1 the sign of x flips.
            ahead = Math.Max(ahead, (1.5f - dog.transform.position.x * swap));
            bools.UnionWith(dog.GetComponent<Animator>().TrueBools());
        }
        Assert.Contains("Attack" + attack, bools);
        Assert.True(ahead > 0.5f);
        Assert.False((bool)type.GetField("isAttack" + attack).GetValue(pet));
        // The dog is back within 0.3 of its place.
        Assert.InRange(dog.transform.position.x * swap, 1.2f, 1.8f);
    }

    // The boss skill teleports beside its owner to each attack's point and plays the attacks of its chain in turn
    // (bools AttackN), then teleports back to its place by the owner and idles.
    [Theory]
    [InlineData("Izanagi", "PlayerYu", "Attack1 Attack2 Attack6", "SkillPlayer")]
    [InlineData("Izanagi", "PlayerYu", "Attack4 Attack7 Attack8", "SkillPlayer")]
    [InlineData("Izanagi", "PlayerYu", "Attack5", "SkillPlayer")]
    [InlineData("IzanagiEnemy", "PlayerYuAI", "Attack1 Attack2 Attack6", "SkillEnemy")]
    [InlineData("IzanagiEnemy", "PlayerYuAI", "Attack4 Attack7 Attack8", "SkillEnemy")]
    [InlineData("IzanagiEnemy", "PlayerYuAI", "Attack3", "SkillEnemy")]
    public void IzanagiPlaysItsChainAndReturns(string boss, string owner, string chain, string tag)
    {
        GameObject yu = Owner(SceneBuilder.GameType(owner));
        Type type = SceneBuilder.GameType(boss);
        GameObject izanagi = scene.Make(boss, typeof(Animator), typeof(SpriteRenderer), type);
        dynamic skill = izanagi.GetComponent(type);
        skill.yuPlayer = yu;
        skill.positionBoss = Point(yu, 2, 1);
        // There are nine points, with the sixth pair named 61 and 62. They are placed at x = -1 −
        // i, so point 1 is at -1 and point 8 at -9, and the distinct x values let the check below
        // tell them apart.
        string[] points = { "1", "2", "3", "4", "5", "61", "62", "7", "8" };
        for (int i = 0; i < points.Length; i++)
            type.GetField("positionBossAttack" + points[i]).SetValue(skill, Point(yu, -1 - i, 1));
        scene.Wire();
        Frames(2);
        string first = chain.Split(' ')[0];
        // Only the chain's first flag is set; the rest must follow by themselves.
        type.GetField("is" + first).SetValue(skill, true);
        var played = new List<string>();
        for (int i = 0; i < 400; i++)
        {
            Host.Step();
            foreach (string b in izanagi.GetComponent<Animator>().TrueBools().Where(b => !played.Contains(b)))
            {
                played.Add(b);
                // Attack6 and Attack8 stand at point 61 and Attack7 at point 4; the others stand
                // at the point named like their bool.
                var point = (Transform)type.GetField("positionBoss" + (b == "Attack6" || b == "Attack8" ? "Attack61" : b == "Attack7" ? "Attack4" : b)).GetValue(skill);
                // Exact equality holds only when the teleport sets the position outright.
                Assert.Equal(point.position.x, izanagi.transform.position.x);
            }
        }
        Assert.Equal(chain, string.Join(" ", played));
        Assert.Equal(tag, izanagi.tag);
        Assert.True(skill.isIdle);
        Assert.False(skill.isTeleIdle);
        // The skill is back at positionBoss, x = 2 from an owner standing at the origin.
        Assert.Equal(2f, izanagi.transform.position.x);
    }

    // Skill1 flies from its owner toward the opponent for a second, turns on (trigger TurnOn: the controller plays
    // its hit state) and is gone a while after its hit state began.
    [Theory]
    [InlineData("Player", 1, "Effect2", 0.6f)]
    [InlineData("PlayerAkumaAI", -1, "Effect4", 0.6f)]
    [InlineData("PlayerChunLiAI", -1, "Effect2ChunLi", 0.8f)]
    public void Skill1FliesThenTurnsOnAndEnds(string owner, int playerEnemy, string state, float last)
    {
        Owner(SceneBuilder.GameType(owner));
        GameObject prefab = scene.Make("Effect2", typeof(Animator), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Skill1));
        Host.Asset(prefab);
        scene.Wire();
        Host.Step();
        GameObject skill = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 1), Quaternion.identity);
        skill.GetComponent<Skill1>().playerEnemy = playerEnemy;
        // 62 frames are just past the second of flight at 60 frames a second.
        Frames(62);
        Assert.True(skill.GetComponent<Skill1>().turnOn);
        // From the origin it flies to about x = -5.
        Assert.InRange(skill.transform.position.x, -5.2f, -4.9f);
        Animator animator = skill.GetComponent<Animator>();
        Assert.True(animator.GetBool("TurnOn"));
        animator.Play(state);
        // The hit state lasts last seconds, so 0.6 gives 36 frames. The skill is still there 2
        // frames before that and gone 2 frames after.
        Frames((int)(last * 60) - 2);
        Assert.True(skill);
        Frames(4);
        Assert.False(skill);
    }

    // A skill effect turns to face the way its owner (found in the scene) faces, and goes when its clip calls Destroy.
    [Theory]
    [InlineData("Skill1Sub", "PlayerAthena", 1, true)]
    [InlineData("Skill1Athena", "PlayerAthenaAI", -1, true)]
    [InlineData("Skill1Hibiki", "PlayerHibiki", 1, true)]
    [InlineData("Skill1Nakoruru", "PlayerNakoruruAI", -1, true)]
    [InlineData("Skill4ChunLi", "PlayerChunLi", 1, true)]
    [InlineData("Skill1Hibiki", "PlayerHibikiAI", -1, false)]
    [InlineData("Skill1Yuri", "PlayerYuri", 1, false)]
    public void SkillEffectFacesItsOwnerAndEndsOnItsClip(string effect, string owner, int playerEnemy, bool flipped)
    {
        Type type = SceneBuilder.GameType(effect);
        Owner(SceneBuilder.GameType(owner), flipped ? -1 : 1);
        GameObject prefab = scene.Make(effect, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), type);
        // The offset is 1, so a mirrored collider reads -1.
        prefab.GetComponent<BoxCollider2D>().offset = new Vector2(1, 0);
        Host.Asset(prefab);
        scene.Wire();
        GameObject skill = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 1), Quaternion.identity);
        // Not every effect has a playerEnemy field; GetField then returns null and nothing is set.
        type.GetField("playerEnemy")?.SetValue(skill.GetComponent(type), playerEnemy);
        Frames(5);
        Assert.Equal(flipped, skill.GetComponent<SpriteRenderer>().flipX);
        // Skill1Sub and Skill1Nakoruru flip their sprite but keep the collider offset.
        Assert.Equal(flipped && effect != "Skill1Sub" && effect != "Skill1Nakoruru" ? -1 : 1, skill.GetComponent<BoxCollider2D>().offset.x);
        skill.SendMessage("Destroy");
        Assert.False(skill);
    }

    // The big ki blasts: they shake (and the camera with them) leaving a trail of fading after-images, then shrink to
    // nothing. SkillDragonBall then destroys itself; SkillDragonBall2 has no end in its code: it stays, flat.
    [Theory]
    [InlineData("SkillDragonBall")]
    [InlineData("SkillDragonBall2")]
    public void KiBlastShakesShrinksAndEnds(string blast)
    {
        Stage();
        Type script = SceneBuilder.GameType(blast);
        GameObject prefab = scene.Make(blast, typeof(SpriteRenderer), script);
        dynamic ball = prefab.GetComponent(script);
        ball.maxLocalScale = 1f;
        Host.Asset(prefab);
        scene.Wire();
        GameObject skill = UnityEngine.Object.Instantiate(prefab, new Vector3(3, 1), Quaternion.identity);
        bool shook = false;
        int lived = 0;
        // The loop stops once the blast is destroyed, so lived counts its frames.
        for (; lived < 120 && skill; lived++)
        {
            Host.Step();
            shook |= CameraStage.instance.isShake;
        }
        Assert.True(shook);
        Assert.Contains(Host.Objects, g => g.name == "ghostTrail(Clone)");
        Assert.Equal(blast == "SkillDragonBall2", (bool)skill);
        // SkillDragonBall2 stays, with its y scale at 0.
        if (skill) Assert.Equal(new Vector3(1, 0, 1), skill.transform.localScale);
        if (!skill) Assert.InRange(lived, 20, 40);
    }
}
