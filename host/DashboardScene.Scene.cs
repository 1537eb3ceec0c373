// The DashboardEditor scene's own objects: DashScene (first, so Root and the copy holder are set
// before Root's PageController wakes), Root with its first page, the copy holder, the camera, the
// layout saver, the edit menu's controller, the background that turns pages and the spawner.
// The menus themselves are other parts (BuildEditing, BuildSaving); here they are empty and hidden.
using UnityEngine;
using TouchScript.Gestures;

namespace Host
{
	public static partial class DashboardScene
	{
		static void BuildScene()
		{
			DashScene dash = Build.Object("DashScene").AddComponent<DashScene>();

			// Root holds the pages and the widgets shown on every page; it is selectable, scalable
			// and never deleted, copied, layered or rotated.
			GameObject root = Build.Object("Root");
			root.AddComponent<PageController>();
			WidgetDetails rootDetails = root.AddComponent<WidgetDetails>();
			rootDetails.CanDelete = rootDetails.CanDuplicate = rootDetails.AllowLayer = rootDetails.CanRotate = false;
			Build.Object("Page_001", root.transform).tag = "Page";
			dash.RootObject = root;
			dash.CopyPasteHolder = Build.Object("CopyPaste").transform;

			GameObject cam = Build.Object("Main Camera");
			cam.tag = "MainCamera";
			cam.transform.localPosition = new Vector3(0, 0, -10);
			Camera camera = cam.AddComponent<Camera>();

			SaveLoadLayout saver = Build.Object("SaveLoadLayout").AddComponent<SaveLoadLayout>();
			saver.RootObject = root;
			Build.Fill(saver);
			saver.SaveDialog.SetActive(false);
			saver.SavedMessageObject.SetActive(false);

			EditMenuController edit = Build.Object("EditMenuController").AddComponent<EditMenuController>();
			edit.SceneCamera = camera;
			Build.Fill(edit);
			edit.EditMenuObject.SetActive(false);
			edit.AddWidgetMenuObject.SetActive(false);
			edit.DashboardSettings_MenuObject.SetActive(false);

			// A tap anywhere behind the widgets (no collider: it is not a widget for raycasts).
			GameObject background = Build.Object("Background");
			background.AddComponent<FullScreenSelection>();
			background.AddComponent<TapGesture>();

			Build.Object("WidgetSpawner").AddComponent<WidgetSpawner>();
		}
	}
}
