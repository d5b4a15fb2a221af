// Stand-in for Unity's GameObject, Component and Behaviour (no engine here): activity, tags, component lookup, Find, and prefabs outside the scene.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool active = true, prefab, ddol;
        /// <summary>
        /// Any string is accepted here, while Unity throws when a tag that is not defined in the
        /// project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; internal set; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            comps.Add(transform);
            Engine.objects.Add(this);
        }

        // Non-Unity: an asset GameObject (no lifecycle, not found, kept across scene loads).
        public static GameObject CreatePrefab(string name) => new GameObject(name) { prefab = true };

        internal GameObject Root { get { var t = transform; while (t._parent is not null) t = t._parent; return t.gameObject; } }
        internal bool InScene => !destroyed && !Root.prefab;

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform._parent is null || transform._parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            Engine.ActivityChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)Engine.Add(this, typeof(T), true);

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t) return t;
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t is not null; t = t._parent)
                foreach (var c in t.gameObject.comps) if (c is T r) return r;
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            var l = new List<T>();
            if (activeInHierarchy) Collect(l, false, true);
            return l.Count > 0 ? l[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(l, includeInactive, false);
            return l.ToArray();
        }

        // Self first, then children depth-first.
        bool Collect<T>(List<T> l, bool inactive, bool one)
        {
            foreach (var c in comps)
                if (c is T t) { l.Add(t); if (one) return true; }
            foreach (var ch in transform.children)
                if ((inactive || ch.gameObject.active) && ch.gameObject.Collect(l, inactive, one)) return true;
            return false;
        }

        // Active objects only; "a/b" matches b whose parent is a, "/a" a root.
        public static GameObject Find(string name)
        {
            var p = name.Split('/');
            foreach (var g in Engine.objects)
            {
                if (g.name != p[^1] || !g.InScene || !g.activeInHierarchy) continue;
                var t = g.transform;
                bool ok = true;
                for (int i = p.Length - 2; i >= 0 && ok; i--)
                {
                    t = t._parent;
                    ok = p[i].Length == 0 ? i == 0 && t is null : t is not null && t.name == p[i];
                }
                if (ok) return g;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so changing it sends no OnEnable or OnDisable, which Unity
        /// calls when a behaviour is enabled or disabled.
        /// </summary>
        public bool enabled = true;
    }
}
