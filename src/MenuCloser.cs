using UnityEngine;

public class MenuCloser : MonoBehaviour 
{
	// current level menu being viewed
	public static int MaxDepth = 0;

	public bool bDestroyMenuObject;

	private int myDepth;

	// frame in which the menu key last closed a menu: a lower menu updated later in that frame is then the top one
	private static int closedFrame = -1;

	/// <summary>
	/// Each opened menu takes the next depth and becomes the top one. Widget touch stays off until
	/// every menu has closed and the depth returns to 0.
	/// </summary>
	void OnEnable()
	{
		myDepth = MaxDepth + 1; // add one so 0 is the main level
		MaxDepth = myDepth;		// max depth is last one that was opened it will have the largest depth
		EditMenuController.ToggleWidgetTouch(false);
	}

	void OnDisable()
	{
		--MaxDepth;
		if (MaxDepth == 0)
		{
			EditMenuController.ToggleWidgetTouch(true);
		}
	}

	void Update()
	{
		// Only the top-most menu reacts to the menu key, so one press closes one level.
		if (InputHelper.IsMenuKeyDown() && myDepth == MaxDepth && closedFrame != Time.frameCount)
		{
			closedFrame = Time.frameCount;
			CloseMenu ();
		}
	}

	public void CloseMenu()
	{
		if (bDestroyMenuObject)
		{
			Destroy(gameObject);
		}
		else
		{
			gameObject.SetActive (false);
		}
	}
}
