// Stand-in for UnityEngine.UI's Selectable, Button, Slider, Dropdown and InputField (Unity is not on this machine).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Selectable : UIBehaviour
    {
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } }

        void Press()
        {
            // Checks only IsActive; Unity's Button also needs interactable to be true before it
            // invokes onClick.
            if (!IsActive()) return;
            m_OnClick.Invoke();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            Press();
        }

        internal override void OnClonedInternal(Component source) { m_OnClick = UnityEventBase.CloneOf(m_OnClick); }
    }

    /// <summary>
    /// Implements no pointer or drag handler, so EventSystemHost.Drag leaves the value alone;
    /// Unity's Slider moves with the pointer.
    /// </summary>
    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        [SerializeField] float m_MinValue = 0f;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get { return m_OnValueChanged; } }
        public float minValue { get { return m_MinValue; } set { if (m_MinValue != value) { m_MinValue = value; Set(m_Value); } } }
        public float maxValue { get { return m_MaxValue; } set { if (m_MaxValue != value) { m_MaxValue = value; Set(m_Value); } } }
        public virtual float value { get { return m_Value; } set { Set(value); } }

        /// <summary>
        /// Does no rounding, which matches Unity only with wholeNumbers off.
        /// </summary>
        float ClampValue(float input)
        {
            return Mathf.Clamp(input, m_MinValue, m_MaxValue);
        }

        void Set(float input)
        {
            float v = ClampValue(input);
            if (m_Value == v) return;
            m_Value = v;
            m_OnValueChanged.Invoke(v);
        }

        internal override void OnClonedInternal(Component source) { m_OnValueChanged = UnityEventBase.CloneOf(m_OnValueChanged); }
    }

    /// <summary>
    /// Implements no click handler, so a simulated click opens no option list, unlike Unity's
    /// Dropdown.
    /// </summary>
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] string m_Text;
            public OptionData() { }
            public OptionData(string text) { m_Text = text; }
            public string text { get { return m_Text; } }
        }

        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] Text m_CaptionText;
        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] int m_Value;
        [SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();

        public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; RefreshShownValue(); } }
        public DropdownEvent onValueChanged { get { return m_OnValueChanged; } }
        public int value { get { return m_Value; } set { Set(value); } }

        void Set(int v)
        {
            if (v == m_Value || m_Options.Count == 0) return;
            m_Value = Mathf.Clamp(v, 0, m_Options.Count - 1);
            RefreshShownValue();
            m_OnValueChanged.Invoke(m_Value);
        }

        public void RefreshShownValue()
        {
            OptionData data = m_Options.Count > 0 ? m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)] : new OptionData();
            if (m_CaptionText != null) m_CaptionText.text = data.text ?? "";
        }

        public void AddOptions(List<string> options) { foreach (var s in options) m_Options.Add(new OptionData(s)); RefreshShownValue(); }

        internal override void OnClonedInternal(Component source)
        {
            m_OnValueChanged = UnityEventBase.CloneOf(m_OnValueChanged);
            var copy = new List<OptionData>();
            foreach (var o in m_Options) copy.Add(new OptionData(o.text));
            m_Options = copy;
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] Text m_TextComponent;
        [SerializeField] string m_Text = "";
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } }
        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; UpdateLabel(); } }
        public string text { get { return m_Text; } set { SetText(value); } }

        void SetText(string value)
        {
            if (m_Text == value) return;
            if (value == null) value = "";
            value = value.Replace("\0", string.Empty);
            // Always strips newlines and tabs, as Unity does only for a single-line field; Unity
            // also applies the character limit and content validation.
            m_Text = value.Replace("\n", "").Replace("\t", "");
            m_OnValueChanged.Invoke(m_Text);
            UpdateLabel();
        }

        void UpdateLabel()
        {
            if (m_TextComponent != null) m_TextComponent.text = m_Text;
        }

        internal override void OnClonedInternal(Component source) { m_OnValueChanged = UnityEventBase.CloneOf(m_OnValueChanged); }
    }
}
