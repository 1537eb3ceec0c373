/*
 * Alignment dropdown for the selected widget. It starts on the first UpdateTextData's alignment,
 * read as the enum's integer, so the option order must follow UpdateTextData.Alignment. A change
 * is applied only to texts whose object name contains TextData, so a child named Label keeps its
 * own alignment.
 */
using UnityEngine;
using Shared;

public class WidgetTextAlign : MonoBehaviour
{
    public UnityEngine.UI.Dropdown textAlignDropdown;

    void Start()
    {
        var alignment = (int)EditMenuController.currSelectedItem.GetComponentInChildren<UpdateTextData>().textAlignment;
        textAlignDropdown.value = alignment;
    }

    public void ChangeFont()
    {
        var align = DropdownHelper.GetTypeFromDropdown<UpdateTextData.Alignment>(textAlignDropdown);
        
        UpdateTextData[] AllTextData = EditMenuController.currSelectedItem.GetComponentsInChildren<UpdateTextData>();

        foreach (var textData in AllTextData)
        {
            if (textData.name.Contains("TextData"))
            {
                textData.SetAlignment(align);
            }
        }
    }
}
