/*
 * Defines request, reply and error messages for a tag-and-wire-type binary encoding, a wrapper
 * that makes remote method 10 from those messages, and a helper that turns an error stream into an
 * exception. Every message class writes only fields that are set, in ascending tag order. Each one
 * reads fields in any order by looping over headers, and caches its encoded size against an
 * identity object. The wrapper copies its public fields into a request, sends it through Channel
 * under method number 10 and turns the reply into T with the abstract Convert. GetError picks
 * which error message to decode by comparing E with two known exception types.
 */
#region Using Directives

using System;
using System.IO;
using System.Collections.Generic;
using System.IO.Compression;
using System.Text;
using PlayerIOClient.Internal.MPB;

#endregion

namespace PlayerIOClient.Internal {
	public abstract partial class identifier5 {
		/// <summary>
		/// Reads the error message from errorStream and chooses the exception by the exact type of
		/// E. Any other E builds a plain Exception, and "as E" yields null unless E is Exception
		/// itself; for example, E = ArgumentException returns null.
		/// </summary>
		public static E GetError<E>(Stream errorStream) where E : Exception {
			if (typeof(E) == typeof(PlayerIOError)) {
				identifier18 error = identifier609.Deserialize<identifier18>(errorStream);
				// The cast through object is needed because the compiler cannot convert a concrete
				// exception straight to the generic E. The wire integer is cast to ErrorCode
				// unchecked, so an unknown code keeps its number.
				return (object)new PlayerIOError((ErrorCode)error.identifier19, error.identifier20) as E;
			}
			if (typeof(E) == typeof(PlayerIORegistrationError)) {
				identifier59 error = identifier609.Deserialize<identifier59>(errorStream);
				return (object)new PlayerIORegistrationError((ErrorCode)error.identifier60, error.identifier61, error.identifier62, error.identifier63, error.identifier64, error.identifier65) as E;
			}
			return (object)new Exception("Unexpected error type: " + typeof(E)) as E;
		}

		// ARGUMENTS: method 10
		public class identifier6 : identifier582 {
			
			/// <summary>
			/// A null field means "absent": it is neither written nor counted in the size, while an
			/// empty string is still sent.
			/// </summary>
			string gameId, connectionId, userId, auth, partnerId;
			public string identifier7 { get { return gameId; } set { gameId = value; } }
			public string identifier8 { get { return connectionId; } set { connectionId = value; } }
			public string identifier9 { get { return userId; } set { userId = value; } }
			public string identifier10 { get { return auth; } set { auth = value; } }
			public string identifier11 { get { return partnerId; } set { partnerId = value; } }

			#region identifier582 Members

			/// <summary>
			/// Writes each non-null string as a length-delimited field with tags 1 to 5. Reading
			/// back a message with a null field leaves that property null.
			/// </summary>
			public void Serialize(identifier608 writer, object sizeCacheId) {
			    if (identifier7 != null) { writer.WriteTag(1, identifier586.LengthDelimited); writer.WriteString(identifier7); }
			    if (identifier8 != null) { writer.WriteTag(2, identifier586.LengthDelimited); writer.WriteString(identifier8); }
			    if (identifier9 != null) { writer.WriteTag(3, identifier586.LengthDelimited); writer.WriteString(identifier9); }
			    if (identifier10 != null) { writer.WriteTag(4, identifier586.LengthDelimited); writer.WriteString(identifier10); }
			    if (identifier11 != null) { writer.WriteTag(5, identifier586.LengthDelimited); writer.WriteString(identifier11); }
			}

			/// <summary>
			/// Loops until ReadHeader reports no more headers. A repeated tag overwrites the
			/// earlier value. A known tag with the wrong wire type throws with the tag number and
			/// field name. Unknown tags are skipped, so newer senders can add fields.
			/// </summary>
			public void Deserialize(identifier606 reader) {
				int fieldTag; identifier586 wireType;
			    while(reader.ReadHeader(out fieldTag, out wireType)) switch(fieldTag) {
			        case 1: if (wireType == identifier586.LengthDelimited) { identifier7 = reader.ReadString(); } else { throw new identifier601.identifier602(1, "GameId"); } break;
			        case 2: if (wireType == identifier586.LengthDelimited) { identifier8 = reader.ReadString(); } else { throw new identifier601.identifier602(2, "ConnectionId"); } break;
			        case 3: if (wireType == identifier586.LengthDelimited) { identifier9 = reader.ReadString(); } else { throw new identifier601.identifier602(3, "UserId"); } break;
			        case 4: if (wireType == identifier586.LengthDelimited) { identifier10 = reader.ReadString(); } else { throw new identifier601.identifier602(4, "Auth"); } break;
			        case 5: if (wireType == identifier586.LengthDelimited) { identifier11 = reader.ReadString(); } else { throw new identifier601.identifier602(5, "PartnerId"); } break;
			        default: reader.Skip(fieldTag, wireType); break;
			    }
			}

			#region Size
			/// <summary>
			/// Holds the identity of the last sizing pass. It is compared by reference, not by
			/// value.
			/// </summary>
			object cachedSizeId;
			int cachedSize;

			/// <summary>
			/// Returns the stored size when called again with the same sizeCacheId object. Setters
			/// do not clear the cache, so after changing a property the caller needs a new
			/// sizeCacheId object. Each present field costs 1 header byte plus what GetStringSize
			/// reports. With only identifier7 and identifier9 set, the size is 2 plus both string
			/// sizes.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if ((cachedSizeId == sizeCacheId)) return (cachedSize);
				int requiredBytes = 0;
			    if (identifier7 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier7); }
			    if (identifier8 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier8); }
			    if (identifier9 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier9); }
			    if (identifier10 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier10); }
			    if (identifier11 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier11); }
				
				#region Cache size
				// The cache is stored only after a full recompute, so a later call with the same
				// identity skips the field checks.
				cachedSizeId = sizeCacheId;
				cachedSize = requiredBytes;
				#endregion
				
				return requiredBytes;
			}
			#endregion

			#endregion


		}

		// RETURNS: method 10
		public class identifier12 : identifier582 {
			
			string token, userId, gameFSRedirectMap, partnerId;
			/// <summary>
			/// showBranding travels as a varint and is sent only when true. A missing field 3
			/// therefore reads back as false.
			/// </summary>
			bool showBranding;
			public string identifier13 { get { return token; } set { token = value; } }
			public string identifier14 { get { return userId; } set { userId = value; } }
			public bool identifier15 { get { return showBranding; } set { showBranding = value; } }
			public string identifier16 { get { return gameFSRedirectMap; } set { gameFSRedirectMap = value; } }
			public string identifier17 { get { return partnerId; } set { partnerId = value; } }

			#region identifier582 Members

			public void Serialize(identifier608 writer, object sizeCacheId) {
			    if (identifier13 != null) { writer.WriteTag(1, identifier586.LengthDelimited); writer.WriteString(identifier13); }
			    if (identifier14 != null) { writer.WriteTag(2, identifier586.LengthDelimited); writer.WriteString(identifier14); }
			    if (identifier15) { writer.WriteTag(3, identifier586.Varint); writer.WriteBool(identifier15); }
			    if (identifier16 != null) { writer.WriteTag(4, identifier586.LengthDelimited); writer.WriteString(identifier16); }
			    if (identifier17 != null) { writer.WriteTag(5, identifier586.LengthDelimited); writer.WriteString(identifier17); }
			}

			/// <summary>
			/// Field 3 must arrive as a varint and the string fields as length-delimited. A
			/// mismatch throws and names the field.
			/// </summary>
			public void Deserialize(identifier606 reader) {
				int fieldTag; identifier586 wireType;
			    while(reader.ReadHeader(out fieldTag, out wireType)) switch(fieldTag) {
			        case 1: if (wireType == identifier586.LengthDelimited) { identifier13 = reader.ReadString(); } else { throw new identifier601.identifier602(1, "Token"); } break;
			        case 2: if (wireType == identifier586.LengthDelimited) { identifier14 = reader.ReadString(); } else { throw new identifier601.identifier602(2, "UserId"); } break;
			        case 3: if (wireType == identifier586.Varint) { identifier15 = reader.ReadBool(); } else { throw new identifier601.identifier602(3, "ShowBranding"); } break;
			        case 4: if (wireType == identifier586.LengthDelimited) { identifier16 = reader.ReadString(); } else { throw new identifier601.identifier602(4, "GameFSRedirectMap"); } break;
			        case 5: if (wireType == identifier586.LengthDelimited) { identifier17 = reader.ReadString(); } else { throw new identifier601.identifier602(5, "PartnerId"); } break;
			        default: reader.Skip(fieldTag, wireType); break;
			    }
			}

			#region Size
			object cachedSizeId;
			int cachedSize;

			public int CalculateSize(object sizeCacheId) {
				if ((cachedSizeId == sizeCacheId)) return (cachedSize);
				int requiredBytes = 0;
			    if (identifier13 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier13); }
			    if (identifier14 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier14); }
			    // The check matches Serialize: false adds nothing to the size, and true adds the
			    // header byte plus the bool size.
			    if (identifier15) { requiredBytes += 1 + identifier607.GetBoolSize(identifier15); }
			    if (identifier16 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier16); }
			    if (identifier17 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier17); }
				
				#region Cache size
				cachedSizeId = sizeCacheId;
				cachedSize = requiredBytes;
				#endregion
				
				return requiredBytes;
			}
			#endregion

			#endregion


		}

		// ERROR: error code and message
		public class identifier18 : identifier582 {
			
			/// <summary>
			/// An error code of 0 is treated as unset, so it is not written and reads back as 0.
			/// </summary>
			int errorCode;
			string message;
			public int identifier19 { get { return errorCode; } set { errorCode = value; } }
			public string identifier20 { get { return message; } set { message = value; } }

			#region identifier582 Members

			public void Serialize(identifier608 writer, object sizeCacheId) {
			    if (identifier19 != 0) { writer.WriteTag(1, identifier586.Varint); writer.WriteInt32(identifier19); }
			    if (identifier20 != null) { writer.WriteTag(2, identifier586.LengthDelimited); writer.WriteString(identifier20); }
			}

			public void Deserialize(identifier606 reader) {
				int fieldTag; identifier586 wireType;
			    while(reader.ReadHeader(out fieldTag, out wireType)) switch(fieldTag) {
			        // ErrorCode accepts only a varint. Its value goes to GetError as the integer
			        // behind ErrorCode.
			        case 1: if (wireType == identifier586.Varint) { identifier19 = reader.ReadInt32(); } else { throw new identifier601.identifier602(1, "ErrorCode"); } break;
			        case 2: if (wireType == identifier586.LengthDelimited) { identifier20 = reader.ReadString(); } else { throw new identifier601.identifier602(2, "Message"); } break;
			        default: reader.Skip(fieldTag, wireType); break;
			    }
			}

			#region Size
			object cachedSizeId;
			int cachedSize;

			public int CalculateSize(object sizeCacheId) {
				if ((cachedSizeId == sizeCacheId)) return (cachedSize);
				int requiredBytes = 0;
			    if (identifier19 != 0) { requiredBytes += 1 + identifier607.GetInt32Size(identifier19); }
			    if (identifier20 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier20); }
				
				#region Cache size
				cachedSizeId = sizeCacheId;
				cachedSize = requiredBytes;
				#endregion
				
				return requiredBytes;
			}
			#endregion

			#endregion


		}

		// WRAPPER: method 10
		public abstract class identifier21<T> {
			/// <summary>
			/// Channel must be assigned before Call or CallAsync, because both call through it.
			/// </summary>
			public identifier5 Channel;
			
			/// <summary>
			/// inUse is set by CallAsync and cleared nowhere in this class. One instance can
			/// therefore start only one async call, and any later CallAsync throws.
			/// </summary>
			bool inUse;
			Callback<T> onSuccess;
			public string GameId;public string ConnectionId;public string UserId;public string Auth;public string PartnerId;
			/// <summary>
			/// Maps the method 10 reply to T. It runs on the synchronous path and inside the async
			/// success callback.
			/// </summary>
			public abstract T Convert(identifier12 output);

			/// <summary>
			/// Blocks on Channel.Call and builds the request from the public fields as they are at
			/// this moment, so changes made before the call are sent. This path does not check or
			/// set inUse.
			/// </summary>
			public T Call() {
				return Convert(Channel.Call<identifier6, identifier12, PlayerIOError>(10, new identifier6() { identifier7 = GameId, identifier8 = ConnectionId, identifier9 = UserId, identifier10 = Auth, identifier11 = PartnerId }));
			}
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
				if (!inUse) {
					inUse = true;
					this.onSuccess = onSuccess;
					// The reply goes to the private success method, which converts it and then
					// forwards it. onError is handed straight to Channel.
					Channel.Call<identifier6, identifier12, PlayerIOError>(10, new identifier6() { identifier7 = GameId, identifier8 = ConnectionId, identifier9 = UserId, identifier10 = Auth, identifier11 = PartnerId }, new Callback<identifier12>(success), onError);
				}
				else {
					throw new Exception("Caller already in use");
				}
			}

			/// <summary>
			/// Convert runs even when onSuccess is null. An exception from Convert leaves this
			/// method before any callback is made.
			/// </summary>
			void success(identifier12 output) {
				T result = Convert(output);
				
				if (onSuccess != null) {
					onSuccess(result);
				}
			}
		}

		// ARGUMENTS: game id, username or email and password
		public class identifier22 : identifier582 {
			
			/// <summary>
			/// Holds the game id, username or email and password. A null value is left out of the
			/// encoding.
			/// </summary>
			string gameId, usernameOrEmail, password;
			public string identifier23 { get { return gameId; } set { gameId = value; } }
			public string identifier24 { get { return usernameOrEmail; } set { usernameOrEmail = value; } }
			public string identifier25 { get { return password; } set { password = value; } }

			#region identifier582 Members

			/// <summary>
			/// Tags 1 to 3 are written as length-delimited strings in ascending order, and null
			/// values are skipped.
			/// </summary>
			public void Serialize(identifier608 writer, object sizeCacheId) {
			    if (identifier23 != null) { writer.WriteTag(1, identifier586.LengthDelimited); writer.WriteString(identifier23); }
			    if (identifier24 != null) { writer.WriteTag(2, identifier586.LengthDelimited); writer.WriteString(identifier24); }
			    if (identifier25 != null) { writer.WriteTag(3, identifier586.LengthDelimited); writer.WriteString(identifier25); }
			}

			/// <summary>
			/// Uses the same header loop as the other messages. A wrong wire type on tags 1 to 3
			/// throws, and any other tag is skipped.
			/// </summary>
			public void Deserialize(identifier606 reader) {
				int fieldTag; identifier586 wireType;
			    while(reader.ReadHeader(out fieldTag, out wireType)) switch(fieldTag) {
			        case 1: if (wireType == identifier586.LengthDelimited) { identifier23 = reader.ReadString(); } else { throw new identifier601.identifier602(1, "GameId"); } break;
			        case 2: if (wireType == identifier586.LengthDelimited) { identifier24 = reader.ReadString(); } else { throw new identifier601.identifier602(2, "UsernameOrEmail"); } break;
			        case 3: if (wireType == identifier586.LengthDelimited) { identifier25 = reader.ReadString(); } else { throw new identifier601.identifier602(3, "Password"); } break;
			        default: reader.Skip(fieldTag, wireType); break;
			    }
			}

			#region Size
			object cachedSizeId;
			int cachedSize;

			/// <summary>
			/// Each non-null string adds one header byte plus its string size. The result is cached
			/// under sizeCacheId, just as in the other messages.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if ((cachedSizeId == sizeCacheId)) return (cachedSize);
				int requiredBytes = 0;
			    if (identifier23 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier23); }
			    if (identifier24 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier24); }
			    if (identifier25 != null) { requiredBytes += 1 + identifier607.GetStringSize(identifier25); }
				
				#region Cache size
				cachedSizeId = sizeCacheId;
				cachedSize = requiredBytes;
				#endregion
				
				return requiredBytes;
			}
			#endregion

			#endregion


		}

		public partial class identifier26 : identifier582 {
			/// <summary>
			/// This size cache follows the same identity-keyed pattern as the message classes
			/// above.
			/// </summary>
			object cachedSizeId;
			int cachedSize;
			string at, au;
			bool av;
			string aw, ay;
		}
	}
}
