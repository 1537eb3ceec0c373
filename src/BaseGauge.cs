/*
 * Applies a gauge's look settings to its scene objects. SetBaseOptions shows or hides the face,
 * bezel and label, tints the face and, for a 3D needle, the needle and cap. It then copies tick,
 * text, font and colour choices and both angles onto the given PlaceGaugeElements.
 */
using UnityEngine;


public class BaseGauge : MonoBehaviour 
{
	[Header("Objects")]
	public GameObject GaugeFace;
	public GameObject LabelObj;
	public GameObject BezelObj;
	public GameObject ElementSpawner;
	public GameObject NeedleHolderObject;
	public GameObject Needle;
	public GameObject NeedleCap;

	public bool bNeedleIsImage;
	
	public bool bIgnoreGlobal;
	public int Font;
	[Header("Settings")]
	public float StartAngle = 135f;
	public float RangeAngle = 270f;
	public bool bShowFace = true;
	public bool bShowLabel = true;
	public bool bShowBezel = true;
	public bool bShowTicks = true;
	public bool bShowText = true;

	[Header("Colours")]
	public Color FaceColour = Color.black;
	public Color TextColour = Color.white;
	public Color TickColour = Color.white;
	public Color NeedlePointerColour = Color.red;
	public Color NeedleBaseColour = Color.white;
	public Color NeedleCapColour = Color.white;

    public void SetBaseOptions(PlaceGaugeElements placeGaugeElem)
    {
		GaugeFace.SetActive(bShowFace);
		if (bShowFace)
		{
			var faceMaterial = GaugeFace.GetComponent<Renderer>().material;
			faceMaterial.color = FaceColour;
		}

		BezelObj.SetActive(bShowBezel);

		LabelObj.SetActive(bShowLabel);
		// A label without UpdateTextData keeps its own style; the rest of the options still apply.
		var labelElem = LabelObj.GetComponent<UpdateTextData>();

		if(labelElem != null)
		{
			labelElem.IgnoreGlobalValues = bIgnoreGlobal;
		}
		// With global values ignored, the label takes this gauge's own font index and text colour.
		if(bIgnoreGlobal && labelElem != null)
		{
			labelElem.SetFont(Font);
			labelElem.ChangeColour(TextColour, true);
		}

		if(!bNeedleIsImage)
		{
			// A mesh needle needs at least two materials, with index 1 as the pointer and index 0
			// as the base; an image needle skips this block.
			Needle.GetComponent<Renderer>().materials[1].color = NeedlePointerColour;
			Needle.GetComponent<Renderer>().materials[0].color = NeedleBaseColour;
			NeedleCap.GetComponent<Renderer>().material.color = NeedleCapColour;
		}

	    placeGaugeElem.bShowTicks = bShowTicks;
        placeGaugeElem.bShowText = bShowText;
        placeGaugeElem.bIgnoreGlobal = bIgnoreGlobal;
        placeGaugeElem.Font = Font;
        placeGaugeElem.TextColor = TextColour;
		placeGaugeElem.TickColour = TickColour;

		// The needle holder and the tick and text placer both turn by StartAngle around Z, so the
		// needle's zero lines up with the first tick; the default 135 turns both by the same
		// amount.
		NeedleHolderObject.transform.localRotation = Quaternion.Euler(0, 0, StartAngle);
		placeGaugeElem.transform.localRotation = Quaternion.Euler(0, 0, StartAngle);

		// RangeAngle, 270 by default, is passed on as the sweep the placer covers from that start.
		placeGaugeElem.DegreesOfGauge = RangeAngle;
	}
}
