/*
 * Defines the request and response messages and the caller objects for three remote calls:
 * connecting with an access token, connecting with a Steam session ticket, and creating a room.
 * Each message class turns its properties into numbered protobuf-style fields through an
 * identifier608 writer, reads them back through an identifier606 reader, and works out its encoded
 * size through identifier607. CalculateSize keeps the last result keyed by a sizeCacheId object,
 * and Serialize passes that same object down to nested messages. Each caller copies its public
 * fields into an argument message and sends it through Channel.Call under a fixed method number.
 * It then hands the decoded output to the subclass's Convert, either returning the result directly
 * or passing it to an onSuccess callback.
 */
using System;
using System.Collections.Generic;
namespace PlayerIOClient.Internal
{
    public abstract partial class identifier5
    {
        public partial class identifier86 : PlayerIOClient.Internal.MPB.identifier582
        {
            /// <summary>
            /// Wire field 1, length-delimited string. A null value means the field is left out of
            /// the encoding entirely, and Deserialize leaves it null when the field is absent.
            /// </summary>
            public string identifier87
            {
                get
                {
                    return this.cm;
                }
                set
                {
                    this.cm = value;
                }
            }
            /// <summary>
            /// Wire field 2, length-delimited string. Like every string here, it is written only
            /// when non-null.
            /// </summary>
            public string identifier88
            {
                get
                {
                    return this.cn;
                }
                set
                {
                    this.cn = value;
                }
            }
            /// <summary>
            /// Wire field 3, encoded as a varint. Only true is ever written, so a received false
            /// and a missing field both decode to the default false.
            /// </summary>
            public bool identifier89
            {
                get
                {
                    return this.co;
                }
                set
                {
                    this.co = value;
                }
            }
            /// <summary>
            /// Wire field 4, length-delimited string.
            /// </summary>
            public string identifier90
            {
                get
                {
                    return this.cp;
                }
                set
                {
                    this.cp = value;
                }
            }
            /// <summary>
            /// Wire field 5, length-delimited string. In this class field 5 is read under the name
            /// FacebookUserId, while SteamConnectOutput uses field 5 for PartnerId, so the two
            /// output layouts are not interchangeable past field 4.
            /// </summary>
            public string identifier91
            {
                get
                {
                    return this.cq;
                }
                set
                {
                    this.cq = value;
                }
            }
            /// <summary>
            /// Wire field 6, length-delimited string, read under the name PartnerId.
            /// </summary>
            public string identifier92
            {
                get
                {
                    return this.cr;
                }
                set
                {
                    this.cr = value;
                }
            }
            /// <summary>
            /// Writes each set field as a tag followed by its value, in ascending field-number
            /// order 1 to 6. The null and false checks here must stay identical to those in
            /// CalculateSize, or the size it reports will not match the bytes written.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
            {
                if (this.identifier87 != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.identifier87);
                }
                if (this.identifier88 != null)
                {
                    writer.WriteTag(2, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.identifier88);
                }
                // A false bool is skipped rather than written as zero, which keeps the encoding
                // short. The receiver then sees false by default.
                if (this.identifier89)
                {
                    writer.WriteTag(3, PlayerIOClient.Internal.MPB.identifier586.Varint);
                    writer.WriteBool(this.identifier89);
                }
                if (this.identifier90 != null)
                {
                    writer.WriteTag(4, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.identifier90);
                }
                if (this.identifier91 != null)
                {
                    writer.WriteTag(5, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.identifier91);
                }
                if (this.identifier92 != null)
                {
                    writer.WriteTag(6, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.identifier92);
                }
            }
            /// <summary>
            /// Reads field headers until ReadHeader returns false. Each known field number is
            /// checked against its expected wire type before the value is read. A repeated field
            /// number overwrites the earlier value, and fields that never appear keep whatever
            /// value the instance already held. A fresh instance is therefore needed if stale
            /// values must not leak through.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader)
            {
                int fieldNumber;
                PlayerIOClient.Internal.MPB.identifier586 wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        case 1:
                            {
                                // A wrong wire type means the payload does not match this layout.
                                // The identifier602 exception carries the field number and its
                                // schema name so the mismatch can be traced.
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(1, "Token");
                                }
                                this.identifier87 = reader.ReadString();
                                continue;
                            }
                        case 2:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(2, "UserId");
                                }
                                this.identifier88 = reader.ReadString();
                                continue;
                            }
                        case 3:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.Varint)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(3, "ShowBranding");
                                }
                                this.identifier89 = reader.ReadBool();
                                continue;
                            }
                        case 4:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(4, "GameFSRedirectMap");
                                }
                                this.identifier90 = reader.ReadString();
                                continue;
                            }
                        case 5:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(5, "FacebookUserId");
                                }
                                this.identifier91 = reader.ReadString();
                                continue;
                            }
                        case 6:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(6, "PartnerId");
                                }
                                this.identifier92 = reader.ReadString();
                                continue;
                            }
                        // Unknown field numbers are skipped by their wire type instead of failing.
                        // A payload with extra fields beyond 1 to 6 still decodes, and the extra
                        // data is dropped.
                        default:
                            {
                                reader.Skip(fieldNumber, wireType);
                                continue;
                            }
                    }
                }
            }
            /// <summary>
            /// Returns the encoded size. It is cached against the identity of sizeCacheId, since ==
            /// on object compares references. A call with the same object returns the stored size
            /// without recomputing it, so any property change needs a new sizeCacheId before the
            /// next size pass. Example under protobuf encoding: only identifier87 = "abc" set gives
            /// GetTagSize(1) = 1 plus GetStringSize = 1 length byte + 3 = 4, so 5 in total.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                int size = 0;
                if (this.identifier87 != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.identifier87);
                }
                if (this.identifier88 != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.identifier88);
                }
                // Counted only when true, matching the Serialize condition exactly.
                if (this.identifier89)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3) + PlayerIOClient.Internal.MPB.identifier607.GetBoolSize(this.identifier89);
                }
                if (this.identifier90 != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(4) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.identifier90);
                }
                if (this.identifier91 != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(5) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.identifier91);
                }
                if (this.identifier92 != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(6) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.identifier92);
                }
                // The key is stored together with the size, so a later call with the same object
                // skips the summing above.
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        /// <summary>
        /// Base for the access-token connect call. A subclass supplies Convert to turn the decoded
        /// identifier86 reply into T. Channel, GameId, AccessToken and PartnerId are set on the
        /// instance before Call or CallAsync reads them.
        /// </summary>
        public abstract class AccessTokenConnectCaller<T>
        {
            public PlayerIOClient.Internal.identifier5 Channel;
            /// <summary>
            /// Set by the first CallAsync and never cleared in this class, so each instance can
            /// start at most one asynchronous call.
            /// </summary>
            private bool inUse;
            /// <summary>
            /// Kept from CallAsync so that success, run later by the channel, can deliver the
            /// converted result.
            /// </summary>
            private Callback<T> onSuccess;
            public string GameId;
            public string AccessToken;
            public string PartnerId;
            /// <summary>
            /// Maps the raw reply to the caller's result type. It runs in both the synchronous and
            /// the asynchronous path.
            /// </summary>
            public abstract T Convert(PlayerIOClient.Internal.identifier5.identifier86 output);
            /// <summary>
            /// Blocking form: it builds an identifier82 with GameId in identifier83, AccessToken in
            /// identifier84 and PartnerId in identifier85, sends it under method 418 and converts
            /// the reply. It neither checks nor sets inUse, so it can be called repeatedly and
            /// alongside CallAsync.
            /// </summary>
            public T Call()
            {
                return this.Convert(this.Channel.Call<PlayerIOClient.Internal.identifier5.identifier82, PlayerIOClient.Internal.identifier5.identifier86, PlayerIOError>(418, new PlayerIOClient.Internal.identifier5.identifier82
                {
                    identifier83 = this.GameId,
                    identifier84 = this.AccessToken,
                    identifier85 = this.PartnerId
                }));
            }

            /// <summary>
            /// Non-blocking form: it sends the same identifier82 under the same method 418 as Call,
            /// so the two must be changed together. The reply is routed to success and failures go
            /// straight to onError.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!this.inUse)
                {
                    // The flag and callback are stored before the request is sent, so they are in
                    // place even if the channel invokes success before Call returns.
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    this.Channel.Call<PlayerIOClient.Internal.identifier5.identifier82, PlayerIOClient.Internal.identifier5.identifier86, PlayerIOError>(418, new PlayerIOClient.Internal.identifier5.identifier82
                    {
                        identifier83 = this.GameId,
                        identifier84 = this.AccessToken,
                        identifier85 = this.PartnerId
                    }, new Callback<PlayerIOClient.Internal.identifier5.identifier86>(this.success), onError);
                    return;
                }
                // Reached only on a second CallAsync on the same instance. The exception is thrown
                // synchronously, and onError is not invoked.
                throw new Exception("Caller already in use");
            }
            /// <summary>
            /// Channel callback for a decoded reply. Convert runs even when no onSuccess was given,
            /// so its side effects and exceptions still happen. An exception thrown by Convert
            /// propagates out of this callback rather than going to onError.
            /// </summary>
            private void success(PlayerIOClient.Internal.identifier5.identifier86 output)
            {
                T result = this.Convert(output);
                if (this.onSuccess != null)
                {
                    this.onSuccess(result);
                }
            }
        }

        /// <summary>
        /// Argument message for the Steam connect call. Its three string fields are numbered 1 to
        /// 3, all length-delimited, and each is written only when non-null.
        /// </summary>
        public class SteamConnectArgs : PlayerIOClient.Internal.MPB.identifier582
        {
            /// <summary>
            /// Identity of the sizeCacheId object behind cachedSize. It starts out null.
            /// </summary>
            private object cachedSizeId;
            private int cachedSize;
            private string gameId;
            private string steamAppId;
            private string steamSessionTicket;
            public string GameId
            {
                get
                {
                    return this.gameId;
                }
                set
                {
                    this.gameId = value;
                }
            }

            public string SteamAppId
            {
                get
                {
                    return this.steamAppId;
                }
                set
                {
                    this.steamAppId = value;
                }
            }

            public string SteamSessionTicket
            {
                get
                {
                    return this.steamSessionTicket;
                }
                set
                {
                    this.steamSessionTicket = value;
                }
            }

            /// <summary>
            /// Emits GameId, SteamAppId and SteamSessionTicket in field order 1, 2, 3. Null strings
            /// are omitted, but an empty string is still written as a zero-length value.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
            {
                if (this.GameId != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.GameId);
                }
                if (this.SteamAppId != null)
                {
                    writer.WriteTag(2, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.SteamAppId);
                }
                if (this.SteamSessionTicket != null)
                {
                    writer.WriteTag(3, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.SteamSessionTicket);
                }
            }

            /// <summary>
            /// Same read loop as the other messages: it checks wire types, throws identifier602
            /// with the field number and name on a mismatch, lets the last occurrence of a field
            /// win and skips unknown numbers.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader)
            {
                int fieldNumber;
                PlayerIOClient.Internal.MPB.identifier586 wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        case 1:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(1, "GameId");
                                }
                                this.GameId = reader.ReadString();
                                continue;
                            }
                        case 2:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(2, "SteamAppId");
                                }
                                this.SteamAppId = reader.ReadString();
                                continue;
                            }
                        case 3:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(3, "SteamSessionTicket");
                                }
                                this.SteamSessionTicket = reader.ReadString();
                                continue;
                            }
                        default:
                            {
                                reader.Skip(fieldNumber, wireType);
                                continue;
                            }
                    }
                }
            }

            /// <summary>
            /// Sums tag size plus string size for each non-null field, then caches the result under
            /// sizeCacheId by reference. The null checks mirror Serialize one for one.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                int size = 0;
                if (this.GameId != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.GameId);
                }
                if (this.SteamAppId != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.SteamAppId);
                }
                if (this.SteamSessionTicket != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.SteamSessionTicket);
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        /// <summary>
        /// Reply to the Steam connect call. Fields 1 to 4 match identifier86 in number, type and
        /// name, but field 5 is PartnerId here and there is no field 6.
        /// </summary>
        public class SteamConnectOutput : PlayerIOClient.Internal.MPB.identifier582
        {
            private object cachedSizeId;
            private int cachedSize;
            private string token;
            private string userId;
            private bool showBranding;
            private string gameFSRedirectMap;
            private string partnerId;
            public string Token
            {
                get
                {
                    return this.token;
                }
                set
                {
                    this.token = value;
                }
            }
            public string UserId
            {
                get
                {
                    return this.userId;
                }
                set
                {
                    this.userId = value;
                }
            }
            /// <summary>
            /// Field 3 varint. As elsewhere, false is never written, so false and absent look the
            /// same to the reader.
            /// </summary>
            public bool ShowBranding
            {
                get
                {
                    return this.showBranding;
                }
                set
                {
                    this.showBranding = value;
                }
            }
            public string GameFSRedirectMap
            {
                get
                {
                    return this.gameFSRedirectMap;
                }
                set
                {
                    this.gameFSRedirectMap = value;
                }
            }
            public string PartnerId
            {
                get
                {
                    return this.partnerId;
                }
                set
                {
                    this.partnerId = value;
                }
            }
            /// <summary>
            /// Writes the five fields in ascending order. Strings are skipped when null and
            /// ShowBranding when false.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
            {
                if (this.Token != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.Token);
                }
                if (this.UserId != null)
                {
                    writer.WriteTag(2, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.UserId);
                }
                if (this.ShowBranding)
                {
                    writer.WriteTag(3, PlayerIOClient.Internal.MPB.identifier586.Varint);
                    writer.WriteBool(this.ShowBranding);
                }
                if (this.GameFSRedirectMap != null)
                {
                    writer.WriteTag(4, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.GameFSRedirectMap);
                }
                // PartnerId goes out as field 5 in this message. A reader using the identifier86
                // layout would take it as the FacebookUserId field.
                if (this.PartnerId != null)
                {
                    writer.WriteTag(5, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.PartnerId);
                }
            }
            /// <summary>
            /// Decodes fields 1 to 5 with a wire-type check on each. The exception names match the
            /// property names, which helps locate a malformed reply. Unknown fields are skipped.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader)
            {
                int fieldNumber;
                PlayerIOClient.Internal.MPB.identifier586 wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        case 1:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(1, "Token");
                                }
                                this.Token = reader.ReadString();
                                continue;
                            }
                        case 2:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(2, "UserId");
                                }
                                this.UserId = reader.ReadString();
                                continue;
                            }
                        case 3:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.Varint)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(3, "ShowBranding");
                                }
                                this.ShowBranding = reader.ReadBool();
                                continue;
                            }
                        case 4:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(4, "GameFSRedirectMap");
                                }
                                this.GameFSRedirectMap = reader.ReadString();
                                continue;
                            }
                        case 5:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(5, "PartnerId");
                                }
                                this.PartnerId = reader.ReadString();
                                continue;
                            }
                        default:
                            {
                                reader.Skip(fieldNumber, wireType);
                                continue;
                            }
                    }
                }
            }

            /// <summary>
            /// Cached size computation keyed on the sizeCacheId reference. Each branch has to stay
            /// in step with the matching condition in Serialize.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                int size = 0;
                if (this.Token != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.Token);
                }
                if (this.UserId != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.UserId);
                }
                if (this.ShowBranding)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3) + PlayerIOClient.Internal.MPB.identifier607.GetBoolSize(this.ShowBranding);
                }
                if (this.GameFSRedirectMap != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(4) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.GameFSRedirectMap);
                }
                if (this.PartnerId != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(5) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.PartnerId);
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        /// <summary>
        /// Base for the Steam connect call. It has the same single-use asynchronous pattern as
        /// AccessTokenConnectCaller but sends SteamConnectArgs under method 421 and converts a
        /// SteamConnectOutput.
        /// </summary>
        public abstract class SteamConnectCaller<T>
        {
            public PlayerIOClient.Internal.identifier5 Channel;
            /// <summary>
            /// Set on the first CallAsync and never reset in this class, so a second CallAsync on
            /// the same instance throws.
            /// </summary>
            private bool inUse;
            private Callback<T> onSuccess;
            public string GameId;
            public string SteamAppId;
            public string SteamSessionTicket;
            public abstract T Convert(PlayerIOClient.Internal.identifier5.SteamConnectOutput output);

            /// <summary>
            /// Blocking call: it copies the three public fields into a new SteamConnectArgs, sends
            /// them under method 421 and converts the reply. Null public fields are simply left out
            /// of the request.
            /// </summary>
            public T Call()
            {
                return this.Convert(this.Channel.Call<PlayerIOClient.Internal.identifier5.SteamConnectArgs, PlayerIOClient.Internal.identifier5.SteamConnectOutput, PlayerIOError>(421, new PlayerIOClient.Internal.identifier5.SteamConnectArgs
                {
                    GameId = this.GameId,
                    SteamAppId = this.SteamAppId,
                    SteamSessionTicket = this.SteamSessionTicket
                }));
            }

            /// <summary>
            /// Stores onSuccess, marks the instance used and starts the request under the same
            /// method 421 as Call. Errors are passed to onError directly, without going through
            /// success.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!this.inUse)
                {
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    this.Channel.Call<PlayerIOClient.Internal.identifier5.SteamConnectArgs, PlayerIOClient.Internal.identifier5.SteamConnectOutput, PlayerIOError>(421, new PlayerIOClient.Internal.identifier5.SteamConnectArgs
                    {
                        GameId = this.GameId,
                        SteamAppId = this.SteamAppId,
                        SteamSessionTicket = this.SteamSessionTicket
                    }, new Callback<PlayerIOClient.Internal.identifier5.SteamConnectOutput>(this.success), onError);
                    return;
                }
                // A second asynchronous call on the same instance fails here before anything is
                // sent.
                throw new Exception("Caller already in use");
            }
            /// <summary>
            /// Converts the reply and forwards it. Convert is always run, even when onSuccess is
            /// null.
            /// </summary>
            private void success(PlayerIOClient.Internal.identifier5.SteamConnectOutput output)
            {
                T result = this.Convert(output);
                if (this.onSuccess != null)
                {
                    this.onSuccess(result);
                }
            }
        }

        /// <summary>
        /// Argument message for creating a room. It has strings RoomId (1) and RoomType (2), bools
        /// Visible (3) and IsDevRoom (5), and RoomData (4), which is a repeated field of
        /// identifier50 messages.
        /// </summary>
        public class CreateRoomArgs : PlayerIOClient.Internal.MPB.identifier582
        {
            private object cachedSizeId;
            private int cachedSize;
            private string roomId;
            private string roomType;
            private bool visible;
            /// <summary>
            /// Backs the repeated field 4. It may be null, and Deserialize creates it only when a
            /// field 4 arrives.
            /// </summary>
            private List<PlayerIOClient.Internal.identifier5.identifier50> roomData;
            private bool isDevRoom;
            public string RoomId
            {
                get
                {
                    return this.roomId;
                }
                set
                {
                    this.roomId = value;
                }
            }
            public string RoomType
            {
                get
                {
                    return this.roomType;
                }
                set
                {
                    this.roomType = value;
                }
            }
            /// <summary>
            /// Field 3 varint. It is only written when true, so a room requested as not visible
            /// sends nothing for this field.
            /// </summary>
            public bool Visible
            {
                get
                {
                    return this.visible;
                }
                set
                {
                    this.visible = value;
                }
            }
            public List<PlayerIOClient.Internal.identifier5.identifier50> RoomData
            {
                get
                {
                    return this.roomData;
                }
                set
                {
                    this.roomData = value;
                }
            }
            public bool IsDevRoom
            {
                get
                {
                    return this.isDevRoom;
                }
                set
                {
                    this.isDevRoom = value;
                }
            }
            /// <summary>
            /// Writes fields in order 1, 2, 3, 4, 5. Each RoomData entry becomes its own field-4
            /// record, which is how a repeated message field is encoded.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
            {
                if (this.RoomId != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.RoomId);
                }
                if (this.RoomType != null)
                {
                    writer.WriteTag(2, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.RoomType);
                }
                if (this.Visible)
                {
                    writer.WriteTag(3, PlayerIOClient.Internal.MPB.identifier586.Varint);
                    writer.WriteBool(this.Visible);
                }
                // A null list and an empty list both produce no field 4 at all, so the receiver
                // cannot tell them apart.
                if (this.RoomData != null && this.RoomData.Count > 0)
                {
                    foreach (PlayerIOClient.Internal.identifier5.identifier50 current in this.RoomData)
                    {
                        // Null entries in the list are skipped silently. A list of three with one
                        // null sends two records.
                        if (current != null)
                        {
                            writer.WriteTag(4, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                            // The same sizeCacheId is handed to the nested message, so its length
                            // lookup shares the cache key used by CalculateSize for this pass.
                            writer.WriteMessage(current, sizeCacheId);
                        }
                    }
                }
                if (this.IsDevRoom)
                {
                    writer.WriteTag(5, PlayerIOClient.Internal.MPB.identifier586.Varint);
                    writer.WriteBool(this.IsDevRoom);
                }
            }
            /// <summary>
            /// Decodes the room arguments. Scalar and string fields let the last occurrence win,
            /// while field 4 accumulates. Unknown fields are skipped, and a wrong wire type throws
            /// identifier602 naming the field.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader)
            {
                int fieldNumber;
                PlayerIOClient.Internal.MPB.identifier586 wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        case 1:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(1, "RoomId");
                                }
                                this.RoomId = reader.ReadString();
                                continue;
                            }
                        case 2:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(2, "RoomType");
                                }
                                this.RoomType = reader.ReadString();
                                continue;
                            }
                        case 3:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.Varint)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(3, "Visible");
                                }
                                this.Visible = reader.ReadBool();
                                continue;
                            }
                        case 4:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(4, "RoomData");
                                }
                                // The list is created lazily, so RoomData stays null when the
                                // payload carries no field 4.
                                if (this.RoomData == null)
                                {
                                    this.RoomData = new List<PlayerIOClient.Internal.identifier5.identifier50>();
                                }
                                // Each field-4 record is decoded into a fresh identifier50 and
                                // appended. Entries already in the list before Deserialize are
                                // kept, so decoding twice into one instance doubles the data.
                                this.RoomData.Add(reader.ReadMessage<PlayerIOClient.Internal.identifier5.identifier50>(new PlayerIOClient.Internal.identifier5.identifier50()));
                                continue;
                            }
                        case 5:
                            {
                                if (wireType != PlayerIOClient.Internal.MPB.identifier586.Varint)
                                {
                                    throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(5, "IsDevRoom");
                                }
                                this.IsDevRoom = reader.ReadBool();
                                continue;
                            }
                        default:
                            {
                                reader.Skip(fieldNumber, wireType);
                                continue;
                            }
                    }
                }
            }
            /// <summary>
            /// Adds up tag and value sizes for each field that Serialize would write, then caches
            /// the total under the sizeCacheId reference.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                int size = 0;
                if (this.RoomId != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.RoomId);
                }
                if (this.RoomType != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.RoomType);
                }
                if (this.Visible)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3) + PlayerIOClient.Internal.MPB.identifier607.GetBoolSize(this.Visible);
                }
                // Mirrors the Serialize loop: one tag plus one message size per non-null entry,
                // and nothing for a null or empty list.
                if (this.RoomData != null && this.RoomData.Count > 0)
                {
                    foreach (PlayerIOClient.Internal.identifier5.identifier50 current in this.RoomData)
                    {
                        if (current != null)
                        {
                            // GetMessageSize receives the same sizeCacheId, so nested sizes are
                            // computed once per pass and can be reused when Serialize writes the
                            // entries.
                            size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(4) + PlayerIOClient.Internal.MPB.identifier607.GetMessageSize(current, sizeCacheId);
                        }
                    }
                }
                if (this.IsDevRoom)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(5) + PlayerIOClient.Internal.MPB.identifier607.GetBoolSize(this.IsDevRoom);
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        /// <summary>
        /// Reply to the room creation call, carrying only RoomId as field 1.
        /// </summary>
        public class CreateRoomOutput : PlayerIOClient.Internal.MPB.identifier582
        {
            private object cachedSizeId;
            private int cachedSize;
            private string roomId;
            public string RoomId
            {
                get
                {
                    return this.roomId;
                }
                set
                {
                    this.roomId = value;
                }
            }
            public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
            {
                if (this.RoomId != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.RoomId);
                }
            }
            /// <summary>
            /// Same logic as the switch-based readers, written as an if/else. Field 1 must be
            /// length-delimited and every other number is skipped. If RoomId appears more than
            /// once, the last value is kept.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader)
            {
                int fieldNumber;
                PlayerIOClient.Internal.MPB.identifier586 wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    if (fieldNumber != 1)
                    {
                        reader.Skip(fieldNumber, wireType);
                    }
                    else
                    {
                        if (wireType != PlayerIOClient.Internal.MPB.identifier586.LengthDelimited)
                        {
                            throw new PlayerIOClient.Internal.MPB.identifier601.identifier602(1, "RoomId");
                        }
                        this.RoomId = reader.ReadString();
                    }
                }
            }
            /// <summary>
            /// Returns 0 when RoomId is null. Otherwise it returns the tag size plus the string
            /// size, cached by sizeCacheId reference.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                int size = 0;
                if (this.RoomId != null)
                {
                    size += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1) + PlayerIOClient.Internal.MPB.identifier607.GetStringSize(this.RoomId);
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        /// <summary>
        /// Base for the room creation call. The caller sets RoomId, RoomType, Visible, RoomData and
        /// IsDevRoom, and Convert in the subclass turns the CreateRoomOutput into T. Like the other
        /// callers, each instance allows only one CallAsync.
        /// </summary>
        public abstract class CreateRoomCaller<T>
        {
            public PlayerIOClient.Internal.identifier5 Channel;
            private bool inUse;
            private Callback<T> onSuccess;
            public string RoomId;
            public string RoomType;
            public bool Visible;
            /// <summary>
            /// Kept as a string-to-string dictionary on the caller. Each request converts it with
            /// identifier0.Convert into the identifier50 list that CreateRoomArgs carries.
            /// </summary>
            public Dictionary<string, string> RoomData;
            public bool IsDevRoom;
            public abstract T Convert(PlayerIOClient.Internal.identifier5.CreateRoomOutput output);
            /// <summary>
            /// Blocking call under method 21. Because the dictionary is converted at send time,
            /// edits to RoomData between calls are reflected in the next request.
            /// </summary>
            public T Call()
            {
                return this.Convert(this.Channel.Call<PlayerIOClient.Internal.identifier5.CreateRoomArgs, PlayerIOClient.Internal.identifier5.CreateRoomOutput, PlayerIOError>(21, new PlayerIOClient.Internal.identifier5.CreateRoomArgs
                {
                    RoomId = this.RoomId,
                    RoomType = this.RoomType,
                    Visible = this.Visible,
                    RoomData = identifier0.Convert(this.RoomData),
                    IsDevRoom = this.IsDevRoom
                }));
            }
            /// <summary>
            /// Asynchronous form of Call. It builds the same CreateRoomArgs with the same method
            /// 21, so any change to the argument mapping must be made in both places.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!this.inUse)
                {
                    // The instance is marked as used before sending, and nothing in this class
                    // clears the flag.
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    this.Channel.Call<PlayerIOClient.Internal.identifier5.CreateRoomArgs, PlayerIOClient.Internal.identifier5.CreateRoomOutput, PlayerIOError>(21, new PlayerIOClient.Internal.identifier5.CreateRoomArgs
                    {
                        RoomId = this.RoomId,
                        RoomType = this.RoomType,
                        Visible = this.Visible,
                        RoomData = identifier0.Convert(this.RoomData),
                        IsDevRoom = this.IsDevRoom
                    }, new Callback<PlayerIOClient.Internal.identifier5.CreateRoomOutput>(this.success), onError);
                    return;
                }
                // Thrown on any second CallAsync on the same instance, even after the first one
                // has finished.
                throw new Exception("Caller already in use");
            }
            /// <summary>
            /// Runs Convert on the reply and passes the result to the stored onSuccess if there is
            /// one. An exception from Convert is not routed to onError here.
            /// </summary>
            private void success(PlayerIOClient.Internal.identifier5.CreateRoomOutput output)
            {
                T result = this.Convert(output);
                if (this.onSuccess != null)
                {
                    this.onSuccess(result);
                }
            }
        }

        public partial class identifier114 : PlayerIOClient.Internal.MPB.identifier582
        {
            /// <summary>
            /// Size cache pair for this message, used the same way as in the other message classes:
            /// the sizeCacheId reference plus the size computed under it.
            /// </summary>
            private object cachedSizeId;
            private int cachedSize;
            private string dg;
            private List<PlayerIOClient.Internal.identifier5.identifier50> dh;
            private bool di;
            /// <summary>
            /// Wire field 1, a length-delimited string stored in dg. It is written only when
            /// non-null.
            /// </summary>
            public string identifier115
            {
                get
                {
                    return this.dg;
                }
                set
                {
                    this.dg = value;
                }
            }
            /// <summary>
            /// Repeated field 2 of identifier50 messages, stored in dh. Each non-null entry is
            /// encoded as its own field-2 record.
            /// </summary>
            public List<PlayerIOClient.Internal.identifier5.identifier50> identifier116
            {
                get
                {
                    return this.dh;
                }
                set
                {
                    this.dh = value;
                }
            }
            /// <summary>
            /// Wire field 3, a varint bool stored in di. It is written only when true.
            /// </summary>
            public bool identifier117
            {
                get
                {
                    return this.di;
                }
                set
                {
                    this.di = value;
                }
            }
            /// <summary>
            /// Writes field 1, then one field-2 record per non-null list entry, then field 3 if
            /// true. The sizeCacheId is passed to each nested WriteMessage so the entry sizes come
            /// from the same size pass.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId)
            {
                if (this.identifier115 != null)
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                    writer.WriteString(this.identifier115);
                }
                // A null or empty list writes nothing for field 2, and null entries inside a
                // non-empty list are skipped one by one.
                if (this.identifier116 != null && this.identifier116.Count > 0)
                {
                    foreach (PlayerIOClient.Internal.identifier5.identifier50 current in this.identifier116)
                    {
                        if (current != null)
                        {
                            writer.WriteTag(2, PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
                            writer.WriteMessage(current, sizeCacheId);
                        }
                    }
                }
                if (this.identifier117)
                {
                    writer.WriteTag(3, PlayerIOClient.Internal.MPB.identifier586.Varint);
                    writer.WriteBool(this.identifier117);
                }
            }

        }
    }
}
