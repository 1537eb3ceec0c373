/*
 * Edits the text and alignment of the UpdateTextData under the currently selected item. Start
 * copies both into the input field and dropdown, and the UI callbacks write each edit straight
 * back.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelEdit : MonoBehaviour
{

    public InputField LabelInputField;
    public Dropdown textAlignDropdown; 

    private UpdateTextData GetUpdateTextData()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<UpdateTextData>();
    }


    // Use this for initialization
    private void Start()
    {
        UpdateTextData updateText = GetUpdateTextData();
        LabelInputField.text = updateText.TextString;
        // The enum's integer value is used as the dropdown index, so the right option shows only
        // while the dropdown's options are in the enum's order.
        textAlignDropdown.value = (int)updateText.textAlignment;
    }

    public void OnEndEdit(string value)
    {       
        GetUpdateTextData().TextString = value;        
    }   

    public void SetLabelAlign()
    {
        // The chosen option is turned back into an Alignment value and applied at once.
        UpdateTextData.Alignment textAlign = DropdownHelper.GetTypeFromDropdown<UpdateTextData.Alignment>(textAlignDropdown);

        UpdateTextData updateData = GetUpdateTextData();
        updateData.SetAlignment(textAlign, false);
    }
}
