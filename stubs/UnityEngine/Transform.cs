// Stand-in for Unity's Transform and RectTransform (no engine here): the hierarchy with local and world position, rotation and scale, Find by path, child enumeration.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value, true); }
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];

        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent is null ? value : _parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => _parent is null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => _parent is null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p)
        {
            var r = localPosition + localRotation * Vector3.Scale(localScale, p);
            return _parent is null ? r : _parent.TransformPoint(r);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (_parent is not null) p = _parent.InverseTransformPoint(p);
            p = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p == _parent) return;
            Vector3 pos = position, s = lossyScale;
            Quaternion rot = rotation;
            var oldRoot = gameObject.Root;
            bool was = gameObject.activeInHierarchy;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (p is null) { gameObject.prefab = oldRoot.prefab; gameObject.ddol = oldRoot.ddol; }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                if (p is not null) { var ps = p.lossyScale; s = new Vector3(ps.x == 0 ? s.x : s.x / ps.x, ps.y == 0 ? s.y : s.y / ps.y, ps.z == 0 ? s.z : s.z / ps.z); }
                localScale = s;
            }
            Engine.ActivityChanged(gameObject, was);
        }

        // Path of child names ("a/b"); inactive children are found too.
        public Transform Find(string n)
        {
            var t = this;
            foreach (var s in n.Split('/'))
            {
                t = t.children.Find(c => c.name == s);
                if (t is null) return null;
            }
            return t;
        }
    }

    /// <summary>
    /// RectTransform adds nothing to Transform here. Unity's adds anchors, pivot, size and the
    /// layout rectangle.
    /// </summary>
    public class RectTransform : Transform { }
}
