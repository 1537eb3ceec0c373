/*
 * Edit panel for the selected item's FuelTimeUpdater: enabling loads bDeltaToFinish into the
 * toggle, and disabling writes the toggle back to the updater.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelTimeEdit : MonoBehaviour 
{
    public Toggle DeltaToggle;

    FuelTimeUpdater GetFuelTimeUpdater()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<FuelTimeUpdater>();
    }

	void OnEnable () 
	{
        FuelTimeUpdater updater = GetFuelTimeUpdater();
		DeltaToggle.isOn = updater.bDeltaToFinish;
	}

    void OnDisable()
    {
        FuelTimeUpdater updater = GetFuelTimeUpdater();
        updater.bDeltaToFinish = DeltaToggle.isOn;
    }
}
