/*
 * Edit panel for the selected item's FuelLastLapUpdater: enabling shows PrecisionPlaces as the
 * dropdown index and disabling stores the index back, so the option order must match the place
 * counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelLastLapEdit : MonoBehaviour 
{
    public Dropdown PrecisionDropDown;

    FuelLastLapUpdater GetFuelLastLapUpdater()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<FuelLastLapUpdater>();
    }

	// Use this for initialization
	void OnEnable () 
	{
        FuelLastLapUpdater updater = GetFuelLastLapUpdater();

        PrecisionDropDown.value = updater.PrecisionPlaces;
	}

    void OnDisable()
    {
        FuelLastLapUpdater updater = GetFuelLastLapUpdater();

        updater.PrecisionPlaces = PrecisionDropDown.value;
    }
}
