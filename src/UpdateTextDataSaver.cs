/*
 * ES2 serializer for UpdateTextData: writes version 2, the ignore-global flag and the alignment.
 * Read takes the alignment only from version 2 or later, so older saves keep the current
 * alignment.
 */
using System;
using UnityEngine;

public class UpdateTextDataSaver
{
	public static void Write(object obj, ES2Writer writer)
	{
		var textData = (UpdateTextData)obj;
		writer.Write(2); //version
		writer.Write(textData.IgnoreGlobalValues);
		writer.Write(textData.textAlignment);
	}

	public static void Read(ES2Reader reader, System.Object c)
	{
		var textData = (UpdateTextData)c;

		int version = reader.Read<int>();
		textData.IgnoreGlobalValues = reader.Read<bool>();

		if (version >= 2)
		{
			textData.textAlignment = reader.Read<UpdateTextData.Alignment>();
		}
	}
}
