using UnityEngine;
using UnityEngine.UI;

public class DashboardSettings : MonoBehaviour
{
    public delegate void SettingsUpdate();
    
	[HideInInspector]
	public Dropdown FontDropdown;		// gets changed between game specifc dropdown lists

	public Text CarText;

    public PercentageInput LowFuelPercent;

	public static float RPMShiftPoint = 0.954f;				// White at this percent full
	public static float DefaultRPMShiftPoint = 0.954f;		// White at this percent full
	public static float LoadedRPMShiftPoint = -1;

    private static float DefaultLowFuel = 0.05f;

    public static float LowFuelWarning = DefaultLowFuel;

	public void OnEnable()
	{
		SetControlsToValues();
	}
	
	/// <summary>
	/// RPM light widgets cache the shift point, so they must be re-initialised after it changes.
	/// </summary>
	public static void UpdateShiftPointDependencies()
	{
		// find all widgets that are dependent on the shif point value
		RPMLightController[] rpmWidgets = FindObjectsOfType<RPMLightController>();
		foreach(RPMLightController w in rpmWidgets)
		{
			w.Init();
		}
	}

    void OnDisable()
    {
		UpdateShiftPointDependencies();

        // Copies the edited low-fuel value back only when the panel closes.
        LowFuelWarning = LowFuelPercent.Value;
    }

	void Update()
	{
		if (DataAccessor.CarModel == string.Empty || DataAccessor.CarModel == null)
		{
			CarText.text = "None";
		}
		else
		{
			CarText.text = DataAccessor.CarModel;
		}
	}

	void SetControlsToValues()
	{
		FontDropdown.ClearOptions();
		FontDropdown.AddOptions(UpdateTextData.FontList);
		FontDropdown.value = UpdateTextData.GlobalFont;

        LowFuelPercent.Value = LowFuelWarning;
	}

	public static void ChangeTextColour()
	{
		// Changing the shared material asset recolours every widget that uses it at once.
		Material material = Resources.Load("WidgetColourMaterial", typeof(Material)) as Material;

		material.color = UpdateTextData.GlobalColour;

		UpdateWidgets();
	}

	public void ChangeFont(int SelectedOption)
	{
		UpdateTextData.GlobalFont = SelectedOption;

		UpdateWidgets();
	}

	public static void UpdateWidgets()
	{
		UpdateTextData[] textData = FindObjectsOfType<UpdateTextData>();
		foreach(UpdateTextData t in textData)
		{
			t.SetColour();
			// -1 means the global font; a text that ignores the global values keeps its own.
			t.SetFont(-1);
		}
	}

	/// <summary>
	/// Writes through the shared persistence writer, so it must be called while that writer is
	/// open.
	/// </summary>
	public static void Save()
	{
		ES2Writer writer = WidgetPersistence.writer;

		writer.Write<int>(UpdateTextData.GlobalFont, "Font");
		writer.Write<Color>(UpdateTextData.GlobalColour, "TextColour");
		writer.Write<float>(RPMShiftPoint, "RPMShiftPoint");
		
		LoadedRPMShiftPoint = RPMShiftPoint;	// stored so we know next time when to recalc
		
		// don't save if it's the default as want the ability to change it after saving
		if (LowFuelWarning != DefaultLowFuel)
		{
			writer.Write<float>(LowFuelWarning, "LowFuelWarning");
		}
	}
	
	public static void Load()
	{
		ES2Reader reader = WidgetPersistence.reader;

		if (reader.TagExists("Font"))
		{
			UpdateTextData.GlobalFont = reader.Read<int>("Font");
		}

		if (reader.TagExists("TextColour"))
		{
			UpdateTextData.GlobalColour = reader.Read<Color>("TextColour");
		}

		Material material = Resources.Load("WidgetColourMaterial", typeof(Material)) as Material;
		material.color = UpdateTextData.GlobalColour;

		if (reader.TagExists("RPMShiftPoint"))
		{
			RPMShiftPoint = reader.Read<float>("RPMShiftPoint");
			LoadedRPMShiftPoint = RPMShiftPoint;	// stored so we know next time when to recalc
		}
		// Called after the shift point is read; what it overrides depends on DefaultsHelper.
		DefaultsHelper.LoadDefaultValues();

		if (reader.TagExists("LowFuelWarning"))
		{
			LowFuelWarning = reader.Read<float>("LowFuelWarning");
		}
		else
		{
			LowFuelWarning = DefaultLowFuel;
		}
	}
}
