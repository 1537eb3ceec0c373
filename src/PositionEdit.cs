/*
 * Edit panel for the selected position widget: on open it shows the widget's show-total flag on a
 * toggle, and on close it writes the toggle back, sets matching sample text and re-applies the
 * alignment.
 */
using UnityEngine;
using UnityEngine.UI;

public class PositionEdit : MonoBehaviour
{
    public Toggle ShowTotalToggle;

	//Populate data into menu from current text element
	private PositionUpdater GetPositionUpdater()
	{
		return EditMenuController.currSelectedItem.GetComponentInChildren<PositionUpdater>();
	}
	
	void OnEnable ()
	{
        ShowTotalToggle.isOn = GetPositionUpdater().bShowTotal;
	}
	
	void OnDisable() 
    {
		PositionUpdater u = GetPositionUpdater();
	    u.bShowTotal = ShowTotalToggle.isOn;

        //recalculate
        if (!u.bShowTotal)
        {
            u.TextString = "20";
        }
        else
        {
            u.TextString = "20/20";
        }

		//update
		UpdateTextData.Alignment tempAlignment = u.textAlignment;
		// Setting Centre and then the saved alignment leaves the alignment unchanged, but runs
		// SetAlignment again after the text change.
		u.SetAlignment(UpdateTextData.Alignment.Centre, true);
		u.SetAlignment(tempAlignment, true);
	}
}
