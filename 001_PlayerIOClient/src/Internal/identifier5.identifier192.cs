/*
 * Defines wire messages and a caller type that exchange server status through the MPB reader and
 * writer, using tagged varint and length-delimited fields. The message classes write non-default
 * fields in field-number order in Serialize. They read fields back in Deserialize by dispatching
 * on each header's field number and checking its wire type. They compute their encoded length in
 * CalculateSize and cache it per sizeCacheId object. identifier192 nests repeated identifier204
 * and identifier209 entries; identifier221<T> fills an identifier192 from its public fields, sends
 * it through Channel with the constant 510 and turns the identifier219 reply into T via Convert.
 */
namespace PlayerIOClient.Internal
{
    public abstract partial class identifier5
    {
        public partial class identifier192 : MPB.identifier582
        {
            /// <summary>
            /// Reads headers until ReadHeader returns false and assigns each known field. It never
            /// clears existing values, so scalar fields keep the last value seen. List fields 11
            /// and 12 gain one entry per occurrence, appended to whatever the lists already hold.
            /// </summary>
            public void Deserialize(MPB.identifier606 reader)
            {
                int wireFieldNumber;
                MPB.identifier586 wireType;
                // Fields may arrive in any order, since each header is dispatched on its own; the
                // loop ends only when ReadHeader reports no further header.
                while (reader.ReadHeader(out wireFieldNumber, out wireType))
                {
                    switch (wireFieldNumber)
                    {
                        case 1:
                        {
                            // A known field number with the wrong wire type is not skipped: it
                            // throws identifier602 with the field number and name, which aborts
                            // the whole read.
                            if (wireType == MPB.identifier586.LengthDelimited)
                            {
                                // A second field-1 entry in the same input replaces the string
                                // read earlier.
                                identifier193 = reader.ReadString();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(1, "ClusterAccessKey");
                        }
                        case 2:
                        {
                            if (wireType == MPB.identifier586.LengthDelimited)
                            {
                                identifier194 = reader.ReadString();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(2, "ServerId");
                        }
                        case 3:
                        {
                            // Fields 3 to 9 are all plain Int32 varints; a field sent several
                            // times leaves only its last value.
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier195 = reader.ReadInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(3, "AppDomains");
                        }
                        case 4:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier196 = reader.ReadInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(4, "ServerTypes");
                        }
                        case 5:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier197 = reader.ReadInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(5, "MachineCPU");
                        }
                        case 6:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier198 = reader.ReadInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(6, "ProcessCPU");
                        }
                        case 7:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier199 = reader.ReadInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(7, "MemoryUsage");
                        }
                        case 8:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier200 = reader.ReadInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(8, "AvaliableMemory");
                        }
                        case 9:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier201 = reader.ReadInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(9, "FreeMemory");
                        }
                        case 11:
                        {
                            if (wireType == MPB.identifier586.LengthDelimited)
                            {
                                // The list is created only when the first entry arrives, so input
                                // with no field 11 leaves identifier202 null rather than empty.
                                if (identifier202 == null)
                                {
                                    identifier202 = new System.Collections.Generic.List<identifier5.identifier204>();
                                }
                                // Each occurrence of field 11 is decoded into a fresh
                                // identifier204 by ReadMessage and appended, so entries keep the
                                // order they had on the wire.
                                identifier202.Add(reader.ReadMessage(new identifier5.identifier204()));
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(11, "RunningRooms");
                        }
                        case 12:
                        {
                            if (wireType == MPB.identifier586.LengthDelimited)
                            {
                                if (identifier203 == null)
                                {
                                    identifier203 = new System.Collections.Generic.List<identifier5.identifier209>();
                                }
                                // Same lazy-list pattern as field 11, here building identifier209
                                // entries.
                                identifier203.Add(reader.ReadMessage(new identifier5.identifier209()));
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(12, "UsedResources");
                        }
                        default:
                        {
                            // Unknown numbers, including 10, which has no case here, are handed to
                            // Skip with their wire type instead of raising an error, so input may
                            // carry fields this class does not read.
                            reader.Skip(wireFieldNumber, wireType);
                            break;
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns the encoded length by summing tag size plus payload size for each field
            /// holding a non-default value. The result is cached against the sizeCacheId reference,
            /// so a later call with the same object returns the stored number even if fields
            /// changed in between. Pass a new object after any edit.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                // Comparing two object-typed values with == is reference equality, so only the
                // identical sizeCacheId instance hits the cache.
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                // Strings count whenever they are non-null, including the empty string.
                if (identifier193 != null)
                {
                    num += MPB.identifier607.GetTagSize(1) + MPB.identifier607.GetStringSize(identifier193);
                }
                if (identifier194 != null)
                {
                    num += MPB.identifier607.GetTagSize(2) + MPB.identifier607.GetStringSize(identifier194);
                }
                // Zero is treated as absent. Example: with only ServerId set and every int at 0,
                // fields 3 to 9 add nothing, and the total is field 2's tag size plus its string
                // size.
                if (identifier195 != 0)
                {
                    num += MPB.identifier607.GetTagSize(3) + MPB.identifier607.GetInt32Size(identifier195);
                }
                if (identifier196 != 0)
                {
                    num += MPB.identifier607.GetTagSize(4) + MPB.identifier607.GetInt32Size(identifier196);
                }
                if (identifier197 != 0)
                {
                    num += MPB.identifier607.GetTagSize(5) + MPB.identifier607.GetInt32Size(identifier197);
                }
                if (identifier198 != 0)
                {
                    num += MPB.identifier607.GetTagSize(6) + MPB.identifier607.GetInt32Size(identifier198);
                }
                if (identifier199 != 0)
                {
                    num += MPB.identifier607.GetTagSize(7) + MPB.identifier607.GetInt32Size(identifier199);
                }
                if (identifier200 != 0)
                {
                    num += MPB.identifier607.GetTagSize(8) + MPB.identifier607.GetInt32Size(identifier200);
                }
                if (identifier201 != 0)
                {
                    num += MPB.identifier607.GetTagSize(9) + MPB.identifier607.GetInt32Size(identifier201);
                }
                // The Count > 0 test only avoids starting the loop; an empty list would add
                // nothing anyway.
                if (identifier202 != null && identifier202.Count > 0)
                {
                    foreach (identifier5.identifier204 member in identifier202)
                    {
                        // Null entries add nothing. For example, three rooms with one null give
                        // two tag-plus-message terms.
                        if (member != null)
                        {
                            // The same sizeCacheId is passed down, so nested messages are keyed to
                            // the same sizing pass as this one.
                            num += MPB.identifier607.GetTagSize(11) + MPB.identifier607.GetMessageSize(member, sizeCacheId);
                        }
                    }
                }
                if (identifier203 != null && identifier203.Count > 0)
                {
                    foreach (identifier5.identifier209 member2 in identifier203)
                    {
                        if (member2 != null)
                        {
                            num += MPB.identifier607.GetTagSize(12) + MPB.identifier607.GetMessageSize(member2, sizeCacheId);
                        }
                    }
                }
                // The cache is written only after the full sum, so if a nested size call throws,
                // the previous cached pair is left untouched.
                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }
        
        /// <summary>
        /// Entry type carried in identifier192 field 11. It holds a string, an int, repeated
        /// identifier50 sub-messages and repeated uint values, each handled by the same Serialize,
        /// Deserialize and CalculateSize trio.
        /// </summary>
        public class identifier204 : MPB.identifier582
        {
            /// <summary>
            /// cachedSizeId and cachedSize together memoise CalculateSize, and only that method
            /// writes them.
            /// </summary>
            private object cachedSizeId;
            private int cachedSize;
            private string extendedRoomId;
            private int onlineCount;
            private System.Collections.Generic.List<identifier5.identifier50> roomData;
            private System.Collections.Generic.List<uint> onlineUserIds;
            public string identifier205
            {
                get
                {
                    return extendedRoomId;
                }
                set { extendedRoomId = value; }
            }
            public int identifier206
            {
                get
                {
                    return onlineCount;
                }
                set { onlineCount = value; }
            }
            /// <summary>
            /// The list is exposed by reference; a setter call replaces it, and Deserialize appends
            /// into whatever list is already assigned.
            /// </summary>
            public System.Collections.Generic.List<identifier5.identifier50> identifier207
            {
                get
                {
                    return roomData;
                }
                set { roomData = value; }
            }
            public System.Collections.Generic.List<uint> identifier208
            {
                get
                {
                    return onlineUserIds;
                }
                set { onlineUserIds = value; }
            }
            
            /// <summary>
            /// Writes fields in number order 1 to 4, each preceded by a tag. Null strings, zero
            /// counts, null or empty lists and null list members are omitted, so a
            /// default-constructed instance writes nothing.
            /// </summary>
            public void Serialize(MPB.identifier608 writer, object sizeCacheId)
            {
                if (identifier205 != null)
                {
                    writer.WriteTag(1, MPB.identifier586.LengthDelimited);
                    writer.WriteString(identifier205);
                }
                // Zero is not written, so after a round trip a count of 0 and a missing count both
                // read back as 0.
                if (identifier206 != 0)
                {
                    writer.WriteTag(2, MPB.identifier586.Varint);
                    writer.WriteInt32(identifier206);
                }
                if (identifier207 != null && identifier207.Count > 0)
                {
                    foreach (identifier5.identifier50 member in identifier207)
                    {
                        if (member != null)
                        {
                            writer.WriteTag(3, MPB.identifier586.LengthDelimited);
                            // WriteMessage receives sizeCacheId as well, tying the nested write to
                            // the same sizing pass.
                            writer.WriteMessage(member, sizeCacheId);
                        }
                    }
                }
                if (identifier208 != null && identifier208.Count > 0)
                {
                    // Each uint is written with its own field-4 tag rather than as one packed
                    // block, so the list [5, 7] becomes tag, 5, tag, 7.
                    foreach (uint num in identifier208)
                    {
                        writer.WriteTag(4, MPB.identifier586.Varint);
                        writer.WriteUInt32(num);
                    }
                }
            }
            
            /// <summary>
            /// Same loop shape as identifier192's: known fields with the expected wire type are
            /// read, mismatches throw identifier602, and unknown numbers are skipped.
            /// </summary>
            public void Deserialize(MPB.identifier606 reader)
            {
                int wireFieldNumber;
                MPB.identifier586 wireType;
                while (reader.ReadHeader(out wireFieldNumber, out wireType))
                {
                    switch (wireFieldNumber)
                    {
                        case 1:
                        {
                            if (wireType == MPB.identifier586.LengthDelimited)
                            {
                                identifier205 = reader.ReadString();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(1, "ExtendedRoomId");
                        }
                        case 2:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier206 = reader.ReadInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(2, "OnlineCount");
                        }
                        case 3:
                        {
                            // Each field-3 entry becomes a new identifier50 decoded by ReadMessage
                            // and appended in wire order; the list is created on the first entry.
                            if (wireType == MPB.identifier586.LengthDelimited)
                            {
                                if (identifier207 == null)
                                {
                                    identifier207 = new System.Collections.Generic.List<identifier5.identifier50>();
                                }
                                identifier207.Add(reader.ReadMessage(new identifier5.identifier50()));
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(3, "RoomData");
                        }
                        case 4:
                        {
                            // Only the unpacked varint form is accepted for field 4; a packed,
                            // length-delimited field 4 reaches the throw below.
                            if (wireType == MPB.identifier586.Varint)
                            {
                                if (identifier208 == null)
                                {
                                    identifier208 = new System.Collections.Generic.List<uint>();
                                }
                                identifier208.Add(reader.ReadUInt32());
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(4, "OnlineUserIds");
                        }
                        default:
                        {
                            reader.Skip(wireFieldNumber, wireType);
                            break;
                        }
                    }
                }
            }
            
            /// <summary>
            /// Mirrors Serialize's conditions term by term, so the computed length covers the same
            /// fields Serialize emits. A changed condition in one method needs the same change in
            /// the other.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (identifier205 != null)
                {
                    num += MPB.identifier607.GetTagSize(1) + MPB.identifier607.GetStringSize(identifier205);
                }
                if (identifier206 != 0)
                {
                    num += MPB.identifier607.GetTagSize(2) + MPB.identifier607.GetInt32Size(identifier206);
                }
                if (identifier207 != null && identifier207.Count > 0)
                {
                    foreach (identifier5.identifier50 member in identifier207)
                    {
                        if (member != null)
                        {
                            num += MPB.identifier607.GetTagSize(3) + MPB.identifier607.GetMessageSize(member, sizeCacheId);
                        }
                    }
                }
                if (identifier208 != null && identifier208.Count > 0)
                {
                    // Each uint adds a full tag plus its varint size, matching the unpacked form
                    // Serialize writes.
                    foreach (uint num2 in identifier208)
                    {
                        num += MPB.identifier607.GetTagSize(4) + MPB.identifier607.GetUInt32Size(num2);
                    }
                }
                // The result is stored against the caller's sizeCacheId object, replacing whatever
                // pass was cached before.
                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }
        
        /// <summary>
        /// Flat message of nine numeric fields, one per field number 1 to 9, carried in
        /// identifier192 field 12. It has no nested messages or lists, so its size is a straight
        /// sum.
        /// </summary>
        public class identifier209 : MPB.identifier582
        {
            private object cachedSizeId;
            private int cachedSize;
            private uint gameId;
            /// <summary>
            /// The only 64-bit field. Because it is signed, negative values also pass the != 0
            /// checks and are written.
            /// </summary>
            private long codeTicks;
            private uint serverToClientBytesSent;
            private uint serverToClientBytesReceived;
            private uint serverToWebserviceBytesSent;
            private uint serverToWebserviceBytesReceived;
            private uint serverToExternalSiteBytesSent;
            private uint serverToExternalSiteBytesReceived;
            private uint serverCpuAborts;
            public uint identifier210
            {
                get
                {
                    return gameId;
                }
                set { gameId = value; }
            }
            public long identifier211
            {
                get
                {
                    return codeTicks;
                }
                set { codeTicks = value; }
            }
            public uint identifier212
            {
                get
                {
                    return serverToClientBytesSent;
                }
                set { serverToClientBytesSent = value; }
            }
            public uint identifier213
            {
                get
                {
                    return serverToClientBytesReceived;
                }
                set { serverToClientBytesReceived = value; }
            }
            public uint identifier214
            {
                get
                {
                    return serverToWebserviceBytesSent;
                }
                set { serverToWebserviceBytesSent = value; }
            }
            public uint identifier215
            {
                get
                {
                    return serverToWebserviceBytesReceived;
                }
                set { serverToWebserviceBytesReceived = value; }
            }
            public uint identifier216
            {
                get
                {
                    return serverToExternalSiteBytesSent;
                }
                set { serverToExternalSiteBytesSent = value; }
            }
            public uint identifier217
            {
                get
                {
                    return serverToExternalSiteBytesReceived;
                }
                set { serverToExternalSiteBytesReceived = value; }
            }
            public uint identifier218
            {
                get
                {
                    return serverCpuAborts;
                }
                set { serverCpuAborts = value; }
            }
            
            /// <summary>
            /// Every field is a varint and is omitted when 0, so a default instance writes zero
            /// bytes.
            /// </summary>
            public void Serialize(MPB.identifier608 writer, object sizeCacheId)
            {
                if (identifier210 != 0)
                {
                    writer.WriteTag(1, MPB.identifier586.Varint);
                    writer.WriteUInt32(identifier210);
                }
                if (identifier211 != 0)
                {
                    writer.WriteTag(2, MPB.identifier586.Varint);
                    // WriteInt64 pairs with ReadInt64 in Deserialize and GetInt64Size in
                    // CalculateSize; moving one to another integer call means moving all three.
                    writer.WriteInt64(identifier211);
                }
                if (identifier212 != 0)
                {
                    writer.WriteTag(3, MPB.identifier586.Varint);
                    writer.WriteUInt32(identifier212);
                }
                if (identifier213 != 0)
                {
                    writer.WriteTag(4, MPB.identifier586.Varint);
                    writer.WriteUInt32(identifier213);
                }
                if (identifier214 != 0)
                {
                    writer.WriteTag(5, MPB.identifier586.Varint);
                    writer.WriteUInt32(identifier214);
                }
                if (identifier215 != 0)
                {
                    writer.WriteTag(6, MPB.identifier586.Varint);
                    writer.WriteUInt32(identifier215);
                }
                if (identifier216 != 0)
                {
                    writer.WriteTag(7, MPB.identifier586.Varint);
                    writer.WriteUInt32(identifier216);
                }
                if (identifier217 != 0)
                {
                    writer.WriteTag(8, MPB.identifier586.Varint);
                    writer.WriteUInt32(identifier217);
                }
                if (identifier218 != 0)
                {
                    writer.WriteTag(9, MPB.identifier586.Varint);
                    writer.WriteUInt32(identifier218);
                }
            }
            
            /// <summary>
            /// Fields 1 to 9 all require the Varint wire type; any other wire type on those numbers
            /// throws identifier602 naming the field.
            /// </summary>
            public void Deserialize(MPB.identifier606 reader)
            {
                int wireFieldNumber;
                MPB.identifier586 wireType;
                while (reader.ReadHeader(out wireFieldNumber, out wireType))
                {
                    switch (wireFieldNumber)
                    {
                        case 1:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier210 = reader.ReadUInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(1, "GameId");
                        }
                        case 2:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier211 = reader.ReadInt64();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(2, "CodeTicks");
                        }
                        case 3:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier212 = reader.ReadUInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(3, "ServerToClientBytesSent");
                        }
                        case 4:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier213 = reader.ReadUInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(4, "ServerToClientBytesReceived");
                        }
                        case 5:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier214 = reader.ReadUInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(5, "ServerToWebserviceBytesSent");
                        }
                        case 6:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier215 = reader.ReadUInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(6, "ServerToWebserviceBytesReceived");
                        }
                        case 7:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier216 = reader.ReadUInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(7, "ServerToExternalSiteBytesSent");
                        }
                        case 8:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier217 = reader.ReadUInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(8, "ServerToExternalSiteBytesReceived");
                        }
                        case 9:
                        {
                            if (wireType == MPB.identifier586.Varint)
                            {
                                identifier218 = reader.ReadUInt32();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(9, "ServerCPUAborts");
                        }
                        default:
                        {
                            reader.Skip(wireFieldNumber, wireType);
                            break;
                        }
                    }
                }
            }
            
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                // Example: with identifier210 = 3 and all other fields 0, only the field-1 term is
                // added, giving GetTagSize(1) + GetUInt32Size(3).
                int num = 0;
                if (identifier210 != 0)
                {
                    num += MPB.identifier607.GetTagSize(1) + MPB.identifier607.GetUInt32Size(identifier210);
                }
                if (identifier211 != 0)
                {
                    num += MPB.identifier607.GetTagSize(2) + MPB.identifier607.GetInt64Size(identifier211);
                }
                if (identifier212 != 0)
                {
                    num += MPB.identifier607.GetTagSize(3) + MPB.identifier607.GetUInt32Size(identifier212);
                }
                if (identifier213 != 0)
                {
                    num += MPB.identifier607.GetTagSize(4) + MPB.identifier607.GetUInt32Size(identifier213);
                }
                if (identifier214 != 0)
                {
                    num += MPB.identifier607.GetTagSize(5) + MPB.identifier607.GetUInt32Size(identifier214);
                }
                if (identifier215 != 0)
                {
                    num += MPB.identifier607.GetTagSize(6) + MPB.identifier607.GetUInt32Size(identifier215);
                }
                if (identifier216 != 0)
                {
                    num += MPB.identifier607.GetTagSize(7) + MPB.identifier607.GetUInt32Size(identifier216);
                }
                if (identifier217 != 0)
                {
                    num += MPB.identifier607.GetTagSize(8) + MPB.identifier607.GetUInt32Size(identifier217);
                }
                if (identifier218 != 0)
                {
                    num += MPB.identifier607.GetTagSize(9) + MPB.identifier607.GetUInt32Size(identifier218);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }
        
        /// <summary>
        /// Single optional string message, used as the reply type of identifier221&lt;T&gt;'s
        /// request. On a fresh instance with no field 1 in the input, identifier220 stays null.
        /// </summary>
        public class identifier219 : MPB.identifier582
        {
            private object cachedSizeId;
            private int cachedSize;
            private string state;
            public string identifier220
            {
                get
                {
                    return state;
                }
                set { state = value; }
            }
            
            /// <summary>
            /// Field 1 is written only when the string is non-null; an empty string is non-null and
            /// so is still written.
            /// </summary>
            public void Serialize(MPB.identifier608 writer, object sizeCacheId)
            {
                if (identifier220 != null)
                {
                    writer.WriteTag(1, MPB.identifier586.LengthDelimited);
                    writer.WriteString(identifier220);
                }
            }
            
            public void Deserialize(MPB.identifier606 reader)
            {
                int wireFieldNumber;
                MPB.identifier586 wireType;
                // Reads until ReadHeader reports no more headers; unknown numbers go to Skip.
                while (reader.ReadHeader(out wireFieldNumber, out wireType))
                {
                    switch (wireFieldNumber)
                    {
                        case 1:
                        {
                            if (wireType == MPB.identifier586.LengthDelimited)
                            {
                                // If field 1 appears more than once, each read overwrites the
                                // last, so only the final string survives.
                                identifier220 = reader.ReadString();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(1, "State");
                        }
                        default:
                        {
                            reader.Skip(wireFieldNumber, wireType);
                            break;
                        }
                    }
                }
            }
            
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                // An instance whose string is null sizes to 0.
                if (identifier220 != null)
                {
                    num += MPB.identifier607.GetTagSize(1) + MPB.identifier607.GetStringSize(identifier220);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }
        
        /// <summary>
        /// Abstract caller: subclasses supply Convert, and users set Channel and the public request
        /// fields. CallAsync then delivers the converted result to a callback, while Call returns
        /// it directly.
        /// </summary>
        public abstract class identifier221<T>
        {
            /// <summary>
            /// Must be set before Call or CallAsync, since both dereference it directly.
            /// </summary>
            public identifier5 Channel;
            /// <summary>
            /// Set by CallAsync to refuse a second asynchronous call on the same instance; Call
            /// neither checks nor changes it.
            /// </summary>
            private bool inUse;
            /// <summary>
            /// Holds the success callback of the pending CallAsync so that success can forward the
            /// converted result.
            /// </summary>
            private Callback<T> onSuccess;
            public string ClusterAccessKey;
            public string ServerId;
            public int AppDomains;
            public int ServerTypes;
            public int MachineCPU;
            public int ProcessCPU;
            public int MemoryUsage;
            public int AvaliableMemory;
            public int FreeMemory;
            /// <summary>
            /// The lists are assigned by reference into the request, so the same list objects are
            /// serialised, not copies.
            /// </summary>
            public System.Collections.Generic.List<identifier5.identifier204> RunningRooms;
            public System.Collections.Generic.List<identifier5.identifier209> UsedResources;
            
            /// <summary>
            /// Turns the identifier219 reply into the result type; it runs on both the Call and the
            /// CallAsync paths.
            /// </summary>
            public abstract T Convert(identifier5.identifier219 output);
            
            /// <summary>
            /// Builds a new identifier192 from the public fields as they are at this moment and
            /// passes it to Channel.Call with the constant 510. The call is typed with
            /// identifier192, identifier219 and PlayerIOError, and the returned identifier219 goes
            /// straight to Convert.
            /// </summary>
            public T Call()
            {
                return Convert(Channel.Call<identifier5.identifier192, identifier5.identifier219, PlayerIOError>(510, new identifier5.identifier192{identifier193 = ClusterAccessKey, identifier194 = ServerId, identifier195 = AppDomains, identifier196 = ServerTypes, identifier197 = MachineCPU, identifier198 = ProcessCPU, identifier199 = MemoryUsage, identifier200 = AvaliableMemory, identifier201 = FreeMemory, identifier202 = RunningRooms, identifier203 = UsedResources}));
            }

            /// <summary>
            /// Throws if a CallAsync on this instance has already set inUse. Otherwise it records
            /// onSuccess and issues the same request as Call, routing the reply through success and
            /// passing onError straight through.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    // inUse is set before the request goes out, so a reentrant CallAsync made from
                    // inside the channel call is also refused.
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<identifier5.identifier192, identifier5.identifier219, PlayerIOError>(510, new identifier5.identifier192{identifier193 = ClusterAccessKey, identifier194 = ServerId, identifier195 = AppDomains, identifier196 = ServerTypes, identifier197 = MachineCPU, identifier198 = ProcessCPU, identifier199 = MemoryUsage, identifier200 = AvaliableMemory, identifier201 = FreeMemory, identifier202 = RunningRooms, identifier203 = UsedResources}, this.success, onError);
                }
                else
                    throw new System.Exception("Caller already in use");
            }
            
            /// <summary>
            /// Runs Convert even when onSuccess is null, so any side effects or exceptions from
            /// conversion occur regardless; only the delivery is skipped.
            /// </summary>
            private void success(identifier5.identifier219 output)
            {
                var returnValue = Convert(output);
                if (onSuccess != null)
                {
                    onSuccess(returnValue);
                }
            }
        }
        
        /// <summary>
        /// Two optional strings at field numbers 1 and 2, both length-delimited; null values are
        /// omitted on write and left unset on read.
        /// </summary>
        public class identifier222 : MPB.identifier582
        {
            private object cachedSizeId;
            private int cachedSize;
            private string clusterAccessKey;
            private string gameCodeId;
            public string identifier223
            {
                get
                {
                    return clusterAccessKey;
                }
                set { clusterAccessKey = value; }
            }
            public string identifier224
            {
                get
                {
                    return gameCodeId;
                }
                set { gameCodeId = value; }
            }
            
            public void Serialize(MPB.identifier608 writer, object sizeCacheId)
            {
                // Each string is written only when non-null, in field order 1 then 2.
                if (identifier223 != null)
                {
                    writer.WriteTag(1, MPB.identifier586.LengthDelimited);
                    writer.WriteString(identifier223);
                }
                if (identifier224 != null)
                {
                    writer.WriteTag(2, MPB.identifier586.LengthDelimited);
                    writer.WriteString(identifier224);
                }
            }
            
            public void Deserialize(MPB.identifier606 reader)
            {
                int wireFieldNumber;
                MPB.identifier586 wireType;
                while (reader.ReadHeader(out wireFieldNumber, out wireType))
                {
                    switch (wireFieldNumber)
                    {
                        case 1:
                        {
                            if (wireType == MPB.identifier586.LengthDelimited)
                            {
                                identifier223 = reader.ReadString();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(1, "ClusterAccessKey");
                        }
                        case 2:
                        {
                            if (wireType == MPB.identifier586.LengthDelimited)
                            {
                                identifier224 = reader.ReadString();
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(2, "GameCodeId");
                        }
                        default:
                        {
                            reader.Skip(wireFieldNumber, wireType);
                            break;
                        }
                    }
                }
            }
            
            /// <summary>
            /// Example: with both strings null the size is 0; with only identifier224 set, it is
            /// GetTagSize(2) plus that string's size.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (identifier223 != null)
                {
                    num += MPB.identifier607.GetTagSize(1) + MPB.identifier607.GetStringSize(identifier223);
                }
                if (identifier224 != null)
                {
                    num += MPB.identifier607.GetTagSize(2) + MPB.identifier607.GetStringSize(identifier224);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }
        
        /// <summary>
        /// One repeated string field at number 1; each list element becomes its own tagged entry on
        /// the wire.
        /// </summary>
        public class identifier225 : MPB.identifier582
        {
            private object cachedSizeId;
            private int cachedSize;
            private System.Collections.Generic.List<string> fileUrls;
            public System.Collections.Generic.List<string> identifier226
            {
                get
                {
                    return fileUrls;
                }
                set { fileUrls = value; }
            }
            
            public void Serialize(MPB.identifier608 writer, object sizeCacheId)
            {
                // Null elements are skipped, so a list of ["a", null, "b"] writes two field-1
                // entries and reads back as a two-element list.
                if (identifier226 != null && identifier226.Count > 0)
                {
                    foreach (string text in identifier226)
                    {
                        if (text != null)
                        {
                            writer.WriteTag(1, MPB.identifier586.LengthDelimited);
                            writer.WriteString(text);
                        }
                    }
                }
            }
            
            public void Deserialize(MPB.identifier606 reader)
            {
                int wireFieldNumber;
                MPB.identifier586 wireType;
                while (reader.ReadHeader(out wireFieldNumber, out wireType))
                {
                    switch (wireFieldNumber)
                    {
                        case 1:
                        {
                            if (wireType == MPB.identifier586.LengthDelimited)
                            {
                                // The list is created on the first field-1 entry only. Input with
                                // no entries leaves identifier226 null, and an empty list also
                                // writes nothing, so both read back as null on a fresh instance.
                                if (identifier226 == null)
                                {
                                    identifier226 = new System.Collections.Generic.List<string>();
                                }
                                identifier226.Add(reader.ReadString());
                                break;
                            }
                            else
                                throw new MPB.identifier601.identifier602(1, "FileUrls");
                        }
                        default:
                        {
                            reader.Skip(wireFieldNumber, wireType);
                            break;
                        }
                    }
                }
            }
            
            public int CalculateSize(object sizeCacheId)
            {
                // Cache check first, as in the other message classes; the result is stored against
                // sizeCacheId at the end.
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (identifier226 != null && identifier226.Count > 0)
                {
                    // Skips null elements just as Serialize does, keeping the computed length in
                    // step with the written entries.
                    foreach (string text in identifier226)
                    {
                        if (text != null)
                        {
                            num += MPB.identifier607.GetTagSize(1) + MPB.identifier607.GetStringSize(text);
                        }
                    }
                }
                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }
        
        public abstract partial class identifier227<T>
        {
            /// <summary>
            /// Channel object this caller is bound to; it is a public field with no default value.
            /// </summary>
            public identifier5 Channel;
            /// <summary>
            /// Guard flag and stored success callback, the same pair of fields
            /// identifier221&lt;T&gt; uses for its asynchronous path.
            /// </summary>
            private bool inUse;
            private Callback<T> onSuccess;
            /// <summary>
            /// Request inputs held as public fields; their names match the two names identifier222
            /// reports in its errors.
            /// </summary>
            public string ClusterAccessKey;
            public string GameCodeId;
            
            /// <summary>
            /// Subclasses map the identifier225 reply, which carries a list of strings, into T.
            /// </summary>
            public abstract T Convert(identifier5.identifier225 output);
        }
    }
}
