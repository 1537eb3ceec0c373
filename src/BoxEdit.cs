using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Edit screen for the selected box's line style, size, gaps and segment count.
/// </summary>
public class BoxEdit : MonoBehaviour
{
	public Toggle IgnoreGlobalToggle;
	public DefaultColourWidget LineColourWidget;
	public Toggle RoundToggle;
	public InputField LineRadius;
	public InputField NumSegments;
	public InputField Height;
	public InputField Width;
	public InputField TopGap;
	public InputField BottomGap;

	private BoxWidget GetBoxWidget()
	{
		return EditMenuController.currSelectedItem.GetComponentInChildren<BoxWidget>();
	}

	/// <summary>
	/// Fields are filled each time the panel opens, from the box selected then.
	/// </summary>
	void OnEnable()
	{
		Init();
	}

	private void Init()
	{
		BoxWidget script = GetBoxWidget();

		IgnoreGlobalToggle.isOn = script.bIgnoreGlobal;
		LineColourWidget.SetColour(script.LineColour);
		RoundToggle.isOn = script.bRound;
		LineRadius.text = script.LineRadius.ToString();
		NumSegments.text = script.NumSegs.ToString();
		Height.text = script.Height.ToString();
		Width.text = script.Width.ToString();
		TopGap.text = script.TopGapSize.ToString();
		BottomGap.text = script.BottomGapSize.ToString();
	}

	void OnDisable()
	{
		BoxWidget script = GetBoxWidget();

		script.bIgnoreGlobal = IgnoreGlobalToggle.isOn;
		script.LineColour = LineColourWidget.CurrentColour;
		script.bRound = RoundToggle.isOn;
		// An empty or non-numeric field leaves its value as it was.
		if (float.TryParse(LineRadius.text, out float radius)) script.LineRadius = radius;
		if (int.TryParse(NumSegments.text, out int segments)) script.NumSegs = segments;
		if (float.TryParse(Height.text, out float height)) script.Height = height;
		if (float.TryParse(Width.text, out float width)) script.Width = width;
		if (float.TryParse(TopGap.text, out float topGap)) script.TopGapSize = topGap;
		if (float.TryParse(BottomGap.text, out float bottomGap)) script.BottomGapSize = bottomGap;

		// Init redraws with force so the new settings show even if the transform has not moved.
		script.Init();
	}

	/// <summary>
	/// Values below 1 are raised to 1. Non-numeric input is left as typed.
	/// </summary>
	public void SegmentsEndEdit(string value)
	{
		if(int.TryParse(value, out int val) && val < 1)
		{
			NumSegments.text = "1";
		}
	}
}
