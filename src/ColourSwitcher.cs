/*
 * Switches dashboard variants by activating exactly one matching child and deactivating its
 * siblings in the same family, one family for dash colours and one for arrows. It also sets the
 * gauge text colour by writing TextColor on the PlaceGaugeElements component of the
 * "ElementSpawner" object and then rebuilding its elements. Each public Set method is a one-line
 * wrapper that passes a fixed child name or colour.
 */
using UnityEngine;
using UnityEngine.UI;
public class ColourSwitcher : MonoBehaviour {

    // toggle the needed dash colour
    private void EnableDashColour(string dashColour)
    {
        // Passing true includes inactive children, which is needed because every variant except
        // the current one is inactive.
        Component[] transforms = GetComponentsInChildren(typeof(Transform), true);

        foreach (Transform trans in transforms)
        {
            // only try to update the dash colour elements
            if (trans.name.Contains("DashColour"))
            {
                // The name must match exactly. Any other name containing "DashColour" is hidden,
                // so an unknown name hides the whole family.
                if (trans.name == dashColour)
                {
                    trans.gameObject.SetActive(true);
                }
                else
                {
                    trans.gameObject.SetActive(false);
                }
            }
        }     
    }


    public void SetYellow()
    {
        EnableDashColour("DashColour_Yellow");
    }

    public void SetWhite()
    {
        EnableDashColour("DashColour_White");
    }

    public void SetGrey()
    {
        EnableDashColour("DashColour_Grey");
    }

    public void SetBlack()
    {
        EnableDashColour("DashColour_Black");
    }

    public void SetBlue()
    {
        EnableDashColour("DashColour_Blue");
    }

    public void SetRed()
    {
        EnableDashColour("DashColour_Red");
    }


    private void ChangeTextColour(Color textColor)
    {
        // get elementspawner object
        PlaceGaugeElements placeGaugeElementsScript = GameObject.Find("ElementSpawner").GetComponent("PlaceGaugeElements") as PlaceGaugeElements;
        placeGaugeElementsScript.TextColor = textColor;
        // The new colour only shows once the elements are rebuilt, so TextColor has to be set
        // before this call.
        placeGaugeElementsScript.ResetGaugeElements();
    }


    public void SetWhiteText()
    {
        ChangeTextColour(Color.white);
    }

    public void SetBlackText()
    {
        ChangeTextColour(Color.black);
    }

    // toggle the needed arrow colour
    private void EnableArrowColour(string elementName)
    {
        Component[] transforms = GetComponentsInChildren(typeof(Transform), true);

        foreach (Transform trans in transforms)
        {
            // only try to update the arrow elements
            if (trans.name.Contains("Arrow"))
            {
                if (trans.name == elementName)
                {
                    trans.gameObject.SetActive(true);
                }
                else
                {
                    trans.gameObject.SetActive(false);
                }
            }
        }
    }


    public void SetRedArrow()
    {
        EnableArrowColour("F430_RedArrow");
    }

    public void SetWhiteArrow()
    {
        EnableArrowColour("F430_WhiteArrow");
    }
}
