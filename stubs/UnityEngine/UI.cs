// Stand-in for Unity's UI and UnityEvents (no engine here): Image, Text, Button, Toggle, Slider, InputField as plain records with listener lists; Canvas.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> calls = new List<Delegate>();

        // For Instantiate: listeners on objects inside the clone are moved to their clones.
        internal UnityEventBase Copy(Dictionary<Object, Object> map)
        {
            var e = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (var d in calls)
                e.calls.Add(d.Target is Object o && map.TryGetValue(o, out var n) ? Delegate.CreateDelegate(d.GetType(), n, d.Method) : d);
            return e;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in calls.ToArray()) a(arg0); }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color = Color.white; }
    public class Image : Graphic { public Sprite sprite; }
    public class Text : Graphic { public string text = ""; }
    public class Selectable : Behaviour { public bool interactable = true; }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public class ButtonClickedEvent : UnityEvent { }
    }

    // Setting isOn or value fires onValueChanged when it changes.
    public class Toggle : Selectable
    {
        [SerializeField] bool on;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
        public class ToggleEvent : UnityEvent<bool> { }
    }

    public class Slider : Selectable
    {
        [SerializeField] float v;
        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>
        /// The value is stored as given, with no clamping. Unity's Slider clamps it to minValue
        /// through maxValue (0 to 1 by default) before storing it and firing onValueChanged.
        /// </summary>
        public float value { get => v; set { if (v == value) return; v = value; onValueChanged.Invoke(value); } }
        public class SliderEvent : UnityEvent<float> { }
    }

    public class InputField : Selectable
    {
        public string text = "";
        public SubmitEvent onEndEdit = new SubmitEvent();
        public class SubmitEvent : UnityEvent<string> { }
    }
}
