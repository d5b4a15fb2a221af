// Stand-in for Unity's SceneManager (no engine here): scenes registered with a builder, loaded at the end of a frame; async loads hold at 0.9 until allowed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; }
        public string name { get; }
        internal Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static Scene active = new Scene(-1, "");
        static AsyncOperation pending;
        static bool async;

        // Non-Unity: registers a scene; loading it destroys what is not DontDestroyOnLoad and runs build.
        public static void AddScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        public static void LoadScene(int sceneBuildIndex) { pending = new AsyncOperation { scene = sceneBuildIndex }; async = false; }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { async = true; return pending = new AsyncOperation { scene = sceneBuildIndex }; }
        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Any registered scene is found by name, whether or not it is loaded. Unity's
        /// GetSceneByName only searches the loaded scenes and gives an invalid Scene otherwise.
        /// </summary>
        public static Scene GetSceneByName(string name)
        {
            foreach (var kv in scenes) if (kv.Value.name == name) return new Scene(kv.Key, name);
            return new Scene(-1, "");
        }

        internal static void Reset() { pending = null; active = new Scene(-1, ""); }

        internal static void EndOfFrame()
        {
            var op = pending;
            if (op == null) return;
            if (async && op.progress < 0.9f) { op.progress = 0.9f; return; }
            if (!op.allowSceneActivation) return;
            pending = null;
            var s = scenes[op.scene];
            Engine.Unload();
            active = new Scene(op.scene, s.name);
            Engine.Build(s.build);
            op.progress = 1;
            op.isDone = true;
        }
    }
}
