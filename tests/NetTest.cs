using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Host;
using UnityEngine.Purchasing;

/// <summary>What the connection tests share: a started program, the Connect panel, packets made
/// from the project's structs, and the store's own purchase.</summary>
static class NetTest
{
	/// <summary>Chooses the mode in Connect, types the port and presses connect.</summary>
	public static void Connect(App app, string mode, int port)
	{
		app.Run("pick MainMenu/Connect/ConnectModeDropdown \"" + mode + "\"");
		app.Run("type MainMenu/Connect/PortInput " + port);
		app.Run("call MainMenu/Connect Connect.OnConnectButton");
	}

	/// <summary>Runs frames until done, for at most two seconds.</summary>
	public static void Until(App app, Func<bool> done)
	{
		for (int i = 0; i < 60 && !done(); i++) app.Frames(1);
	}

	/// <summary>The product bought through the program's store, the billing stand-in told to accept it.</summary>
	public static void Own(string product)
	{
		UnityPurchasing.SucceedNextPurchase(product);
		Main.Store.PurchaseProduct(product);
	}

	/// <summary>A packet struct read from zeros, so its fixed arrays have their sizes.</summary>
	public static T Blank<T>() where T : struct => DataFormatHelper.ByteArrayToStructure<T>(new byte[Marshal.SizeOf(typeof(T))]);

	public static byte[] Bytes(object packet) => DataFormatHelper.StructureToByteArray(packet);

	public static void Send(int port, object packet)
	{
		using (var socket = new UdpClient())
			socket.Send(Bytes(packet), new IPEndPoint(IPAddress.Loopback, port));
	}

	public static string ConnectSprite() => App.Find("MainMenu/Connect").GetComponent<Connect>().ConnectButtonImage.sprite.name;
}
