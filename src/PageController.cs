/*
 * Manages dashboard pages, which are GameObjects tagged "Page". Init sorts them by name, hides all
 * of them and shows the first. SelectedPage is 1-based, and 0 means no page, in which case
 * GetCurrentParent returns the scene root. NextPage cycles through the pages. AddPage creates
 * hidden "Page_NNN" objects under the root. DeletePage removes the selected page and renumbers the
 * pages after it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PageController : MonoBehaviour 
{
	public static List<GameObject> Pages = null;
	public static int SelectedPage;

	public static PageController PageControllerRef;

	void OnEnable () 
	{
		Init();

		PageControllerRef = this;
	}

	List<GameObject> GetPages()
	{
		return DashScene.FindAllByTag("Page");
	}

	void Init()
	{
		SelectedPage = 0;
		Pages = GetPages();

		if (Pages.Count == 0)
			return;

		Pages.Sort((g1, g2) =>
		{
			return g1.name.CompareTo(g2.name);
		});

		foreach (GameObject P in Pages)
		{
			P.SetActive(false);
		}

		Pages[0].SetActive(true);
		// The value is 1-based, so 1 means Pages[0], the page just shown.
		SelectedPage = 1;

		Debug.Log(Pages.ToString());
	}

	public static void NextPageStatic()
	{
		if (PageController.PageControllerRef != null)
		{
			PageController.PageControllerRef.NextPage();
		}
	}

	public void NextPage()
	{
		if (Pages.Count == 0)
			return;

		if (SelectedPage > 0)
			Pages[SelectedPage - 1].SetActive(false);

		SelectedPage++;

		// Example with 3 pages: stepping from 3 gives 4, which wraps to 1. In edit mode it wraps
		// to 0, so the root becomes a stop in the cycle.
		if (SelectedPage > Pages.Count)
		{
			if (EditMenuController.bIsEditMode)
			{
				SelectedPage = 0;
			}
			else
			{
				SelectedPage = 1;
			}

		}

		if (SelectedPage > 0)
			Pages[SelectedPage - 1].SetActive(true);
	}

	public void CreatePages(GameObject RootObject, int count)
	{
		for (int i = 1; i <= count; i++)
		{
			AddPage(false);
		}

		Init();
	}

	public void AddPage(bool bSetActive)
	{
		// The new page's number is one past the current count, so 3 pages give "Page_004".
		int CurrPageNum = Pages.Count + 1;

		GameObject NewGO = new GameObject( "Page_" + CurrPageNum.ToString("000"));
		NewGO.transform.SetParent(DashScene.Root.transform, false);
		NewGO.tag = "Page";
		NewGO.SetActive(false);


		Pages = GetPages();
		if (bSetActive)
		{
			if (SelectedPage != 0)
			{
				Pages[SelectedPage - 1].SetActive(false);
			}

			Pages[CurrPageNum - 1].SetActive(true);
			SelectedPage = CurrPageNum;
		}
	}

	public void DeletePage()
	{
		if (SelectedPage == 0)
			return;

		int index = SelectedPage - 1;

		Destroy(Pages[index]);
		Pages.RemoveAt(index);

		for (int i = index; i < Pages.Count; i++)
		{
			// After "Page_002" of 4 is deleted, "Page_003" and "Page_004" become "Page_002" and
			// "Page_003". This keeps the names matching list order for Init's name sort and for
			// AddPage's count-based naming.
			Pages[i].name = "Page_" + (i + 1).ToString("000");
		}

		// The selection falls back to the root, and no page is made visible.
		SelectedPage = 0;
	}

	public static Transform GetCurrentParent()
	{
		if (SelectedPage == 0)
		{
			//Return Root
			return DashScene.Root.transform;
		}

		return Pages[SelectedPage - 1].transform;
	}
}
