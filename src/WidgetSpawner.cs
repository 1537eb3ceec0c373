/*
 * Spawns widget prefabs by name from the Resources Widgets folder under the current page. It also
 * loads the widget list once and caches it in a static field.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class WidgetSpawner : MonoBehaviour
{
	static List<WidgetInfo> _widgetList = null;

	public static GameObject SpawnWidget(string name)
	{
		UnityEngine.Object prefab = Resources.Load("Widgets/" + name);

		GameObject spawned = Instantiate(prefab) as GameObject;

		// Apply original path
		spawned.name = name;
		spawned.tag = "Widget";
		// Passing false keeps the prefab's local position, rotation and scale under the new
		// parent.
		spawned.transform.SetParent(PageController.GetCurrentParent(), false);

		// The prefab must carry a BoxCollider, which is enabled here.
		spawned.GetComponent<BoxCollider> ().enabled = true;

		return spawned;
	}

	public static List<WidgetInfo> GetWidgetList()
	{
		if (_widgetList == null) {
			Debug.Log ("create widget list");
			_widgetList = ES2.LoadList<WidgetInfo> ("WidgetList.bytes?tag=widgetList&savelocation=resources");
		}
		return _widgetList;
	}
}
