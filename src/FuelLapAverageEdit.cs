/*
 * Edit panel for the selected item's FuelLapAverageUpdater: enabling shows the decimal-place count
 * as the dropdown index, and disabling writes the index back.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelLapAverageEdit : MonoBehaviour 
{
    public Dropdown PrecisionDropDown;

    FuelLapAverageUpdater GetFuelLapAverageUpdater()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<FuelLapAverageUpdater>();
    }

	// Use this for initialization
	void OnEnable () 
	{
        FuelLapAverageUpdater updater = GetFuelLapAverageUpdater();

        // The index is stored unchanged as PrecisionPlaces, so the option order must match the
        // place counts.
        PrecisionDropDown.value = updater.PrecisionPlaces;
	}

    void OnDisable()
    {
        FuelLapAverageUpdater updater = GetFuelLapAverageUpdater();

        updater.PrecisionPlaces = PrecisionDropDown.value;
    }
}
