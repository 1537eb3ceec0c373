/*
 * Edit panel for the selected fuel gauge. It loads the base settings into the controls on enable,
 * and on disable writes them back and rebuilds.
 */
using UnityEngine;

public class FuelGaugeEdit : BaseGaugeEdit 
{
    FuelGauge GetFuelGauge()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<FuelGauge>();
    }

    void OnEnable()
    {
        FuelGauge fuelGauge = GetFuelGauge();
        SetControlsToValues(fuelGauge);
    }

    void OnDisable()
    {
        FuelGauge fuelGauge = GetFuelGauge();
        GetValuesFromControls(fuelGauge);

        fuelGauge.SetOptions();
    }
}
