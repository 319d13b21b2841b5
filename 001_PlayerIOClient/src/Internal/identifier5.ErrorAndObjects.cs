/*
 * Defines the message classes that are written to and read from the MPB wire format, and the
 * caller classes that send those messages over a channel. Each caller builds a request object from
 * its public fields and passes it to `Channel.Call` with a numeric method id (513, 524 or 50) and
 * the request, response and error types. `Call` uses the response directly, while `CallAsync`
 * hands over a `success` callback that converts the response before the user's `onSuccess` runs.
 * Each message writes only the fields that are set, reads fields by number and skips numbers it
 * does not know. It also caches its computed size against the identity of the `sizeCacheId` token
 * it was given.
 */
using System;
using System.Collections.Generic;
using PlayerIOClient.Internal;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal {
public abstract partial class identifier5 {
	public abstract partial class identifier227<T> {
		public T Call() {
			// Synchronous path for method 513. The request carries `ClusterAccessKey` and
			// `GameCodeId`, and the `identifier225` reply is passed through the subclass's
			// `Convert` to produce the caller's result type.
			return Convert(Channel.Call<identifier5.identifier222, identifier5.identifier225, PlayerIOError>(513, new identifier5.identifier222() {
				identifier223 = ClusterAccessKey,
				identifier224 = GameCodeId
			}));
		}
		public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
			// A second `CallAsync` on the same instance throws here, because nothing shown clears
			// `inUse`. Each instance can therefore start at most one asynchronous call.
			if (inUse)
				throw new Exception("Caller already in use");
			inUse = true;
			// `onSuccess` must be stored before the request is sent, because `success` reads this
			// field when the reply arrives.
			this.onSuccess = onSuccess;
			Channel.Call<identifier5.identifier222, identifier5.identifier225, PlayerIOError>(513, new identifier5.identifier222() {
				identifier223 = ClusterAccessKey,
				identifier224 = GameCodeId
			}, success, onError);
		}
		/// <summary>
		/// Reply handler for the asynchronous path. `Convert` runs even when no success callback
		/// was supplied, so any exception it throws still surfaces with a null callback.
		/// </summary>
		void success(identifier5.identifier225 output) {
			T result = Convert(output);
			if (onSuccess != null)
				onSuccess(result);
		}
	}

	public partial class identifier228 : MPBSerializer {
		/// <summary>
		/// Holds the token from the last `CalculateSize` call. The comparison uses reference
		/// equality on `object`, so only the very same token instance hits the cache.
		/// </summary>
		object cachedSizeId;
		int cachedSize;
		string gp;
		string gq;
		public string identifier229 { get { return gp; } set { gp = value; } }
		public string identifier230 { get { return gq; } set { gq = value; } }
		public void Serialize(SerializerWriter writer, object sizeCacheId) {
			// Only null is treated as absent. An empty string is still written as tag 1 followed
			// by a zero-length value, and reading it back gives an empty string, not null.
			if (identifier229 != null) {
				writer.WriteTag(1, MPBWireType.LengthDelimited);
				writer.WriteString(identifier229);
			}
			if (identifier230 != null) {
				writer.WriteTag(2, MPBWireType.LengthDelimited);
				writer.WriteString(identifier230);
			}
		}
		public void Deserialize(SerializerReader reader) {
			int fieldNumber;
			MPBWireType wireType;
			// Reads headers until `ReadHeader` returns false. If a field number appears more than
			// once, the later value overwrites the earlier one.
			while (reader.ReadHeader(out fieldNumber, out wireType)) {
				switch (fieldNumber) {
				case 1:
					// Field 1 must be length-delimited. Any other wire type for a known field
					// number aborts the whole read with an exception naming the field.
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(1, "Username");
					identifier229 = reader.ReadString();
					break;
				case 2:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(2, "Password");
					identifier230 = reader.ReadString();
					break;
				default:
					// Unknown field numbers are skipped using their wire type. This lets the class
					// read messages that carry fields it does not define.
					reader.Skip(fieldNumber, wireType);
					break;
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			// Example: `CalculateSize(a)` computes and stores the size, and a second
			// `CalculateSize(a)` returns it without recomputing, even if the properties changed in
			// between. `CalculateSize(b)` recomputes. Use a fresh token after changing any field.
			if (cachedSizeId == sizeCacheId)
				return cachedSize;
			int size = 0;
			// The size mirrors `Serialize` exactly, counting a tag plus a string only for the
			// fields that `Serialize` writes. Both methods must be changed together.
			if (identifier229 != null)
				size += SerializerSize.GetTagSize(1) + SerializerSize.GetStringSize(identifier229);
			if (identifier230 != null)
				size += SerializerSize.GetTagSize(2) + SerializerSize.GetStringSize(identifier230);
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
	}

	public partial class identifier231 : MPBSerializer {
		object cachedSizeId;
		int cachedSize;
		string gr;
		string gs;
		public string identifier232 { get { return gr; } set { gr = value; } }
		public string identifier233 { get { return gs; } set { gs = value; } }
		public void Serialize(SerializerWriter writer, object sizeCacheId) {
			if (identifier232 != null) {
				writer.WriteTag(1, MPBWireType.LengthDelimited);
				writer.WriteString(identifier232);
			}
			if (identifier233 != null) {
				writer.WriteTag(2, MPBWireType.LengthDelimited);
				writer.WriteString(identifier233);
			}
		}
		public void Deserialize(SerializerReader reader) {
			int fieldNumber;
			MPBWireType wireType;
			while (reader.ReadHeader(out fieldNumber, out wireType)) {
				switch (fieldNumber) {
				case 1:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(1, "ClusterAccessKey");
					identifier232 = reader.ReadString();
					break;
				case 2:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(2, "Username");
					identifier233 = reader.ReadString();
					break;
				default:
					reader.Skip(fieldNumber, wireType);
					break;
				}
			}
		}
		/// <summary>
		/// Same caching rule as the other messages. A null string contributes nothing, which
		/// matches `Serialize` skipping it.
		/// </summary>
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId)
				return cachedSize;
			int size = 0;
			if (identifier232 != null)
				size += SerializerSize.GetTagSize(1) + SerializerSize.GetStringSize(identifier232);
			if (identifier233 != null)
				size += SerializerSize.GetTagSize(2) + SerializerSize.GetStringSize(identifier233);
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
	}

	public abstract partial class identifier234<T> {
		/// <summary>
		/// Must be set before `Call` or `CallAsync`, since both dereference it without a check.
		/// </summary>
		public identifier5 Channel;
		bool inUse;
		Callback<T> onSuccess;
		public string Username;
		public string Password;
		/// <summary>
		/// Subclasses turn the raw method-524 reply into the caller's result type. It is used by
		/// both the synchronous and the asynchronous path.
		/// </summary>
		public abstract T Convert(identifier5.identifier231 output);
		public T Call() {
			// Method 524 sends `Username` and `Password` as fields 1 and 2 of an `identifier228`,
			// and reads the reply as `identifier231`.
			return Convert(Channel.Call<identifier5.identifier228, identifier5.identifier231, PlayerIOError>(524, new identifier5.identifier228() {
				identifier229 = Username,
				identifier230 = Password
			}));
		}
		public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
			if (inUse)
				throw new Exception("Caller already in use");
			inUse = true;
			this.onSuccess = onSuccess;
			Channel.Call<identifier5.identifier228, identifier5.identifier231, PlayerIOError>(524, new identifier5.identifier228() {
				identifier229 = Username,
				identifier230 = Password
			}, success, onError);
		}
		void success(identifier5.identifier231 output) {
			T result = Convert(output);
			if (onSuccess != null)
				onSuccess(result);
		}
	}

	public partial class identifier235 : MPBSerializer {
		object cachedSizeId;
		int cachedSize;
		string gt;
		string gu;
		string gv;
		string gw;
		List<identifier5.identifier50> gx;
		public string identifier236 { get { return gt; } set { gt = value; } }
		public string identifier237 { get { return gu; } set { gu = value; } }
		public string identifier238 { get { return gv; } set { gv = value; } }
		public string identifier239 { get { return gw; } set { gw = value; } }
		public List<identifier5.identifier50> identifier240 { get { return gx; } set { gx = value; } }
		public void Serialize(SerializerWriter writer, object sizeCacheId) {
			if (identifier236 != null) {
				writer.WriteTag(1, MPBWireType.LengthDelimited);
				writer.WriteString(identifier236);
			}
			if (identifier237 != null) {
				writer.WriteTag(2, MPBWireType.LengthDelimited);
				writer.WriteString(identifier237);
			}
			if (identifier238 != null) {
				writer.WriteTag(3, MPBWireType.LengthDelimited);
				writer.WriteString(identifier238);
			}
			if (identifier239 != null) {
				writer.WriteTag(4, MPBWireType.LengthDelimited);
				writer.WriteString(identifier239);
			}
			// Field 5 is repeated, so each list entry is written as its own tag-5 message. Null
			// entries are skipped, and a null or empty list writes nothing at all.
			if (identifier240 != null && identifier240.Count > 0) {
				foreach (var item in identifier240) {
					if (item == null)
						continue;
					writer.WriteTag(5, MPBWireType.LengthDelimited);
					// Nested messages get the same `sizeCacheId`, so their sizes are cached
					// against the same token as the outer `CalculateSize` pass.
					writer.WriteMessage(item, sizeCacheId);
				}
			}
		}
		public void Deserialize(SerializerReader reader) {
			int fieldNumber;
			MPBWireType wireType;
			while (reader.ReadHeader(out fieldNumber, out wireType)) {
				switch (fieldNumber) {
				case 1:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(1, "Source");
					identifier236 = reader.ReadString();
					break;
				case 2:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(2, "Error");
					identifier237 = reader.ReadString();
					break;
				case 3:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(3, "Details");
					identifier238 = reader.ReadString();
					break;
				case 4:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(4, "Stacktrace");
					identifier239 = reader.ReadString();
					break;
				case 5:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(5, "ExtraData");
					// The list is created lazily on the first tag 5. A message with no extra
					// entries therefore reads back with a null list, not an empty one.
					if (identifier240 == null)
						identifier240 = new List<identifier5.identifier50>();
					// Each tag-5 occurrence appends one newly constructed `identifier50`, in the
					// order the entries appear on the wire.
					identifier240.Add(reader.ReadMessage<identifier5.identifier50>(new identifier5.identifier50()));
					break;
				default:
					reader.Skip(fieldNumber, wireType);
					break;
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId)
				return cachedSize;
			int size = 0;
			if (identifier236 != null)
				size += SerializerSize.GetTagSize(1) + SerializerSize.GetStringSize(identifier236);
			if (identifier237 != null)
				size += SerializerSize.GetTagSize(2) + SerializerSize.GetStringSize(identifier237);
			if (identifier238 != null)
				size += SerializerSize.GetTagSize(3) + SerializerSize.GetStringSize(identifier238);
			if (identifier239 != null)
				size += SerializerSize.GetTagSize(4) + SerializerSize.GetStringSize(identifier239);
			if (identifier240 != null && identifier240.Count > 0) {
				foreach (var item in identifier240) {
					// Skipping nulls here matches the skip in `Serialize`. Example: a list of `[x,
					// null, y]` writes two tag-5 entries, and the size counts exactly those two.
					if (item == null)
						continue;
					size += SerializerSize.GetTagSize(5) + SerializerSize.GetMessageSize(item, sizeCacheId);
				}
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
	}

	public partial class identifier241 : MPBSerializer {
		object cachedSizeId;
		int cachedSize;
		/// <summary>
		/// Empty message with no fields: it writes no bytes, and its size is always zero.
		/// </summary>
		public void Serialize(SerializerWriter writer, object sizeCacheId) {
		}
		public void Deserialize(SerializerReader reader) {
			int fieldNumber;
			MPBWireType wireType;
			// Every field in the input is skipped, so any reply body is accepted and discarded.
			while (reader.ReadHeader(out fieldNumber, out wireType)) {
				switch (fieldNumber) {
				default:
					reader.Skip(fieldNumber, wireType);
					break;
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId)
				return cachedSize;
			int size = 0;
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
	}

	public partial class identifier242 {
		public identifier5 Channel;
		bool inUse;
		Callback onSuccess;
		public string Source;
		public string Error;
		public string Details;
		public string Stacktrace;
		public Dictionary<string, string> ExtraData;
		/// <summary>
		/// Method 50 takes no result. The `identifier241` reply has no fields, so `Call` returns
		/// nothing.
		/// </summary>
		public void Call() {
			Channel.Call<identifier5.identifier235, identifier5.identifier241, PlayerIOError>(50, new identifier5.identifier235() {
				identifier236 = Source,
				identifier237 = Error,
				identifier238 = Details,
				identifier239 = Stacktrace,
				identifier240 = Converter.Convert(ExtraData)
			});
		}
		public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError) {
			if (inUse)
				throw new Exception("Caller already in use");
			inUse = true;
			this.onSuccess = onSuccess;
			Channel.Call<identifier5.identifier235, identifier5.identifier241, PlayerIOError>(50, new identifier5.identifier235() {
				identifier236 = Source,
				identifier237 = Error,
				identifier238 = Details,
				identifier239 = Stacktrace,
				identifier240 = Converter.Convert(ExtraData)
			}, success, onError);
		}
		/// <summary>
		/// The reply is ignored, and only the argument-less `onSuccess` is invoked, if one was
		/// given.
		/// </summary>
		void success(identifier5.identifier241 output) {
			if (onSuccess != null)
				onSuccess();
		}
	}

	public partial class identifier243 : MPBSerializer {
		object cachedSizeId;
		int cachedSize;
		List<identifier5.identifier246> gy;
		bool gz;
		public List<identifier5.identifier246> identifier244 { get { return gy; } set { gy = value; } }
		public bool identifier245 { get { return gz; } set { gz = value; } }
		public void Serialize(SerializerWriter writer, object sizeCacheId) {
			// Field 1 is repeated: each non-null `identifier246` is written under its own tag, and
			// null entries are dropped from the output.
			if (identifier244 != null && identifier244.Count > 0) {
				foreach (var item in identifier244) {
					if (item == null)
						continue;
					writer.WriteTag(1, MPBWireType.LengthDelimited);
					writer.WriteMessage(item, sizeCacheId);
				}
			}
			// The flag is written only when true. Reading a message without field 2 leaves the
			// default false, so the value round-trips.
			if (identifier245) {
				// The bool is sent with the Varint wire type, and `Deserialize` rejects field 2
				// with any other wire type.
				writer.WriteTag(2, MPBWireType.Varint);
				writer.WriteBool(identifier245);
			}
		}
		public void Deserialize(SerializerReader reader) {
			int fieldNumber;
			MPBWireType wireType;
			while (reader.ReadHeader(out fieldNumber, out wireType)) {
				switch (fieldNumber) {
				case 1:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(1, "Objects");
					if (identifier244 == null)
						identifier244 = new List<identifier5.identifier246>();
					// Entries accumulate in wire order, and the list stays null if field 1 never
					// appears.
					identifier244.Add(reader.ReadMessage<identifier5.identifier246>(new identifier5.identifier246()));
					break;
				case 2:
					if (wireType != MPBWireType.Varint)
						throw new MPBErrors.DeserializationException(2, "LoadExisting");
					identifier245 = reader.ReadBool();
					break;
				default:
					reader.Skip(fieldNumber, wireType);
					break;
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId)
				return cachedSize;
			int size = 0;
			if (identifier244 != null && identifier244.Count > 0) {
				foreach (var item in identifier244) {
					if (item == null)
						continue;
					size += SerializerSize.GetTagSize(1) + SerializerSize.GetMessageSize(item, sizeCacheId);
				}
			}
			// The bool is counted only when true, keeping the size in step with `Serialize`.
			if (identifier245)
				size += SerializerSize.GetTagSize(2) + SerializerSize.GetBoolSize(identifier245);
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
	}

	public partial class identifier246 : MPBSerializer {
		object cachedSizeId;
		int cachedSize;
		string ha;
		string hb;
		List<identifier5.identifier250> hc;
		public string identifier247 { get { return ha; } set { ha = value; } }
		public string identifier248 { get { return hb; } set { hb = value; } }
		public List<identifier5.identifier250> identifier249 { get { return hc; } set { hc = value; } }
		/// <summary>
		/// Holds two strings and a repeated list of `identifier250` entries under tags 1, 2 and 3.
		/// Labels in `Deserialize` name these fields `Table`, `Key` and `Properties`.
		/// </summary>
		public void Serialize(SerializerWriter writer, object sizeCacheId) {
			if (identifier247 != null) {
				writer.WriteTag(1, MPBWireType.LengthDelimited);
				writer.WriteString(identifier247);
			}
			if (identifier248 != null) {
				writer.WriteTag(2, MPBWireType.LengthDelimited);
				writer.WriteString(identifier248);
			}
			// Each non-null entry becomes a separate tag-3 message written with the shared size
			// token. A null or empty list produces no bytes.
			if (identifier249 != null && identifier249.Count > 0) {
				foreach (var item in identifier249) {
					if (item == null)
						continue;
					writer.WriteTag(3, MPBWireType.LengthDelimited);
					writer.WriteMessage(item, sizeCacheId);
				}
			}
		}
		public void Deserialize(SerializerReader reader) {
			int fieldNumber;
			MPBWireType wireType;
			while (reader.ReadHeader(out fieldNumber, out wireType)) {
				switch (fieldNumber) {
				case 1:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(1, "Table");
					identifier247 = reader.ReadString();
					break;
				case 2:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(2, "Key");
					identifier248 = reader.ReadString();
					break;
				case 3:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(3, "Properties");
					// The list is created on the first tag 3 and stays null when no properties are
					// present.
					if (identifier249 == null)
						identifier249 = new List<identifier5.identifier250>();
					identifier249.Add(reader.ReadMessage<identifier5.identifier250>(new identifier5.identifier250()));
					break;
				default:
					reader.Skip(fieldNumber, wireType);
					break;
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId)
				return cachedSize;
			int size = 0;
			if (identifier247 != null)
				size += SerializerSize.GetTagSize(1) + SerializerSize.GetStringSize(identifier247);
			if (identifier248 != null)
				size += SerializerSize.GetTagSize(2) + SerializerSize.GetStringSize(identifier248);
			if (identifier249 != null && identifier249.Count > 0) {
				foreach (var item in identifier249) {
					if (item == null)
						continue;
					size += SerializerSize.GetTagSize(3) + SerializerSize.GetMessageSize(item, sizeCacheId);
				}
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
	}

	public partial class identifier250 : MPBSerializer {
		object cachedSizeId;
		int cachedSize;
		string hd;
		identifier5.identifier253 he;
		/// <summary>
		/// `identifier251` is a string at tag 1, and `identifier252` is a nested `identifier253` at
		/// tag 2.
		/// </summary>
		public string identifier251 { get { return hd; } set { hd = value; } }
		public identifier5.identifier253 identifier252 { get { return he; } set { he = value; } }
		public void Serialize(SerializerWriter writer, object sizeCacheId) {
			if (identifier251 != null) {
				writer.WriteTag(1, MPBWireType.LengthDelimited);
				writer.WriteString(identifier251);
			}
			// A null nested value is omitted entirely. Otherwise it is written length-delimited
			// under tag 2 with the caller's size token.
			if (identifier252 != null) {
				writer.WriteTag(2, MPBWireType.LengthDelimited);
				writer.WriteMessage(identifier252, sizeCacheId);
			}
		}
		public void Deserialize(SerializerReader reader) {
			int fieldNumber;
			MPBWireType wireType;
			while (reader.ReadHeader(out fieldNumber, out wireType)) {
				switch (fieldNumber) {
				case 1:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(1, "Name");
					identifier251 = reader.ReadString();
					break;
				case 2:
					if (wireType != MPBWireType.LengthDelimited)
						throw new MPBErrors.DeserializationException(2, "Value");
					// Tag 2 is read as a whole `identifier253`. A repeated tag 2 replaces the
					// earlier value rather than merging with it.
					identifier252 = reader.ReadMessage<identifier5.identifier253>(new identifier5.identifier253());
					break;
				default:
					reader.Skip(fieldNumber, wireType);
					break;
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId)
				return cachedSize;
			int size = 0;
			if (identifier251 != null)
				size += SerializerSize.GetTagSize(1) + SerializerSize.GetStringSize(identifier251);
			// The nested size is added with the same `sizeCacheId` that `Serialize` passes to
			// `WriteMessage` for the same value.
			if (identifier252 != null)
				size += SerializerSize.GetTagSize(2) + SerializerSize.GetMessageSize(identifier252, sizeCacheId);
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
	}

	public partial class identifier253 : MPBSerializer {
		object cachedSizeId;
		int cachedSize;
		/// <summary>
		/// Holds one backing field per value type: an `identifier276`, a string, `int`, `uint`, two
		/// `long`, `bool`, `float`, `double` and `byte[]`, plus two lists.
		/// </summary>
		identifier5.identifier276 hf;
		string hg;
		int hh;
		uint hi;
		long hj;
		bool hk;
		float hl;
		double hm;
		byte[] hn;
		long ho;
		List<identifier5.identifier266> hp;
		/// <summary>
		/// `hq` lists `identifier250` entries, and each `identifier250` can hold another
		/// `identifier253`. Values can therefore nest to any depth through this pair of types.
		/// </summary>
		List<identifier5.identifier250> hq;
		public identifier5.identifier276 identifier254 { get { return hf; } set { hf = value; } }
		public string identifier255 { get { return hg; } set { hg = value; } }
		public int identifier256 { get { return hh; } set { hh = value; } }
		public uint identifier257 { get { return hi; } set { hi = value; } }
		public long identifier258 { get { return hj; } set { hj = value; } }
		public bool identifier259 { get { return hk; } set { hk = value; } }
		public float identifier260 { get { return hl; } set { hl = value; } }
		public double identifier261 { get { return hm; } set { hm = value; } }
		public byte[] identifier262 { get { return hn; } set { hn = value; } }
		public long identifier263 { get { return ho; } set { ho = value; } }
	}
}}
