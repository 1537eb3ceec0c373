// The MainMenu scene's objects. Each panel is built by its own part of this class.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class MainMenuScene
	{
		public static void Create()
		{
			Transform root = Build.Add<MainMenu>("MainMenu").transform;
			BuildConnect(root);
			BuildSettings(root);
			BuildHints(root);
			BuildStandings(root);
			BuildSelection(root);
			BuildMenus(root);
			BuildStore(root);
		}

		/// <summary>The connection panel: port, mode, IP, auto-connect, the connect button and the
		/// connection log. The mode list starts with the options the scene held.</summary>
		static void BuildConnect(Transform root)
		{
			Connect connect = Build.Add<Connect>("Connect", root);
			connect.PortInput.text = "9999";
			connect.IPAddressInput.text = "127.0.0.1";
			connect.IPAddressInput.interactable = false;
			connect.ConnectModeDropdown.AddOptions(new List<string> { "Discover", "Direct", "pCars UDP" });
			connect.ConnectModeDropdown.onValueChanged.AddListener(connect.OnAutoConnectModeChange);
			connect.AutoConnectToggle.onValueChanged.AddListener(connect.OnAutoConnectChange);
			connect.DisconnectedSprite.name = "Disconnected";
			connect.ConnectedSprite.name = "Connected";
		}
	}
}
