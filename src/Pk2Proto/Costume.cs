/*
 * Defines four protobuf message classes for costume data. The first pairs a part id with a success
 * flag and an end time. The second carries a success flag, a costume id and a list of part data.
 * The third is a full costume record with parts, effects, name, icon and two flags, and the fourth
 * is a single effect entry that the costume record holds in a list. Each class keeps its values in
 * private fields behind properties. In each class, WriteTo and CalculateSize must agree byte for
 * byte, and the two MergeFrom overloads fill an instance from another message or from a stream.
 * Fields at their proto3 default are neither written nor merged, and repeated fields are always
 * appended.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Pk2Proto {
  /// <summary>
  /// 새 의상시착을위한  구조체
  /// </summary>
  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpCostumeShopValidTime)]
  public sealed class ShopCostumeValidTime : pb::IMessage<ShopCostumeValidTime> {
    /// <summary>
    /// One shared parser per type; its factory builds an empty instance that the library then fills
    /// through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ShopCostumeValidTime> _parser = new pb::MessageParser<ShopCostumeValidTime>(() => new ShopCostumeValidTime());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ShopCostumeValidTime> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 63 selects this type from the message list of the GameReflection file descriptor, so
      // it depends on the order of messages in that schema.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[63]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShopCostumeValidTime() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShopCostumeValidTime(ShopCostumeValidTime other) : this() {
      // Copying the three scalar fields is a complete copy, since this message holds no lists or
      // nested messages.
      partId_ = other.partId_;
      succeeded_ = other.succeeded_;
      endTime_ = other.endTime_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShopCostumeValidTime Clone() {
      return new ShopCostumeValidTime(this);
    }

    /// <summary>Field number for the "partId" field.</summary>
    public const int PartIdFieldNumber = 1;
    /// <summary>
    /// Field number 1, written as a varint; zero is the default and means the field is absent on
    /// the wire.
    /// </summary>
    private uint partId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint PartId {
      get { return partId_; }
      set {
        partId_ = value;
      }
    }

    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 3;
    /// <summary>
    /// Field number 3. No field number 2 exists in this message, so a tag for field 2 falls into
    /// the default branch of MergeFrom and is skipped.
    /// </summary>
    private bool succeeded_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    /// <summary>Field number for the "endTime" field.</summary>
    public const int EndTimeFieldNumber = 4;
    /// <summary>
    /// Stored as a plain int64 varint, not zigzag, so any negative value costs ten bytes on the
    /// wire.
    /// </summary>
    private long endTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long EndTime {
      get { return endTime_; }
      set {
        endTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and the typed Equals then returns false.
      return Equals(other as ShopCostumeValidTime);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ShopCostumeValidTime other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared by value in field-number order; the first mismatch ends the check.
      if (PartId != other.PartId) return false;
      if (Succeeded != other.Succeeded) return false;
      if (EndTime != other.EndTime) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so two messages that Equals calls equal,
      // including all-default ones, get the same hash.
      int hash = 1;
      if (PartId != 0) hash ^= PartId.GetHashCode();
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      if (EndTime != 0L) hash ^= EndTime.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Default values are skipped, so an all-default message serializes to zero bytes.
      if (PartId != 0) {
        // The tag is the field number shifted left three bits OR the wire type: (1 << 3) | 0 = 8
        // for a varint in field 1.
        output.WriteRawTag(8);
        output.WriteUInt32(PartId);
      }
      if (Succeeded != false) {
        // (3 << 3) | 0 = 24, varint for field 3.
        output.WriteRawTag(24);
        output.WriteBool(Succeeded);
      }
      if (EndTime != 0L) {
        // (4 << 3) | 0 = 32, varint for field 4.
        output.WriteRawTag(32);
        output.WriteInt64(EndTime);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo field by field. Example: PartId 300 needs a two-byte varint, giving 1 + 2
      // = 3, and Succeeded true adds 2, for a total of 5.
      int size = 0;
      if (PartId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PartId);
      }
      if (Succeeded != false) {
        // One tag byte plus one byte for the bool value.
        size += 1 + 1;
      }
      if (EndTime != 0L) {
        // One tag byte plus the varint length, which is ten bytes for any negative EndTime.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(EndTime);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ShopCostumeValidTime other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values are copied, so a merge can never reset a field back to zero or
      // false.
      if (other.PartId != 0) {
        PartId = other.PartId;
      }
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
      if (other.EndTime != 0L) {
        EndTime = other.EndTime;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are consumed and dropped, so data for fields not defined here is lost
            // rather than failing the parse.
            input.SkipLastField();
            break;
          // If the same scalar tag appears more than once, the last value read wins.
          case 8: {
            PartId = input.ReadUInt32();
            break;
          }
          case 24: {
            Succeeded = input.ReadBool();
            break;
          }
          case 32: {
            EndTime = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Ties this message to an OPCODE_GAME constant through the MessageId attribute. It carries a
  /// success flag, a costume id and a list of CostumePartData.
  /// </summary>
  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpCostumeRenewalFeeAll)]
  public sealed class CostumeRenewalFeeAllMsg : pb::IMessage<CostumeRenewalFeeAllMsg> {
    private static readonly pb::MessageParser<CostumeRenewalFeeAllMsg> _parser = new pb::MessageParser<CostumeRenewalFeeAllMsg>(() => new CostumeRenewalFeeAllMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CostumeRenewalFeeAllMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 64 in the GameReflection message list; it depends on the order of messages in that
      // schema.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[64]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumeRenewalFeeAllMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumeRenewalFeeAllMsg(CostumeRenewalFeeAllMsg other) : this() {
      succeeded_ = other.succeeded_;
      costumeId_ = other.costumeId_;
      // The list is cloned, not shared, so changes to the copy's Parts do not affect the source.
      parts_ = other.parts_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumeRenewalFeeAllMsg Clone() {
      return new CostumeRenewalFeeAllMsg(this);
    }

    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 1;
    /// <summary>
    /// Field number 1 here, unlike the flag of the same name in ShopCostumeValidTime, which is
    /// field 3; the tags differ between the two types.
    /// </summary>
    private bool succeeded_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    /// <summary>Field number for the "costumeId" field.</summary>
    public const int CostumeIdFieldNumber = 2;
    private uint costumeId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CostumeId {
      get { return costumeId_; }
      set {
        costumeId_ = value;
      }
    }

    /// <summary>Field number for the "parts" field.</summary>
    public const int PartsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is (3 &lt;&lt; 3) | 2, the length-delimited wire type; each element is written with
    /// its own tag and length prefix.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.CostumePartData> _repeated_parts_codec
        = pb::FieldCodec.ForMessage(26, global::Pk2Proto.CostumePartData.Parser);
    /// <summary>
    /// Read-only with no setter: callers change the contents through Add, Clear and similar list
    /// methods instead of replacing the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.CostumePartData> parts_ = new pbc::RepeatedField<global::Pk2Proto.CostumePartData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.CostumePartData> Parts {
      get { return parts_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CostumeRenewalFeeAllMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CostumeRenewalFeeAllMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Succeeded != other.Succeeded) return false;
      if (CostumeId != other.CostumeId) return false;
      // RepeatedField equality compares the count and then each element in order, so the same
      // parts in a different order are unequal.
      if(!parts_.Equals(other.parts_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      if (CostumeId != 0) hash ^= CostumeId.GetHashCode();
      // The list hash is always mixed in, even when the list is empty; equal lists still hash
      // alike.
      hash ^= parts_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Succeeded != false) {
        output.WriteRawTag(8);
        output.WriteBool(Succeeded);
      }
      if (CostumeId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(CostumeId);
      }
      // Writes one tag-plus-length record per element; an empty list writes nothing.
      parts_.WriteTo(output, _repeated_parts_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Succeeded != false) {
        size += 1 + 1;
      }
      if (CostumeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CostumeId);
      }
      // Each element adds one tag byte, a varint length prefix and the element's own
      // CalculateSize.
      size += parts_.CalculateSize(_repeated_parts_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CostumeRenewalFeeAllMsg other) {
      if (other == null) {
        return;
      }
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
      if (other.CostumeId != 0) {
        CostumeId = other.CostumeId;
      }
      // Parts are appended, not replaced: merging a source with 2 parts into a message holding 2
      // parts leaves 4.
      parts_.Add(other.parts_);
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
            Succeeded = input.ReadBool();
            break;
          }
          case 16: {
            CostumeId = input.ReadUInt32();
            break;
          }
          case 26: {
            // Each occurrence of tag 26 reads one element and appends it, so the list builds up in
            // stream order.
            parts_.AddEntriesFrom(input, _repeated_parts_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds a costume's id, icon, name, two flags and lists of CostumePart and CostumeEffect. Unlike
  /// the two classes above, it carries no MessageId attribute.
  /// </summary>
  public sealed class Costume : pb::IMessage<Costume> {
    private static readonly pb::MessageParser<Costume> _parser = new pb::MessageParser<Costume>(() => new Costume());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Costume> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 65 in the GameReflection message list; it depends on the order of messages in that
      // schema.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[65]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Costume() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Costume(Costume other) : this() {
      costumeId_ = other.costumeId_;
      costumeIcon_ = other.costumeIcon_;
      // Both lists are cloned so the copy owns its own Parts and Effects; the strings are
      // immutable and can be shared.
      parts_ = other.parts_.Clone();
      effects_ = other.effects_.Clone();
      costumeName_ = other.costumeName_;
      costumeActive_ = other.costumeActive_;
      eventDrop_ = other.eventDrop_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Costume Clone() {
      return new Costume(this);
    }

    /// <summary>Field number for the "costumeId" field.</summary>
    public const int CostumeIdFieldNumber = 1;
    private uint costumeId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CostumeId {
      get { return costumeId_; }
      set {
        costumeId_ = value;
      }
    }

    /// <summary>Field number for the "costumeIcon" field.</summary>
    public const int CostumeIconFieldNumber = 2;
    /// <summary>
    /// Starts as an empty string rather than null, so the Length checks elsewhere never see null.
    /// </summary>
    private string costumeIcon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CostumeIcon {
      get { return costumeIcon_; }
      set {
        // CheckNotNull throws ArgumentNullException on null; use an empty string to clear the
        // field.
        costumeIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "parts" field.</summary>
    public const int PartsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3, length-delimited, read with the CostumePart parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.CostumePart> _repeated_parts_codec
        = pb::FieldCodec.ForMessage(26, global::Pk2Proto.CostumePart.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.CostumePart> parts_ = new pbc::RepeatedField<global::Pk2Proto.CostumePart>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.CostumePart> Parts {
      get { return parts_; }
    }

    /// <summary>Field number for the "effects" field.</summary>
    public const int EffectsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is (4 &lt;&lt; 3) | 2, field 4, length-delimited.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.CostumeEffect> _repeated_effects_codec
        = pb::FieldCodec.ForMessage(34, global::Pk2Proto.CostumeEffect.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.CostumeEffect> effects_ = new pbc::RepeatedField<global::Pk2Proto.CostumeEffect>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.CostumeEffect> Effects {
      get { return effects_; }
    }

    /// <summary>Field number for the "costumeName" field.</summary>
    public const int CostumeNameFieldNumber = 5;
    private string costumeName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CostumeName {
      get { return costumeName_; }
      set {
        costumeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "costumeActive" field.</summary>
    public const int CostumeActiveFieldNumber = 8;
    /// <summary>
    /// Field number 8, tag (8 &lt;&lt; 3) | 0 = 64. Field numbers 6 and 7 are not defined here, so
    /// such tags are skipped on read.
    /// </summary>
    private bool costumeActive_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool CostumeActive {
      get { return costumeActive_; }
      set {
        costumeActive_ = value;
      }
    }

    /// <summary>Field number for the "eventDrop" field.</summary>
    public const int EventDropFieldNumber = 9;
    /// <summary>
    /// Field number 9, tag (9 &lt;&lt; 3) | 0 = 72.
    /// </summary>
    private bool eventDrop_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool EventDrop {
      get { return eventDrop_; }
      set {
        eventDrop_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Costume);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Costume other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CostumeId != other.CostumeId) return false;
      // String comparison here is ordinal and case-sensitive.
      if (CostumeIcon != other.CostumeIcon) return false;
      if(!parts_.Equals(other.parts_)) return false;
      if(!effects_.Equals(other.effects_)) return false;
      if (CostumeName != other.CostumeName) return false;
      if (CostumeActive != other.CostumeActive) return false;
      if (EventDrop != other.EventDrop) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (CostumeId != 0) hash ^= CostumeId.GetHashCode();
      // An empty string is treated as absent and left out of the hash, matching how WriteTo skips
      // it.
      if (CostumeIcon.Length != 0) hash ^= CostumeIcon.GetHashCode();
      hash ^= parts_.GetHashCode();
      hash ^= effects_.GetHashCode();
      if (CostumeName.Length != 0) hash ^= CostumeName.GetHashCode();
      if (CostumeActive != false) hash ^= CostumeActive.GetHashCode();
      if (EventDrop != false) hash ^= EventDrop.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Output follows ascending field numbers, with the two lists written between the icon and
      // the name.
      if (CostumeId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(CostumeId);
      }
      if (CostumeIcon.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(CostumeIcon);
      }
      parts_.WriteTo(output, _repeated_parts_codec);
      effects_.WriteTo(output, _repeated_effects_codec);
      if (CostumeName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(CostumeName);
      }
      if (CostumeActive != false) {
        output.WriteRawTag(64);
        output.WriteBool(CostumeActive);
      }
      if (EventDrop != false) {
        output.WriteRawTag(72);
        output.WriteBool(EventDrop);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (CostumeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CostumeId);
      }
      if (CostumeIcon.Length != 0) {
        // ComputeStringSize counts the UTF-8 bytes plus their varint length prefix: "abc" gives 1
        // + 3 = 4, plus the tag byte for 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CostumeIcon);
      }
      size += parts_.CalculateSize(_repeated_parts_codec);
      size += effects_.CalculateSize(_repeated_effects_codec);
      if (CostumeName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CostumeName);
      }
      if (CostumeActive != false) {
        size += 1 + 1;
      }
      if (EventDrop != false) {
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Costume other) {
      if (other == null) {
        return;
      }
      if (other.CostumeId != 0) {
        CostumeId = other.CostumeId;
      }
      if (other.CostumeIcon.Length != 0) {
        CostumeIcon = other.CostumeIcon;
      }
      // Both lists append the source's elements; scalars and strings overwrite only when the
      // source value is non-default.
      parts_.Add(other.parts_);
      effects_.Add(other.effects_);
      if (other.CostumeName.Length != 0) {
        CostumeName = other.CostumeName;
      }
      if (other.CostumeActive != false) {
        CostumeActive = other.CostumeActive;
      }
      if (other.EventDrop != false) {
        EventDrop = other.EventDrop;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Tags arrive in any order on the wire; each case handles one, and lists grow by one element
      // per matching tag.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            CostumeId = input.ReadUInt32();
            break;
          }
          case 18: {
            CostumeIcon = input.ReadString();
            break;
          }
          case 26: {
            parts_.AddEntriesFrom(input, _repeated_parts_codec);
            break;
          }
          case 34: {
            effects_.AddEntriesFrom(input, _repeated_effects_codec);
            break;
          }
          case 42: {
            CostumeName = input.ReadString();
            break;
          }
          // Tag 64 is field 8; tag 72 below is field 9.
          case 64: {
            CostumeActive = input.ReadBool();
            break;
          }
          case 72: {
            EventDrop = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Describes one costume effect as an effect kind, an integer value and a text comment; Costume
  /// keeps these in its Effects list.
  /// </summary>
  public sealed class CostumeEffect : pb::IMessage<CostumeEffect> {
    private static readonly pb::MessageParser<CostumeEffect> _parser = new pb::MessageParser<CostumeEffect>(() => new CostumeEffect());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CostumeEffect> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 66 in the GameReflection message list; it depends on the order of messages in that
      // schema.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[66]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumeEffect() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumeEffect(CostumeEffect other) : this() {
      costumeEffect_ = other.costumeEffect_;
      effectValue_ = other.effectValue_;
      effectComment_ = other.effectComment_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumeEffect Clone() {
      return new CostumeEffect(this);
    }

    /// <summary>Field number for the "CostumeEffect" field.</summary>
    public const int CostumeEffect_FieldNumber = 1;
    /// <summary>
    /// NoneEffect is the default, and like any default it is neither written, hashed nor merged.
    /// </summary>
    private global::Pk2Proto.ECostumeEffect costumeEffect_ = global::Pk2Proto.ECostumeEffect.NoneEffect;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ECostumeEffect CostumeEffect_ {
      get { return costumeEffect_; }
      set {
        costumeEffect_ = value;
      }
    }

    /// <summary>Field number for the "effectValue" field.</summary>
    public const int EffectValueFieldNumber = 2;
    /// <summary>
    /// Written as int32; a negative value is sign-extended to a ten-byte varint.
    /// </summary>
    private int effectValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int EffectValue {
      get { return effectValue_; }
      set {
        effectValue_ = value;
      }
    }

    /// <summary>Field number for the "effectComment" field.</summary>
    public const int EffectCommentFieldNumber = 3;
    /// <summary>
    /// Empty by default; the setter rejects null.
    /// </summary>
    private string effectComment_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string EffectComment {
      get { return effectComment_; }
      set {
        effectComment_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CostumeEffect);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CostumeEffect other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CostumeEffect_ != other.CostumeEffect_) return false;
      if (EffectValue != other.EffectValue) return false;
      if (EffectComment != other.EffectComment) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only a kind other than NoneEffect changes the hash, matching the default skip in WriteTo.
      if (CostumeEffect_ != global::Pk2Proto.ECostumeEffect.NoneEffect) hash ^= CostumeEffect_.GetHashCode();
      if (EffectValue != 0) hash ^= EffectValue.GetHashCode();
      if (EffectComment.Length != 0) hash ^= EffectComment.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (CostumeEffect_ != global::Pk2Proto.ECostumeEffect.NoneEffect) {
        output.WriteRawTag(8);
        // The enum is written as its underlying int value.
        output.WriteEnum((int) CostumeEffect_);
      }
      if (EffectValue != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(EffectValue);
      }
      if (EffectComment.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(EffectComment);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (CostumeEffect_ != global::Pk2Proto.ECostumeEffect.NoneEffect) {
        // One tag byte plus the varint size of the enum's int value.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CostumeEffect_);
      }
      if (EffectValue != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EffectValue);
      }
      if (EffectComment.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EffectComment);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CostumeEffect other) {
      if (other == null) {
        return;
      }
      // A source whose kind is NoneEffect cannot reset a kind already set here.
      if (other.CostumeEffect_ != global::Pk2Proto.ECostumeEffect.NoneEffect) {
        CostumeEffect_ = other.CostumeEffect_;
      }
      if (other.EffectValue != 0) {
        EffectValue = other.EffectValue;
      }
      if (other.EffectComment.Length != 0) {
        EffectComment = other.EffectComment;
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
            // Assigned straight to the field; a number with no named ECostumeEffect member is kept
            // as the cast value rather than rejected.
            costumeEffect_ = (global::Pk2Proto.ECostumeEffect) input.ReadEnum();
            break;
          }
          case 16: {
            EffectValue = input.ReadInt32();
            break;
          }
          case 26: {
            // The setter is used here, so the null check still runs, though ReadString returns a
            // string in any case.
            EffectComment = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
