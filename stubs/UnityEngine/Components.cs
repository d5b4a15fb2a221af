// Stand-in for Unity's built-in components (no engine here): plain records for renderers, sprites, materials, audio, animators, particles, colliders, and the camera.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Material : Object { public Color color = Color.white; }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
    }

    public class AudioListener : Behaviour { public static float volume = 1f; }

    public class AudioSource : Behaviour
    {
        public float volume = 1f, pitch = 1f;
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets the flag. There is no clip, so isPlaying stays true until Stop is called,
        /// whereas in Unity it turns false once a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    // Records what was asked of it: every trigger set (in order), bools, and the state last played.
    public class Animator : Behaviour
    {
        [NonSerialized] public List<string> triggers = new List<string>();
        [NonSerialized] public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] public string state;
        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => state = stateName;
        public void StopPlayback() { }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// This always returns true and stays playing. Unity's Animation.Play returns false when
        /// there is no default clip to play.
        /// </summary>
        public bool Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public float time;
        float startSpeed = 5, startLifetime = 5;
        bool loop = true;
        Burst[] bursts = new Burst[0];
        public MainModule main => new MainModule { ps = this };
        public EmissionModule emission => new EmissionModule { ps = this };

        public struct MainModule
        {
            internal ParticleSystem ps;
            public float startSpeed { set => ps.startSpeed = value; }
            public float startLifetime { set => ps.startLifetime = value; }
            public bool loop { set => ps.loop = value; }
        }

        public struct EmissionModule
        {
            internal ParticleSystem ps;
            public void SetBursts(Burst[] bursts) => ps.bursts = bursts;
        }

        public struct Burst
        {
            public float time;
            public short count;
            public Burst(float time, short count) { this.time = time; this.count = count; }
        }
    }

    public class Collider : Component { public bool enabled = true; }
    public class SphereCollider : Collider { public float radius = 0.5f; }
    public class Collider2D : Behaviour { }

    public class Camera : Behaviour
    {
        // The enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var g in Engine.objects)
                    if (g.tag == "MainCamera" && g.InScene && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        // Screen units are world units; z is taken as a distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x, position.y, position.z + transform.position.z);
    }
}
