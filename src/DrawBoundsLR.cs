/*
 * Outlines the selected item's box collider with a Vectrosity line each LateUpdate, in world space
 * at a fixed z of 0. The line is created once in Start and reuses a single point list. Each frame
 * that list is cleared and refilled with five corners, with the first corner repeated to close the
 * rectangle.
 */
using UnityEngine;
using System.Collections.Generic;
using Vectrosity;

public class DrawBoundsLR : MonoBehaviour
{
    public Material LRMaterial;
    private VectorLine myLine;
    private List<Vector3> linePoints; 

    private int Zpos = 0;

    void Start()
    {
        float lineWidth = 4f;

        // Screen.dpi is 0 when the platform cannot report it, and then the width stays 4.
        // Otherwise the width is dpi / 30; for example, 120 dpi also gives 4.
        if (Screen.dpi > 0)
        {
            lineWidth = (Screen.dpi/30f);
        }

        linePoints = new List<Vector3>();
        myLine = new VectorLine("Line", linePoints, lineWidth, LineType.Continuous, Joins.Weld);
        myLine.material = LRMaterial;
    }

    void OnDestroy()
    {
        VectorLine.Destroy(ref myLine);
    }

    void LateUpdate()
    {
        // Clearing the points and redrawing erases the outline when nothing, or the page root
        // named Root, is selected.
        if (EditMenuController.currSelectedItem == null || EditMenuController.currSelectedItem.name == "Root")
        {
            linePoints.Clear();
            myLine.Draw3D();
            return;
        }

        var boxCollider = EditMenuController.currSelectedItem.GetComponent<BoxCollider>();

        if (boxCollider)
        {
            Bounds bounds = boxCollider.bounds;
            linePoints.Clear();

            linePoints.Add(new Vector3(bounds.min.x, bounds.min.y, Zpos));
            linePoints.Add(new Vector3(bounds.min.x, bounds.max.y, Zpos));
            linePoints.Add(new Vector3(bounds.max.x, bounds.max.y, Zpos));
            linePoints.Add(new Vector3(bounds.max.x, bounds.min.y, Zpos));
            linePoints.Add(new Vector3(bounds.min.x, bounds.min.y, Zpos));

            myLine.Draw3D();
        }
    }
}
