/*
 * Edit panel for the TyreTempIndicator on the selected element. The optimal temperature fields
 * work in the user's display units: OnEnable converts from Celsius, the end-edit handlers keep min
 * below max and not below 0, and OnDisable converts back to Celsius, stores the values and calls
 * Reset so the colour curve is rebuilt.
 */
using Shared;
using UnityEngine;
using UnityEngine.UI;

public class TyreTempIndicatorEdit : MonoBehaviour
{
    public InputField MinOptimalTemp;
    public InputField MaxOptimalTemp;
    public Toggle ShowTempsToggle;

    private float minoptimalTemp;
    private float maxoptimalTemp;


    private TyreTempIndicator GetTyreTempIndicator()
    {
        // Searches the children of whichever element the edit menu has selected, so the selection
        // must not change while this panel is open.
        return EditMenuController.currSelectedItem.GetComponentInChildren<TyreTempIndicator>();
    }


    private void OnEnable()
    {
        TyreTempIndicator tempIndicator = GetTyreTempIndicator();

        // update edit fields

        ShowTempsToggle.isOn = tempIndicator.bDisplayTemps;

        // The fields and the two private floats hold display units from here until OnDisable
        // converts them back.
        minoptimalTemp = Conversions.DegreesToTempUnits(tempIndicator.MinOptimalTemp);
        maxoptimalTemp = Conversions.DegreesToTempUnits(tempIndicator.MaxOptimalTemp);

        MinOptimalTemp.text = minoptimalTemp.ToString();
        MaxOptimalTemp.text = maxoptimalTemp.ToString();
    }


    void OnDisable()
    {
        TyreTempIndicator tempIndicator = GetTyreTempIndicator();

        // grab edit fields

        tempIndicator.bDisplayTemps = ShowTempsToggle.isOn;


        // convert back to celcius
        if (Global.TempUnits == Global.TempUnitE.Fahrenheit)
        {
            minoptimalTemp = Conversions.FahrenheitToDegrees(minoptimalTemp);
            maxoptimalTemp = Conversions.FahrenheitToDegrees(maxoptimalTemp);
        }
        else if (Global.TempUnits == Global.TempUnitE.Kelvin)
        {


            minoptimalTemp = Conversions.KelvinToDegrees(minoptimalTemp);
            maxoptimalTemp = Conversions.KelvinToDegrees(maxoptimalTemp);
        }

        tempIndicator.MinOptimalTemp = minoptimalTemp;
        tempIndicator.MaxOptimalTemp = maxoptimalTemp;

        // Reset rebuilds the value curve keys from the new optimal range.
        tempIndicator.Reset();
    }


    public void OnMinOptimalEndEdit(string value)
    {
        // check that min isnt bigger than max
        minoptimalTemp = float.Parse(value);

        // If the minimum goes past the maximum it is pulled to one below it, for example min 100
        // with max 90 becomes 89. It is then raised to 0 if it went negative.
        if (minoptimalTemp > maxoptimalTemp)
        {
            minoptimalTemp = maxoptimalTemp - 1f;
        }

        if (minoptimalTemp < 0)
        {
            minoptimalTemp = 0;
        }

        MinOptimalTemp.text = minoptimalTemp.ToString();
    }


    public void OnMaxOptimalEndEdit(string value)
    {
        // check that min isnt bigger than max
        maxoptimalTemp = float.Parse(value);

        if (maxoptimalTemp < minoptimalTemp)
        {
            // This mirrors the minimum check, so max 80 with min 90 becomes 91.
            maxoptimalTemp = minoptimalTemp + 1f;
        }

        if (maxoptimalTemp < 0)
        {
            maxoptimalTemp = 0;
        }

        MaxOptimalTemp.text = maxoptimalTemp.ToString();
    }
}
