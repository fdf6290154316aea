using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The keyboard bodies with a move set, and the touch buttons that stand in for the keys.
public class FighterTests : World
{
    // The attack clip each combo item leads to (AbstractPlayer.Update ends the item when that state plays).
    static readonly Dictionary<string, string> Clip = new Dictionary<string, string>
    {
        { "H", "Attack4" }, { "J", "Attack2" }, { "K", "Attack6" }, { "L", "Attack10" },
        { "SH", "Attack12" }, { "SJ", "Attack14" }, { "SK", "Attack15" }, { "SL", "Attack13" },
    };

    // A fight against a Cell that stands still: its brain is off.
    static FightScene Fight(string name)
    {
        // Every body fights Cell here, Cell included, so each test faces the same opponent on the
        // right.
        FightScene fight = FightScene.Load(name, "Cell");
        Frames(fight, 1);
        fight.brain.enabled = false;
        Frames(fight, 30);
        return fight;
    }

    /// <summary>
    /// On compares the animator's current state name, so it holds only while that state plays, not
    /// while a bool merely asks for it.
    /// </summary>
    static bool On(AbstractPlayer body, string name) { return body.animator.state == name; }
    /// <summary>
    /// Bar looks the field up on the body's runtime type, and Skill looks isSkillN up on
    /// AbstractPlayer; either one throws if the name is not found, because GetField returns null.
    /// </summary>
    static Image Bar(AbstractPlayer body, string name) { return (Image)body.GetType().GetField(name).GetValue(body); }
    static bool Skill(AbstractPlayer body, int n) { return (bool)typeof(AbstractPlayer).GetField("isSkill" + n).GetValue(body); }

    [Theory]
    [InlineData("Vegeta")] [InlineData("Trunks")] [InlineData("Gotenks")] [InlineData("Nappa")] [InlineData("Frieza")]
    [InlineData("MisterBuu")] [InlineData("KidBuu")] [InlineData("TeenGohan")] [InlineData("CaptainGinyu")]
    [InlineData("Cell")] [InlineData("Raditz")] [InlineData("Beerus")] [InlineData("Piccolo")]
    public void KeysWalkRunJumpSitGuardAndAttack(string name)
    {
        FightScene fight = Fight(name);
        AbstractPlayer body = fight.player;
        float x = body.transform.position.x;
        // Ten frames of D must play DiToi and carry the body more than half a unit right; ten
        // frames of A must then play DiLui and bring it back to within 0.1 of the start.
        Frames(fight, 10, KeyCode.D);
        Assert.True(On(body, "DiToi") && body.transform.position.x > x + 0.5f);
        Frames(fight, 30);
        Frames(fight, 10, KeyCode.A);
        Assert.True(On(body, "DiLui") && body.transform.position.x < x + 0.1f);
        Frames(fight, 30);
        Run(fight);
        Assert.True(On(body, "ChayToi"));
        Frames(fight, 30);
        // Five frames of W must lift the body above y 0; the 120 idle frames that follow separate
        // the jump from the key table.
        Frames(fight, 5, KeyCode.W);
        Assert.True(body.transform.position.y > 0);
        Frames(fight, 120);
        // Each key is pressed for one frame and must reach its state in that same frame with
        // Skill1 off; 40 idle frames separate the presses.
        foreach (var (key, state) in new[] { (KeyCode.S, "Ngoi"), (KeyCode.E, "DoDon"), (KeyCode.H, "Attack4"), (KeyCode.J, "Attack2"), (KeyCode.K, "Attack6"), (KeyCode.L, "Attack10") })
        {
            Frames(fight, 1, key);
            Assert.True(On(body, state), key + " -> " + state);
            Assert.False(body.animator.GetBool("Skill1"));
            Frames(fight, 40);
        }
        // S is held for five frames to sit, then L joins it, and the isPress0L flag read by
        // reflection must stay false.
        Frames(fight, 5, KeyCode.S);
        Frames(fight, 1, KeyCode.S, KeyCode.L);
        Assert.False((bool)body.GetType().GetField("isPress0L").GetValue(body), "L while sitting is only the sitting attack");
    }

    // K while stepping back (A, facing the opponent on the right) throws the body forward with a push, each time.
    [Theory]
    [InlineData("Vegeta")] [InlineData("Trunks")] [InlineData("Gotenks")] [InlineData("Nappa")] [InlineData("Frieza")]
    [InlineData("MisterBuu")] [InlineData("KidBuu")] [InlineData("TeenGohan")] [InlineData("CaptainGinyu")]
    [InlineData("Cell")] [InlineData("Raditz")] [InlineData("Beerus")] [InlineData("Piccolo")]
    public void BackKPushesEachTime(string name)
    {
        FightScene fight = Fight(name);
        AbstractPlayer body = fight.player;
        for (int i = 0; i < 2; i++)
        {
            Frames(fight, 5, KeyCode.A);
            // x is taken after five frames of stepping back, so the push is measured from there;
            // it must pass one unit within ten frames.
            float x = body.transform.position.x;
            Frames(fight, 1, KeyCode.A, KeyCode.K);
            Frames(fight, 10);
            Assert.True(body.transform.position.x > x + 1, "push " + (i + 1));
            Frames(fight, 40);
        }
    }

    [Theory]
    [InlineData("Vegeta")] [InlineData("Trunks")] [InlineData("Gotenks")] [InlineData("Nappa")] [InlineData("Frieza")]
    [InlineData("MisterBuu")] [InlineData("KidBuu")] [InlineData("TeenGohan")] [InlineData("CaptainGinyu")]
    [InlineData("Cell")] [InlineData("Raditz")] [InlineData("Beerus")] [InlineData("Piccolo")]
    public void IAndOPlayTheCombosItemByItem(string name)
    {
        FightScene fight = Fight(name);
        AbstractPlayer body = fight.player;
        string first = Clip[body.comboList[0]];
        Frames(fight, 1, KeyCode.I);
        Assert.Equal(first, body.animator.state);
        Frames(fight, 1);
        // Once its clip has played, the first item leaves the list, so three remain; the next
        // three presses play and remove them, one per press.
        Assert.False(body.isPressI);
        Assert.Equal(3, body.comboList.Count);
        // Each press plays the next item, to the combo's end.
        for (int i = 0; i < 3; i++)
        {
            Frames(fight, 60);
            string next = Clip[body.comboList[0]];
            Frames(fight, 1, KeyCode.I);
            Assert.Equal(next, body.animator.state);
        }
        Frames(fight, 1);
        Assert.Empty(body.comboList);

        Frames(fight, 60);
        string low = Clip[body.comboList2[0]];
        Frames(fight, 1, KeyCode.O);
        Assert.Equal("Ngoi", body.animator.state);
        var played = new List<string>();
        // Distinct keeps the order of first appearance, so the 20 frames after O must go from Ngoi
        // to the low attack named by comboList2's head, then to Idle.
        for (int i = 0; i < 20; i++) { Frames(fight, 1); played.Add(body.animator.state); }
        Assert.Equal(new[] { "Ngoi", low, "Idle" }, played.Distinct());
        Assert.False(body.isPressO);
        Assert.Equal(3, body.comboList2.Count);
    }

    [Theory]
    [InlineData("Vegeta")] [InlineData("Trunks")] [InlineData("Gotenks")] [InlineData("Nappa")] [InlineData("Frieza")]
    [InlineData("MisterBuu")] [InlineData("KidBuu")] [InlineData("TeenGohan")] [InlineData("CaptainGinyu")]
    [InlineData("Cell")] [InlineData("Raditz")] [InlineData("Beerus")] [InlineData("Piccolo")]
    public void UChargesManaAndTheBarsFollow(string name)
    {
        FightScene fight = Fight(name);
        AbstractPlayer body = fight.player;
        Frames(fight, 30, KeyCode.U);
        Assert.True(On(body, "ExtraPower") && body.animator.GetBool("ExtraPower"));
        Frames(fight, 10);
        // Thirty held frames then ten released frames give 22.5 mana, the same as 30 held frames
        // in the touch test, so charging stops on release; each bar fills to value over maximum,
        // and 40 health shows 0.4.
        Assert.Equal(22.5f, body.manaPlayer, 1);
        Assert.Equal(body.manaPlayer / body.maxManaPlayer, Bar(body, "backgroundManaBar").fillAmount, 3);
        body.hpPlayer = 40;
        Frames(fight, 1);
        Assert.Equal(0.4f, Bar(body, "backgroundHealthBar").fillAmount, 3);
    }

    [Theory]
    [InlineData("Vegeta")] [InlineData("Trunks")] [InlineData("Gotenks")] [InlineData("Nappa")] [InlineData("Frieza")]
    [InlineData("MisterBuu")] [InlineData("KidBuu")] [InlineData("TeenGohan")] [InlineData("CaptainGinyu")]
    [InlineData("Cell")] [InlineData("Raditz")] [InlineData("Beerus")] [InlineData("Piccolo")]
    public void KeyCombosFireTheFiveSkills(string name)
    {
        // Facing the opponent on the right, D is forward ("a") and A is back ("d").
        var combos = new[]
        {
            new[] { KeyCode.S, KeyCode.D, KeyCode.H }, new[] { KeyCode.D, KeyCode.S, KeyCode.D, KeyCode.H },
            new[] { KeyCode.S, KeyCode.A, KeyCode.J }, new[] { KeyCode.D, KeyCode.A, KeyCode.S, KeyCode.D, KeyCode.K },
            new[] { KeyCode.A, KeyCode.S, KeyCode.D, KeyCode.L },
        };
        // Host.errors is checked for the previous skill's run before Host.Reset, then a new scene
        // starts each skill with no mana or skill flag carried over.
        for (int n = 1; n <= 5; n++)
        {
            Assert.Empty(Host.errors);
            Host.Reset();
            FightScene fight = Fight(name);
            AbstractPlayer body = fight.player;
            // At 22.5 mana per 30 frames, 67 frames give about 50.25, and 270 frames give about
            // 202.5, which the existing comment puts at the bar's limit of 200.
            Frames(fight, n == 5 ? 270 : 67, KeyCode.U); // Skill5 takes the full bar of 200
            Frames(fight, 1);
            // Each key is held for one frame and followed by one idle frame; the next test shows
            // that 40 idle frames between keys are too slow.
            foreach (KeyCode key in combos[n - 1])
            {
                Frames(fight, 1, key);
                Frames(fight, 1);
            }
            Assert.True(Skill(body, n), "Skill" + n);
            // The Skill5 combo must set the Skill5 bool and must not also set Skill1.
            if (n == 5) Assert.True(body.animator.GetBool("Skill5") && !body.animator.GetBool("Skill1"));
            Frames(fight, 200);
            Assert.False(Skill(body, n));
            // After 200 frames the flag is off and mana is under 50; after Skill5 this means the
            // 200 charged for it dropped by more than 150.
            Assert.True(body.manaPlayer < 50, "Skill" + n + " costs mana");
        }
    }

    // A combo with too little mana, or typed too slowly, is a plain attack.
    [Theory]
    [InlineData("Vegeta")] [InlineData("Trunks")] [InlineData("Gotenks")] [InlineData("Nappa")] [InlineData("Frieza")]
    [InlineData("MisterBuu")] [InlineData("KidBuu")] [InlineData("TeenGohan")] [InlineData("CaptainGinyu")]
    [InlineData("Cell")] [InlineData("Raditz")] [InlineData("Beerus")] [InlineData("Piccolo")]
    public void SkillComboNeedsManaAndPace(string name)
    {
        FightScene fight = Fight(name);
        AbstractPlayer body = fight.player;
        // Fourteen frames of U give about 10.5 mana, too little for S, D, H, so an Attack bool is
        // set in place of the skill.
        Frames(fight, 14, KeyCode.U);
        Frames(fight, 1);
        foreach (KeyCode key in new[] { KeyCode.S, KeyCode.D, KeyCode.H }) { Frames(fight, 1, key); Frames(fight, 1); }
        Assert.False(body.isSkill1);
        Assert.Contains(body.animator.TrueBools(), b => b.StartsWith("Attack"));
        Frames(fight, 60);
        // Fifty-three more frames bring the total to 67 frames, about 50 mana, but with 40 frames
        // between keys the combo is too slow and the mana stays as it was.
        Frames(fight, 53, KeyCode.U);
        Frames(fight, 1);
        float mana = body.manaPlayer;
        foreach (KeyCode key in new[] { KeyCode.S, KeyCode.D, KeyCode.H }) { Frames(fight, 1, key); Frames(fight, 40); }
        Assert.False(body.isSkill1);
        Assert.Equal(mana, body.manaPlayer);
        // Skill5 costs the full bar: with about 50 mana its combo is a plain attack.
        Frames(fight, 60);
        // About 50 mana is left here, which is not enough for Skill5's combo.
        foreach (KeyCode key in new[] { KeyCode.A, KeyCode.S, KeyCode.D, KeyCode.L }) { Frames(fight, 1, key); Frames(fight, 1); }
        Assert.False(body.isSkill5);
    }

    [Theory]
    [InlineData("Vegeta")] [InlineData("Trunks")] [InlineData("Gotenks")] [InlineData("Nappa")] [InlineData("Frieza")]
    [InlineData("MisterBuu")] [InlineData("KidBuu")] [InlineData("TeenGohan")] [InlineData("CaptainGinyu")]
    [InlineData("Cell")] [InlineData("Raditz")] [InlineData("Beerus")] [InlineData("Piccolo")]
    public void StoppedBodyIgnoresTheKeys(string name)
    {
        FightScene fight = Fight(name);
        AbstractPlayer body = fight.player;
        // With isStopUpdate set, seven keys held for ten frames each must not move the body, set
        // any bool beyond Grounded and Idle, or charge mana.
        body.isStopUpdate = true;
        Vector3 at = body.transform.position;
        foreach (KeyCode key in new[] { KeyCode.D, KeyCode.A, KeyCode.W, KeyCode.S, KeyCode.E, KeyCode.H, KeyCode.U })
            Frames(fight, 10, key);
        Assert.Equal(at.x, body.transform.position.x, 3);
        // The bools are sorted before the comparison, so the order TrueBools returns them in does
        // not matter.
        Assert.Equal(new[] { "Grounded", "Idle" }, body.animator.TrueBools().OrderBy(b => b));
        Assert.Equal(0, body.manaPlayer);
    }

    /// <summary>
    /// Touch finds the button object by name and calls its pointer handler directly, the way the
    /// event system would on a press or release; it throws if the object or the handler is missing.
    /// </summary>
    static void Touch(string button, bool down)
    {
        GameObject go = GameObject.Find("TouchInputButton" + button);
        if (down) go.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
        else go.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
    }

    [Theory]
    [InlineData("Vegeta")] [InlineData("Trunks")] [InlineData("Gotenks")] [InlineData("Nappa")] [InlineData("Frieza")]
    [InlineData("MisterBuu")] [InlineData("KidBuu")] [InlineData("TeenGohan")] [InlineData("CaptainGinyu")]
    [InlineData("Cell")] [InlineData("Raditz")] [InlineData("Beerus")] [InlineData("Piccolo")]
    public void TouchButtonsADWUDoWhatTheKeysDo(string name)
    {
        FightScene fight = Fight(name);
        AbstractPlayer body = fight.player;
        float x = body.transform.position.x;
        foreach (var (button, state) in new[] { ("D", "DiToi"), ("A", "DiLui") })
        {
            // Holding the D or A touch button for ten frames must move the body and play the walk
            // state, and releasing it must end that state on the next frame.
            Touch(button, true);
            Frames(fight, 10);
            Assert.True(On(body, state) && body.transform.position.x != x, button);
            Touch(button, false);
            Frames(fight, 1);
            Assert.False(On(body, state));
            // x is taken again so the A leg is measured from where the D leg left the body.
            x = body.transform.position.x;
            Frames(fight, 30);
        }
        Touch("W", true);
        Frames(fight, 5);
        Touch("W", false);
        Assert.True(body.transform.position.y > 0);
        Frames(fight, 120);
        // The U touch button charges at the key's rate: one frame plus 29 more, all held, give
        // 22.5 mana.
        Touch("U", true);
        Frames(fight, 1);
        Assert.True(On(body, "ExtraPower"));
        Frames(fight, 29);
        Assert.Equal(22.5f, body.manaPlayer, 1);
        Touch("U", false);
        Frames(fight, 1);
        Assert.False(On(body, "ExtraPower"));
    }

    // S, E and the A touch pad drive the KOF-style Player: a small scene with that body and the three controls.
    [Fact]
    public void TouchButtonsSEAndTouchPadADriveTheKofPlayer()
    {
        // The hand-built scene has two roles at x 8 and -8, a body with the Player component, and
        // the three controls; Wire is called only after all of them exist.
        var scene = new SceneBuilder();
        (scene.roles["chan1"] = scene.Make("chan1")).transform.position = new Vector3(8, 0);
        (scene.roles["chan2"] = scene.Make("chan2")).transform.position = new Vector3(-8, 0);
        scene.player = scene.Make("KenPlayer", typeof(Animator), typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Player));
        scene.Make("TouchInputButtonS", typeof(TouchInputButtonS));
        scene.Make("TouchInputButtonE", typeof(TouchInputButtonE));
        scene.Make("ButtonA", typeof(ButtonA));
        scene.Wire();
        Player body = scene.player.GetComponent<Player>();
        body.animator.Play("Idle");
        Host.Step();

        foreach (var (button, state) in new[] { ("S", "Ngoi"), ("E", "DoDon") })
        {
            Touch(button, true);
            Host.Step();
            Assert.True(On(body, state), button);
            Touch(button, false);
            Host.Step();
            Assert.False(On(body, state), button);
        }

        float x = body.transform.position.x;
        // The touch pad is given raw touches: Began starts the touch, ten Stationary frames hold
        // it and walk the body, and Ended releases it and ends DiToi.
        Host.Touch(new UnityEngine.Touch { phase = TouchPhase.Began });
        Host.Step();
        for (int i = 0; i < 10; i++)
        {
            Host.Touch(new UnityEngine.Touch { phase = TouchPhase.Stationary });
            Host.Step();
        }
        Assert.True(On(body, "DiToi"));
        Assert.NotEqual(x, body.transform.position.x);
        Host.Touch(new UnityEngine.Touch { phase = TouchPhase.Ended });
        Host.Step();
        Assert.False(On(body, "DiToi"));
    }
}
