using UnityEngine;

/// <summary>
/// Root of a panel. Its GameObject name is the panel key in UIManager, so it must be unique among
/// live panels and must not change after Awake.
/// </summary>
public class UIBase : MonoBehaviour
{
	private void Awake()
	{
		// The search includes this root but skips inactive children, so hidden widgets ending in
		// _N or _C are never registered. AddComponent runs their Awake at once, so
		// UIManager.instance must already be set.
		Transform[] componentsInChildren = transform.GetComponentsInChildren<Transform>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i].name.EndsWith("_N"))
			{
				componentsInChildren[i].gameObject.AddComponent<UIBehaviour>();
			}
			else if (componentsInChildren[i].name.EndsWith("_C"))
			{
				componentsInChildren[i].gameObject.AddComponent<UISubManager>();
			}
		}
	}

	public GameObject GetWeightObject(string weightName)
	{
		return UIManager.instance.GetWightObj(transform.name, weightName);
	}

	public UIBehaviour GetBehaviour(string weightName)
	{
		GameObject weightObject = GetWeightObject(weightName);
		// A missing panel entry or an unknown name inside a registered panel yields null.
		if (weightObject)
		{
			return weightObject.GetComponent<UIBehaviour>();
		}
		return null;
	}

	public void AddButtonListener(string weightName, UnityEngine.Events.UnityAction action)
	{
		UIBehaviour behaviour = GetBehaviour(weightName);
		if (behaviour)
		{
			behaviour.AddButtonListener(action);
		}
	}

	public void ChangeTextContent(string weightName, string textToChange)
	{
		UIBehaviour behaviour = GetBehaviour(weightName);
		if (behaviour)
		{
			behaviour.ChangeTextContent(textToChange);
		}
	}

	public void AddSliderValueChangeListener(string weightName, UnityEngine.Events.UnityAction<float> action)
	{
		UIBehaviour behaviour = GetBehaviour(weightName);
		if (behaviour)
		{
			behaviour.AddSliderValueChangeListener(action);
		}
	}

	public void SetOrder(string weightName, int order)
	{
		UIBehaviour behaviour = GetBehaviour(weightName);
		if (behaviour)
		{
			behaviour.SetOrder(order);
		}
	}

	public int GetOrder(string weightName)
	{
		UIBehaviour behaviour = GetBehaviour(weightName);
		if (behaviour)
		{
			return behaviour.GetOrder();
		}
		// Zero is also a valid sibling index, so this value cannot signal a missing widget.
		return 0;
	}

	public void SetTopestOrder(string weightName)
	{
		UIBehaviour behaviour = GetBehaviour(weightName);
		if (behaviour)
		{
			behaviour.SetTopestOrder();
		}
	}

	public void SetLowstOrder(string weightName)
	{
		UIBehaviour behaviour = GetBehaviour(weightName);
		if (behaviour)
		{
			behaviour.SetLowstOrder();
		}
	}

	public void AddDrag(string weightName, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> action)
	{
		UIBehaviour behaviour = GetBehaviour(weightName);
		if (behaviour)
		{
			behaviour.AddDragInterface(action);
		}
	}

	public void AddBeginDrag(string weightName, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> action)
	{
		UIBehaviour behaviour = GetBehaviour(weightName);
		if (behaviour)
		{
			behaviour.AddBeginDragInterface(action);
		}
	}

	public void AddPointClick(string weightName, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> action)
	{
		UIBehaviour behaviour = GetBehaviour(weightName);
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
