/*
 * Builds a fuel dial labelled E, 1/2 and F, with four minor ticks per step. It scales the fuel
 * needle through FuelNeedle's static ratio, using the car's fuel capacity, or 100 while that
 * capacity reads zero.
 */
using UnityEngine;

public class FuelGauge : BaseGauge
{
    private float lastSetFuelCapacity;
    private PlaceGaugeElements placeGaugeElem;
    // Use this for initialization
    void Start()
    {
        placeGaugeElem = ElementSpawner.GetComponent<PlaceGaugeElements>();
        
        SetOptions();
    }

    public void SetOptions()
    {
        SetBaseOptions(placeGaugeElem);
        ResetGauge();
    }

    void ResetGauge()
    {
        placeGaugeElem.ValueSteps = 2;

        placeGaugeElem.ValueStepNumbers.Clear();
        placeGaugeElem.ValueStepNumbers.Add("E");
        placeGaugeElem.ValueStepNumbers.Add("1/2");
        placeGaugeElem.ValueStepNumbers.Add("F");
        placeGaugeElem.NumMinorSteps = 4;

        placeGaugeElem.ResetGaugeElements();

        float fuelCap = DataAccessor.FuelCapacity; // in liters
        if (DataAccessor.FuelCapacity == 0)
        {
            fuelCap = 100f;
        }

        // For example, a RangeAngle of 180 with a capacity of 60 gives 3 degrees per unit of fuel.
        float rotRatio = RangeAngle / fuelCap;
        FuelNeedle.ValueDegreeRatio = rotRatio;

        lastSetFuelCapacity = fuelCap;
    }

    // Update is called once per frame
    void Update()
    {
        // && binds tighter than ||, so the dial rebuilds on bUpdate alone, or when the capacity
        // has changed to a nonzero value.
        if (placeGaugeElem.bUpdate || lastSetFuelCapacity != DataAccessor.FuelCapacity && DataAccessor.FuelCapacity != 0)
        {
            ResetGauge();
        }
    }
}
