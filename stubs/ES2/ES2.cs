// Stands in for the Easy Save 2 library (ES2): the static save/load entry points, path parameters and the file format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class ES2
{
    public static bool initialised;

    public static void Save<T>(T data, string path)
    {
        ES2Settings s = ES2Settings.Parse(path, null);
        ES2Writer w = new ES2Writer(s);
        w.Write(data, s.Tag);
        w.Save();
    }

    public static T Load<T>(string path)
    {
        ES2Settings s = ES2Settings.Parse(path, null);
        return new ES2Reader(s).Read<T>(s.Tag);
    }

    public static void Load<T>(string path, T obj)
    {
        ES2Settings s = ES2Settings.Parse(path, null);
        new ES2Reader(s).Read(s.Tag, obj);
    }

    public static List<T> LoadList<T>(string path) { return Load<List<T>>(path); }

    public static bool Exists(string path) { return Exists(path, null); }

    public static bool Exists(string path, ES2Settings settings)
    {
        ES2Settings s = ES2Settings.Parse(path, settings);
        return File.Exists(s.FullPath) && (s.tag == null || ReadFile(s).ContainsKey(s.tag));
    }

    /// <summary>Deletes the file, or only the tag when the path names one.</summary>
    public static void Delete(string path)
    {
        ES2Settings s = ES2Settings.Parse(path, null);
        if (!File.Exists(s.FullPath)) return;
        if (s.tag == null) { File.Delete(s.FullPath); return; }
        Dictionary<string, byte[]> tags = ReadFile(s);
        tags.Remove(s.tag);
        WriteFile(s, tags);
    }

    // File: "ES2" + mode byte (0 plain, 1 encrypted). The payload is: int count, then per tag its
    // name, byte length and bytes. Encrypted: salt(16) nonce(12) auth tag(16) and the AES-GCM
    // ciphertext of the payload, with a PBKDF2 key from the password.
    internal static Dictionary<string, byte[]> ReadFile(ES2Settings s)
    {
        if (!File.Exists(s.FullPath)) throw new FileNotFoundException("ES2: no file " + s.FullPath, s.FullPath);
        byte[] file = File.ReadAllBytes(s.FullPath);
        if (file.Length < 4 || file[0] != 'E' || file[1] != 'S' || file[2] != '2' || file[3] > 1)
            throw new InvalidDataException("ES2: not an ES2 file: " + s.FullPath);
        if ((file[3] == 1) != s.encrypt)
            throw new InvalidDataException("ES2: " + s.FullPath + (s.encrypt ? " is not encrypted" : " is encrypted"));
        byte[] payload;
        if (s.encrypt)
        {
            // A wrong password fails the authentication tag check (a CryptographicException).
            payload = new byte[file.Length - 48];
            using (AesGcm aes = new AesGcm(Key(s.password, file.AsSpan(4, 16).ToArray()), 16))
                aes.Decrypt(file.AsSpan(20, 12), file.AsSpan(48), file.AsSpan(32, 16), payload);
        }
        else payload = file.AsSpan(4).ToArray();
        Dictionary<string, byte[]> tags = new Dictionary<string, byte[]>();
        using (BinaryReader r = new BinaryReader(new MemoryStream(payload)))
            for (int n = r.ReadInt32(); n > 0; n--)
            {
                string tag = r.ReadString();
                tags[tag] = r.ReadBytes(r.ReadInt32());
            }
        return tags;
    }

    internal static void WriteFile(ES2Settings s, Dictionary<string, byte[]> tags)
    {
        MemoryStream ms = new MemoryStream();
        using (BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8, true))
        {
            w.Write(tags.Count);
            foreach (KeyValuePair<string, byte[]> t in tags) { w.Write(t.Key); w.Write(t.Value.Length); w.Write(t.Value); }
        }
        byte[] payload = ms.ToArray();
        byte[] file = new byte[4 + (s.encrypt ? 44 : 0) + payload.Length];
        file[0] = (byte)'E'; file[1] = (byte)'S'; file[2] = (byte)'2';
        if (s.encrypt)
        {
            file[3] = 1;
            byte[] salt = RandomNumberGenerator.GetBytes(16);
            salt.CopyTo(file, 4);
            RandomNumberGenerator.Fill(file.AsSpan(20, 12));
            using (AesGcm aes = new AesGcm(Key(s.password, salt), 16))
                aes.Encrypt(file.AsSpan(20, 12), payload, file.AsSpan(48), file.AsSpan(32, 16));
        }
        else payload.CopyTo(file, 4);
        string dir = Path.GetDirectoryName(s.FullPath);
        if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
        File.WriteAllBytes(s.FullPath, file);
    }

    static byte[] Key(string password, byte[] salt)
    {
        return Rfc2898DeriveBytes.Pbkdf2(password ?? "", salt, 10000, HashAlgorithmName.SHA256, 32);
    }
}

/// <summary>Where a file lives; the path's query parameters (tag, savelocation, encrypt, password) are parsed into it.</summary>
public class ES2Settings
{
    public enum SaveLocation { File, Resources }

    public SaveLocation saveLocation = SaveLocation.File;
    internal string tag, password, FullPath;
    internal bool encrypt;
    internal string Tag { get { return tag ?? ""; } }

    internal static ES2Settings Parse(string path, ES2Settings given)
    {
        ES2Settings s = new ES2Settings();
        if (given != null) s.saveLocation = given.saveLocation;
        int q = path.IndexOf('?');
        if (q >= 0)
        {
            foreach (string p in path.Substring(q + 1).Split('&'))
            {
                int e = p.IndexOf('=');
                string key = e < 0 ? p : p.Substring(0, e), value = e < 0 ? "" : p.Substring(e + 1);
                switch (key.ToLowerInvariant())
                {
                    case "tag": s.tag = value; break;
                    case "encrypt": s.encrypt = value.ToLowerInvariant() == "true"; break;
                    case "password": s.password = value; break;
                    case "savelocation": s.saveLocation = value.ToLowerInvariant() == "resources" ? SaveLocation.Resources : SaveLocation.File; break;
                }
            }
            path = path.Substring(0, q);
        }
        if (s.saveLocation == SaveLocation.Resources)
        {
            // Resources names have no leading "/" and no ".bytes"; the asset is the .bytes file.
            string name = path.TrimStart('/');
            if (name.EndsWith(".bytes")) name = name.Substring(0, name.Length - 6);
            // This stub reads and writes a plain file under the application's base directory. In
            // Unity, Resources assets are packed into the build and read through Resources.Load,
            // so they cannot be written at runtime.
            s.FullPath = Path.Combine(AppContext.BaseDirectory, "Resources", name + ".bytes");
        }
        else s.FullPath = Path.IsPathRooted(path) ? path : Path.Combine(Application.persistentDataPath, path);
        return s;
    }
}
