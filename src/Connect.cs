/*
 * Runs the connection panel. Start restores the saved port, auto-connect flag, mode index,
 * direct-connect flag and IP text, then starts a repeating timer. Each tick calls SearchPort only
 * while auto-connect is on and Main reports no client connection. SearchPort saves the settings
 * and hands the port and an optional address to Main.SearchPort. Each frame, Update copies
 * Main.ClientLog into the output text and picks the button sprite from the connection state.
 * OnAutoConnectModeChange picks Client.Mode from the dropdown's caption text, not its index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Connect : MonoBehaviour 
{
	public Text OutputText;
	public ScrollRect scrollRect;

	public InputField PortInput;
	public Toggle AutoConnectToggle;

	public Dropdown ConnectModeDropdown;
	public InputField IPAddressInput;

	/// <summary>
	/// Static, so the timer callback and the toggle handler share one value across instances.
	/// </summary>
	public static bool bAutoConnect = false;

	[Header("Connection button")]
	public Image ConnectButtonImage;
	public Sprite DisconnectedSprite;
	public Sprite ConnectedSprite;

	void Start()
	{
		if (ES2.Exists("port"))
		{
			PortInput.text = ES2.Load<string>("port");
		}

		if (ES2.Exists("autoconnect"))
		{
			bAutoConnect = ES2.Load<bool>("autoconnect");
		}
		AutoConnectToggle.isOn = bAutoConnect;

		// The first attempt comes after 1 s, then one every 10 s. The flag is checked on each
		// tick, so turning the toggle on or off takes effect without restarting the timer.
		InvokeRepeating("ConnectToServer", 1f, 10f);

		//AutoConnect Options Setup

		List<string> options = new List<string>(){
			"AC UDP"
			, "F1 2017 UDP"
			, "LFS UDP"
		};

		// AddOptions appends to any options the dropdown already holds, so the saved "conmode"
		// index counts positions in the combined list.
		ConnectModeDropdown.AddOptions(options);

		if (ES2.Exists("conmode"))
		{
			ConnectModeDropdown.value = ES2.Load<int>("conmode");
		}

		if (ES2.Exists("bDirectConnect"))
		{
			Client.bDirectConnect = ES2.Load<bool>("bDirectConnect");
		}

		if (ES2.Exists("IPAddressInput"))
		{
			IPAddressInput.text = ES2.Load<string>("IPAddressInput");
		}

		// This only enables the field and never disables it, so without the flag the field keeps
		// its existing state.
		if (Client.bDirectConnect)
		{
			IPAddressInput.interactable = true;
		}

		StartCoroutine("ScrollToBottom");
	}

	void OnEnable()
	{
		StartCoroutine("ScrollToBottom");
	}

	/// <summary>
	/// Zero is the bottom of the scroll range. The position is set again one frame later, after the
	/// layout has had a frame to take in the new text.
	/// </summary>
	public IEnumerator ScrollToBottom()
	{
		scrollRect.verticalNormalizedPosition = 0f;
		yield return 0;
		scrollRect.verticalNormalizedPosition = 0f;
	}

	void Update ()
	{
		// Comparing first stops the text from being reassigned and the view from being scrolled on
		// every frame.
		if (OutputText.text != Main.ClientLog)
		{
			OutputText.text = Main.ClientLog;
			StartCoroutine("ScrollToBottom");
		}

		if (Main.IsClientConnected())
		{
			ConnectButtonImage.sprite = ConnectedSprite;
		}
		else
		{
			ConnectButtonImage.sprite = DisconnectedSprite;
		}
	}

	public void OnConnectButton()
	{
		SearchPort();
	}

	void SearchPort()
	{
		ES2.Save<int>(ConnectModeDropdown.value, "conmode");

		// The port text is saved before it is parsed, so even unparsable text comes back on the
		// next Start.
		ES2.Save<string>(PortInput.text, "port");
		// Empty or non-numeric port text makes no connect attempt.
		int Port;
		if (!int.TryParse(PortInput.text, out Port))
			return;

		string IPAddress = string.Empty;

		// The IP field being interactable is what marks an address as in use. Otherwise an empty
		// string is passed.
		if (IPAddressInput.interactable)
		{
			IPAddress = IPAddressInput.text;
			ES2.Save<string>(IPAddress, "IPAddressInput");
		}
		else
		{
			IPAddress = string.Empty;
		}

		Main.SearchPort(Port, IPAddress);
	}

	public void OnAutoConnectChange(bool value)
	{
		bAutoConnect = value;
		ES2.Save<bool>(bAutoConnect, "autoconnect");
	}

	void ConnectToServer()
	{
		// Skipping when a client is already connected stops the repeating timer from starting a
		// new search over a live connection.
		if (!bAutoConnect || Main.IsClientConnected())
			return;

		SearchPort();
	}

	public void OnAutoConnectModeChange(int value)
	{
		// Both fields are reset first and each branch re-enables what it needs. An unmatched
		// caption leaves the port editable, the IP field locked and Client.Mode unchanged.
		IPAddressInput.interactable = false;
        PortInput.interactable = true;

		string modeString = ConnectModeDropdown.captionText.text;

		if (modeString == "Discover")
		{
			Client.Mode = Client.ClientMode.Server;
			Client.bDirectConnect = false;
		}
		else if (modeString == "Direct")
		{
			Client.Mode = Client.ClientMode.Server;
			Client.bDirectConnect = true;
			IPAddressInput.interactable = true;
		}
		else if (modeString == "LFS UDP")
		{
			Client.Mode = Client.ClientMode.LFS_UDP;
		}
		else if (modeString == "F1 2017 UDP")
		{
			Client.Mode = Client.ClientMode.F1_2017;
		}
		else if (modeString == "AC UDP")
		{
			Client.Mode = Client.ClientMode.AC_UDP;
			IPAddressInput.interactable = true;
		}else if (modeString == "pCars UDP")
        {
            Client.Mode = Client.ClientMode.PCARS_UDP;
            IPAddressInput.interactable = false;
            PortInput.interactable = false;
        }


		// This is saved for every mode, but only the Discover and Direct branches change the flag,
		// so other modes save the previous value again.
		ES2.Save<bool>(Client.bDirectConnect, "bDirectConnect");
	}
}
