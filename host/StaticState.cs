// What a new process gives the program: every static field of the project and the stand-ins at its
// first value. A run starts once per process; tests start many runs in one, so each start runs the
// type initializers again (a type without one gets its fields cleared).
using System;
using System.Linq;
using System.Reflection;

namespace Host
{
	static class StaticState
	{
		public static void Restore(Assembly assembly)
		{
			foreach (Type t in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				if (t.TypeInitializer != null)
				{
					t.TypeInitializer.Invoke(null, null);
					continue;
				}
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			}
		}
	}
}
