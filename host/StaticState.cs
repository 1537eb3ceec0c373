// What a new process gives the program: every static field of the project and the stand-ins at its
// first value. A run starts once per process; tests start many runs in one, so each start clears the
// static fields and runs the type initializers again.
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace Host
{
	static class StaticState
	{
		public static void Restore(Assembly assembly)
		{
			foreach (Type t in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				if (t.TypeInitializer == null)
					continue;
				// Reflection's Invoke of a type initializer does not run it again; a call from IL does.
				var rerun = new DynamicMethod("rerun", null, Type.EmptyTypes, t.Module, true);
				ILGenerator il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, t.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}
	}
}
