/*
 * Defines the wire messages for the vault and client-library calls, together with the codec for
 * each. The messages share one pattern. Serialize writes each field that differs from its default
 * as a tag plus a value. CalculateSize adds up the same fields to predict the byte count.
 * Deserialize reads tagged fields in a loop until the reader reports no more headers. Args
 * messages carry request fields, the Output messages wrap a single VaultContents, and
 * VaultContents nests VaultItem entries with their ObjectProperty lists. Serialize and
 * CalculateSize must skip exactly the same fields, and sizes are cached per caller-supplied token.
 */
using scg = System.Collections.Generic;
#pragma warning disable 1591

namespace PlayerIOClient.Internal
{
	public abstract partial class PlayerCommunicator
	{
        public partial class PayVaultHistoryEntry : PlayerIOClient.Internal.MPB.IMessage
        {
            /// <summary>
            /// Dispatches on the field number. Fields 1 and 3 must be varints and the rest
            /// length-delimited; otherwise InvalidWireType is thrown, naming the property. Unknown
            /// field numbers are skipped, so a message with extra fields still decodes. A scalar
            /// field that appears twice keeps its last value.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
            {
                int fieldId;
                PlayerIOClient.Internal.MPB.WireType wireType;
                // ReadHeader fills fieldId and wireType and returns false once the input is used
                // up, which ends the loop.
                while (reader.ReadHeader(out fieldId, out wireType))
                {
                    switch (fieldId)
                    {
                        case 1:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint)
                            {
                                Amount = reader.ReadInt32();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Amount");
                            }
                            break;
                        // Type, Reason, ProviderTransactionId and ProviderPrice are all strings
                        // and share this length-delimited check.
                        case 2:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                            {
                                Type = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Type");
                            }
                            break;
                        case 3:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint)
                            {
                                Timestamp = reader.ReadInt64();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Timestamp");
                            }
                            break;
                        case 4:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                            {
                                // ItemKeys is repeated: each field-4 entry appends one key. The
                                // list is created only on the first entry, so an entry without
                                // keys leaves ItemKeys null rather than empty, and callers must
                                // handle both.
                                if (ItemKeys == null)
                                {
                                    ItemKeys= new scg::List<string>();
                                }
                                ItemKeys.Add(reader.ReadString());
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "ItemKeys");
                            }
                            break;
                        case 5:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                            {
                                Reason = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Reason");
                            }
                            break;
                        case 6:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                            {
                                ProviderTransactionId = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "ProviderTransactionId");
                            }
                            break;
                        case 7:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                            {
                                ProviderPrice = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "ProviderPrice");
                            }
                            break;
                        // Skip consumes the unknown field's value according to its wire type, so
                        // reading resumes at the next header.
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }

            /// <summary>
            /// Returns the encoded byte count. It recomputes only when sizeCacheId is a different
            /// object reference from the last one; with the same token the stored size is returned
            /// even if fields changed since. Each field counts its tag plus its value and is left
            /// out when at its default.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                // Amount 0 and Timestamp 0 contribute nothing. The decoder likewise leaves them at
                // 0 when the field is absent.
                if (Amount != 0)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetInt32Size(Amount);
                }
                // Strings count whenever they are non-null, so an empty string still adds its tag
                // and string size.
                if (Type != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(2) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(Type);
                }
                if (Timestamp != 0)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(3) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetInt64Size(Timestamp);
                }
                // Example: ItemKeys of ["a", null, "b"] counts two tag-plus-string entries. Null
                // elements are skipped, and an empty or null list adds zero.
                if (ItemKeys != null && ItemKeys.Count > 0)
                {
                    foreach (string value in ItemKeys)
                    {
                        if (value != null)
                        {
                            size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(4) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(value);
                        }
                    }
                }
                if (Reason != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(5) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(Reason);
                }
                if (ProviderTransactionId != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(6) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(ProviderTransactionId);
                }
                if (ProviderPrice != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(7) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(ProviderPrice);
                }
                // The token is recorded only after the full sum, so a cached value always comes
                // from a complete computation.
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Request for the client-library call, carrying only LastVersion as field 1.
        /// </summary>
        public class GetClientLibraryArgs : PlayerIOClient.Internal.MPB.IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            public string LastVersion { get; set; }

            /// <summary>
            /// A null LastVersion writes nothing and produces an empty message, which the receiver
            /// decodes with LastVersion left null.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
            {
                if (LastVersion != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(LastVersion);
                }
            }

            /// <summary>
            /// Field numbers other than 1 are skipped. Field 1 with any wire type other than
            /// length-delimited throws.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
            {
                int fieldId;
                PlayerIOClient.Internal.MPB.WireType wireType;
                while (reader.ReadHeader(out fieldId, out wireType))
                {
                    if (fieldId == 1)
                    {
                        if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                        {
                            LastVersion = reader.ReadString();
                        }
                        else
                        {
                            throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "LastVersion");
                        }
                    }
                    else
                    {
                        reader.Skip(fieldId, wireType);
                    }
                }
            }

            /// <summary>
            /// Mirrors Serialize. The size is zero when LastVersion is null; otherwise it is the
            /// tag size plus the string size, cached under the given token.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (LastVersion != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(LastVersion);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Response wrapper holding a VaultContents as embedded message field 1.
        /// </summary>
        public class GetClientLibraryOutput : PlayerIOClient.Internal.MPB.IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            public VaultContents VaultContents { get; set; }

            /// <summary>
            /// Passes the same sizeCacheId down to the nested VaultContents, so the wrapper and its
            /// contents are handled under one token.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
            {
                if (VaultContents != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteMessage(VaultContents, sizeCacheId);
                }
            }

            /// <summary>
            /// A fresh VaultContents is created and filled by ReadMessage for each occurrence. If
            /// field 1 appears twice, the later one replaces the earlier rather than merging with
            /// it.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
            {
                int fieldId;
                PlayerIOClient.Internal.MPB.WireType wireType;
                while (reader.ReadHeader(out fieldId, out wireType))
                {
                    if (fieldId == 1)
                    {
                        if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                        {
                            VaultContents = reader.ReadMessage<VaultContents>(new VaultContents());
                        }
                        else
                        {
                            throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "VaultContents");
                        }
                    }
                    else
                    {
                        reader.Skip(fieldId, wireType);
                    }
                }
            }

            /// <summary>
            /// Adds the tag plus the nested message size when VaultContents is non-null. Passing
            /// the token down lets VaultContents cache its own size under the same token.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (VaultContents != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetMessageSize(VaultContents, sizeCacheId);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Vault snapshot made of a version string, a coin count and a repeated list of VaultItem
        /// messages.
        /// </summary>
        public class VaultContents : PlayerIOClient.Internal.MPB.IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            public string Version { get; set; }

            public int Coins { get; set; }

            public scg::List<VaultItem> Items { get; set; }

            /// <summary>
            /// Fields are written in number order 1, 2, 3. Coins 0 and a null Version are omitted,
            /// and each non-null item becomes its own field-3 entry. An Items list of three with
            /// one null therefore writes two entries.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
            {
                if (Version != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(Version);
                }
                if (Coins != 0)
                {
                    writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.Varint);
                    writer.WriteInt32(Coins);
                }
                // The Count check only avoids entering the loop; an empty list writes the same
                // nothing as a null one.
                if (Items != null && Items.Count > 0)
                {
                    foreach (VaultItem value in Items)
                    {
                        if (value != null)
                        {
                            writer.WriteTag(3, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(value, sizeCacheId);
                        }
                    }
                }
            }

            /// <summary>
            /// Coins must arrive as a varint, and Version and Items as length-delimited. Each
            /// field-3 entry is decoded into a new VaultItem and appended, so item order follows
            /// the order on the wire.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
            {
                int fieldId;
                PlayerIOClient.Internal.MPB.WireType wireType;
                while (reader.ReadHeader(out fieldId, out wireType))
                {
                    switch (fieldId)
                    {
                        case 1:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                            {
                                Version = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Version");
                            }
                            break;
                        case 2:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint)
                            {
                                Coins = reader.ReadInt32();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Coins");
                            }
                            break;
                        case 3:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                            {
                                // Created lazily, so a vault with no items decodes with Items
                                // null; code reading it must handle both null and empty.
                                if (Items == null)
                                {
                                    Items = new scg::List<VaultItem>();
                                }
                                Items.Add(reader.ReadMessage<VaultItem>(new VaultItem()));
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Items");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }

            /// <summary>
            /// Example: Version set, Coins 0 and Items [x, null] gives the tag plus string size for
            /// Version and the tag plus nested size for x only. Keep these skipping rules identical
            /// to Serialize, or the computed size will disagree with what Serialize writes.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (Version != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(Version);
                }
                if (Coins != 0)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(2) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetInt32Size(Coins);
                }
                if (Items != null && Items.Count > 0)
                {
                    foreach (VaultItem value in Items)
                    {
                        if (value != null)
                        {
                            size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(3) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetMessageSize(value, sizeCacheId);
                        }
                    }
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// One vault entry: id, item key, purchase date as a 64-bit varint, and a repeated list of
        /// ObjectProperty messages.
        /// </summary>
        public class VaultItem : PlayerIOClient.Internal.MPB.IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            public string Id { get; set; }

            public string ItemKey { get; set; }

            public long PurchaseDate { get; set; }

            public scg::List<ObjectProperty> Properties { get; set; }

            /// <summary>
            /// Null strings, PurchaseDate 0, and a null or empty Properties list produce no bytes.
            /// Null list elements are skipped one by one, so they vanish on a round trip.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
            {
                if (Id != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(Id);
                }
                if (ItemKey != null)
                {
                    writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(ItemKey);
                }
                if (PurchaseDate != 0)
                {
                    writer.WriteTag(3, PlayerIOClient.Internal.MPB.WireType.Varint);
                    writer.WriteInt64(PurchaseDate);
                }
                if (Properties != null && Properties.Count > 0)
                {
                    foreach (ObjectProperty value in Properties)
                    {
                        if (value != null)
                        {
                            writer.WriteTag(4, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(value, sizeCacheId);
                        }
                    }
                }
            }

            /// <summary>
            /// PurchaseDate is read with ReadInt64 and must be a varint. Each field-4 entry adds
            /// one decoded ObjectProperty, appended in wire order.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
            {
                int fieldId;
                PlayerIOClient.Internal.MPB.WireType wireType;
                while (reader.ReadHeader(out fieldId, out wireType))
                {
                    switch (fieldId)
                    {
                        case 1:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                            {
                                Id = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Id");
                            }
                            break;
                        case 2:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                            {
                                ItemKey = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "ItemKey");
                            }
                            break;
                        case 3:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint)
                            {
                                PurchaseDate = reader.ReadInt64();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "PurchaseDate");
                            }
                            break;
                        case 4:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                            {
                                // Only the first property allocates the list, so an item without
                                // properties keeps Properties null.
                                if (Properties == null)
                                {
                                    Properties = new scg::List<ObjectProperty>();
                                }
                                Properties.Add(reader.ReadMessage<ObjectProperty>(new ObjectProperty()));
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Properties");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }

            /// <summary>
            /// The size is the sum over the fields that are set. Nested ObjectProperty sizes are
            /// computed with the same token, so sizing again under one token reuses the cached
            /// values at both levels.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (Id != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(Id);
                }
                if (ItemKey != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(2) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(ItemKey);
                }
                if (PurchaseDate != 0)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(3) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetInt64Size(PurchaseDate);
                }
                if (Properties != null && Properties.Count > 0)
                {
                    foreach (ObjectProperty value in Properties)
                    {
                        if (value != null)
                        {
                            size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(4) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetMessageSize(value, sizeCacheId);
                        }
                    }
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Request listing the ids to consume, as repeated string field 1.
        /// </summary>
        public class ConsumeConsumablesArgs : PlayerIOClient.Internal.MPB.IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            public scg::List<string> Ids { get; set; }

            /// <summary>
            /// Each non-null id becomes its own tag-plus-string entry. A null or empty Ids list
            /// produces an empty message, and nulls inside the list are dropped, so the receiver
            /// sees fewer ids than the list holds.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
            {
                if (Ids != null && Ids.Count > 0)
                {
                    foreach (string value in Ids)
                    {
                        if (value != null)
                        {
                            writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteString(value);
                        }
                    }
                }
            }

            /// <summary>
            /// Every field-1 entry appends to Ids, so decoding what Serialize wrote gives back the
            /// non-null ids in their original order.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
            {
                int fieldId;
                PlayerIOClient.Internal.MPB.WireType wireType;
                while (reader.ReadHeader(out fieldId, out wireType))
                {
                    if (fieldId == 1)
                    {
                        if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                        {
                            if (Ids == null)
                            {
                                Ids = new scg::List<string>();
                            }
                            Ids.Add(reader.ReadString());
                        }
                        else
                        {
                            throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Ids");
                        }
                    }
                    else
                    {
                        reader.Skip(fieldId, wireType);
                    }
                }
            }

            /// <summary>
            /// Counts exactly the entries Serialize writes: for ["a", null], only "a" contributes
            /// its tag plus string size.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (Ids != null && Ids.Count > 0)
                {
                    foreach (string value in Ids)
                    {
                        if (value != null)
                        {
                            size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(value);
                        }
                    }
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Response wrapping a VaultContents as field 1, laid out the same as
        /// GetClientLibraryOutput and ChangeCoinAmountOutput.
        /// </summary>
        public class ConsumeConsumablesOutput : PlayerIOClient.Internal.MPB.IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            public VaultContents VaultContents { get; set; }

            public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
            {
                if (VaultContents != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteMessage(VaultContents, sizeCacheId);
                }
            }

            /// <summary>
            /// A field-1 entry with the wrong wire type throws rather than being skipped; other
            /// field numbers are skipped.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
            {
                int fieldId;
                PlayerIOClient.Internal.MPB.WireType wireType;
                while (reader.ReadHeader(out fieldId, out wireType))
                {
                    if (fieldId == 1)
                    {
                        if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                        {
                            VaultContents = reader.ReadMessage<VaultContents>(new VaultContents());
                        }
                        else
                        {
                            throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "VaultContents");
                        }
                    }
                    else
                    {
                        reader.Skip(fieldId, wireType);
                    }
                }
            }

            /// <summary>
            /// The size is zero for a null VaultContents; otherwise it is the tag size plus the
            /// nested size, cached under the token.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (VaultContents != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetMessageSize(VaultContents, sizeCacheId);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Request with an unsigned amount and an optional reason string.
        /// </summary>
        public class ChangeCoinAmountArgs : PlayerIOClient.Internal.MPB.IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            public uint Amount { get; set; }

            public string Reason { get; set; }

            /// <summary>
            /// Amount is written as an unsigned varint only when non-zero, so Amount 0 and an unset
            /// Amount look the same on the wire. Reason is written whenever it is non-null,
            /// including an empty string.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
            {
                if (Amount != 0)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.Varint);
                    writer.WriteUInt32(Amount);
                }
                if (Reason != null)
                {
                    writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(Reason);
                }
            }

            /// <summary>
            /// Amount must be a varint and is read back as a uint; Reason must be length-delimited.
            /// Reading both lets a round trip restore the values Serialize wrote.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
            {
                int fieldId;
                PlayerIOClient.Internal.MPB.WireType wireType;
                while (reader.ReadHeader(out fieldId, out wireType))
                {
                    switch (fieldId)
                    {
                        case 1:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint)
                            {
                                Amount = reader.ReadUInt32();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Amount");
                            }
                            break;
                        case 2:
                            if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                            {
                                Reason = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "Reason");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }

            /// <summary>
            /// Uses GetUInt32Size to match the unsigned write in Serialize; both must use the same
            /// encoding or the size will be off. Example: Amount 0 with Reason null gives a size of
            /// 0.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (Amount != 0)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetUInt32Size(Amount);
                }
                if (Reason != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(2) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetStringSize(Reason);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Response wrapping a VaultContents as field 1.
        /// </summary>
        public class ChangeCoinAmountOutput : PlayerIOClient.Internal.MPB.IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            public VaultContents VaultContents { get; set; }

            public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
            {
                if (VaultContents != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteMessage(VaultContents, sizeCacheId);
                }
            }

            /// <summary>
            /// Decodes the same way as the other Output messages: each time field 1 appears,
            /// VaultContents is replaced with a freshly read one.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
            {
                int fieldId;
                PlayerIOClient.Internal.MPB.WireType wireType;
                while (reader.ReadHeader(out fieldId, out wireType))
                {
                    if (fieldId == 1)
                    {
                        if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                        {
                            VaultContents = reader.ReadMessage<VaultContents>(new VaultContents());
                        }
                        else
                        {
                            throw new PlayerIOClient.Internal.MPB.DeserializationException.InvalidWireType(fieldId, "VaultContents");
                        }
                    }
                    else
                    {
                        reader.Skip(fieldId, wireType);
                    }
                }
            }

            /// <summary>
            /// Token-cached size of the single nested field, which is zero when VaultContents is
            /// null.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (VaultContents != null)
                {
                    size += PlayerIOClient.Internal.MPB.CodedOutputStream.GetTagSize(1) + PlayerIOClient.Internal.MPB.CodedOutputStream.GetMessageSize(VaultContents, sizeCacheId);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
    }
}
