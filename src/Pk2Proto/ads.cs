/*
 * Protocol Buffers message classes that carry ad counters, ad reward lists and a chest reward,
 * each able to write itself to a CodedOutputStream, report its encoded size, parse from a
 * CodedInputStream, merge and clone. Parsing goes through a static MessageParser that builds an
 * empty instance and then calls MergeFrom(input), which fills fields tag by tag. WriteTo emits
 * only non-default fields in field-number order, and CalculateSize must produce the same byte
 * count, because the library uses it for length prefixes when one message nests another.
 * AdsAllRecords nests AdsRecord through a field codec, and ZhuanPanReward nests ChestContent. The
 * only shared state is the static parsers, codecs and descriptors.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// 广告重置时间 OPCODE_GAME.OpCheckAdsReset
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpCheckAdsReset)]
  public sealed class AdsResetTime : pb::IMessage<AdsResetTime> {
    /// <summary>
    /// Each parse starts from a fresh instance, so any field absent from the input stays at its
    /// default of zero.
    /// </summary>
    private static readonly pb::MessageParser<AdsResetTime> _parser = new pb::MessageParser<AdsResetTime>(() => new AdsResetTime());

    /// <summary>
    /// DebuggerNonUserCodeAttribute on these members makes a debugger with Just My Code enabled
    /// step over them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsResetTime() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsResetTime(AdsResetTime other) : this() {
      // All four fields are value types, so copying them one by one yields an independent copy
      // with nothing shared.
      adsId_ = other.adsId_;
      remainCount_ = other.remainCount_;
      nextResetTime_ = other.nextResetTime_;
      rewardGlobalId_ = other.rewardGlobalId_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AdsResetTime> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position (253) in the list of message types held by
      // GameReflection, so this index is tied to the order in which messages are declared there.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[253]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsResetTime Clone() {
      return new AdsResetTime(this);
    }

    /// <summary>Field number for the "ads_id" field.</summary>
    public const int AdsIdFieldNumber = 1;
    /// <summary>
    /// Zero serves as "not set": WriteTo skips it, CalculateSize counts nothing for it, and
    /// MergeFrom(other) does not copy it.
    /// </summary>
    private uint adsId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AdsId {
      get { return adsId_; }
      set {
        adsId_ = value;
      }
    }

    /// <summary>Field number for the "remain_count" field.</summary>
    public const int RemainCountFieldNumber = 2;
    /// <summary>
    /// This field is signed, so a negative count is sign-extended to a 10-byte varint on the wire
    /// instead of being zigzag-encoded.
    /// </summary>
    private int remainCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RemainCount {
      get { return remainCount_; }
      set {
        remainCount_ = value;
      }
    }

    /// <summary>Field number for the "next_reset_time" field.</summary>
    public const int NextResetTimeFieldNumber = 3;
    /// <summary>
    /// Stored as a signed 64-bit value and encoded as a plain varint, so large positive values take
    /// up to 9 bytes and negative ones take 10.
    /// </summary>
    private long nextResetTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long NextResetTime {
      get { return nextResetTime_; }
      set {
        nextResetTime_ = value;
      }
    }

    /// <summary>Field number for the "reward_global_id" field.</summary>
    public const int RewardGlobalIdFieldNumber = 4;
    private uint rewardGlobalId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint RewardGlobalId {
      get { return rewardGlobalId_; }
      set {
        rewardGlobalId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The "as" cast turns any object of another type into null, so an AdsRecord holding
      // identical values still compares unequal.
      return Equals(other as AdsResetTime);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AdsResetTime other) {
      // Null is never equal. The reference check that follows skips the field comparison when an
      // instance is compared with itself.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order, and the first mismatch returns false.
      if (AdsId != other.AdsId) return false;
      if (RemainCount != other.RemainCount) return false;
      if (NextResetTime != other.NextResetTime) return false;
      if (RewardGlobalId != other.RewardGlobalId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in only non-zero fields. For example, AdsId 5 and
      // RemainCount 3 give 1^5=4, then 4^3=7. Because XOR is order-free, swapped values across
      // fields can collide.
      int hash = 1;
      if (AdsId != 0) hash ^= AdsId.GetHashCode();
      if (RemainCount != 0) hash ^= RemainCount.GetHashCode();
      if (NextResetTime != 0L) hash ^= NextResetTime.GetHashCode();
      if (RewardGlobalId != 0) hash ^= RewardGlobalId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON form of the message for logging, and the output omits fields that hold
      // default values.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is (field 1 << 3) | wire type 0 (varint). Following the proto3 rule, a zero value
      // writes no bytes at all.
      if (AdsId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(AdsId);
      }
      if (RemainCount != 0) {
        // Tag 16 is field 2 as a varint.
        output.WriteRawTag(16);
        output.WriteInt32(RemainCount);
      }
      if (NextResetTime != 0L) {
        // Tag 24 is field 3 as a varint.
        output.WriteRawTag(24);
        output.WriteInt64(NextResetTime);
      }
      if (RewardGlobalId != 0) {
        // Tag 32 is field 4 as a varint.
        output.WriteRawTag(32);
        output.WriteUInt32(RewardGlobalId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each present field costs one tag byte plus its varint length. For example, AdsId 300 takes
      // 2 varint bytes, so it adds 3 to the size. This must stay in step with WriteTo.
      int size = 0;
      if (AdsId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AdsId);
      }
      if (RemainCount != 0) {
        // A negative RemainCount such as -1 costs 1 + 10 = 11 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RemainCount);
      }
      if (NextResetTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(NextResetTime);
      }
      if (RewardGlobalId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RewardGlobalId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AdsResetTime other) {
      // Merging null is a no-op, not an error.
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite, so a merge cannot reset a field to zero. If this
      // RemainCount is 5 and the other's is 0, it stays 5.
      if (other.AdsId != 0) {
        AdsId = other.AdsId;
      }
      if (other.RemainCount != 0) {
        RemainCount = other.RemainCount;
      }
      if (other.NextResetTime != 0L) {
        NextResetTime = other.NextResetTime;
      }
      if (other.RewardGlobalId != 0) {
        RewardGlobalId = other.RewardGlobalId;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If a tag appears twice,
      // the later scalar value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // An unrecognised tag is skipped and its data is dropped, because this class keeps no
            // unknown-field set. Re-serialising therefore loses such data.
            input.SkipLastField();
            break;
          case 8: {
            AdsId = input.ReadUInt32();
            break;
          }
          case 16: {
            RemainCount = input.ReadInt32();
            break;
          }
          case 24: {
            NextResetTime = input.ReadInt64();
            break;
          }
          case 32: {
            RewardGlobalId = input.ReadUInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Same four fields with the same tags and types as AdsResetTime, so the bytes of one parse as
  /// the other. It has no MessageId attribute, and AdsAllRecords carries it as a nested element.
  /// </summary>
  public sealed class AdsRecord : pb::IMessage<AdsRecord> {
    private static readonly pb::MessageParser<AdsRecord> _parser = new pb::MessageParser<AdsRecord>(() => new AdsRecord());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsRecord() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsRecord(AdsRecord other) : this() {
      adsId_ = other.adsId_;
      remainCount_ = other.remainCount_;
      nextResetTime_ = other.nextResetTime_;
      rewardGlobalId_ = other.rewardGlobalId_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AdsRecord> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 254 in the GameReflection message list, one after AdsResetTime.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[254]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsRecord Clone() {
      return new AdsRecord(this);
    }

    /// <summary>Field number for the "ads_id" field.</summary>
    public const int AdsIdFieldNumber = 1;
    /// <summary>
    /// Zero means absent here as well. A record with every field zero encodes to zero bytes, yet it
    /// still counts as one element when it is inside AdsAllRecords.
    /// </summary>
    private uint adsId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AdsId {
      get { return adsId_; }
      set {
        adsId_ = value;
      }
    }

    /// <summary>Field number for the "remain_count" field.</summary>
    public const int RemainCountFieldNumber = 2;
    private int remainCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RemainCount {
      get { return remainCount_; }
      set {
        remainCount_ = value;
      }
    }

    /// <summary>Field number for the "next_reset_time" field.</summary>
    public const int NextResetTimeFieldNumber = 3;
    private long nextResetTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long NextResetTime {
      get { return nextResetTime_; }
      set {
        nextResetTime_ = value;
      }
    }

    /// <summary>Field number for the "reward_global_id" field.</summary>
    public const int RewardGlobalIdFieldNumber = 4;
    private uint rewardGlobalId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint RewardGlobalId {
      get { return rewardGlobalId_; }
      set {
        rewardGlobalId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AdsRecord);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AdsRecord other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Scalar equality of all four fields; two default instances are equal.
      if (AdsId != other.AdsId) return false;
      if (RemainCount != other.RemainCount) return false;
      if (NextResetTime != other.NextResetTime) return false;
      if (RewardGlobalId != other.RewardGlobalId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (AdsId != 0) hash ^= AdsId.GetHashCode();
      if (RemainCount != 0) hash ^= RemainCount.GetHashCode();
      if (NextResetTime != 0L) hash ^= NextResetTime.GetHashCode();
      if (RewardGlobalId != 0) hash ^= RewardGlobalId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (AdsId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(AdsId);
      }
      if (RemainCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RemainCount);
      }
      if (NextResetTime != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(NextResetTime);
      }
      if (RewardGlobalId != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(RewardGlobalId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (AdsId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AdsId);
      }
      if (RemainCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RemainCount);
      }
      if (NextResetTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(NextResetTime);
      }
      if (RewardGlobalId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RewardGlobalId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AdsRecord other) {
      // A null source leaves this record untouched.
      if (other == null) {
        return;
      }
      // Field-wise overwrite for non-zero values only, the same as the per-field merge semantics
      // of proto3.
      if (other.AdsId != 0) {
        AdsId = other.AdsId;
      }
      if (other.RemainCount != 0) {
        RemainCount = other.RemainCount;
      }
      if (other.NextResetTime != 0L) {
        NextResetTime = other.NextResetTime;
      }
      if (other.RewardGlobalId != 0) {
        RewardGlobalId = other.RewardGlobalId;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The switch does not depend on field order, so input that places field 4 before field 1
      // parses the same way.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            AdsId = input.ReadUInt32();
            break;
          }
          case 16: {
            RemainCount = input.ReadInt32();
            break;
          }
          case 24: {
            NextResetTime = input.ReadInt64();
            break;
          }
          case 32: {
            RewardGlobalId = input.ReadUInt32();
            break;
          }
        }
      }
    }
  }

  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpAdsAllRecords)]
  public sealed class AdsAllRecords : pb::IMessage<AdsAllRecords> {
    private static readonly pb::MessageParser<AdsAllRecords> _parser = new pb::MessageParser<AdsAllRecords>(() => new AdsAllRecords());
    /// <summary>
    /// Tag 10 is (field 1 &lt;&lt; 3) | wire type 2 (length-delimited). Each AdsRecord is written
    /// as its own tag, length prefix and body.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.AdsRecord> _repeated_records_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.AdsRecord.Parser);

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsAllRecords() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsAllRecords(AdsAllRecords other) : this() {
      // Gives the copy its own list, so adding or removing records on the clone leaves the source
      // list as it was.
      records_ = other.records_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AdsAllRecords> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[255]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsAllRecords Clone() {
      return new AdsAllRecords(this);
    }

    /// <summary>Field number for the "records" field.</summary>
    public const int RecordsFieldNumber = 1;
    /// <summary>
    /// The list is readonly and never null, and there is no setter. Callers change it through
    /// Records.Add, Clear and similar methods.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.AdsRecord> records_ = new pbc::RepeatedField<global::Pk2Proto.AdsRecord>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.AdsRecord> Records {
      get { return records_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AdsAllRecords);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AdsAllRecords other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality checks the count and then each element in order, so the same
      // records in a different order are unequal.
      if(!records_.Equals(other.records_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The list hash is always mixed in, even when the list is empty.
      hash ^= records_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes one tag-10 entry per record. An empty list writes nothing, so an AdsAllRecords with
      // no records encodes to zero bytes.
      records_.WriteTo(output, _repeated_records_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each record contributes 1 tag byte, a varint length and the record's own size. For
      // example, a record of 3 bytes costs 5.
      size += records_.CalculateSize(_repeated_records_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AdsAllRecords other) {
      if (other == null) {
        return;
      }
      // Appends instead of replacing: merging a message with 2 records into one with 3 leaves 5.
      records_.Add(other.records_);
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
            // Each tag-10 occurrence adds one record, so records spread across several occurrences
            // accumulate in arrival order.
            records_.AddEntriesFrom(input, _repeated_records_codec);
            break;
          }
        }
      }
    }

  }

  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpAdsReward)]
  public sealed class AdsReward : pb::IMessage<AdsReward> {
    private static readonly pb::MessageParser<AdsReward> _parser = new pb::MessageParser<AdsReward>(() => new AdsReward());
    /// <summary>
    /// Tag 34 is field 4 with wire type 2, so the list is written packed: one tag, one byte-length
    /// prefix, then the values back to back.
    /// </summary>
    private static readonly pb::FieldCodec<uint> _repeated_rewardGlobalId_codec
        = pb::FieldCodec.ForUInt32(34);
    /// <summary>
    /// Tag 42 is field 5 packed in the same way.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_rewardCount_codec
        = pb::FieldCodec.ForInt32(42);

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsReward() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsReward(AdsReward other) : this() {
      // Scalars are copied directly and both lists are cloned, so the copy's lists can change
      // without affecting this instance.
      adsId_ = other.adsId_;
      successed_ = other.successed_;
      remainCount_ = other.remainCount_;
      rewardGlobalId_ = other.rewardGlobalId_.Clone();
      rewardCount_ = other.rewardCount_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AdsReward> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[256]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdsReward Clone() {
      return new AdsReward(this);
    }

    /// <summary>Field number for the "ads_id" field.</summary>
    public const int AdsIdFieldNumber = 1;
    private uint adsId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AdsId {
      get { return adsId_; }
      set {
        adsId_ = value;
      }
    }

    /// <summary>Field number for the "successed" field.</summary>
    public const int SuccessedFieldNumber = 2;
    /// <summary>
    /// False counts as not set, so WriteTo omits it and MergeFrom(other) cannot switch it from true
    /// back to false.
    /// </summary>
    private bool successed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Successed {
      get { return successed_; }
      set {
        successed_ = value;
      }
    }

    /// <summary>Field number for the "remain_count" field.</summary>
    public const int RemainCountFieldNumber = 3;
    private int remainCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RemainCount {
      get { return remainCount_; }
      set {
        remainCount_ = value;
      }
    }

    /// <summary>Field number for the "reward_global_id" field.</summary>
    public const int RewardGlobalIdFieldNumber = 4;
    /// <summary>
    /// Nothing in this class ties the length of RewardGlobalId to the length of RewardCount. The
    /// two lists are stored, compared, hashed and encoded independently.
    /// </summary>
    private readonly pbc::RepeatedField<uint> rewardGlobalId_ = new pbc::RepeatedField<uint>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<uint> RewardGlobalId {
      get { return rewardGlobalId_; }
    }

    /// <summary>Field number for the "reward_count" field.</summary>
    public const int RewardCountFieldNumber = 5;
    private readonly pbc::RepeatedField<int> rewardCount_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RewardCount {
      get { return rewardCount_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AdsReward);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AdsReward other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (AdsId != other.AdsId) return false;
      if (Successed != other.Successed) return false;
      if (RemainCount != other.RemainCount) return false;
      // Each list is compared element by element in order, after the scalar fields.
      if(!rewardGlobalId_.Equals(other.rewardGlobalId_)) return false;
      if(!rewardCount_.Equals(other.rewardCount_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (AdsId != 0) hash ^= AdsId.GetHashCode();
      // A true value is mixed into the hash, and false is skipped like the other defaults.
      if (Successed != false) hash ^= Successed.GetHashCode();
      if (RemainCount != 0) hash ^= RemainCount.GetHashCode();
      hash ^= rewardGlobalId_.GetHashCode();
      hash ^= rewardCount_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (AdsId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(AdsId);
      }
      if (Successed != false) {
        output.WriteRawTag(16);
        output.WriteBool(Successed);
      }
      if (RemainCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(RemainCount);
      }
      // Packed example: RewardGlobalId [1, 300] writes tag 34, length 3, then 1 byte and 2 bytes
      // of values, 5 bytes in all. An empty list writes nothing.
      rewardGlobalId_.WriteTo(output, _repeated_rewardGlobalId_codec);
      rewardCount_.WriteTo(output, _repeated_rewardCount_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (AdsId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AdsId);
      }
      if (Successed != false) {
        // A bool is always a one-byte varint plus a one-byte tag.
        size += 1 + 1;
      }
      if (RemainCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RemainCount);
      }
      // Each packed list counts its tag, its length prefix and the summed varint sizes, or zero
      // when it is empty.
      size += rewardGlobalId_.CalculateSize(_repeated_rewardGlobalId_codec);
      size += rewardCount_.CalculateSize(_repeated_rewardCount_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AdsReward other) {
      if (other == null) {
        return;
      }
      if (other.AdsId != 0) {
        AdsId = other.AdsId;
      }
      if (other.Successed != false) {
        Successed = other.Successed;
      }
      if (other.RemainCount != 0) {
        RemainCount = other.RemainCount;
      }
      // Scalars merge only when non-zero, while both lists are appended to the current ones.
      rewardGlobalId_.Add(other.rewardGlobalId_);
      rewardCount_.Add(other.rewardCount_);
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
            AdsId = input.ReadUInt32();
            break;
          }
          case 16: {
            Successed = input.ReadBool();
            break;
          }
          case 24: {
            RemainCount = input.ReadInt32();
            break;
          }
          // Case 34 reads a packed block, and case 32 reads one unpacked value. AddEntriesFrom
          // handles either, so input in both encodings yields the same list.
          case 34:
          case 32: {
            rewardGlobalId_.AddEntriesFrom(input, _repeated_rewardGlobalId_codec);
            break;
          }
          // The same packed or unpacked handling applies to RewardCount, through tags 42 and 40.
          case 42:
          case 40: {
            rewardCount_.AddEntriesFrom(input, _repeated_rewardCount_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 转盘抽奖获得 OPCODE_GAME.OpZhuanpanReward
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpZhuanpanReward)]
  public sealed class ZhuanPanReward : pb::IMessage<ZhuanPanReward> {
    /// <summary>
    /// New instances start with ChestId 0 and Content null.
    /// </summary>
    private static readonly pb::MessageParser<ZhuanPanReward> _parser = new pb::MessageParser<ZhuanPanReward>(() => new ZhuanPanReward());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ZhuanPanReward() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ZhuanPanReward(ZhuanPanReward other) : this() {
      chestId_ = other.chestId_;
      // A present Content is cloned and a null one stays null, so an absent sub-message is still
      // absent on the copy.
      Content = other.content_ != null ? other.Content.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ZhuanPanReward> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[257]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ZhuanPanReward Clone() {
      return new ZhuanPanReward(this);
    }

    /// <summary>Field number for the "chest_id" field.</summary>
    public const int ChestIdFieldNumber = 1;
    private uint chestId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ChestId {
      get { return chestId_; }
      set {
        chestId_ = value;
      }
    }

    /// <summary>Field number for the "content" field.</summary>
    public const int ContentFieldNumber = 2;
    /// <summary>
    /// Null means absent: WriteTo and CalculateSize skip it, and the setter accepts null to clear
    /// it.
    /// </summary>
    private global::Pk2Proto.ChestContent content_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ChestContent Content {
      get { return content_; }
      set {
        content_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ZhuanPanReward);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ZhuanPanReward other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ChestId != other.ChestId) return false;
      // object.Equals treats two nulls as equal and one null as unequal, and otherwise defers to
      // ChestContent's own Equals.
      if (!object.Equals(Content, other.Content)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ChestId != 0) hash ^= ChestId.GetHashCode();
      // Content affects the hash only when present.
      if (content_ != null) hash ^= Content.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ChestId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(ChestId);
      }
      if (content_ != null) {
        // Tag 18 is field 2 with wire type 2. WriteMessage writes a length prefix and then the
        // body, so an empty but non-null Content still costs 2 bytes.
        output.WriteRawTag(18);
        output.WriteMessage(Content);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ChestId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ChestId);
      }
      if (content_ != null) {
        // ComputeMessageSize includes the length prefix as well as the nested message's size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Content);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ZhuanPanReward other) {
      if (other == null) {
        return;
      }
      if (other.ChestId != 0) {
        ChestId = other.ChestId;
      }
      if (other.content_ != null) {
        // An empty ChestContent is created first so the other's values merge into it. An existing
        // Content is merged field by field, not replaced.
        if (content_ == null) {
          content_ = new global::Pk2Proto.ChestContent();
        }
        Content.MergeFrom(other.Content);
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
            ChestId = input.ReadUInt32();
            break;
          }
          case 18: {
            // A repeated field-2 occurrence merges into the same ChestContent instead of replacing
            // it, so its fields combine across occurrences.
            if (content_ == null) {
              content_ = new global::Pk2Proto.ChestContent();
            }
            input.ReadMessage(content_);
            break;
          }
        }
      }
    }
  }
}
#endregion Designer generated code
