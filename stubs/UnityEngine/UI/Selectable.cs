// Stand-in for UnityEngine.UI's interactive widgets (Selectable, Button, Toggle, ToggleGroup, Slider, Scrollbar,
// InputField, Dropdown): they keep what the code sets and fire their events when a value changes through its property,
// as Unity does. Button.onClick.Invoke() (or OnPointerClick) is how a press is made; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color disabledColor { get; set; }
        public float colorMultiplier { get; set; }
        public float fadeDuration { get; set; }
        public static ColorBlock defaultColorBlock
        {
            get
            {
                return new ColorBlock
                {
                    normalColor = new Color32(255, 255, 255, 255), highlightedColor = new Color32(245, 245, 245, 255),
                    pressedColor = new Color32(200, 200, 200, 255), disabledColor = new Color32(200, 200, 200, 128),
                    colorMultiplier = 1f, fadeDuration = 0.1f
                };
            }
        }
    }

    public class Selectable : UIBehaviour
    {
        public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }

        public bool interactable { get; set; } = true;
        public Transition transition { get; set; } = Transition.ColorTint;
        public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
        public Graphic targetGraphic { get; set; }
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }

        // Interactable unless a CanvasGroup above it (up to one that ignores its parents) says otherwise.
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled)
                {
                    if (!g.interactable) return false;
                    if (g.ignoreParentGroups) break;
                }
            }
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsActive() && IsInteractable()) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool m_IsOn;
        ToggleGroup m_Group;
        public Graphic graphic { get; set; }
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (m_Group != null && IsActive()) m_Group.RegisterToggle(this);
                if (value != null && isOn && IsActive()) value.NotifyToggleOn(this);
            }
        }

        // In a group, turning on turns the others off; the last one on stays on unless the group allows none.
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (m_Group != null && IsActive() && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Enabling a toggle that is already on only registers it here, so the others in its
            // group stay on; Unity's OnEnable also notifies the group, which turns them off.
            if (m_Group != null) m_Group.RegisterToggle(this);
        }
        protected override void OnDisable()
        {
            if (m_Group != null) m_Group.UnregisterToggle(this);
            base.OnDisable();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsActive() && IsInteractable()) isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> m_Toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }

        public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
        public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }
        /// <summary>
        /// A toggle that was never registered is not checked here; Unity's ToggleGroup throws an
        /// ArgumentException when NotifyToggleOn gets a toggle that is not in the group.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in m_Toggles.ToArray())
                if (t != toggle) t.isOn = false;
        }
        public bool AnyTogglesOn() { return m_Toggles.Exists(t => t.isOn); }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        float m_MinValue, m_MaxValue = 1f, m_Value;
        bool m_WholeNumbers;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        // Changing the range or wholeNumbers puts the value back in bounds, firing onValueChanged if it moves.
        public float minValue { get { return m_MinValue; } set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value); } }
        public float maxValue { get { return m_MaxValue; } set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value); } }
        public bool wholeNumbers { get { return m_WholeNumbers; } set { if (m_WholeNumbers == value) return; m_WholeNumbers = value; Set(m_Value); } }
        public virtual float value { get { return m_Value; } set { Set(value); } }

        void Set(float input)
        {
            float newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers) newValue = Mathf.Round(newValue);
            if (m_Value == newValue) return;
            m_Value = newValue;
            onValueChanged.Invoke(newValue);
        }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }

        float m_Value, m_Size = 0.2f;
        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }

        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp01(value);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable, IDeselectHandler
    {
        public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }

        string m_Text = "";
        bool m_Focused;
        ContentType m_ContentType;
        public int characterLimit { get; set; }
        public LineType lineType { get; set; }
        public Text textComponent { get; set; }
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public bool isFocused { get { return m_Focused; } }

        // As in Unity, every content type but the standard, autocorrected and custom ones is single-line.
        public ContentType contentType
        {
            get { return m_ContentType; }
            set
            {
                m_ContentType = value;
                if (value != ContentType.Standard && value != ContentType.Autocorrected && value != ContentType.Custom) lineType = LineType.SingleLine;
            }
        }

        // Whether the content type lets character c follow the kept text.
        bool Accept(string sofar, char c)
        {
            switch (m_ContentType)
            {
                case ContentType.IntegerNumber: case ContentType.Pin: return char.IsDigit(c) || (c == '-' && sofar.Length == 0);
                case ContentType.DecimalNumber: return char.IsDigit(c) || (c == '-' && sofar.Length == 0) || (c == '.' && !sofar.Contains("."));
                case ContentType.Alphanumeric: return c < 128 && char.IsLetterOrDigit(c);
                // Name and EmailAddress fall through to here and accept every character, unlike
                // Unity, which filters them (and for Name also changes capitalization).
                default: return true;
            }
        }

        // As in Unity: of the first characterLimit characters, the text keeps those the line type and the content type
        // let through; the label shows it (as stars for a password), and onValueChanged fires when it changes.
        public string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? "";
                if (lineType == LineType.SingleLine) value = value.Replace("\n", "").Replace("\t", "");
                if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
                var kept = new System.Text.StringBuilder();
                foreach (char c in value)
                    if (Accept(kept.ToString(), c)) kept.Append(c);
                string s = kept.ToString();
                if (s == m_Text) return;
                m_Text = s;
                if (textComponent != null) textComponent.text = m_ContentType == ContentType.Password ? new string('*', s.Length) : s;
                onValueChanged.Invoke(s);
            }
        }

        /// <summary>
        /// Focus is taken at once here, so isFocused is true right after this call; Unity's field
        /// only takes focus on its next update.
        /// </summary>
        public void ActivateInputField() { if (IsActive() && IsInteractable()) m_Focused = true; }
        // Leaving the field ends the edit: onEndEdit gets the text.
        public void DeactivateInputField()
        {
            if (!m_Focused) return;
            m_Focused = false;
            onEndEdit.Invoke(m_Text);
        }
        public virtual void OnDeselect(BaseEventData eventData) { DeactivateInputField(); }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(Sprite image) { this.image = image; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }
        public class DropdownEvent : UnityEvent<int> { }

        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;
        public Text captionText { get; set; }
        public Image captionImage { get; set; }
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public List<OptionData> options { get { return m_Options; } set { m_Options = value; RefreshShownValue(); } }

        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || m_Options.Count == 0) return;
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                RefreshShownValue();
                onValueChanged.Invoke(m_Value);
            }
        }

        // The caption shows the chosen option.
        public void RefreshShownValue()
        {
            // A value past the end of the options, as after a shorter list is assigned, shows an
            // empty caption here; Unity clamps the index and shows the last option.
            OptionData data = m_Value >= 0 && m_Value < m_Options.Count ? m_Options[m_Value] : new OptionData();
            if (captionText != null) captionText.text = data.text ?? "";
            if (captionImage != null)
            {
                captionImage.sprite = data.image;
                captionImage.enabled = data.image != null;
            }
        }

        public void AddOptions(List<OptionData> options) { m_Options.AddRange(options); RefreshShownValue(); }
        public void AddOptions(List<string> options) { foreach (string s in options) m_Options.Add(new OptionData(s)); RefreshShownValue(); }
        public void AddOptions(List<Sprite> options) { foreach (Sprite s in options) m_Options.Add(new OptionData(s)); RefreshShownValue(); }
        public void ClearOptions() { m_Options.Clear(); m_Value = 0; RefreshShownValue(); }
    }
}
