/*
 * Builds request messages in protocol-buffer wire form, sends them, and decodes the replies. Each
 * caller class copies its public Table, Index, value-list and Limit fields into a request message.
 * It passes that message to Channel.Call with a fixed method number (94, 97 or 100). The caller
 * then returns the decoded reply or delivers it to a callback; caller<T> and caller2 first run it
 * through Convert. Every message class implements Serialize, Deserialize and CalculateSize the
 * same way: null and default values are omitted, each element of a repeated field gets its own
 * tag, unknown tags are skipped, and sizes are cached per sizeCacheId object.
 */
using System;
using System.Collections.Generic;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal {
	
	public abstract partial class Indexes {
		
		public abstract partial class caller<T> {
			/// <summary>
			/// Sets the inUse guard and stores the success callback. It then issues method 94 with
			/// a request built from this caller's Table, Index, IndexValue and Limit. The reply
			/// goes to success, and errors go straight to onError without passing through this
			/// class.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
				// A second CallAsync on the same instance throws before any request is sent.
				if (inUse) {
					throw new Exception("Caller already in use");
				} else {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call(94, new input
					{
						Table = Table,
						Index = Index,
						IndexValue = IndexValue,
						Limit = Limit,
					}, new Callback<output>(success), onError);
				}
			}

			/// <summary>
			/// Convert runs on every reply even when no success callback was given, so its work and
			/// any exception it throws still happen; only the delivery is skipped when onSuccess is
			/// null.
			/// </summary>
			void success(output output) {
				var convValue = Convert(output);
				if (onSuccess != null) onSuccess(convValue);
			}
		}

		/// <summary>
		/// Caller for method 97. Its request parameters are public fields read at the moment Call
		/// or CallAsync runs, so later changes affect only later calls. Subclasses supply Convert
		/// to turn the output2 reply into T.
		/// </summary>
		public abstract class caller2<T> {
			public Indexes Channel;
			/// <summary>
			/// Set by CallAsync and cleared nowhere in this class, so an instance accepts one
			/// asynchronous call; the synchronous Call does not look at it.
			/// </summary>
			bool inUse = false;
			Callback<T> onSuccess;

			public string Table;
			public string Index;
			/// <summary>
			/// The request message receives these same list objects, not copies, and serializes
			/// whatever they hold when it is written.
			/// </summary>
			public List<IndexValue> StartIndexValue;
			public List<IndexValue> StopIndexValue;
			/// <summary>
			/// Zero leaves field 5 out of the request entirely, as input2.Serialize skips a default
			/// Limit.
			/// </summary>
			public Int32 Limit;
			public abstract T Convert(output2 output);
			/// <summary>
			/// Blocks on the channel's synchronous overload and converts the output2 it returns.
			/// The inUse guard is not checked here, so Call can be repeated and can run while a
			/// CallAsync is pending.
			/// </summary>
			public T Call() {
					return Convert(Channel.Call<input2, output2, PlayerIOError>(97, new input2
					{
						Table = Table,
						Index = Index,
						StartIndexValue = StartIndexValue,
						StopIndexValue = StopIndexValue,
						Limit = Limit,
					}));
			}

			/// <summary>
			/// Sends the same request as Call, but the reply is routed through success instead of
			/// being returned.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
				if (inUse) {
					throw new Exception("Caller already in use");
				} else {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call(97, new input2
					{
						Table = Table,
						Index = Index,
						StartIndexValue = StartIndexValue,
						StopIndexValue = StopIndexValue,
						Limit = Limit,
					}, new Callback<output2>(success), onError);
				}
			}

			void success(output2 output) {
				var convValue = Convert(output);
				if (onSuccess != null) onSuccess(convValue);
			}
		}

		/// <summary>
		/// Request body for method 97. Fields 1 and 2 are strings, 3 and 4 repeat one embedded
		/// IndexValue message per list element, and 5 is a varint.
		/// </summary>
		public class input2 : IMessage {
			string fieldTable;
			string fieldIndex;
			List<IndexValue> fieldStartIndexValue;
			List<IndexValue> fieldStopIndexValue;
			Int32 fieldLimit;
			public string Table {
				get { return fieldTable; }
				set { fieldTable = value; }
			}
			public string Index {
				get { return fieldIndex; }
				set { fieldIndex = value; }
			}

			public List<IndexValue> StartIndexValue {
				get { return fieldStartIndexValue; }
				set { fieldStartIndexValue = value; }
			}

			public List<IndexValue> StopIndexValue {
				get { return fieldStopIndexValue; }
				set { fieldStopIndexValue = value; }
			}

			public Int32 Limit {
				get { return fieldLimit; }
				set { fieldLimit = value; }
			}

			/// <summary>
			/// Writes only fields that carry a value. Null strings, null or empty lists, null list
			/// elements and a zero Limit produce no bytes, so a reader sees them as absent.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Table != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Table);
				}
				if (Index != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(Index);
				}
				// Each element gets its own tag 3 and length-prefixed body, so a list of three
				// values costs three tags.
				if (StartIndexValue != null && StartIndexValue.Count > 0)
				{
					foreach (IndexValue part in StartIndexValue)
					{
						if (part != null)
						{
							writer.WriteTag(3, WireType.LengthDelimited);
							// sizeCacheId is passed down so the nested message can reuse a length
							// already computed for it by CalculateSize with the same id.
							writer.WriteMessage(part, sizeCacheId);
						}
					}
				}
				if (StopIndexValue != null && StopIndexValue.Count > 0)
				{
					foreach (IndexValue part in StopIndexValue)
					{
						if (part != null)
						{
							writer.WriteTag(4, WireType.LengthDelimited);
							writer.WriteMessage(part, sizeCacheId);
						}
					}
				}
				// Zero is not written; Deserialize leaves Limit at zero when field 5 is absent, so
				// the default round-trips.
				if (Limit != default(Int32))
				{
					writer.WriteTag(5, WireType.Varint);
					writer.WriteInt32(Limit);
				}
				
			}

			/// <summary>
			/// Reads headers until ReadHeader returns false. Each known tag must come with its
			/// expected wire type, or FieldNotMappable is thrown. Unknown tags are skipped, so a
			/// message with extra fields still decodes.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				bool loop = true;
				while (loop)
				{
					int tag;
					WireType type;
					if (reader.ReadHeader(out tag, out type))
					{
						switch (tag)
						{
							case 1:
								if (type == WireType.LengthDelimited)
								{
									Table = reader.ReadString();
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(1, "Table");
								}
								break;
							case 2:
								if (type == WireType.LengthDelimited)
								{
									Index = reader.ReadString();
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(2, "Index");
								}
								break;
							case 3:
								if (type == WireType.LengthDelimited)
								{
									// The list is created only when the first tag 3 arrives, so an
									// absent field leaves StartIndexValue null rather than empty.
									// On an instance that already holds a list, new values are
									// appended to it.
									if (StartIndexValue == null)
									{
										StartIndexValue = new List<IndexValue>();
									}
									// A fresh IndexValue is filled for each tag, so repeated tags
									// build the list in wire order.
									StartIndexValue.Add(reader.ReadMessage<IndexValue>(new IndexValue()));
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(3, "StartIndexValue");
								}
								break;
							case 4:
								if (type == WireType.LengthDelimited)
								{
									if (StopIndexValue == null)
									{
										StopIndexValue = new List<IndexValue>();
									}
									StopIndexValue.Add(reader.ReadMessage<IndexValue>(new IndexValue()));
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(4, "StopIndexValue");
								}
								break;
							case 5:
								if (type == WireType.Varint)
								{
									Limit = reader.ReadInt32();
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(5, "Limit");
								}
								break;
							default:
								reader.Skip(tag, type);
								break;
						}
					}
					else
					{
						loop = false;
					}
				}
			}
			object cachedSizeId = null;
			int cachedSize = 0;
			/// <summary>
			/// Returns the byte count of exactly what Serialize writes, mirroring its null, empty
			/// and zero checks. The result is cached against the sizeCacheId object by reference. A
			/// repeat call with the same id returns the stored size even if fields changed since,
			/// so a new id is needed after edits.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				if (Table != null)
				{
					size += WireFormat.GetTagSize(1) + WireFormat.GetStringSize(Table);
				}
				if (Index != null)
				{
					size += WireFormat.GetTagSize(2) + WireFormat.GetStringSize(Index);
				}
				if (StartIndexValue != null && StartIndexValue.Count > 0)
				{
					foreach (IndexValue part in StartIndexValue)
					{
						if (part != null)
						{
							size += WireFormat.GetTagSize(3) + WireFormat.GetMessageSize(part, sizeCacheId);
						}
					}
				}
				if (StopIndexValue != null && StopIndexValue.Count > 0)
				{
					foreach (IndexValue part in StopIndexValue)
					{
						if (part != null)
						{
							size += WireFormat.GetTagSize(4) + WireFormat.GetMessageSize(part, sizeCacheId);
						}
					}
				}
				if (Limit != default(Int32))
				{
					// For Limit 300, the tag for field 5 takes one byte and the varint takes two
					// (300 needs nine bits, seven fit per byte), adding 3 bytes.
					size += WireFormat.GetTagSize(5) + WireFormat.GetInt32Size(Limit);
				}
				
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}


		}

		/// <summary>
		/// Reply for method 97: a repeated field 1 of StartIndex messages in arrival order. When
		/// the reply has no field 1, Objects stays null, so Convert implementations meet null as
		/// well as non-empty lists.
		/// </summary>
		public class output2 : IMessage {
			List<StartIndex> fieldObjects;
			public List<StartIndex> Objects {
				get { return fieldObjects; }
				set { fieldObjects = value; }
			}

			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Objects != null && Objects.Count > 0)
				{
					foreach (StartIndex part in Objects)
					{
						if (part != null)
						{
							writer.WriteTag(1, WireType.LengthDelimited);
							writer.WriteMessage(part, sizeCacheId);
						}
					}
				}
				
			}

			public void Deserialize(MessageReader reader)
			{
				bool loop = true;
				while (loop)
				{
					int tag;
					WireType type;
					if (reader.ReadHeader(out tag, out type))
					{
						switch (tag)
						{
							case 1:
								if (type == WireType.LengthDelimited)
								{
									if (Objects == null)
									{
										Objects = new List<StartIndex>();
									}
									Objects.Add(reader.ReadMessage<StartIndex>(new StartIndex()));
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(1, "Objects");
								}
								break;
							default:
								reader.Skip(tag, type);
								break;
						}
					}
					else
					{
						loop = false;
					}
				}
			}
			object cachedSizeId = null;
			int cachedSize = 0;
			/// <summary>
			/// Sums one tag plus one length-prefixed body for each non-null entry of Objects, under
			/// the same per-id caching as input2.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				if (Objects != null && Objects.Count > 0)
				{
					foreach (StartIndex part in Objects)
					{
						if (part != null)
						{
							size += WireFormat.GetTagSize(1) + WireFormat.GetMessageSize(part, sizeCacheId);
						}
					}
				}
				
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}


		}


		/// <summary>
		/// Caller for method 100. It sends Table, Index and the start and stop lists with no limit.
		/// Its reply type output4 has no fields, so completion is the only result.
		/// </summary>
		public class caller4 {
			public Indexes Channel;
			bool inUse = false;
			Callback onSuccess;

			public string Table;
			public string Index;
			public List<IndexValue> StartIndexValue;
			public List<IndexValue> StopIndexValue;
			/// <summary>
			/// Uses the synchronous overload and discards the empty output4 it returns.
			/// </summary>
			public void Call() {
					Channel.Call<input5, output4, PlayerIOError>(100, new input5
					{
						Table = Table,
						Index = Index,
						StartIndexValue = StartIndexValue,
						StopIndexValue = StopIndexValue,
					});
			}

			/// <summary>
			/// Takes a parameterless success callback because there is nothing to convert. The same
			/// single-use guard as caller2 applies.
			/// </summary>
			public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError) {
				if (inUse) {
					throw new Exception("Caller already in use");
				} else {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call(100, new input5
					{
						Table = Table,
						Index = Index,
						StartIndexValue = StartIndexValue,
						StopIndexValue = StopIndexValue,
					}, new Callback<output4>(success), onError);
				}
			}

			/// <summary>
			/// The output4 argument is ignored; its arrival is what signals success.
			/// </summary>
			void success(output4 output) {
				if (onSuccess != null) onSuccess();
			}
		}


		/// <summary>
		/// Request body for method 100. Fields 1 to 4 have the same layout as input2, but there is
		/// no field 5, so no limit can be expressed.
		/// </summary>
		public class input5 : IMessage {
			string fieldTable;
			string fieldIndex;
			List<IndexValue> fieldStartIndexValue;
			List<IndexValue> fieldStopIndexValue;
			public string Table {
				get { return fieldTable; }
				set { fieldTable = value; }
			}
			public string Index {
				get { return fieldIndex; }
				set { fieldIndex = value; }
			}

			public List<IndexValue> StartIndexValue {
				get { return fieldStartIndexValue; }
				set { fieldStartIndexValue = value; }
			}

			public List<IndexValue> StopIndexValue {
				get { return fieldStopIndexValue; }
				set { fieldStopIndexValue = value; }
			}

			/// <summary>
			/// Same omission rules as input2.Serialize: null strings, null or empty lists and null
			/// elements write nothing.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Table != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Table);
				}
				if (Index != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(Index);
				}
				if (StartIndexValue != null && StartIndexValue.Count > 0)
				{
					foreach (IndexValue part in StartIndexValue)
					{
						if (part != null)
						{
							writer.WriteTag(3, WireType.LengthDelimited);
							writer.WriteMessage(part, sizeCacheId);
						}
					}
				}
				if (StopIndexValue != null && StopIndexValue.Count > 0)
				{
					foreach (IndexValue part in StopIndexValue)
					{
						if (part != null)
						{
							writer.WriteTag(4, WireType.LengthDelimited);
							writer.WriteMessage(part, sizeCacheId);
						}
					}
				}
				
			}

			/// <summary>
			/// A field 5 sent by a peer falls into the default branch and is skipped, since this
			/// message defines no Limit.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				bool loop = true;
				while (loop)
				{
					int tag;
					WireType type;
					if (reader.ReadHeader(out tag, out type))
					{
						switch (tag)
						{
							case 1:
								if (type == WireType.LengthDelimited)
								{
									Table = reader.ReadString();
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(1, "Table");
								}
								break;
							case 2:
								if (type == WireType.LengthDelimited)
								{
									Index = reader.ReadString();
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(2, "Index");
								}
								break;
							case 3:
								if (type == WireType.LengthDelimited)
								{
									if (StartIndexValue == null)
									{
										StartIndexValue = new List<IndexValue>();
									}
									StartIndexValue.Add(reader.ReadMessage<IndexValue>(new IndexValue()));
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(3, "StartIndexValue");
								}
								break;
							case 4:
								if (type == WireType.LengthDelimited)
								{
									if (StopIndexValue == null)
									{
										StopIndexValue = new List<IndexValue>();
									}
									StopIndexValue.Add(reader.ReadMessage<IndexValue>(new IndexValue()));
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(4, "StopIndexValue");
								}
								break;
							default:
								reader.Skip(tag, type);
								break;
						}
					}
					else
					{
						loop = false;
					}
				}
			}
			object cachedSizeId = null;
			int cachedSize = 0;
			/// <summary>
			/// Mirrors Serialize field by field and caches the total against sizeCacheId by
			/// reference, as input2 does.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				if (Table != null)
				{
					size += WireFormat.GetTagSize(1) + WireFormat.GetStringSize(Table);
				}
				if (Index != null)
				{
					size += WireFormat.GetTagSize(2) + WireFormat.GetStringSize(Index);
				}
				if (StartIndexValue != null && StartIndexValue.Count > 0)
				{
					foreach (IndexValue part in StartIndexValue)
					{
						if (part != null)
						{
							size += WireFormat.GetTagSize(3) + WireFormat.GetMessageSize(part, sizeCacheId);
						}
					}
				}
				if (StopIndexValue != null && StopIndexValue.Count > 0)
				{
					foreach (IndexValue part in StopIndexValue)
					{
						if (part != null)
						{
							size += WireFormat.GetTagSize(4) + WireFormat.GetMessageSize(part, sizeCacheId);
						}
					}
				}
				
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}


		}

		/// <summary>
		/// Empty message. Serialize writes nothing and CalculateSize yields 0. Deserialize skips
		/// every field it meets, so any well-formed body decodes to this same empty object.
		/// </summary>
		public class output4 : IMessage {
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				
			}

			public void Deserialize(MessageReader reader)
			{
				bool loop = true;
				while (loop)
				{
					int tag;
					WireType type;
					if (reader.ReadHeader(out tag, out type))
					{
						switch (tag)
						{
							default:
								reader.Skip(tag, type);
								break;
						}
					}
					else
					{
						loop = false;
					}
				}
			}
			object cachedSizeId = null;
			int cachedSize = 0;
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}


		}

		/// <summary>
		/// Two unsigned varint fields, Page as 1 and PageSize as 2, each omitted when zero, so a
		/// zero value and an absent one look the same on the wire.
		/// </summary>
		public class input6 : IMessage {
			UInt32 fieldPage;
			UInt32 fieldPageSize;
			public UInt32 Page {
				get { return fieldPage; }
				set { fieldPage = value; }
			}
			public UInt32 PageSize {
				get { return fieldPageSize; }
				set { fieldPageSize = value; }
			}

			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Page != default(UInt32))
				{
					writer.WriteTag(1, WireType.Varint);
					writer.WriteUInt32(Page);
				}
				if (PageSize != default(UInt32))
				{
					writer.WriteTag(2, WireType.Varint);
					writer.WriteUInt32(PageSize);
				}
				
			}

			public void Deserialize(MessageReader reader)
			{
				bool loop = true;
				while (loop)
				{
					int tag;
					WireType type;
					if (reader.ReadHeader(out tag, out type))
					{
						switch (tag)
						{
							case 1:
								if (type == WireType.Varint)
								{
									Page = reader.ReadUInt32();
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(1, "Page");
								}
								break;
							case 2:
								if (type == WireType.Varint)
								{
									PageSize = reader.ReadUInt32();
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(2, "PageSize");
								}
								break;
							default:
								reader.Skip(tag, type);
								break;
						}
					}
					else
					{
						loop = false;
					}
				}
			}
			object cachedSizeId = null;
			int cachedSize = 0;
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				if (Page != default(UInt32))
				{
					// Page 5 costs one tag byte plus one varint byte, 2 in total; Page 128 needs a
					// two-byte varint, giving 3.
					size += WireFormat.GetTagSize(1) + WireFormat.GetUInt32Size(Page);
				}
				if (PageSize != default(UInt32))
				{
					size += WireFormat.GetTagSize(2) + WireFormat.GetUInt32Size(PageSize);
				}
				
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}


		}

		/// <summary>
		/// Repeated field 1 of Index messages, kept in wire order. Entries stays null when the
		/// reply holds none.
		/// </summary>
		public class output5 : IMessage {
			List<Index> fieldEntries;
			public List<Index> Entries {
				get { return fieldEntries; }
				set { fieldEntries = value; }
			}

			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Entries != null && Entries.Count > 0)
				{
					foreach (Index part in Entries)
					{
						if (part != null)
						{
							writer.WriteTag(1, WireType.LengthDelimited);
							writer.WriteMessage(part, sizeCacheId);
						}
					}
				}
				
			}

			public void Deserialize(MessageReader reader)
			{
				bool loop = true;
				while (loop)
				{
					int tag;
					WireType type;
					if (reader.ReadHeader(out tag, out type))
					{
						switch (tag)
						{
							case 1:
								if (type == WireType.LengthDelimited)
								{
									if (Entries == null)
									{
										Entries = new List<Index>();
									}
									Entries.Add(reader.ReadMessage<Index>(new Index()));
								}
								else
								{
									throw new ProtocolBufferException.FieldNotMappable(1, "Entries");
								}
								break;
							default:
								reader.Skip(tag, type);
								break;
						}
					}
					else
					{
						loop = false;
					}
				}
			}
			object cachedSizeId = null;
			int cachedSize = 0;
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				if (Entries != null && Entries.Count > 0)
				{
					foreach (Index part in Entries)
					{
						if (part != null)
						{
							size += WireFormat.GetTagSize(1) + WireFormat.GetMessageSize(part, sizeCacheId);
						}
					}
				}
				
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}


		}

		public partial class Index : IMessage {
			/// <summary>
			/// The same size-cache pair as the other messages, keyed by the identity of a
			/// sizeCacheId object.
			/// </summary>
			object cachedSizeId = null;
			int cachedSize = 0;
			/// <summary>
			/// Wire layout: Result is varint field 1, TableId string 2, SequenceNumber 64-bit
			/// varint 3, Parts repeated string 4, and IndexedValues, Location and Data strings 5 to
			/// 7.
			/// </summary>
			Int32 fieldResult;
			string fieldTableId;
			long fieldSequenceNumber;
			List<string> fieldParts;
			string fieldIndexedValues;
			string fieldLocation;
			string fieldData;
			public Int32 Result {
				get { return fieldResult; }
				set { fieldResult = value; }
			}
			public string TableId {
				get { return fieldTableId; }
				set { fieldTableId = value; }
			}

			public long SequenceNumber {
				get { return fieldSequenceNumber; }
				set { fieldSequenceNumber = value; }
			}

			public List<string> Parts {
				get { return fieldParts; }
				set { fieldParts = value; }
			}

			public string IndexedValues {
				get { return fieldIndexedValues; }
				set { fieldIndexedValues = value; }
			}
			public string Location {
				get { return fieldLocation; }
				set { fieldLocation = value; }
			}
			public string Data {
				get { return fieldData; }
				set { fieldData = value; }
			}

			/// <summary>
			/// Writes fields in number order. A zero Result, a zero SequenceNumber, null strings
			/// and null Parts entries are omitted. An empty string is still written, since only
			/// null is tested.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Result != default(Int32))
				{
					writer.WriteTag(1, WireType.Varint);
					writer.WriteInt32(Result);
				}
				if (TableId != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(TableId);
				}
				if (SequenceNumber != default(long))
				{
					writer.WriteTag(3, WireType.Varint);
					writer.WriteInt64(SequenceNumber);
				}
				// Each non-null entry becomes its own tag 4 string. A null in the middle of Parts
				// is dropped, so a reader rebuilds a shorter list with the later entries shifted
				// down.
				if (Parts != null && Parts.Count > 0)
				{
					foreach (string part in Parts)
					{
						if (part != null)
						{
							writer.WriteTag(4, WireType.LengthDelimited);
							writer.WriteString(part);
						}
					}
				}
				if (IndexedValues != null)
				{
					writer.WriteTag(5, WireType.LengthDelimited);
					writer.WriteString(IndexedValues);
				}
				if (Location != null)
				{
					writer.WriteTag(6, WireType.LengthDelimited);
					writer.WriteString(Location);
				}
				if (Data != null)
				{
					writer.WriteTag(7, WireType.LengthDelimited);
					writer.WriteString(Data);
				}
				
			}
		}
	}
}
