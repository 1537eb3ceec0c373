using System;
using UnityEngine;

/// <summary>
/// Easy Save read and write for UpdateTextData. The leading version number lets older saves load.
/// </summary>
public class UpdateTextDataSaver
{
	public static void Write(object obj, ES2Writer writer)
	{
		var covert_object = (UpdateTextData)obj;
		// Bump this when fields are added, and guard the new reads in Read.
		writer.Write(2); //version
		writer.Write(covert_object.IgnoreGlobalValues);
		writer.Write(covert_object.textAlignment);
	}

	public static void Read(ES2Reader reader, System.Object c)
	{
		var covert_object = (UpdateTextData)c;

		int version = reader.Read<int>();
		covert_object.IgnoreGlobalValues = reader.Read<bool>();

		// Version 1 saves have no alignment, so the value already on the object is kept.
		if (version >= 2)
		{
			covert_object.textAlignment = reader.Read<UpdateTextData.Alignment>();
		}
	}
}
