/*
 * Stores a GameObject for ES2 as a leading int 1, its local position, its local scale and
 * activeSelf. Read(reader) creates a new GameObject in the scene before filling it.
 */
using UnityEngine;

public class ES2UserType_UnityEngineGameObject : ES2Type
{

	public ES2UserType_UnityEngineGameObject() : base(typeof(GameObject)){}

	public override void Write(object obj, ES2Writer writer)
	{
		GameObject gameObject = (GameObject)obj;
		writer.Write<int>(1);
 		writer.Write<Vector3>(gameObject.transform.localPosition);
 		writer.Write<Vector3>(gameObject.transform.localScale);
 		writer.Write<bool>(gameObject.activeSelf);
 	}

	public override object Read(ES2Reader reader)
	{
		GameObject gameObject = new GameObject();
		Read(reader, gameObject);
		return gameObject;
	}

	public override void Read(ES2Reader reader, object c)
	{
		GameObject gameObject = (GameObject)c;
		int version = reader.Read<int>();
 		gameObject.transform.localPosition = reader.Read<Vector3>();
 		gameObject.transform.localScale = reader.Read<Vector3>();
 		// The active state is applied last, after both transform values are set.
 		gameObject.SetActive(reader.Read<bool>());
	}
}
