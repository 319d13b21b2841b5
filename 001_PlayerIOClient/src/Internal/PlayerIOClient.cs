/*
 * Enums for user value changes, value types and the protocol byte a connection selects before
 * joining, plus a delegate that builds messages.
 */
using System;

namespace PlayerIOClient.Internal {
	internal enum UserValueChange {
		Get,
		Set,
		Remove,
	}

	public enum PlayerIOValueType {
		String,
		Int,
		UInt,
		Long,
		Bool,
		Float,
		Double,
		ByteArray,
		DateTime,
		Array,
		Obj
	}

	internal enum PlayerIOProtocolSelection : byte {
		Binary = 0,
		WebsocketV76Base64 = 12,
		WebsocketRfc6544Binary = 11,
		Http = 71,// 'G'
		Auto = 255,
	}

	internal delegate Message MessageFactory(string type, object[] objects);
}
