/*
 * Lists the folders and files of one directory into shared static lists and tracks the current
 * folder so the browser can move up the tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class FileBrowser : MonoBehaviour
{
	public class FolderItem
	{
		public bool bIsFolder;
        
		public string Name;
	}

	public static List<string> Folders = new List<string>();

	public static List<string> Files = new List<string>();

	public static string CurrentFolder;

    private static string _previousPath = string.Empty;

	/// <summary>
	/// An empty path means persistentDataPath. On access denied it retries the previous folder, and
	/// persistentDataPath when there is none or that is also denied.
	/// </summary>
	public static void BrowseFolder(string path = "", string filter = "*")
	{
		_previousPath = CurrentFolder;
		if (path == string.Empty)
		{
			path = UnityEngine.Application.persistentDataPath;
		}
		path = EnsureTerminatingDirectorySeparator(path);
		CurrentFolder = path;

		Folders.Clear();
		Files.Clear();

		try
		{
			string[] subdirectories = Directory.GetDirectories(path);
			foreach (string dir in subdirectories)
			{
				Folders.Add(Path.GetFileName(dir));
			}
			// Several patterns are split on '|', so "*.png|*.jpg" runs two searches. Files are
			// sorted, while folders keep the order they were returned in.
			string[] types = filter.Split(new []{'|'});
			foreach (string type in types)
			{
				string[] subfiles = Directory.GetFiles (path, type);
				foreach (string file in subfiles)
				{
					Files.Add(Path.GetFileName(file));
				}
			}
			
			Files.Sort();
		}
		catch (UnauthorizedAccessException e)
		{
			Main.Log(e.Message, true);
			// Nulling CurrentFolder makes the retry record no previous path. If that folder is
			// denied too, the next retry falls back to persistentDataPath instead of looping.
			CurrentFolder = null;
			BrowseFolder(_previousPath ?? string.Empty, filter);
		}
	}

	public static void GoFolderUp(string filter = "*")
	{
		// CurrentFolder ends in '/', so GetParent returns the folder itself and its Parent is the
		// real parent: "/a/b/" leads to "/a". The browser moves only when that parent exists.
		DirectoryInfo parent = Directory.GetParent(CurrentFolder);
		if(parent.Parent!=null)
			BrowseFolder(parent.Parent.FullName, filter);
	}

	private static string EnsureTerminatingDirectorySeparator(string path)
	{
		return path.TrimEnd('/') + "/";
	}
}
