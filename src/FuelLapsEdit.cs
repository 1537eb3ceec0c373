/*
 * Edit panel for the selected item's FuelLapsUpdater: enabling loads bDeltaToFinish into the
 * toggle, and disabling stores the toggle back.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelLapsEdit : MonoBehaviour 
{
    public Toggle DeltaToggle;

    FuelLapsUpdater GetFuelLapsUpdater()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<FuelLapsUpdater>();
    }

	void OnEnable () 
	{
        FuelLapsUpdater updater = GetFuelLapsUpdater();
        DeltaToggle.isOn = updater.bDeltaToFinish;
	}

    void OnDisable()
    {
        FuelLapsUpdater updater = GetFuelLapsUpdater();
        updater.bDeltaToFinish = DeltaToggle.isOn;
    }
}
