/*
 * Turns a UI hierarchy into a named panel. In Awake it attaches UIBehaviour to every descendant
 * whose name ends in _N and UISubManager to every one ending in _C, and those components register
 * themselves in UIManager under this panel's name. The other methods find a widget by panel name
 * and widget name through UIManager and forward the call to its UIBehaviour, doing nothing when
 * the widget or component is missing. OnDestroy drops the whole panel entry from UIManager.
 */
using UnityEngine;

public class UIBase : MonoBehaviour
{
	private void Awake()
	{
		// The array includes this transform and nested descendants, but not inactive ones.
		Transform[] componentsInChildren = transform.GetComponentsInChildren<Transform>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i].name.EndsWith("_N"))
			{
				// On an active object AddComponent runs the new component's Awake at once, so
				// registration happens inside this loop and needs UIManager.instance to be set
				// already.
				componentsInChildren[i].gameObject.AddComponent<UIBehaviour>();
			}
			else if (componentsInChildren[i].name.EndsWith("_C"))
			{
				componentsInChildren[i].gameObject.AddComponent<UISubManager>();
			}
		}
	}

	public GameObject GetWidgetObject(string widgetName)
	{
		// The panel key is this transform's name, so two panels with the same name share one
		// entry.
		return UIManager.instance.GetWidgetObj(transform.name, widgetName);
	}

	public UIBehaviour GetBehaviour(string widgetName)
	{
		GameObject widgetObject = GetWidgetObject(widgetName);
		// A missing panel entry or an unknown name inside a registered panel yields null.
		if (widgetObject)
		{
			return widgetObject.GetComponent<UIBehaviour>();
		}
		return null;
	}

	public void AddButtonListener(string widgetName, UnityEngine.Events.UnityAction action)
	{
		UIBehaviour behaviour = GetBehaviour(widgetName);
		if (behaviour)
		{
			behaviour.AddButtonListener(action);
		}
	}

	public void ChangeTextContent(string widgetName, string textToChange)
	{
		UIBehaviour behaviour = GetBehaviour(widgetName);
		if (behaviour)
		{
			behaviour.ChangeTextContent(textToChange);
		}
	}

	public void AddSliderValueChangeListener(string widgetName, UnityEngine.Events.UnityAction<float> action)
	{
		UIBehaviour behaviour = GetBehaviour(widgetName);
		if (behaviour)
		{
			behaviour.AddSliderValueChangeListener(action);
		}
	}

	public void SetOrder(string widgetName, int order)
	{
		UIBehaviour behaviour = GetBehaviour(widgetName);
		if (behaviour)
		{
			behaviour.SetOrder(order);
		}
	}

	public int GetOrder(string widgetName)
	{
		UIBehaviour behaviour = GetBehaviour(widgetName);
		if (behaviour)
		{
			return behaviour.GetOrder();
		}
		// Zero is also a valid sibling index, so a missing widget cannot be told apart from one at
		// the front.
		return 0;
	}

	public void SetTopestOrder(string widgetName)
	{
		UIBehaviour behaviour = GetBehaviour(widgetName);
		if (behaviour)
		{
			behaviour.SetTopestOrder();
		}
	}

	public void SetLowstOrder(string widgetName)
	{
		UIBehaviour behaviour = GetBehaviour(widgetName);
		if (behaviour)
		{
			behaviour.SetLowstOrder();
		}
	}

	public void AddDrag(string widgetName, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> action)
	{
		UIBehaviour behaviour = GetBehaviour(widgetName);
		if (behaviour)
		{
			behaviour.AddDragInterface(action);
		}
	}

	public void AddBeginDrag(string widgetName, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> action)
	{
		UIBehaviour behaviour = GetBehaviour(widgetName);
		if (behaviour)
		{
			behaviour.AddBeginDragInterface(action);
		}
	}

	public void AddPointClick(string widgetName, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> action)
	{
		UIBehaviour behaviour = GetBehaviour(widgetName);
		if (behaviour)
		{
			behaviour.AddPointClickInterface(action);
		}
	}

	private void OnDestroy()
	{
		UIManager.instance.UnRegistPanel(transform.name);
	}
}
