// The host's part that a Unity scene file plays: it makes the objects of a scene and sets the scripts' public fields
// as the scene would have them set. Where a reference is art or a prefab that isn't here, a blank placeholder stands in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class SceneBuilder
{
    static readonly Type[] gameTypes = typeof(AbstractPlayer).Assembly.GetTypes();
    readonly List<GameObject> made = new List<GameObject>();
    public readonly GameObject hud;

    public SceneBuilder()
    {
        hud = roles["hud"] = Make("HUD", typeof(Canvas));
    }

    public static Type GameType(string name)
    {
        return gameTypes.FirstOrDefault(t => t.Name == name);
    }

    public GameObject Make(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (Type t in components) go.AddComponent(t);
        made.Add(go);
        return go;
    }

    // The stage: its camera, a solid ground that the fighters stand on (their middle at y -2, where ShadowPlayer
    // takes them to be grounded) and its edges, chan1 on the right and chan2 on the left.
    public void Stage()
    {
        Make("Main Camera", typeof(Camera), typeof(CameraStage));
        GameObject ground = Make("Ground", typeof(BoxCollider2D));
        ground.GetComponent<BoxCollider2D>().size = new Vector2(100, 2);
        ground.transform.position = new Vector3(0, -4);
        (roles["chan1"] = Make("chan1")).transform.position = new Vector3(8, -2);
        (roles["chan2"] = Make("chan2")).transform.position = new Vector3(-8, -2);
    }

    // A UI button with its picture (a sprite named as the button), the ScaleButton that grows it while pressed and,
    // when given, a label child and the method that its click calls.
    public GameObject Button(string name, Transform parent = null, string label = null, UnityEngine.Events.UnityAction onClick = null)
    {
        GameObject go = Make(name, typeof(Button), typeof(Image), typeof(ScaleButton));
        go.transform.SetParent(parent ?? hud.transform, false);
        go.GetComponent<Image>().sprite = new Sprite { name = name };
        if (label != null)
        {
            Make(name + "Label", typeof(Text)).transform.SetParent(go.transform, false);
            go.GetComponentInChildren<Text>().text = label;
        }
        if (onClick != null) go.GetComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    // The sound switch: "PlaySound" shows while the sound is on and mutes it, "StopSound" plays it again.
    public StatusSound SoundSwitch()
    {
        var status = Make("StatusSound", typeof(StatusSound)).GetComponent<StatusSound>();
        status.transform.SetParent(hud.transform, false);
        status.playSound = Button("PlaySound", onClick: status.MuteSound);
        status.stopSound = Button("StopSound", onClick: status.PlaySound);
        return status;
    }

    public T Find<T>() where T : Component
    {
        return made.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    // Sets every public field the scene would set: Unity gives empty lists and strings, the scene links the objects.
    public void Wire()
    {
        foreach (GameObject go in made.ToList())
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) Wire(m);
    }

    public void Wire(MonoBehaviour m)
    {
        foreach (FieldInfo f in m.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            object value = f.GetValue(m);
            if (value != null && !(value is UnityEngine.Object o && !o)) continue;
            f.SetValue(m, Value(m, f.Name, f.FieldType));
        }
    }

    object Value(MonoBehaviour owner, string field, Type type)
    {
        if (type == typeof(string)) return "";
        if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            var list = (IList)Activator.CreateInstance(type);
            foreach (object item in Members(field, type.GetGenericArguments()[0])) list.Add(item);
            return list;
        }
        if (type == typeof(GameObject)) return Role(field) ?? Placeholder(field, owner);
        if (type == typeof(Transform))
        {
            GameObject role = Role(field);
            if (role) return role.transform;
            GameObject point = Make(field);
            point.transform.SetParent(owner.transform, false);
            return point.transform;
        }
        if (!typeof(Component).IsAssignableFrom(type)) return null;
        Component own = owner.GetComponent(type);
        if (own != null) return own;
        if (type.Assembly != typeof(GameObject).Assembly) return made.Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
        GameObject holder = Make(field, type);
        holder.transform.SetParent(typeof(Graphic).IsAssignableFrom(type) || type == typeof(Button) ? hud.transform : owner.transform, false);
        return holder.GetComponent(type);
    }

    // Scene objects that fields name by their role: the keyboard body is the player, the AI body the enemy.
    public readonly Dictionary<string, GameObject> roles = new Dictionary<string, GameObject>();
    public GameObject player { get { return Role("player"); } set { roles["player"] = roles["playerGO"] = roles["playerActive"] = value; } }
    public GameObject enemy { get { return Role("enemy"); } set { roles["enemy"] = roles["enemyGO"] = value; } }

    GameObject Role(string field)
    {
        return roles.TryGetValue(field, out GameObject go) ? go : null;
    }

    IEnumerable<object> Members(string field, Type element)
    {
        bool enemies = field.IndexOf("Enemy", StringComparison.OrdinalIgnoreCase) >= 0;
        bool players = field.IndexOf("Player", StringComparison.OrdinalIgnoreCase) >= 0;
        if (!enemies && !players) yield break;
        foreach (GameObject body in new[] { player, enemy })
        {
            if (!body || IsAI(body) != enemies) continue;
            if (element == typeof(GameObject)) yield return body;
            else if (body.GetComponent(element) != null) yield return body.GetComponent(element);
        }
    }

    static bool IsAI(GameObject body)
    {
        return body.GetComponents<AbstractPlayer>().Any(p => p.GetType().Name.EndsWith("AI"));
    }

    // A prefab or a piece of art: out of the scene, with blank children and what the code reads from it.
    GameObject Placeholder(string field, MonoBehaviour owner)
    {
        GameObject go = Make(field, typeof(SpriteRenderer));
        if (field.EndsWith("Button")) go.AddComponent<Button>();
        bool blast = field.StartsWith("skillDragonBall");
        Type script = blast ? GameType("SkillDragonBallNormal")
            : gameTypes.FirstOrDefault(t => typeof(MonoBehaviour).IsAssignableFrom(t) && string.Equals(t.Name, field, StringComparison.OrdinalIgnoreCase));
        if (script != null) go.AddComponent(script);
        // A blast hits what it touches: its prefab holds a trigger collider.
        if (blast) go.AddComponent<BoxCollider2D>().isTrigger = true;
        for (int i = 0; i < 8; i++)
        {
            GameObject child = Make(field + i, typeof(SpriteRenderer), typeof(Text), typeof(Image));
            child.transform.SetParent(go.transform, false);
        }
        Host.Asset(go);
        return go;
    }
}
