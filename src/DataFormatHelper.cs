/*
 * Converts structs to raw bytes and back through marshalled memory, for packet data.
 */
using System;
using System.Runtime.InteropServices;

public class DataFormatHelper
{
	public DataFormatHelper()
	{
	}

	public static byte[] StructureToByteArray(object str)
	{
		// The array length is the marshalled size, which can differ from the managed size of the
		// object.
		int size = Marshal.SizeOf(str);
		byte[] bytes = new byte[size];
		IntPtr buffer = Marshal.AllocHGlobal(size);
		Marshal.StructureToPtr(str, buffer, false);
		Marshal.Copy(buffer, bytes, 0, size);
		Marshal.FreeHGlobal(buffer);
		return bytes;
	}

	public static T ByteArrayToStructure<T>(byte[] bytes) where T : struct
	{
		// A short packet is read as if zeros followed it, not from the memory past its end.
		if (bytes.Length < Marshal.SizeOf(typeof(T)))
			Array.Resize(ref bytes, Marshal.SizeOf(typeof(T)));
		GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
		T result;
		try
		{
			// Pinning lets the marshaller read the array in place. Any failure is logged and a
			// default T is returned, so callers get zeroed fields rather than an exception.
			result = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
		}
		catch (Exception ex)
		{
			Main.Log(ex.Message, true);
			result = Activator.CreateInstance<T>();
		}
		finally
		{
			handle.Free();
		}
		return result;
	}
}
