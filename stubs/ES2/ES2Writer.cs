// Stands in for the Easy Save 2 library (ES2Writer): collects tags in memory and merges them into the file on Save.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class ES2Writer : IDisposable
{
    /// <summary>The stream the ES2Type serializers write a tag's data to.</summary>
    public BinaryWriter writer = new BinaryWriter(new MemoryStream());

    readonly ES2Settings settings;
    readonly Dictionary<string, byte[]> tags = new Dictionary<string, byte[]>();
    readonly HashSet<string> deleted = new HashSet<string>();

    internal ES2Writer(ES2Settings s) { settings = s; }

    public static ES2Writer Create(string path) { return new ES2Writer(ES2Settings.Parse(path, null)); }

    public void Write<T>(T data, string tag)
    {
        BinaryWriter outer = writer;
        MemoryStream ms = new MemoryStream();
        writer = new BinaryWriter(ms);
        try { Write(data); writer.Flush(); tags[tag] = ms.ToArray(); deleted.Remove(tag); }
        finally { writer = outer; }
    }

    public void Write<T>(T data) { WriteObject(data, typeof(T)); }

    public void Write<T>(T[] data) { WriteObject(data, typeof(T[])); }

    public void Delete(string tag) { tags.Remove(tag); deleted.Add(tag); }

    /// <summary>Writes the tags into the file: other tags already there are kept, same-named ones replaced.</summary>
    public void Save()
    {
        Dictionary<string, byte[]> file = File.Exists(settings.FullPath) ? ES2.ReadFile(settings) : new Dictionary<string, byte[]>();
        foreach (string t in deleted) file.Remove(t);
        foreach (KeyValuePair<string, byte[]> t in tags) file[t.Key] = t.Value;
        ES2.WriteFile(settings, file);
    }

    public void Dispose() { }

    // The serializer comes from the value's runtime type (then its base types); lists and arrays
    // are a count followed by their elements.
    void WriteObject(object data, Type type)
    {
        if (data != null) type = data.GetType();
        Type element = ES2TypeManager.ElementType(type);
        if (element == null) { ES2TypeManager.GetES2Type(type).Write(data, this); return; }
        IList list = (IList)data;
        writer.Write(list == null ? 0 : list.Count);
        if (list != null) foreach (object o in list) WriteObject(o, element);
    }
}
