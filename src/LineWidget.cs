/*
 * Draws a polyline through LinePositions with a FastLineRenderer. DrawLines clears the renderer,
 * sets radius, join style, material and colour, then appends each point and applies. It runs at
 * Start, every frame while the selected item is named "Root", and when the edit panel calls it.
 */
using System.Collections.Generic;
using UnityEngine;
using DigitalRuby.FastLineRenderer;

public class LineWidget : MonoBehaviour
{
    public bool bUpdate = false;
    public bool bRound = false;
    public float LineRadius;
    public bool bIgnoreGlobal = false;
    public Color LineColour;
    public FastLineRenderer FLRender;
    public List<Vector2> LinePositions = null;
    private Material lineMaterial;
    // Use this for initialization
    void Start()
    {
        DrawLines();
    }

	// Update is called once per frame
	void Update ()
    {
        if(EditMenuController.currSelectedItem != null && EditMenuController.currSelectedItem.name == "Root")
        {
            DrawLines();
        }
    }

    public void DrawLines()
    {
        FLRender.Reset();

        // Every point is drawn at the parent's local z position.
        float z = this.gameObject.transform.parent.transform.localPosition.z;
        FastLineRendererProperties prop = new FastLineRendererProperties();
        prop.Radius = LineRadius;

        if(bRound)
        {
            prop.LineJoin = FastLineRendererLineJoin.Round;
        }
        else
        {
            prop.LineJoin = FastLineRendererLineJoin.AdjustPosition;
        }

        // The material is made on the first redraw and kept, as this method can run each frame.
        if (lineMaterial == null)
        {
            lineMaterial = new Material(Shader.Find("Custom/FastLineRendererShaderNoGlow"));
        }
        FLRender.Material = lineMaterial;

        // The shared colour is loaded from the Resources material on every redraw.
        Material globMat = (Material)Resources.Load("WidgetColourMaterial", typeof(Material));

        // bIgnoreGlobal selects the widget's own colour; otherwise the shared material's colour is
        // used.
        if(bIgnoreGlobal)
        {
            prop.Color = LineColour;
        }
        else
        {
            prop.Color = globMat.color;
        }


        // Only Start is set for each point; each AppendLine call extends the line from the
        // previously appended point.
        foreach (Vector2 point in LinePositions)
        {
            prop.Start = new Vector3(point.x, point.y, z);
    
            FLRender.AppendLine(prop);
        }

        FLRender.Apply();
    }
}
