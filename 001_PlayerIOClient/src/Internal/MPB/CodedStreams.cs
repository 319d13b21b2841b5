/*
 * Encodes and decodes the protobuf-style wire format for message types that implement
 * identifier582. CodedInputStream walks a byte array with a position and a limit. ReadTag yields
 * field tags until the limit, the typed readers consume the value after each tag, and PushLimit
 * and PopLimit narrow the limit around a nested length-delimited part. CodedOutputStream writes
 * the same encodings straight to a Stream. Its static Compute* methods return the byte count that
 * each matching Write*NoTag call emits, so a size can be known before writing. Fixed-width values
 * are little-endian on the wire whatever the machine's byte order.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// The message interface, the wire types and the protobuf-style coder under PlayerIO.MessagePack.cs:
/// varints, zigzag and little-endian fixed-width numbers, length-delimited strings and bytes.
/// </summary>
namespace PlayerIOClient.Internal.MPB
{
    /// <summary>
    /// Both CalculateSize and Serialize take a sizeCacheId object, and Deserialize reads from
    /// identifier606.
    /// </summary>
    public interface identifier582
    {
        void Serialize(identifier608 writer, object sizeCacheId);
        void Deserialize(identifier606 reader);
        int CalculateSize(object sizeCacheId);
    }

    /// <summary>The same values as MPBProtocol2WireType.</summary>
    public enum identifier586 : uint
    {
        Varint = 0,
        Fixed64 = 1,
        LengthDelimited = 2,
        /// <summary>
        /// SkipField treats a StartGroup field as everything up to the next EndGroup tag, skipping
        /// nested fields recursively.
        /// </summary>
        StartGroup = 3,
        EndGroup = 4,
        Fixed32 = 5
    }

    static class WireFormat
    {
        /// <summary>
        /// The wire type fills the low three bits and the field number goes above them: field 1
        /// with LengthDelimited gives (1 &lt;&lt; 3) | 2 = 10.
        /// </summary>
        public static uint MakeTag(int fieldNumber, identifier586 wireType)
        {
            return (uint)(fieldNumber << 3) | (uint)wireType;
        }
    }

    /// <summary>
    /// Every read goes through ReadRaw, so no read passes the current limit, which starts at the
    /// array's end.
    /// </summary>
    public class CodedInputStream
    {
        private byte[] buffer;
        private int position;
        private int limit;
        private uint lastTag;

        private CodedInputStream(byte[] buffer)
        {
            this.buffer = buffer;
            this.limit = buffer.Length;
        }

        public static CodedInputStream CreateInstance(byte[] buffer)
        {
            return new CodedInputStream(buffer);
        }

        /// <summary>
        /// Copies the rest of the stream into a new array, so the stream is read to its end before
        /// any decoding and later changes to it are not seen.
        /// </summary>
        public static CodedInputStream CreateInstance(Stream input)
        {
            var copy = new MemoryStream();
            input.CopyTo(copy);
            return new CodedInputStream(copy.ToArray());
        }

        // Returns 0 at the end of the data or of the pushed limit.
        public uint ReadTag()
        {
            // Reaching the limit is the normal end of a message or of a pushed part, not an error;
            // lastTag becomes 0 so CheckLastTagWas(0) passes.
            if (position >= limit)
                return lastTag = 0;
            lastTag = ReadRawVarint32();
            // A zero read from the data could not be told apart from the end marker, so it is
            // rejected.
            if (lastTag == 0)
                throw new identifier601.DeserailizeFormatException("Invalid tag 0");
            return lastTag;
        }

        public void CheckLastTagWas(uint value)
        {
            if (lastTag != value)
                throw new identifier601.DeserailizeFormatException("Message ended with tag " + lastTag + ", expected " + value);
        }

        public void SkipField(uint tag)
        {
            // Only the low three bits of the tag matter here; the field number is ignored.
            switch ((identifier586)(tag & 7))
            {
                case identifier586.Varint: ReadRawVarint64(); break;
                case identifier586.Fixed64: ReadRaw(8); break;
                // The length varint is read first, then that many bytes are skipped; a negative or
                // too-large length makes ReadRaw throw.
                case identifier586.LengthDelimited: ReadRaw((int)ReadRawVarint32()); break;
                case identifier586.Fixed32: ReadRaw(4); break;
                case identifier586.StartGroup:
                    uint inner;
                    // The closing EndGroup tag is consumed by ReadTag but not matched against the
                    // group's field number.
                    while ((inner = ReadTag()) != 0 && (identifier586)(inner & 7) != identifier586.EndGroup)
                        SkipField(inner);
                    break;
                case identifier586.EndGroup: break;
                default: throw new identifier601.DeserailizeFormatException("Invalid wire type in tag " + tag);
            }
        }

        public int PushLimit(int byteLimit)
        {
            // Limits are absolute offsets: at position 10, PushLimit(5) sets the limit to 15 and
            // returns the old one, which the caller must hand back to PopLimit after the part is
            // read. A new limit may not pass the current one, so nested limits only shrink.
            int newLimit = position + byteLimit;
            if (byteLimit < 0 || newLimit > limit)
                throw new identifier601.DeserailizeFormatException("Truncated message");
            int oldLimit = limit;
            limit = newLimit;
            return oldLimit;
        }

        public void PopLimit(int oldLimit)
        {
            limit = oldLimit;
        }

        /// <summary>
        /// Returns the offset where the requested bytes start and moves position past them, so
        /// callers index buffer with the result; it throws before moving if fewer than count bytes
        /// remain before the limit.
        /// </summary>
        private int ReadRaw(int count)
        {
            if (count < 0 || limit - position < count)
                throw new identifier601.DeserailizeFormatException("Truncated message");
            position += count;
            return position - count;
        }

        public ulong ReadRawVarint64()
        {
            ulong result = 0;
            // Seven payload bits per byte, low group first, with the high bit meaning more bytes
            // follow; shifts 0 to 63 allow ten bytes at most. Example: 0xAC 0x02 gives 0x2C | (2
            // << 7) = 300.
            for (int shift = 0; shift < 70; shift += 7)
            {
                byte b = buffer[ReadRaw(1)];
                result |= (ulong)(b & 0x7f) << shift;
                if (b < 0x80)
                    return result;
            }
            throw new identifier601.DeserailizeFormatException("Malformed varint");
        }

        /// <summary>
        /// The 32-bit readers keep the low 32 bits of the 64-bit varint, so a negative int32
        /// written in its 10-byte form reads back as the same value.
        /// </summary>
        public uint ReadRawVarint32() { return (uint)ReadRawVarint64(); }
        public int ReadInt32() { return (int)ReadRawVarint64(); }
        public long ReadInt64() { return (long)ReadRawVarint64(); }
        public uint ReadUInt32() { return ReadRawVarint32(); }
        public ulong ReadUInt64() { return ReadRawVarint64(); }
        /// <summary>
        /// Zigzag decoding: n = 3 gives (3 &gt;&gt; 1) ^ -1 = 1 ^ -1 = -2, and n = 4 gives 2 ^ 0 =
        /// 2.
        /// </summary>
        public int ReadSInt32() { uint n = ReadRawVarint32(); return (int)(n >> 1) ^ -(int)(n & 1); }
        public long ReadSInt64() { ulong n = ReadRawVarint64(); return (long)(n >> 1) ^ -(long)(n & 1); }
        /// <summary>
        /// LittleEndian copies the bytes out and reverses them on a big-endian machine, so
        /// BitConverter sees native order.
        /// </summary>
        public uint ReadFixed32() { return BitConverter.ToUInt32(LittleEndian(ReadRaw(4), 4), 0); }
        public ulong ReadFixed64() { return BitConverter.ToUInt64(LittleEndian(ReadRaw(8), 8), 0); }
        public int ReadSFixed32() { return (int)ReadFixed32(); }
        public long ReadSFixed64() { return (long)ReadFixed64(); }
        public double ReadDouble() { return BitConverter.Int64BitsToDouble((long)ReadFixed64()); }
        public float ReadFloat() { return BitConverter.Int32BitsToSingle((int)ReadFixed32()); }
        public bool ReadBool() { return ReadRawVarint64() != 0; }

        public string ReadString()
        {
            // The prefix is a byte count, not a character count, and the bytes are decoded
            // directly from buffer.
            int length = (int)ReadRawVarint32();
            return Encoding.UTF8.GetString(buffer, ReadRaw(length), length);
        }

        public byte[] ReadBytes()
        {
            int length = (int)ReadRawVarint32();
            // Unlike ReadString, the bytes are copied out, so the returned array does not share
            // the input buffer.
            byte[] bytes = new byte[length];
            Array.Copy(buffer, ReadRaw(length), bytes, 0, length);
            return bytes;
        }

        private byte[] LittleEndian(int start, int count)
        {
            byte[] bytes = new byte[count];
            Array.Copy(buffer, start, bytes, 0, count);
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return bytes;
        }
    }

    /// <summary>
    /// Each value goes straight to the wrapped stream as it is encoded; nothing is buffered here,
    /// so Flush only passes through.
    /// </summary>
    public class CodedOutputStream
    {
        private Stream output;

        private CodedOutputStream(Stream output)
        {
            this.output = output;
        }

        public static CodedOutputStream CreateInstance(Stream output)
        {
            return new CodedOutputStream(output);
        }

        // Writes into the given array only; writing past its end throws.
        public static CodedOutputStream CreateInstance(byte[] output)
        {
            return new CodedOutputStream(new MemoryStream(output));
        }

        public void Flush()
        {
            output.Flush();
        }

        public void WriteTag(int fieldNumber, identifier586 type)
        {
            WriteRawVarint32(WireFormat.MakeTag(fieldNumber, type));
        }

        public void WriteRawVarint32(uint value) { WriteRawVarint64(value); }

        public void WriteRawVarint64(ulong value)
        {
            // Emits the low seven bits with the continuation bit set while more bits remain: 300
            // becomes 0xAC then 0x02.
            while (value >= 0x80)
            {
                output.WriteByte((byte)(value | 0x80));
                value >>= 7;
            }
            output.WriteByte((byte)value);
        }

        // A negative int32 takes the 10-byte form of its sign-extended 64-bit value.
        public void WriteInt32NoTag(int value) { WriteRawVarint64((ulong)(long)value); }
        public void WriteInt64NoTag(long value) { WriteRawVarint64((ulong)value); }
        public void WriteUInt32NoTag(uint value) { WriteRawVarint32(value); }
        public void WriteUInt64NoTag(ulong value) { WriteRawVarint64(value); }
        /// <summary>
        /// Zigzag maps small magnitudes of either sign to short varints: -1 becomes (-2) ^ (-1) =
        /// 1, and 1 becomes 2 ^ 0 = 2.
        /// </summary>
        public void WriteSInt32NoTag(int value) { WriteRawVarint32((uint)((value << 1) ^ (value >> 31))); }
        public void WriteSInt64NoTag(long value) { WriteRawVarint64((ulong)((value << 1) ^ (value >> 63))); }
        public void WriteFixed32NoTag(uint value) { WriteLittleEndian(BitConverter.GetBytes(value)); }
        public void WriteFixed64NoTag(ulong value) { WriteLittleEndian(BitConverter.GetBytes(value)); }
        public void WriteSFixed32NoTag(int value) { WriteFixed32NoTag((uint)value); }
        public void WriteSFixed64NoTag(long value) { WriteFixed64NoTag((ulong)value); }
        public void WriteDoubleNoTag(double value) { WriteFixed64NoTag((ulong)BitConverter.DoubleToInt64Bits(value)); }
        public void WriteFloatNoTag(float value) { WriteFixed32NoTag((uint)BitConverter.SingleToInt32Bits(value)); }
        /// <summary>
        /// One raw byte 0 or 1 is also a valid one-byte varint, which is what ComputeBoolSizeNoTag
        /// counts.
        /// </summary>
        public void WriteBoolNoTag(bool value) { output.WriteByte(value ? (byte)1 : (byte)0); }
        public void WriteStringNoTag(string value) { WriteBytesNoTag(Encoding.UTF8.GetBytes(value)); }

        public void WriteBytesNoTag(byte[] value)
        {
            // A varint byte count, then the raw bytes; WriteStringNoTag comes here with the UTF-8
            // bytes.
            WriteRawVarint32((uint)value.Length);
            output.Write(value, 0, value.Length);
        }

        private void WriteLittleEndian(byte[] bytes)
        {
            // BitConverter.GetBytes gives native order, so reversing only on a big-endian machine
            // keeps the wire little-endian.
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            output.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Counts seven-bit groups, with at least one: 0 and 127 take 1 byte, 300 takes 2, and any
        /// value with bit 63 set takes 10.
        /// </summary>
        public static int ComputeRawVarint64Size(ulong value)
        {
            int size = 1;
            while ((value >>= 7) != 0)
                size++;
            return size;
        }

        /// <summary>
        /// The wire type only fills the low three bits, so the size depends on the field number
        /// alone: fields 1 to 15 take one byte and field 16 takes two.
        /// </summary>
        public static int ComputeTagSize(int fieldNumber) { return ComputeRawVarint64Size(WireFormat.MakeTag(fieldNumber, identifier586.Varint)); }
        /// <summary>
        /// Sign-extended as in WriteInt32NoTag, so any negative value counts as 10 bytes.
        /// </summary>
        public static int ComputeInt32SizeNoTag(int value) { return ComputeRawVarint64Size((ulong)(long)value); }
        public static int ComputeInt64SizeNoTag(long value) { return ComputeRawVarint64Size((ulong)value); }
        public static int ComputeUInt32SizeNoTag(uint value) { return ComputeRawVarint64Size(value); }
        public static int ComputeUInt64SizeNoTag(ulong value) { return ComputeRawVarint64Size(value); }
        public static int ComputeSInt32SizeNoTag(int value) { return ComputeRawVarint64Size((uint)((value << 1) ^ (value >> 31))); }
        public static int ComputeSInt64SizeNoTag(long value) { return ComputeRawVarint64Size((ulong)((value << 1) ^ (value >> 63))); }
        public static int ComputeFixed32SizeNoTag(uint value) { return 4; }
        public static int ComputeFixed64SizeNoTag(ulong value) { return 8; }
        public static int ComputeSFixed32SizeNoTag(int value) { return 4; }
        public static int ComputeSFixed64SizeNoTag(long value) { return 8; }
        public static int ComputeDoubleSizeNoTag(double value) { return 8; }
        public static int ComputeFloatSizeNoTag(float value) { return 4; }
        public static int ComputeBoolSizeNoTag(bool value) { return 1; }

        public static int ComputeStringSizeNoTag(string value)
        {
            // Counts UTF-8 bytes, not chars, because those are what WriteStringNoTag writes: "é"
            // is one char but 2 bytes, giving 1 + 2 = 3.
            int length = Encoding.UTF8.GetByteCount(value);
            return ComputeRawVarint64Size((uint)length) + length;
        }

        public static int ComputeBytesSizeNoTag(byte[] value)
        {
            return ComputeRawVarint64Size((uint)value.Length) + value.Length;
        }
    }
}
