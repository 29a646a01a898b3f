/*
 * Wraps one _N widget. Awake registers its GameObject in UIManager under the nearest parent
 * UIBase's name and its own name, and the other methods act on components of this same object.
 * Listener and content setters do nothing when the needed component is absent, and the order
 * methods move the transform among its siblings. Each call to one of the three Add...Interface
 * methods appends a new EventTrigger entry, adding the EventTrigger component first if there is
 * none.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIBehaviour : MonoBehaviour
{
	private void Awake()
	{
		UIBase componentInParent = transform.GetComponentInParent<UIBase>();
		// A second widget with the same name in one panel makes the registry's Dictionary.Add
		// throw; without a UIBase above, componentInParent is null and this line throws.
		UIManager.instance.RegistUIWidget(componentInParent.name, transform.name, gameObject);
	}

	public void AddButtonListener(UnityEngine.Events.UnityAction action)
	{
		Button component = transform.GetComponent<Button>();
		if (component)
		{
			component.onClick.AddListener(action);
		}
	}

	public void AddSliderValueChangeListener(UnityEngine.Events.UnityAction<float> action)
	{
		Slider component = transform.GetComponent<Slider>();
		if (component)
		{
			component.onValueChanged.AddListener(action);
		}
	}

	public void AddInputFieldEndEditListener(UnityEngine.Events.UnityAction<string> action)
	{
		InputField component = transform.GetComponent<InputField>();
		if (component)
		{
			component.onEndEdit.AddListener(action);
		}
	}

	public void AddInputFielValueChangedEditListener(UnityEngine.Events.UnityAction<string> action)
	{
		InputField component = transform.GetComponent<InputField>();
		if (component)
		{
			component.onValueChanged.AddListener(action);
		}
	}

	public void ChangeTextContent(string textToChange)
	{
		Text component = transform.GetComponent<Text>();
		if (component)
		{
			component.text = textToChange;
		}
	}

	public void ChangeImage(Sprite sprite)
	{
		Image component = transform.GetComponent<Image>();
		if (component)
		{
			component.sprite = sprite;
		}
	}

	public void SetOrder(int order)
	{
		// Higher sibling indices draw later in a uGUI canvas, so this changes stacking among
		// siblings.
		transform.SetSiblingIndex(order);
	}

	public int GetOrder()
	{
		return transform.GetSiblingIndex();
	}

	public void SetTopestOrder()
	{
		// Index 0, the first sibling, is drawn before and so beneath later siblings in uGUI.
		transform.SetAsFirstSibling();
	}

	public void SetLowstOrder()
	{
		transform.SetAsLastSibling();
	}

	public void AddDragInterface(UnityEngine.Events.UnityAction<BaseEventData> action)
	{
		EventTrigger eventTrigger = gameObject.GetComponent<EventTrigger>();
		if (eventTrigger == null)
		{
			eventTrigger = gameObject.AddComponent<EventTrigger>();
		}
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.Drag;
		entry.callback = new EventTrigger.TriggerEvent();
		entry.callback.AddListener(action);

		// Entries are never merged or removed here, so calling this twice runs the action twice
		// per drag event.
		eventTrigger.triggers.Add(entry);
	}

	public void AddBeginDragInterface(UnityEngine.Events.UnityAction<BaseEventData> action)
	{
		EventTrigger eventTrigger = gameObject.GetComponent<EventTrigger>();
		if (eventTrigger == null)
		{
			eventTrigger = gameObject.AddComponent<EventTrigger>();
		}
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.BeginDrag;
		entry.callback = new EventTrigger.TriggerEvent();
		entry.callback.AddListener(action);

		eventTrigger.triggers.Add(entry);
	}

	public void AddPointClickInterface(UnityEngine.Events.UnityAction<BaseEventData> action)
	{
		EventTrigger eventTrigger = gameObject.GetComponent<EventTrigger>();
		if (eventTrigger == null)
		{
			eventTrigger = gameObject.AddComponent<EventTrigger>();
		}
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.PointerClick;
		entry.callback = new EventTrigger.TriggerEvent();
		entry.callback.AddListener(action);

		eventTrigger.triggers.Add(entry);
	}
}
