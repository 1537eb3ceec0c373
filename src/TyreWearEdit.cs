/*
 * Edit panel for the TyreWearUpdater on the selected element. It shows the wear alert and custom
 * range toggles and the custom range as a percentage. On disable it writes them back and calls
 * UpdateOptions to reset the bars.
 */
using UnityEngine;
using UnityEngine.UI;

public class TyreWearEdit : MonoBehaviour {

    public Toggle WearAlertToggle;
    public Toggle CustomRangeToggle;
    public InputField CustomRange;

    private TyreWearUpdater GetTyreWearUpdater()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<TyreWearUpdater>();
    }

    string ToPercent(float value)
    {
        return value.ToString("#0.00%");
    }


    private void OnEnable()
    {
        TyreWearUpdater updater = GetTyreWearUpdater();

        WearAlertToggle.isOn = updater.bWearAlert;
        CustomRangeToggle.isOn = updater.bUseCustomRange;
        // The field shows the span above the floor rather than the floor itself, so a floor of 0.9
        // shows as "10.00%".
        CustomRange.text = ToPercent(1f - updater.CustomScaleFloor);
    }

    void OnDisable()
    {
        TyreWearUpdater updater = GetTyreWearUpdater();

        updater.bWearAlert = WearAlertToggle.isOn;
        updater.bUseCustomRange = CustomRangeToggle.isOn;

        // Parses the field text as a percentage, with or without its "%"; the stored floor becomes 1
        // minus the percentage divided by 100.
        float value = (float.Parse(CustomRange.text.TrimEnd('%'))) / 100f;
        updater.CustomScaleFloor = 1f - value;

        // This resets the bar materials and scales so the new settings start from full-length
        // bars.
        updater.UpdateOptions();
    }


    public void OnCustomRangeEndEdit(string value)
    {
        float newVal = float.Parse(value.TrimEnd('%'));

        // Only the text is clamped to 0–100, and the "%" is dropped, so "150%" becomes "100". The
        // value is stored on disable.
        if (newVal > 100)
        {
            CustomRange.text = "100";
        }
        if (newVal < 0)
        {
            CustomRange.text = "0";
        }
    }
}
