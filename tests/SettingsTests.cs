/*
 * Checks that units, connection preferences, first-run hints and the error log persist in the test
 * folder across restarts of the App. Choices go through the real panels with pick, type and toggle
 * commands and are saved through their buttons. After app.Start on the same folder, they are read
 * back from ES2 tags in the Settings file or from the restored controls. Caption reads a
 * dropdown's shown text, so the checks compare labels rather than indices.
 */
using System.IO;
using System.Security.Cryptography;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestData;

/// <summary>The saved settings, connection preferences, first-run hints and the error log.</summary>
public class SettingsTests
{
	static string Caption(string path)
	{
		Dropdown d = App.Find(path).GetComponent<Dropdown>();
		return d.options[d.value].text;
	}

	[Fact]
	public void SettingsPanelSavesTheUnitsAndTheNextStartRestoresThem()
	{
		string dir = TestData.NewFolder();
		var app = Start(dir);
		app.Run("call MainMenu/SettingsButton MenuEnabler.Toggle");
		app.Run("pick MainMenu/Settings/SpeedUnitsDropdown MPH");
		app.Run("pick MainMenu/Settings/TempUnitsDropdown Kelvin");
		app.Run("pick MainMenu/Settings/PressureUnitsDropdown bar");
		app.Run("pick MainMenu/Settings/FuelUnitsDropdown kg");
		app.Run("toggle MainMenu/Settings/WriteToErrorLogToggle on");
		app.Run("call MainMenu/Settings GlobalSettingsMenu.SaveButton");

		// Saving closes the panel and writes each unit under its own tag in Settings.
		Assert.Null(GameObject.Find("MainMenu/Settings"));
		Assert.Equal(Global.SpeedUnitE.MPH, ES2.Load<Global.SpeedUnitE>("Settings?tag=SpeedUnits"));
		app.Quit();

		app.Start(dir);
		Assert.Equal(Global.TempUnitE.Kelvin, Global.TempUnits);
		Assert.True(Global.ErrorLogging);
		app.Run("call MainMenu/SettingsButton MenuEnabler.Toggle");
		// One frame lets the panel fill its controls before they are read.
		app.Frames(1);
		Assert.Equal("MPH", Caption("MainMenu/Settings/SpeedUnitsDropdown"));
		Assert.Equal("bar", Caption("MainMenu/Settings/PressureUnitsDropdown"));
		Assert.Equal("kg", Caption("MainMenu/Settings/FuelUnitsDropdown"));
		Assert.True(App.Find("MainMenu/Settings/WriteToErrorLogToggle").GetComponent<Toggle>().isOn);
		app.Quit();
	}

	[Fact]
	public void SettingsFileLoadsWithTagsOrFileMissing()
	{
		var app = Start();
		ES2.Delete("Settings");
		// With no Settings file, Global.Load falls back to the defaults, which here is kPa for
		// pressure.
		Global.Load();
		Assert.Equal(Global.PressureUnitE.kPa, Global.PressureUnits);

		ES2.Save(Global.PressureUnitE.psi, "Settings?tag=PressureUnits");
		// A file that holds only the PressureUnits tag loads that value and leaves the others at
		// their defaults, KPH for speed.
		Global.Load();
		Assert.Equal(Global.PressureUnitE.psi, Global.PressureUnits);
		Assert.Equal(Global.SpeedUnitE.KPH, Global.SpeedUnits);

		Global.SpeedUnits = Global.SpeedUnitE.MPS;
		Global.Save();
		Assert.Equal(Global.SpeedUnitE.MPS, ES2.Load<Global.SpeedUnitE>("Settings?tag=SpeedUnits"));
		app.Quit();
	}

	[Fact]
	public void ConnectRestoresPortModeAddressAndAutoConnectAtTheNextStart()
	{
		string dir = TestData.NewFolder();
		var app = Start(dir);
		app.Run("type MainMenu/Connect/PortInput 9100");
		app.Run("pick MainMenu/Connect/ConnectModeDropdown Direct");
		app.Run("type MainMenu/Connect/IPAddressInput 127.0.0.5");
		app.Run("toggle MainMenu/Connect/AutoConnectToggle on");
		// Pressing connect stores the port, mode, address and auto connect setting, which the next
		// start restores.
		app.Run("call MainMenu/Connect Connect.OnConnectButton");
		app.Quit();

		app.Start(dir);
		Connect connect = App.Find("MainMenu/Connect").GetComponent<Connect>();
		Assert.Equal("9100", connect.PortInput.text);
		Assert.Equal("Direct", Caption("MainMenu/Connect/ConnectModeDropdown"));
		Assert.True(Client.bDirectConnect);
		// Direct mode sets bDirectConnect, puts the client in Server mode and keeps the address
		// field editable.
		Assert.Equal(Client.ClientMode.Server, Client.Mode);
		Assert.Equal("127.0.0.5", connect.IPAddressInput.text);
		Assert.True(connect.IPAddressInput.interactable);
		Assert.True(connect.AutoConnectToggle.isOn);
		app.Quit();
	}

	[Fact]
	public void FirstRunHintsShowOnce()
	{
		string dir = TestData.NewFolder();
		var app = Start(dir);
		Assert.NotNull(GameObject.Find("MainMenu/DemoInfo/DemoInfoPanel"));
		app.Run("call MainMenu/DemoInfo DemoInfo.OnOkButton");
		Assert.Null(GameObject.Find("MainMenu/DemoInfo/DemoInfoPanel"));
		// The selection hint shows on the first visit only; the second start on the same folder
		// hides it.
		Assert.True(SelectionHintShows(app));
		app.Quit();

		app.Start(dir);
		Assert.Null(GameObject.Find("MainMenu/DemoInfo/DemoInfoPanel"));
		Assert.False(SelectionHintShows(app));
		app.Quit();
	}

	/// <summary>Opens the selection screen: its hint shows there.</summary>
	static bool SelectionHintShows(App app)
	{
		app.Run("call MainMenu/SelectionButton MenuEnabler.Toggle");
		return GameObject.Find("MainMenu/Selection/Hint") != null;
	}

	[Fact]
	public void ErrorsAreSavedEncryptedOnlyWithErrorLoggingOnAndClearedAtTheNextStart()
	{
		string dir = TestData.NewFolder();
		string log = Path.Combine(dir, "errorlog");
		var app = Start(dir);
		Debug.LogError("not saved");
		// With error logging off, errors write no file.
		Assert.False(File.Exists(log));

		app.Run("call MainMenu/SettingsButton MenuEnabler.Toggle");
		app.Run("toggle MainMenu/Settings/WriteToErrorLogToggle on");
		app.Run("call MainMenu/Settings GlobalSettingsMenu.SaveButton");
		Debug.LogException(new System.FormatException("The input string 'abc' was not in a correct format."));

		Assert.Contains("FormatException", ES2.Load<string>("errorlog?encrypt=true&password=ERRORLOG_PASSWORD_PLACEHOLDER"));
		// The log is stored encrypted, so the message text does not appear in the raw file.
		Assert.DoesNotContain("abc", File.ReadAllText(log));
		Assert.ThrowsAny<CryptographicException>(() => ES2.Load<string>("errorlog?encrypt=true&password=wrong"));
		app.Quit();

		app.Start(dir);
		// The next start deletes the log.
		Assert.False(File.Exists(log));
		app.Quit();
	}
}
