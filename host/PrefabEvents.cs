// A prefab's UI events as the editor wired them: Unity keeps each event's listeners (object and
// method) with the prefab, so the controls of every copy call that copy's scripts. The stand-in's
// events hold only listeners added at run time, which a copy does not get; so a prefab lists its
// links here and each copy connects its own controls when it wakes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

namespace Host
{
	public class PrefabEvents : MonoBehaviour
	{
		/// <summary>"control path|event field|target path|Component.Method", paths from this object.</summary>
		public List<string> Links = new List<string>();

		/// <summary>While building a prefab: the control's event (its field named eventField) calls the
		/// target's method, with the event's value when the method takes one.</summary>
		public static void Link(Component control, string eventField, Component target, string method)
		{
			Transform root = control.transform.root;
			PrefabEvents events = root.GetComponent<PrefabEvents>() ?? root.gameObject.AddComponent<PrefabEvents>();
			events.Links.Add(string.Join("|", PathFrom(root, control.transform), eventField, PathFrom(root, target.transform), target.GetType().Name + "." + method));
		}

		static string PathFrom(Transform root, Transform t) => t == root ? "" : PathFrom(root, t.parent) + "/" + t.name;

		void Awake()
		{
			foreach (string[] link in Links.Select(l => l.Split('|')))
			{
				string[] method = link[3].Split('.');
				Component control = transform.Find(link[0]).GetComponents<Component>().First(c => c.GetType().GetField(link[1]) != null);
				Component target = transform.Find(link[2]).GetComponents<Component>().First(c => c.GetType().Name == method[0]);
				MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.First(x => x.Name == method[1] && x.GetParameters().Length <= 1);
				Action<object> call = v =>
				{
					try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { v }); }
					catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
				};
				switch (control.GetType().GetField(link[1]).GetValue(control))
				{
					case UnityEvent<bool> e: e.AddListener(v => call(v)); break;
					case UnityEvent<int> e: e.AddListener(v => call(v)); break;
					case UnityEvent<float> e: e.AddListener(v => call(v)); break;
					case UnityEvent<string> e: e.AddListener(v => call(v)); break;
					case UnityEvent e: e.AddListener(() => call(null)); break;
				}
			}
		}
	}
}
