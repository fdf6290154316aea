// The start: does what the game does after the select menu's Start (PlayerPrefs hold the choice, the scene
// "<Player1><Player2>" is loaded), builds that scene and plays it from typed input, one line a step.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.WriteLine("usage: dotnet run --project example -- <Player1> <Player2>   (e.g. Vegeta Cell)");
            return 2;
        }
        string missing = FightScene.Missing(args[0], args[1]);
        if (missing != null)
        {
            Console.WriteLine("no fight " + args[0] + args[1] + ": the source has no " + missing);
            return 1;
        }
        // What the select menu leaves behind: a single fight, no tournament match.
        PlayerPrefs.SetInt("tournament", -1);
        PlayerPrefs.SetInt("match", -1);
        // The same typed input plays the same fight.
        UnityEngine.Random.InitState(1);
        FightScene fight = FightScene.Load(args[0], args[1]);
        Console.WriteLine("scene " + SceneManager.requested); 
        string line;
        int errors = 0;
        while ((line = Console.ReadLine()) != null)
        {
            string said = Play(fight, line.Trim());
            if (said != null) Console.WriteLine(said);
            Console.WriteLine(State(fight));
            for (; errors < Host.errors.Count; errors++) Console.WriteLine("error: " + Host.errors[errors].GetType().Name + " " + Host.errors[errors].Message + " at " + Host.errors[errors].StackTrace.Split('\n')[0].Trim());
        }
        return 0;
    }

    // One step: "D J" holds keys for a frame, "D x30" for thirty; "event Skill1" is the player's animation event;
    // "click PauseGame" is a button the scene wires to that method; "down E" / "up E" touch TouchInputButtonE.
    public static string Play(FightScene fight, string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "event")
        {
            fight.player.SendMessage(words[1]);
            fight.Step();
            return null;
        }
        if (words.Length == 2 && words[0] == "click")
        {
            MonoBehaviour target = Host.Objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(m => m.GetType().GetMethod(words[1], Type.EmptyTypes) != null);
            if (target == null) return "no button for " + words[1];
            target.GetType().GetMethod(words[1], Type.EmptyTypes).Invoke(target, null);
            fight.Step();
            return null;
        }
        if (words.Length == 2 && (words[0] == "down" || words[0] == "up"))
        {
            GameObject button = GameObject.Find("TouchInputButton" + words[1]);
            if (button == null) return "no touch button " + words[1];
            if (words[0] == "down") button.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
            else button.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
            fight.Step();
            return null;
        }
        var keys = new List<KeyCode>();
        int frames = 1;
        string unknown = null;
        foreach (string word in words)
        {
            if (word.StartsWith("x") && int.TryParse(word.Substring(1), out int n) && n > 0) frames = n;
            else if (Enum.TryParse(word, true, out KeyCode key) && key != KeyCode.None && !int.TryParse(word, out _)) keys.Add(key);
            else unknown = (unknown == null ? "" : unknown + ", ") + word;
        }
        for (int i = 0; i < frames; i++)
        {
            Host.Hold(keys.ToArray());
            fight.Step();
        }
        return unknown == null ? null : "unknown key skipped: " + unknown;
    }

    public static string State(FightScene fight)
    {
        string text = "frame " + Time.frameCount + " | " + Fighter(fight.player) + " hp " + fight.player.hpPlayer + " mana " + fight.player.manaPlayer
            + " | " + Fighter(fight.opponent) + " hp " + fight.enemy.hpEnemy + " mana " + fight.enemy.manaEnemy;
        if (fight.enemy.comboEnemyText && fight.enemy.comboEnemyText.enabled) text += " | combo \"" + fight.enemy.comboEnemyText.text + "\"";
        string pressed = string.Join(",", fight.brain.GetType().GetFields().Where(f => f.Name.StartsWith("isPress") && f.FieldType == typeof(bool) && (bool)f.GetValue(fight.brain)).Select(f => f.Name.Substring(7)));
        if (pressed != "") text += " | AI presses " + pressed;
        GameObject banner = fight.banner;
        if (banner && banner.activeSelf && banner.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text != "")
            text += " | banner \"" + banner.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text + "\"";
        if (SceneManager.requested != fight.name) text += " | scene " + SceneManager.requested;
        return text;
    }

    static string Fighter(AbstractPlayer body)
    {
        string bools = string.Join(",", body.animator.TrueBools());
        return body.name + " at " + ((Vector2)body.transform.position) + (body.sr.flipX ? " facing right" : " facing left")
            + " state " + body.animator.state + (bools == "" ? "" : " [" + bools + "]") + (body.isStopUpdate ? " stopped" : "");
    }
}
