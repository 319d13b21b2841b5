/*
 * Defines the wire messages and call wrappers for several DatabaseV2 requests: updates built from
 * change sets, object removal, fetching the player object, and index queries. Each message class
 * writes only its non-default fields as numbered tagged entries, reads them back field by field,
 * and reports its encoded length through CalculateSize. Nested messages receive the same
 * sizeCacheId in both Serialize and CalculateSize, so one token covers a whole tree. Caller
 * classes copy their public fields into a fresh request, send it through Channel.Call under a
 * fixed method number, and pass the typed reply to Convert or a callback.
 */
using System;
using System.Collections.Generic;

namespace PlayerIOClient.Internal
{
	public abstract partial class DatabaseV2
	{
		#region Message types
		/// <summary>
		/// UpdateMessage
		/// </summary>
		public class UpdateMessage : PlayerIOClient.Internal.MPB.Message
		{
			/// <summary>
			/// Reference of the token passed to the last CalculateSize run and the total it
			/// produced. A later call with the same object returns cachedSize without walking the
			/// fields. The field starts as null, so a null token on a message that was never sized
			/// matches and yields the initial 0.
			/// </summary>
			private System.Object cachedSizeId;
			private int cachedSize;

			/// <summary>
			/// Written only when it differs from the enum's zero value, so zero and absent read
			/// back the same.
			/// </summary>
			private PlayerIOClient.Internal.DatabaseV2.LockType lockType;
			/// <summary>
			/// Each non-null entry becomes its own field-2 entry in list order; null entries are
			/// dropped on write.
			/// </summary>
			private System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.ChangeSetMessage> changesets;
			private bool createIfMissing;

			public PlayerIOClient.Internal.DatabaseV2.LockType LockType {
				get { return lockType; } 
				set { lockType = value; }
			}

			public System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.ChangeSetMessage> Changesets {
				get { return changesets; } 
				set { changesets = value; }
			}

			public bool CreateIfMissing {
				get { return createIfMissing; } 
				set { createIfMissing = value; }
			}


			/// <summary>
			/// Writes fields in number order 1, 2, 3 and leaves out any field still at its default:
			/// zero lock type, null or empty list, null entries, false flag. A default message
			/// therefore serializes to nothing. The skip conditions here mirror CalculateSize line
			/// for line, so keep them in step or the computed size will not match the bytes
			/// written.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, System.Object sizeCacheId)
			{
				if (LockType != (PlayerIOClient.Internal.DatabaseV2.LockType)0) {
					writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireFormat.Varint);
					writer.WriteInt32((Int32)LockType);
				}
				// An empty list writes nothing, so after a round trip it comes back as null, not
				// as an empty list.
				if (Changesets != null && Changesets.Count > 0) {
					foreach (PlayerIOClient.Internal.DatabaseV2.ChangeSetMessage item in Changesets) {
						if (item != null) {
							writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
							writer.WriteMessage(item, sizeCacheId);
						}
					}
				}
				if (CreateIfMissing) {
					writer.WriteTag(3, PlayerIOClient.Internal.MPB.WireFormat.Varint);
					writer.WriteBool(CreateIfMissing);
				}
			}

			/// <summary>
			/// Reads headers until ReadHeader returns false and dispatches on the field number.
			/// Scalar fields take the last value seen. Repeated fields are appended to any list
			/// already present, so reading into an instance that already holds changesets adds to
			/// them. A known field number with the wrong wire type throws WireTypeException naming
			/// the field.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
			{
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireFormat wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
					case 1:
						// Field 1 is accepted only with raw wire type 0; any other type throws.
						if(wireType == 0) {
							LockType = (PlayerIOClient.Internal.DatabaseV2.LockType)reader.ReadInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(1, "LockType");
						}
						break;
					case 2:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							// The list is created lazily on the first field-2 entry, so a message
							// without changesets keeps Changesets null.
							if (Changesets == null)
								Changesets = new System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.ChangeSetMessage>();
							// Each entry is read into a new ChangeSetMessage, so entries never
							// share state.
							Changesets.Add(reader.ReadMessage<PlayerIOClient.Internal.DatabaseV2.ChangeSetMessage>(new PlayerIOClient.Internal.DatabaseV2.ChangeSetMessage()));
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(2, "Changesets");
						}
						break;
					case 3:
						if(wireType == 0) {
							CreateIfMissing = reader.ReadBool();
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(3, "CreateIfMissing");
						}
						break;
				// Unknown field numbers are handed to reader.Skip instead of raising an error.
				default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}

			/// <summary>
			/// Sums tag size plus value size for exactly the fields Serialize would write, then
			/// caches the total under sizeCacheId. Example: LockType zero, CreateIfMissing false,
			/// Changesets with two non-null entries and one null gives GetTagSize(2) plus
			/// GetMessageSize for each of the two entries. The null adds nothing, just as Serialize
			/// skips it.
			/// </summary>
			public int CalculateSize(System.Object sizeCacheId)
			{
				// Reference comparison. The cache is keyed only by the token, not by field values,
				// so after changing a property the caller must size with a new token to get a
				// fresh total.
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				}

				int totalSize = 0;
				if (LockType != (PlayerIOClient.Internal.DatabaseV2.LockType)0) {
					totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetInt32Size((Int32)LockType);
				}
				if (Changesets != null && Changesets.Count > 0) {
					foreach (PlayerIOClient.Internal.DatabaseV2.ChangeSetMessage item in Changesets) {
						if (item != null) {
							// The token is passed down into the child's size computation, the same
							// one Serialize passes to WriteMessage.
							totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(2) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetMessageSize(item, sizeCacheId);
						}
					}
				}
				if (CreateIfMissing) {
					totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(3) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetBoolSize(CreateIfMissing);
				}

				// The cache is updated only after the full sum, so an exception thrown midway
				// leaves the earlier entry in place.
				cachedSizeId = sizeCacheId;
				cachedSize = totalSize;
				return totalSize;
			}
		}


		/// <summary>
		/// ChangeSetMessage
		/// </summary>
		public class ChangeSetMessage : PlayerIOClient.Internal.MPB.Message
		{
			/// <summary>
			/// Size cache pair with the same token scheme as UpdateMessage.
			/// </summary>
			private System.Object cachedSizeId;
			private int cachedSize;

			/// <summary>
			/// Table, Key and OnlyIfVersion are each written whenever they are non-null, as fields
			/// 1, 2 and 3.
			/// </summary>
			private System.String table;
			private System.String key;
			private System.String onlyIfVersion;
			/// <summary>
			/// Each non-null property change is its own field-4 entry. List order is wire order,
			/// and Deserialize appends in the order read, so order survives a round trip.
			/// </summary>
			private System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.PropertyMessage> changes;
			/// <summary>
			/// Sent as field 5 only when true.
			/// </summary>
			private bool fullOverwrite;

			public System.String Table {
				get { return table; } 
				set { table = value; }
			}

			public System.String Key {
				get { return key; } 
				set { key = value; }
			}

			public System.String OnlyIfVersion {
				get { return onlyIfVersion; } 
				set { onlyIfVersion = value; }
			}

			public System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.PropertyMessage> Changes {
				get { return changes; } 
				set { changes = value; }
			}

			public bool FullOverwrite {
				get { return fullOverwrite; } 
				set { fullOverwrite = value; }
			}


			/// <summary>
			/// Emits fields 1 to 5 in order. It skips null strings, a null or empty Changes list,
			/// null list entries and a false FullOverwrite. CalculateSize repeats these skip rules,
			/// and the two must stay identical.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, System.Object sizeCacheId)
			{
				if (Table != null) {
					writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
					writer.WriteString(Table);
				}
				if (Key != null) {
					writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
					writer.WriteString(Key);
				}
				if (OnlyIfVersion != null) {
					writer.WriteTag(3, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
					writer.WriteString(OnlyIfVersion);
				}
				if (Changes != null && Changes.Count > 0) {
					foreach (PlayerIOClient.Internal.DatabaseV2.PropertyMessage item in Changes) {
						if (item != null) {
							writer.WriteTag(4, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
							writer.WriteMessage(item, sizeCacheId);
						}
					}
				}
				if (FullOverwrite) {
					writer.WriteTag(5, PlayerIOClient.Internal.MPB.WireFormat.Varint);
					writer.WriteBool(FullOverwrite);
				}
			}

			/// <summary>
			/// Same loop as UpdateMessage.Deserialize. Strings are overwritten when a field
			/// repeats, Changes entries append to any existing list, a wrong wire type on fields 1
			/// to 5 throws, and unknown fields are skipped.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
			{
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireFormat wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
					case 1:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							Table = reader.ReadString();
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(1, "Table");
						}
						break;
					case 2:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							Key = reader.ReadString();
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(2, "Key");
						}
						break;
					case 3:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							OnlyIfVersion = reader.ReadString();
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(3, "OnlyIfVersion");
						}
						break;
					case 4:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							if (Changes == null)
								Changes = new System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.PropertyMessage>();
							Changes.Add(reader.ReadMessage<PlayerIOClient.Internal.DatabaseV2.PropertyMessage>(new PlayerIOClient.Internal.DatabaseV2.PropertyMessage()));
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(4, "Changes");
						}
						break;
					case 5:
						// Like the other varint fields, FullOverwrite is checked against raw wire
						// type 0.
						if(wireType == 0) {
							FullOverwrite = reader.ReadBool();
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(5, "FullOverwrite");
						}
						break;
				default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}

			/// <summary>
			/// Example: Table and Key set, OnlyIfVersion null, Changes empty and FullOverwrite
			/// false gives GetTagSize(1)+GetStringSize(Table)+GetTagSize(2)+GetStringSize(Key). The
			/// other three fields add nothing because Serialize writes nothing for them.
			/// </summary>
			public int CalculateSize(System.Object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				}

				int totalSize = 0;
				if (Table != null) {
					totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(Table);
				}
				if (Key != null) {
					totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(2) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(Key);
				}
				if (OnlyIfVersion != null) {
					totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(3) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(OnlyIfVersion);
				}
				if (Changes != null && Changes.Count > 0) {
					foreach (PlayerIOClient.Internal.DatabaseV2.PropertyMessage item in Changes) {
						if (item != null) {
							totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(4) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetMessageSize(item, sizeCacheId);
						}
					}
				}
				if (FullOverwrite) {
					totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(5) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetBoolSize(FullOverwrite);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = totalSize;
				return totalSize;
			}
		}


		/// <summary>
		/// UpdateOutput
		/// </summary>
		public class UpdateOutput : PlayerIOClient.Internal.MPB.Message
		{
			/// <summary>
			/// Size cache pair, keyed by token reference as in the other messages.
			/// </summary>
			private System.Object cachedSizeId;
			private int cachedSize;

		/// <summary>
		/// Version strings in the order they were read; null entries are not written.
		/// </summary>
		private System.Collections.Generic.List<System.String> versions;

		public System.Collections.Generic.List<System.String> Versions {
				get { return versions; } 
				set { versions = value; }
			}


			/// <summary>
			/// Writes each non-null string as a repeated field 1. The emptiness check reads the
			/// backing field and the loop reads the property, and both refer to the same list.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, System.Object sizeCacheId)
			{
				if (versions != null && versions.Count > 0) {
					foreach (string item in Versions) {
						if (item != null) {
							writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
							writer.WriteString(item);
						}
					}
				}
			}

			/// <summary>
			/// Each field-1 entry appends one string and creates the list on first use. A reply
			/// without versions leaves Versions null rather than empty.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
			{
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireFormat wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
					case 1:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							if (Versions == null)
								Versions = new System.Collections.Generic.List<System.String>();
							Versions.Add(reader.ReadString());
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(1, "Versions");
						}
						break;
				default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}

			/// <summary>
			/// Example: Versions holding two non-null strings and one null sums
			/// GetTagSize(1)+GetStringSize for the two strings only.
			/// </summary>
			public int CalculateSize(System.Object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				}

				int totalSize = 0;
				if (Versions != null && Versions.Count > 0) {
					foreach (string item in Versions) {
						if (item != null) {
							totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(item);
						}
					}
				}

				cachedSizeId = sizeCacheId;
				cachedSize = totalSize;
				return totalSize;
			}
		}


		/// <summary>
		/// RemoveObjectsMessage
		/// </summary>
		public class RemoveObjectsMessage : PlayerIOClient.Internal.MPB.Message {
			/// <summary>
			/// Size cache pair, as in the other messages.
			/// </summary>
			private System.Object cachedSizeId;
			private int cachedSize;

			/// <summary>
			/// Identifiers of the objects to remove, each sent as a nested DbObject under field 1.
			/// </summary>
			private System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.DbObject> objectIds;

			public System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.DbObject> ObjectIds {
				get {
					return objectIds;
				} 
				set {
					objectIds = value;
				}
			}


			/// <summary>
			/// Writes each non-null DbObject as field 1. A null or empty list produces an empty
			/// message.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, System.Object sizeCacheId) {
				if (ObjectIds != null && ObjectIds.Count > 0) {
					foreach (PlayerIOClient.Internal.DatabaseV2.DbObject item in ObjectIds) {
						if (item != null) {
							writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
							writer.WriteMessage(item, sizeCacheId);
						}
					}
				}
			}

			/// <summary>
			/// Reads repeated field 1 into new DbObject instances and appends them to the list.
			/// Other fields are skipped, and a wrong wire type on field 1 throws.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader) {
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireFormat wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
					case 1:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							if (ObjectIds == null)
								ObjectIds = new System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.DbObject>();
							ObjectIds.Add(reader.ReadMessage<PlayerIOClient.Internal.DatabaseV2.DbObject>(new PlayerIOClient.Internal.DatabaseV2.DbObject()));
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(1, "ObjectIds");
						}
						break;
				default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}

			/// <summary>
			/// Mirrors Serialize: one tag plus the nested message size for each non-null entry.
			/// </summary>
			public int CalculateSize(System.Object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				}

				int totalSize = 0;
				if (ObjectIds != null && ObjectIds.Count > 0) {
					foreach (PlayerIOClient.Internal.DatabaseV2.DbObject item in ObjectIds) {
						if (item != null) {
							totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetMessageSize(item, sizeCacheId);
						}
					}
				}

				cachedSizeId = sizeCacheId;
				cachedSize = totalSize;
				return totalSize;
			}
		}


		/// <summary>
		/// RemoveObjectsOutput
		/// </summary>
		public class RemoveObjectsOutput : PlayerIOClient.Internal.MPB.Message {
			/// <summary>
			/// Cache pair kept although both the cached and computed size here are always 0.
			/// </summary>
			private System.Object cachedSizeId;
			private int cachedSize;


			/// <summary>
			/// Nothing is written, because this output has no fields.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, System.Object sizeCacheId) {
			}

			/// <summary>
			/// Skips every field until ReadHeader returns false, so any content in the input is
			/// read past and nothing is stored.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader) {
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireFormat wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					reader.Skip(fieldNumber, wireType);
				}
			}

			/// <summary>
			/// Always returns 0, because the cached total and the computed total are both 0.
			/// </summary>
			public int CalculateSize(System.Object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				}

				int totalSize = 0;

				cachedSizeId = sizeCacheId;
				cachedSize = totalSize;
				return totalSize;
			}
		}


		/// <summary>
		/// PlayerObjectRequest
		/// </summary>
		public class PlayerObjectRequest : PlayerIOClient.Internal.MPB.Message {
			/// <summary>
			/// Request with no fields; like RemoveObjectsOutput, its size is always 0.
			/// </summary>
			private System.Object cachedSizeId;
			private int cachedSize;


			/// <summary>
			/// Writes nothing, so the request body is empty.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, System.Object sizeCacheId) {
			}

			/// <summary>
			/// Skips every field present and keeps none.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader) {
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireFormat wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					reader.Skip(fieldNumber, wireType);
				}
			}

			public int CalculateSize(System.Object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				}

				int totalSize = 0;

				cachedSizeId = sizeCacheId;
				cachedSize = totalSize;
				return totalSize;
			}
		}


		/// <summary>
		/// PlayerObjectResponse
		/// </summary>
		public class PlayerObjectResponse : PlayerIOClient.Internal.MPB.Message {
			/// <summary>
			/// Size cache pair, as in the other messages.
			/// </summary>
			private System.Object cachedSizeId;
			private int cachedSize;

			/// <summary>
			/// Single nested DatabaseObject at field 1. It stays null when the reply lacks that
			/// field.
			/// </summary>
			private PlayerIOClient.Internal.DatabaseV2.DatabaseObject playerObject;

		public PlayerIOClient.Internal.DatabaseV2.DatabaseObject PlayerObject {
				get {
					return playerObject;
				} 
				set {
					playerObject = value;
				}
			}


			/// <summary>
			/// Writes field 1 only when PlayerObject is set.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, System.Object sizeCacheId) {
				if (PlayerObject != null) {
					writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
					writer.WriteMessage(PlayerObject, sizeCacheId);
				}
			}

			/// <summary>
			/// If field 1 repeats, the later object replaces the earlier one rather than merging
			/// with it, because each read fills a new DatabaseObject.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader) {
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireFormat wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
					case 1:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							PlayerObject = reader.ReadMessage<PlayerIOClient.Internal.DatabaseV2.DatabaseObject>(new PlayerIOClient.Internal.DatabaseV2.DatabaseObject());
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(1, "PlayerObject");
						}
						break;
					default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}

			/// <summary>
			/// Tag plus nested size for PlayerObject, or 0 when it is null.
			/// </summary>
			public int CalculateSize(System.Object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				}

				int totalSize = 0;
				if (PlayerObject != null) {
					totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetMessageSize(PlayerObject, sizeCacheId);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = totalSize;
				return totalSize;
			}
		}


		/// <summary>
		/// QueryMessage
		/// </summary>
		public class QueryMessage : PlayerIOClient.Internal.MPB.Message
		{
			/// <summary>
			/// Size cache pair, as in the other messages.
			/// </summary>
			private System.Object cachedSizeId;
			private int cachedSize;

			private System.String table;
			private System.String index;
			/// <summary>
			/// Values matched against the named index, one nested Property per entry under field 3,
			/// in list order.
			/// </summary>
			private System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.Property> indexValue;
			/// <summary>
			/// Zero is never written, so an unset limit and an explicit 0 look the same on the
			/// wire. Negative values are written because they are not 0.
			/// </summary>
			private System.Int32 limit;

			public System.String Table {
				get { return table; } 
				set { table = value; }
			}

			public System.String Index {
				get { return index; } 
				set { index = value; }
			}

			public System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.Property> IndexValue {
				get { return indexValue; } 
				set { indexValue = value; }
			}

			public System.Int32 Limit {
				get { return limit; } 
				set { limit = value; }
			}


			/// <summary>
			/// Fields go out in order 1 to 4. Null Table or Index, a null or empty IndexValue, null
			/// entries and a zero Limit are skipped, matching CalculateSize.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, System.Object sizeCacheId)
			{
				if (Table != null) {
					writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
					writer.WriteString(Table);
				}
				if (Index != null) {
					writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
					writer.WriteString(Index);
				}
				if (IndexValue != null && IndexValue.Count > 0) {
					foreach (PlayerIOClient.Internal.DatabaseV2.Property item in IndexValue) {
						if (item != null) {
							writer.WriteTag(3, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
							writer.WriteMessage(item, sizeCacheId);
						}
					}
				}
				if (Limit != 0) {
					writer.WriteTag(4, PlayerIOClient.Internal.MPB.WireFormat.Varint);
					writer.WriteInt32(Limit);
				}
			}

			/// <summary>
			/// Strings and Limit take the last value seen. IndexValue entries append to any
			/// existing list. A wrong wire type on a known field throws, and unknown fields are
			/// skipped.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
			{
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireFormat wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
					case 1:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							Table = reader.ReadString();
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(1, "Table");
						}
						break;
					case 2:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							Index = reader.ReadString();
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(2, "Index");
						}
						break;
					case 3:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							if (IndexValue == null)
								IndexValue = new System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.Property>();
							IndexValue.Add(reader.ReadMessage<PlayerIOClient.Internal.DatabaseV2.Property>(new PlayerIOClient.Internal.DatabaseV2.Property()));
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(3, "IndexValue");
						}
						break;
					case 4:
						// Limit is accepted only with raw wire type 0.
						if(wireType == 0) {
							Limit = reader.ReadInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(4, "Limit");
						}
						break;
				default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}

			/// <summary>
			/// Example: Table and Index set, IndexValue with one Property and Limit 10 sums the tag
			/// and string sizes for fields 1 and 2, GetTagSize(3) plus that Property's message
			/// size, and GetTagSize(4) plus GetInt32Size(10). With Limit 0 the last pair is
			/// dropped.
			/// </summary>
			public int CalculateSize(System.Object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				}

				int totalSize = 0;
				if (Table != null) {
					totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(Table);
				}
				if (Index != null) {
					totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(2) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(Index);
				}
				if (IndexValue != null && IndexValue.Count > 0) {
					foreach (PlayerIOClient.Internal.DatabaseV2.Property item in IndexValue) {
						if (item != null) {
							totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(3) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetMessageSize(item, sizeCacheId);
						}
					}
				}
				if (Limit != 0) {
					totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(4) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetInt32Size(Limit);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = totalSize;
				return totalSize;
			}
		}


		/// <summary>
		/// ObjectSetMessage
		/// </summary>
		public class ObjectSetMessage : PlayerIOClient.Internal.MPB.Message
		{
			/// <summary>
			/// Size cache pair, as in the other messages.
			/// </summary>
			private System.Object cachedSizeId;
			private int cachedSize;

			/// <summary>
			/// Returned objects in wire order. A reply with no field-1 entries leaves this null, so
			/// Convert receives a message whose Objects is null rather than an empty list.
			/// </summary>
			private System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.DatabaseObject> objects;

			public System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.DatabaseObject> Objects {
				get { return objects; } 
				set { objects = value; }
			}


			/// <summary>
			/// Each non-null object is written as its own field-1 entry; null or empty lists write
			/// nothing.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, System.Object sizeCacheId)
			{
				if (Objects != null && Objects.Count > 0) {
					foreach (PlayerIOClient.Internal.DatabaseV2.DatabaseObject item in Objects) {
						if (item != null) {
							writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited);
							writer.WriteMessage(item, sizeCacheId);
						}
					}
				}
			}

			/// <summary>
			/// Appends each field-1 entry as a new DatabaseObject, creating the list on first use.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
			{
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireFormat wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
					case 1:
						if(wireType == PlayerIOClient.Internal.MPB.WireFormat.LengthDelimited) {
							if (Objects == null)
								Objects = new System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.DatabaseObject>();
							Objects.Add(reader.ReadMessage<PlayerIOClient.Internal.DatabaseV2.DatabaseObject>(new PlayerIOClient.Internal.DatabaseV2.DatabaseObject()));
						} else {
							throw new PlayerIOClient.Internal.MPB.Exceptions.WireTypeException(1, "Objects");
						}
						break;
				default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}

			/// <summary>
			/// One tag plus nested size per non-null object, matching Serialize.
			/// </summary>
			public int CalculateSize(System.Object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				}

				int totalSize = 0;
				if (Objects != null && Objects.Count > 0) {
					foreach (PlayerIOClient.Internal.DatabaseV2.DatabaseObject item in Objects) {
						if (item != null) {
							totalSize += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetMessageSize(item, sizeCacheId);
						}
					}
				}

				cachedSizeId = sizeCacheId;
				cachedSize = totalSize;
				return totalSize;
			}
		}
		#endregion


		#region Callers
		/// <summary>
		/// Update
		/// </summary>
		public abstract class UpdateCaller<OutputType>
		{
			/// <summary>
			/// The channel the request is sent through. It must be set before Call or CallAsync,
			/// since both dereference it.
			/// </summary>
			public PlayerIOClient.Internal.DatabaseV2 Channel;

			/// <summary>
			/// Set by the first CallAsync and cleared nowhere in this class. Each instance
			/// therefore accepts one CallAsync, and a second one throws.
			/// </summary>
			private bool inUse;
			/// <summary>
			/// Stored by CallAsync and invoked by success after Convert.
			/// </summary>
			private Callback<OutputType> onSuccess;


			/// <summary>
			/// Request inputs, copied into a new UpdateMessage on every call. Changesets is passed
			/// as the same list object, not a copy, so the message and this caller share it.
			/// </summary>
			public PlayerIOClient.Internal.DatabaseV2.LockType LockType;
			public List<PlayerIOClient.Internal.DatabaseV2.ChangeSetMessage> Changesets;
			public bool CreateIfMissing;



			/// <summary>
			/// Subclasses map the raw UpdateOutput to the caller's result type. Both Call and the
			/// async success path run it.
			/// </summary>
			public abstract OutputType Convert(UpdateOutput output);

			/// <summary>
			/// Synchronous path: sends method number 88 and converts the returned output. It
			/// neither checks nor sets inUse, so it also runs on an instance that has already used
			/// CallAsync.
			/// </summary>
			public OutputType Call()
			{
				return Convert(Channel.Call<UpdateMessage, UpdateOutput, PlayerIOError>(88, new UpdateMessage() { LockType = LockType, Changesets = Changesets, CreateIfMissing = CreateIfMissing }));
			}

			/// <summary>
			/// Errors go straight to onError, and only success passes through Convert. The method
			/// number here must match the one in Call.
			/// </summary>
			public void CallAsync(Callback<OutputType> onSuccess, Callback<PlayerIOError> onError)
			{
				// The flag is set before Channel.Call, so a CallAsync made from inside a callback
				// also throws.
				if (!inUse) {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<UpdateMessage, UpdateOutput, PlayerIOError>(88, new UpdateMessage() { LockType = LockType, Changesets = Changesets, CreateIfMissing = CreateIfMissing }, success, onError);
				} else {
					throw new System.Exception("Caller already in use");
				}
			}

			/// <summary>
			/// Convert runs even when no success callback was given.
			/// </summary>
			private void success(UpdateOutput output)
			{
				OutputType result = Convert(output);
				if (onSuccess != null)
					onSuccess((OutputType)result);
			}
		}


		/// <summary>
		/// RemoveObjects
		/// </summary>
		public class RemoveObjectsCaller {
			/// <summary>
			/// The channel used by both Call and CallAsync; it must be set first.
			/// </summary>
			public PlayerIOClient.Internal.DatabaseV2 Channel;

			/// <summary>
			/// Single-use guard that works the same way as in UpdateCaller.
			/// </summary>
			private bool inUse;
			private Callback onSuccess;


			/// <summary>
			/// Passed by reference into each RemoveObjectsMessage built below.
			/// </summary>
			public List<PlayerIOClient.Internal.DatabaseV2.DbObject> ObjectIds;



			/// <summary>
			/// Sends method number 91 and returns nothing, because the reply type carries no
			/// fields.
			/// </summary>
			public void Call() {
				Channel.Call<RemoveObjectsMessage, RemoveObjectsOutput, PlayerIOError>(91, new RemoveObjectsMessage() { ObjectIds = ObjectIds });
			}

			/// <summary>
			/// No Convert step here. The success path ignores the empty output and calls the
			/// parameterless callback.
			/// </summary>
			public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError) {
				if (!inUse) {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<RemoveObjectsMessage, RemoveObjectsOutput, PlayerIOError>(91, new RemoveObjectsMessage() { ObjectIds = ObjectIds }, success, onError);
				} else {
					throw new System.Exception("Caller already in use");
				}
			}

			/// <summary>
			/// A null onSuccess is allowed and leaves a successful reply with no effect.
			/// </summary>
			private void success(RemoveObjectsOutput output) {
				if (onSuccess != null)
					onSuccess();
			}
		}


		/// <summary>
		/// GetPlayerObject
		/// </summary>
		public abstract class GetPlayerObjectCaller<OutputType> {
			/// <summary>
			/// The channel used for the request; it must be set before calling.
			/// </summary>
			public PlayerIOClient.Internal.DatabaseV2 Channel;

			/// <summary>
			/// Single-use guard for CallAsync, never cleared in this class.
			/// </summary>
			private bool inUse;
			private Callback<OutputType> onSuccess;




			/// <summary>
			/// Receives the response, whose PlayerObject is null when the reply has no field 1.
			/// </summary>
			public abstract OutputType Convert(PlayerObjectResponse output);

			/// <summary>
			/// Sends an empty PlayerObjectRequest with method number 103, since no inputs are
			/// needed.
			/// </summary>
			public OutputType Call() {
				return Convert(Channel.Call<PlayerObjectRequest, PlayerObjectResponse, PlayerIOError>(103, new PlayerObjectRequest() { }));
			}

			/// <summary>
			/// Same single-use rule as UpdateCaller.CallAsync: a second call on one instance
			/// throws.
			/// </summary>
			public void CallAsync(Callback<OutputType> onSuccess, Callback<PlayerIOError> onError) {
				if (!inUse) {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<PlayerObjectRequest, PlayerObjectResponse, PlayerIOError>(103, new PlayerObjectRequest() { }, success, onError);
				} else {
					throw new System.Exception("Caller already in use");
				}
			}

			/// <summary>
			/// Converts before checking the callback, so Convert runs even when onSuccess is null.
			/// </summary>
			private void success(PlayerObjectResponse output) {
				OutputType result = Convert(output);
				if (onSuccess != null)
					onSuccess((OutputType)result);
			}
		}


		/// <summary>
		/// Query
		/// </summary>
		public abstract partial class QueryCaller<OutputType> {
			/// <summary>
			/// The channel the query is sent through; it must be set before Call.
			/// </summary>
			public PlayerIOClient.Internal.DatabaseV2 Channel;

			private bool inUse;
			private Callback<OutputType> onSuccess;


			/// <summary>
			/// Query inputs copied into a new QueryMessage by Call. A Limit of 0 is not sent, and
			/// IndexValue is shared by reference.
			/// </summary>
			public System.String Table;
			public System.String Index;
			public System.Collections.Generic.List<PlayerIOClient.Internal.DatabaseV2.Property> IndexValue;
			public System.Int32 Limit;



			/// <summary>
			/// Maps the ObjectSetMessage reply, whose Objects may be null, to the result type.
			/// </summary>
			public abstract OutputType Convert(ObjectSetMessage output);

			/// <summary>
			/// Sends method number 94 and returns the converted reply synchronously.
			/// </summary>
			public OutputType Call() {
				return Convert(Channel.Call<QueryMessage, ObjectSetMessage, PlayerIOError>(94, new QueryMessage() { Table = Table, Index = Index, IndexValue = IndexValue, Limit = Limit }));
			}
		}
		#endregion

	}
}
