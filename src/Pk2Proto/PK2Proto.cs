/*
 * Three message classes that carry jersey data over the protobuf wire format: a per-jersey state
 * record, a message pairing two jersey ids with a success flag, and a table-style record of rank,
 * cost and stat values. Each class holds only scalar fields and follows proto3 rules, so a field
 * at its default value (zero, false or empty) is neither written nor counted. WriteTo emits the
 * fields in field-number order, CalculateSize must predict exactly the bytes WriteTo produces, and
 * MergeFrom(CodedInputStream) reads them back by tag. The static Parser and Descriptor are shared
 * by all instances of a type, and the Descriptor comes from GameReflection by index.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  ///   Jersey
  /// </summary>
  public sealed class JerseyRecord : pb::IMessage<JerseyRecord>
  {
    /// <summary>
    /// One parser per type is shared by all callers. Its factory lambda supplies an empty instance,
    /// which the parser then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<JerseyRecord> _parser = new pb::MessageParser<JerseyRecord>(() => new JerseyRecord());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<JerseyRecord> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position 53 in GameReflection's message list. That index
      // must match this message's place in the descriptor; otherwise reflection and ToString would
      // describe another message's fields.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[53]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit interface member forwards to the static descriptor, so instance and type
      // reflection always agree.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyRecord() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyRecord(JerseyRecord other) : this() {
      // Every field is a value type, so the copy is fully independent of the source, and Clone
      // relies on this to return a deep copy.
      jerseyId_ = other.jerseyId_;
      equiped_ = other.equiped_;
      dyeHue_ = other.dyeHue_;
      fragCount_ = other.fragCount_;
      numberId_ = other.numberId_;
      version_ = other.version_;
      isNew_ = other.isNew_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyRecord Clone() {
      return new JerseyRecord(this);
    }

    /// <summary>Field number for the "jersey_id" field.</summary>
    public const int JerseyIdFieldNumber = 1;
    /// <summary>
    /// Zero means unset: WriteTo skips it, and MergeFrom(JerseyRecord) will not copy it over an
    /// existing value.
    /// </summary>
    private uint jerseyId_;
    /// <summary>
    ///   ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint JerseyId {
      get { return jerseyId_; }
      set {
        jerseyId_ = value;
      }
    }

    /// <summary>Field number for the "equiped" field.</summary>
    public const int EquipedFieldNumber = 2;
    private bool equiped_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equiped {
      get { return equiped_; }
      set {
        equiped_ = value;
      }
    }

    /// <summary>Field number for the "dye_hue" field.</summary>
    public const int DyeHueFieldNumber = 3;
    private float dyeHue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float DyeHue {
      get { return dyeHue_; }
      set {
        dyeHue_ = value;
      }
    }

    /// <summary>Field number for the "frag_count" field.</summary>
    public const int FragCountFieldNumber = 4;
    private int fragCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FragCount {
      get { return fragCount_; }
      set {
        fragCount_ = value;
      }
    }

    /// <summary>Field number for the "number_id" field.</summary>
    public const int NumberIdFieldNumber = 5;
    private uint numberId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NumberId {
      get { return numberId_; }
      set {
        numberId_ = value;
      }
    }

    /// <summary>Field number for the "version" field.</summary>
    public const int VersionFieldNumber = 6;
    private int version_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    /// <summary>Field number for the "is_new" field.</summary>
    public const int IsNewFieldNumber = 7;
    private bool isNew_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsNew {
      get { return isNew_; }
      set {
        isNew_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for null or for any other type, and the typed Equals then returns
      // false.
      return Equals(other as JerseyRecord);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(JerseyRecord other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared by value one by one, and the first difference ends the check. Floats
      // are compared exactly, with no tolerance.
      if (JerseyId != other.JerseyId) return false;
      if (Equiped != other.Equiped) return false;
      if (DyeHue != other.DyeHue) return false;
      if (FragCount != other.FragCount) return false;
      if (NumberId != other.NumberId) return false;
      if (Version != other.Version) return false;
      if (IsNew != other.IsNew) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in only fields that differ from their default. Equal
      // messages therefore hash alike, and a fresh instance hashes to 1.
      int hash = 1;
      if (JerseyId != 0) hash ^= JerseyId.GetHashCode();
      if (Equiped != false) hash ^= Equiped.GetHashCode();
      if (DyeHue != 0F) hash ^= DyeHue.GetHashCode();
      if (FragCount != 0) hash ^= FragCount.GetHashCode();
      if (NumberId != 0) hash ^= NumberId.GetHashCode();
      if (Version != 0) hash ^= Version.GetHashCode();
      if (IsNew != false) hash ^= IsNew.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // The result is JSON text built from the descriptor, so it depends on the index above being
      // right.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // The tag byte is (field number << 3) | wire type. 8 is field 1 with wire type 0 (varint),
      // so JerseyId 5 is written as bytes 8, 5.
      if (JerseyId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(JerseyId);
      }
      if (Equiped != false) {
        output.WriteRawTag(16);
        output.WriteBool(Equiped);
      }
      if (DyeHue != 0F) {
        // 29 = (3 << 3) | 5, which is wire type 5 (fixed32). The float is written as 4
        // little-endian bytes, not as a varint.
        output.WriteRawTag(29);
        output.WriteFloat(DyeHue);
      }
      if (FragCount != 0) {
        // A negative int32 is sign-extended to 64 bits as a varint, so FragCount -1 takes 10 bytes
        // after the tag.
        output.WriteRawTag(32);
        output.WriteInt32(FragCount);
      }
      if (NumberId != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(NumberId);
      }
      if (Version != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Version);
      }
      if (IsNew != false) {
        output.WriteRawTag(56);
        output.WriteBool(IsNew);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each clause mirrors a clause in WriteTo, and the sizes must match byte for byte. Each tag
      // here fits in one byte because it is below 128. For example, JerseyId 300 needs a 2-byte
      // varint, so it adds 1 + 2 = 3.
      int size = 0;
      if (JerseyId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(JerseyId);
      }
      if (Equiped != false) {
        // A bool is always a single varint byte (0 or 1), plus its tag byte.
        size += 1 + 1;
      }
      if (DyeHue != 0F) {
        // A fixed32 float is always 4 bytes, whatever its value.
        size += 1 + 4;
      }
      if (FragCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FragCount);
      }
      if (NumberId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NumberId);
      }
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Version);
      }
      if (IsNew != false) {
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(JerseyRecord other) {
      // A null source leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Merging copies only non-default values, so a zero in other cannot clear a value here. For
      // example, if this FragCount is 5 and other's is 0, it stays 5.
      if (other.JerseyId != 0) {
        JerseyId = other.JerseyId;
      }
      if (other.Equiped != false) {
        Equiped = other.Equiped;
      }
      if (other.DyeHue != 0F) {
        DyeHue = other.DyeHue;
      }
      if (other.FragCount != 0) {
        FragCount = other.FragCount;
      }
      if (other.NumberId != 0) {
        NumberId = other.NumberId;
      }
      if (other.Version != 0) {
        Version = other.Version;
      }
      if (other.IsNew != false) {
        IsNew = other.IsNew;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in any
      // order, and if a field repeats, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags not handled below are skipped with their payload. They are not stored, so
            // writing this message out again drops them.
            input.SkipLastField();
            break;
          case 8: {
            JerseyId = input.ReadUInt32();
            break;
          }
          case 16: {
            Equiped = input.ReadBool();
            break;
          }
          // Only the fixed32 form of field 3 matches here. Field 3 sent with any other wire type
          // gets a different tag and falls to the skip branch.
          case 29: {
            DyeHue = input.ReadFloat();
            break;
          }
          case 32: {
            FragCount = input.ReadInt32();
            break;
          }
          case 40: {
            NumberId = input.ReadUInt32();
            break;
          }
          case 48: {
            Version = input.ReadInt32();
            break;
          }
          case 56: {
            IsNew = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpReplaceJersey)]
  public sealed class ReplaceJersey : pb::IMessage<ReplaceJersey>
  {
    private static readonly pb::MessageParser<ReplaceJersey> _parser = new pb::MessageParser<ReplaceJersey>(() => new ReplaceJersey());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReplaceJersey> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is resolved by position 54 in the shared message list and must match this
      // message's place there.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[54]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReplaceJersey() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReplaceJersey(ReplaceJersey other) : this() {
      // All three fields are value types, so Clone yields a fully separate copy.
      sourceId_ = other.sourceId_;
      targetId_ = other.targetId_;
      succeeded_ = other.succeeded_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReplaceJersey Clone() {
      return new ReplaceJersey(this);
    }

    /// <summary>Field number for the "source_id" field.</summary>
    public const int SourceIdFieldNumber = 1;
    private uint sourceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SourceId {
      get { return sourceId_; }
      set {
        sourceId_ = value;
      }
    }

    /// <summary>Field number for the "target_id" field.</summary>
    public const int TargetIdFieldNumber = 2;
    private uint targetId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TargetId {
      get { return targetId_; }
      set {
        targetId_ = value;
      }
    }

    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 3;
    private bool succeeded_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Null or a different type fails the cast and compares unequal.
      return Equals(other as ReplaceJersey);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReplaceJersey other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // All three fields must match, and only value equality counts.
      if (SourceId != other.SourceId) return false;
      if (TargetId != other.TargetId) return false;
      if (Succeeded != other.Succeeded) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XOR over the non-default fields only, starting from 1, keeps the hash consistent with
      // Equals.
      int hash = 1;
      if (SourceId != 0) hash ^= SourceId.GetHashCode();
      if (TargetId != 0) hash ^= TargetId.GetHashCode();
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags 8, 16 and 24 are fields 1, 2 and 3, all varints, written only when non-default.
      if (SourceId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(SourceId);
      }
      if (TargetId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(TargetId);
      }
      if (Succeeded != false) {
        // 24 = (3 << 3) | 0, so the flag is a varint byte that is emitted only when true.
        output.WriteRawTag(24);
        output.WriteBool(Succeeded);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Worked example: SourceId 1 (1 + 1), TargetId 200 (1 + 2, since 200 needs two varint bytes)
      // and Succeeded true (1 + 1) give 7 bytes.
      int size = 0;
      if (SourceId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SourceId);
      }
      if (TargetId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TargetId);
      }
      if (Succeeded != false) {
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReplaceJersey other) {
      if (other == null) {
        return;
      }
      // As in the other merge, zero or false in other leaves the current value in place.
      if (other.SourceId != 0) {
        SourceId = other.SourceId;
      }
      if (other.TargetId != 0) {
        TargetId = other.TargetId;
      }
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop reads until ReadTag reports end of input. Tags other than 8, 16 and 24 are
      // skipped and lost.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            SourceId = input.ReadUInt32();
            break;
          }
          case 16: {
            TargetId = input.ReadUInt32();
            break;
          }
          case 24: {
            Succeeded = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// A table-style record of rank, costs, stat kinds and values, success rate, icon text and a link
  /// to another number id. It uses the same default-skipping encoding as the classes above, with
  /// its one string field kept non-null.
  /// </summary>
  public sealed class JerseyNumberBaseData : pb::IMessage<JerseyNumberBaseData>
  {
    private static readonly pb::MessageParser<JerseyNumberBaseData> _parser = new pb::MessageParser<JerseyNumberBaseData>(() => new JerseyNumberBaseData());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<JerseyNumberBaseData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is taken from position 55 of GameReflection's message list.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[55]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyNumberBaseData() {
    }

    /// <summary>
    /// Strings are immutable, so sharing the icon reference between copy and source is harmless,
    /// and every other field is a value copy.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyNumberBaseData(JerseyNumberBaseData other) : this() {
      numberId_ = other.numberId_;
      appearanceId_ = other.appearanceId_;
      rank_ = other.rank_;
      cardsCost_ = other.cardsCost_;
      statType1_ = other.statType1_;
      statType2_ = other.statType2_;
      isAddPercentage_ = other.isAddPercentage_;
      statValue_ = other.statValue_;
      removeCost_ = other.removeCost_;
      succeedRate_ = other.succeedRate_;
      icon_ = other.icon_;
      number_ = other.number_;
      nextRankNumberId_ = other.nextRankNumberId_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyNumberBaseData Clone() {
      return new JerseyNumberBaseData(this);
    }

    /// <summary>Field number for the "number_id" field.</summary>
    public const int NumberIdFieldNumber = 1;
    private uint numberId_;
    /// <summary>
    ///   ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NumberId {
      get { return numberId_; }
      set {
        numberId_ = value;
      }
    }

    /// <summary>Field number for the "appearance_id" field.</summary>
    public const int AppearanceIdFieldNumber = 2;
    private uint appearanceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AppearanceId {
      get { return appearanceId_; }
      set {
        appearanceId_ = value;
      }
    }

    /// <summary>Field number for the "rank" field.</summary>
    public const int RankFieldNumber = 3;
    private int rank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    /// <summary>Field number for the "cards_cost" field.</summary>
    public const int CardsCostFieldNumber = 4;
    private int cardsCost_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CardsCost {
      get { return cardsCost_; }
      set {
        cardsCost_ = value;
      }
    }

    /// <summary>Field number for the "stat_type1" field.</summary>
    public const int StatType1FieldNumber = 5;
    private int statType1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StatType1 {
      get { return statType1_; }
      set {
        statType1_ = value;
      }
    }

    /// <summary>Field number for the "stat_type2" field.</summary>
    public const int StatType2FieldNumber = 6;
    private int statType2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StatType2 {
      get { return statType2_; }
      set {
        statType2_ = value;
      }
    }

    /// <summary>Field number for the "is_add_percentage" field.</summary>
    public const int IsAddPercentageFieldNumber = 7;
    private bool isAddPercentage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsAddPercentage {
      get { return isAddPercentage_; }
      set {
        isAddPercentage_ = value;
      }
    }

    /// <summary>Field number for the "stat_value" field.</summary>
    public const int StatValueFieldNumber = 8;
    private float statValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float StatValue {
      get { return statValue_; }
      set {
        statValue_ = value;
      }
    }

    /// <summary>Field number for the "remove_cost" field.</summary>
    public const int RemoveCostFieldNumber = 9;
    private int removeCost_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RemoveCost {
      get { return removeCost_; }
      set {
        removeCost_ = value;
      }
    }

    /// <summary>Field number for the "succeed_rate" field.</summary>
    public const int SucceedRateFieldNumber = 10;
    private float succeedRate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float SucceedRate {
      get { return succeedRate_; }
      set {
        succeedRate_ = value;
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 11;
    /// <summary>
    /// Starting at "" and rejecting null in the setter means Icon is never null. The Length checks
    /// in hashing, writing, sizing and merging depend on that.
    /// </summary>
    private string icon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Icon {
      get { return icon_; }
      set {
        // Passing null raises ArgumentNullException here, before anything is assigned.
        icon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "number" field.</summary>
    public const int NumberFieldNumber = 12;
    private int number_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Number {
      get { return number_; }
      set {
        number_ = value;
      }
    }

    /// <summary>Field number for the "next_rank_number_id" field.</summary>
    public const int NextRankNumberIdFieldNumber = 13;
    private uint nextRankNumberId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NextRankNumberId {
      get { return nextRankNumberId_; }
      set {
        nextRankNumberId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as JerseyNumberBaseData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(JerseyNumberBaseData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (NumberId != other.NumberId) return false;
      if (AppearanceId != other.AppearanceId) return false;
      if (Rank != other.Rank) return false;
      if (CardsCost != other.CardsCost) return false;
      if (StatType1 != other.StatType1) return false;
      if (StatType2 != other.StatType2) return false;
      if (IsAddPercentage != other.IsAddPercentage) return false;
      if (StatValue != other.StatValue) return false;
      if (RemoveCost != other.RemoveCost) return false;
      if (SucceedRate != other.SucceedRate) return false;
      // String != compares contents ordinally, not references.
      if (Icon != other.Icon) return false;
      if (Number != other.Number) return false;
      if (NextRankNumberId != other.NextRankNumberId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (NumberId != 0) hash ^= NumberId.GetHashCode();
      if (AppearanceId != 0) hash ^= AppearanceId.GetHashCode();
      if (Rank != 0) hash ^= Rank.GetHashCode();
      if (CardsCost != 0) hash ^= CardsCost.GetHashCode();
      if (StatType1 != 0) hash ^= StatType1.GetHashCode();
      if (StatType2 != 0) hash ^= StatType2.GetHashCode();
      if (IsAddPercentage != false) hash ^= IsAddPercentage.GetHashCode();
      if (StatValue != 0F) hash ^= StatValue.GetHashCode();
      if (RemoveCost != 0) hash ^= RemoveCost.GetHashCode();
      if (SucceedRate != 0F) hash ^= SucceedRate.GetHashCode();
      // An empty Icon is treated as unset and leaves the hash alone.
      if (Icon.Length != 0) hash ^= Icon.GetHashCode();
      if (Number != 0) hash ^= Number.GetHashCode();
      if (NextRankNumberId != 0) hash ^= NextRankNumberId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (NumberId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(NumberId);
      }
      if (AppearanceId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(AppearanceId);
      }
      if (Rank != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Rank);
      }
      if (CardsCost != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(CardsCost);
      }
      if (StatType1 != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(StatType1);
      }
      if (StatType2 != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(StatType2);
      }
      if (IsAddPercentage != false) {
        output.WriteRawTag(56);
        output.WriteBool(IsAddPercentage);
      }
      if (StatValue != 0F) {
        // 69 = (8 << 3) | 5: field 8 as fixed32, 4 bytes.
        output.WriteRawTag(69);
        output.WriteFloat(StatValue);
      }
      if (RemoveCost != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(RemoveCost);
      }
      if (SucceedRate != 0F) {
        // 85 = (10 << 3) | 5: field 10 as fixed32, 4 bytes.
        output.WriteRawTag(85);
        output.WriteFloat(SucceedRate);
      }
      if (Icon.Length != 0) {
        // 90 = (11 << 3) | 2, the length-delimited type. A varint byte count is followed by the
        // UTF-8 bytes of the string.
        output.WriteRawTag(90);
        output.WriteString(Icon);
      }
      if (Number != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(Number);
      }
      if (NextRankNumberId != 0) {
        // 104 = (13 << 3) | 0. It still fits in one tag byte, because every field number up to 15
        // produces a tag below 128.
        output.WriteRawTag(104);
        output.WriteUInt32(NextRankNumberId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (NumberId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NumberId);
      }
      if (AppearanceId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppearanceId);
      }
      if (Rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rank);
      }
      if (CardsCost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CardsCost);
      }
      if (StatType1 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StatType1);
      }
      if (StatType2 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StatType2);
      }
      if (IsAddPercentage != false) {
        size += 1 + 1;
      }
      if (StatValue != 0F) {
        size += 1 + 4;
      }
      if (RemoveCost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RemoveCost);
      }
      if (SucceedRate != 0F) {
        size += 1 + 4;
      }
      if (Icon.Length != 0) {
        // ComputeStringSize covers the length prefix plus the UTF-8 bytes. Icon "abc" gives 1 + 3
        // = 4, so with the tag it adds 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Icon);
      }
      if (Number != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Number);
      }
      if (NextRankNumberId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NextRankNumberId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(JerseyNumberBaseData other) {
      if (other == null) {
        return;
      }
      if (other.NumberId != 0) {
        NumberId = other.NumberId;
      }
      if (other.AppearanceId != 0) {
        AppearanceId = other.AppearanceId;
      }
      if (other.Rank != 0) {
        Rank = other.Rank;
      }
      if (other.CardsCost != 0) {
        CardsCost = other.CardsCost;
      }
      if (other.StatType1 != 0) {
        StatType1 = other.StatType1;
      }
      if (other.StatType2 != 0) {
        StatType2 = other.StatType2;
      }
      if (other.IsAddPercentage != false) {
        IsAddPercentage = other.IsAddPercentage;
      }
      if (other.StatValue != 0F) {
        StatValue = other.StatValue;
      }
      if (other.RemoveCost != 0) {
        RemoveCost = other.RemoveCost;
      }
      if (other.SucceedRate != 0F) {
        SucceedRate = other.SucceedRate;
      }
      // An empty Icon in other is treated as unset and does not overwrite a non-empty one.
      if (other.Icon.Length != 0) {
        Icon = other.Icon;
      }
      if (other.Number != 0) {
        Number = other.Number;
      }
      if (other.NextRankNumberId != 0) {
        NextRankNumberId = other.NextRankNumberId;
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
            NumberId = input.ReadUInt32();
            break;
          }
          case 16: {
            AppearanceId = input.ReadUInt32();
            break;
          }
          case 24: {
            Rank = input.ReadInt32();
            break;
          }
          case 32: {
            CardsCost = input.ReadInt32();
            break;
          }
          case 40: {
            StatType1 = input.ReadInt32();
            break;
          }
          case 48: {
            StatType2 = input.ReadInt32();
            break;
          }
          case 56: {
            IsAddPercentage = input.ReadBool();
            break;
          }
          case 69: {
            StatValue = input.ReadFloat();
            break;
          }
          case 72: {
            RemoveCost = input.ReadInt32();
            break;
          }
          case 85: {
            SucceedRate = input.ReadFloat();
            break;
          }
          case 90: {
            // ReadString decodes a length-prefixed UTF-8 string. The value goes through the Icon
            // setter, so the non-null rule still holds.
            Icon = input.ReadString();
            break;
          }
          case 96: {
            Number = input.ReadInt32();
            break;
          }
          // Field 13 is the last known field. Any higher field number reaches the default branch
          // and is skipped.
          case 104: {
            NextRankNumberId = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
