using UnityEngine;
using UnityEngine.UI;
using Shared;


/// <summary>
/// Testing stuff for the 430 dash, to rotate the needle etc.
/// </summary>
public class RPMReader430 : MonoBehaviour {

    public Transform RPMNeedle;


    /// <summary>
    /// 90 degrees of needle per 3240 RPM; for example, 6480 RPM gives -180.
    /// </summary>
    float RpmRatio = -(90.0f / 3240.0f);
    public float TESTRPM = 1000.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //rotate the needle to the proper position
        //doing RPM transform from the raw value because it seemed odd to incorporate into the RpmRatio
        float RPM = DataAccessor.Rpm;

        float needleAdjust = RpmRatio * RPM;
        // Works out the change from the current angle, so the needle is set to an absolute angle
        // each frame instead of adding up.
        float RotationAmountToAdd = RPMNeedle.transform.localRotation.eulerAngles.z - needleAdjust;

        RPMNeedle.transform.Rotate(Vector3.forward, -RotationAmountToAdd);
    }
}
