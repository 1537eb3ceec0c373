/*
 * Base for bar widgets. Init picks the custom or global text colour for BarObject's own material
 * instance and sets BarObject's x scale to BarHeight. SetBarSize scales this object's x to the
 * fill fraction, e.g. 0.5 for half. SetColour needs Init to have run first.
 */
using UnityEngine;

public class SolidBarBase : MonoBehaviour
{	
	public bool bIgnoreGlobal = false;
	public Color CustomColour;

	public float BarHeight = 1f;

	public Color DefaultColour;
	public GameObject BarObject;
	private Material barMaterial;

	public void Init()
	{
		if (bIgnoreGlobal)
		{
			DefaultColour = CustomColour;
		}
		else
		{
			DefaultColour = UpdateTextData.GlobalColour;
		}

		barMaterial = BarObject.GetComponent<Renderer>().material;
		barMaterial.color = DefaultColour;

		Vector3 scale = BarObject.transform.localScale;
		BarObject.transform.localScale = new Vector3(BarHeight, scale.y, scale.z); 
	}

	public void SetBarSize(float size)
	{
		this.gameObject.transform.localScale = new Vector3(size, 1, 1);
	}

	public void SetColour(Color col)
	{
		barMaterial.color = col;
	}
}
