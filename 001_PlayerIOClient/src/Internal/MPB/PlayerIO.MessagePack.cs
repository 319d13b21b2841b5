/*
 * Reads and writes protocol-buffer style messages: identifier606 pulls tags and values from a
 * CodedInputStream, identifier608 writes values to a CodedOutputStream, and identifier607 predicts
 * encoded sizes. Messages implement identifier582 and drive these helpers from their own
 * Deserialize, CalculateSize and Serialize methods. Nested messages carry a varint length prefix,
 * which the reader enforces with PushLimit/PopLimit. identifier609 ties the pieces together for
 * whole buffers, streams and lists, creating one fresh sizeCacheId object per serialization and
 * handing it to both CalculateSize and Serialize.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using System.IO;

/// <summary>
/// Contains rather low level utilities for message packing
/// </summary>
namespace PlayerIOClient.Internal.MPB
{
    /// <summary>
    /// Base type for every error raised while packing or unpacking messages; its constructor is
    /// internal, so only code in this assembly can create the base type directly.
    /// </summary>
    class identifier601 : Exception
    {
        internal identifier601(string message) : base(message) { }
        public class identifier602 : identifier601
        {
            /// <summary>
            /// Raised when a field arrives with a wire type other than the one the target message
            /// expects; the text names the field number and the message type.
            /// </summary>
            public identifier602(int fieldNumber, string messageType)
                : base("Unable to read message; Tag " + fieldNumber + " was of wrong wiretype. Are you sure you can deserialize the stream as a " + messageType + "?") { }
        }
        public class SizeCacheReusedException : identifier601 { public SizeCacheReusedException(string message) : base(message) { } }
        public class DeserailizeFormatException : identifier601 { public DeserailizeFormatException(string message) : base(message) { } }
        public class MessageSizeTooLargeException : identifier601 { public MessageSizeTooLargeException(string message) : base(message) { } }
    }

    public class identifier606
    {
        /// <summary>
        /// A tag holds the field number shifted left by three, with the wire type in the low three
        /// bits.
        /// </summary>
        private const int TagTypeBits = 3;
        // 3 bits for the wiretype
        private const uint TagTypeMask = (1 << TagTypeBits) - 1;

        /// <summary>
        /// Every read delegates to this coded stream, so its current limit decides where a nested
        /// message ends.
        /// </summary>
        private CodedInputStream input;
        /// <summary>
        /// Nesting depth of ReadMessage calls now in progress, checked against recursionLimit
        /// before each nested read.
        /// </summary>
        private int recursionDepth;

        /// <summary>
        /// Nested messages more than 100 levels deep are rejected rather than read.
        /// </summary>
        private int recursionLimit = 100;

        public identifier606(Stream input)
        {
            this.input = CodedInputStream.CreateInstance(input);
        }

        public identifier606(CodedInputStream input)
        {
            this.input = input;
        }

        // Sets the fieldNumber and wireType and return true if there is more data in this
        // message or its subobjects.
        // If this method returns false, it has reached the end of its buffer and has
        // set fieldNumber and wireType to 0.
        public bool ReadHeader(out int fieldNumber, out identifier586 wireType)
        {
            // ReadTag yields zero at the end of the input or of the current pushed limit, which
            // ReadHeader reports as no more fields.
            uint tag = input.ReadTag();
            if (tag != 0)
            {
                // For example, tag 18 (binary 10010) gives field 18 >> 3 = 2 and wire type 18 & 7
                // = 2.
                fieldNumber = (int)tag >> TagTypeBits;
                wireType = (identifier586)(tag & TagTypeMask);
                return true;
            }
            fieldNumber = 0;
            // On the false path the wire type is left as Varint, whose numeric value the comment
            // above describes as 0.
            wireType = identifier586.Varint;
            return false;
        }

        public void Skip(int fieldNumber, identifier586 wireType)
        {
            // Rebuilds the full tag so the underlying stream can tell how many payload bytes to
            // skip for that wire type.
            input.SkipField(WireFormat.MakeTag(fieldNumber, wireType));
        }

        public double ReadDouble()
        {
            return input.ReadDouble();
        }

        public float ReadFloat()
        {
            return input.ReadFloat();
        }

        public int ReadInt32()
        {
            return input.ReadInt32();
        }

        public long ReadInt64()
        {
            return input.ReadInt64();
        }

        public uint ReadUInt32()
        {
            return input.ReadUInt32();
        }

        public ulong ReadUInt64()
        {
            return input.ReadUInt64();
        }

        public int ReadSInt32()
        {
            return input.ReadSInt32();
        }

        public long ReadSInt64()
        {
            return input.ReadSInt64();
        }

        public uint ReadFixed32()
        {
            return input.ReadFixed32();
        }

        public ulong ReadFixed64()
        {
            return input.ReadFixed64();
        }

        public int ReadSFixed32()
        {
            return input.ReadSFixed32();
        }

        public long ReadSFixed64()
        {
            return input.ReadSFixed64();
        }

        public bool ReadBool()
        {
            return input.ReadBool();
        }

        public string ReadString()
        {
            return input.ReadString();
        }

        public byte[] ReadBytes()
        {
            return input.ReadBytes();
        }

        public T ReadMessage<T>(T instance) where T : identifier582
        {
            // The length prefix is read before the depth check, so it is already consumed if the
            // limit exception is thrown.
            int length = (int)input.ReadRawVarint32() ;
            if (recursionDepth >= recursionLimit)
            {
                throw new identifier601.DeserailizeFormatException("Exceeded the maximum recursion limit of " + recursionLimit + " when trying to deserialized deeply nested message of type " + typeof(T).FullName);
            }

            // Restricts reading to the next length bytes so the nested Deserialize sees a tag of
            // zero at the message end instead of running into the parent's fields.
            int oldLimit = input.PushLimit(length);
            ++recursionDepth;
            instance.Deserialize(this);

            // Confirms the nested message stopped at its end marker rather than on a leftover tag.
            input.CheckLastTagWas(0);
            --recursionDepth;
            // Restores the parent's limit; PopLimit must mirror the PushLimit above for the outer
            // message to keep reading correctly.
            input.PopLimit(oldLimit);
            return instance;
        }
    }

    /// <summary>
    /// Sizes returned here exclude the tag; callers add GetTagSize separately for each tagged
    /// field.
    /// </summary>
    static class identifier607
    {
        public static int GetTagSize(int fieldNumber)
        {
            return CodedOutputStream.ComputeTagSize(fieldNumber);
        }

        public static int GetDoubleSize(double value)
        {
            return CodedOutputStream.ComputeDoubleSizeNoTag(value);
        }

        public static int GetFloatSize(float value)
        {
            return CodedOutputStream.ComputeFloatSizeNoTag(value);
        }

        public static int GetInt32Size(int value)
        {
            return CodedOutputStream.ComputeInt32SizeNoTag(value);
        }

        public static int GetInt64Size(long value)
        {
            return CodedOutputStream.ComputeInt64SizeNoTag(value);
        }

        public static int GetUInt32Size(uint value)
        {
            return CodedOutputStream.ComputeUInt32SizeNoTag(value);
        }

        public static int GetUInt64Size(ulong value)
        {
            return CodedOutputStream.ComputeUInt64SizeNoTag(value);
        }

        public static int GetSInt32Size(int value)
        {
            return CodedOutputStream.ComputeSInt32SizeNoTag(value);
        }

        public static int GetSInt64Size(long value)
        {
            return CodedOutputStream.ComputeSInt64SizeNoTag(value);
        }

        public static int GetFixed32Size(uint value)
        {
            return CodedOutputStream.ComputeFixed32SizeNoTag(value);
        }

        public static int GetFixed64Size(ulong value)
        {
            return CodedOutputStream.ComputeFixed64SizeNoTag(value);
        }

        public static int GetSFixed32Size(int value)
        {
            return CodedOutputStream.ComputeSFixed32SizeNoTag(value);
        }

        public static int GetSFixed64Size(long value)
        {
            return CodedOutputStream.ComputeSFixed64SizeNoTag(value);
        }

        public static int GetBoolSize(bool value)
        {
            return CodedOutputStream.ComputeBoolSizeNoTag(value);
        }

        public static int GetStringSize(string value)
        {
            return CodedOutputStream.ComputeStringSizeNoTag(value);
        }
        
        public static int GetBytesSize(byte[] value)
        {
            return CodedOutputStream.ComputeBytesSizeNoTag(value);
        }

        public static int GetMessageSize(identifier582 message, object sizeCacheId)
        {
            int messageSize = message.CalculateSize(sizeCacheId);
            // Counts the varint length prefix as well as the body: a 200-byte body needs a 2-byte
            // varint, giving 202.
            return GetInt32Size(messageSize) + messageSize;
        }
    }

    public class identifier608
    {
        /// <summary>
        /// Values are written without tags, so a caller must call WriteTag before each field value.
        /// </summary>
        private CodedOutputStream output;

        public identifier608(Stream output)
        {
            this.output = CodedOutputStream.CreateInstance(output);
        }

        public identifier608(byte[] output)
        {
            this.output = CodedOutputStream.CreateInstance(output);
        }

        public void Flush()
        {
            // For stream output, buffered bytes may not reach the stream until this is called.
            output.Flush();
        }
 
        public void WriteTag(int fieldNumber, identifier586 type)
        {
            output.WriteTag(fieldNumber, type);
        }

        public void WriteDouble(double value)
        {
            output.WriteDoubleNoTag(value);
        }

        public void WriteFloat(float value)
        {
            output.WriteFloatNoTag(value);
        }

        public void WriteInt32(int value)
        {
            output.WriteInt32NoTag(value);
        }

        public void WriteInt64(long value)
        {
            output.WriteInt64NoTag(value);
        }

        public void WriteUInt32(uint value)
        {
            output.WriteUInt32NoTag(value);
        }

        public void WriteUInt64(ulong value)
        {
            output.WriteUInt64NoTag(value);
        }

        public void WriteSInt32(int value)
        {
            output.WriteSInt32NoTag(value);
        }

        public void WriteSInt64(long value)
        {
            output.WriteSInt64NoTag(value);
        }

        public void WriteFixed32(uint value)
        {
            output.WriteFixed32NoTag(value);
        }

        public void WriteFixed64(ulong value)
        {
            output.WriteFixed64NoTag(value);
        }

        public void WriteSFixed32(int value)
        {
            output.WriteSFixed32NoTag(value);
        }

        public void WriteSFixed64(long value)
        {
            output.WriteSFixed64NoTag(value);
        }

        public void WriteBool(bool value)
        {
            output.WriteBoolNoTag(value);
        }

        public void WriteString(string value)
        {
            output.WriteStringNoTag(value);
        }

        public void WriteBytes(byte[] value)
        {
            output.WriteBytesNoTag(value);
        }

        public void WriteMessage(identifier582 message, object sizeCacheId)
        {
            // The same sizeCacheId goes to CalculateSize and Serialize; the prefix must equal the
            // bytes Serialize then writes, or a reader's PushLimit will cut the message in the
            // wrong place.
            int messageSize = message.CalculateSize(sizeCacheId);
            output.WriteRawVarint32((uint)messageSize);
            message.Serialize(this, sizeCacheId);
        }
    }

    class identifier609
    {
        /// <summary>
        /// Reads a sequence of records, each a header followed by a length-delimited message; the
        /// field number and wire type in each header are read but not used.
        /// </summary>
        public static List<T> DeserializeList<T>(byte[] bytes) where T : identifier582, new()
        {
            CodedInputStream codedInput = CodedInputStream.CreateInstance(bytes);
            identifier606 input = new identifier606(codedInput);
            List<T> result = new List<T>();
            int fieldId;
            identifier586 fieldType;
            while (input.ReadHeader(out fieldId, out fieldType))
            {
                // The length prefix bounds each element so its Deserialize stops at that element's
                // end.
                int lengthLimit = codedInput.PushLimit((int)codedInput.ReadRawVarint32());
                // For a reference type default(T) is null, so each element gets a new instance.
                T obj = default(T) != null ? default(T) : Activator.CreateInstance<T>();
                obj.Deserialize(input);
                result.Add(obj);
                // Restores the whole-buffer limit before the next header is read.
                codedInput.PopLimit(lengthLimit);
            }
            return result;
        }
        public static T Deserialize<T>(Stream stream) where T : identifier582, new()
        {
            // As in DeserializeList, a reference type yields a fresh instance here.
            T result = default(T) != null ? default(T) : new T();
            Deserialize(stream, result);
            return result;
        }

        public static T Deserialize<T>(byte[] bytes) where T : identifier582, new()
        {
            T result = default(T) != null ? default(T) : new T();
            Deserialize(bytes, result);
            return result;
        }

        public static void Deserialize(Stream stream, identifier582 instance)
        {
            // Reads a top-level message, which has no length prefix, until ReadTag reports zero at
            // the end of the stream.
            instance.Deserialize(new identifier606(stream));
        }

        public static void Deserialize(byte[] bytes, identifier582 instance)
        {
            using (MemoryStream ms = new MemoryStream(bytes))
                Deserialize(ms, instance);
        }

        public static void Serialize<T>(Stream stream, T msg) where T : identifier582
        {
            identifier608 context = new identifier608(stream);
            // A fresh object per call, passed to every size and write step of this one
            // serialization.
            object sizeCacheId = new object();
            msg.Serialize(context, sizeCacheId);
            context.Flush();
        }
        public static void Serialize(Stream stream, identifier582 msg)
        {
            identifier608 context = new identifier608(stream);
            object sizeCacheId = new object();
            msg.Serialize(context, sizeCacheId);
            context.Flush();
        }

        public static byte[] Serialize(identifier582 msg)
        {
            object sizeCacheId = new object();
            // The array is sized exactly from CalculateSize, so Serialize must not write more
            // bytes than the size reported for the same sizeCacheId.
            byte[] bytes = new byte[msg.CalculateSize(sizeCacheId)];
            identifier608 context = new identifier608(bytes);
            msg.Serialize(context, sizeCacheId);
            context.Flush();
            return bytes;
        }
    }
}
