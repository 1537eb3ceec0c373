using UnityEngine;
using UnityEngine.UI;

public class PercentageInput : MonoBehaviour 
{
    public InputField PercentInputControl;

    private float _value;
    private float _maxValue = 100;

    /// <summary>
    /// Stored as a fraction, 0.05 meaning 5%, and displayed as "5.00%".
    /// </summary>
    public float Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
            PercentInputControl.text = ToPercent(value);
        }
    }

    private string ToPercent(float value)
    {
        return value.ToString("#0.00%");
    }

    /// <summary>
    /// The "%" this control itself displays is dropped; other non-numeric text is left as typed
    /// and the value as it was. The input is clamped to 0..100, then divided, so 12.5 becomes 0.125.
    /// </summary>
    public void OnEndEdit(string value)
    {
        if (!float.TryParse(value.TrimEnd('%'), out float f))
        {
            return;
        }
        if (f > _maxValue)
        {
            PercentInputControl.text = _maxValue.ToString();
            f = _maxValue;
        }
        if (f < 0)
        {
            PercentInputControl.text = "0";
            f = 0;
        }

        // _value is normalised so convert percentage to normalised value with 1 being 100%
        _value = f / 100;
    }
}
