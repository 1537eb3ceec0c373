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
	/// Fields are filled once in Start, not on each enable.
	/// </summary>
	void Start()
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
		script.LineRadius = float.Parse(LineRadius.text);
		// int.Parse and float.Parse throw on empty or non-numeric text, and then the box keeps its
		// old values and Init does not run.
		script.NumSegs = int.Parse(NumSegments.text);
		script.Height = float.Parse(Height.text);
		script.Width = float.Parse(Width.text);
		script.TopGapSize = float.Parse(TopGap.text);
		script.BottomGapSize = float.Parse(BottomGap.text);

		// Init redraws with force so the new settings show even if the transform has not moved.
		script.Init();
	}

	/// <summary>
	/// Values below 1 are raised to 1. Non-numeric input makes int.Parse throw.
	/// </summary>
	public void SegmentsEndEdit(string value)
	{
		int val = int.Parse(value);
		if(val < 1)
		{
			NumSegments.text = "1";
		}
	}
}
