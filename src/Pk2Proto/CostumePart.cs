/*
 * Defines four protobuf message classes built on Google.Protobuf: a thirteen-field item record, a
 * list of unsigned ids, a five-field per-item state record, and a list of those state records.
 * Each class follows the same cycle. The static Parser creates an empty instance and fills it
 * through MergeFrom(CodedInputStream). WriteTo emits the fields in proto3 wire format, and
 * CalculateSize predicts exactly how many bytes WriteTo will write. Scalar fields holding their
 * default (zero, empty string or false) are never written, hashed or merged. The list-of-records
 * class nests the state record through that class's own Parser.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  public sealed partial class CostumePart : pb::IMessage<CostumePart> {
    /// <summary>
    /// The single shared parser builds each new instance with the parameterless constructor and
    /// then runs MergeFrom(CodedInputStream) on it. Field numbers in this class run from 2 to 14,
    /// so every tag fits in one byte.
    /// </summary>
    private static readonly pb::MessageParser<CostumePart> _parser = new pb::MessageParser<CostumePart>(() => new CostumePart());

    /// <summary>
    /// DebuggerNonUserCode tells the debugger to step over these members as library plumbing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumePart() {
      // This calls a partial hook. Another part of this partial class may implement it; if none
      // does, the call does nothing.
      OnConstruction();
    }

    partial void OnConstruction();

    /// <summary>
    /// The copy constructor assigns the backing fields directly and skips the setters, since the
    /// source already passed their null checks. Strings are immutable, so sharing their references
    /// is harmless, and the copy compares Equal to the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumePart(CostumePart other) : this() {
      part_ = other.part_;
      partId_ = other.partId_;
      appearanceId_ = other.appearanceId_;
      partName_ = other.partName_;
      partIcon_ = other.partIcon_;
      partComment_ = other.partComment_;
      rarity_ = other.rarity_;
      cardsCost_ = other.cardsCost_;
      statType_ = other.statType_;
      statComment_ = other.statComment_;
      statValue_ = other.statValue_;
      validTime_ = other.validTime_;
      renewalFee_ = other.renewalFee_;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CostumePart> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is taken by position from the message list in GameReflection.Descriptor.
      // The entry at that index has to describe this same message for reflection and JSON text to
      // come out right.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[67]; }
    }

    /// <summary>
    /// This explicit interface member lets code holding only an IMessage reach the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumePart Clone() {
      // Clone returns an independent instance through the copy constructor, so later setter calls
      // on either object do not affect the other.
      return new CostumePart(this);
    }

    /// <summary>Field number for the "Part" field.</summary>
    public const int PartFieldNumber = 2;
    /// <summary>
    /// The enum field starts at 0, the value proto3 treats as unset. The setter accepts any integer
    /// cast to the enum, because C# does not range-check enum values.
    /// </summary>
    private global::Pk2Proto.Part part_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.Part Part {
      get { return part_; }
      set {
        part_ = value;
      }
    }

    /// <summary>Field number for the "PartId" field.</summary>
    public const int PartIdFieldNumber = 3;
    private uint partId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint PartId {
      get { return partId_; }
      set {
        partId_ = value;
      }
    }

    /// <summary>Field number for the "AppearanceId" field.</summary>
    public const int AppearanceIdFieldNumber = 4;
    private uint appearanceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AppearanceId {
      get { return appearanceId_; }
      set {
        appearanceId_ = value;
      }
    }

    /// <summary>Field number for the "PartName" field.</summary>
    public const int PartNameFieldNumber = 5;
    private string partName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PartName {
      get { return partName_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so every string field always holds a
        // real string. Because of this, the Length tests in the methods below need no null test.
        partName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PartIcon" field.</summary>
    public const int PartIconFieldNumber = 6;
    private string partIcon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PartIcon {
      get { return partIcon_; }
      set {
        partIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PartComment" field.</summary>
    public const int PartCommentFieldNumber = 7;
    private string partComment_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PartComment {
      get { return partComment_; }
      set {
        partComment_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Rarity" field.</summary>
    public const int RarityFieldNumber = 8;
    private int rarity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Rarity {
      get { return rarity_; }
      set {
        rarity_ = value;
      }
    }

    /// <summary>Field number for the "CardsCost" field.</summary>
    public const int CardsCostFieldNumber = 9;
    private int cardsCost_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CardsCost {
      get { return cardsCost_; }
      set {
        cardsCost_ = value;
      }
    }

    /// <summary>Field number for the "StatType" field.</summary>
    public const int StatTypeFieldNumber = 10;
    private int statType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StatType {
      get { return statType_; }
      set {
        statType_ = value;
      }
    }

    /// <summary>Field number for the "StatComment" field.</summary>
    public const int StatCommentFieldNumber = 11;
    private string statComment_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string StatComment {
      get { return statComment_; }
      set {
        statComment_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "StatValue" field.</summary>
    public const int StatValueFieldNumber = 12;
    /// <summary>
    /// The float travels on the wire as a fixed four-byte value, not as a varint.
    /// </summary>
    private float statValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float StatValue {
      get { return statValue_; }
      set {
        statValue_ = value;
      }
    }

    /// <summary>Field number for the "ValidTime" field.</summary>
    public const int ValidTimeFieldNumber = 13;
    private int validTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ValidTime {
      get { return validTime_; }
      set {
        validTime_ = value;
      }
    }

    /// <summary>Field number for the "RenewalFee" field.</summary>
    public const int RenewalFeeFieldNumber = 14;
    private int renewalFee_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RenewalFee {
      get { return renewalFee_; }
      set {
        renewalFee_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CostumePart);
    }

    /// <summary>
    /// Equals returns false at the first field that differs, comparing in declaration order. An
    /// identical reference returns true at once without any field comparisons.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CostumePart other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Part != other.Part) return false;
      if (PartId != other.PartId) return false;
      if (AppearanceId != other.AppearanceId) return false;
      // The == operator on strings compares their characters ordinally, not their references.
      if (PartName != other.PartName) return false;
      if (PartIcon != other.PartIcon) return false;
      if (PartComment != other.PartComment) return false;
      if (Rarity != other.Rarity) return false;
      if (CardsCost != other.CardsCost) return false;
      if (StatType != other.StatType) return false;
      if (StatComment != other.StatComment) return false;
      if (StatValue != other.StatValue) return false;
      if (ValidTime != other.ValidTime) return false;
      if (RenewalFee != other.RenewalFee) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in the hash of each non-default field, so an all-default
      // instance hashes to 1. Since int.GetHashCode returns the value itself, Rarity 3 and
      // CardsCost 3 cancel out and give the same hash as both being 0.
      int hash = 1;
      if (Part != 0) hash ^= Part.GetHashCode();
      if (PartId != 0) hash ^= PartId.GetHashCode();
      if (AppearanceId != 0) hash ^= AppearanceId.GetHashCode();
      if (PartName.Length != 0) hash ^= PartName.GetHashCode();
      if (PartIcon.Length != 0) hash ^= PartIcon.GetHashCode();
      if (PartComment.Length != 0) hash ^= PartComment.GetHashCode();
      if (Rarity != 0) hash ^= Rarity.GetHashCode();
      if (CardsCost != 0) hash ^= CardsCost.GetHashCode();
      if (StatType != 0) hash ^= StatType.GetHashCode();
      if (StatComment.Length != 0) hash ^= StatComment.GetHashCode();
      if (StatValue != 0F) hash ^= StatValue.GetHashCode();
      if (ValidTime != 0) hash ^= ValidTime.GetHashCode();
      if (RenewalFee != 0) hash ^= RenewalFee.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // ToString renders the message as JSON text through the protobuf formatter, which is useful
      // in logs and the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is field number × 8 + wire type. Part is field 2 with varint type 0, so its
      // tag is 16. A field is written only when it differs from its default.
      if (Part != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Part);
      }
      if (PartId != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(PartId);
      }
      if (AppearanceId != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(AppearanceId);
      }
      if (PartName.Length != 0) {
        // 42 is field 5 with length-delimited type 2. WriteString then writes the UTF-8 byte count
        // followed by the bytes.
        output.WriteRawTag(42);
        output.WriteString(PartName);
      }
      if (PartIcon.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(PartIcon);
      }
      if (PartComment.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(PartComment);
      }
      if (Rarity != 0) {
        output.WriteRawTag(64);
        // WriteInt32 sign-extends negative values, so a value such as -1 takes ten varint bytes.
        output.WriteInt32(Rarity);
      }
      if (CardsCost != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(CardsCost);
      }
      if (StatType != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(StatType);
      }
      if (StatComment.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(StatComment);
      }
      if (StatValue != 0F) {
        // 101 is field 12 with fixed32 type 5, which is followed by exactly four little-endian
        // bytes.
        output.WriteRawTag(101);
        output.WriteFloat(StatValue);
      }
      if (ValidTime != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(ValidTime);
      }
      if (RenewalFee != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(RenewalFee);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // The protobuf library uses this count to size buffers and length prefixes before WriteTo
      // runs. This method and WriteTo must therefore agree on every condition and tag, or the
      // output will be corrupt.
      int size = 0;
      if (Part != 0) {
        // The 1 stands for the one-byte tag. For example, PartId 300 encodes as a two-byte varint,
        // giving 1 + 2 = 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Part);
      }
      if (PartId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PartId);
      }
      if (AppearanceId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppearanceId);
      }
      if (PartName.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For PartName "abc" that
        // is 1 + (1 + 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PartName);
      }
      if (PartIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PartIcon);
      }
      if (PartComment.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PartComment);
      }
      if (Rarity != 0) {
        // A negative Int32 costs 1 + 10 = 11 bytes here, which matches the sign-extended encoding
        // used in WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rarity);
      }
      if (CardsCost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CardsCost);
      }
      if (StatType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StatType);
      }
      if (StatComment.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(StatComment);
      }
      if (StatValue != 0F) {
        // The float field always costs one tag byte plus four data bytes, whatever its value.
        size += 1 + 4;
      }
      if (ValidTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ValidTime);
      }
      if (RenewalFee != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RenewalFee);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CostumePart other) {
      // A null source is ignored and leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values are copied, so merging can never clear a field. For example,
      // merging {PartId 7} into {PartId 3, Rarity 2} yields PartId 7 with Rarity still 2.
      if (other.Part != 0) {
        Part = other.Part;
      }
      if (other.PartId != 0) {
        PartId = other.PartId;
      }
      if (other.AppearanceId != 0) {
        AppearanceId = other.AppearanceId;
      }
      if (other.PartName.Length != 0) {
        PartName = other.PartName;
      }
      if (other.PartIcon.Length != 0) {
        PartIcon = other.PartIcon;
      }
      if (other.PartComment.Length != 0) {
        PartComment = other.PartComment;
      }
      if (other.Rarity != 0) {
        Rarity = other.Rarity;
      }
      if (other.CardsCost != 0) {
        CardsCost = other.CardsCost;
      }
      if (other.StatType != 0) {
        StatType = other.StatType;
      }
      if (other.StatComment.Length != 0) {
        StatComment = other.StatComment;
      }
      if (other.StatValue != 0F) {
        StatValue = other.StatValue;
      }
      if (other.ValidTime != 0) {
        ValidTime = other.ValidTime;
      }
      if (other.RenewalFee != 0) {
        RenewalFee = other.RenewalFee;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop reads tags until ReadTag returns 0, at the end of the input or of the current
      // length limit. The case labels are the same tag values WriteTo emits. If a field appears
      // more than once, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // An unrecognised tag has its value skipped and discarded. It is not kept anywhere, so
          // writing this instance back out drops it.
          input.SkipLastField();
          break;
        case 16: {
          // This assigns the enum's backing field directly, so a number with no named enum member
          // is stored as it is.
          part_ = (global::Pk2Proto.Part) input.ReadEnum();
          break;
        }
        case 24: {
          PartId = input.ReadUInt32();
          break;
        }
        case 32: {
          AppearanceId = input.ReadUInt32();
          break;
        }
        case 42: {
          PartName = input.ReadString();
          break;
        }
        case 50: {
          PartIcon = input.ReadString();
          break;
        }
        case 58: {
          PartComment = input.ReadString();
          break;
        }
        case 64: {
          Rarity = input.ReadInt32();
          break;
        }
        case 72: {
          CardsCost = input.ReadInt32();
          break;
        }
        case 80: {
          StatType = input.ReadInt32();
          break;
        }
        case 90: {
          StatComment = input.ReadString();
          break;
        }
        case 101: {
          StatValue = input.ReadFloat();
          break;
        }
        case 104: {
          ValidTime = input.ReadInt32();
          break;
        }
        case 112: {
          RenewalFee = input.ReadInt32();
          break;
        }
      }
      }
    }

  }

  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpGetEquipedCostume)]
  public sealed partial class EquipedCostume : pb::IMessage<EquipedCostume> {
    /// <summary>
    /// This message holds one repeated unsigned field, number 1. The MessageId attribute on the
    /// class associates it with an opcode value.
    /// </summary>
    private static readonly pb::MessageParser<EquipedCostume> _parser = new pb::MessageParser<EquipedCostume>(() => new EquipedCostume());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipedCostume() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipedCostume(EquipedCostume other) : this() {
      // The list is cloned rather than shared, so adding ids to the copy leaves the source
      // untouched.
      partIds_ = other.partIds_.Clone();
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EquipedCostume> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[68]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipedCostume Clone() {
      return new EquipedCostume(this);
    }

    /// <summary>Field number for the "PartIds" field.</summary>
    public const int PartIdsFieldNumber = 1;
    /// <summary>
    /// Codec tag 10 is field 1 with length-delimited type 2. With this tag the list is written
    /// packed: one tag, one byte length, then the varints back to back.
    /// </summary>
    private static readonly pb::FieldCodec<uint> _repeated_partIds_codec
        = pb::FieldCodec.ForUInt32(10);
    /// <summary>
    /// The list is read-only and has no setter. Callers add to and remove from it in place, and it
    /// starts empty rather than null.
    /// </summary>
    private readonly pbc::RepeatedField<uint> partIds_ = new pbc::RepeatedField<uint>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<uint> PartIds {
      get { return partIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as EquipedCostume);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EquipedCostume other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The lists are compared element by element in order, so the same ids in a different order
      // count as unequal.
      if(!partIds_.Equals(other.partIds_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The list hash depends on its elements, so an empty list and a non-empty one usually hash
      // differently.
      hash ^= partIds_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list writes nothing. The list [1, 2, 300] writes tag 10, length 4 (1 + 1 + 2
      // varint bytes), then the values, for 6 bytes in total.
      partIds_.WriteTo(output, _repeated_partIds_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // This uses the same codec as WriteTo, so for [1, 2, 300] it returns the same 6 bytes.
      size += partIds_.CalculateSize(_repeated_partIds_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EquipedCostume other) {
      if (other == null) {
        return;
      }
      // The source's ids are appended after the existing ones with no de-duplication. Merging [2,
      // 3] into [1, 2] gives [1, 2, 2, 3].
      partIds_.Add(other.partIds_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        // Tag 10 carries a packed run and tag 8 (field 1, varint) carries one unpacked value. Both
        // are accepted, and AddEntriesFrom appends every value the tag holds.
        case 10:
        case 8: {
          partIds_.AddEntriesFrom(input, _repeated_partIds_codec);
          break;
        }
      }
      }
    }

  }

  public sealed partial class CostumePartData : pb::IMessage<CostumePartData> {
    /// <summary>
    /// This message holds five optional scalars numbered 2 to 6, including a 64-bit integer and a
    /// boolean. Instances are also parsed one by one as the elements of the list message further
    /// below.
    /// </summary>
    private static readonly pb::MessageParser<CostumePartData> _parser = new pb::MessageParser<CostumePartData>(() => new CostumePartData());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumePartData() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumePartData(CostumePartData other) : this() {
      // Every field is a value type, so plain assignment gives a fully independent copy.
      partId_ = other.partId_;
      version_ = other.version_;
      fragCount_ = other.fragCount_;
      endTime_ = other.endTime_;
      combined_ = other.combined_;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CostumePartData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Like the other classes, this one binds to its descriptor by position in GameReflection's
      // message list.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[69]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumePartData Clone() {
      return new CostumePartData(this);
    }

    /// <summary>Field number for the "PartId" field.</summary>
    public const int PartIdFieldNumber = 2;
    private uint partId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint PartId {
      get { return partId_; }
      set {
        partId_ = value;
      }
    }

    /// <summary>Field number for the "Version" field.</summary>
    public const int VersionFieldNumber = 3;
    private int version_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    /// <summary>Field number for the "FragCount" field.</summary>
    public const int FragCountFieldNumber = 4;
    private int fragCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FragCount {
      get { return fragCount_; }
      set {
        fragCount_ = value;
      }
    }

    /// <summary>Field number for the "EndTime" field.</summary>
    public const int EndTimeFieldNumber = 5;
    /// <summary>
    /// The 64-bit field is carried as a plain signed varint and stored as it is, with no unit
    /// conversion in this class.
    /// </summary>
    private long endTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long EndTime {
      get { return endTime_; }
      set {
        endTime_ = value;
      }
    }

    /// <summary>Field number for the "Combined" field.</summary>
    public const int CombinedFieldNumber = 6;
    private bool combined_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Combined {
      get { return combined_; }
      set {
        combined_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CostumePartData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CostumePartData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PartId != other.PartId) return false;
      if (Version != other.Version) return false;
      if (FragCount != other.FragCount) return false;
      if (EndTime != other.EndTime) return false;
      if (Combined != other.Combined) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (PartId != 0) hash ^= PartId.GetHashCode();
      if (Version != 0) hash ^= Version.GetHashCode();
      if (FragCount != 0) hash ^= FragCount.GetHashCode();
      if (EndTime != 0L) hash ^= EndTime.GetHashCode();
      // Only true is hashed, because false is the default and is skipped like the zero values.
      if (Combined != false) hash ^= Combined.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PartId != 0) {
        // Tags here are again field × 8 + 0: PartId (2) is 16, Version 24, FragCount 32, EndTime
        // 40 and Combined 48.
        output.WriteRawTag(16);
        output.WriteUInt32(PartId);
      }
      if (Version != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Version);
      }
      if (FragCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(FragCount);
      }
      if (EndTime != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(EndTime);
      }
      if (Combined != false) {
        output.WriteRawTag(48);
        output.WriteBool(Combined);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PartId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PartId);
      }
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Version);
      }
      if (FragCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FragCount);
      }
      if (EndTime != 0L) {
        // ComputeInt64Size counts the varint length, which ranges from 1 byte for small values to
        // 10 bytes for negative ones.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(EndTime);
      }
      if (Combined != false) {
        // A true boolean always costs one tag byte plus one value byte.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CostumePartData other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      if (other.PartId != 0) {
        PartId = other.PartId;
      }
      if (other.Version != 0) {
        Version = other.Version;
      }
      if (other.FragCount != 0) {
        FragCount = other.FragCount;
      }
      if (other.EndTime != 0L) {
        EndTime = other.EndTime;
      }
      // Since false is never copied, merging cannot turn a true Combined back to false. The same
      // holds for every zero numeric field.
      if (other.Combined != false) {
        Combined = other.Combined;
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
        // The tags match those written in WriteTo, and repeated occurrences overwrite earlier
        // ones. Any other tag is skipped and lost.
        case 16: {
          PartId = input.ReadUInt32();
          break;
        }
        case 24: {
          Version = input.ReadInt32();
          break;
        }
        case 32: {
          FragCount = input.ReadInt32();
          break;
        }
        case 40: {
          EndTime = input.ReadInt64();
          break;
        }
        case 48: {
          Combined = input.ReadBool();
          break;
        }
      }
      }
    }

  }

  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpCostumesRecordMsg)]
  public sealed partial class CostumeRecords : pb::IMessage<CostumeRecords> {
    /// <summary>
    /// This message holds a repeated list of nested state records under field 1. Its MessageId
    /// attribute associates it with an opcode value.
    /// </summary>
    private static readonly pb::MessageParser<CostumeRecords> _parser = new pb::MessageParser<CostumeRecords>(() => new CostumeRecords());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumeRecords() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumeRecords(CostumeRecords other) : this() {
      // The list is cloned for the copy. For message elements, RepeatedField cloning also clones
      // each record, so the copy shares no nested objects with the source.
      costumes_ = other.costumes_.Clone();
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CostumeRecords> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[70]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumeRecords Clone() {
      return new CostumeRecords(this);
    }

    /// <summary>Field number for the "Costumes" field.</summary>
    public const int CostumesFieldNumber = 1;
    /// <summary>
    /// ForMessage uses tag 10 (field 1, length-delimited). Each element is written as its own tag,
    /// a length prefix and a body from CostumePartData.WriteTo; message lists are never packed.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.CostumePartData> _repeated_costumes_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.CostumePartData.Parser);
    /// <summary>
    /// The list is read-only and never null. Elements are added and removed on the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.CostumePartData> costumes_ = new pbc::RepeatedField<global::Pk2Proto.CostumePartData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.CostumePartData> Costumes {
      get { return costumes_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CostumeRecords);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CostumeRecords other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The lists must match in length and order, with each pair of elements equal under
      // CostumePartData.Equals.
      if(!costumes_.Equals(other.costumes_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= costumes_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // For one element with only PartId 5 set, the body is 2 bytes (tag 16, value 5), so the
      // output is 1 + 1 + 2 = 4 bytes.
      costumes_.WriteTo(output, _repeated_costumes_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // The size sums, for each element, one tag byte, the length prefix and that element's own
      // CalculateSize.
      size += costumes_.CalculateSize(_repeated_costumes_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CostumeRecords other) {
      if (other == null) {
        return;
      }
      // The source's elements are appended after the existing ones in their original order, with
      // no matching by PartId.
      costumes_.Add(other.costumes_);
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
          // Each tag 10 holds exactly one element, which CostumePartData.Parser reads within its
          // length prefix before it is appended. The elements therefore keep the order they had on
          // the wire.
          costumes_.AddEntriesFrom(input, _repeated_costumes_codec);
          break;
        }
      }
      }
    }

  }
}

#endregion


#pragma warning restore 1591, 0612, 3021
