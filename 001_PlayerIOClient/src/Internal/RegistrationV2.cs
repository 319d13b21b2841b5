/*
 * Defines the wire messages for registering a server machine and for its heartbeats, plus a base
 * caller that sends the registration request. Each message reads itself from an InputReader one
 * tagged field at a time. It computes its size, or writes itself, in ascending tag order, leaving
 * out fields that hold zero, false or null. CalculateSize caches its total against the sizeCacheId
 * object, and Serialize passes that same id on to nested messages. RegisterMachineCallerBase
 * copies its public fields into a RegisterMachineMessage, sends it through Channel as call 504,
 * and turns the StartServerMessage reply into T through the subclass's Convert.
 */
using System;
using PlayerIOClient;

namespace PlayerIOClient.Internal
{
  public abstract partial class RegistrationV2 {
    public partial class RegisterMachineMessage : global::PlayerIOClient.Internal.MPB.IMicroMessage {
      /// <summary>
      /// Fills this instance from reader, one field per header, until ReadHeader returns false.
      /// Fields are assigned but not reset first, so a field absent from the input keeps its
      /// earlier value, and a reused instance appends further ports to its existing Ports list. A
      /// known tag that arrives with the wrong wire type throws ProtocolViolationException naming
      /// the tag and the field, and the rest of the input is not read.
      /// </summary>
      public void Deserialize (global::PlayerIOClient.Internal.MPB.InputReader reader) {
        int tag;
        global::PlayerIOClient.Internal.MPB.WireType wt;
        // Each pass consumes one field header: tag is the field number and wt tells how the value
        // is encoded, which every case checks before it reads.
        while (reader.ReadHeader(out tag, out wt)) {
          switch (tag) {
            case 1:
              // Strings must arrive length-delimited and the bool and numeric fields as varints:
              // tags 1, 4, 5, 10, 11 and 12 take the first form, and tags 2, 3 and 13 to 18 the
              // second.
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                ClusterAccessKey = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(1, "ClusterAccessKey");
            break;
            case 2:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint)
                IsDevelopmentServer = reader.ReadBool();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(2, "IsDevelopmentServer");
            break;
            case 3:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint) {
                // Ports is created only when the first tag 3 arrives, so it stays null when the
                // input has no ports; CalculateSize treats null and empty the same way.
                if (Ports==null)
                  Ports = new System.Collections.Generic.List<int>();
                // Each tag-3 varint adds one element, so a port list arrives as repeated separate
                // fields; for example, two headers carrying 80 and then 443 yield Ports = [80,
                // 443] in arrival order.
                Ports.Add(reader.ReadInt32());
              }
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(3, "Ports");
            break;
            case 4:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                MachineName = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(4, "MachineName");
            break;
            case 5:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                Version = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(5, "Version");
            break;
            case 10:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                MachineId = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(10, "MachineId");
            break;
            case 11:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                os = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(11, "os");
            break;
            case 12:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                cpu = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(12, "cpu");
            break;
            case 13:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint)
                cpuCores = reader.ReadUInt32();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(13, "cpuCores");
            break;
            case 14:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint)
                cpuLogicalCores = reader.ReadUInt32();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(14, "cpuLogicalCores");
            break;
            case 15:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint)
                cpuAddressWidth = reader.ReadUInt32();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(15, "cpuAddressWidth");
            break;
            case 16:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint)
                cpuMaxClockSpeed = reader.ReadUInt32();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(16, "cpuMaxClockSpeed");
            break;
            case 17:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint)
                ramMegabytes = reader.ReadUInt32();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(17, "ramMegabytes");
            break;
            case 18:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint)
                ramSpeed = reader.ReadUInt32();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(18, "ramSpeed");
            break;
            default:
              // Tags with no case, including 6 through 9, go to Skip with their wire type so their
              // value is consumed and decoding continues with the next header.
              reader.Skip(tag, wt);
            break;
          }
        }
      }

      /// <summary>
      /// Sums, for every field that holds a non-default value, its tag size plus its value size
      /// from MessagingHelpers. Null strings, false and zero add nothing, so a message with every
      /// field at its default has size 0.
      /// </summary>
      public int CalculateSize(object sizeCacheId) {
        // The cache check compares references: passing the same sizeCacheId object again returns
        // the stored total without walking the fields, so if fields change between two calls that
        // use one id, the later call returns the earlier total.
        if (cachedSizeId == sizeCacheId) return cachedSize;

        int totSize = 0;
        if (ClusterAccessKey != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(1) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(ClusterAccessKey);
        if (IsDevelopmentServer)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(2) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetBoolSize(IsDevelopmentServer);
        // Every port counts its own tag plus value: Ports = [80, 443] adds GetTagSize(3) twice,
        // once with GetInt32Size(80) and once with GetInt32Size(443). An empty list adds nothing.
        if (Ports != null && Ports.Count != 0)
          foreach (int port in Ports)
            totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(3) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetInt32Size(port);
        if (MachineName != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(4) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(MachineName);
        if (Version != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(5) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(Version);
        if (MachineId != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(10) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(MachineId);
        if (os != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(11) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(os);
        if (cpu != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(12) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(cpu);
        // The unsigned hardware figures below count only when nonzero, so a value of 0, such as an
        // unknown core count, costs no bytes.
        if (cpuCores != 0)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(13) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetUInt32Size(cpuCores);
        if (cpuLogicalCores != 0)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(14) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetUInt32Size(cpuLogicalCores);
        if (cpuAddressWidth != 0)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(15) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetUInt32Size(cpuAddressWidth);
        if (cpuMaxClockSpeed != 0)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(16) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetUInt32Size(cpuMaxClockSpeed);
        if (ramMegabytes != 0)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(17) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetUInt32Size(ramMegabytes);
        if (ramSpeed != 0)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(18) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetUInt32Size(ramSpeed);
        // The id and the total are stored together only after the full sum, so a later call with
        // this same id takes the early return above.
        cachedSizeId = sizeCacheId;
        cachedSize = totSize;
        return totSize;
      }
    }

    /// <summary>
    /// Message with tags 1 to 12 that serves as the reply type of call 504 below. It carries the
    /// instance and cluster names, room limits, a byte-array key, endpoint entries and
    /// development-server version details.
    /// </summary>
    public class StartServerMessage : global::PlayerIOClient.Internal.MPB.IMicroMessage {
      /// <summary>
      /// The id object of the last size pass and the total computed for it, read and written only
      /// by CalculateSize.
      /// </summary>
      object _cachedSizeId;
      int _cachedSize;

      string _instanceId;
      string _joinedClusterName;
      uint _maxPlayersPerRoom;
      uint _maxCPUWatchTime;
      uint _maxRoomMB;
      bool _codescanGameCode;
      byte[] _encryptionKey;
      System.Collections.Generic.List<global::PlayerIOClient.Internal.RegistrationV2.Endpoints> _validEndpoints;
      string _developmentServerRequiredVersion;
      string _developmentServerLatestVersion;
      string _developmentServerDownloadUrl;
      string _developmentServerReleaseNotes;
      public string InstanceId { get { return _instanceId; } set { _instanceId = value; } }
      public string JoinedClusterName { get { return _joinedClusterName; } set { _joinedClusterName = value; } }
      public uint MaxPlayersPerRoom { get { return _maxPlayersPerRoom; } set { _maxPlayersPerRoom = value; } }
      public uint MaxCPUWatchTime { get { return _maxCPUWatchTime; } set { _maxCPUWatchTime = value; } }
      public uint MaxRoomMB { get { return _maxRoomMB; } set { _maxRoomMB = value; } }
      public bool CodescanGameCode { get { return _codescanGameCode; } set { _codescanGameCode = value; } }
      public byte[] EncryptionKey { get { return _encryptionKey; } set { _encryptionKey = value; } }
      public System.Collections.Generic.List<global::PlayerIOClient.Internal.RegistrationV2.Endpoints> ValidEndpoints { get { return _validEndpoints; } set { _validEndpoints = value; } }
      public string DevelopmentServerRequiredVersion { get { return _developmentServerRequiredVersion; } set { _developmentServerRequiredVersion = value; } }
      public string DevelopmentServerLatestVersion { get { return _developmentServerLatestVersion; } set { _developmentServerLatestVersion = value; } }
      public string DevelopmentServerDownloadUrl { get { return _developmentServerDownloadUrl; } set { _developmentServerDownloadUrl = value; } }
      public string DevelopmentServerReleaseNotes { get { return _developmentServerReleaseNotes; } set { _developmentServerReleaseNotes = value; } }
      /// <summary>
      /// Writes each set field as a tag followed by its value, in ascending tag order from 1 to 12,
      /// skipping null strings and arrays, zero numbers and false flags. These skip conditions must
      /// stay identical to those in CalculateSize, so that its total matches the bytes written
      /// here.
      /// </summary>
      public void Serialize (global::PlayerIOClient.Internal.MPB.OutputWriter writer, object sizeCacheId) {
        if (_instanceId != null) {
          writer.WriteTag(1, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
          writer.WriteString(_instanceId);
        }
        if (_joinedClusterName != null) {
          writer.WriteTag(2, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
          writer.WriteString(_joinedClusterName);
        }
        // UInt32.MinValue is 0, so the three limits are written only when nonzero; a receiver that
        // gets no tag 3 keeps MaxPlayersPerRoom at 0.
        if (_maxPlayersPerRoom != global::System.UInt32.MinValue) {
          writer.WriteTag(3, global::PlayerIOClient.Internal.MPB.WireType.Varint);
          writer.WriteUInt32(_maxPlayersPerRoom);
        }
        if (_maxCPUWatchTime != global::System.UInt32.MinValue) {
          writer.WriteTag(4, global::PlayerIOClient.Internal.MPB.WireType.Varint);
          writer.WriteUInt32(_maxCPUWatchTime);
        }
        if (_maxRoomMB != global::System.UInt32.MinValue) {
          writer.WriteTag(5, global::PlayerIOClient.Internal.MPB.WireType.Varint);
          writer.WriteUInt32(_maxRoomMB);
        }
        // Only true is written; false is the default and takes no bytes.
        if (_codescanGameCode) {
          writer.WriteTag(6, global::PlayerIOClient.Internal.MPB.WireType.Varint);
          writer.WriteBool(_codescanGameCode);
        }
        if (_encryptionKey != null) {
          writer.WriteTag(7, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
          writer.WriteBytes(_encryptionKey);
        }
        // Each non-null endpoint becomes its own tag-8 entry, and null entries are skipped here
        // and in CalculateSize alike, so a list [a, null, b] writes two entries.
        if (_validEndpoints != null && _validEndpoints.Count != 0)
          foreach (PlayerIOClient.Internal.RegistrationV2.Endpoints message in _validEndpoints) {
            if (message != null) {
              writer.WriteTag(8, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
              // The sizeCacheId given to Serialize is passed on unchanged, so the nested Endpoints
              // is handled under the same id that CalculateSize used.
              writer.WriteMessage<PlayerIOClient.Internal.RegistrationV2.Endpoints>(message, sizeCacheId);
            }
          }
        if (_developmentServerRequiredVersion != null) {
          writer.WriteTag(9, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
          writer.WriteString(_developmentServerRequiredVersion);
        }
        if (_developmentServerLatestVersion != null) {
          writer.WriteTag(10, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
          writer.WriteString(_developmentServerLatestVersion);
        }
        if (_developmentServerDownloadUrl != null) {
          writer.WriteTag(11, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
          writer.WriteString(_developmentServerDownloadUrl);
        }
        if (_developmentServerReleaseNotes != null) {
          writer.WriteTag(12, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
          writer.WriteString(_developmentServerReleaseNotes);
        }
      }

      /// <summary>
      /// Uses the same reading loop as RegisterMachineMessage but assigns through the public
      /// properties. A repeated scalar tag overwrites the earlier value, so the last one wins,
      /// while every tag-8 occurrence appends another Endpoints.
      /// </summary>
      public void Deserialize (global::PlayerIOClient.Internal.MPB.InputReader reader) {
        int tag;
        global::PlayerIOClient.Internal.MPB.WireType wt;
        while (reader.ReadHeader(out tag, out wt)) {
          switch (tag) {
            case 1:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                InstanceId = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(1, "InstanceId");
            break;
            case 2:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                JoinedClusterName = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(2, "JoinedClusterName");
            break;
            case 3:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint)
                MaxPlayersPerRoom = reader.ReadUInt32();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(3, "MaxPlayersPerRoom");
            break;
            case 4:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint)
                MaxCPUWatchTime = reader.ReadUInt32();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(4, "MaxCPUWatchTime");
            break;
            case 5:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint)
                MaxRoomMB = reader.ReadUInt32();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(5, "MaxRoomMB");
            break;
            case 6:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.Varint)
                CodescanGameCode = reader.ReadBool();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(6, "CodescanGameCode");
            break;
            case 7:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                EncryptionKey = reader.ReadBytes();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(7, "EncryptionKey");
            break;
            case 8:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited) {
                if (ValidEndpoints==null)
                  ValidEndpoints = new System.Collections.Generic.List<PlayerIOClient.Internal.RegistrationV2.Endpoints>();
                // A new Endpoints is built for each occurrence and handed to ReadMessage, whose
                // result is appended, so the entries never share an instance.
                ValidEndpoints.Add(reader.ReadMessage<PlayerIOClient.Internal.RegistrationV2.Endpoints>(new PlayerIOClient.Internal.RegistrationV2.Endpoints()));
              }
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(8, "ValidEndpoints");
            break;
            case 9:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                DevelopmentServerRequiredVersion = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(9, "DevelopmentServerRequiredVersion");
            break;
            case 10:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                DevelopmentServerLatestVersion = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(10, "DevelopmentServerLatestVersion");
            break;
            case 11:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                DevelopmentServerDownloadUrl = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(11, "DevelopmentServerDownloadUrl");
            break;
            case 12:
              if (wt==global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited)
                DevelopmentServerReleaseNotes = reader.ReadString();
              else
                throw new global::PlayerIOClient.Internal.MPB.ProtocolErrors.ProtocolViolationException(12, "DevelopmentServerReleaseNotes");
            break;
            // Unknown tags, such as those above 12, are skipped rather than rejected, so fields
            // this class has no case for do not stop decoding.
            default:
              reader.Skip(tag, wt);
            break;
          }
        }
      }

      public int CalculateSize(object sizeCacheId) {
        // Uses the same reference comparison as RegisterMachineMessage: reusing an id after
        // changing fields returns the earlier total.
        if (_cachedSizeId == sizeCacheId) return _cachedSize;

        int totSize = 0;
        if (_instanceId != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(1) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(_instanceId);
        if (_joinedClusterName != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(2) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(_joinedClusterName);
        if (_maxPlayersPerRoom != global::System.UInt32.MinValue)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(3) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetUInt32Size(_maxPlayersPerRoom);
        if (_maxCPUWatchTime != global::System.UInt32.MinValue)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(4) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetUInt32Size(_maxCPUWatchTime);
        if (_maxRoomMB != global::System.UInt32.MinValue)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(5) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetUInt32Size(_maxRoomMB);
        if (_codescanGameCode)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(6) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetBoolSize(_codescanGameCode);
        if (_encryptionKey != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(7) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetBytesSize(_encryptionKey);
        // Null entries add nothing here, matching Serialize; each non-null entry adds a tag-8
        // header plus the size GetMessageSize reports for it under the same sizeCacheId.
        if (_validEndpoints != null && _validEndpoints.Count != 0)
          foreach (PlayerIOClient.Internal.RegistrationV2.Endpoints message in _validEndpoints) {
            if (message != null)
              totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(8) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetMessageSize<PlayerIOClient.Internal.RegistrationV2.Endpoints>(message, sizeCacheId);
          }
        if (_developmentServerRequiredVersion != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(9) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(_developmentServerRequiredVersion);
        if (_developmentServerLatestVersion != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(10) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(_developmentServerLatestVersion);
        if (_developmentServerDownloadUrl != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(11) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(_developmentServerDownloadUrl);
        if (_developmentServerReleaseNotes != null)
          totSize += global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetTagSize(12) + global::PlayerIOClient.Internal.MPB.MessagingHelpers.GetStringSize(_developmentServerReleaseNotes);
        // Stored only after the nested endpoint sizes have been added in.
        _cachedSizeId = sizeCacheId;
        _cachedSize = totSize;
        return totSize;
      }
    }

    /// <summary>
    /// Base for callers of remote call 504. A subclass supplies Convert, the user sets Channel and
    /// the public request fields, and then uses Call to get T as its return value or CallAsync to
    /// receive it through callbacks.
    /// </summary>
    public abstract class RegisterMachineCallerBase<T> {
      /// <summary>
      /// Must be set before Call or CallAsync, since both use it directly.
      /// </summary>
      public global::PlayerIOClient.Internal.RegistrationV2 Channel;
      /// <summary>
      /// Set by CallAsync and never cleared in this class, so each instance can start only one
      /// asynchronous call; Call does not check it.
      /// </summary>
      bool inUse;
      /// <summary>
      /// Saved by CallAsync and invoked from success with the converted result.
      /// </summary>
      Callback<T> onSuccess;
      /// <summary>
      /// The public fields below are copied one by one into a new RegisterMachineMessage each time
      /// a call is made.
      /// </summary>
      public string ClusterAccessKey;
      public bool IsDevelopmentServer;
      public System.Collections.Generic.List<int> Ports;
      public string MachineName;
      public string Version;
      public string MachineId;
      public string os;
      public string cpu;
      public uint cpuCores;
      public uint cpuLogicalCores;
      public uint cpuAddressWidth;
      public uint cpuMaxClockSpeed;
      public uint ramMegabytes;
      public uint ramSpeed;
      /// <summary>
      /// Turns the decoded StartServerMessage into the result type T; both Call and the
      /// asynchronous success path go through it.
      /// </summary>
      public abstract T Convert(RegistrationV2.StartServerMessage output);
      /// <summary>
      /// Sends the request through Channel as call 504 and returns Convert applied to the reply;
      /// PlayerIOError is the error type argument given to Channel.Call.
      /// </summary>
      public T Call() {
        // The request gets the same Ports list reference, not a copy, so changing that list before
        // the request is encoded changes what is sent.
        return this.Convert(Channel.Call<RegistrationV2.RegisterMachineMessage, RegistrationV2.StartServerMessage, PlayerIOError>(504, new RegistrationV2.RegisterMachineMessage() {
          ClusterAccessKey = this.ClusterAccessKey,
          IsDevelopmentServer = this.IsDevelopmentServer,
          Ports = this.Ports,
          MachineName = this.MachineName,
          Version = this.Version,
          MachineId = this.MachineId,
          os = this.os,
          cpu = this.cpu,
          cpuCores = this.cpuCores,
          cpuLogicalCores = this.cpuLogicalCores,
          cpuAddressWidth = this.cpuAddressWidth,
          cpuMaxClockSpeed = this.cpuMaxClockSpeed,
          ramMegabytes = this.ramMegabytes,
          ramSpeed = this.ramSpeed
        }));
      }

      /// <summary>
      /// Starts the same 504 request as Call but returns nothing: the reply is routed to success,
      /// which converts it and forwards it to onSuccess, while onError is passed straight to
      /// Channel.Call.
      /// </summary>
      public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
        // A second CallAsync on the same instance throws, even after the first call has completed,
        // because inUse is never reset.
        if (inUse)
          throw new global::System.Exception("Caller already in use");
        // The flag and the callback are set before Channel.Call, so they are already in place
        // whenever success runs.
        inUse = true;
        this.onSuccess = onSuccess;
        Channel.Call<RegistrationV2.RegisterMachineMessage, RegistrationV2.StartServerMessage, PlayerIOError>(504, new RegistrationV2.RegisterMachineMessage() {
          ClusterAccessKey = this.ClusterAccessKey,
          IsDevelopmentServer = this.IsDevelopmentServer,
          Ports = this.Ports,
          MachineName = this.MachineName,
          Version = this.Version,
          MachineId = this.MachineId,
          os = this.os,
          cpu = this.cpu,
          cpuCores = this.cpuCores,
          cpuLogicalCores = this.cpuLogicalCores,
          cpuAddressWidth = this.cpuAddressWidth,
          cpuMaxClockSpeed = this.cpuMaxClockSpeed,
          ramMegabytes = this.ramMegabytes,
          ramSpeed = this.ramSpeed
        }, success, onError);
      }

      /// <summary>
      /// This is the reply handler passed to Channel.Call. Convert runs even when onSuccess is
      /// null, so any work or exception in Convert happens either way.
      /// </summary>
      void success(RegistrationV2.StartServerMessage output) {
        T result = Convert(output);
        if (onSuccess != null)
          onSuccess(result);
      }
    }

    public partial class ServerHeartbeatMessage : global::PlayerIOClient.Internal.MPB.IMicroMessage {
      /// <summary>
      /// Id and total of the last size pass, declared here as in StartServerMessage.
      /// </summary>
      object _cachedSizeId;
      int _cachedSize;

      string _instanceId;
      string _clusterName;
      int _uptime;
      int _roomCount;
      int _userCount;
      int _cpuUsage;
      int _memoryUsage;
      int _bytesIn;
      int _bytesOut;
      System.Collections.Generic.List<global::PlayerIOClient.Internal.RegistrationV2.RoomTypeInfo> _roomTypes;
      System.Collections.Generic.List<global::PlayerIOClient.Internal.RegistrationV2.GameStat> _gameStats;
      public string InstanceId { get { return _instanceId; } set { _instanceId = value; } }
      public string ClusterName { get { return _clusterName; } set { _clusterName = value; } }
      public int Uptime { get { return _uptime; } set { _uptime = value; } }
      public int RoomCount { get { return _roomCount; } set { _roomCount = value; } }
      public int UserCount { get { return _userCount; } set { _userCount = value; } }
      public int CpuUsage { get { return _cpuUsage; } set { _cpuUsage = value; } }
      public int MemoryUsage { get { return _memoryUsage; } set { _memoryUsage = value; } }
      public int BytesIn { get { return _bytesIn; } set { _bytesIn = value; } }
      public int BytesOut { get { return _bytesOut; } set { _bytesOut = value; } }
      public System.Collections.Generic.List<global::PlayerIOClient.Internal.RegistrationV2.RoomTypeInfo> RoomTypes { get { return _roomTypes; } set { _roomTypes = value; } }
      public System.Collections.Generic.List<global::PlayerIOClient.Internal.RegistrationV2.GameStat> GameStats { get { return _gameStats; } set { _gameStats = value; } }
      /// <summary>
      /// Writes the set fields in ascending tag order. Tag 10 is unused, so the room types follow
      /// bytes-out directly as tag-11 entries, and the game stats come after them as tag-12
      /// entries.
      /// </summary>
      public void Serialize (global::PlayerIOClient.Internal.MPB.OutputWriter writer, object sizeCacheId) {
        if (_instanceId != null) {
          writer.WriteTag(1, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
          writer.WriteString(_instanceId);
        }
        if (_clusterName != null) {
          writer.WriteTag(2, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
          writer.WriteString(_clusterName);
        }
        // The seven counters are written only when nonzero; a negative value is nonzero and so is
        // written.
        if (_uptime != 0) {
          writer.WriteTag(3, global::PlayerIOClient.Internal.MPB.WireType.Varint);
          writer.WriteInt32(_uptime);
        }
        if (_roomCount != 0) {
          writer.WriteTag(4, global::PlayerIOClient.Internal.MPB.WireType.Varint);
          writer.WriteInt32(_roomCount);
        }
        if (_userCount != 0) {
          writer.WriteTag(5, global::PlayerIOClient.Internal.MPB.WireType.Varint);
          writer.WriteInt32(_userCount);
        }
        if (_cpuUsage != 0) {
          writer.WriteTag(6, global::PlayerIOClient.Internal.MPB.WireType.Varint);
          writer.WriteInt32(_cpuUsage);
        }
        if (_memoryUsage != 0) {
          writer.WriteTag(7, global::PlayerIOClient.Internal.MPB.WireType.Varint);
          writer.WriteInt32(_memoryUsage);
        }
        if (_bytesIn != 0) {
          writer.WriteTag(8, global::PlayerIOClient.Internal.MPB.WireType.Varint);
          writer.WriteInt32(_bytesIn);
        }
        if (_bytesOut != 0) {
          writer.WriteTag(9, global::PlayerIOClient.Internal.MPB.WireType.Varint);
          writer.WriteInt32(_bytesOut);
        }
        // Each non-null RoomTypeInfo is written as its own tag-11 entry and null entries are
        // skipped; the same sizeCacheId goes to WriteMessage, as in StartServerMessage.
        if (_roomTypes != null && _roomTypes.Count != 0)
          foreach (PlayerIOClient.Internal.RegistrationV2.RoomTypeInfo message in _roomTypes) {
            if (message != null) {
              writer.WriteTag(11, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
              writer.WriteMessage<PlayerIOClient.Internal.RegistrationV2.RoomTypeInfo>(message, sizeCacheId);
            }
          }
        // Game stats come last, one tag-12 entry per non-null item, so a list of three items with
        // one null writes two entries.
        if (_gameStats != null && _gameStats.Count != 0)
          foreach (PlayerIOClient.Internal.RegistrationV2.GameStat message in _gameStats) {
            if (message != null) {
              writer.WriteTag(12, global::PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
              writer.WriteMessage<PlayerIOClient.Internal.RegistrationV2.GameStat>(message, sizeCacheId);
            }
          }
      }
    }
  }
}
