using System;
using System.IO;
using System.Text;

namespace PlayerIOClient.Internal {
/// <summary>
/// The binary room-message codec, used by both directions of a connection (client and stand-in
/// server). On the wire a message is a 4-byte big-endian length N of the body, then the body: the
/// type (4-byte big-endian byte length + UTF-8), a 4-byte big-endian value count, and each value as
/// one type byte plus its data: 0 string (4-byte length + UTF-8), 1 int, 2 uint (4 bytes), 3 long,
/// 4 ulong (8 bytes), 5 float (4 bytes IEEE), 6 double (8 bytes IEEE), 7 bool (1 byte 0/1),
/// 8 byte[] (4-byte length + bytes). All numbers are big-endian.
/// </summary>
internal class MessageSerializationAndDeserialization : MessageDeserializer {
	private const byte StringType = 0, IntType = 1, UIntType = 2, LongType = 3, ULongType = 4, FloatType = 5, DoubleType = 6, BoolType = 7, ByteArrayType = 8;

	// Received bytes that do not yet form a whole message.
	private byte[] pending = new byte[0];
	private int pendingCount;

	public void Serialize(Message message, MemoryStreamWriter writer)
	{
		MemoryStream body = new MemoryStream();
		writeBytes(body, Encoding.UTF8.GetBytes(message.Type));
		body.Write(EndianBitConverter.GetBytes(message.Count), 0, 4);
		for (uint i = 0; i < message.Count; i++) {
			object value = message[i];
			if (value is string) { body.WriteByte(StringType); writeBytes(body, Encoding.UTF8.GetBytes((string)value)); }
			else if (value is int) { body.WriteByte(IntType); body.Write(EndianBitConverter.GetBytes((int)value), 0, 4); }
			else if (value is uint) { body.WriteByte(UIntType); body.Write(EndianBitConverter.GetBytes((uint)value), 0, 4); }
			else if (value is long) { body.WriteByte(LongType); body.Write(EndianBitConverter.GetBytes((long)value), 0, 8); }
			else if (value is ulong) { body.WriteByte(ULongType); body.Write(EndianBitConverter.GetBytes((ulong)value), 0, 8); }
			else if (value is float) { body.WriteByte(FloatType); body.Write(EndianBitConverter.GetBytes((float)value), 0, 4); }
			else if (value is double) { body.WriteByte(DoubleType); body.Write(EndianBitConverter.GetBytes((double)value), 0, 8); }
			else if (value is bool) { body.WriteByte(BoolType); body.WriteByte((bool)value ? (byte)1 : (byte)0); }
			else { body.WriteByte(ByteArrayType); writeBytes(body, (byte[])value); }
		}
		writer.Write(EndianBitConverter.GetBytes((uint)body.Length));
		writer.Write(body.GetBuffer(), 0, (int)body.Length);
	}

	private static void writeBytes(MemoryStream body, byte[] bytes)
	{
		body.Write(EndianBitConverter.GetBytes(bytes.Length), 0, 4);
		body.Write(bytes, 0, bytes.Length);
	}

	/// <summary>
	/// Bytes may end anywhere: an incomplete message waits for the next call, and every complete one
	/// goes to the handler in order.
	/// </summary>
	public override void Deserialize(byte[] bytes, int start, int count, identifier564 messageHandler)
	{
		if (pending.Length < pendingCount + count)
			Array.Resize(ref pending, Math.Max(pendingCount + count, 2 * pending.Length));
		Array.Copy(bytes, start, pending, pendingCount, count);
		pendingCount += count;

		int offset = 0;
		while (pendingCount - offset >= 4) {
			long length = ((long)pending[offset] << 24) | ((long)pending[offset + 1] << 16) | ((long)pending[offset + 2] << 8) | pending[offset + 3];
			if (pendingCount - offset - 4 < length)
				break;
			byte[] body = new byte[length];
			Array.Copy(pending, offset + 4, body, 0, (int)length);
			offset += 4 + (int)length;
			messageHandler.SafeFireGotMessage(parse(body));
		}
		Array.Copy(pending, offset, pending, 0, pendingCount - offset);
		pendingCount -= offset;
	}

	// EndianBitConverter reverses the bytes it reads in place; each body is read once.
	private static Message parse(byte[] body)
	{
		int position = 0;
		Message message = Message.Create(readString(body, ref position));
		uint count = EndianBitConverter.ToUInt32(body, take(body, ref position, 4), 4);
		for (uint i = 0; i < count; i++) {
			byte type = body[take(body, ref position, 1)];
			switch (type) {
				case StringType: message.Add(readString(body, ref position)); break;
				case IntType: message.Add(EndianBitConverter.ToInt32(body, take(body, ref position, 4), 4)); break;
				case UIntType: message.Add(EndianBitConverter.ToUInt32(body, take(body, ref position, 4), 4)); break;
				case LongType: message.Add(EndianBitConverter.ToInt64(body, take(body, ref position, 8), 8)); break;
				case ULongType: message.Add(EndianBitConverter.ToUInt64(body, take(body, ref position, 8), 8)); break;
				case FloatType: message.Add(EndianBitConverter.ToSingle(body, take(body, ref position, 4), 4)); break;
				case DoubleType: message.Add(EndianBitConverter.ToDouble(body, take(body, ref position, 8), 8)); break;
				case BoolType: message.Add(body[take(body, ref position, 1)] != 0); break;
				case ByteArrayType:
					int length = EndianBitConverter.ToInt32(body, take(body, ref position, 4), 4);
					byte[] bytes = new byte[length];
					Array.Copy(body, take(body, ref position, length), bytes, 0, length);
					message.Add(bytes);
					break;
				default: throw new InvalidDataException("Unknown value type " + type + " in message " + message.Type);
			}
		}
		return message;
	}

	private static string readString(byte[] body, ref int position)
	{
		int length = EndianBitConverter.ToInt32(body, take(body, ref position, 4), 4);
		return Encoding.UTF8.GetString(body, take(body, ref position, length), length);
	}

	// Returns the start of the next count bytes of the body and moves past them.
	private static int take(byte[] body, ref int position, int count)
	{
		if (count < 0 || body.Length - position < count)
			throw new InvalidDataException("Message body ends early");
		position += count;
		return position - count;
	}
}
}
