using UnityEngine;

public class WidgetDetails : MonoBehaviour
{

    public Transform DetailsObject;

    // can this widget be scaled
    public bool CanScale = true;

    // can this widget be rotated
    public bool CanRotate = true;

    // can this wdiget be deleted
    public bool CanDelete = true;

	public bool CanDuplicate = true;

	// is this widget allowed to go un front or behind other widgets
	public bool AllowLayer = true;

	public void ShowDetails()
	{
		// Spawned beside the widget under the same parent. Callers should check that DetailsObject
		// is set.
		Transform details = Instantiate(DetailsObject);
		details.parent = transform.parent;
	}
}
