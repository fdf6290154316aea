// The start: the host's part of loading scenes. It builds the scene named on the command line and plays it from typed
// input, one line a step; when a script asks for another scene (SceneManager.LoadScene), it builds that one and goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        // "Vegeta Cell" names the fight "VegetaCell" too.
        string name = string.Concat(args);
        if (name == "")
        {
            Console.WriteLine("usage: dotnet run --project example -- <scene>   (" + Scene.Known + ")");
            return 2;
        }
        // What the select menu leaves behind for a fight started here: a single fight, no tournament match.
        PlayerPrefs.SetInt("tournament", -1);
        PlayerPrefs.SetInt("match", -1);
        // The same typed input plays the same scenes.
        UnityEngine.Random.InitState(1);
        SceneManager.LoadScene(name);
        Scene scene = null;
        int errors = 0;
        while (true)
        {
            string line;
            if (scene == null || SceneManager.requested != scene.name)
            {
                // Another scene is asked for: the old one's objects go, PlayerPrefs and the scripts' statics stay.
                name = SceneManager.requested;
                if (name == "MainMenu")
                {
                    Console.WriteLine("scene MainMenu: no script of the source belongs to the main menu; the example ends here");
                    return 0;
                }
                Host.Reset();
                errors = 0;
                scene = Scene.Load(name, out string refused);
                if (scene == null)
                {
                    Console.WriteLine(refused);
                    return 1;
                }
                Console.WriteLine("scene " + name);
                // The scene's first frame (Awake, Start) plays before any input.
                line = "";
            }
            else if ((line = Console.ReadLine()) == null) return 0;
            string said = Play(scene, line.Trim());
            if (said != null) Console.WriteLine(said);
            Console.WriteLine(scene.State());
            for (; errors < Host.errors.Count; errors++) Console.WriteLine("error: " + Host.errors[errors].GetType().Name + " " + Host.errors[errors].Message + " at " + Host.errors[errors].StackTrace.Split('\n')[0].Trim());
        }
    }

    // One step: "D J" holds keys for a frame, "D x30" for thirty; "event Skill1" is the player's animation event;
    // "click Start" clicks the button of that name, "click PauseGame" calls the scene's method of that name;
    // "down E" / "up E" touch and release TouchInputButtonE or the button of that name.
    public static string Play(Scene scene, string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // A line holds only the keys it names: a click, an event or a touch holds none.
        Host.Hold();
        if (words.Length == 2 && words[0] == "event")
        {
            if (scene.scene.player == null) return "no player in this scene";
            scene.scene.player.SendMessage(words[1]);
            scene.Step();
            return null;
        }
        if (words.Length == 2 && words[0] == "click")
        {
            GameObject button = GameObject.Find(words[1]);
            if (button && button.GetComponent<Button>()) button.GetComponent<Button>().OnPointerClick(new PointerEventData());
            else
            {
                MonoBehaviour target = Host.Objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(m => m.GetType().GetMethod(words[1], Type.EmptyTypes) != null);
                if (target == null) return "no button for " + words[1];
                target.GetType().GetMethod(words[1], Type.EmptyTypes).Invoke(target, null);
            }
            scene.Step();
            return null;
        }
        if (words.Length == 2 && (words[0] == "down" || words[0] == "up"))
        {
            GameObject button = GameObject.Find("TouchInputButton" + words[1]) ?? GameObject.Find(words[1]);
            if (button == null) return "no touch button " + words[1];
            // The touch buttons take the pointer; a menu's EventTrigger grows its ScaleButton while pressed.
            if (words[0] == "down") foreach (IPointerDownHandler h in button.GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
            else foreach (IPointerUpHandler h in button.GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
            button.SendMessage(words[0] == "down" ? "ScaleImageButtonDown" : "ScaleImageButtonUp");
            scene.Step();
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
        // A frame in which the running scene asks for another is its last.
        string asked = SceneManager.requested;
        for (int i = 0; i < frames && SceneManager.requested == asked; i++)
        {
            Host.Hold(keys.ToArray());
            scene.Step();
        }
        return unknown == null ? null : "unknown key skipped: " + unknown;
    }
}
