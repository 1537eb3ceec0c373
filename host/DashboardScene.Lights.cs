// The DashboardEditor scene's warning colours (WarningLights), which every warning light takes when
// it starts.
using UnityEngine;

namespace Host
{
	public static partial class DashboardScene
	{
		static void BuildLights()
		{
			WarningLights colours = Build.Object("WarningLights").AddComponent<WarningLights>();
			colours.RedWarn = Color.red;
			colours.YellowWarn = Color.yellow;
			colours.BlueWarn = Color.blue;
			colours.GreenWarn = Color.green;
		}
	}
}
