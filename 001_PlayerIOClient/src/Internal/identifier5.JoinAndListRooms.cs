/*
 * Defines the request and reply messages for two channel calls, plus a caller class for each.
 * identifier124 sends an identifier114 request built from RoomId, JoinData and IsDevRoom as call
 * 24, then turns the identifier118 reply into a T. identifier138 does the same for an
 * identifier125 query sent as call 30, converting the identifier131 reply of identifier133
 * entries. Every message uses numbered tags with Varint or LengthDelimited wire types, and the
 * writers skip nulls, zeros, false values and null or empty lists. CalculateSize caches its result
 * per token object, and Serialize passes the same token on to nested messages. Deserialize reads
 * headers until the reader reports none left, skips unknown field numbers and throws identifier602
 * when a known field arrives with the wrong wire type.
 */
using System;
using PlayerIOClient.Internal.MPB;
using System.Collections.Generic;

namespace PlayerIOClient.Internal
{
    public abstract partial class identifier5
    {
        public partial class identifier114 : identifier582
        {
            /// <summary>
            /// Reads fields until ReadHeader returns false. Field 1 (a string) and field 3 (a bool)
            /// are overwritten on each occurrence, so the last one wins, while each field 2
            /// occurrence is appended to identifier116. Unknown field numbers are skipped rather
            /// than rejected.
            /// </summary>
            public void Deserialize(identifier606 reader)
            {
                int fieldNumber;
                identifier586 identifier;
                while (reader.ReadHeader(out fieldNumber, out identifier))
                {
                    // A known field with an unexpected wire type is fatal: identifier602 gets the
                    // field number and a label, and any fields already read stay set on this
                    // object.
                    if (fieldNumber == 1)
                    {
                        if (identifier == identifier586.LengthDelimited)
                        {
                            identifier115 = reader.ReadString();
                        }
                        else
                        {
                            throw new identifier601.identifier602(1, "RoomId");
                        }
                    }
                    else
                    {
                        // Nested checks: a number that is neither 2 nor 3 is unknown and skipped,
                        // field 3 must be Varint, and field 2 falls through to the else-if below.
                        if (fieldNumber != 2)
                        {
                            if (fieldNumber != 3)
                            {
                                reader.Skip(fieldNumber, identifier);
                            }
                            else if (identifier == identifier586.Varint)
                            {
                                identifier117 = reader.ReadBool();
                            }
                            else
                            {
                                throw new identifier601.identifier602(3, "IsDevRoom");
                            }
                        }
                        else if (identifier == identifier586.LengthDelimited)
                        {
                            // The list is created lazily, so a message with no field 2 leaves
                            // identifier116 null. Reading into an object that already holds a list
                            // appends to that list instead of replacing it.
                            if (identifier116 == null)
                            {
                                identifier116 = new List<identifier50>();
                            }
                            // Each field 2 occurrence yields one new identifier50 instance.
                            identifier116.Add(reader.ReadMessage<identifier50>(new identifier50()));
                        }
                        else
                        {
                            throw new identifier601.identifier602(2, "JoinData");
                        }
                    }
                }
            }

            /// <summary>
            /// Sums tag size plus payload size for every field the writer would emit. A null
            /// string, a null or empty list, null list items and a false flag add nothing. Example:
            /// with identifier115 null, two non-null entries and identifier117 false, the result is
            /// 2 × (GetTagSize(2) + entry size), with nothing counted for fields 1 and 3.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                // The token is compared by reference. If the same token object was used last time,
                // the stored size is returned without recounting, so a field changed since then is
                // not reflected until a new token is passed.
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (identifier115 != null)
                {
                    size += identifier607.GetTagSize(1) + identifier607.GetStringSize(identifier115);
                }
                if (identifier116 != null && identifier116.Count > 0)
                {
                    foreach (identifier50 identifier in identifier116)
                    {
                        if (identifier != null)
                        {
                            // The token is forwarded so each nested entry can use its own
                            // per-token size cache.
                            size += identifier607.GetTagSize(2) + identifier607.GetMessageSize(identifier, sizeCacheId);
                        }
                    }
                }
                // False is the default and is not counted, so only true adds the field 3 tag and
                // bool size.
                if (identifier117)
                {
                    size += identifier607.GetTagSize(3) + identifier607.GetBoolSize(identifier117);
                }
                // Token and size are stored together, so the next call with this token returns
                // early.
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Reply type for call 24: field 1 is a string labelled JoinKey, and repeated field 2 holds
        /// identifier121 entries labelled Endpoints.
        /// </summary>
        public class identifier118 : identifier582
        {
            public List<identifier121> identifier120 { get; set; }

            public string identifier119 { get; set; }

            /// <summary>
            /// Writes field 1, then each non-null field 2 entry in list order, each under its own
            /// tag. A list [a, null, b] produces two field 2 entries and reads back as [a, b]. A
            /// null or empty list writes nothing and reads back as null.
            /// </summary>
            public void Serialize(identifier608 writer, object sizeCacheId)
            {
                if (identifier119 != null)
                {
                    writer.WriteTag(1, identifier586.LengthDelimited);
                    writer.WriteString(identifier119);
                }
                if (identifier120 != null && identifier120.Count > 0)
                {
                    foreach (identifier121 message in identifier120)
                    {
                        if (message != null)
                        {
                            writer.WriteTag(2, identifier586.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
            }

            /// <summary>
            /// Same rules as the request reader: the last field 1 wins, field 2 entries are
            /// appended to a lazily created list, unknown fields are skipped, and a wrong wire type
            /// on field 1 or 2 throws identifier602.
            /// </summary>
            public void Deserialize(identifier606 reader)
            {
                int fieldNumber;
                identifier586 identifier;
                while (reader.ReadHeader(out fieldNumber, out identifier))
                {
                    if (fieldNumber == 1)
                    {
                        if (identifier == identifier586.LengthDelimited)
                        {
                            identifier119 = reader.ReadString();
                        }
                        else
                        {
                            throw new identifier601.identifier602(1, "JoinKey");
                        }
                    }
                    else if (fieldNumber != 2)
                    {
                        reader.Skip(fieldNumber, identifier);
                    }
                    else if (identifier == identifier586.LengthDelimited)
                    {
                        if (identifier120 == null)
                        {
                            identifier120 = new List<identifier121>();
                        }
                        identifier120.Add(reader.ReadMessage<identifier121>(new identifier121()));
                    }
                    else
                    {
                        throw new identifier601.identifier602(2, "Endpoints");
                    }
                }
            }

            /// <summary>
            /// The conditions here match Serialize field for field. If one counts a field the other
            /// does not write, the computed size and the written bytes disagree.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (identifier119 != null)
                {
                    size += identifier607.GetTagSize(1) + identifier607.GetStringSize(identifier119);
                }
                if (identifier120 != null && identifier120.Count > 0)
                {
                    foreach (identifier121 identifier in identifier120)
                    {
                        if (identifier != null)
                        {
                            size += identifier607.GetTagSize(2) + identifier607.GetMessageSize(identifier, sizeCacheId);
                        }
                    }
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            /// <summary>
            /// Token from the last CalculateSize call. It is compared by reference and starts null.
            /// </summary>
            private object cachedSizeId;

            /// <summary>
            /// Size computed for cachedSizeId. It holds only while no field has changed since that
            /// call.
            /// </summary>
            private int cachedSize;
        }

        /// <summary>
        /// Entry carried in identifier118's field 2: a string in field 1 labelled Address and an
        /// int in field 2 labelled Port.
        /// </summary>
        public class identifier121 : identifier582
        {
            public int identifier123 { get; set; }

            public string identifier122 { get; set; }

            public void Serialize(identifier608 writer, object sizeCacheId)
            {
                if (identifier122 != null)
                {
                    writer.WriteTag(1, identifier586.LengthDelimited);
                    writer.WriteString(identifier122);
                }
                // Only zero is skipped, so a Port of 0 is not written and decodes as 0. Negative
                // values are still written.
                if (identifier123 != 0)
                {
                    writer.WriteTag(2, identifier586.Varint);
                    writer.WriteInt32(identifier123);
                }
            }

            /// <summary>
            /// Field 1 must be LengthDelimited and field 2 must be Varint. The last occurrence of
            /// each wins, and other field numbers are skipped.
            /// </summary>
            public void Deserialize(identifier606 reader)
            {
                int fieldNumber;
                identifier586 identifier;
                while (reader.ReadHeader(out fieldNumber, out identifier))
                {
                    if (fieldNumber == 1)
                    {
                        if (identifier == identifier586.LengthDelimited)
                        {
                            identifier122 = reader.ReadString();
                        }
                        else
                        {
                            throw new identifier601.identifier602(1, "Address");
                        }
                    }
                    else if (fieldNumber != 2)
                    {
                        reader.Skip(fieldNumber, identifier);
                    }
                    else if (identifier == identifier586.Varint)
                    {
                        identifier123 = reader.ReadInt32();
                    }
                    else
                    {
                        throw new identifier601.identifier602(2, "Port");
                    }
                }
            }

            /// <summary>
            /// Counts field 1 when non-null and field 2 when non-zero. GetInt32Size receives the
            /// value itself, so the size can depend on its magnitude.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (identifier122 != null)
                {
                    size += identifier607.GetTagSize(1) + identifier607.GetStringSize(identifier122);
                }
                if (identifier123 != 0)
                {
                    size += identifier607.GetTagSize(2) + identifier607.GetInt32Size(identifier123);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId;

            private int cachedSize;
        }

        /// <summary>
        /// Caller base for call 24. Set Channel, RoomId, JoinData and IsDevRoom, then use Call or
        /// CallAsync. Subclasses supply Convert to turn the identifier118 reply into T.
        /// </summary>
        public abstract class identifier124<T>
        {
            /// <summary>
            /// Blocking form: builds a fresh request from the public fields at call time, sends it
            /// as call 24 on Channel and converts the reply. It neither checks nor sets inUse, so
            /// it can be repeated on one instance.
            /// </summary>
            public T Call()
            {
                // JoinData becomes identifier116's list via identifier0.Convert, while RoomId and
                // IsDevRoom are copied into identifier115 and identifier117.
                identifier118 response = Channel.Call<identifier114, identifier118, PlayerIOError>(24, new identifier114
                {
                    identifier115 = RoomId,
                    identifier116 = identifier0.Convert(JoinData),
                    identifier117 = IsDevRoom
                });
                // Convert runs on the same thread right after Channel.Call returns.
                return Convert(response);
            }

            /// <summary>
            /// Non-blocking form: marks the instance as used, keeps onSuccess, and hands success
            /// and onError to Channel.Call. inUse is private and only ever set to true here, so a
            /// second CallAsync on the same instance always throws, even after the first call
            /// finishes.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (inUse)
                {
                    throw new Exception("Caller already in use");
                }
                inUse = true;
                // onSuccess is stored before the call starts because success reads it when the
                // reply is delivered.
                this.onSuccess = onSuccess;
                Channel.Call<identifier114, identifier118, PlayerIOError>(24, new identifier114
                {
                    identifier115 = RoomId,
                    identifier116 = identifier0.Convert(JoinData),
                    identifier117 = IsDevRoom
                }, success, onError);
            }

            /// <summary>
            /// Runs on the reply. Convert is applied even when onSuccess is null, and its result is
            /// then passed to onSuccess. onError goes to Channel.Call unwrapped, so errors reach
            /// the caller's callback directly.
            /// </summary>
            private void success(identifier118 output)
            {
                T result = Convert(output);
                if (onSuccess != null)
                {
                    onSuccess(result);
                }
            }

            /// <summary>
            /// Implemented by subclasses to build T from the reply. Both Call and the async success
            /// path use it.
            /// </summary>
            public abstract T Convert(identifier118 output);

            /// <summary>
            /// Channel whose Call sends the request. It must be set before Call or CallAsync.
            /// </summary>
            public identifier5 Channel;

            /// <summary>
            /// Guards CallAsync only, and it is never cleared.
            /// </summary>
            private bool inUse;

            private Callback<T> onSuccess;

            public string RoomId;

            public Dictionary<string, string> JoinData;

            public bool IsDevRoom;
        }

        /// <summary>
        /// Request type for call 30: field 1 is a string labelled RoomType, repeated field 2 holds
        /// identifier50 entries labelled SearchCriteria, fields 3 and 4 are ints labelled
        /// ResultLimit and ResultOffset, and field 5 is a bool labelled OnlyDevRooms.
        /// </summary>
        public class identifier125 : identifier582
        {
            public int identifier128 { get; set; }

            public int identifier129 { get; set; }

            public bool identifier130 { get; set; }

            public List<identifier50> identifier127 { get; set; }

            public string identifier126 { get; set; }

            public void Serialize(identifier608 writer, object sizeCacheId)
            {
                if (identifier126 != null)
                {
                    writer.WriteTag(1, identifier586.LengthDelimited);
                    writer.WriteString(identifier126);
                }
                if (identifier127 != null && identifier127.Count > 0)
                {
                    foreach (identifier50 message in identifier127)
                    {
                        if (message != null)
                        {
                            writer.WriteTag(2, identifier586.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
                // Zero ints are not written. A request with ResultLimit 0 and ResultOffset 10
                // carries only field 4 of the two, and a reader sees field 3 as 0.
                if (identifier128 != 0)
                {
                    writer.WriteTag(3, identifier586.Varint);
                    writer.WriteInt32(identifier128);
                }
                if (identifier129 != 0)
                {
                    writer.WriteTag(4, identifier586.Varint);
                    writer.WriteInt32(identifier129);
                }
                // Field 5 appears only when the flag is true.
                if (identifier130)
                {
                    writer.WriteTag(5, identifier586.Varint);
                    writer.WriteBool(identifier130);
                }
            }

            /// <summary>
            /// Switch form of the same decoding rules: each case checks its wire type, scalars
            /// overwrite, field 2 appends, and default skips unknown fields.
            /// </summary>
            public void Deserialize(identifier606 reader)
            {
                int fieldNumber;
                identifier586 identifier;
                while (reader.ReadHeader(out fieldNumber, out identifier))
                {
                    switch (fieldNumber)
                    {
                        case 1:
                            if (identifier == identifier586.LengthDelimited)
                            {
                                identifier126 = reader.ReadString();
                            }
                            else
                            {
                                throw new identifier601.identifier602(1, "RoomType");
                            }
                            break;
                        case 2:
                            if (identifier == identifier586.LengthDelimited)
                            {
                                if (identifier127 == null)
                                {
                                    identifier127 = new List<identifier50>();
                                }
                                identifier127.Add(reader.ReadMessage<identifier50>(new identifier50()));
                            }
                            else
                            {
                                throw new identifier601.identifier602(2, "SearchCriteria");
                            }

                            break;
                        case 3:
                            if (identifier == identifier586.Varint)
                            {
                                identifier128 = reader.ReadInt32();
                            }
                            else
                            {
                                throw new identifier601.identifier602(3, "ResultLimit");
                            }

                            break;
                        case 4:
                            if (identifier == identifier586.Varint)
                            {
                                identifier129 = reader.ReadInt32();
                            }
                            else
                            {
                                throw new identifier601.identifier602(4, "ResultOffset");
                            }

                            break;
                        case 5:
                            if (identifier == identifier586.Varint)
                            {
                                identifier130 = reader.ReadBool();
                            }
                            else
                            {
                                throw new identifier601.identifier602(5, "OnlyDevRooms");
                            }

                            break;
                        default:
                            reader.Skip(fieldNumber, identifier);
                            break;
                    }
                }
            }

            /// <summary>
            /// Mirrors Serialize: string when non-null, each non-null list entry, ints when
            /// non-zero and the bool when true.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (identifier126 != null)
                {
                    size += identifier607.GetTagSize(1) + identifier607.GetStringSize(identifier126);
                }
                if (identifier127 != null && identifier127.Count > 0)
                {
                    foreach (identifier50 identifier in identifier127)
                    {
                        if (identifier != null)
                        {
                            size += identifier607.GetTagSize(2) + identifier607.GetMessageSize(identifier, sizeCacheId);
                        }
                    }
                }
                if (identifier128 != 0)
                {
                    size += identifier607.GetTagSize(3) + identifier607.GetInt32Size(identifier128);
                }
                if (identifier129 != 0)
                {
                    size += identifier607.GetTagSize(4) + identifier607.GetInt32Size(identifier129);
                }
                if (identifier130)
                {
                    size += identifier607.GetTagSize(5) + identifier607.GetBoolSize(identifier130);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId;

            private int cachedSize;
        }

        /// <summary>
        /// Reply type for call 30: a single repeated field 1 holding identifier133 entries.
        /// </summary>
        public class identifier131 : identifier582
        {
            public List<identifier133> identifier132 { get; set; }

            public void Serialize(identifier608 writer, object sizeCacheId)
            {
                if (identifier132 != null && identifier132.Count > 0)
                {
                    foreach (identifier133 message in identifier132)
                    {
                        if (message != null)
                        {
                            writer.WriteTag(1, identifier586.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
            }

            /// <summary>
            /// Field numbers other than 1 are skipped. If no field 1 arrives, identifier132 stays
            /// null, so Convert implementations see null rather than an empty list.
            /// </summary>
            public void Deserialize(identifier606 reader)
            {
                int fieldNumber;
                identifier586 identifier;
                while (reader.ReadHeader(out fieldNumber, out identifier))
                {
                    if (fieldNumber == 1)
                    {
                        if (identifier == identifier586.LengthDelimited)
                        {
                            if (identifier132 == null)
                            {
                                identifier132 = new List<identifier133>();
                            }
                            identifier132.Add(reader.ReadMessage<identifier133>(new identifier133()));
                        }
                        else
                        {
                            throw new identifier601.identifier602(1, "Rooms");
                        }
                    }
                    else
                    {
                        reader.Skip(fieldNumber, identifier);
                    }
                }
            }

            /// <summary>
            /// Counts one tag plus nested size per non-null entry, so an empty or all-null list
            /// gives 0.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (identifier132 != null && identifier132.Count > 0)
                {
                    foreach (identifier133 identifier in identifier132)
                    {
                        if (identifier != null)
                        {
                            size += identifier607.GetTagSize(1) + identifier607.GetMessageSize(identifier, sizeCacheId);
                        }
                    }
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId;

            private int cachedSize;
        }

        /// <summary>
        /// Entry in identifier131: strings in fields 1 and 2 labelled Id and RoomType, an int in
        /// field 3 labelled OnlineUsers, and repeated identifier50 entries in field 4 labelled
        /// RoomData.
        /// </summary>
        public class identifier133 : identifier582
        {
            public int identifier136 { get; set; }

            public List<identifier50> identifier137 { get; set; }

            public string identifier135 { get; set; }

            public string identifier134 { get; set; }

            /// <summary>
            /// Writes fields in number order 1, 2, 3, 4, whatever order the properties are declared
            /// in.
            /// </summary>
            public void Serialize(identifier608 writer, object sizeCacheId)
            {
                if (identifier134 != null)
                {
                    writer.WriteTag(1, identifier586.LengthDelimited);
                    writer.WriteString(identifier134);
                }
                if (identifier135 != null)
                {
                    writer.WriteTag(2, identifier586.LengthDelimited);
                    writer.WriteString(identifier135);
                }
                if (identifier136 != 0)
                {
                    writer.WriteTag(3, identifier586.Varint);
                    writer.WriteInt32(identifier136);
                }
                if (identifier137 != null && identifier137.Count > 0)
                {
                    foreach (identifier50 message in identifier137)
                    {
                        if (message != null)
                        {
                            writer.WriteTag(4, identifier586.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
            }

            /// <summary>
            /// Fields 1, 2 and 4 require LengthDelimited and field 3 requires Varint. Field 4
            /// entries are appended to a lazily created list.
            /// </summary>
            public void Deserialize(identifier606 reader)
            {
                int fieldNumber;
                identifier586 identifier;
                while (reader.ReadHeader(out fieldNumber, out identifier))
                {
                    switch (fieldNumber)
                    {
                        case 1:
                            if (identifier == identifier586.LengthDelimited)
                            {
                                identifier134 = reader.ReadString();
                            }
                            else
                            {
                                throw new identifier601.identifier602(1, "Id");
                            }

                            break;
                        case 2:
                            if (identifier == identifier586.LengthDelimited)
                            {
                                identifier135 = reader.ReadString();
                            }
                            else
                            {
                                throw new identifier601.identifier602(2, "RoomType");
                            }

                            break;
                        case 3:
                            if (identifier == identifier586.Varint)
                            {
                                identifier136 = reader.ReadInt32();
                            }
                            else
                            {
                                throw new identifier601.identifier602(3, "OnlineUsers");
                            }

                            break;
                        case 4:
                            if (identifier == identifier586.LengthDelimited)
                            {
                                if (identifier137 == null)
                                {
                                    identifier137 = new List<identifier50>();
                                }
                                identifier137.Add(reader.ReadMessage<identifier50>(new identifier50()));
                            }
                            else
                            {
                                throw new identifier601.identifier602(4, "RoomData");
                            }

                            break;
                        default:
                            reader.Skip(fieldNumber, identifier);
                            break;
                    }
                }
            }

            /// <summary>
            /// Counts the same fields under the same conditions as Serialize, with OnlineUsers of 0
            /// adding nothing.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int size = 0;
                if (identifier134 != null)
                {
                    size += identifier607.GetTagSize(1) + identifier607.GetStringSize(identifier134);
                }
                if (identifier135 != null)
                {
                    size += identifier607.GetTagSize(2) + identifier607.GetStringSize(identifier135);
                }
                if (identifier136 != 0)
                {
                    size += identifier607.GetTagSize(3) + identifier607.GetInt32Size(identifier136);
                }
                if (identifier137 != null && identifier137.Count > 0)
                {
                    foreach (identifier50 identifier in identifier137)
                    {
                        if (identifier != null)
                        {
                            size += identifier607.GetTagSize(4) + identifier607.GetMessageSize(identifier, sizeCacheId);
                        }
                    }
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId;

            private int cachedSize;
        }

        /// <summary>
        /// Caller base for call 30 with the same contract as identifier124. The public fields are
        /// read when Call or CallAsync builds the request, CallAsync works once per instance, and
        /// subclasses turn the identifier131 reply into T.
        /// </summary>
        public abstract class identifier138<T>
        {
            public T Call()
            {
                // SearchCriteria goes through identifier0.Convert into identifier127. ResultLimit
                // and ResultOffset of 0 are left out by identifier125's writer, so 0 and "not set"
                // look the same on the wire.
                identifier131 response = Channel.Call<identifier125, identifier131, PlayerIOError>(30, new identifier125
                {
                    identifier126 = RoomType,
                    identifier127 = identifier0.Convert(SearchCriteria),
                    identifier128 = ResultLimit,
                    identifier129 = ResultOffset,
                    identifier130 = OnlyDevRooms
                });
                return Convert(response);
            }

            /// <summary>
            /// Same single-use guard as identifier124.CallAsync: inUse is set before the call and
            /// never reset.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (inUse)
                {
                    throw new Exception("Caller already in use");
                }
                inUse = true;
                this.onSuccess = onSuccess;
                Channel.Call<identifier125, identifier131, PlayerIOError>(30, new identifier125
                {
                    identifier126 = RoomType,
                    identifier127 = identifier0.Convert(SearchCriteria),
                    identifier128 = ResultLimit,
                    identifier129 = ResultOffset,
                    identifier130 = OnlyDevRooms
                }, success, onError);
            }

            /// <summary>
            /// Applies Convert before checking onSuccess, so conversion happens even without a
            /// success callback.
            /// </summary>
            private void success(identifier131 output)
            {
                T result = Convert(output);
                if (onSuccess != null)
                {
                    onSuccess(result);
                }
            }

            public abstract T Convert(identifier131 output);

            public identifier5 Channel;

            private bool inUse;

            private Callback<T> onSuccess;

            public string RoomType;

            public Dictionary<string, string> SearchCriteria;

            public int ResultLimit;

            public int ResultOffset;

            public bool OnlyDevRooms;
        }

        public partial class identifier139 : identifier582
        {
            /// <summary>
            /// Writes six fields in number order: two strings, a bool as field 3, two repeated
            /// identifier50 lists as fields 4 and 5, and a bool as field 6. Fields 4 and 5 share an
            /// element type and differ only by tag number, so swapping the two lists changes their
            /// meaning without any type error.
            /// </summary>
            public void Serialize(identifier608 writer, object sizeCacheId)
            {
                if (identifier140 != null)
                {
                    writer.WriteTag(1, identifier586.LengthDelimited);
                    writer.WriteString(identifier140);
                }
                if (identifier141 != null)
                {
                    writer.WriteTag(2, identifier586.LengthDelimited);
                    writer.WriteString(identifier141);
                }
                if (identifier142)
                {
                    writer.WriteTag(3, identifier586.Varint);
                    writer.WriteBool(identifier142);
                }
                if (identifier143 != null && identifier143.Count > 0)
                {
                    foreach (identifier50 message in identifier143)
                    {
                        if (message != null)
                        {
                            writer.WriteTag(4, identifier586.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
                if (identifier144 != null && identifier144.Count > 0)
                {
                    foreach (identifier50 message2 in identifier144)
                    {
                        if (message2 != null)
                        {
                            writer.WriteTag(5, identifier586.LengthDelimited);
                            writer.WriteMessage(message2, sizeCacheId);
                        }
                    }
                }
                if (identifier145)
                {
                    writer.WriteTag(6, identifier586.Varint);
                    writer.WriteBool(identifier145);
                }
            }

            /// <summary>
            /// Backing fields for the properties below. The properties add no logic, so setting a
            /// property or its field has the same effect.
            /// </summary>
            private string roomType;

            private string roomId;

            private bool roomHidden;

            private List<identifier50> searchCriteria;

            private List<identifier50> roomData;

            private bool onlyDevRooms;

            private object cachedSizeId;

            private int cachedSize;

            /// <summary>
            /// Wraps roomType and is written as field 1 when non-null.
            /// </summary>
            public string identifier140
            {
                get { return roomType; }
                set { roomType = value; }
            }

            /// <summary>
            /// Wraps roomId and is written as field 2 when non-null.
            /// </summary>
            public string identifier141
            {
                get { return roomId; }
                set { roomId = value; }
            }

            /// <summary>
            /// Wraps roomHidden and is written as field 3 only when true.
            /// </summary>
            public bool identifier142
            {
                get { return roomHidden; }
                set { roomHidden = value; }
            }

            /// <summary>
            /// Wraps searchCriteria, whose non-null entries are written as field 4.
            /// </summary>
            public List<identifier50> identifier143
            {
                get { return searchCriteria; }
                set { searchCriteria = value; }
            }

            /// <summary>
            /// Wraps roomData, whose non-null entries are written as field 5.
            /// </summary>
            public List<identifier50> identifier144
            {
                get { return roomData; }
                set { roomData = value; }
            }

            /// <summary>
            /// Wraps onlyDevRooms and is written as field 6 only when true.
            /// </summary>
            public bool identifier145
            {
                get { return onlyDevRooms; }
                set { onlyDevRooms = value; }
            }
        }
    }
}
