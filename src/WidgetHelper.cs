/*
 * Static helpers over every object tagged Widget. They toggle box colliders so only one widget
 * takes touches, and they size a widget's collider to what it draws. The box fit merges all child
 * renderer bounds and converts them to local space. The polygon fit builds a rectangle about the
 * widget's position reaching the farthest renderer edge. Each adds its collider if missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class WidgetHelper : MonoBehaviour
{
    public static List<GameObject> GetWidgets()
    {
		return DashScene.FindAllByTag ("Widget");
    }

    public static void DisableUnselectedWidgets(GameObject selectedWidget)
    {
        var widgets = GetWidgets();
        foreach (GameObject g in widgets)
        {
            if (g == selectedWidget)
            {
                continue;
            }
            // Every widget except the selection loses its box collider, so touches and raycasts
            // reach only the selected one.
            g.GetComponent<BoxCollider>().enabled = false;
        }
    }

    public static void EnableAllWidgetColliders()
    {
        var widgets = GetWidgets();
        foreach (GameObject g in widgets)
        {
            g.GetComponent<BoxCollider>().enabled = true;
        }
    }

    public static void DisableAllWidgetColliders()
    {
        var widgets = GetWidgets();
        foreach (GameObject g in widgets)
        {
            BoxCollider col = g.GetComponent<BoxCollider>();
            col.enabled = false;
        }
    }

    // resizes the polygon collider to match the widget bounds
    public static void FitPolygonColliderFromRenderer(GameObject widgetObj)
    {
        PolygonCollider2D col = widgetObj.GetComponent<PolygonCollider2D>();
        if (col == null)
        {
            col = widgetObj.AddComponent<PolygonCollider2D>();
        }

        float x = 0;
        float y = 0;

        float newx = 0;
        float newy = 0;

        Vector3 pos = widgetObj.transform.position;


        Renderer[] rends = widgetObj.GetComponentsInChildren<Renderer>();
        foreach (Renderer localRend in rends)
        {
            var bounds = localRend.bounds;
		
			// Half-size needed to cover this renderer from the widget's position: a centre offset
			// of 0.3 with extent 0.5 needs 0.8.
			newx = Mathf.Abs(bounds.center.x - pos.x) + bounds.extents.x;
			newy = Mathf.Abs(bounds.center.y - pos.y) + bounds.extents.y;

			if (newx > x)
				x = newx;
			
			if (newy > y)
				y = newy;

        }
		
		// Rewrites points 0 to 3 as a rectangle symmetric about the widget origin, so the collider
		// path must hold at least four points.
		Vector2[] newPoints = col.points;
		newPoints[0].Set(x,y);
		newPoints[1].Set(-x,y);
		newPoints[2].Set(-x,-y);
		newPoints[3].Set(x,-y);
		
		// Assigned back so the collider takes the edited points.
		col.points = newPoints;
    }

    // resizes the collider to match the widget bounds
    public static void FitColliderFromRenderer(GameObject widgetObj)
    {
        BoxCollider col = widgetObj.GetComponent<BoxCollider>();
        if (col == null)
        {
            col = widgetObj.AddComponent<BoxCollider>();
        }

        // A default Bounds sits at the origin, so the first renderer's bounds replace it rather
        // than being merged in, which would stretch the box to include the origin.
        Bounds combinedBounds = new Bounds();
        bool bFirstBounds = false;
        Vector3 localRendererPos = new Vector3(0, 0, 0);


        Renderer[] rends = widgetObj.GetComponentsInChildren<Renderer>();
        foreach (Renderer localRend in rends)
        {
            if (bFirstBounds)
            {
                combinedBounds.Encapsulate(localRend.bounds);
            }
            else
            {
                combinedBounds = localRend.bounds;
                bFirstBounds = true;
                localRendererPos = localRend.transform.localPosition;
            }
        }

        if (bFirstBounds)
        {
            if (rends.Length == 1)
            {
                col.center = localRendererPos;
            }
            else
            {
                col.center = widgetObj.transform.InverseTransformPoint(combinedBounds.center);
            }

            Quaternion localRot = widgetObj.transform.localRotation;
            // World bounds are axis-aligned; rotating them and dividing by local scale gives a
            // local size, so a world width of 2 at scale 0.5 becomes 4.
            Vector3 rotatedVector = localRot * combinedBounds.size;
            Vector3 inverseScale = new Vector3(1f / widgetObj.transform.localScale.x, 1f / widgetObj.transform.localScale.y, 1f / widgetObj.transform.localScale.z);
            col.size = Vector3.Scale(rotatedVector, inverseScale);
        }
        else
        {
            // With no renderers the collider collapses to a zero box at the origin.
            col.size = col.center = Vector3.zero;
        }
    }
}
