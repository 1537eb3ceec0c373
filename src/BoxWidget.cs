/*
 * Draws a box as two bracket-shaped four-point lines, left and right, plus evenly spaced divider
 * lines between them. DrawBox reads anchor points, stretches them by Width, Height and gaps scaled
 * to the parent, then feeds both line renderers and the dividers. Start and Init force a draw.
 * Update redraws only when the parent's transform has changed, and stops whenever the edit menu is
 * closing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class to make a box.
/// </summary>
public class BoxWidget : MonoBehaviour
{
	public bool bUpdate = false;

	public float Width = 1;

	public float Height = 1;

	public float TopGapSize = 0;
	public float BottomGapSize = 0;

	public float LineRadius = 0.1f;
	public int NumSegs = 1;

	public bool bRound = false;
	
	/// <summary>
	/// Line Colour
	/// </summary>
	public bool bIgnoreGlobal = false;
	
	public Color LineColour;

	public GameObject Parent;

	public LineRenderer LineRendererR;
	public LineRenderer LineRendererL;

	public GameObject RightPositions;
	public GameObject LeftPositions;

	public List<Vector2> RBoxPos;
	public List<Vector2> LBoxPos;

	public GameObject SegmentPrefab;
	
	private WidgetSelector selector;

	/// <summary>
	/// Starts at 0, so the first DrawSegments always builds a divider holder.
	/// </summary>
	private int lastNumSegs = 0;

	void Start()
	{
		Init();

		selector = Parent.GetComponent<WidgetSelector>();
	}

	public void Init()
	{
		DrawBox(true);
	}

	private void Update()
	{
		// && binds tighter than ||, so this redraws for a selected widget in edit mode, or for any
		// widget while "Root" is selected.
		if (EditMenuController.bIsClosing) return;
		
		if (EditMenuController.currSelectedItem != null)
		{
			if (EditMenuController.bIsEditMode 
				&& selector.bSelected 
				|| EditMenuController.currSelectedItem.name == "Root")
			{
				DrawBox(false);
			}
		}
	}

	/// <summary>
	/// Each side's anchors run 0 to 3 around a bracket: 0-1 bottom edge, 1-2 upright, 2-3 top edge.
	/// Points 1 and 2 move outward along the edges by Width, then 2 and 3 move along the upright by
	/// Height. Finally, the free ends 0 and 3 move inward by the gaps.
	/// </summary>
	private void AdjustPositions()
	{
		this.RBoxPos.Clear();

		for (int i = 0; i < 4; ++i)
		{
			Vector2 pos = RightPositions.transform.GetChild(i).position;
			this.RBoxPos.Add(pos);
		}

		this.LBoxPos.Clear();

		for (int i = 0; i < 4; ++i)
		{
			Vector2 pos = LeftPositions.transform.GetChild(i).position;
			this.LBoxPos.Add(pos);
		}

		// Only the x scale is used, so Width 1 on a parent scaled 2 pushes the corners 2 units.
		float scaleXMod = Parent.transform.localScale.x;

		float modWidth = scaleXMod * Width;
		float modHeight = scaleXMod * Height;

		Vector2 widthLine = RBoxPos[1] - RBoxPos[0];
		RBoxPos[1] = RBoxPos[1] + widthLine.normalized * modWidth;
		
		widthLine = RBoxPos[2] - RBoxPos[3];
		RBoxPos[2] = RBoxPos[2] + widthLine.normalized * modWidth;

		widthLine = LBoxPos[1] - LBoxPos[0];
		LBoxPos[1] = LBoxPos[1] + widthLine.normalized * modWidth;
		
		widthLine = LBoxPos[2] - LBoxPos[3];
		LBoxPos[2] = LBoxPos[2] + widthLine.normalized * modWidth;

		widthLine = RBoxPos[2] - RBoxPos[1];
		RBoxPos[2] = RBoxPos[2] + widthLine.normalized * modHeight;
		RBoxPos[3] = RBoxPos[3] + widthLine.normalized * modHeight;

		widthLine = LBoxPos[2] - LBoxPos[1];
		LBoxPos[2] = LBoxPos[2] + widthLine.normalized * modHeight;
		LBoxPos[3] = LBoxPos[3] + widthLine.normalized * modHeight;

		// Gaps trim the open ends of each bracket toward its corners, leaving an opening at top
		// and bottom.
		float scaledBottomGap = scaleXMod * BottomGapSize;
		float scaledTopGap = scaleXMod * TopGapSize;

		widthLine = RBoxPos[1] - RBoxPos[0];
		RBoxPos[0] = RBoxPos[0] + widthLine.normalized * scaledBottomGap;

		widthLine = RBoxPos[2] - RBoxPos[3];
		RBoxPos[3] = RBoxPos[3] + widthLine.normalized * scaledTopGap;

		widthLine = LBoxPos[1] - LBoxPos[0];
		LBoxPos[0] = LBoxPos[0] + widthLine.normalized * scaledBottomGap;

		widthLine = LBoxPos[2] - LBoxPos[3];
		LBoxPos[3] = LBoxPos[3] + widthLine.normalized * scaledTopGap;
	}

	/// <summary>
	/// Parent transform state from the last draw, compared by DrawBox to skip unchanged frames.
	/// </summary>
	private Vector3 lastScale = Vector3.zero;
	private Vector3 lastPosition = Vector3.zero;
	private Quaternion lastRotation = new Quaternion();

	/// <summary>
	/// Draw the widget
	/// </summary>
	public void DrawBox(bool bForce = false)
	{
		if(EditMenuController.bIsClosing)
			return;

		// An unforced call does nothing unless the parent's scale, position or rotation changed
		// since the last draw.
		if (!bForce && Parent.transform.localScale == lastScale
			&& Parent.transform.position == lastPosition
			&& Parent.transform.localRotation == lastRotation)
			return;

		this.lastScale = Parent.transform.localScale;
		this.lastPosition = Parent.transform.position;
		this.lastRotation = Parent.transform.localRotation;

		AdjustPositions();

		DrawLinesLR(RBoxPos, LineRendererR);
		DrawLinesLR(LBoxPos, LineRendererL);

		DrawSegments();
	}

	private void SetupLineRender(LineRenderer LRender)
	{
		Material mat = (Material)Resources.Load("WidgetColourMaterial", typeof(Material));

		// A custom colour is used only when bIgnoreGlobal is set; otherwise the shared widget
		// material's colour is copied.
		if(bIgnoreGlobal)
		{
			LRender.startColor = LineColour;
			LRender.endColor = LineColour;
		}
		else
		{
			LRender.startColor = mat.color;
			LRender.endColor = mat.color;
		}

		LRender.startWidth = LineRadius;
		LRender.endWidth = LineRadius;

		// 30 corner and cap vertices give rounded joins and ends; 0 gives sharp ones.
		if(bRound)
		{
			LRender.numCornerVertices = 30;
			LRender.numCapVertices = 30;
		}
		else
		{
			LRender.numCornerVertices = 0;
			LRender.numCapVertices = 0;
		}
	}

	/// <summary>
	/// Suffix for divider holder names. Each rebuild uses a new name because Destroy takes effect
	/// only at the end of the frame, and Find must not return the old holder. It wraps to 0 at
	/// uint.MaxValue.
	/// </summary>
	private uint numSegmentDraws = 0;

	public void DrawSegments()
	{
		GameObject SegmentHolder = null;

		if (NumSegs != lastNumSegs)
		{
			// On the first build numSegmentDraws is 0, so the subtraction wraps and Find returns
			// nothing to destroy.
			Transform oldHolder = this.gameObject.transform.Find("Segments" + (numSegmentDraws - 1));

			if(oldHolder)
				Destroy(oldHolder.gameObject);

			GameObject newHolder = new GameObject("Segments" + numSegmentDraws);
			newHolder.transform.parent = this.gameObject.transform;

			// -1 because there is already the need for 1 segment (high res artifacts)
			for (int i = 1; i < NumSegs; ++i)
			{
				GameObject newLine = Instantiate(SegmentPrefab) as GameObject;
				newLine.transform.parent = newHolder.transform;
			}

			SegmentHolder = newHolder;

			if (numSegmentDraws == uint.MaxValue)
			{
				numSegmentDraws = 0;
			}
			else
			{
				++numSegmentDraws;
			}
		}
		else
		{
			// With an unchanged count the holder from the last build is reused, so one must
			// already exist.
			SegmentHolder = this.gameObject.transform.Find("Segments" + (numSegmentDraws - 1)).gameObject;
		}

		float Z = gameObject.transform.parent.transform.localPosition.z;

		// NumSegs 4 gives div 0.25 and three dividers at 0.25, 0.5 and 0.75 across the box.
		float div = 1f / NumSegs;
		for (int i = 1; i < NumSegs; ++i)
		{
			if (EditMenuController.bIsClosing) return;

			// Each divider joins the points at the same fraction between the two top corners
			// (index 2) and the two bottom corners (index 1).
			Vector2 posR = Vector2.Lerp(LBoxPos[2], RBoxPos[2], i * div);
			Vector2 posL = Vector2.Lerp(LBoxPos[1], RBoxPos[1], i * div);

			Transform line = SegmentHolder.transform.GetChild(i - 1);
			LineRenderer LineRenderer = line.GetComponent<LineRenderer>();

			SetupLineRender(LineRenderer);

			LineRenderer.SetPosition(0, new Vector3(posR.x, posR.y, Z));
			LineRenderer.SetPosition(1, new Vector3(posL.x, posL.y, Z));
		}

		lastNumSegs = NumSegs;
	}

	public void DrawLinesLR(List<Vector2> positions, LineRenderer LRender)
	{
		SetupLineRender(LRender);

		// x and y come from world anchor positions, z from the parent's local z.
		float Z = gameObject.transform.parent.transform.localPosition.z;

		int i = 0;
		foreach (Vector2 pos in positions)
		{
			if (EditMenuController.bIsClosing) return;
			LRender.SetPosition(i, new Vector3(pos.x, pos.y, Z));
			++i;
		}
	}
}
