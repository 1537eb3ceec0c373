using UnityEngine;

/// <summary>
/// Builds one colour picker per RPM light, and writes the chosen colours back to the controller.
/// </summary>
public class LightColourSelector : MonoBehaviour
{
    public GameObject LightSelectorUIPrefab;

    public GameObject LayoutObject;


    // called when opening the edit menu, populate with current light selections
    public void Initialise(RPMLightController lightController)
    {
        // first destroy any children in this object
        LightColourPicker[] pickers = LayoutObject.GetComponentsInChildren<LightColourPicker>();

        foreach (var picker in pickers)
        {
            // Destroy takes effect at the end of the frame, so old pickers are still children when
            // the new ones are added.
            Destroy(picker.gameObject);
        }


        // work out number to instantiate
        int numToMake;

        // if we are using the RPM lights specified in the inspector 
        if(lightController.bFullEdit)
        {
            numToMake = lightController.NumberOfLights;
        }
        // otherwise we need have specified the RPM lights changing on the fly
        // so work it out from that list
        else
        {
            // In both cases the colour list must have at least numToMake entries, or the indexing
            // throws.
            numToMake = lightController.RPMLightColourList.Count;
        }

        // make lots of light selectors
        for (int i = 0; i < numToMake; i++)
        {
            // create new light selector
            GameObject newLight = Instantiate(LightSelectorUIPrefab);
            // Passing false keeps the prefab's own layout instead of its world position.
            newLight.transform.SetParent(LayoutObject.transform, false);

            LightColourPicker lcp = newLight.GetComponent<LightColourPicker>();

            // set colour
            lcp.SetColourIndicator(lightController.RPMLightColourList[i]);
        }
    }


    // called when closing the edit menu, save the selections back to the available list
    public void ReadLightSelection(RPMLightController lightController)
    {
        // If this runs in the same frame as Initialise, pickers due to be destroyed are still
        // found and can run the index past the list.
        LightColourPicker[] pickers = LayoutObject.GetComponentsInChildren<LightColourPicker>();

        // assign new selections to the list
        for (int i=0;i<pickers.Length;i++)
        {
            lightController.RPMLightColourList[i] = pickers[i].CurrentColour;
        }
    }
}
