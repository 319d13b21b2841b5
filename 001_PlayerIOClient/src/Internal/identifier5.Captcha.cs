/*
 * Defines messages that encode and decode themselves in a protobuf-style tag and wire-type format,
 * plus two generic callers that send them over an identifier5 channel. A caller copies its public
 * fields into a request message and passes it to Channel.Call with a numeric method id (400 or
 * 415). It hands the decoded reply to the subclass's Convert, either returning the result or
 * passing it to a success callback. Each message measures itself in CalculateSize, caching the
 * result per token, and Serialize writes exactly the fields that CalculateSize counts. Deserialize
 * fills fields by field number and skips numbers it does not know.
 */
using PlayerIOClient.Internal.MPB;
using System;
using System.Text;
using System.Collections.Generic;
using PlayerIOClient.Internal;


namespace PlayerIOClient.Internal
{
	public abstract partial class identifier5
	{
		public partial class identifier26 : identifier582
		{
			public string identifier27
			{
				get
				{
					return at;
				}
				set
				{
					at = value;
				}
			}
			public string identifier28
			{
				get
				{
					return au;
				}
				set
				{
					au = value;
				}
			}
			public bool identifier29
			{
				get
				{
					return av;
				}
				set
				{
					av = value;
				}
			}
			public string identifier30
			{
				get
				{
					return aw;
				}
				set
				{
					aw = value;
				}
			}
			public string identifier31
			{
				get
				{
					return ay;
				}
				set
				{
					ay = value;
				}
			}
			/// <summary>
			/// Writes each present field as a tag and then its value, in ascending field number. A
			/// null string is left out, but an empty string is non-null and is still written with a
			/// zero-length value.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
			{
				if(identifier27 != null)
				{
					writer.WriteTag(1, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier27);
				}
				if(identifier28 != null)
				{
					writer.WriteTag(2, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier28);
				}
				// The bool goes out only when true; a reader that never sees field 3 keeps false,
				// so omitting it round-trips.
				if(identifier29)
				{
					writer.WriteTag(3, global::PlayerIOClient.Internal.MPB.identifier586.Varint);
					writer.WriteBool(identifier29);
				}
				if(identifier30 != null)
				{
					writer.WriteTag(4, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier30);
				}
				if(identifier31 != null)
				{
					writer.WriteTag(5, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier31);
				}
			}
			/// <summary>
			/// Reads headers until ReadHeader returns false. Fields missing from the input keep
			/// whatever the instance already held, so decode into a fresh instance to get defaults.
			/// If a field number repeats, the later value overwrites the earlier one.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader)
			{
				int fieldNumber;
				global::PlayerIOClient.Internal.MPB.identifier586 messageFormat;
				while(reader.ReadHeader(out fieldNumber, out messageFormat))
				{
					switch(fieldNumber)
					{
					case 1:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier27 = reader.ReadString();
							break;
						}
						// A known field with the wrong wire type throws, carrying the field number
						// and a label, instead of being skipped or misread.
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(1, "Token");
					case 2:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier28 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(2, "UserId");
					case 3:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.Varint)
						{
							identifier29 = reader.ReadBool();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(3, "ShowBranding");
					case 4:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier30 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(4, "GameFSRedirectMap");
					case 5:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier31 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(5, "PartnerId");
					// Unknown field numbers are skipped by their wire type, so a sender that adds
					// fields does not break this decoder.
					default:
						reader.Skip(fieldNumber, messageFormat);
						break;
					}
				}
			}
			/// <summary>
			/// The cache is keyed by the reference identity of sizeCacheId. A call with the same
			/// token object returns the stored size without looking at the properties, so a change
			/// made between two calls with one token is not seen. Use a new token for each
			/// measuring and writing pass.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if(cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				// Each present field adds its tag size plus its value size, under the same
				// conditions as Serialize; the two must stay in step. For example, with only
				// identifier27 set and identifier29 true, size = GetTagSize(1) +
				// GetStringSize(identifier27) + GetTagSize(3) + GetBoolSize(true), and the other
				// three fields add nothing.
				if(identifier27 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier27);
				if(identifier28 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier28);
				if(identifier29) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3) + global::PlayerIOClient.Internal.MPB.identifier607.GetBoolSize(identifier29);
				if(identifier30 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(4) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier30);
				if(identifier31 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(5) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier31);
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Base for a caller that sends method 400 with a game id, a username-or-email and a
		/// password, and turns the identifier26 reply into T through the subclass's Convert.
		/// </summary>
		public abstract class identifier32<T>
		{
			public identifier5 Channel;
			/// <summary>
			/// Set on the first CallAsync and never cleared in this class, so each instance makes
			/// at most one asynchronous call.
			/// </summary>
			private bool inUse;
			private Callback<T> onSuccess;
			public string GameId;
			public string UsernameOrEmail;
			public string Password;
			public abstract T Convert(identifier5.identifier26 output);
			/// <summary>
			/// Builds the request from the three public fields as they are now, sends it
			/// synchronously and returns Convert's result. It neither checks nor sets inUse, so it
			/// can run any number of times, even after CallAsync.
			/// </summary>
			public T Call()
			{
				return this.Convert(this.Channel.Call<identifier5.identifier22, identifier5.identifier26, PlayerIOError>(400, new identifier5.identifier22
				{
					identifier23 = this.GameId,
					identifier24 = this.UsernameOrEmail,
					identifier25 = this.Password
				}));
			}
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				// This guard lets only the first CallAsync through; any later one falls to the
				// throw below.
				if(!this.inUse)
				{
					this.inUse = true;
					this.onSuccess = onSuccess;
					// The request copies GameId, UsernameOrEmail and Password when CallAsync runs,
					// so changing them afterwards does not alter this request. onError goes to the
					// channel unchanged.
					this.Channel.Call<identifier5.identifier22, identifier5.identifier26, PlayerIOError>(400, new identifier5.identifier22
					{
						identifier23 = this.GameId,
						identifier24 = this.UsernameOrEmail,
						identifier25 = this.Password
					}, delegate(identifier5.identifier26 output)
					{
						// Convert runs before the callback check, so with a null onSuccess the
						// reply is still converted and the result dropped. The delegate reads the
						// onSuccess field, which was set just above from the parameter.
						T result = this.Convert(output);
						if(this.onSuccess != null)
							this.onSuccess(result);
					}, onError);
					return;
				}
				// Reached on a second CallAsync on the same instance; make a new caller for each
				// asynchronous request.
				throw new Exception("Caller already in use");
			}
		}
		/// <summary>
		/// Request message with a string (field 1) and two int32 varints (fields 2 and 3), built by
		/// identifier40 from GameId, Width and Height.
		/// </summary>
		public class identifier33 : identifier582
		{
			/// <summary>
			/// Starts as null, so on a fresh instance CalculateSize(null) matches at once and
			/// returns 0 without measuring any field.
			/// </summary>
			private object cachedSizeId;
			private int cachedSize;
			private string gameId;
			public string identifier34
			{
				get
				{
					return gameId;
				}
				set
				{
					gameId = value;
				}
			}
			private int width;
			public int identifier35
			{
				get
				{
					return width;
				}
				set
				{
					width = value;
				}
			}
			private int height;
			public int identifier36
			{
				get
				{
					return height;
				}
				set
				{
					height = value;
				}
			}
			public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
			{
				if(identifier34 != null)
				{
					writer.WriteTag(1, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier34);
				}
				// Zero ints are left out, as false bools are, and a reader keeps 0 when the field
				// is absent. For example, Width 0 and Height 480 write only field 1 (if set) and
				// field 3.
				if(identifier35 != 0)
				{
					writer.WriteTag(2, global::PlayerIOClient.Internal.MPB.identifier586.Varint);
					writer.WriteInt32(identifier35);
				}
				if(identifier36 != 0)
				{
					writer.WriteTag(3, global::PlayerIOClient.Internal.MPB.identifier586.Varint);
					writer.WriteInt32(identifier36);
				}
			}
			/// <summary>
			/// Same loop as the other messages: set fields by number, throw on a wrong wire type,
			/// skip unknown numbers.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader)
			{
				int fieldNumber;
				global::PlayerIOClient.Internal.MPB.identifier586 messageFormat;
				while(reader.ReadHeader(out fieldNumber, out messageFormat))
				{
					switch(fieldNumber)
					{
					case 1:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier34 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(1, "GameId");
					case 2:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.Varint)
						{
							identifier35 = reader.ReadInt32();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(2, "Width");
					case 3:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.Varint)
						{
							identifier36 = reader.ReadInt32();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(3, "Height");
					default:
						reader.Skip(fieldNumber, messageFormat);
						break;
					}
				}
			}
			/// <summary>
			/// Counts the same fields as Serialize under the same tests; a zero Width or Height
			/// adds nothing, matching its omission on the wire.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if(cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				if(identifier34 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier34);
				if(identifier35 != 0) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2) + global::PlayerIOClient.Internal.MPB.identifier607.GetInt32Size(identifier35);
				if(identifier36 != 0) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3) + global::PlayerIOClient.Internal.MPB.identifier607.GetInt32Size(identifier36);
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Reply message with two strings (fields 1 and 2), which identifier40 passes to Convert.
		/// </summary>
		public class identifier37 : identifier582
		{
			private object cachedSizeId;
			private int cachedSize;
			private string captchaKey;
			public string identifier38
			{
				get
				{
					return captchaKey;
				}
				set
				{
					captchaKey = value;
				}
			}
			private string captchaImageUrl;
			public string identifier39
			{
				get
				{
					return captchaImageUrl;
				}
				set
				{
					captchaImageUrl = value;
				}
			}
			public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
			{
				if(identifier38 != null)
				{
					writer.WriteTag(1, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier38);
				}
				if(identifier39 != null)
				{
					writer.WriteTag(2, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier39);
				}
			}
			public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader)
			{
				int fieldNumber;
				global::PlayerIOClient.Internal.MPB.identifier586 messageFormat;
				while(reader.ReadHeader(out fieldNumber, out messageFormat))
				{
					switch(fieldNumber)
					{
					case 1:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier38 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(1, "CaptchaKey");
					case 2:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier39 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(2, "CaptchaImageUrl");
					default:
						reader.Skip(fieldNumber, messageFormat);
						break;
					}
				}
			}
			/// <summary>
			/// Keyed by token identity like the other messages; a fresh instance given a null token
			/// returns 0 at once, because cachedSizeId starts null.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if(cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				if(identifier38 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier38);
				if(identifier39 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier39);
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Base for a caller that sends method 415 with an identifier33 built from GameId, Width
		/// and Height, and converts the identifier37 reply into T.
		/// </summary>
		public abstract class identifier40<T>
		{
			public identifier5 Channel;
			private bool inUse;
			private Callback<T> onSuccess;
			public string GameId;
			public int Width;
			public int Height;
			public abstract T Convert(identifier5.identifier37 output);
			/// <summary>
			/// Synchronous path; it leaves inUse alone and takes the field values current at the
			/// moment of the call.
			/// </summary>
			public T Call()
			{
				return this.Convert(this.Channel.Call<identifier5.identifier33, identifier5.identifier37, PlayerIOError>(415, new identifier5.identifier33
				{
					identifier34 = this.GameId,
					identifier35 = this.Width,
					identifier36 = this.Height
				}));
			}
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				// Same one-shot guard as identifier32: the first CallAsync sets inUse, and any
				// later call on this instance throws.
				if(!this.inUse)
				{
					this.inUse = true;
					this.onSuccess = onSuccess;
					this.Channel.Call<identifier5.identifier33, identifier5.identifier37, PlayerIOError>(415, new identifier5.identifier33
					{
						identifier34 = this.GameId,
						identifier35 = this.Width,
						identifier36 = this.Height
					}, delegate(identifier5.identifier37 output)
					{
						// Converts first and then invokes onSuccess only if non-null; a null
						// callback discards the converted result.
						T result = this.Convert(output);
						if(this.onSuccess != null)
							this.onSuccess(result);
					}, onError);
					return;
				}
				throw new Exception("Caller already in use");
			}
		}
		/// <summary>
		/// Request message with seven string fields (numbers 1 to 4 and 6 to 8) and a repeated
		/// nested identifier50 under number 5.
		/// </summary>
		public class identifier41 : identifier582
		{
			private object cachedSizeId;
			private int cachedSize;
			private string gameId;
			public string identifier42
			{
				get
				{
					return gameId;
				}
				set
				{
					gameId = value;
				}
			}
			private string username;
			public string identifier43
			{
				get
				{
					return username;
				}
				set
				{
					username = value;
				}
			}
			private string password;
			public string identifier44
			{
				get
				{
					return password;
				}
				set
				{
					password = value;
				}
			}
			private string email;
			public string identifier45
			{
				get
				{
					return email;
				}
				set
				{
					email = value;
				}
			}
			private string captchaKey;
			public string identifier46
			{
				get
				{
					return captchaKey;
				}
				set
				{
					captchaKey = value;
				}
			}
			private string captchaValue;
			public string identifier47
			{
				get
				{
					return captchaValue;
				}
				set
				{
					captchaValue = value;
				}
			}
			/// <summary>
			/// May be null. A null list and an empty list both encode to nothing, and after
			/// decoding it stays null unless field 5 appears.
			/// </summary>
			private List<identifier5.identifier50> extraData;
			public List<identifier5.identifier50> identifier48
			{
				get
				{
					return extraData;
				}
				set
				{
					extraData = value;
				}
			}
			private string partnerId;
			public string identifier49
			{
				get
				{
					return partnerId;
				}
				set
				{
					partnerId = value;
				}
			}
			public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
			{
				if(identifier42 != null)
				{
					writer.WriteTag(1, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier42);
				}
				if(identifier43 != null)
				{
					writer.WriteTag(2, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier43);
				}
				if(identifier44 != null)
				{
					writer.WriteTag(3, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier44);
				}
				if(identifier45 != null)
				{
					writer.WriteTag(4, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier45);
				}
				// Fields 6 and 7 are written before 5, so wire order follows code order rather
				// than field number. Decoding dispatches by number and does not care. When adding
				// a field, change Serialize and CalculateSize together.
				if(identifier46 != null)
				{
					writer.WriteTag(6, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier46);
				}
				if(identifier47 != null)
				{
					writer.WriteTag(7, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier47);
				}
				// Each non-null entry becomes its own length-delimited record tagged 5, and null
				// entries are skipped. For example, [a, null, b] writes two field-5 records.
				if(identifier48 != null && identifier48.Count > 0)
				{
					using(List<identifier5.identifier50>.Enumerator enumerator = identifier48.GetEnumerator())
					{
						while(enumerator.MoveNext())
						{
							identifier5.identifier50 current = enumerator.Current;
							if(current != null)
							{
								writer.WriteTag(5, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
								// Passes on the caller's token, the same one CalculateSize gave
								// the entry's GetMessageSize, so the size the entry cached under
								// that token belongs to this pass.
								writer.WriteMessage(current, sizeCacheId);
							}
						}
					}
				}
				if(identifier49 != null)
				{
					writer.WriteTag(8, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier49);
				}
			}
			public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader)
			{
				int fieldNumber;
				global::PlayerIOClient.Internal.MPB.identifier586 messageFormat;
				while(reader.ReadHeader(out fieldNumber, out messageFormat))
				{
					switch(fieldNumber)
					{
					case 1:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier42 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(1, "GameId");
					case 2:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier43 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(2, "Username");
					case 3:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier44 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(3, "Password");
					case 4:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier45 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(4, "Email");
					case 6:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier46 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(6, "CaptchaKey");
					case 7:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier47 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(7, "CaptchaValue");
					// Each field-5 record adds an entry rather than replacing the list. The list
					// is created on the first one, so decoding into an instance that already has
					// entries keeps them and appends more.
					case 5:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							if(identifier48 == null)
								identifier48 = new List<identifier5.identifier50>();
							// A new identifier50 per record keeps entries separate; ReadMessage
							// fills it from the nested bytes.
							identifier48.Add(reader.ReadMessage<identifier5.identifier50>(new identifier5.identifier50()));
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(5, "ExtraData");
					case 8:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier49 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(8, "PartnerId");
					default:
						reader.Skip(fieldNumber, messageFormat);
						break;
					}
				}
			}
			/// <summary>
			/// Mirrors Serialize field for field, including the tag-5 entries. A change to one
			/// method without the other makes the measured size differ from the bytes written.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if(cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				if(identifier42 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier42);
				if(identifier43 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier43);
				if(identifier44 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier44);
				if(identifier45 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(4) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier45);
				if(identifier46 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(6) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier46);
				if(identifier47 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(7) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier47);
				// Uses the same null test as Serialize. Each entry adds GetTagSize(5) +
				// GetMessageSize(entry, token), and the entry caches its own size under that
				// token.
				if(identifier48 != null && identifier48.Count > 0)
				{
					using(List<identifier5.identifier50>.Enumerator enumerator = identifier48.GetEnumerator())
					{
						while(enumerator.MoveNext())
						{
							identifier5.identifier50 current = enumerator.Current;
							if(current != null)
							{
								size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(5) + global::PlayerIOClient.Internal.MPB.identifier607.GetMessageSize(current, sizeCacheId);
							}
						}
					}
				}
				if(identifier49 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(8) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier49);
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Pair of two strings (fields 1 and 2) carried as the repeated entries of identifier41;
		/// either may be null, and then it is left out.
		/// </summary>
		public class identifier50 : identifier582
		{
			private object cachedSizeId;
			private int cachedSize;
			private string entryKey;
			public string identifier51
			{
				get
				{
					return entryKey;
				}
				set
				{
					entryKey = value;
				}
			}
			private string entryValue;
			public string identifier52
			{
				get
				{
					return entryValue;
				}
				set
				{
					entryValue = value;
				}
			}
			public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
			{
				if(identifier51 != null)
				{
					writer.WriteTag(1, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier51);
				}
				if(identifier52 != null)
				{
					writer.WriteTag(2, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier52);
				}
			}
			public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader)
			{
				int fieldNumber;
				global::PlayerIOClient.Internal.MPB.identifier586 messageFormat;
				while(reader.ReadHeader(out fieldNumber, out messageFormat))
				{
					switch(fieldNumber)
					{
					case 1:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier51 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(1, "Key");
					case 2:
						if(messageFormat == global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
						{
							identifier52 = reader.ReadString();
							break;
						}
						throw new global::PlayerIOClient.Internal.MPB.identifier601.identifier602(2, "Value");
					default:
						reader.Skip(fieldNumber, messageFormat);
						break;
					}
				}
			}
			/// <summary>
			/// Same identity-keyed cache as the other messages, so an entry measured twice under
			/// one token is computed only once.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if(cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				if(identifier51 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier51);
				if(identifier52 != null) size += global::PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2) + global::PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier52);
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		public partial class identifier53 : identifier582
		{
			private object cachedSizeId;
			private int cachedSize;
			private string token;
			public string identifier54
			{
				get
				{
					return token;
				}
				set
				{
					token = value;
				}
			}
			private string userId;
			public string identifier55
			{
				get
				{
					return userId;
				}
				set
				{
					userId = value;
				}
			}
			private bool showBranding;
			public bool identifier56
			{
				get
				{
					return showBranding;
				}
				set
				{
					showBranding = value;
				}
			}
			private string gameFSRedirectMap;
			public string identifier57
			{
				get
				{
					return gameFSRedirectMap;
				}
				set
				{
					gameFSRedirectMap = value;
				}
			}
			private string partnerId;
			public string identifier58
			{
				get
				{
					return partnerId;
				}
				set
				{
					partnerId = value;
				}
			}
			/// <summary>
			/// Uses the same field numbers and wire types as identifier26's Serialize: strings at
			/// 1, 2, 4 and 5, and a varint bool at 3. The two lay out equal values alike.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
			{
				if(identifier54 != null)
				{
					writer.WriteTag(1, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier54);
				}
				if(identifier55 != null)
				{
					writer.WriteTag(2, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier55);
				}
				// Written only when true; false is left out, as in identifier26.
				if(identifier56)
				{
					writer.WriteTag(3, global::PlayerIOClient.Internal.MPB.identifier586.Varint);
					writer.WriteBool(identifier56);
				}
				if(identifier57 != null)
				{
					writer.WriteTag(4, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier57);
				}
				if(identifier58 != null)
				{
					writer.WriteTag(5, global::PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
					writer.WriteString(identifier58);
				}
			}
		}
	}
}
