// The host's helpers for building what the scene files and prefabs held: objects, components and
// their wired fields.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static class Build
	{
		public static GameObject Object(string name, Transform parent = null, bool active = true)
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			if (!active) go.SetActive(false);
			return go;
		}

		/// <summary>A new object holding T, with T's empty engine-type fields filled (see Fill).</summary>
		public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
		{
			return Fill(Object(name, parent, active).AddComponent<T>());
		}

		/// <summary>An engine control as the editor creates it: a dropdown shows its choice in a
		/// "Label" text.</summary>
		static Component Control(GameObject go, Type type)
		{
			Component c = go.AddComponent(type);
			if (c is Dropdown d) d.captionText = Object("Label", go.transform).AddComponent<Text>();
			return c;
		}

		/// <summary>Fills the project script's null public fields of engine types: a GameObject or
		/// engine component becomes a child object named after the field, art a blank placeholder.
		/// Fields of the project's own script types are wired by the scene code.</summary>
		public static T Fill<T>(T c) where T : Component
		{
			for (Type t = c.GetType(); t != null && t.Assembly == typeof(Main).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (!typeof(UnityEngine.Object).IsAssignableFrom(ft) || ft.IsAbstract || ft.Assembly == typeof(Main).Assembly) continue;
					if ((UnityEngine.Object)f.GetValue(c) != null) continue;
					if (ft == typeof(GameObject)) f.SetValue(c, Object(f.Name, c.transform));
					else if (ft == typeof(Transform)) f.SetValue(c, Object(f.Name, c.transform).transform);
					else if (typeof(Component).IsAssignableFrom(ft)) f.SetValue(c, Control(Object(f.Name, c.transform), ft));
					else f.SetValue(c, Resources.Load(f.Name, ft));
				}
			}
			return c;
		}

		/// <summary>A prefab as Resources.Load or a prefab field returns it: outside every scene,
		/// never running, only cloned.</summary>
		public static GameObject Prefab(string resourcePath, Func<GameObject> build)
		{
			GameObject go = Player.BuildAsset(build);
			if (resourcePath != null) Resources.Register(resourcePath, go);
			return go;
		}
	}
}
