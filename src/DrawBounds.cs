/*
 * After the camera renders, draws a red closed outline through the four points in the shared
 * static BoundsArray whenever an item is selected. GL.LoadOrtho makes these points viewport
 * coordinates (0 to 1 on x and y), so whatever fills BoundsArray must supply them in that space
 * and in perimeter order.
 */
using UnityEngine;

public class DrawBounds : MonoBehaviour
{
    public Material LineMaterial;
    public static Vector3[] BoundsArray;

    void Start()
    {
        BoundsArray = new Vector3[4];
    }

    void OnPostRender()
    {
        if (!LineMaterial)
        {
            Debug.LogError("Please Assign a material on the inspector");
            return;
        }

        if (EditMenuController.currSelectedItem == null)
        {
            return;
        }

        GL.PushMatrix();
        LineMaterial.SetPass(0);
        GL.LoadOrtho();
        GL.Begin(GL.LINES);
        GL.Color(Color.red);
        // GL.LINES draws separate segments, so each edge is its own vertex pair: 0-1, 1-2, 2-3,
        // 3-0.
        GL.Vertex(BoundsArray[0]);
        GL.Vertex(BoundsArray[1]);
        GL.Vertex(BoundsArray[1]);
        GL.Vertex(BoundsArray[2]);
        GL.Vertex(BoundsArray[2]);
        GL.Vertex(BoundsArray[3]);
        GL.Vertex(BoundsArray[3]);
        GL.Vertex(BoundsArray[0]);
        GL.End();
        GL.PopMatrix();
    }
}
