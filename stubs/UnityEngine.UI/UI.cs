// Stand-in for Unity's UI library (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events'
// UnityEvent): controls that hold their values and fire their events as the project uses them; no
// layout and no drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	[Serializable]
	public abstract class UnityEventBase
	{
		// Listeners wired while a scene or prefab is built are the event's own, as the editor's are: a
		// copy of the object gets them, pointed at the copy's scripts. Those added at run time are not
		// copied.
		List<Delegate> m_Persistent;
		[NonSerialized] List<Delegate> m_Runtime;
		protected void Add(Delegate call)
		{
			if (Player.Building) (m_Persistent ?? (m_Persistent = new List<Delegate>())).Add(call);
			else (m_Runtime ?? (m_Runtime = new List<Delegate>())).Add(call);
		}
		protected Delegate[] Calls => (m_Persistent ?? new List<Delegate>()).Concat(m_Runtime ?? new List<Delegate>()).ToArray();
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) => Add(call);
		public void Invoke() { foreach (UnityAction a in Calls) a(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) => Add(call);
		/// <summary>stand-in: a method without the argument, as the editor lets a scene wire one.</summary>
		public void AddListener(UnityAction call) => Add(call);
		public void Invoke(T0 arg)
		{
			foreach (Delegate d in Calls)
			{
				if (d is UnityAction<T0> a) a(arg);
				else ((UnityAction)d)();
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { }
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
	public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }

	public class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour
	{
		public static EventSystem current => FindObjectOfType<EventSystem>();
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject go) => currentSelectedGameObject = go;
		/// <summary>
		/// This is an empty body in this stub, so no input modules are refreshed, unlike Unity,
		/// which rebuilds its list of input modules here.
		/// </summary>
		public void UpdateModules() { }
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
		public static EventFunction<ISubmitHandler> submitHandler => (h, e) => h.OnSubmit(e);
		public static EventFunction<IUpdateSelectedHandler> updateSelectedHandler => (h, e) => h.OnUpdateSelected(e);
		/// <summary>
		/// This calls every component that implements T, including disabled ones, whereas Unity
		/// skips handlers that are not active and enabled; the return value is still whether any
		/// handler was found.
		/// </summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			T[] handlers = target.GetComponents<T>();
			foreach (T h in handlers) functor(h, eventData);
			return handlers.Length > 0;
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		/// <summary>
		/// This sets color.a at once and ignores the duration, so the colour itself changes. Unity
		/// tweens the CanvasRenderer's alpha over the duration and leaves color untouched.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => color.a = alpha;
	}

	public class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public bool preserveAspect;
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public virtual void Select() => EventSystem.current?.SetSelectedGameObject(gameObject);
		public bool IsInteractable() => interactable && enabled;
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) onClick.Invoke(); }
	}

	public class ToggleGroup : UIBehaviour { }

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		public ToggleGroup group;
		[SerializeField] bool m_IsOn;
		public bool isOn
		{
			get => m_IsOn;
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				if (value && group != null)
					foreach (Toggle t in FindObjectsOfType<Toggle>()) if (t != this && t.group == group && t.isOn) t.isOn = false;
				onValueChanged.Invoke(value);
			}
		}
		/// <summary>
		/// A click always flips the value, so the only toggle that is on in a group can be switched
		/// off here; Unity keeps the last one on unless the group allows switching off.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) isOn = !isOn; }
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue = 0f, maxValue = 1f;
		public bool wholeNumbers;
		[SerializeField] float m_Value;
		public float value
		{
			get => m_Value;
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (wholeNumbers) v = Mathf.Round(v);
				if (m_Value == v) return;
				m_Value = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class ScrollRect : UIBehaviour
	{
		public float verticalNormalizedPosition = 1f;
	}

	public class InputField : Selectable
	{
		[Serializable] public class SubmitEvent : UnityEvent<string> { }
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }
		public SubmitEvent onEndEdit = new SubmitEvent();
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public Text textComponent;
		public int characterLimit;
		public bool isFocused { get; private set; }
		[SerializeField] string m_Text = "";
		public string text
		{
			get => m_Text;
			set
			{
				string v = value ?? "";
				if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
				if (m_Text == v) return;
				m_Text = v;
				if (textComponent != null) textComponent.text = v;
				onValueChanged.Invoke(v);
			}
		}
		/// <summary>
		/// Focus is true straight away here, whereas Unity's InputField only becomes focused on its
		/// next update.
		/// </summary>
		public void ActivateInputField() => isFocused = true;
		public void DeactivateInputField() => isFocused = false;
		/// <summary>stand-in: what typing into the field and leaving it does.</summary>
		public void Type(string value) { ActivateInputField(); text = value; DeactivateInputField(); onEndEdit.Invoke(m_Text); }
	}

	public class Dropdown : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class OptionData
		{
			public string text;
			public Sprite image;
			public OptionData() { }
			public OptionData(string text) { this.text = text; }
		}
		[Serializable] public class DropdownEvent : UnityEvent<int> { }

		protected internal class DropdownItem : MonoBehaviour
		{
			public Text text;
			public Image image;
		}

		public RectTransform template;
		public Text captionText;
		public Image captionImage;
		public List<OptionData> options = new List<OptionData>();
		public DropdownEvent onValueChanged = new DropdownEvent();
		[SerializeField] int m_Value;
		[NonSerialized] GameObject m_List;

		public int value
		{
			get => m_Value;
			set
			{
				int v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
				if (m_Value == v) return;
				m_Value = v;
				RefreshShownValue();
				onValueChanged.Invoke(v);
			}
		}

		public void RefreshShownValue()
		{
			OptionData o = m_Value < options.Count ? options[m_Value] : null;
			if (captionText != null) captionText.text = o?.text ?? "";
			if (captionImage != null) captionImage.sprite = o?.image;
		}

		public void AddOptions(List<string> names) { options.AddRange(names.Select(n => new OptionData(n))); RefreshShownValue(); }
		public void AddOptions(List<OptionData> list) { options.AddRange(list); RefreshShownValue(); }
		public void ClearOptions() { options.Clear(); m_Value = 0; RefreshShownValue(); }

		/// <summary>Opens the list: one item cloned from the template's DropdownItem per option.</summary>
		public void Show()
		{
			// No check is made for active or interactable as Unity does, and the list is never
			// closed or destroyed, so once shown, later Show calls do nothing. The cloned items
			// are not wired to pick an option, so the value never changes through them.
			if (template == null || m_List != null) return;
			m_List = CreateDropdownList(template.gameObject);
			m_List.SetActive(true);
			DropdownItem itemTemplate = m_List.GetComponentInChildren<DropdownItem>(true);
			if (itemTemplate == null) return;
			foreach (OptionData o in options)
			{
				DropdownItem item = CreateItem(itemTemplate);
				item.transform.SetParent(itemTemplate.transform.parent, false);
				item.gameObject.SetActive(true);
				if (item.text != null) item.text.text = o.text;
				if (item.image != null) item.image.sprite = o.image;
			}
			itemTemplate.gameObject.SetActive(false);
		}
		public void OnPointerClick(PointerEventData eventData) => Show();

		protected virtual GameObject CreateDropdownList(GameObject template) => Instantiate(template, transform, false);
		protected virtual void DestroyDropdownList(GameObject dropdownList) => Destroy(dropdownList);
		protected virtual DropdownItem CreateItem(DropdownItem itemTemplate) => Instantiate(itemTemplate);
	}
}
