/*
 * Builds the segments of an RPM bar by walking this object's own transform. For each segment it
 * sets scale from curves, adds a rotation step, spawns a bar at that pose and then steps along the
 * rotated right axis; afterwards it restores the starting pose. RebuildBars destroys the old
 * segments and sets bRebuilding. FixedUpdate clears it once RPMTarget holds NumberElements
 * renderers and raises bNewMeshAvailable, which GetRPMMeshes clears.
 */
using UnityEngine;

public class RPMBarBuilder : MonoBehaviour
{
    [Header("References")]
    public Transform ParentWidget;
    public Transform RPMBarPrefab;
    public Transform RPMGuidePrefab;

    [Header("Targets")]
    public GameObject RPMTarget;
    public GameObject GuideTarget;

    [Header("Params")]
    public bool bUpdate;
    public bool bShowGuide;

    [Header("Curves")]
    public AnimationCurve RotationCurve;
    public AnimationCurve YScaleCurve;
    public AnimationCurve XScaleCurve;
    public AnimationCurve StepCurve;
    public int NumberElements = 5;

    [Header("Presets")]
    public string PresetName = "Standard";

    public bool bEditMesh;
    public AnimationCurve SegmentFanCurve;
    public AnimationCurve SegmentRaisedEdgeCurve;

    /// <summary>
    /// bRebuilding is set from RebuildBars until FixedUpdate counts NumberElements renderers, and
    /// bNewMeshAvailable is then set until GetRPMMeshes is called.
    /// </summary>
    public bool bRebuilding;
    public bool bNewMeshAvailable;

    Vector3 StartPosition;
    Vector3 StartScale;
    Quaternion StartRotation;

    /// <summary>
    /// Holds the fraction of the way through the segment loop. CreateDynamicBar sets it and
    /// SpawnRPMSegment reads it for the mesh curves, so spawning only matches a segment when called
    /// inside that loop.
    /// </summary>
    float position;

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        //check if still creating new bars
        if (bRebuilding)
        {
            //check for completion
            int numBars = RPMTarget.GetComponentsInChildren<MeshRenderer>().Length;

            // Destroy takes effect at the end of the frame, so the old bars are still counted in
            // the frame that spawned the new ones; the count matches only once they are gone.
            if (numBars == NumberElements)
            {
                bRebuilding = false;
                bNewMeshAvailable = true;
            }

            return;
        }

        if (bUpdate && !bRebuilding)
        {
            RebuildBars();
        }
    }

    public MeshRenderer[] GetRPMMeshes() {
        bNewMeshAvailable = false;
        return RPMTarget.GetComponentsInChildren<MeshRenderer>();
    }

    public void RebuildBars()
    {
        //will rebuild in asynch mode

        bRebuilding = true;

        //delete old bars
        foreach (Transform c in RPMTarget.transform)
        {
            // Reading .mesh gives the renderer its own mesh instance, which is not freed along
            // with the GameObject, so it is destroyed explicitly.
            Mesh m = c.GetComponent<MeshFilter>().mesh;
            Destroy(m);
            Destroy(c.gameObject);
        }

        foreach (Transform c in GuideTarget.transform)
        {
            Mesh m = c.GetComponent<MeshFilter>().mesh;
            Destroy(m);
            Destroy(c.gameObject);
        }

        CreateDynamicBar();
    }

    public void CreateDynamicBar()
    {
        StartPosition = gameObject.transform.localPosition;
        StartScale = gameObject.transform.localScale;
        StartRotation = gameObject.transform.localRotation;

        float scale = GameObject.Find("Root").transform.localScale.x;

        for (int i = 0; i < NumberElements; i++)
        {
            // With NumberElements 5 this gives 0, 0.2, 0.4, 0.6 and 0.8, so the curves are never
            // sampled at 1.
            position = (float)i / (float)NumberElements;

            //Get Scale for current position
            float xScale = XScaleCurve.Evaluate(position) * StartScale.x;
            float yScale = YScaleCurve.Evaluate(position) * StartScale.y;
            transform.localScale = new Vector3(xScale, yScale, transform.localScale.z);

            //Get Rotation for current position
            float rotation = RotationCurve.Evaluate(position);
            // Rotate adds to the current rotation, which is only reset after the loop, so each
            // segment's angle is the sum of all curve values so far.
            gameObject.transform.Rotate(0f, 0f, -rotation);

            //spawn element
            SpawnRPMSegment();

            //Get offset for current position
            float step = StepCurve.Evaluate(position);
            // The step length is scaled by the x scale of both the parent widget and the Root
            // object, so spacing follows the widget's size.
            gameObject.transform.position = gameObject.transform.position + (gameObject.transform.right * (step * ParentWidget.transform.localScale.x * scale));
        }

        //reset to start position
        gameObject.transform.localPosition = StartPosition;
        gameObject.transform.localScale = StartScale;
        gameObject.transform.localRotation = StartRotation;
    }

    void CopyTransform(Transform target)
    {
        Transform t = gameObject.transform;

        target.transform.position = t.position;
        target.transform.rotation = t.rotation;
        // While the new object has no parent, lossyScale assigned as localScale makes its world
        // scale match the builder's.
        target.transform.localScale = t.lossyScale;
    }

    void SpawnRPMSegment()
    {
        Transform newBar = Instantiate(RPMBarPrefab) as Transform;
        newBar.tag = "BarSegment";

        CopyTransform(newBar);
        newBar.parent = RPMTarget.transform;

        if (bShowGuide)
        {
            Transform guideBox = Instantiate(RPMGuidePrefab) as Transform;
            guideBox.tag = "BarSegment";

            CopyTransform(guideBox);
            guideBox.parent = GuideTarget.transform;
        }

        if (bEditMesh)
        {
            Mesh mesh = newBar.GetComponent<MeshFilter>().mesh;
            Vector3[] vertices = mesh.vertices;

            float multiplyXValue = SegmentFanCurve.Evaluate(position);
            float multiplyYValue = SegmentRaisedEdgeCurve.Evaluate(position);

            // Only vertex 1 is reshaped, by the fan and raised-edge curves at this segment's
            // position, and its z is set to 0.
            Vector3 vertex = vertices[1];
            vertices[1] = new Vector3(vertex.x * multiplyXValue, vertex.y * multiplyYValue, 0f);

            mesh.vertices = vertices;
            mesh.RecalculateBounds();
            mesh.RecalculateNormals();
        }
    }
}
