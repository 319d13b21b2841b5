/*
 * Defines database messages that write themselves as numbered fields with wire types, read
 * themselves back by switching on the field number, and compute their encoded length, plus two
 * abstract callers that send a request through the PlayerIO channel and turn the reply into a
 * result of the caller's choice. Nested messages are written with WriteMessage and sized with
 * GetMessageSize under the same sizeCacheId that was passed in. A whole tree is therefore sized
 * and serialized under one id. Each message caches its last computed size, keyed by the identity
 * of that id object. To use a caller, set Channel and the request fields, then call Call for a
 * direct result or CallAsync, which runs the reply through Convert before the success callback.
 */
#pragma warning disable 0219
#pragma warning disable 0168
using System;
using System.Collections.Generic;
namespace PlayerIOClient.Internal
{
public abstract partial class PlayerIO
{
  public partial class DatabaseValue : PlayerIOClient.Internal.MPB.Message
  {
    /// <summary>
    /// Backed by hp. Serialize and CalculateSize treat a null list and an empty list the same way
    /// and write nothing for either. Deserialize creates the list when the first field 11 arrives.
    /// </summary>
    public global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseArrayProperty> ArrayProperties
    {
      get { return hp; }
      set { hp = value; }
    }

    /// <summary>
    /// Backed by hq and handled like ArrayProperties, but as repeated field 12.
    /// </summary>
    public global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty> ObjectProperties
    {
      get { return hq; }
      set { hq = value; }
    }

    /// <summary>
    /// Writes each set field in ascending field number and skips any field equal to its default (0,
    /// false or null), so a value with nothing set writes zero bytes. These skip tests must match
    /// CalculateSize one for one, because the enclosing message's length prefix comes from that
    /// size under the same sizeCacheId.
    /// </summary>
    public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
    {
      // A ValueType of 0 is left out. Reading it back leaves the default 0, so the round trip
      // gives the same value.
      if(ValueType != 0)
      {
        writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.Varint);
        writer.WriteInt32((int)ValueType);
      }
      // Only null is left out. An empty string is written as a tag followed by an empty payload.
      if(String != null)
      {
        writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
        writer.WriteString(String);
      }
      // The test is against zero, not against positive values, so a negative Int is still written.
      if(Int != 0L)
      {
        writer.WriteTag(3, PlayerIOClient.Internal.MPB.WireType.Varint);
        writer.WriteInt32(Int);
      }
      if(UInt != 0L)
      {
        writer.WriteTag(4, PlayerIOClient.Internal.MPB.WireType.Varint);
        writer.WriteUInt32(UInt );
      }
      if(Long != 0L)
      {
        writer.WriteTag(5, PlayerIOClient.Internal.MPB.WireType.Varint);
        writer.WriteInt64(Long);
      }
      // Only true is written. On read, Bool stays at its default false when field 6 is absent.
      if(Bool != false)
      {
        writer.WriteTag(6, PlayerIOClient.Internal.MPB.WireType.Varint);
        writer.WriteBool(Bool);
      }
      // 0 and -0.0 both compare equal to zero, so neither is written; NaN compares unequal and is
      // written. Float uses Fixed32 and Double uses Fixed64, which must match the wire-type checks
      // for fields 7 and 8 in Deserialize.
      if(Float != 0L)
      {
        writer.WriteTag(7, PlayerIOClient.Internal.MPB.WireType.Fixed32);
        writer.WriteFloat(Float);
      }
      if(Double != 0L)
      {
        writer.WriteTag(8, PlayerIOClient.Internal.MPB.WireType.Fixed64);
        writer.WriteDouble(Double);
      }
      // A null array is left out, but a zero-length array is written as a tag with an empty
      // payload.
      if(ByteArray != null)
      {
        writer.WriteTag(9, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
        writer.WriteBytes(ByteArray);
      }
      // DateTime is a long here and is written as an Int64 varint, just like Long. This method
      // converts nothing.
      if(DateTime != 0L)
      {
        writer.WriteTag(10, PlayerIOClient.Internal.MPB.WireType.Varint);
        writer.WriteInt64(DateTime );
      }
      // Each non-null element gets its own tag 11 entry. For example, [a, null, b] writes two
      // entries, and Deserialize rebuilds a two-element list from them.
      if(ArrayProperties != null && ArrayProperties.Count > 0)
      { 
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseArrayProperty m in ArrayProperties)
        {
          if(m != null)
          {
            writer.WriteTag(11, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
            writer.WriteMessage(m, sizeCacheId);
          }
        }
      }
      // Same pattern as ArrayProperties, using tag 12 for each non-null DatabaseObjectProperty.
      if(ObjectProperties != null && ObjectProperties.Count > 0)
      { 
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty m in ObjectProperties)
        {
          if(m != null)
          {
            writer.WriteTag(12, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
            writer.WriteMessage(m, sizeCacheId);
          }
        }
      }
    }

    /// <summary>
    /// Reads headers until ReadHeader returns false. Each known field number must arrive with the
    /// wire type Serialize uses, or a ParseFailure carrying the number and field name is thrown.
    /// Scalars are assigned, so if a field repeats, the last value wins; list fields append.
    /// </summary>
    public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
    {
      int fieldId; PlayerIOClient.Internal.MPB.WireType wireType;
      while(reader.ReadHeader(out fieldId, out wireType))
      {
        switch(fieldId)
        {
          // The integer is cast straight to DatabaseValueType with no range check, so an unlisted
          // number becomes an enum value with no named member.
          case 1: if(wireType != PlayerIOClient.Internal.MPB.WireType.Varint) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(1,"ValueType"); ValueType = (PlayerIOClient.Internal.PlayerIO.DatabaseValueType)reader.ReadInt32(); break;
          case 2: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(2,"String"); String = reader.ReadString(); break;
          case 3: if(wireType != PlayerIOClient.Internal.MPB.WireType.Varint) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(3,"Int"); Int = reader.ReadInt32(); break;
          case 4: if(wireType != PlayerIOClient.Internal.MPB.WireType.Varint) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(4,"UInt"); UInt = reader.ReadUInt32(); break;
          case 5: if(wireType != PlayerIOClient.Internal.MPB.WireType.Varint) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(5,"Long"); Long = reader.ReadInt64(); break;
          case 6: if(wireType != PlayerIOClient.Internal.MPB.WireType.Varint) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(6,"Bool"); Bool = reader.ReadBool(); break;
          case 7: if(wireType != PlayerIOClient.Internal.MPB.WireType.Fixed32) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(7,"Float"); Float = reader.ReadFloat(); break;
          case 8: if(wireType != PlayerIOClient.Internal.MPB.WireType.Fixed64) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(8,"Double"); Double = reader.ReadDouble(); break;
          case 9: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(9,"ByteArray"); ByteArray = reader.ReadBytes(); break;
          case 10: if(wireType != PlayerIOClient.Internal.MPB.WireType.Varint) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(10,"DateTime"); DateTime = reader.ReadInt64(); break;
          // The list is created on the first entry and never cleared. Deserializing into an
          // instance that already holds ArrayProperties therefore appends to them. Each entry is
          // read into a new DatabaseArrayProperty.
          case 11: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(11,"ArrayProperties"); if(ArrayProperties == null) ArrayProperties = new global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseArrayProperty>(); ArrayProperties.Add(reader.ReadMessage<PlayerIOClient.Internal.PlayerIO.DatabaseArrayProperty>(new PlayerIOClient.Internal.PlayerIO.DatabaseArrayProperty())); break;
          case 12: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(12,"ObjectProperties"); if(ObjectProperties == null) ObjectProperties = new global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty>(); ObjectProperties.Add(reader.ReadMessage<PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty>(new PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty())); break;
          // Unknown field numbers are skipped with reader.Skip rather than rejected, so messages
          // that carry extra fields still parse.
          default: reader.Skip(fieldId, wireType); break;
        }
      }
    }

    /// <summary>
    /// If sizeCacheId is the same object as on the last call, the stored size is returned; the
    /// parameter is typed object, so == compares references. Otherwise the method adds up tag size
    /// plus payload size for each field Serialize would write. After changing a field, pass a new
    /// id object, or a stale size comes back.
    /// </summary>
    public int CalculateSize(object sizeCacheId)
    {
      if(cachedSizeId == sizeCacheId)
        return cachedSize;
      // For example, with only Bool set to true, p ends as GetTagSize(6) + GetBoolSize(true),
      // because every other branch is skipped.
      int p = 0;
      if(ValueType != 0)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(1) + PlayerIOClient.Internal.MPB.Sizer.GetInt32Size((int)ValueType);
      if(String != null)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(2) + PlayerIOClient.Internal.MPB.Sizer.GetStringSize(String);
      if(Int != 0L)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(3) + PlayerIOClient.Internal.MPB.Sizer.GetInt32Size(Int);
      if(UInt != 0L)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(4) + PlayerIOClient.Internal.MPB.Sizer.GetUInt32Size(UInt);
      if(Long != 0L)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(5) + PlayerIOClient.Internal.MPB.Sizer.GetInt64Size(Long);
      if(Bool != false)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(6) + PlayerIOClient.Internal.MPB.Sizer.GetBoolSize(Bool);
      if(Float != 0L)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(7) + PlayerIOClient.Internal.MPB.Sizer.GetFloatSize(Float);
      if(Double != 0L)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(8) + PlayerIOClient.Internal.MPB.Sizer.GetDoubleSize(Double);
      if(ByteArray != null)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(9) + PlayerIOClient.Internal.MPB.Sizer.GetBytesSize(ByteArray);
      if(DateTime != 0L)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(10) + PlayerIOClient.Internal.MPB.Sizer.GetInt64Size(DateTime);
      // Nested elements are sized with the same sizeCacheId, so their own caches fill during this
      // pass and match the WriteMessage calls in Serialize.
      if(ArrayProperties != null && ArrayProperties.Count > 0)
      {
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseArrayProperty m in ArrayProperties)
        {
          if(m != null)
            p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(11) + PlayerIOClient.Internal.MPB.Sizer.GetMessageSize(m, sizeCacheId);
        }
      }
      if(ObjectProperties != null && ObjectProperties.Count > 0)
      {
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty m in ObjectProperties)
        {
          if(m != null)
            p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(12) + PlayerIOClient.Internal.MPB.Sizer.GetMessageSize(m, sizeCacheId);
        }
      }
      // Storing the id together with the total lets a later call with the same id, such as one
      // made while writing the parent, return p without walking the nested lists again.
      this.cachedSizeId = sizeCacheId;
      this.cachedSize = p;
      return p;
    }

  }

  /// <summary>
  /// Pairs an integer Index with a nested DatabaseValue. A DatabaseValue can itself hold
  /// ArrayProperties, so the two types nest recursively, and sizing and serialization recurse down
  /// the tree.
  /// </summary>
  public class DatabaseArrayProperty : PlayerIOClient.Internal.MPB.Message
  {
    /// <summary>
    /// cachedSizeId and cachedSize hold the identity of the last id seen and the size computed for
    /// it. They start as null and 0.
    /// </summary>
    private global::System.Object cachedSizeId;
    private int cachedSize;
    private int _Index;
    private PlayerIOClient.Internal.PlayerIO.DatabaseValue _Value;
    public int Index
    {
      get { return _Index; }
      set { _Index = value; }
    }

    public PlayerIOClient.Internal.PlayerIO.DatabaseValue Value
    {
      get { return _Value; }
      set { _Value = value; }
    }

    /// <summary>
    /// For example, Index 0 with Value null writes nothing. On the wire, an Index of 0 cannot be
    /// told apart from an absent Index.
    /// </summary>
    public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
    {
      if(Index != 0L)
      {
        writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.Varint);
        writer.WriteInt32(Index);
      }
      if(Value != null)
      {
        writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
        // Value is written as a length-delimited nested message under the same sizeCacheId. Its
        // prefix must equal Value.CalculateSize for that id.
        writer.WriteMessage(Value, sizeCacheId);
      }
    }

    public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
    {
      int fieldId; PlayerIOClient.Internal.MPB.WireType wireType;
      while(reader.ReadHeader(out fieldId, out wireType))
      {
        switch(fieldId)
        {
          case 1: if(wireType != PlayerIOClient.Internal.MPB.WireType.Varint) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(1,"Index"); Index = reader.ReadInt32(); break;
          // A second field 2 replaces Value with a fresh DatabaseValue; it does not merge into the
          // existing one.
          case 2: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(2,"Value"); Value = reader.ReadMessage<PlayerIOClient.Internal.PlayerIO.DatabaseValue>(new PlayerIOClient.Internal.PlayerIO.DatabaseValue()); break;
          default: reader.Skip(fieldId, wireType); break;
        }
      }
    }

    /// <summary>
    /// Mirrors Serialize: Index is counted only when nonzero and Value only when non-null, and the
    /// total is cached under sizeCacheId.
    /// </summary>
    public int CalculateSize(object sizeCacheId)
    {
      if(cachedSizeId == sizeCacheId)
        return cachedSize;
      int p = 0;
      if(Index != 0L)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(1) + PlayerIOClient.Internal.MPB.Sizer.GetInt32Size(Index);
      if(Value != null)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(2) + PlayerIOClient.Internal.MPB.Sizer.GetMessageSize(Value, sizeCacheId);
      this.cachedSizeId = sizeCacheId;
      this.cachedSize = p;
      return p;
    }

  }

  /// <summary>
  /// The reply read by CreateObjects. It carries a list of DatabaseObject as repeated field 1.
  /// </summary>
  public class CreateObjectsOut : PlayerIOClient.Internal.MPB.Message
  {
    private global::System.Object cachedSizeId;
    private int cachedSize;
    private global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObject> _Objects;
    public global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObject> Objects
    {
      get { return _Objects; }
      set { _Objects = value; }
    }


    /// <summary>
    /// Null entries in Objects are skipped here and in CalculateSize alike, so the written length
    /// and the size agree.
    /// </summary>
    public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
    {
      if(Objects != null && Objects.Count > 0)
      { 
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseObject m in Objects)
        {
          if(m != null)
          {
            writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
            writer.WriteMessage(m, sizeCacheId);
          }
        }
      }
    }

    public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
    {
      int fieldId; PlayerIOClient.Internal.MPB.WireType wireType;
      while(reader.ReadHeader(out fieldId, out wireType))
      {
        switch(fieldId)
        {
          // Each field 1 entry is read into a new DatabaseObject and appended. The list is created
          // only when the first entry arrives, so a reply without objects leaves Objects null.
          case 1: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(1,"Objects"); if(Objects == null) Objects = new global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObject>(); Objects.Add(reader.ReadMessage<PlayerIOClient.Internal.PlayerIO.DatabaseObject>(new PlayerIOClient.Internal.PlayerIO.DatabaseObject())); break;
          default: reader.Skip(fieldId, wireType); break;
        }
      }
    }

    public int CalculateSize(object sizeCacheId)
    {
      if(cachedSizeId == sizeCacheId)
        return cachedSize;
      int p = 0;
      if(Objects != null && Objects.Count > 0)
      {
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseObject m in Objects)
        {
          if(m != null)
            p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(1) + PlayerIOClient.Internal.MPB.Sizer.GetMessageSize(m, sizeCacheId);
        }
      }
      this.cachedSizeId = sizeCacheId;
      this.cachedSize = p;
      return p;
    }

  }

  /// <summary>
  /// A stored object: Key and Version are string fields 1 and 2, Properties is repeated field 3,
  /// and Creator is unsigned field 4.
  /// </summary>
  public class DatabaseObject : PlayerIOClient.Internal.MPB.Message
  {
    private global::System.Object cachedSizeId;
    private int cachedSize;
    private string _Key;
    private string _Version;
    private global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty> _Properties;
    private uint _Creator;
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }

    public string Version
    {
      get { return _Version; }
      set { _Version = value; }
    }

    public global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty> Properties
    {
      get { return _Properties; }
      set { _Properties = value; }
    }

    public uint Creator
    {
      get { return _Creator; }
      set { _Creator = value; }
    }

    public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
    {
      if(Key != null)
      {
        writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
        writer.WriteString(Key);
      }
      if(Version != null)
      {
        writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
        writer.WriteString(Version);
      }
      if(Properties != null && Properties.Count > 0)
      { 
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty m in Properties)
        {
          if(m != null)
          {
            writer.WriteTag(3, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
            writer.WriteMessage(m, sizeCacheId);
          }
        }
      }
      // A Creator of 0 is left out; the uint is widened for the comparison with 0L. It is written
      // with WriteUInt32, matching the UInt32 read and size.
      if(Creator != 0L)
      {
        writer.WriteTag(4, PlayerIOClient.Internal.MPB.WireType.Varint);
        writer.WriteUInt32(Creator);
      }
    }

    public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
    {
      int fieldId; PlayerIOClient.Internal.MPB.WireType wireType;
      while(reader.ReadHeader(out fieldId, out wireType))
      {
        switch(fieldId)
        {
          case 1: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(1,"Key"); Key = reader.ReadString(); break;
          case 2: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(2,"Version"); Version = reader.ReadString(); break;
          // Each field 3 entry appends one new DatabaseObjectProperty. The list is created on
          // first use and never cleared.
          case 3: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(3,"Properties"); if(Properties == null) Properties = new global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty>(); Properties.Add(reader.ReadMessage<PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty>(new PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty())); break;
          case 4: if(wireType != PlayerIOClient.Internal.MPB.WireType.Varint) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(4,"Creator"); Creator = reader.ReadUInt32(); break;
          default: reader.Skip(fieldId, wireType); break;
        }
      }
    }

    /// <summary>
    /// Sums the same four fields that Serialize writes, under the same defaults, so that the
    /// writer's length prefix matches the bytes written.
    /// </summary>
    public int CalculateSize(object sizeCacheId)
    {
      if(cachedSizeId == sizeCacheId)
        return cachedSize;
      int p = 0;
      if(Key != null)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(1) + PlayerIOClient.Internal.MPB.Sizer.GetStringSize(Key);
      if(Version != null)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(2) + PlayerIOClient.Internal.MPB.Sizer.GetStringSize(Version);
      if(Properties != null && Properties.Count > 0)
      {
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseObjectProperty m in Properties)
        {
          if(m != null)
            p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(3) + PlayerIOClient.Internal.MPB.Sizer.GetMessageSize(m, sizeCacheId);
        }
      }
      if(Creator != 0L)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(4) + PlayerIOClient.Internal.MPB.Sizer.GetUInt32Size(Creator);
      this.cachedSizeId = sizeCacheId;
      this.cachedSize = p;
      return p;
    }

  }

  /// <summary>
  /// A subclass supplies Convert. The caller sets Channel, Objects and LoadExisting, then uses Call
  /// or CallAsync. Both build a CreateObjectsIn and pass 82 to Channel.Call, so the two paths must
  /// stay in step.
  /// </summary>
  public abstract class CreateObjects<T>
  {
    
    /// <summary>
    /// Must be set before Call or CallAsync, since both dereference it.
    /// </summary>
    public PlayerIOClient.Internal.PlayerIO Channel;
    
    /// <summary>
    /// Builds the request from the current Objects and LoadExisting, waits for the CreateObjectsOut
    /// from Channel.Call and returns what Convert makes of it. It neither checks nor sets inUse, so
    /// it can be called repeatedly, even after CallAsync.
    /// </summary>
    public T Call()
    { 
      return Convert(Channel.Call<PlayerIOClient.Internal.PlayerIO.CreateObjectsIn, PlayerIOClient.Internal.PlayerIO.CreateObjectsOut, PlayerIOError>(82, new PlayerIOClient.Internal.PlayerIO.CreateObjectsIn { Objects = Objects, LoadExisting = LoadExisting }));
    }
    
    /// <summary>
    /// This list reference is placed into the request as it is, not copied element by element.
    /// </summary>
    public System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.NewDatabaseObject> Objects;
    public bool LoadExisting;
    /// <summary>
    /// CallAsync sets this and this class never clears it, so each instance accepts one CallAsync.
    /// A second one throws.
    /// </summary>
    private bool inUse;
    private Callback<T> onSuccess;
    /// <summary>
    /// Stores onSuccess in a field before starting the call, so that success can reach it when the
    /// reply arrives. onError is handed straight to the channel and never passes through this
    /// class.
    /// </summary>
    public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
    {
      if(!inUse)
      {
        inUse = true;
        this.onSuccess = onSuccess;
        Channel.Call<PlayerIOClient.Internal.PlayerIO.CreateObjectsIn, PlayerIOClient.Internal.PlayerIO.CreateObjectsOut, PlayerIOError>(82, new PlayerIOClient.Internal.PlayerIO.CreateObjectsIn { Objects = Objects, LoadExisting = LoadExisting }, success, onError);
      }
      else
        throw new System.Exception("Caller already in use");
    }
    /// <summary>
    /// Runs Convert first and then calls onSuccess if one was given. With a null onSuccess, Convert
    /// still runs and its result is dropped.
    /// </summary>
    private void success(PlayerIOClient.Internal.PlayerIO.CreateObjectsOut output)
    {
      T result = Convert(output);
      if(onSuccess != null)
        onSuccess(result);
    }
    /// <summary>
    /// Turns the raw reply into the caller's result type. It is used by both Call and the
    /// asynchronous success path.
    /// </summary>
    public abstract T Convert(PlayerIOClient.Internal.PlayerIO.CreateObjectsOut output);
    
  }

  /// <summary>
  /// The request for LoadObjects: a list of DatabaseObjectId as repeated field 1. Null entries are
  /// skipped when writing and sizing.
  /// </summary>
  public class LoadObjectsIn : PlayerIOClient.Internal.MPB.Message
  {
    private global::System.Object cachedSizeId;
    private int cachedSize;
    private System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObjectId> _ObjectIds;
    public global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObjectId> ObjectIds
    {
      get { return _ObjectIds; }
      set { _ObjectIds = value; }
    }


    public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
    {
      if(ObjectIds != null && ObjectIds.Count > 0)
      { 
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseObjectId m in ObjectIds)
        {
          if(m != null)
          {
            writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
            writer.WriteMessage(m, sizeCacheId);
          }
        }
      }
    }

    public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
    {
      int fieldId; PlayerIOClient.Internal.MPB.WireType wireType;
      while(reader.ReadHeader(out fieldId, out wireType))
      {
        switch(fieldId)
        {
          case 1: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(1,"ObjectIds"); if(ObjectIds == null) ObjectIds = new global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObjectId>(); ObjectIds.Add(reader.ReadMessage<PlayerIOClient.Internal.PlayerIO.DatabaseObjectId>(new PlayerIOClient.Internal.PlayerIO.DatabaseObjectId())); break;
          default: reader.Skip(fieldId, wireType); break;
        }
      }
    }

    public int CalculateSize(object sizeCacheId)
    {
      if(cachedSizeId == sizeCacheId)
        return cachedSize;
      int p = 0;
      if(ObjectIds != null && ObjectIds.Count > 0)
      {
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseObjectId m in ObjectIds)
        {
          if(m != null)
            p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(1) + PlayerIOClient.Internal.MPB.Sizer.GetMessageSize(m, sizeCacheId);
        }
      }
      this.cachedSizeId = sizeCacheId;
      this.cachedSize = p;
      return p;
    }

  }

  /// <summary>
  /// Names a table and a list of key strings within it, as fields 1 and 2.
  /// </summary>
  public class DatabaseObjectId : PlayerIOClient.Internal.MPB.Message
  {
    private global::System.Object cachedSizeId;
    private int cachedSize;
    private string _Table;
    private System.Collections.Generic.List<string> _Keys;
    public string Table
    {
      get { return _Table; }
      set { _Table = value; }
    }
    public System.Collections.Generic.List<string> Keys
    {
      get { return _Keys; }
      set { _Keys = value; }
    }


    public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
    {
      if(Table != null)
      {
        writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
        writer.WriteString(Table);
      }
      // Each non-null key is written as a separate field 2 string. For example, Keys ["a", null,
      // "b"] reads back as ["a", "b"], so the keys after a null shift position.
      if(Keys != null && Keys.Count > 0)
      { 
        foreach (string m in Keys)
        {
          if(m != null)
          {
            writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
            writer.WriteString(m);
          }
        }
      }
    }

    public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
    {
      int fieldId; PlayerIOClient.Internal.MPB.WireType wireType;
      while(reader.ReadHeader(out fieldId, out wireType))
      {
        switch(fieldId)
        {
          case 1: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(1,"Table"); Table = reader.ReadString(); break;
          // Each field 2 string is appended in arrival order, so key order on the wire is
          // preserved.
          case 2: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(2,"Keys"); if(Keys == null) Keys = new global::System.Collections.Generic.List<string>(); Keys.Add(reader.ReadString()); break;
          default: reader.Skip(fieldId, wireType); break;
        }
      }
    }

    public int CalculateSize(object sizeCacheId)
    {
      if(cachedSizeId == sizeCacheId)
        return cachedSize;
      int p = 0;
      if(Table != null)
        p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(1) + PlayerIOClient.Internal.MPB.Sizer.GetStringSize(Table);
      if(Keys != null && Keys.Count > 0)
      {
        foreach (string m in Keys)
        {
          if(m != null)
            p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(2) + PlayerIOClient.Internal.MPB.Sizer.GetStringSize(m);
        }
      }
      this.cachedSizeId = sizeCacheId;
      this.cachedSize = p;
      return p;
    }

  }

  /// <summary>
  /// The reply read by LoadObjects. It has the same layout as CreateObjectsOut: repeated
  /// DatabaseObject in field 1.
  /// </summary>
  public class LoadObjectsOut : PlayerIOClient.Internal.MPB.Message
  {
    private global::System.Object cachedSizeId;
    private int cachedSize;
    private global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObject> _Objects;
    public global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObject> Objects
    {
      get { return _Objects; }
      set { _Objects = value; }
    }


    public void Serialize(PlayerIOClient.Internal.MPB.Writer writer, object sizeCacheId)
    {
      if(Objects != null && Objects.Count > 0)
      { 
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseObject m in Objects)
        {
          if(m != null)
          {
            writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
            writer.WriteMessage(m, sizeCacheId);
          }
        }
      }
    }

    public void Deserialize(PlayerIOClient.Internal.MPB.Reader reader)
    {
      int fieldId; PlayerIOClient.Internal.MPB.WireType wireType;
      while(reader.ReadHeader(out fieldId, out wireType))
      {
        switch(fieldId)
        {
          // Objects stays null when the reply contains no field 1, so callers of Convert must
          // allow for a null list.
          case 1: if(wireType != PlayerIOClient.Internal.MPB.WireType.LengthDelimited) throw new PlayerIOClient.Internal.MPB.Exceptions.ParseFailure(1,"Objects"); if(Objects == null) Objects = new global::System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObject>(); Objects.Add(reader.ReadMessage<PlayerIOClient.Internal.PlayerIO.DatabaseObject>(new PlayerIOClient.Internal.PlayerIO.DatabaseObject())); break;
          default: reader.Skip(fieldId, wireType); break;
        }
      }
    }

    public int CalculateSize(object sizeCacheId)
    {
      if(cachedSizeId == sizeCacheId)
        return cachedSize;
      int p = 0;
      if(Objects != null && Objects.Count > 0)
      {
        foreach (PlayerIOClient.Internal.PlayerIO.DatabaseObject m in Objects)
        {
          if(m != null)
            p += PlayerIOClient.Internal.MPB.Sizer.GetTagSize(1) + PlayerIOClient.Internal.MPB.Sizer.GetMessageSize(m, sizeCacheId);
        }
      }
      this.cachedSizeId = sizeCacheId;
      this.cachedSize = p;
      return p;
    }

  }

  public abstract partial class LoadObjects<T>
  {
    
    /// <summary>
    /// Must be set before Call or CallAsync, which both dereference it.
    /// </summary>
    public PlayerIOClient.Internal.PlayerIO Channel;
    
    /// <summary>
    /// Sends the current ObjectIds with 85 through Channel.Call and returns the result of Convert.
    /// It does not consult inUse.
    /// </summary>
    public T Call()
    { 
      return Convert(Channel.Call<PlayerIOClient.Internal.PlayerIO.LoadObjectsIn, PlayerIOClient.Internal.PlayerIO.LoadObjectsOut, PlayerIOError>(85, new PlayerIOClient.Internal.PlayerIO.LoadObjectsIn { ObjectIds = ObjectIds }));
    }
    
    public System.Collections.Generic.List<PlayerIOClient.Internal.PlayerIO.DatabaseObjectId> ObjectIds;
    /// <summary>
    /// CallAsync sets this to true; nothing shown in LoadObjects clears it, so a repeated CallAsync
    /// on the same instance throws.
    /// </summary>
    private bool inUse;
    private Callback<T> onSuccess;
    /// <summary>
    /// Same flow as CreateObjects.CallAsync, but with LoadObjectsIn and 85. Success goes through
    /// success and Convert, and errors go straight to onError.
    /// </summary>
    public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
    {
      if(!inUse)
      {
        inUse = true;
        this.onSuccess = onSuccess;
        Channel.Call<PlayerIOClient.Internal.PlayerIO.LoadObjectsIn, PlayerIOClient.Internal.PlayerIO.LoadObjectsOut, PlayerIOError>(85, new PlayerIOClient.Internal.PlayerIO.LoadObjectsIn { ObjectIds = ObjectIds }, success, onError);
      }
      else
        throw new System.Exception("Caller already in use");
    }
    /// <summary>
    /// Converts the LoadObjectsOut and passes the result on only if onSuccess is non-null.
    /// </summary>
    private void success(PlayerIOClient.Internal.PlayerIO.LoadObjectsOut output)
    {
      T result = Convert(output);
      if(onSuccess != null)
        onSuccess(result);
    }
    public abstract T Convert(PlayerIOClient.Internal.PlayerIO.LoadObjectsOut output);
  }

}
}
#pragma warning restore 0219
#pragma warning restore 0168
