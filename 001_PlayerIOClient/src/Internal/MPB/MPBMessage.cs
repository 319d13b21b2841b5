using System;


namespace PlayerIOClient.Internal.MPB
{
	public interface IMPBMessage
	{
		/// <summary>
		/// The size cache id lets a size computed by CalculateSize be looked up again while
		/// writing.
		/// </summary>
		void Serialize(Coder.Writer writer, object sizeCacheId);
		void Deserialize(Coder.Reader reader);
		int CalculateSize(object cacheId);
	}

	/// <summary>
	/// The numbers identify field types, so reordering or renumbering members changes their
	/// meaning.
	/// </summary>
	enum FieldType
	{
		Double = 0,
		Float = 1,
		Int32 = 2,
		Int64 = 3,
		UInt32 = 4,
		UInt64 = 5,
		SInt32 = 6,
		SInt64 = 7,
		Fixed32 = 8,
		Fixed64 = 9,
		SFixed32 = 10,
		SFixed64 = 11,
		Bool = 12,
		String = 13,
		Bytes = 14,
	}

	/// <summary>
	/// Modes mirror the proto-2 field labels, and their numbers must stay fixed.
	/// </summary>
	enum MPBFieldMode
	{
		Optional = 0,
		Repeated = 1,
		Required = 2,
	}

	/// <summary>Proto-2 wire value types.</summary>
	public enum MPBProtocol2WireType : uint {
		/// <summary>Varint: int32, int64, uint32, uint64, sint32, sint64, bool, enum.</summary>
		Varint = 0,
		/// <summary>64-bit: fixed64, sfixed64, double.</summary>
		Fixed64 = 1,
		/// <summary>Length-delimited: string, bytes.</summary>
		LengthDelimited = 2,
		/// <summary>(Deprecated, was used for Proto-1 groups)</summary>
		StartGroup = 3,
		/// <summary>(Deprecated, was used for Proto-1 groups)</summary>
		EndGroup = 4,
		/// <summary>32-bit: fixed32, sfixed32, float.</summary>
		Fixed32 = 5
	}
}
