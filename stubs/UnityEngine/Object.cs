// Stand-in for Unity's Object (no engine here): Unity null, deferred Destroy, DontDestroyOnLoad, Instantiate (deep clone with field remapping), FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;
        string _name;
        public virtual string name { get => _name; set => _name = value; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a is null ? b is null || b.destroyed : b is null ? a.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);

        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if (g is not null) g.ddol = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var g in Engine.objects)
                if (g.InScene && g.activeInHierarchy)
                    foreach (var c in g.comps) if (c is T t && !c.destroyed) return t;
            return null;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, position, rotation);

        // Clones the whole hierarchy of the original's GameObject; fields pointing into it are remapped to the clones.
        static T Clone<T>(T original, Vector3 pos, Quaternion rot) where T : Object
        {
            var src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var root = Copy(src, null, map);
            root.name = src.name + "(Clone)";
            var rt = root.transform;
            rt.localPosition = pos;
            rt.localRotation = rot;
            foreach (var kv in map)
                if (kv.Key is Component c && c is not Transform) CopyFields(c, (Component)kv.Value, map);
            if (Engine.building == 0) Engine.WakeTree(root);
            return (T)map[original];
        }

        static GameObject Copy(GameObject s, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.name) { tag = s.tag, active = s.active };
            map[s] = g;
            if (s.transform.GetType() != typeof(Transform)) Engine.Add(g, s.transform.GetType(), false);
            var t = g.transform;
            map[s.transform] = t;
            t.localPosition = s.transform.localPosition; t.localRotation = s.transform.localRotation; t.localScale = s.transform.localScale;
            if (parent is not null) { t._parent = parent; parent.children.Add(t); }
            foreach (var c in s.comps) if (c is not Transform) map[c] = Engine.Add(g, c.GetType(), false);
            foreach (var ch in s.transform.children) Copy(ch.gameObject, t, map);
            return g;
        }

        // Scripts get their serialized fields (public or [SerializeField]); engine components all their state.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool script = src is MonoBehaviour;
            if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && (!script || f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                // A Material field gets a new Material that carries only the name and colour.
                // Unity keeps the reference to the same material asset.
                case Material m: return new Material { name = m.name, color = m.color };
                case Object o: return map.TryGetValue(o, out var c) ? c : o;
                case UnityEventBase e: return e.Copy(map);
                case Array a when a.Rank == 1:
                    var n = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsValueType)
                        for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
                    return n;
                case IList l when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(CopyValue(x, map));
                    return nl;
                default: return v;
            }
        }
    }
}
