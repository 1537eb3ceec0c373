// The MainMenu scene's menu buttons: one MenuEnabler a panel, for each panel of the scene that
// closes with the back key (a MenuCloser on the panel). Built after the panels, so it finds them all.
using UnityEngine;

namespace Host
{
	public static partial class MainMenuScene
	{
		static partial void BuildMenus(Transform root)
		{
			Transform buttons = Build.Object("Buttons", root).transform;
			foreach (Transform panel in root)
			{
				if (panel.GetComponent<MenuCloser>() == null) continue;
				Build.Object(panel.name + "Button", buttons).AddComponent<MenuEnabler>().MenuObject = panel.gameObject;
			}
		}
	}
}
