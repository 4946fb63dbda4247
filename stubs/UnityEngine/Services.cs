// Stand-in for the Unity engine, written for these scripts: GUI, input, time, screen, saved preferences, application and physics queries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class GUIStyle
    {
        public readonly string name;
        public int fontSize;
        public GUIStyle(string name) { this.name = name; }
        public static implicit operator GUIStyle(string name) => GUI.skin != null ? GUI.skin.GetStyle(name) : new GUIStyle(name);
    }
    public sealed class GUISkin : ScriptableObject
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
        public GUIStyle GetStyle(string name) => styles.TryGetValue(name, out var s) ? s : styles[name] = new GUIStyle(name);
    }

    /// <summary>One thing GUI drew this frame.</summary>
    public sealed class Drawn
    {
        public string kind, text, style;
        public Rect rect;
        public override string ToString() => $"{kind} \"{text}\" [{style}] {rect}";
    }

    public static class GUI
    {
        public static GUISkin skin;
        internal static Vector2? click, press;
        internal static readonly List<Drawn> drawn = new List<Drawn>();

        static void Record(string kind, Rect r, string text, GUIStyle style) => drawn.Add(new Drawn { kind = kind, rect = r, text = text ?? "", style = style?.name ?? "" });
        public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text, style);
        public static void DrawTexture(Rect position, Texture image) => Record("Texture", position, image?.name, null);
        public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, image?.name, style);
        /// <summary>A click (pressed and released over it) makes the first button drawn under it return true, once.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Record("Button", position, text, style);
            if (click is Vector2 p && position.Contains(p) && press is Vector2 q && position.Contains(q)) { click = null; return true; }
            return false;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 unless assigned, where Unity reports the real window size through
        /// read-only properties.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>
    /// Only a few keys, numbered in declaration order, whereas Unity's KeyCode has many more keys
    /// with other values, such as Space at 32.
    /// </summary>
    public enum KeyCode { None, Space, A, D, S, W, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        internal static readonly bool[] mouse = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        internal static Vector3 mouseDelta;
        public static Vector3 mousePosition { get; internal set; }

        static string Name(KeyCode k) => k switch
        {
            KeyCode.UpArrow => "up", KeyCode.DownArrow => "down", KeyCode.LeftArrow => "left", KeyCode.RightArrow => "right",
            _ => k.ToString().ToLowerInvariant()
        };
        public static bool GetKey(KeyCode key) => held.Contains(Name(key));
        public static bool GetKeyDown(KeyCode key) => down.Contains(Name(key));
        public static bool GetKeyDown(string key) => down.Contains(key);

        /// <summary>
        /// Names other than these give no keys, so buttons read false and axes 0, where Unity
        /// throws an ArgumentException for an axis that is not set up.
        /// </summary>
        static string[] Keys(string axis) => axis switch
        {
            "Horizontal" => new[] { "a", "d", "left", "right" },
            "Vertical" => new[] { "s", "w", "down", "up" },
            "Reload" => new[] { "r" },
            _ => new string[0]
        };
        public static bool GetButton(string name) => Keys(name).Any(held.Contains);
        public static bool GetButtonDown(string name) => Keys(name).Any(down.Contains);
        public static bool GetButtonUp(string name) => Keys(name).Any(up.Contains) && !GetButton(name);
        /// <summary>
        /// Keyboard axes jump straight to -1, 0 or 1, like Unity's GetAxisRaw, without the
        /// smoothing Unity's GetAxis applies to them.
        /// </summary>
        public static float GetAxis(string name)
        {
            if (name == "Mouse X") return mouseDelta.x * 0.1f;
            if (name == "Mouse Y") return mouseDelta.y * 0.1f;
            string[] k = Keys(name);
            if (k.Length < 4) return 0;
            float v = 0;
            if (held.Contains(k[0]) || held.Contains(k[2])) v -= 1;
            if (held.Contains(k[1]) || held.Contains(k[3])) v += 1;
            return v;
        }
        public static bool GetMouseButton(int button) => mouse[button];
        public static bool GetMouseButtonUp(int button) => mouseUp[button];
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal static string file;

        internal static void Load()
        {
            values.Clear();
            if (file == null || !File.Exists(file) || new FileInfo(file).Length == 0) return;
            foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
            {
                string v = kv.Value.GetString();
                values[kv.Key] = v[0] switch { 'i' => int.Parse(v.Substring(1)), 'f' => float.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture), _ => (object)v.Substring(1) };
            }
        }
        /// <summary>
        /// The file is rewritten on every changed value, whereas Unity writes PlayerPrefs to disk
        /// on PlayerPrefs.Save or on quit.
        /// </summary>
        static void Set(string key, object value)
        {
            if (values.TryGetValue(key, out var old) && old.Equals(value)) return;
            values[key] = value;
            if (file == null) return;
            var text = values.ToDictionary(kv => kv.Key, kv => kv.Value switch
            {
                int i => "i" + i, float f => "f" + f.ToString("R", System.Globalization.CultureInfo.InvariantCulture), _ => "s" + kv.Value
            });
            File.WriteAllText(file, JsonSerializer.Serialize(text));
        }
        static T Get<T>(string key) => values.TryGetValue(key, out var v) && v is T t ? t : default;

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key) => Get<int>(key);
        public static float GetFloat(string key) => Get<float>(key);
        public static string GetString(string key) => Get<string>(key) ?? "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() { values.Clear(); if (file != null && File.Exists(file)) File.Delete(file); }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        public static void Quit() => Engine.QuitCalled = true;
        /// <summary>There is no hosting web page: each call is written as a line instead.</summary>
        public static void ExternalCall(string functionName, params object[] args) =>
            Engine.Write($"ExternalCall: {functionName}({string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : a?.ToString()))})");
        public static void ExternalEval(string script) => Engine.Write("ExternalEval: " + script);
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path) => assets.TryGetValue(path, out var o) ? o : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Write(message?.ToString());
        public static void LogWarning(object message) => Engine.Write("Warning: " + message);
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            // Each collider is tested as the axis-aligned box between the corners WorldBox gives,
            // not by its own shape as in Unity.
            foreach (var c in Engine.LiveColliders())
            {
                c.WorldBox(out var min, out var max);
                if (Slab(ray, min, max, out float t) && t <= maxDistance && t < best)
                {
                    best = t;
                    hit = new RaycastHit { point = ray.origin + ray.direction * t, collider = c };
                }
            }
            return best < float.MaxValue;
        }

        /// <summary>
        /// An origin inside a box gives t = 0, so the ray hits that collider, whereas Unity's
        /// Raycast ignores colliders the ray starts inside.
        /// </summary>
        static bool Slab(Ray r, Vector3 min, Vector3 max, out float t)
        {
            float t0 = 0, t1 = float.MaxValue;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) { t = 0; return false; } continue; }
                float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                if (a > b) (a, b) = (b, a);
                t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
                if (t0 > t1) { t = 0; return false; }
            }
            t = t0;
            return true;
        }
    }
}
