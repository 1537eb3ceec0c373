// What a new process gives the program: every static field of the project and the stand-ins at its
// first value. A run starts once per process; tests start many runs in one, so each start clears
// every static field (event handlers too) and runs the type initializers again.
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
				if (t.TypeInitializer != null) Rerun(t.TypeInitializer);
			}
		}

		/// <summary>Runs a type initializer again: reflection's Invoke runs it only once a process, a
		/// direct call runs it each time.</summary>
		static void Rerun(ConstructorInfo cctor)
		{
			var method = new DynamicMethod("Rerun", null, Type.EmptyTypes, cctor.DeclaringType.Module, true);
			ILGenerator il = method.GetILGenerator();
			il.Emit(OpCodes.Call, cctor);
			il.Emit(OpCodes.Ret);
			((Action)method.CreateDelegate(typeof(Action)))();
		}
	}
}
