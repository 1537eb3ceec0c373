/*
 * Toggle that lets the selected widget's texts ignore the dashboard-wide text settings. The flag
 * lives on every UpdateTextData under the widget: it counts as set if any one of them has it, and
 * writing it sets all of them. While it is set, the font dropdown and widget colour control are
 * enabled, and each change asks DashboardSettings to refresh the widgets.
 */
using UnityEngine;
using UnityEngine.UI;

public class IgnoreGlobal : MonoBehaviour
{
    public Toggle IgnoreToggle;
    public Dropdown FontDropdown;
    public Transform WidgetColourPrefab;

    private bool bIgnoreGlobal = false;


    private void Start()
    {
        IgnoreToggle.isOn = IsIgnoreGlobal(EditMenuController.currSelectedItem);
        SetControls();
    }

    public static bool IsIgnoreGlobal(GameObject widget)
    {
        bool bIgnore = false;
        UpdateTextData[] AllTextData = widget.GetComponentsInChildren<UpdateTextData>();

        // GetComponentsInChildren gives an empty array when nothing matches, and then the result
        // is false.
        if (AllTextData != null)
        {
            foreach (var TextData in AllTextData)
            {
                if (TextData.IgnoreGlobalValues)
                {
                    // One text with the flag is enough; for example, a label ignoring globals and
                    // a value text not ignoring them still gives true.
                    bIgnore = true;
                }
            }
        }

        return bIgnore;
    }

    public static void SetIgnoreGlobal(GameObject widget, bool bValue)
    {
        UpdateTextData[] AllTextData = widget.GetComponentsInChildren<UpdateTextData>();

        if (AllTextData != null)
        {
            foreach (var TextData in AllTextData)
            {
                TextData.IgnoreGlobalValues = bValue;
            }
        }
    }

    public void ChangeValue(bool bValue)
    {
        SetIgnoreGlobal(EditMenuController.currSelectedItem, bValue);
        bIgnoreGlobal = bValue;

        SetControls();
        DashboardSettings.UpdateWidgets();
    }

    private void SetControls()
    {
        FontDropdown.interactable = bIgnoreGlobal;
        WidgetColourPrefab.gameObject.SetActive(bIgnoreGlobal);
    }
}
