// Stand-in for Unity's Input, Random and PlayerPrefs (no engine here): mouse and keys set by the host, seeded randomness, prefs kept in a text file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }
    public enum TouchPhase { Ended, Canceled }
    public struct Touch { public TouchPhase phase; }

    public static class Input
    {
        static Vector3 nextPos;
        static bool nextHeld, held, wasHeld;
        static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// touchCount is always 0 and touches always empty in this stub, unlike Unity, which
        /// reports the touches currently on the screen.
        /// </summary>
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];

        // Non-Unity: the host's mouse (world units = screen units) and button 0; edges appear at the next Step.
        public static void SetMouse(Vector3 position, bool held) { nextPos = position; nextHeld = held; }
        // Non-Unity: GetKeyDown(key) is true during the next Step only.
        public static void PressKey(KeyCode key) => nextKeys.Add(key);

        /// <summary>
        /// Only button 0 is tracked, so these read false for any other button, unlike Unity, which
        /// also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        internal static void NextFrame()
        {
            wasHeld = held;
            held = nextHeld;
            mousePosition = nextPos;
            keys.Clear();
            keys.UnionWith(nextKeys);
            nextKeys.Clear();
        }

        internal static void Reset()
        {
            nextPos = mousePosition = default;
            nextHeld = held = wasHeld = false;
            keys.Clear();
            nextKeys.Clear();
        }
    }

    public static class Random
    {
        static System.Random r = new System.Random();
        public static void InitState(int seed) => r = new System.Random(seed);
        public static float value => (float)r.NextDouble();
        public static int Range(int min, int max) => max > min ? r.Next(min, max) : min;
        public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
    }

    // Kept in the file named by PLAYERPREFS_PATH (else playerprefs.txt in the working folder): one "key<TAB>i|s<TAB>value" a line.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> d;
        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is { Length: > 0 } p ? p : "playerprefs.txt";
        static Dictionary<string, object> D => d ??= Load();

        static Dictionary<string, object> Load()
        {
            var r = new Dictionary<string, object>();
            if (File.Exists(Path))
                foreach (var l in File.ReadAllLines(Path))
                {
                    var p = l.Split('\t');
                    if (p.Length == 3) r[Regex.Unescape(p[0])] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : Regex.Unescape(p[2]);
                }
            return r;
        }

        static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        internal static void Reload() => d = null;
        public static int GetInt(string key) => D.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => D[key] = value;
        public static string GetString(string key) => D.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => D[key] = value;
        public static bool HasKey(string key) => D.ContainsKey(key);
        public static void Save() => File.WriteAllLines(Path, D.Select(kv => Esc(kv.Key) + "\t" + (kv.Value is int i ? "i\t" + i.ToString(CultureInfo.InvariantCulture) : "s\t" + Esc((string)kv.Value))));
    }
}
