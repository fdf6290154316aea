// Stand-in for the Unity engine: the host's part of Unity's player loop (the one addition beyond Unity's API).
// Step() plays one frame; Hold() and Touch() set what the player holds this frame; Reset() clears the world.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        // Unity logs a script's exception and goes on with the frame; here it is kept for the host to read.
        public static readonly List<Exception> errors = new List<Exception>();
        public static readonly Vector2 gravity = new Vector2(0, -9.81f);

        class Pending { public float due; public Action action; }
        static readonly List<Pending> pending = new List<Pending>();
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static float clock;

        public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

        // Takes an object and its children out of the scene, as a prefab asset is: Instantiate copies it into the scene.
        public static void Asset(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Asset(child.gameObject);
        }

        public static void Hold(params KeyCode[] keys)
        {
            Input.held = new HashSet<KeyCode>(keys);
        }

        public static void Touch(params Touch[] touches) { Input.touches = touches; }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Object.Destroy(go);
            objects.Clear();
            pending.Clear();
            touching.Clear();
            errors.Clear();
            Input.held.Clear();
            Input.before.Clear();
            Input.touches = new Touch[0];
            Time.timeScale = 1f;
            Time.frameCount = 0;
            clock = 0f;
        }

        public static void Step()
        {
            List<MonoBehaviour> scripts = Live<MonoBehaviour>().ToList();
            foreach (MonoBehaviour m in scripts) Awake(m);
            foreach (MonoBehaviour m in scripts)
                if (Runs(m) && !m.started) { m.started = true; Call(m, "Start"); }
            foreach (MonoBehaviour m in scripts) if (Runs(m) && m.started) Call(m, "Update");
            foreach (MonoBehaviour m in scripts) if (Runs(m) && m.started) Call(m, "LateUpdate");

            clock += Time.deltaTime;
            foreach (Pending p in pending.Where(p => p.due <= clock).OrderBy(p => p.due).ToList())
            {
                pending.Remove(p);
                p.action();
            }

            Physics();
            Triggers();
            Input.before = new HashSet<KeyCode>(Input.held);
            Time.frameCount++;
        }

        static bool Runs(MonoBehaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

        static IEnumerable<T> Live<T>() where T : Component
        {
            return objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>().ToList());
        }

        internal static void Awake(MonoBehaviour m)
        {
            if (m.awoken || !m.gameObject.activeInHierarchy) return;
            m.awoken = true;
            Call(m, "Awake");
        }

        // Unity finds a message by name on the script's own class first, public or not, then on its bases.
        internal static void Call(MonoBehaviour m, string method, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo found = t.GetMethods(flags).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (found == null) continue;
                try { found.Invoke(m, args); }
                catch (TargetInvocationException e) { errors.Add(e.InnerException); }
                return;
            }
        }

        internal static void Later(float delay, Action action)
        {
            pending.Add(new Pending { due = clock + delay, action = action });
        }

        // Velocity and gravity move each body; a solid collider with no body (the ground) stops a falling one and slows its slide.
        static void Physics()
        {
            float dt = Time.deltaTime;
            List<BoxCollider2D> solids = Live<BoxCollider2D>().Where(c => c.enabled && !c.isTrigger && !c.GetComponent<Rigidbody2D>()).ToList();
            foreach (Rigidbody2D body in Live<Rigidbody2D>())
            {
                body.velocity += gravity * body.gravityScale * dt;
                body.transform.position += (Vector3)(body.velocity * dt);
                BoxCollider2D own = body.GetComponent<BoxCollider2D>();
                if (own == null || own.isTrigger || body.velocity.y > 0) continue;
                foreach (BoxCollider2D ground in solids)
                {
                    Rect a = own.WorldBox(), g = ground.WorldBox();
                    if (!a.Overlaps(g)) continue;
                    body.transform.position += new Vector3(0, g.yMax - a.y);
                    // Unity's default material: friction 0.4 slows a body that slides on the ground.
                    float slow = 0.4f * Mathf.Abs(gravity.y * body.gravityScale) * dt;
                    body.velocity = new Vector2(Mathf.Abs(body.velocity.x) <= slow ? 0 : body.velocity.x - Math.Sign(body.velocity.x) * slow, 0);
                }
            }
        }

        static void Triggers()
        {
            List<BoxCollider2D> boxes = Live<BoxCollider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    if (a.WorldBox().Overlaps(b.WorldBox())) now.Add((a, b));
                }
            foreach (var pair in now) Contact(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Contact(pair, "OnTriggerExit2D");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Contact((BoxCollider2D a, BoxCollider2D b) pair, string message)
        {
            foreach (MonoBehaviour m in pair.a.GetComponents<MonoBehaviour>()) if (Runs(m) && pair.b) Call(m, message, pair.b);
            foreach (MonoBehaviour m in pair.b.GetComponents<MonoBehaviour>()) if (Runs(m) && pair.a) Call(m, message, pair.a);
        }
    }
}
