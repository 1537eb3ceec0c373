/*
 * Edits whether the selected lap widget shows the total. Start loads the toggle, and OnDisable
 * writes it back, sets matching preview text and re-applies the alignment.
 */
using UnityEngine.UI;
using UnityEngine;

public class LapEdit : MonoBehaviour
{
    public Toggle ShowTotalToggle;
    private LapUpdater GetLapUpdater()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<LapUpdater>();
    }

    private void Start()
    {
        ShowTotalToggle.isOn = GetLapUpdater().bShowTotal;
    }

    private void OnDisable()
    {    
        LapUpdater lapUpdate = GetLapUpdater();
        lapUpdate.bShowTotal = ShowTotalToggle.isOn;
        if(lapUpdate.bShowTotal)
        {
            lapUpdate.TextString = "20/20";
        }
        else
        {
            lapUpdate.TextString = "20";
        }

        UpdateTextData.Alignment currentAlignment = lapUpdate.textAlignment;
        // The saved alignment is kept, the text is set to Centre, and then the saved alignment is
        // restored, so the alignment is applied again to the new preview text.
        lapUpdate.SetAlignment(UpdateTextData.Alignment.Centre, true);
        lapUpdate.SetAlignment(currentAlignment, true);
    }
}
