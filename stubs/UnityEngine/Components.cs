// Stand-in for the Unity engine: Animator, Rigidbody2D, colliders, SpriteRenderer, Sprite, AudioSource, AudioClip, Camera.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state == name; }
    }

    // The controller asset is not here; its plainest rule stands in: a bool switched on plays the state of the same
    // name, among the states that the scripts wait on, and when the bool of the state playing goes off, Idle plays.
    public class Animator : Behaviour
    {
        public static readonly HashSet<string> controllerStates = new HashSet<string> { "Idle", "DiToi", "DiLui", "ChayToi",
            "ChayLui", "JumpToi", "JumpLui", "JumpTaiCho", "ExtraPower", "DoDon", "Ngoi", "Attack2", "Attack4", "Attack6",
            "Attack10", "Attack12", "Attack13", "Attack14", "Attack15", "Attack16", "Attack17", "Attack18", "Attack19",
            "Damaged1", "Damaged2", "Death", "Effect2", "Effect2ChunLi", "Effect4", "StartAttack1", "StartAttack2", "StartAttack3" };
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string state = "";
        public float speed = 1f;

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            parameters[name] = value;
            if (value && !was && controllerStates.Contains(name)) state = name;
            else if (!value && state == name) state = "Idle";
        }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; }
        /// <summary>
        /// Jumps straight to the named state and ignores layer and normalizedTime, whereas Unity's
        /// Animator plays the state on the given layer from that normalized time.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
        public IEnumerable<string> TrueBools()
        {
            foreach (var p in parameters) if (p.Value is bool b && b) yield return p.Key;
        }
    }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            // Changes velocity at once, with Force mode scaled by fixedDeltaTime; Unity's
            // Rigidbody2D stores the force and applies it at the next physics step.
            velocity += force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal Rect WorldBox()
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + new Vector3(offset.x * s.x, offset.y * s.y);
            float w = Mathf.Abs(size.x * s.x), h = Mathf.Abs(size.y * s.y);
            return new Rect(c.x - w / 2, c.y - h / 2, w, h);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public float xMax { get { return x + width; } }
        public float yMax { get { return y + height; } }
        public bool Overlaps(Rect o) { return x < o.xMax && o.x < xMax && y < o.yMax && o.y < yMax; }
    }

    public class Sprite : Object { }

    public class Renderer : Behaviour { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }
        // What this source has sounded, for the host to read: muted sources sound nothing.
        public readonly List<string> played = new List<string>();

        public void Play() { isPlaying = true; if (!mute && clip != null) played.Add(clip.name); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) { if (!mute && oneShot != null) played.Add(oneShot.name); }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns any Camera found, whereas Unity's Camera.main returns the first enabled camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }
}
