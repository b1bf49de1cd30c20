// Stand-in for the Unity engine's UI: events, Text, Image, Button, and the EventSystem that plays a press, drag and release on an element.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        List<Delegate> calls = new List<Delegate>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction c in calls.ToList()) c(); }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        List<Delegate> calls = new List<Delegate>();
        /// <summary>A call that takes no argument, as the inspector can wire one.</summary>
        public void AddListener(UnityAction call) => calls.Add(call);
        /// <summary>
        /// Listeners here take no argument and arg is dropped, unlike Unity, where
        /// UnityEvent&lt;T0&gt;.AddListener takes a UnityAction&lt;T0&gt; and Invoke passes arg to
        /// it.
        /// </summary>
        public void Invoke(T0 arg) { foreach (UnityAction c in calls.ToList()) c(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        [SerializeField] Image targetImage;
        public Image image { get => targetImage ?? GetComponent<Image>(); set => targetImage = value; }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public enum EventTriggerType { PointerDown, PointerUp, Drag }

    public class EventTrigger : MonoBehaviour, IPointerDownHandler
    {
        [Serializable] public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        public void OnPointerDown(PointerEventData eventData) => Run(EventTriggerType.PointerDown, eventData);

        internal void Run(EventTriggerType type, BaseEventData data)
        {
            if (!isActiveAndEnabled) return;
            foreach (var e in triggers.Where(e => e.eventID == type).ToList()) e.callback.Invoke(data);
        }
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject { get; private set; }
        GameObject pressed;

        void OnEnable() => current = this;

        /// <summary>
        /// Both overloads return true only while a press is held, between Press and EndPress, and
        /// pointerId is ignored, unlike Unity, which checks whether the pointer is over an
        /// EventSystem object.
        /// </summary>
        public bool IsPointerOverGameObject() => pressed != null;
        public bool IsPointerOverGameObject(int pointerId) => pressed != null;

        static T Nearest<T>(GameObject g, Func<GameObject, T> pick) where T : class
        {
            for (Transform t = g.transform; !(t is null); t = t.parent)
                if (pick(t.gameObject) is T found) return found;
            return null;
        }

        internal void Deselect() => currentSelectedGameObject = null;

        internal void Press(GameObject element)
        {
            pressed = element;
            var selectable = Nearest(element, g => g.GetComponent<UI.Selectable>());
            currentSelectedGameObject = selectable != null && selectable.interactable && selectable.isActiveAndEnabled ? selectable.gameObject : null;
            var data = new PointerEventData();
            var handler = Nearest(element, g => g.components.Any(c => c is IPointerDownHandler) ? g : null);
            if (handler == null) return;
            foreach (var h in handler.components.OfType<IPointerDownHandler>().ToList()) h.OnPointerDown(data);
        }

        internal void Drag()
        {
            if (pressed != null) Nearest(pressed, g => g.GetComponent<EventTrigger>())?.Run(EventTriggerType.Drag, new PointerEventData());
        }

        internal void Release()
        {
            if (pressed == null) return;
            Nearest(pressed, g => g.GetComponent<EventTrigger>())?.Run(EventTriggerType.PointerUp, new PointerEventData());
            var button = Nearest(pressed, g => g.GetComponent<UI.Button>());
            // The click fires on release whatever the pointer is now over, unlike Unity, which
            // clicks only when the release is over the pressed button.
            if (button != null && button.interactable && button.isActiveAndEnabled) button.onClick.Invoke();
        }

        internal void EndPress() => pressed = null;
    }
}
