/*
 * Draws a guide line through the RPM bar segments with FastLineRenderer. It takes each segment's
 * world position under the builder's RPMTarget, extends both ends slightly and appends them as one
 * capped spline, coloured from a shared widget material. SetEnabled gates RedrawGuide and clears
 * the line when turned off.
 */
using DigitalRuby.FastLineRenderer;
using System.Collections.Generic;
using UnityEngine;

public class RPMGuideDrawer : MonoBehaviour
{
    public GameObject WidgetParent;
    public float Radius = 4f;
    public Color LineColor;

    bool bEnabled;
    Material guideMaterial;

    public void SetEnabled(bool enabled) {
        if (enabled) {
            bEnabled = true;
        } else {
            bEnabled = false;

            //clean up line
            FastLineRenderer line = gameObject.GetComponent<FastLineRenderer>();
            line.Reset();
        }
    }

    public void RedrawGuide(RPMBarBuilder rpmBarBuilder)
    {
        if (!bEnabled)
        {
            return;
        }

        GameObject bottomBoxesParent = rpmBarBuilder.RPMTarget;

        FastLineRenderer line = gameObject.GetComponent<FastLineRenderer>();
        line.Camera = Camera.main;
        // The material is made on the first redraw and kept for the later ones.
        if (guideMaterial == null)
        {
            guideMaterial = new Material(Shader.Find("Custom/FastLineRendererShaderNoGlow"));
        }
        line.Material = guideMaterial;
        // Reset clears the previous spline before the new points are appended.
        line.Reset();

        FastLineRendererProperties rp = new FastLineRendererProperties();
        // The radius follows the widget's x scale, so line thickness matches the widget's size.
        rp.Radius = Radius * WidgetParent.transform.localScale.x;

        //get colour
        Material colMaterial = (Material)Resources.Load("WidgetColourMaterial", typeof(Material));
        rp.Color = colMaterial.color;

        List<Vector3> points = new List<Vector3>();

        // At least two segments are needed; the start is pushed 0.025 world units back along the
        // first-to-second direction, so the line overhangs the first bar.
        Vector3 firstPoint = bottomBoxesParent.transform.GetChild(0).transform.position;
        Vector3 secondPoint = bottomBoxesParent.transform.GetChild(1).transform.position;
        Vector3 dir = (secondPoint - firstPoint).normalized;
        firstPoint += (-dir) * 0.025f;

        //offset the first point slightly
        points.Add(firstPoint);

        for (int i = 1; i < bottomBoxesParent.transform.childCount; i++)
        {
            Vector3 pos = bottomBoxesParent.transform.GetChild(i).transform.position;
            points.Add(pos);
        }

        // The last segment is added again, 0.025 units further along the direction from the
        // second-to-last point, so the line also overhangs the final bar.
        Vector3 finalPointFirst = bottomBoxesParent.transform.GetChild(bottomBoxesParent.transform.childCount - 1).transform.position;
        Vector3 finalPointSecond = points[points.Count - 1];
        Vector3 dirFinal = (finalPointSecond - points[points.Count - 2]).normalized;
        finalPointFirst += (dirFinal) * 0.025f;
        points.Add(finalPointFirst);

        line.AppendSpline(rp, points, points.Count, FastLineRendererSplineFlags.EndCap | FastLineRendererSplineFlags.StartCap);

        line.Apply();
    }
}
