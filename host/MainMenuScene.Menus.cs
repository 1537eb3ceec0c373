// The MainMenu scene's menu buttons: a MenuEnabler "<Panel>Button" for each panel of the scene that
// closes with the back key (a MenuCloser on the panel) and has no button of its own.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class MainMenuScene
	{
		static void BuildMenus(Transform root)
		{
			var opened = new HashSet<GameObject>(root.GetComponentsInChildren<MenuEnabler>(true).Select(e => e.MenuObject));
			foreach (Transform panel in root.Cast<Transform>().ToList())
			{
				if (panel.GetComponent<MenuCloser>() == null || opened.Contains(panel.gameObject)) continue;
				Build.Object(panel.name + "Button", root).AddComponent<MenuEnabler>().MenuObject = panel.gameObject;
			}
		}
	}
}
