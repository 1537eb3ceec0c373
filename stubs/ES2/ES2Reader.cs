// Stands in for the Easy Save 2 library (ES2Reader): reads a file's tags back through the ES2Type serializers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class ES2Reader : IDisposable
{
    /// <summary>The stream the ES2Type serializers read the current tag's data from.</summary>
    public BinaryReader reader;

    readonly Dictionary<string, byte[]> tags;

    internal ES2Reader(ES2Settings s) { tags = ES2.ReadFile(s); }

    public static ES2Reader Create(string path) { return Create(path, null); }

    public static ES2Reader Create(string path, ES2Settings settings) { return new ES2Reader(ES2Settings.Parse(path, settings)); }

    public bool TagExists(string tag) { return tags.ContainsKey(tag); }

    public T Read<T>(string tag) { Seek(tag); return Read<T>(); }

    /// <summary>Fills an existing object from the tag.</summary>
    public void Read<T>(string tag, T obj) { Seek(tag); Read(obj); }

    public T Read<T>() { return (T)ReadObject(typeof(T)); }

    public void Read<T>(T obj) { ES2TypeManager.GetES2Type(obj == null ? typeof(T) : obj.GetType()).Read(this, obj); }

    public List<T> ReadList<T>() { return Read<List<T>>(); }

    public T[] ReadArray<T>(ES2Type type)
    {
        T[] a = new T[reader.ReadInt32()];
        for (int i = 0; i < a.Length; i++) a[i] = (T)type.Read(this);
        return a;
    }

    /// <summary>
    /// Empty, because the constructor already read the whole file into tags and each Seek wraps its
    /// tag in a new MemoryStream, so no file stays open; the library's Dispose releases the file it
    /// reads from.
    /// </summary>
    public void Dispose() { }

    void Seek(string tag)
    {
        byte[] data;
        if (!tags.TryGetValue(tag, out data)) throw new KeyNotFoundException("ES2: no tag \"" + tag + "\" in the file");
        reader = new BinaryReader(new MemoryStream(data));
    }

    object ReadObject(Type type)
    {
        Type element = ES2TypeManager.ElementType(type);
        if (element == null)
        {
            object v = ES2TypeManager.GetES2Type(type).Read(this);
            return type.IsEnum ? Enum.ToObject(type, v) : v;
        }
        int n = reader.ReadInt32();
        IList list = type.IsArray ? Array.CreateInstance(element, n) : (IList)Activator.CreateInstance(type);
        for (int i = 0; i < n; i++)
            if (type.IsArray) list[i] = ReadObject(element); else list.Add(ReadObject(element));
        return list;
    }
}
