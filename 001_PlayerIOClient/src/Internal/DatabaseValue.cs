using System;
using PlayerIOClient.Internal;
using System.Text;

namespace PlayerIOClient.Internal {
	/// <summary>
	/// Used to represent a value stored in PlayerIO.
	/// </summary>
	public abstract class DatabaseValue {
		/// <summary>
		/// Gets the type of the value.
		/// </summary>
		public abstract identifier532 ValueType { get; }

		/// <summary>
		///  Gets the <see cref="string"/> value or null if the value is not a <see cref="string"/>.
		/// </summary>
		/// <returns>The <see cref="string"/> value.</returns>
		public virtual string GetString() {
			// Every base getter throws. Each subclass overrides only the getter that matches its
			// own type, so reading any other type raises PlayerIOError naming the actual type.
			throw WrongType("a string");
		}

		/// <summary>
		///  Gets the <see cref="int"/> value or 0 if the value is not an <see cref="int"/>.
		/// </summary>
		/// <returns>The <see cref="int"/> value.</returns>
		public virtual int GetInt() {
			throw WrongType("an integer");
		}

		/// <summary>
		///  Gets the <see cref="uint"/> value or 0 if the value is not an <see cref="uint"/>.
		/// </summary>
		/// <returns>The <see cref="uint"/> value.</returns>
		[CLSCompliant(false)]
		public virtual uint GetUInt() {
			throw WrongType("an uint");
		}

		/// <summary>
		///  Gets the <see cref="long"/> value or 0 if the value is not a <see cref="long"/>.
		/// </summary>
		/// <returns>The <see cref="long"/> value.</returns>
		public virtual long GetLong() {
			throw WrongType("a long");
		}

		/// <summary>
		///  Gets the <see cref="bool"/> value or false if the value is not a <see cref="bool"/>.
		/// </summary>
		/// <returns>The <see cref="bool"/> value.</returns>
		public virtual bool GetBool() {
			throw WrongType("a boolean");
		}

		/// <summary>
		///  Gets the <see cref="float"/> value or 0 if the value is not a <see cref="float"/>.
		/// </summary>
		/// <returns>The <see cref="float"/> value.</returns>
		public virtual float GetFloat() {
			throw WrongType("a float");
		}

		/// <summary>
		///  Gets the <see cref="double"/> value or 0 if the value is not a <see cref="double"/>.
		/// </summary>
		/// <returns>The <see cref="double"/> value.</returns>
		public virtual double GetDouble() {
			throw WrongType("a double");
		}

		/// <summary>
		///  Gets the <see cref="byte"/>[] value or null if the value is not a <see cref="byte"/>[].
		/// </summary>
		/// <returns>The <see cref="byte"/>[] value.</returns>
		public virtual byte[] GetBytes() {
			throw WrongType("a byte array (byte[])");
		}

		/// <summary>
		///  Gets the <see cref="DateTime"/> value or DateTime.MinValue if the value is not a DateTime.
		/// </summary>
		/// <returns>The <see cref="DateTime"/> value.</returns>
		public virtual DateTime GetDateTime() {
			throw WrongType("a datetime");
		}

		/// <summary>
		///  Gets the <see cref="DatabaseObject"/> value or null if the value is not a <see cref="DatabaseObject"/>.
		/// </summary>
		/// <returns>The <see cref="DatabaseObject"/> value.</returns>
		public virtual DatabaseObject GetObject() {
			throw WrongType("an object");
		}

		/// <summary>
		///  Gets the <see cref="DatabaseArray"/> value or null if the value is not a <see cref="DatabaseArray"/>.
		/// </summary>
		/// <returns>The <see cref="DatabaseArray"/> value.</returns>
		public virtual DatabaseArray GetArray() {
			throw WrongType("an array");
		}

		/// <summary>
		///  Returns the value as an <see cref="object"/> typed depending on the value, or throws a <see cref="PlayerIOError"/>
		///  with the message "Unknown DbValueType:[ValueType]" if the value does not have a known type (which can never happen). 
		/// </summary>
		/// <returns>The <see cref="object"/> value or throws a <see cref="PlayerIOError"/>.</returns>
		public object GetAsObject() {
			// Value types are boxed. Byte arrays, objects and arrays come back as whatever
			// reference the matching getter returns.
			switch (ValueType) {
				case identifier532.String: return GetString();
				case identifier532.Int: return GetInt();
				case identifier532.UInt: return GetUInt();
				case identifier532.Long: return GetLong();
				case identifier532.Bool: return GetBool();
				case identifier532.Float: return GetFloat();
				case identifier532.Double: return GetDouble();
				case identifier532.ByteArray: return GetBytes();
				case identifier532.DateTime: return GetDateTime();
				case identifier532.Obj: return GetObject();
				case identifier532.Array: return GetArray();
				default:
					throw new PlayerIOError(ErrorCode.GeneralError, "Unknown DbValueType:" + ValueType);
			}
		}

		/// <summary>
		/// Returns the error instead of throwing it, so callers write "throw WrongType(...)" and
		/// the compiler sees that the path ends there.
		/// </summary>
		protected PlayerIOError WrongType(string type) {
			return new PlayerIOError(ErrorCode.GeneralError, "The value is not " + type + ", it's type is: " + ValueType);
		}

		/// <summary>
		/// Numbers, bools and dates use the current culture's formatting. Byte arrays print only a
		/// placeholder. An unlisted type appends nothing.
		/// </summary>
		internal void ToString(string indention, StringBuilder sb) {
			switch (ValueType) {
				case identifier532.String:
					// The string is not escaped, so embedded quotes and newlines print as they
					// are.
					sb.Append('"').Append(GetString()).Append('"');
					break;
				case identifier532.Int:
					sb.Append(GetInt());
					break;
				case identifier532.UInt:
					sb.Append(GetUInt());
					break;
				case identifier532.Long:
					sb.Append(GetLong());
					break;
				case identifier532.Bool:
					sb.Append(GetBool());
					break;
				case identifier532.Float:
					sb.Append(GetFloat());
					break;
				case identifier532.Double:
					sb.Append(GetDouble());
					break;
				case identifier532.ByteArray:
					sb.Append("(byte array)");
					break;
				case identifier532.DateTime:
					sb.Append(GetDateTime().ToString());
					break;
				case identifier532.Obj:
					GetObject().Core.ToString(indention, sb);
					break;
				case identifier532.Array:
					GetArray().Core.ToString(indention, sb);
					break;
			}
		}

		/// <summary>
		/// Stores the type tag and value exactly as given. Each subclass must pass the tag that
		/// matches the getter it overrides, or GetAsObject calls the wrong getter and throws.
		/// </summary>
		public class DbValue<T> : DatabaseValue {
			/// <summary>
			/// Gets the <see cref="ValueType"/> type.
			/// </summary>
			/// <value>The type.</value>
			public override identifier532 ValueType { get { return type; } }
			protected T Value;
			protected identifier532 type;
			public DbValue(identifier532 type, T value) { this.type = type; Value = value; }
		}

		public class DbString : DbValue<string> {
			public DbString(string value) : base(identifier532.String, value) { }
			public override string GetString() { return Value; }
		}

		public class DbInt : DbValue<int> {
			public DbInt(int value) : base(identifier532.Int, value) { }
			public override int GetInt() { return Value; }
		}

		public class DbUInt : DbValue<uint> {
			public DbUInt(uint value) : base(identifier532.UInt, value) { }
			public override uint GetUInt() { return Value; }
		}

		public class DbLong : DbValue<long> {
			public DbLong(long value) : base(identifier532.Long, value) { }
			public override long GetLong() { return Value; }
		}

		public class DbBool : DbValue<bool> {
			public DbBool(bool value) : base(identifier532.Bool, value) { }
			public override bool GetBool() { return Value; }
		}

		public class DbFloat : DbValue<float> {
			public DbFloat(float value) : base(identifier532.Float, value) { }
			public override float GetFloat() { return Value; }
		}

		public class DbDouble : DbValue<double> {
			public DbDouble(double value) : base(identifier532.Double, value) { }
			public override double GetDouble() { return Value; }
		}

		public class DbDateTime : DbValue<DateTime> {
			public DbDateTime(DateTime value) : base(identifier532.DateTime, value) { }
			public override DateTime GetDateTime() { return Value; }
		}

		/// <summary>
		/// Keeps the caller's array itself, so later changes to that array show through GetBytes.
		/// </summary>
		public class DbBytes : DbValue<byte[]> {
			public DbBytes(byte[] value) : base(identifier532.ByteArray, value) { }
			public override byte[] GetBytes() { return Value; }
		}

		/// <summary>
		/// May hold null. Set rejects such a value before it is stored.
		/// </summary>
		public class DbObject : DbValue<DatabaseObject> {
			public DbObject(DatabaseObject value) : base(identifier532.Obj, value) { }
			public override DatabaseObject GetObject() { return Value; }
		}

		public class DbArray : DbValue<DatabaseArray> {
			public DbArray(DatabaseArray value) : base(identifier532.Array, value) { }
			public override DatabaseArray GetArray() { return Value; }
		}
	}
}
