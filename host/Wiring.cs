// A prefab's inspector wiring (a control's event calling a script's method), done again on each
// copy: the stand-in's listeners, like Unity's runtime ones, are not copied by Instantiate. The
// prefab registers its wiring with Add; each copy's Awake runs it on the copy.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public class Wiring : MonoBehaviour
	{
		static readonly Dictionary<string, Action<GameObject>> s_Wires = new Dictionary<string, Action<GameObject>>();
		public string Key;

		public static void Add(GameObject prefab, string key, Action<GameObject> wire)
		{
			s_Wires[key] = wire;
			prefab.AddComponent<Wiring>().Key = key;
		}

		void Awake() => s_Wires[Key](gameObject);

		/// <summary>Runs wire on each T in the copy, hidden ones too.</summary>
		public static void On<T>(GameObject copy, Action<T> wire) where T : Component
		{
			foreach (T c in copy.GetComponentsInChildren<T>(true)) wire(c);
		}
	}
}
