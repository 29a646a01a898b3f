using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
	//单例
	public static UIManager instance;
	/// <summary>
	/// Maps panel name to widget name to object. UIBehaviour and UISubManager fill it during their
	/// Awake.
	/// </summary>
	private Dictionary<string, Dictionary<string, GameObject>> weights;

	private void Awake()
	{
		// The last UIManager to wake becomes the instance, and it must wake before any panel's
		// UIBase.
		instance = this;
		weights = new Dictionary<string, Dictionary<string, GameObject>>();
	}

	public void RegistUIWeight(string panelName, string weightName, GameObject weightObj)
	{
		if (!weights.ContainsKey(panelName))
		{
			weights[panelName] = new Dictionary<string, GameObject>();
		}
		weights[panelName].Add(weightName, weightObj);
	}

	public void UnRegistWeight(string panelName, string weightName)
	{
		if (weights.ContainsKey(panelName) && weights[panelName].ContainsKey(weightName))
		{
			weights[panelName].Remove(weightName);
		}
	}

	//注销面板
	public void UnRegistPanel(string panelName)
	{
		if (weights.ContainsKey(panelName))
		{
			weights[panelName].Clear();
			weights.Remove(panelName);
		}
	}

	public GameObject GetWightObj(string panelName, string weightName)
	{
		if (weights.ContainsKey(panelName) && weights[panelName].ContainsKey(weightName))
		{
			return weights[panelName][weightName];
		}

		return null;
	}
}
