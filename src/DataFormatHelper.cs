using System;
using System.Runtime.InteropServices;

public class DataFormatHelper
{
	public DataFormatHelper()
	{
	}

	/// <summary>
	/// Copies a marshalable struct through unmanaged memory; the byte length is Marshal.SizeOf, not
	/// the managed size.
	/// </summary>
	public static byte[] StructureToByteArray(object str)
	{
		int num = Marshal.SizeOf(str);
		byte[] array = new byte[num];
		IntPtr intPtr = Marshal.AllocHGlobal(num);
		Marshal.StructureToPtr(str, intPtr, false);
		Marshal.Copy(intPtr, array, 0, num);
		Marshal.FreeHGlobal(intPtr);
		return array;
	}

	/// <summary>
	/// On a failed conversion this logs and returns a default-constructed T instead of throwing;
	/// the pin is freed either way.
	/// </summary>
	public static T ByteArrayToStructure<T>(byte[] bytes) where T : struct
	{
		// A short packet is read as if zeros followed it, not from the memory past its end.
		if (bytes.Length < Marshal.SizeOf(typeof(T)))
			Array.Resize(ref bytes, Marshal.SizeOf(typeof(T)));
		GCHandle gCHandle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
		T result;
		try
		{
			result = (T)Marshal.PtrToStructure(gCHandle.AddrOfPinnedObject(), typeof(T));
		}
		catch (Exception ex)
		{
			Main.Log(ex.Message, true);
			result = Activator.CreateInstance<T>();
		}
		finally
		{
			gCHandle.Free();
		}
		return result;
	}
}
