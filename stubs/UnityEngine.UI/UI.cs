// Stand-in for Unity's uGUI: RectTransform and Canvas (namespace UnityEngine), and in
// UnityEngine.UI the Graphic family (Text, Image), the Selectable family (Button, Toggle with ToggleGroup,
// InputField, Dropdown) and ColorBlock. Plain: nothing is laid out or drawn; values are held as set.
// Press() on Button and Toggle is what player/'s `click PATH` calls: what the event system would do on a
// tap of that control (nothing when it is not interactable, disabled or inactive).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition = Vector2.zero;
        public Vector2 sizeDelta = new Vector2(100f, 100f);
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera;
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color tint = Color.white;
        public virtual Color color { get { return tint; } set { tint = value; } }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        string shown = string.Empty;
        public virtual string text { get { return shown; } set { shown = value ?? string.Empty; } }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }

    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        bool pressable = true;
        ColorBlock look = new ColorBlock { normalColor = Color.white };

        public bool interactable { get { return pressable; } set { pressable = value; } }
        public ColorBlock colors { get { return look; } set { look = value; } }
        public virtual bool IsInteractable() { return pressable; }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent clicked;
        public ButtonClickedEvent onClick
        {
            get { return clicked ?? (clicked = new ButtonClickedEvent()); }
            set { clicked = value; }
        }

        /// <summary>A tap on the button, as the event system delivers it: onClick, if it can be pressed now.</summary>
        public void Press()
        {
            if (!IsActive() || !IsInteractable()) return;
            onClick.Invoke();
        }
    }

    /// <summary>Toggles of one group: one on turns the others off, and the last one on stays on.</summary>
    public class ToggleGroup : UIBehaviour
    {
        [NonSerialized] List<Toggle> members = new List<Toggle>();

        internal void Register(Toggle t) { if (!members.Contains(t)) members.Add(t); }
        internal void Unregister(Toggle t) { members.Remove(t); }
        /// <summary>A toggle of the group went on: the others go off.</summary>
        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (var t in members.ToArray())
                if (!ReferenceEquals(t, toggle) && t != null) t.isOn = false;
        }
        public bool AnyTogglesOn() { return members.Exists(t => t != null && t.isOn); }
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        bool on;
        ToggleGroup joined;
        ToggleEvent changed;

        public ToggleEvent onValueChanged
        {
            get { return changed ?? (changed = new ToggleEvent()); }
            set { changed = value; }
        }

        public ToggleGroup group
        {
            get { return joined; }
            set
            {
                if ((object)joined != null) joined.Unregister(this);
                joined = value;
                if ((object)value != null)
                {
                    value.Register(this);
                    if (on && IsActive()) value.NotifyToggleOn(this);
                }
            }
        }

        /// <summary>Setting a new value calls onValueChanged with it; in a group, the last one on stays on.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (joined != null && IsActive())
                {
                    if (on || !joined.AnyTogglesOn())
                    {
                        on = true;
                        joined.NotifyToggleOn(this);
                    }
                }
                onValueChanged.Invoke(on);
            }
        }

        // A toggle joins its group while enabled, and one that is on turns the others off.
        void OnEnable()
        {
            if ((object)joined == null) return;
            joined.Register(this);
            if (on) joined.NotifyToggleOn(this);
        }
        void OnDisable() { if ((object)joined != null) joined.Unregister(this); }

        /// <summary>A tap on the toggle, as the event system delivers it: flips isOn, if it can be pressed now.</summary>
        public void Press()
        {
            if (!IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }
    }

    public class InputField : Selectable
    {
        string typed = string.Empty;
        public string text { get { return typed; } set { typed = value ?? string.Empty; } }
    }

    public class Dropdown : Selectable
    {
        public Text captionText;
        List<string> options = new List<string>();

        /// <summary>The chosen option's index: the first, as nothing chooses another.</summary>
        public int value { get; private set; }

        /// <summary>Adds the options; captionText shows the chosen one's text.</summary>
        public void AddOptions(List<string> texts)
        {
            options.AddRange(texts);
            if (captionText != null && value < options.Count) captionText.text = options[value] ?? string.Empty;
        }
    }
}
