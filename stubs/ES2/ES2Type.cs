// Stands in for the Easy Save 2 library (ES2Type, ES2TypeManager, ES2AutoSaveManager): the serializer base and the type table.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class ES2Type
{
    public Type type;
    public int key;

    protected ES2Type(Type type) { this.type = type; }

    public abstract void Write(object data, ES2Writer writer);

    public abstract object Read(ES2Reader reader);

    public virtual void Read(ES2Reader reader, object obj) { throw new NotSupportedException("ES2: " + type + " cannot be read into an existing object"); }

    /// <summary>A component on a new GameObject, or a new instance for other types.</summary>
    public static T GetOrCreate<T>()
    {
        if (typeof(Component).IsAssignableFrom(typeof(T))) return (T)(object)new GameObject().AddComponent(typeof(T));
        return Activator.CreateInstance<T>();
    }
}

public static class ES2TypeManager
{
    public static Dictionary<Type, ES2Type> types;

    /// <summary>The serializer of the type or of its nearest registered base type (enums find Enum).</summary>
    internal static ES2Type GetES2Type(Type t)
    {
        if (types == null) throw new InvalidOperationException("ES2: ES2Init.Init has not run");
        ES2Type es;
        for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
            if (types.TryGetValue(b, out es)) return es;
        throw new NotSupportedException("ES2: no ES2Type registered for " + t);
    }

    internal static Type ElementType(Type t)
    {
        if (t.IsArray) return t.GetElementType();
        return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
    }
}

public class ES2AutoSaveManager : MonoBehaviour { }
