using UnityEngine;
using System.Linq;
/// <summary>
/// Colours each tyre model by temperature: the curve maps a temperature to a value, and the
/// gradient maps that value to a colour.
/// </summary>
public class TyreTempIndicator : MonoBehaviour
{
    // public vars
    public GameObject FLTyre;
    public GameObject FRTyre;
    public GameObject RLTyre;
    public GameObject RRTyre;
    public GameObject FLText;
    public GameObject FRText;
    public GameObject RLText;
    public GameObject RRText;
    public bool bDisplayTemps;
    private float MaxColdTemp;
    public float MinOptimalTemp;
    public float MaxOptimalTemp;
    private float HotTemp;
    public Gradient TemperatureGradient;
    public AnimationCurve ValueCurve;

    // testing vars
    [Header("Testing")]
    public bool bUseTestTemp;
    public float TestTemp = 90f;


	// Use this for initialization
	void Start ()
    {
        // Rebuilds the curve from the inspector's optimal range before the first Update.
        Reset();
    }


    /// <summary>
    /// Rebuilds the curve keys around the optimal range; it is called again after each edit, so the
    /// cold and hot limits always follow the current range.
    /// </summary>
    public void Reset()
    {
        // set up max cold and hot temps relative to the optimal temps
        MaxColdTemp = (90f / 100f) * MinOptimalTemp;
        HotTemp = (120f / 100f) * MaxOptimalTemp;

        // set up new keys relative to the temps
        Keyframe[] NewKeys = new Keyframe[5];

        NewKeys[0] = new Keyframe(0f, 0f);
        // Only the time of each key moves; value and tangents come from the current curve, which
        // must have at least five keys.
        NewKeys[1] = new Keyframe(MaxColdTemp, ValueCurve.keys[1].value, ValueCurve.keys[1].inTangent, ValueCurve.keys[1].outTangent);
        NewKeys[2] = new Keyframe(MinOptimalTemp, ValueCurve.keys[2].value, ValueCurve.keys[2].inTangent, ValueCurve.keys[2].outTangent);
        NewKeys[3] = new Keyframe(MaxOptimalTemp, ValueCurve.keys[3].value, ValueCurve.keys[3].inTangent, ValueCurve.keys[3].outTangent);
        NewKeys[4] = new Keyframe(HotTemp, ValueCurve.keys[4].value, ValueCurve.keys[4].inTangent, ValueCurve.keys[4].outTangent);

        // set new keys
        ValueCurve = null;
        // The new curve replaces the old one, so the next Reset reads its values from this curve
        // again.
        ValueCurve = new AnimationCurve(NewKeys);

        // show or hide text depending on flag
        FLText.SetActive(bDisplayTemps);
        FRText.SetActive(bDisplayTemps);
        RLText.SetActive(bDisplayTemps);
        RRText.SetActive(bDisplayTemps);
    }


	// Update is called once per frame
	void Update ()
    {
        // testing temperature method
        if (bUseTestTemp)
        {
            // set colours
            SetColourForTyre(FLTyre, TestTemp);
            // Test mode applies the same temperature to all four tyres, so the gradient can be
            // previewed without live data.
            SetColourForTyre(FRTyre, TestTemp);
            SetColourForTyre(RLTyre, TestTemp);
            SetColourForTyre(RRTyre, TestTemp);
        }
        else
        {

            // set colours
            SetColourForTyre(FLTyre, DataAccessor.TyreTemp_FL);
            SetColourForTyre(FRTyre, DataAccessor.TyreTemp_FR);
            SetColourForTyre(RLTyre, DataAccessor.TyreTemp_RL);
            SetColourForTyre(RRTyre, DataAccessor.TyreTemp_RR);
        }


    }

    
    // set the colour of the passed in tyre based on temp
    void SetColourForTyre(GameObject tyre, float temp)
    {
        // get value from temp
        float value = ValueCurve.Evaluate(temp);
        Color col = TemperatureGradient.Evaluate(value);

        // set colour
        tyre.GetComponent<Renderer>().material.color = col;
    }
}
