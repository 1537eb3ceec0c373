using UnityEngine;

// use this script to create the animation curve asset
public class RPMCurves : ScriptableObject
{
    /// <summary>
    /// Asset that holds an RPM response curve.
    /// </summary>
    public AnimationCurve RPMAnimCurve;
}
