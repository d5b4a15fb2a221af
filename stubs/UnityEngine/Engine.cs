// Stand-in for Unity's player loop (no engine here): frame stepping, Awake/Start/Update/LateUpdate, mouse events, coroutines, Invoke, deferred Destroy; plus Time, Application, Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Call { public MonoBehaviour owner; public string method; public double at; public bool done; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Call> invokes = new List<Call>();
        static readonly List<(Object o, double at)> timed = new List<(Object, double)>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int building, phase;
        static GameObject pressed;
        public static int frameCount;

        public static void Reset()
        {
            foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
            objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); timed.Clear(); doomed.Clear();
            frameCount = phase = building = 0;
            pressed = null;
            Time.t = Time.ut = 0; Time.deltaTime = Time.unscaledDeltaTime = 0; Time.timeScale = 1;
            Input.Reset();
            AudioListener.volume = 1;
            Purchasing.Store.AnswerPaid(false);
            PlayerPrefs.Reload();
            SceneManagement.SceneManager.Reset();
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Ceiling(seconds * 60 - 1e-3); n > 0; n--) Step();
        }

        public static void Step()
        {
            frameCount++;
            // Every frame here is exactly one sixtieth of a second of unscaled time, while Unity
            // measures the real time between frames.
            Time.unscaledDeltaTime = 1f / 60;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.t += Time.deltaTime;
            Time.ut += Time.unscaledDeltaTime;
            Input.NextFrame();
            phase = 0;
            for (int i = 0; i < behaviours.Count; i++)
            {
                var b = behaviours[i];
                if (b.awoken && !b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    if (Send(b, "Start") is IEnumerator e) b.StartCoroutine(e);
                }
            }
            Mouse();
            phase = 1;
            // Only Update and LateUpdate run each frame here. Unity also calls FixedUpdate on its
            // physics steps. No OnEnable or OnDisable is ever sent in this stub, even when
            // SetActive or enabled changes.
            Each("Update");
            Resume(false);
            int n = invokes.Count;
            for (int i = 0; i < n; i++)
            {
                var c = invokes[i];
                if (!c.done && Time.t >= c.at - 1e-5) { c.done = true; if (!c.owner.destroyed) Send(c.owner, c.method); }
            }
            invokes.RemoveAll(c => c.done);
            timed.RemoveAll(d => { if (Time.t < d.at - 1e-5) return false; doomed.Add(d.o); return true; });
            Each("LateUpdate");
            phase = 2;
            Resume(true);
            Flush();
            SceneManagement.SceneManager.EndOfFrame();
        }

        static void Each(string message)
        {
            int n = behaviours.Count;
            for (int i = 0; i < n; i++)
            {
                var b = behaviours[i];
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, message);
            }
        }

        // OnMouseOver to the collider nearest the mouse (within radius * lossyScale.x), OnMouseDown/OnMouseUp to the one pressed.
        static void Mouse()
        {
            Vector3 m = Input.mousePosition;
            GameObject over = null;
            float best = float.MaxValue;
            foreach (var g in objects)
            {
                if (!g.InScene || !g.activeInHierarchy) continue;
                foreach (var c in g.comps)
                {
                    // Only an enabled SphereCollider can be hit here, judged by flat x/y distance
                    // to the raw mouse position with no camera ray. Unity raycasts from the camera
                    // against any collider. Unity also sends OnMouseEnter, OnMouseExit,
                    // OnMouseDrag and OnMouseUpAsButton, which this stub never sends.
                    float r = c is SphereCollider s && s.enabled ? s.radius : -1;
                    if (r < 0) continue;
                    var p = g.transform.position;
                    float d = MathF.Sqrt((p.x - m.x) * (p.x - m.x) + (p.y - m.y) * (p.y - m.y));
                    if (d < r * Math.Abs(g.transform.lossyScale.x) && d < best) { best = d; over = g; }
                }
            }
            if (over is not null) SendAll(over, "OnMouseOver");
            if (Input.GetMouseButtonDown(0)) { pressed = over; if (over is not null) SendAll(over, "OnMouseDown"); }
            if (Input.GetMouseButtonUp(0) && pressed is not null)
            {
                var p = pressed;
                pressed = null;
                if (!p.destroyed) SendAll(p, "OnMouseUp");
            }
        }

        static void SendAll(GameObject g, string message)
        {
            foreach (var c in g.comps.ToArray())
                if (c is MonoBehaviour b && b.enabled && !b.destroyed) Send(b, message);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        // Calls a message by reflection; like Unity, an exception is logged and the frame goes on.
        internal static object Send(MonoBehaviour b, string message)
        {
            var m = Method(b.GetType(), message);
            if (m == null) return null;
            try { return m.Invoke(b, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static Component Add(GameObject g, Type type, bool wake)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                var old = g.transform;
                if (old.GetType() == type) return old;
                var t = (Transform)Activator.CreateInstance(type);
                t.gameObject = g;
                t.localPosition = old.localPosition; t.localRotation = old.localRotation; t.localScale = old.localScale;
                t._parent = old._parent;
                if (t._parent is not null) t._parent.children[t._parent.children.IndexOf(old)] = t;
                foreach (var ch in old.children) { ch._parent = t; t.children.Add(ch); }
                old.destroyed = true;
                g.comps[0] = g.transform = t;
                return t;
            }
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = g;
            g.comps.Add(c);
            if (c is MonoBehaviour mb) { behaviours.Add(mb); if (wake) Wake(mb); }
            return c;
        }

        static void Wake(MonoBehaviour b)
        {
            if (building > 0 || b.awoken || b.destroyed || !b.gameObject.activeInHierarchy || !b.gameObject.InScene) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        internal static void WakeTree(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour b) Wake(b);
            foreach (var ch in g.transform.children.ToArray()) if (ch.gameObject.active) WakeTree(ch.gameObject);
        }

        internal static void ActivityChanged(GameObject g, bool was)
        {
            bool now = g.activeInHierarchy;
            if (now && !was) WakeTree(g);
            else if (was && !now)
                foreach (var c in routines) if (!c.owner.gameObject.activeInHierarchy) c.done = true;
        }

        // Runs the scene builder; Awake for what it made comes after, in creation order, and what Awake destroys goes at once.
        internal static void Build(Action build)
        {
            building++;
            try { build(); } finally { building--; }
            for (int i = 0; i < behaviours.Count; i++) Wake(behaviours[i]);
            Flush();
        }

        internal static void Unload()
        {
            foreach (var g in objects.ToArray())
                if (g.transform._parent is null && !g.prefab && !g.ddol) Kill(g);
            Flush();
        }

        internal static void Destroy(Object o, float t)
        {
            if (o is null) return;
            if (t > 0) timed.Add((o, Time.t + t)); else doomed.Add(o);
        }

        static void Flush()
        {
            for (int i = 0; i < doomed.Count; i++)
            {
                var o = doomed[i];
                if (o.destroyed || o is Transform) continue;
                if (o is GameObject g) { g.transform._parent?.children.Remove(g.transform); Kill(g); }
                else if (o is Component c) { c.destroyed = true; c.gameObject.comps.Remove(c); }
                else o.destroyed = true;
            }
            doomed.Clear();
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            routines.RemoveAll(c => c.done || c.owner.destroyed);
            invokes.RemoveAll(c => c.done || c.owner.destroyed);
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.comps) c.destroyed = true;
            foreach (var ch in g.transform.children) Kill(ch.gameObject);
        }

        internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator e)
        {
            if (e == null) return null;
            if (!b.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = b };
            c.stack.Push(e);
            routines.Add(c);
            Advance(c);
            return c;
        }

        static void Resume(bool endOfFrame)
        {
            int n = routines.Count;
            for (int i = 0; i < n; i++)
            {
                var c = routines[i];
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                bool later = frameCount > c.frame;
                // With no physics step, WaitForFixedUpdate is resumed at the end of a frame, like
                // WaitForEndOfFrame, whereas Unity resumes it after FixedUpdate.
                bool ready = c.wait switch
                {
                    WaitForEndOfFrame or WaitForFixedUpdate => endOfFrame && (later || c.phase != 2),
                    _ when endOfFrame => false,
                    WaitForSeconds => later && Time.t >= c.until - 1e-5,
                    WaitForSecondsRealtime => later && Time.ut >= c.until - 1e-5,
                    Coroutine w => w.done,
                    AsyncOperation a => a.isDone,
                    _ => later,
                };
                if (ready) Advance(c);
            }
            routines.RemoveAll(c => c.done);
        }

        // Runs the coroutine to its next yield; a yielded IEnumerator runs nested.
        static void Advance(Coroutine c)
        {
            while (true)
            {
                var e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { Debug.LogException(x); c.done = true; return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; return; }
                    continue;
                }
                var y = e.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = y;
                c.frame = frameCount;
                c.phase = phase;
                c.until = y is WaitForSeconds w ? Time.t + w.seconds : y is WaitForSecondsRealtime r ? Time.ut + r.seconds : 0;
                return;
            }
        }
    }

    public static class Time
    {
        internal static double t, ut;
        public static float time => (float)t;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Application
    {
        /// <summary>
        /// Setting this has no effect in this stub, because Step always advances a fixed sixtieth
        /// of a second. Unity uses it to pace frames.
        /// </summary>
        public static int targetFrameRate = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.Error.WriteLine("Exception: " + e);
    }
}
