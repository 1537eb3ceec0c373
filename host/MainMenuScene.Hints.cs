// The MainMenu scene's first-run hint: the demo notice that DemoInfo shows once (its OK button is
// DemoInfo.OnOkButton; the back key closes it too).
using UnityEngine;

namespace Host
{
	public static partial class MainMenuScene
	{
		static void BuildHints(Transform root)
		{
			DemoInfo info = Build.Add<DemoInfo>("DemoInfo", root);
			info.DemoInfoPanel.SetActive(false);
			info.DemoInfoPanel.AddComponent<MenuCloser>();
		}
	}
}
