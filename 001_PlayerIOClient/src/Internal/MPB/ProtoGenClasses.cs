/*
 * Describes protobuf messages in memory so that ProtoGenerator can turn them into C# source. A
 * Message holds Field objects keyed by field number. Each Field carries a C# type name, a wire
 * type and a nullability flag. ScalarField derives these three from its ScalarFieldType through
 * static switches, while MessageField and EnumField fix them in their constructors.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PlayerIOClient.Internal.MPB {
	using Protocol;

	/// <summary>
	/// Base for all field kinds; it checks the field number once, so every subclass inherits the
	/// check.
	/// </summary>
	abstract class Field {
		public readonly string Name;
		public readonly string CSharpType;
		public readonly ProtobufWireType WireType;
		public readonly int FieldNumber;
		public readonly OptionEnum Option;
		/// <summary>
		/// ProtoGenerator reads this to decide whether required and repeated fields get null checks
		/// in the generated code.
		/// </summary>
		public readonly bool CSharpTypeCanBeNull;

		public Field(string name, string cSharpType, ProtobufWireType wireType, int fieldNumber, OptionEnum option, bool cSharpTypeCanBeNull) {
			// Protobuf reserves 19000 to 19999 for its own use, so 0, -4 or 19500 throw here.
			// There is no check on the upper bound.
			if (fieldNumber < 1 || (fieldNumber >= 19000 && fieldNumber <= 19999))
				throw new ArgumentOutOfRangeException("Invalid protobuf field number: " + fieldNumber);
			this.Name = name;
			this.CSharpType = cSharpType;
			this.CSharpTypeCanBeNull = cSharpTypeCanBeNull;
			this.WireType = wireType;
			this.FieldNumber = fieldNumber;
			this.Option = option;
		}
	}

	class ScalarField : Field {
		public readonly ScalarFieldType Type;
		/// <summary>
		/// The tag becomes the field number. The C# type, wire type and nullability are all
		/// computed from type before the base constructor runs, so an unknown type throws
		/// ProtobufException.
		/// </summary>
		public ScalarField(string name, ScalarFieldType type, int tag, OptionEnum option)
			: base(name, getCSharpType(type), getWireType(type), tag, option, getCanBeNull(type)) {
			this.Type = type;
		}

		/// <summary>
		/// Several proto types share one C# type; Int32, SInt32 and SFixed32 all give "int". The
		/// encoding difference survives only in Type, which the generator puts into method names.
		/// </summary>
		public static string getCSharpType(ScalarFieldType type) {
			switch (type) {
				case ScalarFieldType.Double: return "double";
				case ScalarFieldType.Float: return "float";
				case ScalarFieldType.Int32: return "int";
				case ScalarFieldType.Int64: return "long";
				case ScalarFieldType.UInt32: return "uint";
				case ScalarFieldType.UInt64: return "ulong";
				case ScalarFieldType.SInt32: return "int";
				case ScalarFieldType.SInt64: return "long";
				case ScalarFieldType.Fixed32: return "uint";
				case ScalarFieldType.Fixed64: return "ulong";
				case ScalarFieldType.SFixed32: return "int";
				case ScalarFieldType.SFixed64: return "long";
				case ScalarFieldType.Bool: return "bool";
				case ScalarFieldType.String: return "string";
				case ScalarFieldType.Bytes: return "byte[]";
				default: throw new ProtobufException("unknown type:" + type);
			}
		}
		public static ProtobufWireType getWireType(ScalarFieldType type) {
			switch (type) {
				case ScalarFieldType.Double: return ProtobufWireType.Fixed64;
				case ScalarFieldType.Float: return ProtobufWireType.Fixed32;
				case ScalarFieldType.Int32: return ProtobufWireType.Varint;
				case ScalarFieldType.Int64: return ProtobufWireType.Varint;
				case ScalarFieldType.UInt32: return ProtobufWireType.Varint;
				case ScalarFieldType.UInt64: return ProtobufWireType.Varint;
				case ScalarFieldType.SInt32: return ProtobufWireType.Varint;
				case ScalarFieldType.SInt64: return ProtobufWireType.Varint;
				case ScalarFieldType.Fixed32: return ProtobufWireType.Fixed32;
				case ScalarFieldType.Fixed64: return ProtobufWireType.Fixed64;
				case ScalarFieldType.SFixed32: return ProtobufWireType.Fixed32;
				case ScalarFieldType.SFixed64: return ProtobufWireType.Fixed64;
				case ScalarFieldType.Bool: return ProtobufWireType.Varint;
				case ScalarFieldType.String: return ProtobufWireType.LengthDelimited;
				case ScalarFieldType.Bytes: return ProtobufWireType.LengthDelimited;
				default: throw new ProtobufException("unknown type:" + type);
			}
		}
		/// <summary>
		/// Only String and Bytes map to reference types, so only they can be null.
		/// </summary>
		public static bool getCanBeNull(ScalarFieldType type) {
			switch (type) {
				case ScalarFieldType.String:
				case ScalarFieldType.Bytes:
					return true;
				default:
					return false;
			}
		}
	}
	class MessageField : Field {
		/// <summary>
		/// Nested messages are always length-delimited and nullable, so required ones get a null
		/// check.
		/// </summary>
		public MessageField(string name, string cSharpType, int tag, OptionEnum option) : base(name, cSharpType, ProtobufWireType.LengthDelimited, tag, option, true) {
		}
	}
	class EnumField : Field {
		/// <summary>
		/// Enums travel as varints and are flagged nullable, which makes the generator emit null
		/// checks for them as well.
		/// </summary>
		public EnumField(string name, string enumCSharpType, int tag, OptionEnum option) : base(name, enumCSharpType, ProtobufWireType.Varint, tag, option, true) { }
	}
	class Message {

		public readonly string Name;
		public IEnumerable<Field> Fields { get { return fields.Values; } }

		/// <summary>
		/// Keyed by field number, so adding a second field with the same number replaces the first.
		/// Fields enumerates in this dictionary's order, which sets the order of properties and
		/// serialization.
		/// </summary>
		private Dictionary<int, Field> fields = new Dictionary<int, Field>();
		public Message(string name) {
			this.Name = name;
		}
		public Message Add(Field field) {
			fields[field.FieldNumber] = field;
			// Returns itself so that Add calls can be chained.
			return this;
		}
	}
}
