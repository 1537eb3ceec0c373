/*
 * Holds a telltale needle at the lowest z angle the master RPM needle has reported, and copies
 * that angle into its own rotation. A change of session type, or ResetNeedle called through the
 * static reference after RPMGauge rebuilds, zeroes the held angle.
 */
using UnityEngine;

public class TelltaleUpdater : MonoBehaviour 
{
    /// <summary>
    /// Set in Start, so the last telltale to start is the one RPMGauge resets.
    /// </summary>
    public static TelltaleUpdater TelltaleUpdaterRef;
    public Transform MasterNeedle;

    Vector3 TelltaleNeedlePosition = new Vector3(0,0,0);
    private DynamicRPMReader masterRef;

    private int currSessionType;

    // Use this for initialization
    void Start()
    {
        TelltaleUpdaterRef = this;

        TelltaleNeedlePosition = transform.localEulerAngles;
        masterRef = MasterNeedle.GetComponent<DynamicRPMReader>();
    }

    // Update is called once per frame
    void Update()
    {
        if (DataAccessor.SessionType != currSessionType)
        {
            currSessionType = DataAccessor.SessionType;
            // Only the stored angle is zeroed here. The transform moves on a later frame, once the
            // master reads below it.
            TelltaleNeedlePosition.z = 0;
        }
        else if (TelltaleNeedlePosition.z > masterRef.GetNeedlePos())
        {
            // The telltale only ever moves to a lower angle. A master reading above the held angle
            // leaves it where it is.
            TelltaleNeedlePosition.z = masterRef.GetNeedlePos();
            transform.localEulerAngles = TelltaleNeedlePosition;
        }
    }

    public void ResetNeedle()
    {
        // Does not move the transform. The next Update lowers it to the master needle's angle.
        TelltaleNeedlePosition.z = 0;
    }
}
