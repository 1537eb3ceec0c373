// What a new process gives the program: every static field of the project and the stand-ins at its
// first value. A run starts once per process; tests start many runs in one, so each start clears the
// fields and runs the type initializers again.
using System;
using System.Linq;
using System.Reflection;

namespace Host
{
	static class StaticState
	{
		public static unsafe void Restore(Assembly assembly)
		{
			foreach (Type t in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				// Reflection's Invoke does not run a type initializer a second time: it is called directly.
				if (t.TypeInitializer != null) ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
			}
		}
	}
}
