/*
 * Holds the single widget registry, mapping panel name to widget name to GameObject. Awake
 * publishes the instance and creates the map, and it must run before any widget's Awake registers.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
	//单例
	public static UIManager instance;
	private Dictionary<string, Dictionary<string, GameObject>> widgets;

	private void Awake()
	{
		instance = this;
		widgets = new Dictionary<string, Dictionary<string, GameObject>>();
	}

	public void RegistUIWidget(string panelName, string widgetName, GameObject widgetObj)
	{
		if (!widgets.ContainsKey(panelName))
		{
			widgets[panelName] = new Dictionary<string, GameObject>();
		}
		// Add throws ArgumentException on a repeated widget name within a panel.
		widgets[panelName].Add(widgetName, widgetObj);
	}

	public void UnRegistWidget(string panelName, string widgetName)
	{
		if (widgets.ContainsKey(panelName) && widgets[panelName].ContainsKey(widgetName))
		{
			widgets[panelName].Remove(widgetName);
		}
	}

	//注销面板
	public void UnRegistPanel(string panelName)
	{
		// Unknown panel names are ignored.
		if (widgets.ContainsKey(panelName))
		{
			widgets[panelName].Clear();
			widgets.Remove(panelName);
		}
	}

	public GameObject GetWidgetObj(string panelName, string widgetName)
	{
		if (widgets.ContainsKey(panelName) && widgets[panelName].ContainsKey(widgetName))
		{
			return widgets[panelName][widgetName];
		}

		return null;
	}
}
