/*
 * Edit panel for the selected item's DRSUpdater: Start copies its two colours and display flags
 * into the widgets, and OnDisable writes them back.
 */
using UnityEngine;
using UnityEngine.UI;

public class DRSUpdaterEdit : MonoBehaviour 
{
	public DefaultColourWidget DRSAvailColourWidget;
	public DefaultColourWidget DRSActiveColourWidget;

	public Toggle DisplayIndicator;
	public Toggle DisplayNumber;

	DRSUpdater GetDRSUpdater()
	{
		return EditMenuController.currSelectedItem.GetComponentInChildren<DRSUpdater>();
	}

	void Start () 
	{
		DRSUpdater drsUp = GetDRSUpdater();
		DRSAvailColourWidget.SetColour(drsUp.DRSAvailableColour);
		DRSActiveColourWidget.SetColour(drsUp.DRSOpenColour);

		DisplayIndicator.isOn = drsUp.bDisplayIndicator;
		DisplayNumber.isOn = drsUp.bDisplayNumber;
	}

	void OnDisable()
	{
		DRSUpdater drsUp = GetDRSUpdater();
		drsUp.DRSAvailableColour = DRSAvailColourWidget.CurrentColour;
		drsUp.DRSOpenColour = DRSActiveColourWidget.CurrentColour;

		drsUp.bDisplayIndicator = DisplayIndicator.isOn;
		drsUp.bDisplayNumber = DisplayNumber.isOn;
		// Init then reapplies the flags; without it the indicator keeps its old position and
		// scale, and the number its old visibility.
		drsUp.Init();
	}

}
