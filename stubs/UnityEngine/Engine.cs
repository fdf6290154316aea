// Stand-in for the Unity engine: Time, Input, Touch, PlayerPrefs, Resources, Application, AndroidJavaClass.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, A, D, E, H, I, J, K, L, M, O, P, S, U, W, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float unscaledDeltaTime = 1f / 60f;
        /// <summary>
        /// Each frame lasts a fixed 1/60 s here before timeScale, while Unity measures real frame
        /// time.
        /// </summary>
        public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        internal static Touch[] touches = new Touch[0];
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && before.Contains(key); }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, whereas Unity's PlayerPrefs is saved to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Resources
    {
        // The art is not here: a blank asset of the type asked for, with the name asked for.
        public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    // The bridge to Android plug-ins; there is no Java side on this host, so calls do nothing.
    public class AndroidJavaClass : IDisposable
    {
        public string className;
        public AndroidJavaClass(string className) { this.className = className; }
        public void CallStatic(string methodName, params object[] args) { }
        public void Dispose() { }
    }
}
