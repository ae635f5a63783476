// Stand-in for UnityEngine.UI controls: Selectable, Button, Toggle, ToggleGroup, Slider, Scrollbar, InputField, Dropdown.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Imitates Unity's UI controls. Each control keeps its value in a serialized field and reports
    /// changes through its UnityEvent. Selectable supplies the interactable check and the press
    /// that sets the EventSystem selection. Pointer handlers turn clicks and drags into value
    /// changes. Nothing is drawn or animated.
    /// </summary>
    public class Selectable : UIBehaviour, IPointerDownHandler
    {
        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

        public Image image
        {
            // Falls back to the object's own Graphic when no target graphic is set, and has no
            // setter, whereas Unity returns only the assigned target graphic and lets it be set.
            get { if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>(); return m_TargetGraphic as Image; }
        }

        // Interactable, and every CanvasGroup above allows interaction.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            // CanvasGroup.ignoreParentGroups is not read, so every enabled group above counts,
            // whereas Unity stops the walk at a group that ignores its parents.
            for (var t = transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group == null || !group.enabled) continue;
                if (!group.interactable) return false;
            }
            return true;
        }

        // A press selects the object (ISelectHandler) in the current EventSystem.
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsInteractable()) return;
            var es = EventSystem.current;
            if (es != null) es.SetSelectedGameObject(gameObject, eventData);
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] ToggleGroup m_Group;
        [SerializeField] bool m_IsOn;

        public bool isOn { get { return m_IsOn; } set { Set(value); } }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetToggleGroup(m_Group, false);
        }

        protected override void OnDisable()
        {
            SetToggleGroup(null, false);
            base.OnDisable();
        }

        void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
        {
            if (m_Group != null) m_Group.UnregisterToggle(this);
            if (setMemberValue) m_Group = newGroup;
            if (newGroup != null && IsActive())
            {
                newGroup.RegisterToggle(this);
                if (m_IsOn) newGroup.NotifyToggleOn(this);
            }
        }

        /// <summary>
        /// The graphic field is never shown or hidden here, whereas Unity fades it with isOn; the
        /// group is also used without checking that the ToggleGroup itself is active.
        /// </summary>
        void Set(bool value)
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

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        readonly List<Toggle> m_Toggles = new List<Toggle>();

        public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

        // Turns every other toggle of the group off.
        public void NotifyToggleOn(Toggle toggle)
        {
            // There is no check that the toggle belongs to the group, whereas Unity throws an
            // ArgumentException for one that is not registered.
            foreach (var t in m_Toggles.ToArray())
                if (t != toggle) t.isOn = false;
        }

        public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
        public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }
        public bool AnyTogglesOn() { return m_Toggles.Exists(t => t.isOn); }
    }

    public class Slider : Selectable, IDragHandler
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        public virtual float value { get { return m_Value; } set { Set(value); } }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        void Set(float input)
        {
            float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_Value == v) return;
            m_Value = v;
            m_OnValueChanged.Invoke(v);
        }

        // A press or a drag sets the value from the pointer's place along the slider's rect, left (min) to right (max).
        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            OnDrag(eventData);
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            var rect = transform as RectTransform;
            var canvas = GetComponentInParent<Canvas>();
            Vector2 local;
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable() || rect.rect.width <= 0
                || !RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, eventData.position, canvas == null ? null : canvas.rootCanvas.worldCamera, out local))
                return;
            // Maps only left to right over the slider's own rect, with no direction or
            // whole-number rounding, whereas Unity measures along the handle area in the chosen
            // direction.
            Set(Mathf.Lerp(m_MinValue, m_MaxValue, (local.x - rect.rect.x) / rect.rect.width));
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float> { }

        [SerializeField] float m_Value;
        [SerializeField] ScrollEvent m_OnValueChanged = new ScrollEvent();

        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp01(value);
                if (m_Value == v) return;
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }

    }

    public class InputField : Selectable, IPointerClickHandler, ISelectHandler, IDeselectHandler
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] string m_Text = "";
        [SerializeField] int m_CharacterLimit;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        bool m_AllowInput;

        public OnValidateInput onValidateInput { get; set; }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); } }
        public bool isFocused { get { return m_AllowInput; } }

        // Text is cut to characterLimit, and each character goes through onValidateInput (a '\0' answer drops it).
        public string text
        {
            get { return m_Text; }
            set
            {
                value = (value ?? "").Replace("\0", "");
                if (m_Text == value) return;
                int n = m_CharacterLimit > 0 ? Math.Min(m_CharacterLimit, value.Length) : value.Length;
                if (onValidateInput != null)
                {
                    string s = "";
                    for (int i = 0; i < n; i++)
                    {
                        char c = onValidateInput(s, s.Length, value[i]);
                        if (c != 0) s += c;
                    }
                    m_Text = s;
                }
                else
                    m_Text = value.Substring(0, n);
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        // Focus starts editing; losing it (deselect or DeactivateInputField) ends the edit with onEndEdit.
        public void ActivateInputField()
        {
            if (!isActiveAndEnabled || !IsInteractable()) return;
            // Focus takes effect at once, so isFocused is true immediately, whereas Unity defers
            // it to its next update; no keystrokes are ever read into text.
            m_AllowInput = true;
        }

        public void DeactivateInputField()
        {
            if (!m_AllowInput) return;
            m_AllowInput = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) ActivateInputField();
        }

        public virtual void OnSelect(BaseEventData eventData) { ActivateInputField(); }
        public virtual void OnDeselect(BaseEventData eventData) { DeactivateInputField(); }

        protected override void OnDisable()
        {
            m_AllowInput = false;
            base.OnDisable();
        }
    }

    public class Dropdown : Selectable, IPointerClickHandler
    {
        // The item of the list's template (a Toggle and its label) that Show copies for each option.
        public class DropdownItem : MonoBehaviour
        {
            [SerializeField] Text m_Text;
            [SerializeField] Toggle m_Toggle;

            public Text text { get { return m_Text; } set { m_Text = value; } }
            public Toggle toggle { get { return m_Toggle; } set { m_Toggle = value; } }
        }

        [Serializable]
        public class OptionData
        {
            public OptionData(string text) { this.text = text; }
            public string text { get; set; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] RectTransform m_Template;
        [SerializeField] Text m_CaptionText;
        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] int m_Value;
        [SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();
        GameObject m_Dropdown;

        public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        // Kept within the options; a change shows the option in the caption and calls onValueChanged.
        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || m_Options.Count == 0) return;
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                RefreshShownValue();
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        public void RefreshShownValue()
        {
            if (m_CaptionText != null) m_CaptionText.text = m_Options.Count > 0 ? m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)].text : string.Empty;
        }

        public void AddOptions(List<OptionData> options) { m_Options.AddRange(options); RefreshShownValue(); }

        void Start() { RefreshShownValue(); }

        public virtual void OnPointerClick(PointerEventData eventData) { Show(); }

        // As the engine does: a copy of the template, "Dropdown List" beside it, holds an "Item i: text" toggle for each
        // option, the chosen one on; taking an item sets the value and closes the list.
        public void Show()
        {
            if (!IsActive() || !IsInteractable() || m_Dropdown != null) return;
            if (m_Template == null) { Debug.LogError("The dropdown template is not assigned."); return; }
            m_Dropdown = Instantiate(m_Template.gameObject, m_Template.parent);
            m_Dropdown.name = "Dropdown List";
            m_Dropdown.SetActive(true);
            var itemTemplate = m_Dropdown.GetComponentInChildren<DropdownItem>(true);
            for (int i = 0; i < m_Options.Count; i++)
            {
                var item = Instantiate(itemTemplate.gameObject, itemTemplate.transform.parent).GetComponent<DropdownItem>();
                item.gameObject.SetActive(true);
                item.name = "Item " + i + ": " + m_Options[i].text;
                if (item.text != null) item.text.text = m_Options[i].text;
                item.toggle.isOn = i == m_Value;
                int index = i;
                item.toggle.onValueChanged.AddListener(on => { if (!item.toggle.isOn) item.toggle.isOn = true; value = index; Hide(); });
            }
            itemTemplate.gameObject.SetActive(false);
        }

        public void Hide()
        {
            // The list is destroyed at once, with no fade-out delay and no blocker to catch clicks
            // outside, unlike Unity's Dropdown.
            if (m_Dropdown != null) Destroy(m_Dropdown);
            m_Dropdown = null;
        }
    }
}
