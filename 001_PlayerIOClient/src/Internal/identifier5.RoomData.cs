/*
 * Defines the wire messages and caller objects for three room requests sent over an identifier5
 * channel. The message classes read fields from an identifier606 reader by field number and wire
 * type, write them to an identifier608 writer, and compute their encoded size with a cache keyed
 * by a caller-supplied token object. Each caller copies its public fields into a request message
 * and passes it with a numeric method id to Channel.Call. The reply comes back either as a return
 * value or through callbacks. A field at its default value (null, false, zero, or an empty or null
 * list) adds no bytes, so an absent field leaves the matching property at its default on a fresh
 * instance.
 */
using System;
using System.Collections.Generic;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal {

  public abstract partial class identifier5 {

    public partial class identifier139 : identifier582 {
      #region Deserialize
      /// <summary>
      /// Reads headers until the reader reports no more. Each known field number must arrive with
      /// its expected wire type, otherwise an identifier602 is thrown carrying that number and the
      /// field name. Unknown numbers are skipped, so input with extra fields still parses. Scalar
      /// fields overwrite earlier values: if field 1 appears twice, the last string wins.
      /// </summary>
      public void Deserialize(identifier606 reader) {
        int fieldId;
        identifier586 fieldType;

        while (reader.ReadHeader(out fieldId, out fieldType)) {
          switch (fieldId) {
            case 1: {
              if (fieldType == identifier586.LengthDelimited)
                identifier140 = reader.ReadString();
              else
                throw new identifier601.identifier602(1, "RoomId");
              break;
            }
            case 2: {
              if (fieldType == identifier586.LengthDelimited)
                identifier141 = reader.ReadString();
              else
                throw new identifier601.identifier602(2, "RoomType");
              break;
            }
            case 3: {
              if (fieldType == identifier586.Varint)
                identifier142 = reader.ReadBool();
              else
                throw new identifier601.identifier602(3, "Visible");
              break;
            }
            case 4: {
              // Each occurrence of field 4 appends one decoded identifier50. The list is created
              // only on the first occurrence, so with no occurrences it keeps its prior value. An
              // instance reused for a second read keeps its earlier entries and appends to them.
              if (fieldType == identifier586.LengthDelimited) {
                if (identifier143 == null)
                  identifier143 = new List<identifier50>();

                identifier143.Add(reader.ReadMessage<identifier50>(new identifier50()));
              } else
                throw new identifier601.identifier602(4, "RoomData");
              break;
            }
            // Field 5 follows the same append rule as field 4 but fills identifier144, so room
            // data and join data entries never mix even though they share the identifier50 type.
            case 5: {
              if (fieldType == identifier586.LengthDelimited) {
                if (identifier144 == null)
                  identifier144 = new List<identifier50>();

                identifier144.Add(reader.ReadMessage<identifier50>(new identifier50()));
              } else
                throw new identifier601.identifier602(5, "JoinData");
              break;
            }
            case 6: {
              if (fieldType == identifier586.Varint)
                identifier145 = reader.ReadBool();
              else
                throw new identifier601.identifier602(6, "IsDevRoom");
              break;
            }
            default: {
              reader.Skip(fieldId, fieldType);

              break;
            }
          }
        }
      }
      #endregion


      #region CalculateSize
      /// <summary>
      /// A token passed again is compared by reference, and on a match the cached total is returned
      /// without recounting. Example: two calls with token A compute once; a later call with token
      /// B recounts and replaces the cache, and a further call with A then recounts again.
      /// </summary>
      public int CalculateSize(object sizeCacheId) {
        if (cachedSizeId == sizeCacheId)
          return cachedSize;

        int size = 0;
        if (identifier140 != null)
          size += identifier607.GetTagSize(1) + identifier607.GetStringSize(identifier140);
        if (identifier141 != null)
          size += identifier607.GetTagSize(2) + identifier607.GetStringSize(identifier141);
        // A false flag adds no bytes, which matches the reader leaving the property false when the
        // field is absent.
        if (identifier142)
          size += identifier607.GetTagSize(3) + identifier607.GetBoolSize(identifier142);
        if (identifier143 != null && identifier143.Count > 0) {
          // Null entries add nothing. Each non-null entry costs its own field-4 tag plus its
          // message size. The same token is passed down, so nested messages take part in the same
          // cache pass.
          foreach (var field in identifier143) {
            if (field != null)
              size += identifier607.GetTagSize(4) + identifier607.GetMessageSize(field, sizeCacheId);
          }
        }
        if (identifier144 != null && identifier144.Count > 0) {
          foreach (var field in identifier144) {
            if (field != null)
              size += identifier607.GetTagSize(5) + identifier607.GetMessageSize(field, sizeCacheId);
          }
        }
        if (identifier145)
          size += identifier607.GetTagSize(6) + identifier607.GetBoolSize(identifier145);

        // The cache is stored only after the full sum, so an exception from a nested size leaves
        // the previous cached pair unchanged.
        cachedSizeId = sizeCacheId;
        cachedSize   = size;

        return size;
      }
      #endregion
    }


    /// <summary>
    /// Reply decoded for the identifier150 caller: a room id string, a join key string and a
    /// repeated list of identifier121 messages, under field numbers 1, 2 and 3.
    /// </summary>
    public class identifier146 : identifier582 {
      #region Fields
      /// <summary>
      /// Token from the last CalculateSize call, paired with cachedSize; both change only together.
      /// </summary>
      private object cachedSizeId;
      private int    cachedSize;
      private string roomId;
      private string joinKey;
      private List<identifier121> endpoints;
      #endregion

      #region Properties
      public string identifier147 {
        get { return roomId; }
        set { roomId = value; }
      }
      public string identifier148 {
        get { return joinKey; }
        set { joinKey = value; }
      }
      public List<identifier121> identifier149 {
        get { return endpoints; }
        set { endpoints = value; }
      }
      #endregion

      #region Deserialize
      /// <summary>
      /// Same reading rules as the request message: a wrong wire type throws, unknown fields are
      /// skipped and the last scalar wins.
      /// </summary>
      public void Deserialize(identifier606 reader) {
        int fieldId;
        identifier586 fieldType;

        while (reader.ReadHeader(out fieldId, out fieldType)) {
          switch (fieldId) {
            case 1: {
              if (fieldType == identifier586.LengthDelimited)
                identifier147 = reader.ReadString();
              else
                throw new identifier601.identifier602(1, "RoomId");
              break;
            }
            case 2: {
              if (fieldType == identifier586.LengthDelimited)
                identifier148 = reader.ReadString();
              else
                throw new identifier601.identifier602(2, "JoinKey");
              break;
            }
            case 3: {
              if (fieldType == identifier586.LengthDelimited) {
                // The endpoint list is created lazily on the first field-3 entry and appended to
                // afterwards, so a reused instance accumulates endpoints across reads.
                if (identifier149 == null)
                  identifier149 = new List<identifier121>();

                identifier149.Add(reader.ReadMessage<identifier121>(new identifier121()));
              } else
                throw new identifier601.identifier602(3, "Endpoints");
              break;
            }
            default: {
              reader.Skip(fieldId, fieldType);

              break;
            }
          }
        }
      }
      #endregion

      #region Serialize
      /// <summary>
      /// Writes fields in ascending field-number order and skips null strings and null list
      /// entries. These skip rules mirror CalculateSize exactly; if the two drifted, a size
      /// computed for this message would no longer match the bytes written.
      /// </summary>
      public void Serialize(identifier608 writer, object sizeCacheId) {
        if (identifier147 != null) {
          writer.WriteTag(1, identifier586.LengthDelimited);
          writer.WriteString(identifier147);
        }
        if (identifier148 != null) {
          writer.WriteTag(2, identifier586.LengthDelimited);
          writer.WriteString(identifier148);
        }
        // A null list and an empty list both write nothing, so the receiving side cannot tell them
        // apart.
        if (identifier149 != null && identifier149.Count > 0) {
          foreach (var field in identifier149) {
            if (field != null) {
              writer.WriteTag(3, identifier586.LengthDelimited);
              writer.WriteMessage(field, sizeCacheId);
            }
          }
        }
      }
      #endregion


      #region CalculateSize
      /// <summary>
      /// Uses the same token cache as the request message. Example: with only identifier147 set,
      /// the result is the tag size for field 1 plus the string size of identifier147, and nothing
      /// else.
      /// </summary>
      public int CalculateSize(object sizeCacheId) {
        if (cachedSizeId == sizeCacheId)
          return cachedSize;

        int size = 0;
        if (identifier147 != null)
          size += identifier607.GetTagSize(1) + identifier607.GetStringSize(identifier147);
        if (identifier148 != null)
          size += identifier607.GetTagSize(2) + identifier607.GetStringSize(identifier148);
        if (identifier149 != null && identifier149.Count > 0) {
          foreach (var field in identifier149) {
            if (field != null)
              size += identifier607.GetTagSize(3) + identifier607.GetMessageSize(field, sizeCacheId);
          }
        }

        cachedSizeId = sizeCacheId;
        cachedSize   = size;

        return size;
      }
      #endregion
    }


    /// <summary>
    /// Base class for callers of method id 27. It builds an identifier139 request from its public
    /// fields, and the subclass's Convert turns the identifier146 reply into T.
    /// </summary>
    public abstract class identifier150<T> {
      #region Callee

      public identifier5 Channel;

      /// <summary>
      /// Set by the first CallAsync, and nothing in this class resets it, so each instance takes
      /// one asynchronous call and any further CallAsync throws.
      /// </summary>
      bool inUse;
      Callback<T> onSuccess;

      public string RoomId;

      public string RoomType;

      public bool Visible;

      /// <summary>
      /// Passed through identifier0.Convert, whose result is stored as a List of identifier50 in
      /// the request. A null dictionary is handed to that call as is.
      /// </summary>
      public Dictionary<string, string> RoomData;

      public Dictionary<string, string> JoinData;

      public bool IsDevRoom;

      /// <summary>
      /// Returns the converted reply. It does not read or set inUse, so synchronous calls can
      /// repeat on one instance, even after CallAsync.
      /// </summary>
      public T Call() {
        return Convert(Channel.Call<identifier139, identifier146, PlayerIOError>(27, new identifier139 { identifier140 = RoomId, identifier141 = RoomType, identifier142 = Visible, identifier143 = identifier0.Convert(RoomData), identifier144 = identifier0.Convert(JoinData), identifier145 = IsDevRoom }
        ));
      }

      public abstract T Convert(identifier146 output);

      /// <summary>
      /// Checks and sets inUse before issuing the call, so a second call throws "Caller already in
      /// use" instead of overwriting the stored onSuccess. Errors go straight to onError. Success
      /// is routed through the private success method so Convert runs before the user callback.
      /// </summary>
      public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
        if (!inUse) {
          inUse = true;
          this.onSuccess = onSuccess;
          Channel.Call<identifier139, identifier146, PlayerIOError>(27, new identifier139 { identifier140 = RoomId, identifier141 = RoomType, identifier142 = Visible, identifier143 = identifier0.Convert(RoomData), identifier144 = identifier0.Convert(JoinData), identifier145 = IsDevRoom }
          , success, onError);
        } else
          throw new Exception("Caller already in use");
      }

      /// <summary>
      /// Convert runs even when onSuccess is null, so any work or exception in a subclass's
      /// conversion happens whether or not a callback was given.
      /// </summary>
      void success(identifier146 output) {
        var result = Convert(output);
        if (onSuccess != null)
          onSuccess.Invoke(result);
      }
      #endregion
    }


    /// <summary>
    /// Request for method id 53: an extended room id string, Visible stored as an int32 varint
    /// rather than a bool, and repeated identifier50 room data entries.
    /// </summary>
    public class identifier151 : identifier582 {
      #region Fields
      private object cachedSizeId;
      private int    cachedSize;
      private string extendedRoomId;
      /// <summary>
      /// Any int value round-trips, not only 0 and 1. Zero is the one value that is left off the
      /// wire.
      /// </summary>
      private int    visible;
      private List<identifier50> roomData;
      #endregion

      #region Properties
      public string identifier152 {
        get { return extendedRoomId; }
        set { extendedRoomId = value; }
      }
      public int identifier153 {
        get { return visible; }
        set { visible = value; }
      }
      public List<identifier50> identifier154 {
        get { return roomData; }
        set { roomData = value; }
      }
      #endregion

      #region Deserialize
      /// <summary>
      /// Field 2 is read with ReadInt32 and must be a varint. Field 3 appends one identifier50 per
      /// occurrence to a lazily created list.
      /// </summary>
      public void Deserialize(identifier606 reader) {
        int fieldId;
        identifier586 fieldType;

        while (reader.ReadHeader(out fieldId, out fieldType)) {
          switch (fieldId) {
            case 1: {
              if (fieldType == identifier586.LengthDelimited)
                identifier152 = reader.ReadString();
              else
                throw new identifier601.identifier602(1, "ExtendedRoomId");
              break;
            }
            case 2: {
              if (fieldType == identifier586.Varint)
                identifier153 = reader.ReadInt32();
              else
                throw new identifier601.identifier602(2, "Visible");
              break;
            }
            case 3: {
              if (fieldType == identifier586.LengthDelimited) {
                if (identifier154 == null)
                  identifier154 = new List<identifier50>();

                identifier154.Add(reader.ReadMessage<identifier50>(new identifier50()));
              } else
                throw new identifier601.identifier602(3, "RoomData");
              break;
            }
            default: {
              reader.Skip(fieldId, fieldType);

              break;
            }
          }
        }
      }
      #endregion

      #region Serialize
      public void Serialize(identifier608 writer, object sizeCacheId) {
        if (identifier152 != null) {
          writer.WriteTag(1, identifier586.LengthDelimited);
          writer.WriteString(identifier152);
        }
        // Only 0 is skipped, so a Visible of 0 sends no field at all; negative values are still
        // written.
        if (identifier153 != 0) {
          writer.WriteTag(2, identifier586.Varint);
          writer.WriteInt32(identifier153);
        }
        if (identifier154 != null && identifier154.Count > 0) {
          foreach (var field in identifier154) {
            if (field != null) {
              writer.WriteTag(3, identifier586.LengthDelimited);
              writer.WriteMessage(field, sizeCacheId);
            }
          }
        }
      }
      #endregion


      #region CalculateSize
      /// <summary>
      /// Size rules match Serialize: non-null id, non-zero Visible, and each non-null room data
      /// entry with its own field-3 tag.
      /// </summary>
      public int CalculateSize(object sizeCacheId) {
        if (cachedSizeId == sizeCacheId)
          return cachedSize;

        int size = 0;
        if (identifier152 != null)
          size += identifier607.GetTagSize(1) + identifier607.GetStringSize(identifier152);
        if (identifier153 != 0)
          size += identifier607.GetTagSize(2) + identifier607.GetInt32Size(identifier153);
        if (identifier154 != null && identifier154.Count > 0) {
          foreach (var field in identifier154) {
            if (field != null)
              size += identifier607.GetTagSize(3) + identifier607.GetMessageSize(field, sizeCacheId);
          }
        }

        cachedSizeId = sizeCacheId;
        cachedSize   = size;

        return size;
      }
      #endregion
    }


    /// <summary>
    /// Empty reply message. Reading skips every field found, writing emits nothing, and the size is
    /// 0 for every token, though the cache pair is still updated.
    /// </summary>
    public class identifier155 : identifier582 {
      #region Fields
      private object cachedSizeId;
      private int    cachedSize;
      #endregion

      #region Deserialize
      public void Deserialize(identifier606 reader) {
        int fieldId;
        identifier586 fieldType;

        while (reader.ReadHeader(out fieldId, out fieldType)) {
          reader.Skip(fieldId, fieldType);
        }
      }
      #endregion

      #region Serialize
      public void Serialize(identifier608 writer, object sizeCacheId) {
      }
      #endregion


      #region CalculateSize
      public int CalculateSize(object sizeCacheId) {
        if (cachedSizeId == sizeCacheId)
          return cachedSize;

        int size = 0;

        cachedSizeId = sizeCacheId;
        cachedSize   = size;

        return size;
      }
      #endregion
    }


    /// <summary>
    /// Caller for method id 53. It has no conversion step because the identifier155 reply carries
    /// no fields, so success only signals completion.
    /// </summary>
    public class identifier156 {
      #region Callee

      public identifier5 Channel;

      bool inUse;
      Callback onSuccess;

      public string ExtendedRoomId;

      public int Visible;

      public Dictionary<string, string> RoomData;

      /// <summary>
      /// Sends the request and discards the reply; inUse is left untouched.
      /// </summary>
      public void Call() {
        Channel.Call<identifier151, identifier155, PlayerIOError>(53, new identifier151 { identifier152 = ExtendedRoomId, identifier153 = Visible, identifier154 = identifier0.Convert(RoomData) }
        );
      }

      /// <summary>
      /// Guarded by inUse as in identifier150, so one instance accepts a single asynchronous call.
      /// </summary>
      public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError) {
        if (!inUse) {
          inUse = true;
          this.onSuccess = onSuccess;
          Channel.Call<identifier151, identifier155, PlayerIOError>(53, new identifier151 { identifier152 = ExtendedRoomId, identifier153 = Visible, identifier154 = identifier0.Convert(RoomData) }
          , success, onError);
        } else
          throw new Exception("Caller already in use");
      }

      /// <summary>
      /// The decoded output is not read. Only the fact of success reaches the callback, and nothing
      /// happens when onSuccess is null.
      /// </summary>
      void success(identifier155 output) {
        if (onSuccess != null)
          onSuccess.Invoke();
      }
      #endregion
    }


    /// <summary>
    /// Request for method id 40: an extended room id, a new player count and a closed flag, under
    /// field numbers 1 to 3.
    /// </summary>
    public class identifier157 : identifier582 {
      #region Fields
      private object cachedSizeId;
      private int    cachedSize;
      private string extendedRoomId;
      private int    newPlayerCount;
      private bool   closed;
      #endregion

      #region Properties
      public string identifier158 {
        get { return extendedRoomId; }
        set { extendedRoomId = value; }
      }
      public int identifier159 {
        get { return newPlayerCount; }
        set { newPlayerCount = value; }
      }
      public bool identifier160 {
        get { return closed; }
        set { closed = value; }
      }
      #endregion

      #region Deserialize
      /// <summary>
      /// A varint field 3 is read with ReadBool and a varint field 2 with ReadInt32. A
      /// length-delimited value on either field throws instead of being skipped.
      /// </summary>
      public void Deserialize(identifier606 reader) {
        int fieldId;
        identifier586 fieldType;

        while (reader.ReadHeader(out fieldId, out fieldType)) {
          switch (fieldId) {
            case 1: {
              if (fieldType == identifier586.LengthDelimited)
                identifier158 = reader.ReadString();
              else
                throw new identifier601.identifier602(1, "ExtendedRoomId");
              break;
            }
            case 2: {
              if (fieldType == identifier586.Varint)
                identifier159 = reader.ReadInt32();
              else
                throw new identifier601.identifier602(2, "NewPlayerCount");
              break;
            }
            case 3: {
              if (fieldType == identifier586.Varint)
                identifier160 = reader.ReadBool();
              else
                throw new identifier601.identifier602(3, "Closed");
              break;
            }
            default: {
              reader.Skip(fieldId, fieldType);

              break;
            }
          }
        }
      }
      #endregion

      #region Serialize
      public void Serialize(identifier608 writer, object sizeCacheId) {
        if (identifier158 != null) {
          writer.WriteTag(1, identifier586.LengthDelimited);
          writer.WriteString(identifier158);
        }
        // Only a count of 0 is omitted; any other value, negative ones included, is written as a
        // varint.
        if (identifier159 != 0) {
          writer.WriteTag(2, identifier586.Varint);
          writer.WriteInt32(identifier159);
        }
        // Closed set to false adds no bytes, which matches the reader's default.
        if (identifier160) {
          writer.WriteTag(3, identifier586.Varint);
          writer.WriteBool(identifier160);
        }
      }
      #endregion


      #region CalculateSize
      /// <summary>
      /// Sums the same three conditional parts that Serialize writes, so an instance with a null
      /// id, a zero count and closed false sizes to 0.
      /// </summary>
      public int CalculateSize(object sizeCacheId) {
        if (cachedSizeId == sizeCacheId)
          return cachedSize;

        int size = 0;
        if (identifier158 != null)
          size += identifier607.GetTagSize(1) + identifier607.GetStringSize(identifier158);
        if (identifier159 != 0)
          size += identifier607.GetTagSize(2) + identifier607.GetInt32Size(identifier159);
        if (identifier160)
          size += identifier607.GetTagSize(3) + identifier607.GetBoolSize(identifier160);

        cachedSizeId = sizeCacheId;
        cachedSize   = size;

        return size;
      }
      #endregion
    }


    /// <summary>
    /// Empty reply for method id 40, with the same skip-all, write-nothing, size-zero behaviour as
    /// identifier155.
    /// </summary>
    public class identifier161 : identifier582 {
      #region Fields
      private object cachedSizeId;
      private int    cachedSize;
      #endregion

      #region Deserialize
      public void Deserialize(identifier606 reader) {
        int fieldId;
        identifier586 fieldType;

        while (reader.ReadHeader(out fieldId, out fieldType)) {
          reader.Skip(fieldId, fieldType);
        }
      }
      #endregion

      #region Serialize
      public void Serialize(identifier608 writer, object sizeCacheId) {
      }
      #endregion


      #region CalculateSize
      public int CalculateSize(object sizeCacheId) {
        if (cachedSizeId == sizeCacheId)
          return cachedSize;

        int size = 0;

        cachedSizeId = sizeCacheId;
        cachedSize   = size;

        return size;
      }
      #endregion
    }


    /// <summary>
    /// Caller for method id 40. It copies its three public fields into an identifier157 request and
    /// treats the empty reply as a completion signal.
    /// </summary>
    public class identifier162 {
      #region Callee

      public identifier5 Channel;

      bool inUse;
      Callback onSuccess;

      public string ExtendedRoomId;

      public int NewPlayerCount;

      public bool Closed;

      /// <summary>
      /// Zero and false here cannot be told apart from unset on the wire, because the request omits
      /// both.
      /// </summary>
      public void Call() {
        Channel.Call<identifier157, identifier161, PlayerIOError>(40, new identifier157 { identifier158 = ExtendedRoomId, identifier159 = NewPlayerCount, identifier160 = Closed }
        );
      }

      /// <summary>
      /// One asynchronous call per instance, as with the other callers; the second one throws
      /// before anything is sent.
      /// </summary>
      public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError) {
        if (!inUse) {
          inUse = true;
          this.onSuccess = onSuccess;
          Channel.Call<identifier157, identifier161, PlayerIOError>(40, new identifier157 { identifier158 = ExtendedRoomId, identifier159 = NewPlayerCount, identifier160 = Closed }
          , success, onError);
        } else
          throw new Exception("Caller already in use");
      }

      /// <summary>
      /// The empty reply is ignored; only onSuccess is invoked, if one was given.
      /// </summary>
      void success(identifier161 output) {
        if (onSuccess != null)
          onSuccess.Invoke();
      }
      #endregion
    }


    public partial class identifier163 {
      #region Fields
      private object cachedSizeId;
      private int    cachedSize;
      /// <summary>
      /// Backing fields are named by their wire field numbers, which jump from 5 to 10.
      /// </summary>
      private string field1;
      private bool   field2;
      private List<int> field3;
      private string field4;
      private string field5;
      private string field10;
      private string field11;
      private string field12;
      private uint field13;
      private uint field14;
      private uint field15;
      private uint field16;
      private uint field17;
      private uint field18;
      #endregion

      #region Properties
      public string identifier164 {
        get { return field1; }
        set { field1 = value; }
      }
      public bool identifier165 {
        get { return field2; }
        set { field2 = value; }
      }
      public List<int> identifier166 {
        get { return field3; }
        set { field3 = value; }
      }
      public string identifier167 {
        get { return field4; }
        set { field4 = value; }
      }
      public string identifier168 {
        get { return field5; }
        set { field5 = value; }
      }
      public string identifier169 {
        get { return field10; }
        set { field10 = value; }
      }
      public string identifier170 {
        get { return field11; }
        set { field11 = value; }
      }
      public string identifier171 {
        get { return field12; }
        set { field12 = value; }
      }
      public uint identifier172 {
        get { return field13; }
        set { field13 = value; }
      }
      public uint identifier173 {
        get { return field14; }
        set { field14 = value; }
      }
      public uint identifier174 {
        get { return field15; }
        set { field15 = value; }
      }
      public uint identifier175 {
        get { return field16; }
        set { field16 = value; }
      }
      public uint identifier176 {
        get { return field17; }
        set { field17 = value; }
      }
      public uint identifier177 {
        get { return field18; }
        set { field18 = value; }
      }
      #endregion

      #region Serialize
      /// <summary>
      /// Writes in ascending field-number order from 1 to 18, each field only when it differs from
      /// its default.
      /// </summary>
      public void Serialize(identifier608 writer, object sizeCacheId) {
        if (identifier164 != null) {
          writer.WriteTag(1, identifier586.LengthDelimited);
          writer.WriteString(identifier164);
        }
        if (identifier165) {
          writer.WriteTag(2, identifier586.Varint);
          writer.WriteBool(identifier165);
        }
        // Each int gets its own tag 3 rather than one packed block: for the list 5, 7 the output
        // is tag 3, 5, tag 3, 7. Unlike the message lists, there are no null entries to skip.
        if (identifier166 != null && identifier166.Count > 0) {
          foreach (var field in identifier166) {
            writer.WriteTag(3, identifier586.Varint);
            writer.WriteInt32(field);
          }
        }
        if (identifier167 != null) {
          writer.WriteTag(4, identifier586.LengthDelimited);
          writer.WriteString(identifier167);
        }
        if (identifier168 != null) {
          writer.WriteTag(5, identifier586.LengthDelimited);
          writer.WriteString(identifier168);
        }
        // Field numbers 6 to 9 are never written by this method; the strings continue at 10, 11
        // and 12.
        if (identifier169 != null) {
          writer.WriteTag(10, identifier586.LengthDelimited);
          writer.WriteString(identifier169);
        }
        if (identifier170 != null) {
          writer.WriteTag(11, identifier586.LengthDelimited);
          writer.WriteString(identifier170);
        }
        if (identifier171 != null) {
          writer.WriteTag(12, identifier586.LengthDelimited);
          writer.WriteString(identifier171);
        }
        // The six uint fields 13 to 18 use WriteUInt32 and are skipped at 0, so a reader sees 0
        // for both unset and an explicit zero.
        if (identifier172 != 0) {
          writer.WriteTag(13, identifier586.Varint);
          writer.WriteUInt32(identifier172);
        }
        if (identifier173 != 0) {
          writer.WriteTag(14, identifier586.Varint);
          writer.WriteUInt32(identifier173);
        }
        if (identifier174 != 0) {
          writer.WriteTag(15, identifier586.Varint);
          writer.WriteUInt32(identifier174);
        }
        if (identifier175 != 0) {
          writer.WriteTag(16, identifier586.Varint);
          writer.WriteUInt32(identifier175);
        }
        if (identifier176 != 0) {
          writer.WriteTag(17, identifier586.Varint);
          writer.WriteUInt32(identifier176);
        }
        if (identifier177 != 0) {
          writer.WriteTag(18, identifier586.Varint);
          writer.WriteUInt32(identifier177);
        }
      }
      #endregion
    }
  }
}
