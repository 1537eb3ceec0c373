/*
 * Saves a BackgroundUpdater's backlight, shift-alarm and colour settings behind a version number.
 * Write emits version 3, while Read checks the stored version so older records still load, reading
 * later fields only when they were written.
 */
using UnityEngine;

public class ES2UserType_BackgroundUpdater : ES2Type
{

	public ES2UserType_BackgroundUpdater() : base(typeof(BackgroundUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		BackgroundUpdater component = (BackgroundUpdater)obj;
		writer.Write<int>(3);
 		writer.Write<bool>(component.bBacklightOn);
 		writer.Write<bool>(component.bRPMShiftAlarm);
 		writer.Write<float>(component.RPMShiftPoint);
 		writer.Write<Color>(component.BackgroundColour);
 		writer.Write<Color>(component.BacklightColour);
 		writer.Write<Color>(component.ShiftColour);
 		writer.Write<bool>(component.bRoundEdges);
 		writer.Write<bool>(component.bSwitchBacklightFromSim);
 	}

	public override object Read(ES2Reader reader)
	{
		BackgroundUpdater component = ES2Type.GetOrCreate<BackgroundUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		BackgroundUpdater component = (BackgroundUpdater)c;
		int version = reader.Read<int>();
 		component.bBacklightOn = reader.Read<bool>();
 		component.bRPMShiftAlarm = reader.Read<bool>();
 		component.RPMShiftPoint = reader.Read<float>();
 		component.BackgroundColour = reader.Read<Color>();
 		component.BacklightColour = reader.Read<Color>();
 		component.ShiftColour = reader.Read<Color>();
 		// Version 1 records also reset the object's transform to scale (5,5,1) and no rotation,
 		// applied after the shared fields and before any later ones.
 		if(version == 1)
 		{
 			component.gameObject.transform.localScale = new Vector3(5,5,1);
 			component.gameObject.transform.localRotation = Quaternion.identity;
 		}
 		// For a version 2 record bRoundEdges is read but bSwitchBacklightFromSim is not, so the
 		// latter keeps the value the component already had.
 		if(version >= 2)
 		{
 			component.bRoundEdges = reader.Read<bool>();
 		}
 		if(version >= 3)
 		{
 			component.bSwitchBacklightFromSim = reader.Read<bool>();
 		}
	}
}
