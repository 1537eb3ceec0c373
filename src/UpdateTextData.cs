using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Base for TextMesh Pro readouts that follow the global font and colour unless IgnoreGlobalValues
/// is set.
/// </summary>
public class UpdateTextData : MonoBehaviour
{
	/// <summary>
	/// Ignores the global values for font and colour if ticked
	/// </summary>
	public bool IgnoreGlobalValues;

	/// <summary>
	/// Reference to the object's TextMeshPro component.
	/// </summary>
	public TextMeshPro TextMeshProObject;

	/// <summary>
	/// Easy access to the text string within the Textmesh Pro component
	/// </summary>
	public string TextString
	{
		get
		{
			return TextMeshProObject.text;
		}

		set
		{
			TextMeshProObject.text = value;
		}
	}

	/// <summary>
	/// Saved index of the current font.
	/// </summary>
	public static int GlobalFont;

	/// <summary>
	/// Saved colour of the current font.
	/// </summary>
	public static Color GlobalColour = Color.white;

	/// <summary>
	/// Stuff for Text Alignment
	/// </summary>
	public enum Alignment { Centre = 0, Left = 1, Right = 2 }
	/// <summary>
	/// Records the alignment now in effect. SetAlignment uses it to work out how far to move the
	/// text.
	/// </summary>
	public Alignment textAlignment;
	/// <summary>
	/// Used to store the initial X position of the number on the dashboard
	/// </summary>
	private float homeXpos;

	/// <summary>
	/// A list of font names, will contain the enum of the index of the font in the dashboard prefab.
	/// </summary>
	public static List<string> FontList = 
		new List<string>()
		{ 
			"Arial",
			"Digital",
			"Quartz",
			"SEG7",
			"SEG7_B",
			"SEG14",
			"SEG14_B",
			"Serene",
			"SuiGeneris",
			"Gillsans"
		}; 

	/// <summary>
	/// Colour that ResetToDefaultColour restores to. Only permanent changes update it.
	/// </summary>
	Color _colour; // Currnet colour of the font

	void Awake()
	{
		TextMeshProObject = this.GetComponent<TextMeshPro>();

		// Captured in Awake before any realignment moves the text, so Centre can return to it.
		homeXpos = transform.localPosition.x;
	}

	public void Start()
	{
		SetFont();
		SetColour();

		// Read after SetColour so the restore colour is the one actually shown, including when
		// globals are ignored.
		_colour = TextMeshProObject.color;
	}

	/// <summary>
	/// Restores the saved colour of the font
	/// </summary>
	public void ResetToDefaultColour()
	{
		TextMeshProObject.color = _colour;
	}

	public void SetColour()
	{
		// With IgnoreGlobalValues set, the per-object colour is kept.
		if (IgnoreGlobalValues) return;

		TextMeshProObject.color = GlobalColour;
		_colour = GlobalColour;
	}

	/// <summary>
	/// Changes colour of the font (temporarily or permanently using the bool parameter bPermanent)
	/// </summary>
	public void ChangeColour(Color col, bool bPermanent = false)
	{
		TextMeshProObject.color = col;

		if(bPermanent)
		{
			_colour = col;
		}
	}

	public Color GetColour()
	{
		return TextMeshProObject.color;
	}

	/// <summary>
	/// Sets alignment for the text. Can be "Alignment.Centre" or "Alignment.Left" or "Alignment.Right"
	/// </summary>
	public void SetAlignment(Alignment align, bool bOffset = true)
	{
		// Forces a mesh update so renderedWidth reflects the current text before it is used for
		// the offset.
		TextMeshProObject.ForceMeshUpdate();

		if (align == Alignment.Centre)
		{
			TextMeshProObject.alignment = TextAlignmentOptions.Center;
		}
		else if (align == Alignment.Left)
		{
			TextMeshProObject.alignment = TextAlignmentOptions.Left;
			
		}
		else if (align == Alignment.Right)
		{
			TextMeshProObject.alignment = TextAlignmentOptions.Right;
		}

		float width = 0;

		Vector3 pos = this.gameObject.transform.localPosition;

		// Keeps the same edge fixed when the anchor changes. Example: going from Centre to Right
		// with a rendered width of 2 moves the text +1 on X. Going from Left to Right moves it +2.
		if (align == Alignment.Right)
		{
			if (textAlignment == Alignment.Centre)
			{
				width = TextMeshProObject.renderedWidth / 2;
			}
			else if (textAlignment == Alignment.Left)
			{
				width = TextMeshProObject.renderedWidth;
			}

			// With bOffset false, only the alignment and the recorded state change, and the
			// position stays put.
			if(bOffset)
			{		
				this.gameObject.transform.localPosition = new Vector3(pos.x + width, pos.y, pos.z);
			}

			textAlignment = Alignment.Right;

		}
		else if (align == Alignment.Left)
		{

			if (textAlignment == Alignment.Centre)
			{
				width = TextMeshProObject.renderedWidth / 2;
			}
			else if (textAlignment == Alignment.Right)
			{
				width = TextMeshProObject.renderedWidth;
			}

			if(bOffset)
			{
				this.gameObject.transform.localPosition = new Vector3(pos.x - width, pos.y, pos.z);
			}

			textAlignment = Alignment.Left;
		}
		else if (align == Alignment.Centre)
		{
			// Centre always returns to the start X instead of shifting by width.
			this.gameObject.transform.localPosition = new Vector3(homeXpos, pos.y, pos.z);

			textAlignment = Alignment.Centre;
		}
	}

	/// <summary>
	/// Sets the text to the font corresponding to the value passed in (look at FontList)
	/// </summary>
	public void SetFont(int fontType = -1)
	{
		if(IgnoreGlobalValues && fontType == -1)
			return;

		int type = -1;

		if (fontType != -1)
		{
			type = fontType;

		}
		else
		{
			type = UpdateTextData.GlobalFont;
		}

		TMP_FontAsset font = null;

		// Each case number matches an index in FontList and a return value in GetFont. An index
		// outside 0 to 9 leaves font null.
		switch (type)
		{
			case 0:
			{
				font = Resources.Load("arial SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
				break;
			}

			case 1:
			{
				font = Resources.Load("BD-Digital SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
				break;
			}

			case 2:
			{
				font = Resources.Load("quartz SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
				break;
			}

			case 3:
			{
				font = Resources.Load("DSEG7Classic-Regular SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
				break;
			}

			case 4:
			{
				font = Resources.Load("DSEG7Classic-Bold SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
				break;
			}

			case 5:
			{
				font = Resources.Load("DSEG14Classic-Regular SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
				break;
			}

			case 6:
			{
				font = Resources.Load("DSEG14Classic-Bold SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
				break;
			}

			case 7:
			{
				font = Resources.Load("serene SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
				break;
			}

			case 8:
			{
				font = Resources.Load("SUIGENER SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
				break;
			}

			case 9:
			{
				font = Resources.Load("Gillsans SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
				break;
			}
		}

		TextMeshProObject.font = font;
		TextMeshProObject.fontMaterial = font.material;
	}

	/// <summary>
	/// Returns the index of the font (refer to FontList)
	/// </summary>
	public int GetFont()
	{
		switch(TextMeshProObject.font.name)
		{
			case "arial SDF":
			{
				return 0;
			}

			case "BD-Digital SDF":
			{
				return 1;
			}

			case "quartz SDF":
			{
				return 2;
			}

			case "DSEG7Classic-Regular SDF":
			{
				return 3;
			}

			case "DSEG7Classic-Bold SDF":
			{
				return 4;
			}

			case "DSEG14Classic-Regular SDF":
			{	
				return 5;
			}

			case "DSEG14Classic-Bold SDF":
			{
				return 6;
			}

			case "serene SDF":
			{
				return 7;
			}

			case "SUIGENER SDF":
			{
				return 8;
			}

			case "Gillsans SDF":
			{
				return 9;
			}
		}
		
		return -1;
	}
}
