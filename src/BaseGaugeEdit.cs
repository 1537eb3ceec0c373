/*
 * Mirrors a BaseGauge's settings into editor controls and back. SetControlsToValues fills the
 * angle fields, show toggles and colour widgets from the gauge. GetValuesFromControls writes the
 * controls back onto the gauge's fields, which BaseGauge.SetBaseOptions then applies to the scene.
 * The end-edit handlers clamp typed angles to 0..360 first.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseGaugeEdit : MonoBehaviour 
{
	public InputField StartDegreesInput;
	public InputField RangeDegreesInput;

	public Toggle GaugeFaceToggle;
	public Toggle LabelToggle;
	public Toggle BezelToggle;
	public Toggle TextToggle;
	public Toggle IgnoreGlobalToggle;
	public Dropdown FontDropdown;
	public Toggle TicksToggle;


	public DefaultColourWidget FaceColour;
	public DefaultColourWidget TextColour;
	public DefaultColourWidget TicksColour;
	public DefaultColourWidget NeedlePointerColour;
	public DefaultColourWidget NeedleBaseColour;
	public DefaultColourWidget NeedleCapColour;

    /// <summary>
    /// Angles are written with float.ToString, and GetValuesFromControls reads them back with
    /// float.TryParse, so both sides use the same culture.
    /// </summary>
    public void SetControlsToValues(BaseGauge baseGauge)
	{
		// Gauge Properties
		StartDegreesInput.text = baseGauge.StartAngle.ToString();
		RangeDegreesInput.text = baseGauge.RangeAngle.ToString();

		GaugeFaceToggle.isOn = baseGauge.bShowFace;
		LabelToggle.isOn = baseGauge.bShowLabel;
		BezelToggle.isOn = baseGauge.bShowBezel;
		TextToggle.isOn = baseGauge.bShowText;
		TicksToggle.isOn = baseGauge.bShowTicks;

		// Colour Properties
		FaceColour.SetColour(baseGauge.FaceColour);
		TextColour.SetColour(baseGauge.TextColour);
		TicksColour.SetColour(baseGauge.TickColour);
		NeedlePointerColour.SetColour(baseGauge.NeedlePointerColour);
		NeedleBaseColour.SetColour(baseGauge.NeedleBaseColour);
		NeedleCapColour.SetColour(baseGauge.NeedleCapColour);
	}

    /// <summary>
    /// Only the gauge's fields change here; call SetBaseOptions afterwards to make the changes
    /// visible.
    /// </summary>
    public void GetValuesFromControls(BaseGauge baseGauge)
	{
		// An empty or non-numeric field keeps the previous angle.
		float startAngle, rangeAngle;
		if (float.TryParse(StartDegreesInput.text, out startAngle)) baseGauge.StartAngle = startAngle;
		if (float.TryParse(RangeDegreesInput.text, out rangeAngle)) baseGauge.RangeAngle = rangeAngle;

		baseGauge.bShowFace = GaugeFaceToggle.isOn;
		baseGauge.bShowLabel  = LabelToggle.isOn;
		baseGauge.bShowBezel  = BezelToggle.isOn;
		baseGauge.bShowText = TextToggle.isOn;
		// These two controls are read here, but SetControlsToValues leaves them as they are.
		baseGauge.bIgnoreGlobal = IgnoreGlobalToggle.isOn;
        // The font is kept as the dropdown's zero-based option index, the same int BaseGauge
        // passes to SetFont.
        baseGauge.Font = FontDropdown.value;
		baseGauge.bShowTicks = TicksToggle.isOn;

		// Colour Properties
		baseGauge.FaceColour = FaceColour.CurrentColour;
		baseGauge.TextColour = TextColour.CurrentColour;
		baseGauge.TickColour = TicksColour.CurrentColour;
		baseGauge.NeedlePointerColour = NeedlePointerColour.CurrentColour;
		baseGauge.NeedleBaseColour = NeedleBaseColour.CurrentColour;
		baseGauge.NeedleCapColour = NeedleCapColour.CurrentColour;
	}

    /// <summary>
    /// Hooked to the field's end-edit event, it rewrites the text with the clamped value, so 400
    /// shows as 360; text that fails to parse stays as typed.
    /// </summary>
    public void OnStartDegreesEndEdit(string value)
    {
		float degrees;
		if (float.TryParse(value, out degrees))
			StartDegreesInput.text = VerifyDegrees(degrees).ToString();
	}

    /// <summary>
    /// Same 0..360 clamp as the start field.
    /// </summary>
    public void OnRangeDegreesEndEdit(string value)
    {
		float degrees;
		if (float.TryParse(value, out degrees))
			RangeDegreesInput.text = VerifyDegrees(degrees).ToString();
	}
	
	private float VerifyDegrees(float degrees)
	{
		// Clamps to 0..360: for example 400 becomes 360 and -10 becomes 0. The handlers pass only
		// numbers; an empty or non-numeric field is left alone.
		if(degrees >= 360)
			degrees = 360;
		if(degrees < 0)
			degrees = 0;
		return degrees;
	}
}
