using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start reads the static DashboardFilename, which is set before this scene starts. An empty name
/// means a new layout, so the edit menu opens instead of loading anything.
/// </summary>
public class SaveLoadLayout : MonoBehaviour {

	public static string DashboardFilename = string.Empty;
	
	public GameObject RootObject;
	public GameObject SaveDialog;
	public GameObject SavedMessageObject;
	
	public bool bDevSave = false; // Use this flag when we're saving the built-in dashboards
	public string DevSaveName = string.Empty;
	
	public  static bool bBuiltInDashboard = false;
	private static string fullFilePath;
	public static int GlobalFileVersion = -1;
	
	
	// Use this for initialization
	void Start () 
	{
		if (DashboardFilename != string.Empty)
		{
			SetFullFilePath();
			LoadLayout();
		}
		else
		{
			EditMenuController editMenu = FindObjectOfType<EditMenuController>();
			editMenu.ShowEditMenu();
		}
	}

	void OnDestroy()
	{
		// Clears static state so the next layout doesn't inherit this one's shift point or data
		// map.
		DashboardSettings.LoadedRPMShiftPoint = -1;
		DataAccessor.ClearMap();
	}
	
	static void SetFullFilePath()
	{
		if (bBuiltInDashboard)
		{
			fullFilePath = DashFileHelper.BuiltInDashPath + DashboardFilename + DashFileHelper.BuiltInExtention;
		}
		else
		{
			fullFilePath = DashFileHelper.DashSavePath + DashboardFilename;
		}
	}
	
	public void SaveLayout()
	{
		// Saving over a built-in dashboard drops its name, so the save dialog asks for a new one
		// rather than reusing the built-in name.
		if (bBuiltInDashboard)
		{
			DashboardFilename = string.Empty;
			bBuiltInDashboard = false;
		}

		if (DashboardFilename == string.Empty && bDevSave == false)
		{
			SaveDialog.SetActive(true);
			return;
		}
		
		if (bDevSave)
		{
			fullFilePath = Application.dataPath + "/Resources" + DashFileHelper.BuiltInDashPath + DevSaveName + DashFileHelper.BuiltInExtention;
		}
		else
		{
			fullFilePath = DashFileHelper.DashSavePath + DashboardFilename;
		}
		
		// Deletes the old file first so the writer starts from an empty file.
		ES2.Delete(fullFilePath);
		ES2Writer writer = ES2Writer.Create(fullFilePath);
		
		// WidgetPersistence.Save uses this shared static writer, so it must be set before any
		// widget saves.
		WidgetPersistence.writer = writer;
		
		// LoadLayout checks this version number to decide whether root data exists and which type
		// names to rename. Keep those checks in step when changing it.
		writer.Write(6, "GlobalFileVersion");
		
		//Dashboard Settings
		DashboardSettings.Save();
		
		//Root
		RootPersist.Save(ref RootObject);
		
		//Widgets
		List<GameObject> widgetsList = WidgetHelper.GetWidgets();
		// Each widget's tags are prefixed with its index. LoadLayout reads them back in the same
		// order starting at 0.
		writer.Write(widgetsList.Count, "widgetCount");
		for (int i=0; i<widgetsList.Count; i++)
		{
			GameObject widget = widgetsList[i];
			
			WidgetPersistence widgetSaver = widget.GetComponent<WidgetPersistence>();
			widgetSaver.Save(i);
		}
		
		writer.Save();
		writer.Dispose();
		
		// The preview is captured only after the writer is disposed.
		if (bDevSave)
		{
			string previewPath = Application.dataPath + "/Resources/SelectionImages/" + DevSaveName + ".png";
			
			// Save the preview image, for builtin dashboards
			ScreenCap.CaptureScreenForMenu(previewPath);
		}
		else
		{
			// Save the preview image
			ScreenCap.CaptureScreenForMenu(fullFilePath + ".png");
		}
		
		SavedMessage.SaveMessageString = "Saved File: " + DashboardFilename;
		SavedMessageObject.SetActive(true);
	}
	
	/// <summary>
	/// The save dialog's save button: the name typed in the dialog, with the layout extension, becomes
	/// the dashboard's file name when such a file can be created in the save folder.
	/// </summary>
	public void SaveDialogButton()
	{
		string fileName = SaveDialog.GetComponentInChildren<InputField>().text + DashFileHelper.Extention;
		Directory.CreateDirectory(DashFileHelper.DashSavePath);
		if (DashFileHelper.CanCreateFile(DashFileHelper.DashSavePath + fileName))
		{
			SaveDialog.SetActive(false);
			DashboardFilename = fileName;
			SaveLayout();
		}
	}
	
	public static bool LayoutExists()
	{
		SetFullFilePath();
		
		ES2Settings settings = new ES2Settings();
		
		if (bBuiltInDashboard)
		{
			settings.saveLocation = ES2Settings.SaveLocation.Resources;
		}
		
		if ( ES2.Exists(fullFilePath, settings) == false)
		{
			// File doesn't exist
			return false;
		}
		
		return true;
	}
	
	public void LoadLayout()
	{
		ES2Settings settings = new ES2Settings();
		
		if (bBuiltInDashboard)
		{
			settings.saveLocation = ES2Settings.SaveLocation.Resources;
		}
		
		// A missing file returns without calling NotifyLoadComplete.
		if ( ES2.Exists(fullFilePath, settings) == false)
		{
			// File doesn't exist
			return;
		}
		
		ES2Reader reader = ES2Reader.Create(fullFilePath, settings);
		
		WidgetPersistence.reader = reader;
		
		if ( reader.TagExists("GlobalFileVersion") )
		{
			// Files without this tag are treated as version 1.
			GlobalFileVersion = reader.Read<int>("GlobalFileVersion");
		}
		else
		{
			// This is a v1.1 dashboard
			GlobalFileVersion = 1;
		}
		
		//Dashboard Settings
		DashboardSettings.Load();
		
		//Root (this has to be after we set up the layout)
		if (GlobalFileVersion >= 4)
		{
			// Root data is only present in version 4 files onward.
			RootPersist.Load(ref RootObject);
		}
		
		//Widgets
		int widgetCount = reader.Read<int>("widgetCount");
		
		for (int i=0; i<widgetCount; i++)
		{
			string widgetType = reader.Read<string>(i + "_type");
			
			// Fix a type name
			if (GlobalFileVersion <= 2 && widgetType == "Tyre Wear")
			{
				widgetType = "Tyre Wear Indicator";
			}

			// Fix the type name for the modern F1
			if (GlobalFileVersion <= 5 && widgetType == "Dash Display")
			{
				widgetType = "Dash Display Modern F1";
			}
			
			GameObject widget = WidgetSpawner.SpawnWidget(widgetType);
			WidgetPersistence widgetSaver = widget.GetComponent<WidgetPersistence>();
			
			widgetSaver.Load(i);
		}
		
		reader.Dispose();
		EditMenuController.NotifyLoadComplete();
	}
	
	
}
