/*
 * Defines five protobuf message classes. The first carries a bool and a RestoreWayType enum, the
 * second a single bool, and the third an appearance snapshot made of two repeated message lists,
 * two nested messages and three scalars. The last two carry a uint-and-string pair and a
 * two-string-and-bool triple. Every class follows one pattern: default-valued fields, a copy
 * constructor behind Clone, value equality and hashing over all fields, and a
 * WriteTo/CalculateSize pair that emits only non-default fields in field-number order. Parsing
 * goes through each static Parser, which builds an empty instance and feeds it to
 * MergeFrom(CodedInputStream) until ReadTag returns 0. The only state shared between instances is
 * the static parser and codec objects.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>恢复体力结果</summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpRestorePveEnergy)]
  public sealed class RestorePveEnergy : pb::IMessage<RestorePveEnergy> {
    /// <summary>
    /// Both fields start at their defaults (false and 0). That is also exactly what an empty byte
    /// stream parses to, so "not sent" and "sent as default" cannot be told apart.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RestorePveEnergy() {
    }

    /// <summary>
    /// Used by Clone. Both fields are value types, so plain assignment already gives a fully
    /// independent copy.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RestorePveEnergy(RestorePveEnergy other) : this() {
      success_ = other.success_;
      restoreWayType_ = other.restoreWayType_;
    }
    /// <summary>
    /// One parser serves all callers. Each parse asks the factory for a fresh empty instance and
    /// merges the input into it, so parsed messages never share field state.
    /// </summary>
    private static readonly pb::MessageParser<RestorePveEnergy> _parser = new pb::MessageParser<RestorePveEnergy>(() => new RestorePveEnergy());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RestorePveEnergy> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up position 225 in the GameReflection file descriptor's message list, so this index
      // has to stay in step with the order of messages there.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[225]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member that forwards to the static descriptor, so code working through
      // IMessage sees the same descriptor as code using the type directly.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RestorePveEnergy Clone() {
      return new RestorePveEnergy(this);
    }

    /// <summary>Field number for the "success" field.</summary>
    public const int SuccessFieldNumber = 1;
    private bool success_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Success {
      get { return success_; }
      set {
        success_ = value;
      }
    }

    /// <summary>Field number for the "restoreWayType" field.</summary>
    public const int RestoreWayTypeFieldNumber = 2;
    private global::Pk2Proto.RestoreWayType restoreWayType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.RestoreWayType RestoreWayType {
      get { return restoreWayType_; }
      set {
        restoreWayType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The 'as' cast turns any argument that is not a RestorePveEnergy into null, which the typed
      // overload then reports as unequal.
      return Equals(other as RestorePveEnergy);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RestorePveEnergy other) {
      // Null is never equal, and the same reference short-circuits to true before any field is
      // compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Success != other.Success) return false;
      if (RestoreWayType != other.RestoreWayType) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Starting at 1 and XOR-ing only non-default fields keeps the hash consistent with Equals:
      // two all-default messages both hash to 1.
      if (Success != false) hash ^= Success.GetHashCode();
      if (RestoreWayType != 0) hash ^= RestoreWayType.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Only non-default values reach the wire, so a false Success together with a 0 enum
      // serializes to zero bytes.
      if (Success != false) {
        // Raw tag 8 is (field 1 << 3) | wire type 0, the varint tag for Success.
        output.WriteRawTag(8);
        output.WriteBool(Success);
      }
      if (RestoreWayType != 0) {
        // Tag 16 is (2 << 3) | 0, the varint tag of field 2; the enum travels as its int value.
        output.WriteRawTag(16);
        output.WriteEnum((int) RestoreWayType);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Success != false) {
        // One tag byte plus one byte for the bool varint, so a true Success always costs exactly 2
        // bytes.
        size += 1 + 1;
      }
      if (RestoreWayType != 0) {
        // The enum's size follows its varint length. A value of 3 takes 1 byte (2 with the tag),
        // while a negative value is sign-extended and takes 10 bytes (11 with the tag).
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RestoreWayType);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RestorePveEnergy other) {
      // Merging null is a silent no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. Merging a message whose Success is false therefore
      // never clears a true Success on this instance.
      if (other.Success != false) {
        Success = other.Success;
      }
      if (other.RestoreWayType != 0) {
        RestoreWayType = other.RestoreWayType;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Fields may arrive in any
      // order, and a field that appears twice keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognized tags are skipped and not retained, so re-serializing this message drops
            // them. This includes field 1 or 2 arriving with a different wire type.
            input.SkipLastField();
            break;
          case 8: {
            Success = input.ReadBool();
            break;
          }
          case 16: {
            // Any int read here is cast as-is. Numbers that match no RestoreWayType member are
            // kept as raw values rather than rejected.
            restoreWayType_ = (global::Pk2Proto.RestoreWayType) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  #region Messages
  /// <summary>
  /// Pve
  /// 观看视频
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpStartWatchVedio)]
  public sealed class StartWatchVideo : pb::IMessage<StartWatchVideo> {
    /// <summary>
    /// Carries one bool, PlayingVideo. A default instance serializes to zero bytes and parses back
    /// to an equal instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StartWatchVideo() {
    }

    /// <summary>
    /// Copies the single value-type field, so the clone is independent of the original.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StartWatchVideo(StartWatchVideo other) : this() {
      playingVideo_ = other.playingVideo_;
    }
    private static readonly pb::MessageParser<StartWatchVideo> _parser = new pb::MessageParser<StartWatchVideo>(() => new StartWatchVideo());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<StartWatchVideo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 226 in the same GameReflection message list, directly after the 225 used by
      // RestorePveEnergy.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[226]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StartWatchVideo Clone() {
      return new StartWatchVideo(this);
    }

    /// <summary>Field number for the "playingVideo" field.</summary>
    public const int PlayingVideoFieldNumber = 1;
    private bool playingVideo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool PlayingVideo {
      get { return playingVideo_; }
      set {
        playingVideo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as StartWatchVideo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(StartWatchVideo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality rests on the flag alone once the null and same-reference cases are handled.
      if (PlayingVideo != other.PlayingVideo) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash stays 1 when the flag is false, matching any other default instance.
      if (PlayingVideo != false) hash ^= PlayingVideo.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PlayingVideo != false) {
        // Tag 8 marks field 1 as a varint; the bool is then written as a single byte.
        output.WriteRawTag(8);
        output.WriteBool(PlayingVideo);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PlayingVideo != false) {
        // The size is therefore always either 0 (false) or 2 (true).
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(StartWatchVideo other) {
      if (other == null) {
        return;
      }
      // A false flag in the other message leaves this one unchanged, so merging can set the flag
      // but never clear it.
      if (other.PlayingVideo != false) {
        PlayingVideo = other.PlayingVideo;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until end of input. Unknown tags are skipped, and repeated occurrences of field 1
      // leave the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            PlayingVideo = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 装备外观
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpGetEquipedAppearanceData)]
  public sealed class EquipedAppearanceData : pb::IMessage<EquipedAppearanceData> {
    /// <summary>
    /// Combines two repeated message lists, two nested messages and three scalars (bool, uint,
    /// int). The nested messages stay null until they are assigned, merged or read from the stream.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipedAppearanceData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipedAppearanceData(EquipedAppearanceData other) : this() {
      // The repeated fields are cloned, and non-null nested messages are copied through their own
      // Clone. The copy therefore does not share those lists or submessage instances with the
      // original, and null submessages stay null.
      equipDatas_ = other.equipDatas_.Clone();
      BaseAppearanceDatas = other.baseAppearanceDatas_ != null ? other.BaseAppearanceDatas.Clone() : null;
      EquipedCostume = other.equipedCostume_ != null ? other.EquipedCostume.Clone() : null;
      male_ = other.male_;
      userId_ = other.userId_;
      totalAttr_ = other.totalAttr_;
      jerseyRecords_ = other.jerseyRecords_.Clone();
    }
    private static readonly pb::MessageParser<EquipedAppearanceData> _parser = new pb::MessageParser<EquipedAppearanceData>(() => new EquipedAppearanceData());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EquipedAppearanceData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[227]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipedAppearanceData Clone() {
      return new EquipedAppearanceData(this);
    }

    /// <summary>Field number for the "equipDatas" field.</summary>
    public const int EquipDatasFieldNumber = 1;
    /// <summary>
    /// Codec for each IsEquipingData element. The 10 is (1 &lt;&lt; 3) | 2, the length-delimited
    /// tag under which every element of field 1 is written and recognized.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.IsEquipingData> _repeated_equipDatas_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.IsEquipingData.Parser);
    /// <summary>
    /// Readonly and exposed through a getter only. Callers change its contents but never replace
    /// the list, so the codec-based write, size and read paths always work on this instance.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.IsEquipingData> equipDatas_ = new pbc::RepeatedField<global::Pk2Proto.IsEquipingData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.IsEquipingData> EquipDatas {
      get { return equipDatas_; }
    }

    /// <summary>Field number for the "baseAppearanceDatas" field.</summary>
    public const int BaseAppearanceDatasFieldNumber = 2;
    /// <summary>
    /// Null means the submessage is absent; presence is tracked by reference here, unlike the
    /// scalar fields, which use default values.
    /// </summary>
    private global::Pk2Proto.UsingBaseAppearance baseAppearanceDatas_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.UsingBaseAppearance BaseAppearanceDatas {
      get { return baseAppearanceDatas_; }
      set {
        baseAppearanceDatas_ = value;
      }
    }

    /// <summary>Field number for the "equipedCostume" field.</summary>
    public const int EquipedCostumeFieldNumber = 3;
    private global::Pk2Proto.EquipedCostume equipedCostume_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.EquipedCostume EquipedCostume {
      get { return equipedCostume_; }
      set {
        equipedCostume_ = value;
      }
    }

    /// <summary>Field number for the "male" field.</summary>
    public const int MaleFieldNumber = 4;
    private bool male_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Male {
      get { return male_; }
      set {
        male_ = value;
      }
    }

    /// <summary>Field number for the "userId" field.</summary>
    public const int UserIdFieldNumber = 5;
    private uint userId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "totalAttr" field.</summary>
    public const int TotalAttrFieldNumber = 6;
    private int totalAttr_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TotalAttr {
      get { return totalAttr_; }
      set {
        totalAttr_ = value;
      }
    }

    /// <summary>Field number for the "jerseyRecords" field.</summary>
    public const int JerseyRecordsFieldNumber = 7;
    /// <summary>
    /// 58 is (7 &lt;&lt; 3) | 2, the length-delimited tag under which each JerseyRecord entry is
    /// written and read.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.JerseyRecord> _repeated_jerseyRecords_codec
        = pb::FieldCodec.ForMessage(58, global::Pk2Proto.JerseyRecord.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.JerseyRecord> jerseyRecords_ = new pbc::RepeatedField<global::Pk2Proto.JerseyRecord>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.JerseyRecord> JerseyRecords {
      get { return jerseyRecords_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as EquipedAppearanceData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EquipedAppearanceData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares element by element in order, so the same items in a
      // different order make the messages unequal.
      if(!equipDatas_.Equals(other.equipDatas_)) return false;
      // object.Equals treats two nulls as equal and a null against a non-null as unequal;
      // otherwise it defers to the submessage's Equals.
      if (!object.Equals(BaseAppearanceDatas, other.BaseAppearanceDatas)) return false;
      if (!object.Equals(EquipedCostume, other.EquipedCostume)) return false;
      if (Male != other.Male) return false;
      if (UserId != other.UserId) return false;
      if (TotalAttr != other.TotalAttr) return false;
      if(!jerseyRecords_.Equals(other.jerseyRecords_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Repeated fields always contribute to the hash, even when empty. Submessages contribute
      // only when non-null, and scalars only when non-default.
      hash ^= equipDatas_.GetHashCode();
      if (baseAppearanceDatas_ != null) hash ^= BaseAppearanceDatas.GetHashCode();
      if (equipedCostume_ != null) hash ^= EquipedCostume.GetHashCode();
      if (Male != false) hash ^= Male.GetHashCode();
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (TotalAttr != 0) hash ^= TotalAttr.GetHashCode();
      hash ^= jerseyRecords_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each element goes out as tag 10 followed by its length and bytes; an empty list writes
      // nothing.
      equipDatas_.WriteTo(output, _repeated_equipDatas_codec);
      if (baseAppearanceDatas_ != null) {
        // Tag 18 is (2 << 3) | 2. WriteMessage prefixes the submessage bytes with their length so
        // a reader knows where it ends.
        output.WriteRawTag(18);
        output.WriteMessage(BaseAppearanceDatas);
      }
      if (equipedCostume_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(EquipedCostume);
      }
      if (Male != false) {
        // Tags 32, 40 and 48 are fields 4, 5 and 6, each with the varint wire type 0.
        output.WriteRawTag(32);
        output.WriteBool(Male);
      }
      if (UserId != 0) {
        output.WriteRawTag(40);
        // UInt32 is an unsigned varint. TotalAttr below goes through WriteInt32, which
        // sign-extends negatives to 10 bytes.
        output.WriteUInt32(UserId);
      }
      if (TotalAttr != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(TotalAttr);
      }
      // Jersey records are written last, which keeps the output in field-number order from 1 to 7.
      jerseyRecords_.WriteTo(output, _repeated_jerseyRecords_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each repeated field's size counts one tag byte per element plus that element's length
      // prefix and body.
      size += equipDatas_.CalculateSize(_repeated_equipDatas_codec);
      if (baseAppearanceDatas_ != null) {
        // ComputeMessageSize adds the length prefix to the submessage's own size. For example, a
        // 5-byte submessage costs 1 tag + 1 length + 5 = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BaseAppearanceDatas);
      }
      if (equipedCostume_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EquipedCostume);
      }
      if (Male != false) {
        size += 1 + 1;
      }
      if (UserId != 0) {
        // For example, a UserId of 300 needs a 2-byte varint, 3 bytes with the tag.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (TotalAttr != 0) {
        // A negative TotalAttr costs 1 + 10 = 11 bytes, because int32 negatives are sign-extended.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalAttr);
      }
      size += jerseyRecords_.CalculateSize(_repeated_jerseyRecords_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EquipedAppearanceData other) {
      if (other == null) {
        return;
      }
      // Repeated fields append. Merging a message with 3 equipDatas into one holding 2 leaves 5,
      // with no duplicate removal.
      equipDatas_.Add(other.equipDatas_);
      if (other.baseAppearanceDatas_ != null) {
        // An empty submessage is allocated first so the merge proceeds field by field instead of
        // sharing the other message's instance.
        if (baseAppearanceDatas_ == null) {
          baseAppearanceDatas_ = new global::Pk2Proto.UsingBaseAppearance();
        }
        BaseAppearanceDatas.MergeFrom(other.BaseAppearanceDatas);
      }
      if (other.equipedCostume_ != null) {
        if (equipedCostume_ == null) {
          equipedCostume_ = new global::Pk2Proto.EquipedCostume();
        }
        EquipedCostume.MergeFrom(other.EquipedCostume);
      }
      // Scalars overwrite only when non-default. A UserId of 0 or a TotalAttr of 0 in the other
      // message keeps the current values.
      if (other.Male != false) {
        Male = other.Male;
      }
      if (other.UserId != 0) {
        UserId = other.UserId;
      }
      if (other.TotalAttr != 0) {
        TotalAttr = other.TotalAttr;
      }
      jerseyRecords_.Add(other.jerseyRecords_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Adds one element per occurrence of tag 10, so entries that are spread across the
            // stream accumulate in arrival order.
            equipDatas_.AddEntriesFrom(input, _repeated_equipDatas_codec);
            break;
          }
          case 18: {
            // A submessage that appears more than once is merged into the existing instance rather
            // than replaced by the later copy.
            if (baseAppearanceDatas_ == null) {
              baseAppearanceDatas_ = new global::Pk2Proto.UsingBaseAppearance();
            }
            input.ReadMessage(baseAppearanceDatas_);
            break;
          }
          case 26: {
            if (equipedCostume_ == null) {
              equipedCostume_ = new global::Pk2Proto.EquipedCostume();
            }
            input.ReadMessage(equipedCostume_);
            break;
          }
          case 32: {
            Male = input.ReadBool();
            break;
          }
          case 40: {
            UserId = input.ReadUInt32();
            break;
          }
          case 48: {
            TotalAttr = input.ReadInt32();
            break;
          }
          case 58: {
            // Jersey records accumulate the same way as equipDatas, one element per occurrence of
            // tag 58.
            jerseyRecords_.AddEntriesFrom(input, _repeated_jerseyRecords_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 绑定gamecenter
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpBindGamecenterMsg)]
  public sealed class BindGameCenterMsg : pb::IMessage<BindGameCenterMsg> {
    /// <summary>
    /// Carries a uint and a string. The string starts as "" rather than null, so the Length checks
    /// in the other members never meet a null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BindGameCenterMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BindGameCenterMsg(BindGameCenterMsg other) : this() {
      // Strings are immutable, so sharing the reference gives the same result as a full copy.
      pLayerId_ = other.pLayerId_;
      gamecenterId_ = other.gamecenterId_;
    }
    private static readonly pb::MessageParser<BindGameCenterMsg> _parser = new pb::MessageParser<BindGameCenterMsg>(() => new BindGameCenterMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BindGameCenterMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 229 belongs to the next message; this one is at 228 in the GameReflection list.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[228]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BindGameCenterMsg Clone() {
      return new BindGameCenterMsg(this);
    }

    /// <summary>Field number for the "PLayerId" field.</summary>
    public const int PLayerIdFieldNumber = 1;
    private uint pLayerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint PLayerId {
      get { return pLayerId_; }
      set {
        pLayerId_ = value;
      }
    }

    /// <summary>Field number for the "gamecenterId" field.</summary>
    public const int GamecenterIdFieldNumber = 2;
    private string gamecenterId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GamecenterId {
      get { return gamecenterId_; }
      set {
        // CheckNotNull throws ArgumentNullException for null. This keeps the non-null state that
        // GetHashCode, WriteTo and CalculateSize depend on when they read Length.
        gamecenterId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BindGameCenterMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BindGameCenterMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PLayerId != other.PLayerId) return false;
      // C# string != compares by ordinal value, not by reference.
      if (GamecenterId != other.GamecenterId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (PLayerId != 0) hash ^= PLayerId.GetHashCode();
      // An empty string counts as absent, so it is left out of the hash just as it is left off the
      // wire.
      if (GamecenterId.Length != 0) hash ^= GamecenterId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PLayerId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(PLayerId);
      }
      if (GamecenterId.Length != 0) {
        // Tag 18 is field 2, length-delimited. WriteString writes the UTF-8 byte length and then
        // the bytes.
        output.WriteRawTag(18);
        output.WriteString(GamecenterId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PLayerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PLayerId);
      }
      if (GamecenterId.Length != 0) {
        // For "abc", ComputeStringSize gives 1 length byte + 3 data bytes = 4, and the tag byte
        // makes the total 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GamecenterId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BindGameCenterMsg other) {
      if (other == null) {
        return;
      }
      if (other.PLayerId != 0) {
        PLayerId = other.PLayerId;
      }
      // An empty string in the other message does not clear a non-empty one here.
      if (other.GamecenterId.Length != 0) {
        GamecenterId = other.GamecenterId;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            PLayerId = input.ReadUInt32();
            break;
          }
          case 18: {
            // Goes through the setter, which accepts the decoded string; if the field appears more
            // than once, the last occurrence wins.
            GamecenterId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 获取 gamecenter的token
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpGetGamecenterToken)]
  public sealed class GetGamecenterToken : pb::IMessage<GetGamecenterToken> {
    /// <summary>
    /// Carries two strings that default to "" and a bool that defaults to false; an all-default
    /// instance serializes to zero bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetGamecenterToken() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetGamecenterToken(GetGamecenterToken other) : this() {
      // All three fields are immutable strings or a value type, so assignment yields an
      // independent copy.
      deviceToken_ = other.deviceToken_;
      gamesenterId_ = other.gamesenterId_;
      isSuccessed_ = other.isSuccessed_;
    }
    private static readonly pb::MessageParser<GetGamecenterToken> _parser = new pb::MessageParser<GetGamecenterToken>(() => new GetGamecenterToken());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GetGamecenterToken> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 229 in the GameReflection message list; it must match that list's order.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[229]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetGamecenterToken Clone() {
      return new GetGamecenterToken(this);
    }

    /// <summary>Field number for the "DeviceToken" field.</summary>
    public const int DeviceTokenFieldNumber = 1;
    private string deviceToken_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DeviceToken {
      get { return deviceToken_; }
      set {
        // Rejects null for the same reason as the other string setters: the Length checks below
        // assume a non-null value.
        deviceToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "GamesenterId" field.</summary>
    public const int GamesenterIdFieldNumber = 2;
    private string gamesenterId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GamesenterId {
      get { return gamesenterId_; }
      set {
        gamesenterId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "isSuccessed" field.</summary>
    public const int IsSuccessedFieldNumber = 3;
    private bool isSuccessed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsSuccessed {
      get { return isSuccessed_; }
      set {
        isSuccessed_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GetGamecenterToken);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetGamecenterToken other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // All three fields must match; the strings are compared by ordinal value.
      if (DeviceToken != other.DeviceToken) return false;
      if (GamesenterId != other.GamesenterId) return false;
      if (IsSuccessed != other.IsSuccessed) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (DeviceToken.Length != 0) hash ^= DeviceToken.GetHashCode();
      if (GamesenterId.Length != 0) hash ^= GamesenterId.GetHashCode();
      if (IsSuccessed != false) hash ^= IsSuccessed.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (DeviceToken.Length != 0) {
        // Tags 10 and 18 are fields 1 and 2 as length-delimited strings. Tag 24 is (3 << 3) | 0,
        // the varint tag for the bool.
        output.WriteRawTag(10);
        output.WriteString(DeviceToken);
      }
      if (GamesenterId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(GamesenterId);
      }
      if (IsSuccessed != false) {
        output.WriteRawTag(24);
        output.WriteBool(IsSuccessed);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each non-empty string costs a tag byte, a length varint and its UTF-8 bytes; a true bool
      // adds 2 bytes.
      if (DeviceToken.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceToken);
      }
      if (GamesenterId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GamesenterId);
      }
      if (IsSuccessed != false) {
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GetGamecenterToken other) {
      if (other == null) {
        return;
      }
      // Empty strings and a false flag in the other message are treated as absent and never
      // overwrite current values.
      if (other.DeviceToken.Length != 0) {
        DeviceToken = other.DeviceToken;
      }
      if (other.GamesenterId.Length != 0) {
        GamesenterId = other.GamesenterId;
      }
      if (other.IsSuccessed != false) {
        IsSuccessed = other.IsSuccessed;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0. Unknown tags are skipped without being kept, and repeated
      // fields leave the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            DeviceToken = input.ReadString();
            break;
          }
          case 18: {
            GamesenterId = input.ReadString();
            break;
          }
          case 24: {
            // A bool read here replaces any earlier value, including a true that was read before.
            IsSuccessed = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
