using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The DashboardEditor scene's own objects for scripts that are not wired to them: Root (the pages
/// and the widgets shown on every page), the holder of a copied widget, and the page controller on
/// Root. The scene sets them when it wakes.
/// </summary>
public class DashScene : MonoBehaviour
{
	public GameObject RootObject;
	public Transform CopyPasteHolder;

	public static GameObject Root;
	public static Transform CopyPaste;

	public static PageController PageController
	{
		get { return Root.GetComponent<PageController>(); }
	}

	void Awake()
	{
		Root = RootObject;
		CopyPaste = CopyPasteHolder;
	}

	/// <summary>
	/// Root and everything under it with the tag, hidden pages and their widgets included.
	/// </summary>
	public static List<GameObject> FindAllByTag(string tag)
	{
		var found = new List<GameObject>();
		foreach (Transform t in Root.GetComponentsInChildren<Transform>(true))
		{
			if (t.gameObject.CompareTag(tag))
			{
				found.Add(t.gameObject);
			}
		}
		return found;
	}

	/// <summary>
	/// Root or the first object under it with the name, hidden ones included.
	/// </summary>
	public static GameObject FindByName(string name)
	{
		foreach (Transform t in Root.GetComponentsInChildren<Transform>(true))
		{
			if (t.name == name)
			{
				return t.gameObject;
			}
		}
		return null;
	}
}
