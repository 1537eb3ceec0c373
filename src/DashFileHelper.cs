using UnityEngine;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

public class DashFileHelper : MonoBehaviour
{
	/// <summary>
	/// User layouts live under persistentDataPath; each has a preview image at the same path with
	/// ".png" appended.
	/// </summary>
	public static string DashSavePath = Application.persistentDataPath + "/RacingDashboards/";
	public static string Extention = ".lyt";
    
    public static string BuiltInDashPath = "/RacingDashboards/";
	public static string BuiltInExtention = ".lyt.bytes";
    
	private static List<DashInfo> _dashFiles;

	public class DashInfo
	// class used to define the paths to the dashboards and the corresponding images
	{
		public string DashFullPath;
		public string ImageFullPath;
		public string FileNameNoext;
	}

	// returns a list of all the dashes in the files
	public static List<DashInfo> DashFiles
	{
		// The list is rebuilt from disk on every read and the folder is created first, so an empty
		// folder gives an empty list.
		get
		{
			_dashFiles = new List<DashInfo>();
			Directory.CreateDirectory(DashSavePath);
			var dashpaths = Directory.GetFiles(DashSavePath, "*" + Extention);
			foreach (var path in dashpaths)
			{
				var name = Path.GetFileNameWithoutExtension(path);
                var info = new DashInfo()
				{
                    DashFullPath = path,
					ImageFullPath = path + ".png",
					FileNameNoext = name
				};
				_dashFiles.Add(info);
			}
			return _dashFiles;
		}
	}


	// ensure file can be saved
	public static bool CanCreateFile(string filePath)
	{
		// Paths longer than 255 characters are refused up front; otherwise a real empty file is
		// created and deleted to prove the path is writable.
		if (filePath.Length > 255)
		{
			return false;
		}
		FileStream fileStream;
		try
		{
			fileStream = File.Create(filePath);
		}
		catch (System.Exception err)
		{
			Debug.Log(err.Message);
			return false;
		}
		fileStream.Close();
		File.Delete(filePath);
		return true;
	}

	// loads an image from a file
	public static Sprite LoadSprite(string fileName)
	{
		byte[] fileData = File.ReadAllBytes(fileName);
		// LoadImage replaces the 2x2 placeholder's size and format with those of the decoded
		// image.
		Texture2D tex = new Texture2D(2, 2, TextureFormat.DXT5, false);
		tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
		var newSprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		newSprite.texture.filterMode = FilterMode.Trilinear;
		return newSprite;
	}

	// deletes a dashboard and its preview image
	public static void DeleteDashboard(string fileName)
	{
		// fileName must include the layout extension, since the preview name is built by appending
		// ".png" to it.
		File.Delete(DashSavePath + fileName);
		File.Delete(DashSavePath + fileName + ".png");
	}
}
