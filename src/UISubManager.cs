/*
 * Gives a _C widget a second, local lookup table. Awake registers the object in UIManager, then
 * indexes by name every active descendant ending in _S, including those under nested _C widgets.
 * The button and slider methods reach those indexed children. The input field, text, image, order
 * and event trigger methods act on the _C object itself, as UIBehaviour does for an _N widget.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/// <summary>
/// Handles a widget ending in _C. It registers in its panel like an _N widget and also indexes its
/// own _S descendants. Those descendants are reached only through GetChildWidgetObj, not through
/// UIManager.
/// </summary>
public class UISubManager : MonoBehaviour
{
	private Dictionary<string, GameObject> widgets;

	private void Awake()
	{
		UIBase  componentInParent = transform.GetComponentInParent<UIBase>();
		// Registration comes before the table is built, so a duplicate name that makes
		// RegistUIWidget throw leaves widgets null.
		UIManager.instance.RegistUIWidget(componentInParent.name, transform.name, gameObject);

		widgets = new Dictionary<string, GameObject>();

		// GetComponentsInChildren skips inactive objects, so _S children inactive at Awake are
		// never indexed, and activating them later does not add them.
		Transform[] componentsInChildren = transform.GetComponentsInChildren<Transform>();

		for(int i = 0; i < componentsInChildren.Length; i++)
		{
			if(componentsInChildren[i].name.EndsWith("_S"))
			{
				// Two _S descendants with the same name make Add throw and stop the indexing
				// midway.
				widgets.Add(componentsInChildren[i].name, componentsInChildren[i].gameObject);
			}
		}
	}

	public GameObject GetChildWidgetObj(string widgetName)
	{
		// Returns null for a name not indexed in Awake.
		if(widgets.ContainsKey(widgetName))
		{
			return widgets[widgetName];
		}
		return null;
	}

	private void OnDestroy()
	{
		// The check covers the case where Awake stopped before widgets was assigned.
		if(widgets != null)
		{
			widgets.Clear();
			widgets = null;
		}
	}

	public  void AddButtonListener(string widgetName, UnityEngine.Events.UnityAction action)
	{
		GameObject widgetObject = GetChildWidgetObj(widgetName);
		// widgetName must name an _S descendant that was found in Awake.
		Button component = widgetObject.GetComponent<Button>();
		if (component)
		{
			component.onClick.AddListener(action);
		}
	}

	public  void AddSliderValueChangeListener(string widgetName, UnityEngine.Events.UnityAction<float> action)
	{
		GameObject widgetObject = GetChildWidgetObj(widgetName);
		Slider component = widgetObject.GetComponent<Slider>();
		if (component)
		{
			component.onValueChanged.AddListener(action);
		}
	}

	public  void AddInputFieldEndEditListener(UnityEngine.Events.UnityAction<string> action)
	{
		// Unlike the two methods above, this method and the rest take no name and use components
		// on the _C object itself.
		InputField component = transform.GetComponent<InputField>();
		if (component)
		{
			component.onEndEdit.AddListener(action);
		}
	}

	public  void AddInputFielValueChangedEditListener(UnityEngine.Events.UnityAction<string> action)
	{
		InputField component = transform.GetComponent<InputField>();
		if (component)
		{
			component.onValueChanged.AddListener(action);
		}
	}

	public  void ChangeTextContent(string textToChange)
	{
		// Only a Text component on the _C object is set; _S children are untouched.
		Text component = transform.GetComponent<Text>();
		if (component)
		{
			component.text = textToChange;
		}
	}

	public  void ChangeImage(Sprite sprite)
	{
		Image component = transform.GetComponent<Image>();
		if (component)
		{
			component.sprite = sprite;
		}
	}

	public  void SetOrder(int order)
	{
		// Index semantics match UIBehaviour.SetOrder: a higher index draws later among siblings.
		transform.SetSiblingIndex(order);
	}

	public  int GetOrder()
	{
		return transform.GetSiblingIndex();
	}

	public  void SetTopestOrder()
	{
		// Index 0 is the first sibling, drawn beneath the others in uGUI.
		transform.SetAsFirstSibling();
	}

	public  void SetLowstOrder()
	{
		transform.SetAsLastSibling();
	}

	public  void AddDragInterface(UnityAction<BaseEventData> action)
	{
		// The trigger is created once and reused, and each call adds one more Drag entry.
		EventTrigger eventTrigger = gameObject.GetComponent<EventTrigger>();
		if (eventTrigger == null)
		{
			eventTrigger = gameObject.AddComponent<EventTrigger>();
		}
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.Drag;
		entry.callback = new EventTrigger.TriggerEvent();
		entry.callback.AddListener(action);

		eventTrigger.triggers.Add(entry);
	}

	public  void AddBeginDragInterface(UnityAction<BaseEventData> action)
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

	public  void AddPointClickInterface(UnityAction<BaseEventData> action)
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
