/*
 * Holds a message type and an ordered list of values limited to nine kinds, and gives typed access
 * to them. Create passes each parameter through Add, which rejects any other kind and drops the
 * three per-protocol byte caches that a send may fill. The getters cast the stored value at an
 * index to the requested type. ToString renders the type and values as readable text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PlayerIOClient
{
    /// <summary>
    /// A room message: a type and an ordered list of values, each a string, int, uint, long,
    /// ulong, float, double, bool or byte[].
    /// </summary>
    public class Message
    {
        /// <summary>
        /// A range of serialized bytes, kept on the message so that it is serialized only once per
        /// protocol.
        /// </summary>
        public class CachedSerializedBytes
        {
            public byte[] Array;
            public int Start;
            public int Count;

            /// <summary>
            /// The range covers the whole array. A null array throws NullReferenceException when
            /// array.Length is read.
            /// </summary>
            public CachedSerializedBytes(byte[] array) : this(array, 0, array.Length) { }

            public CachedSerializedBytes(byte[] array, int start, int count)
            {
                Array = array;
                Start = start;
                Count = count;
            }
        }

        public CachedSerializedBytes SerializedCache_Binary;
        public CachedSerializedBytes SerializedCache_Websocket6455Binary;
        public CachedSerializedBytes SerializedCache_WebsocketV76Base64;

        private List<object> values = new List<object>();

        private Message(string type)
        {
            Type = type;
        }

        public string Type { get; private set; }

        public uint Count { get { return (uint)values.Count; } }

        /// <summary>
        /// A uint index above int.MaxValue wraps to a negative int, so the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public object this[uint index] { get { return values[(int)index]; } }

        public static Message Create(string type, params object[] parameters)
        {
            Message message = new Message(type);
            // Create("t", null) binds null as the params array itself, which yields a message with
            // no values rather than an error.
            if (parameters != null)
                foreach (object value in parameters)
                    message.Add(value);
            return message;
        }

        public void Add(object value)
        {
            // A null value fails every is test, so it is rejected with "null" named in the
            // message.
            if (!(value is string || value is int || value is uint || value is long || value is ulong
                || value is float || value is double || value is bool || value is byte[]))
                throw new ArgumentException("A message value must be a string, int, uint, long, ulong, float, double, bool or byte[], not " + (value == null ? "null" : value.GetType().Name));
            values.Add(value);
            // The bytes cached by an earlier send no longer match.
            SerializedCache_Binary = SerializedCache_Websocket6455Binary = SerializedCache_WebsocketV76Base64 = null;
        }

        public string GetString(uint index) { return (string)this[index]; }
        /// <summary>
        /// Unboxing needs the exact stored type: a value added as int read through GetLong throws
        /// InvalidCastException.
        /// </summary>
        public int GetInt(uint index) { return (int)this[index]; }
        public uint GetUInt(uint index) { return (uint)this[index]; }
        public long GetLong(uint index) { return (long)this[index]; }
        public ulong GetULong(uint index) { return (ulong)this[index]; }
        public float GetFloat(uint index) { return (float)this[index]; }
        public double GetDouble(uint index) { return (double)this[index]; }
        public bool GetBoolean(uint index) { return (bool)this[index]; }
        public byte[] GetByteArray(uint index) { return (byte[])this[index]; }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder(Type).Append('(');
            for (int i = 0; i < values.Count; i++)
            {
                if (i > 0)
                    text.Append(", ");
                byte[] bytes = values[i] as byte[];
                // Create("chat", "hi", 5, new byte[3]) renders as chat("hi", 5, byte[3]).
                text.Append(bytes != null ? "byte[" + bytes.Length + "]" : values[i] is string ? "\"" + values[i] + "\"" : values[i]);
            }
            return text.Append(')').ToString();
        }
    }
}
