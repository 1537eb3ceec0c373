/*
 * Saves a DRSUpdater's two state colours and two display flags after a version number of 1, and
 * reads them back in the same order.
 */
using UnityEngine;

public class ES2UserType_DRSUpdater : ES2Type
{

	public ES2UserType_DRSUpdater() : base(typeof(DRSUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		DRSUpdater component = (DRSUpdater)obj;
		writer.Write<int>(1);
 		writer.Write<Color>(component.DRSAvailableColour);
 		writer.Write<Color>(component.DRSOpenColour);
 		writer.Write<bool>(component.bDisplayIndicator);
 		writer.Write<bool>(component.bDisplayNumber);
 	}

	public override object Read(ES2Reader reader)
	{
		DRSUpdater component = ES2Type.GetOrCreate<DRSUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		DRSUpdater component = (DRSUpdater)c;
		int version = reader.Read<int>();
 		// The available colour comes before the open colour; reading them the other way round
 		// would swap them without any error.
 		component.DRSAvailableColour = reader.Read<Color>();
 		component.DRSOpenColour = reader.Read<Color>();
 		component.bDisplayIndicator = reader.Read<bool>();
 		component.bDisplayNumber = reader.Read<bool>();
	}
}
