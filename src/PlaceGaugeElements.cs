/*
 * Spawns a dial's tick marks and number labels under DynamicElementsParent by rotating this object
 * step by step around the sweep. ResetGaugeElements destroys the old children and creates new
 * ones, so callers set ValueSteps, NumMinorSteps and ValueStepNumbers first. Main ticks and labels
 * sit at ValueSteps + 1 positions across DegreesOfGauge, and minor ticks fill the intervals
 * between them. Any tick at or past RedlinePercent of the sweep takes RedlineColour. Radii and
 * text size are multiplied by WidgetParent's x scale, and the object's rotation is restored after
 * each pass.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlaceGaugeElements : MonoBehaviour 
{
    public Transform WidgetParent; // The thing that is scaled to size changes.

	public Transform DynamicElementsParent;
	/// <summary>
	/// Gauges rebuild on any frame this is true. Nothing here sets or clears it.
	/// </summary>
	public bool bUpdate = false;

	[Header("Main tick")]
	public bool bShowTicks;
	public Transform MeterPrefab;

	public float Radius;

	public Vector3 MeterScale = new Vector3(0.2f,0.1f,0.1f);
	public Color TickColour;

	[Header("Minor tick")]
	public int NumMinorSteps = 6;
	public float MinorRadius;
	public Vector3 MinorScale = new Vector3(0.08f,0.1f,0.1f);

	[Header("Text")]
	public bool bShowText = false;
	public bool bIgnoreGlobal = false;
	public int Font = 0;
	public GameObject TextMeshPrefab;

	public float TextRadius;
	public float TextScale;

	public Color TextColor;

	[Header("Gauge")]
	public float DegreesOfGauge = 180f;
	/// <summary>
	/// Number of intervals on the dial. Main ticks and labels are placed at ValueSteps + 1
	/// positions, covering both ends.
	/// </summary>
	public int ValueSteps;

	public bool bDynamicMaxRPM = true;
	/// <summary>
	/// One label per main position, indexed by step number. Text is placed only when this list is
	/// not empty.
	/// </summary>
	public List<string> ValueStepNumbers = new List<string>();

	[Header("Redline")]
	public bool bShowRedline = false;
	public Color RedlineColour;
	public float RedlinePercent = 0.9f;

	public bool bRedlineText = false;

	/// <summary>
	/// Scratch reference to the most recently spawned tick.
	/// </summary>
	private Transform meter;

	public void ResetGaugeElements()
	{
		DestroyGaugeElements();
		CreateGaugeElements();
	}

	/// <summary>
	/// If DynamicElementsParent is unset, this falls back to a sibling child named
	/// "DynamicElementObject". If neither exists it returns without destroying anything.
	/// </summary>
	private void DestroyGaugeElements()
	{
        Debug.Log("Destroying dynamic elements");

        if (DynamicElementsParent == null)
        {
            Debug.Log("DynamicElementsParent null");
            DynamicElementsParent = gameObject.transform.parent.Find("DynamicElementObject");
        }

        if (DynamicElementsParent == null)
        {
            return;
        }

        // Destroy is deferred until the end of the frame, so the children stay in place and
        // childCount stays stable while this loop walks them by index.
        for (int i = 0; i < DynamicElementsParent.childCount; ++i)
        {
            GameObject g = DynamicElementsParent.GetChild(i).gameObject;
            GameObject.Destroy(g);
        }
	}

	/// <summary>
	/// Converts a local size into the widget's scale. For example, a radius of 1.5 at an x scale of
	/// 2 gives 3.
	/// </summary>
	float Scale(float value)
	{
        return value * WidgetParent.localScale.x;
    }

	void CreateGaugeElements()
	{
		// Saved because the loops below turn this object itself to aim each element.
		Quaternion startRotation = gameObject.transform.rotation;

		// For example, 180 degrees over 8 steps gives 22.5 degrees per main step.
		float rotationPerVal = DegreesOfGauge / ValueSteps;

		float currDegrees = 0;

		// For example, 0.9 × 180 = 162, so elements at 162 degrees or more get the redline colour.
		float redlineBeginsDegrees = RedlinePercent * DegreesOfGauge;

		for (int i=0 ; i <= ValueSteps; ++i)
		{
			if (bShowTicks)
			{
				// Each tick starts at the pivot with the current sweep rotation, then is pushed
				// outward along that direction by the scaled radius.
				meter = Instantiate(MeterPrefab, gameObject.transform.position, gameObject.transform.rotation) as Transform; 
				meter.tag = "DynamicGaugeElement";
				meter.transform.parent = DynamicElementsParent;
				meter.transform.position +=  gameObject.transform.up * Scale(Radius);
				meter.localScale = new Vector3(MeterScale.x, MeterScale.y, MeterScale.z);

				if (bShowRedline && currDegrees >= redlineBeginsDegrees)
				{
					meter.GetComponent<Renderer>().material.color = RedlineColour;
				}
				else 
				{
					meter.GetComponent<Renderer>().material.color = TickColour;
				}
			}

			//text
            if (bShowText && ValueStepNumbers.Count > 0)
            {
                // Labels take the parent's rotation rather than the sweep's, so they do not turn
                // with the dial.
                GameObject textObj = Instantiate(TextMeshPrefab, gameObject.transform.position, gameObject.transform.parent.rotation);
                textObj.tag = "DynamicGaugeElement";
				UpdateTextData updateText = textObj.AddComponent<UpdateTextData>();
				// This needs at least ValueSteps + 1 labels, one for each position the loop
				// visits.
				updateText.TextString = ValueStepNumbers[i];
				updateText.IgnoreGlobalValues = bIgnoreGlobal;

				// Font and colour are set here only when global values are ignored. Otherwise they
				// are left to UpdateTextData.
				if (bIgnoreGlobal)
				{
                    updateText.SetFont(Font);
					if (bShowRedline  && bRedlineText &&  currDegrees >= redlineBeginsDegrees)
					{
						updateText.ChangeColour(RedlineColour, true);
					}
					else
					{
						updateText.ChangeColour(TextColor, true);
					}
				}

				textObj.transform.localScale = new Vector3(Scale(TextScale), Scale(TextScale), Scale(TextScale));
				textObj.transform.parent = DynamicElementsParent;

				// sideLen is the smaller of the distances from this up direction to WidgetParent's
				// up and down. It is 0 at the top or bottom of the dial and about 1.41 at the
				// sides.
				Vector3 axis = (gameObject.transform.up - WidgetParent.transform.up);
				Vector3 otherside = gameObject.transform.up - (-WidgetParent.transform.up);
				float sideLen = axis.magnitude;
				if (axis.magnitude > otherside.magnitude)
				{
					sideLen = otherside.magnitude;
				}

				// For example, at the side each extra character pulls a label about 0.05 inward,
				// so "10" moves in by 0.05 and "100" by 0.1.
				float len = sideLen * 0.035355352f;
				float textWidth = (updateText.TextString.Length-1) * len;
				float adjRadius = TextRadius - textWidth; // adjust for the length of the string on edit.

				// Pushes the label outward along the current direction by the length-adjusted
				// radius, scaled to the widget.
				textObj.transform.position += gameObject.transform.up * Scale(adjRadius);
			}
			
			// Negative rotation about z moves the sweep to the next main position.
			gameObject.transform.Rotate(Vector3.forward, -rotationPerVal);
			
			currDegrees += rotationPerVal;
		}
		
		//Restore value
		gameObject.transform.rotation = startRotation;
		// Restarting at 0 lets the minor pass measure the redline from the start of the sweep.
		currDegrees = 0;
		int numMinorMeters = 0;
		if (bShowTicks)
		{
			// Minor ticks are placed only when ticks are shown. For example, 8 steps × 6 gives 48,
			// starting at 0 and stopping one minor interval short of the end.
			numMinorMeters = ValueSteps * NumMinorSteps;
		}
		
		// For example, 22.5 degrees over 6 minor steps gives 3.75 degrees between minor ticks.
		float minorRotationPerVal = rotationPerVal / NumMinorSteps; // these are the minor ticks

		for (int i=0 ; i < numMinorMeters; ++i)
		{
			meter = Instantiate(MeterPrefab, gameObject.transform.position, gameObject.transform.rotation) as Transform; 
			meter.tag = "DynamicGaugeElement";
			meter.transform.parent = DynamicElementsParent;
			meter.transform.position +=  gameObject.transform.up * Scale(MinorRadius);
			meter.localScale = new Vector3(MinorScale.x, MinorScale.y, MinorScale.z);
			if (bShowRedline && currDegrees >= redlineBeginsDegrees)
			{
				meter.GetComponent<Renderer>().material.color = RedlineColour;
			}
			else 
			{
				meter.GetComponent<Renderer>().material.color = TickColour;
			}

			gameObject.transform.Rotate(Vector3.forward, -minorRotationPerVal);
			currDegrees += minorRotationPerVal;
		}
		
		//Restore value
		gameObject.transform.rotation = startRotation;
		currDegrees = 0;
	}
	
	
}
