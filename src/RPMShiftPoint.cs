/*
 * Edits a normalised RPM shift point through an optional slider and a percent text field, and
 * turns an indicator red once live RPM reaches it. Enable seeds both controls. Slider moves write
 * through a ref into the caller's storage, while typed text is clamped and divided by 100. The
 * global subclass binds this to DashboardSettings.RPMShiftPoint and reloads it on every enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class RPMShiftPointBase : MonoBehaviour
{
    public Image RPMLightIndicator;

    public Slider RPMSliderControl;
    public InputField RPMInputControl;

    private float _value;
    private float _maxValue = 100;

    void Update()
    {
        if (RPMLightIndicator == null)
        {
            return;
        }

        // Fraction of maximum RPM, compared with the normalised _value: 7600 of 8000 gives 0.95,
        // which lights red against a 0.954 shift point only from about 7632.
        float percent = ((float)DataAccessor.Rpm / DataAccessor.MaxRPM);
        if (percent >= _value)
        {
            RPMLightIndicator.color = Color.red;
        }
        else
        {
            RPMLightIndicator.color = Color.black;
        }

    }

    public float GetValue()
    {
        return _value;
    }

    private string ToPercent(float value)
    {
        return value.ToString("#0.00%");
    }

    // maxValue is normalised so 1 is 100%
    public void Enable(float startValue, float maxValue = 100)
    {
        _value = startValue;
        _maxValue = maxValue;

        if (RPMSliderControl)
        {
            RPMSliderControl.value = _value;
        }

        RPMInputControl.text = ToPercent(_value);
    }

    public void SliderChange(float value, ref float setValue)
    {
        RPMInputControl.text = ToPercent(RPMSliderControl.value);

        setValue = RPMSliderControl.value;
        _value = RPMSliderControl.value;
    }

    public void OnEndEdit(string value)
    {
        // Input is read as a percent, so "95.4%" trims to 95.4 and stores 0.954. The clamp
        // compares that percent with _maxValue, which is 100 unless Enable passes another.
        float f = float.Parse(value.TrimEnd('%'));
        if (f > _maxValue)
        {
            RPMInputControl.text = _maxValue.ToString();
            f = _maxValue;
        }
        if (f < 0)
        {
            RPMInputControl.text = "0";
            f = 0;
        }

        // _value is normalised so convert percentage to normalised value with 1 being 100%
        _value = f / 100;
        if (RPMSliderControl)
        {
            RPMSliderControl.value = f / 100;
        }
    }
}

public class RPMShiftPointGlobal : RPMShiftPointBase
{
    public void Init()
    {
        Enable(DashboardSettings.RPMShiftPoint);
    }

    void OnEnable()
    {
        Init();
    }

    public void SliderChange(float value)
    {
        // The static setting is passed by ref, so a slider move updates it directly.
        SliderChange(value, ref DashboardSettings.RPMShiftPoint);
    }

    public void SetDefaultValue()
    {
		RPMSliderControl.value = DashboardSettings.DefaultRPMShiftPoint;		//set to global default
    }

}
