// Stand-in for Unity's UI (UnityEngine.UI), its events (UnityEngine.Events) and the event system
// (UnityEngine.EventSystems): widgets keep what they show, and events reach their listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected, Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
    }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();
    }

    public static class ExecuteEvents
    {
        // Host: a pointer event reaches an object: its EventTrigger entries of that type run, and a
        // Button invokes onClick on a click.
        public static void Execute(GameObject target, EventTriggerType type, BaseEventData data)
        {
            if (!target || !target.activeInHierarchy) return;
            foreach (Component c in target.GetComponents<Component>())
            {
                if (c is EventTrigger trigger && trigger.enabled)
                    foreach (EventTrigger.Entry e in trigger.triggers.ToArray())
                        if (e.eventID == type) e.callback.Invoke(data);
                // A click reaches onClick whenever the Button is enabled; Unity's Button also
                // requires it to be interactable.
                if (c is UI.Button button && button.enabled && type == EventTriggerType.PointerClick) button.onClick.Invoke();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : MonoBehaviour
    {
        public class SliderEvent : Events.UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>
        /// Assigning value here invokes no onValueChanged, unlike Unity's Slider, whose value
        /// setter fires it on a change.
        /// </summary>
        public float value;
    }

    public class InputField : MonoBehaviour
    {
        public class SubmitEvent : Events.UnityEvent<string> { }
        public class OnChangeEvent : Events.UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        /// <summary>
        /// Assigning text here invokes no onValueChanged, unlike Unity's InputField, whose text
        /// setter fires it.
        /// </summary>
        public string text = "";
    }
}
