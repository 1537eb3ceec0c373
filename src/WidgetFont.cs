using UnityEngine;
using UnityEngine.UI;
using Shared;

public class WidgetFont : MonoBehaviour
{
    public Dropdown FontDropdown;

    /// <summary>
    /// The dropdown is filled from UpdateTextData.FontList, so an option index is a font index. The
    /// first text child's font is shown as current.
    /// </summary>
    void Start()
    {
        FontDropdown.ClearOptions();
        FontDropdown.AddOptions(UpdateTextData.FontList);

        FontDropdown.value = EditMenuController.currSelectedItem.GetComponentInChildren<UpdateTextData>().GetFont();
    }

    /// <summary>
    /// Sets the same font on every text child, including the label when it is hidden.
    /// </summary>
    public void ChangeFont(int SelectedOption)
    {
        UpdateTextData[] AllTextData = EditMenuController.currSelectedItem.GetComponentsInChildren<UpdateTextData>(true);

        foreach (var textData in AllTextData)
        {
            textData.SetFont(SelectedOption);
        }
    }
}
