using UnityEngine;

public class RootPersist : MonoBehaviour 
{
	public static void Save(ref GameObject RootObject)
	{
		ES2Writer writer = WidgetPersistence.writer;
		writer.Write<GameObject>(RootObject, "Root");
		// Only the page count is stored; on load the pages the scene lacks are created empty and
		// filled by the root read.
		writer.Write<int>(PageController.Pages.Count, "PageCount");
	}

	public static void Load(ref GameObject RootObject)
	{
		ES2Reader reader = WidgetPersistence.reader;

		reader.Read<GameObject>("Root", RootObject);

		if (!reader.TagExists("PageCount"))
			return;

		int pageCount = reader.Read<int>("PageCount");

		//add them
		PageController PageController = RootObject.GetComponent<PageController>();
		// Runs after the root is read, and Init then sorts the pages and shows the first one.
		PageController.CreatePages(RootObject, pageCount - PageController.Pages.Count);
	}

}
