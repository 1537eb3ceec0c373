// Stands in for the Lidgren.Network library: messages, NetUtility and NetException.
// Encoding is BinaryWriter's: little endian, bool as one byte, strings UTF-8 with a 7-bit length prefix.
using System;
using System.IO;
using System.Net;

namespace Lidgren.Network
{
	public class NetException : Exception
	{
		public NetException(string message) : base(message) { }
	}

	public static class NetUtility
	{
		/// <summary>An IP literal, or "localhost"; anything else gives null (no DNS look-up leaves the machine).</summary>
		public static IPAddress Resolve(string host)
		{
			IPAddress address;
			if (IPAddress.TryParse(host, out address))
				return address;
			return host == "localhost" ? IPAddress.Loopback : null;
		}
	}

	public class NetOutgoingMessage
	{
		readonly MemoryStream stream = new MemoryStream();
		readonly BinaryWriter writer;

		internal NetOutgoingMessage() { writer = new BinaryWriter(stream); }

		public void Write(int value) { writer.Write(value); }
		public void Write(float value) { writer.Write(value); }
		public void Write(bool value) { writer.Write(value); }
		public void Write(byte value) { writer.Write(value); }
		public void Write(string value) { writer.Write(value ?? string.Empty); }
		public void Write(byte[] source, int offsetInBytes, int numberOfBytes) { writer.Write(source, offsetInBytes, numberOfBytes); }

		internal byte[] ToArray() { writer.Flush(); return stream.ToArray(); }
	}

	public class NetIncomingMessage
	{
		readonly MemoryStream stream;
		readonly BinaryReader reader;

		internal NetIncomingMessage(NetIncomingMessageType type, IPEndPoint sender, NetConnection connection, byte[] data)
		{
			MessageType = type;
			SenderEndPoint = sender;
			SenderConnection = connection;
			stream = new MemoryStream(data, false);
			reader = new BinaryReader(stream);
		}

		public NetIncomingMessageType MessageType { get; private set; }
		public IPEndPoint SenderEndPoint { get; private set; }
		public NetConnection SenderConnection { get; private set; }
		public int LengthBytes { get { return (int)stream.Length; } }
		/// <summary>
		/// Lidgren packs values by the bit, so for the same writes its byte position and length
		/// differ from these: a bool takes one bit there but a whole byte here.
		/// </summary>
		public int PositionInBytes { get { return (int)stream.Position; } }

		T Read<T>(Func<T> read)
		{
			try { return read(); }
			catch (EndOfStreamException) { throw new NetException("Read past the end of the message"); }
		}

		public int ReadInt32() { return Read(reader.ReadInt32); }
		public float ReadFloat() { return Read(reader.ReadSingle); }
		public bool ReadBoolean() { return Read(reader.ReadBoolean); }
		public byte ReadByte() { return Read(reader.ReadByte); }
		public string ReadString() { return Read(reader.ReadString); }

		public byte[] ReadBytes(int numberOfBytes)
		{
			if (numberOfBytes < 0 || numberOfBytes > LengthBytes - PositionInBytes)
				throw new NetException("Read past the end of the message");
			return reader.ReadBytes(numberOfBytes);
		}
	}
}
