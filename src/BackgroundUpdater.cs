/*
 * Colours the dashboard background every frame from live sim data. The shift colour wins when the
 * alarm is on and RPM has reached the shift point, then the backlight colour, else the background
 * colour. Init swaps the mesh between the square and rounded planes and must be called again after
 * bRoundEdges changes.
 */
using UnityEngine;

public class BackgroundUpdater : MonoBehaviour
{
	public bool bBacklightOn = false;
	public bool bRPMShiftAlarm = true;
	public bool bSwitchBacklightFromSim = false;
	/// <summary>
	/// Fraction of MaxRPM; with MaxRPM 8000, 0.954 turns the shift colour on from 7632 rpm.
	/// </summary>
	public float RPMShiftPoint = 0.954f;

	public Color BackgroundColour;
	public Color BacklightColour;
	public Color ShiftColour;

	/// <summary>
	/// Shape toggle
	/// </summary>
	public bool bRoundEdges = false;
	public Mesh SquarePlane;
	public Mesh RoundedPlane;

	private void Start()
	{
		this.Init();
	}

	public void Init()
	{
		MeshFilter filter = this.gameObject.GetComponent<MeshFilter>();

		if (bRoundEdges)
		{
			filter.mesh = RoundedPlane;
		}
		else
		{
			filter.mesh = SquarePlane;
		}
	}

	private void Update()
	{
		float rpmPercent = (float)DataAccessor.Rpm / (float)DataAccessor.MaxRPM;

		Material paintMaterial = this.gameObject.GetComponent<Renderer>().material;

		// For these two games only, the headlight state overwrites any manual backlight setting
		// each frame.
		if (Global.RunningGame == Shared.GameType.PCARS || Global.RunningGame == Shared.GameType.rF2)
		{
			if (bSwitchBacklightFromSim)
			{
				// Connected to sim light
				bBacklightOn = DataAccessor.Headlights;
			}
		}

		if (bRPMShiftAlarm && (rpmPercent >= RPMShiftPoint))
		{
			paintMaterial.color = ShiftColour;
		}
		else if (bBacklightOn)
		{
			paintMaterial.color = BacklightColour;
		}
		else
		{
			paintMaterial.color = BackgroundColour;
		}
	}
}
