/*
 * Describes one skill's data as a flat protocol buffer message of fifteen scalar fields: two
 * unsigned integers, eight signed integers, four strings and one SkillType enum. All fields follow
 * proto3 rules, where zero or the empty string means unset. WriteTo and CalculateSize omit unset
 * fields, GetHashCode ignores them, and MergeFrom(SkillData) never copies them over a value
 * already present. String setters reject null, so the Length checks in those methods cannot hit a
 * null. Tags and field order match across WriteTo, CalculateSize and MergeFrom(CodedInputStream),
 * and CalculateSize must equal the byte count WriteTo produces.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  public sealed class SkillData : pb::IMessage<SkillData> {

    /// <summary>
    /// These strings start empty, not null, because the setters reject null and GetHashCode,
    /// WriteTo and CalculateSize read Length without a null check.
    /// </summary>
    private string name_ = "";
    private string icon_ = "";
    private string description_ = "";
    private string upgradeText_ = "";

    /// <summary>Field number for the "skill_id" field.</summary>
    public const int SkillIdFieldNumber = 1;
    /// <summary>
    /// Unsigned, so it is encoded with WriteUInt32; the signed fields use WriteInt32 instead.
    /// </summary>
    private uint skillId_;

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 2;

    /// <summary>Field number for the "max_level" field.</summary>
    public const int MaxLevelFieldNumber = 3;
    /// <summary>
    /// A negative value is not zero, so it still counts as present and is written.
    /// </summary>
    private int maxLevel_;

    /// <summary>Field number for the "trigger_type" field.</summary>
    public const int TriggerTypeFieldNumber = 4;
    /// <summary>
    /// A plain int, unlike turnType_, which is typed as SkillType.
    /// </summary>
    private int triggerType_;

    /// <summary>Field number for the "turn_type" field.</summary>
    public const int TurnTypeFieldNumber = 5;
    /// <summary>
    /// Zero is the default enum value and counts as unset.
    /// </summary>
    private global::Pk2Proto.SkillType turnType_ = 0;

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 6;

    /// <summary>Field number for the "quality" field.</summary>
    public const int QualityFieldNumber = 7;
    private int quality_;

    /// <summary>Field number for the "description" field.</summary>
    public const int DescriptionFieldNumber = 8;

    /// <summary>Field number for the "passion_cost" field.</summary>
    public const int PassionCostFieldNumber = 9;
    private int passionCost_;

    /// <summary>Field number for the "effect_inst_id" field.</summary>
    public const int EffectInstIdFieldNumber = 10;
    /// <summary>
    /// Unsigned like skillId_; written with WriteUInt32 under tag 80.
    /// </summary>
    private uint effectInstId_;

    /// <summary>Field number for the "stadiumLv" field.</summary>
    public const int StadiumLvFieldNumber = 11;
    private int stadiumLv_;

    /// <summary>Field number for the "bundle" field.</summary>
    public const int BundleFieldNumber = 12;
    private int bundle_;

    /// <summary>Field number for the "price_diamond" field.</summary>
    public const int PriceDiamondFieldNumber = 13;
    private int priceDiamond_;

    /// <summary>Field number for the "price_coin" field.</summary>
    public const int PriceCoinFieldNumber = 14;
    private int priceCoin_;

    /// <summary>Field number for the "upgrade_text" field.</summary>
    public const int UpgradeTextFieldNumber = 15;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SkillData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SkillData(SkillData other) : this() {
      // Every field is a value type or an immutable string, so copying each field gives a fully
      // independent copy.
      skillId_ = other.skillId_;
      name_ = other.name_;
      maxLevel_ = other.maxLevel_;
      triggerType_ = other.triggerType_;
      turnType_ = other.turnType_;
      icon_ = other.icon_;
      quality_ = other.quality_;
      description_ = other.description_;
      passionCost_ = other.passionCost_;
      effectInstId_ = other.effectInstId_;
      stadiumLv_ = other.stadiumLv_;
      bundle_ = other.bundle_;
      priceDiamond_ = other.priceDiamond_;
      priceCoin_ = other.priceCoin_;
      upgradeText_ = other.upgradeText_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SkillData> Parser {
      get { return _parser; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor at position 3 in the message list of
      // SkillReflection.Descriptor.
      get { return global::Pk2Proto.SkillReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SkillData Clone() {
      // Uses the copy constructor, so the result equals this message but shares no mutable state
      // with it.
      return new SkillData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SkillId {
      get { return skillId_; }
      set {
        skillId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // ProtoPreconditions.CheckNotNull throws ArgumentNullException on null; to clear Name,
        // assign an empty string.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxLevel {
      get { return maxLevel_; }
      set {
        maxLevel_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TriggerType {
      get { return triggerType_; }
      set {
        triggerType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.SkillType TurnType {
      get { return turnType_; }
      set {
        // Accepts any int cast to SkillType, including values with no named member; WriteTo writes
        // such values unchanged.
        turnType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Icon {
      get { return icon_; }
      set {
        // Same null check as Name; Icon is empty, never null, when unset.
        icon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Quality {
      get { return quality_; }
      set {
        quality_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PassionCost {
      get { return passionCost_; }
      set {
        passionCost_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EffectInstId {
      get { return effectInstId_; }
      set {
        effectInstId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StadiumLv {
      get { return stadiumLv_; }
      set {
        stadiumLv_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Bundle {
      get { return bundle_; }
      set {
        bundle_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PriceDiamond {
      get { return priceDiamond_; }
      set {
        priceDiamond_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PriceCoin {
      get { return priceCoin_; }
      set {
        priceCoin_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UpgradeText {
      get { return upgradeText_; }
      set {
        upgradeText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-SkillData argument becomes null through the as cast, and Equals(SkillData) then
      // returns false.
      return Equals(other as SkillData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SkillData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SkillId != other.SkillId) return false;
      // In C#, != on strings compares values ordinally, not references.
      if (Name != other.Name) return false;
      if (MaxLevel != other.MaxLevel) return false;
      if (TriggerType != other.TriggerType) return false;
      if (TurnType != other.TurnType) return false;
      if (Icon != other.Icon) return false;
      if (Quality != other.Quality) return false;
      if (Description != other.Description) return false;
      if (PassionCost != other.PassionCost) return false;
      if (EffectInstId != other.EffectInstId) return false;
      if (StadiumLv != other.StadiumLv) return false;
      if (Bundle != other.Bundle) return false;
      if (PriceDiamond != other.PriceDiamond) return false;
      if (PriceCoin != other.PriceCoin) return false;
      if (UpgradeText != other.UpgradeText) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hashes of the present fields. XOR can cancel:
      // Int32.GetHashCode returns the value itself, so MaxLevel 5 with Quality 5 gives 1 ^ 5 ^ 5 =
      // 1, the same hash as neither field being set.
      int hash = 1;
      if (SkillId != 0) hash ^= SkillId.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (MaxLevel != 0) hash ^= MaxLevel.GetHashCode();
      if (TriggerType != 0) hash ^= TriggerType.GetHashCode();
      if (TurnType != 0) hash ^= TurnType.GetHashCode();
      if (Icon.Length != 0) hash ^= Icon.GetHashCode();
      if (Quality != 0) hash ^= Quality.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (PassionCost != 0) hash ^= PassionCost.GetHashCode();
      if (EffectInstId != 0) hash ^= EffectInstId.GetHashCode();
      if (StadiumLv != 0) hash ^= StadiumLv.GetHashCode();
      if (Bundle != 0) hash ^= Bundle.GetHashCode();
      if (PriceDiamond != 0) hash ^= PriceDiamond.GetHashCode();
      if (PriceCoin != 0) hash ^= PriceCoin.GetHashCode();
      if (UpgradeText.Length != 0) hash ^= UpgradeText.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text through the protobuf JsonFormatter.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // For the varint wire type, a field's tag is its number shifted left by 3, so field 1 gives
      // 8, field 3 gives 24 and field 14 gives 112.
      if (SkillId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(SkillId);
      }
      if (Name.Length != 0) {
        // Strings use wire type 2 (length-delimited), so field 2 gives (2 << 3) | 2 = 18.
        // WriteString writes the UTF-8 byte length and then the bytes.
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (MaxLevel != 0) {
        output.WriteRawTag(24);
        // WriteInt32 sign-extends negative values, so a negative MaxLevel takes 10 bytes on the
        // wire.
        output.WriteInt32(MaxLevel);
      }
      if (TriggerType != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(TriggerType);
      }
      if (TurnType != 0) {
        output.WriteRawTag(40);
        // The enum is written as its int value, with the same encoding as an int32.
        output.WriteEnum((int) TurnType);
      }
      if (Icon.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Icon);
      }
      if (Quality != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Quality);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Description);
      }
      if (PassionCost != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(PassionCost);
      }
      if (EffectInstId != 0) {
        output.WriteRawTag(80);
        output.WriteUInt32(EffectInstId);
      }
      if (StadiumLv != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(StadiumLv);
      }
      if (Bundle != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(Bundle);
      }
      if (PriceDiamond != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(PriceDiamond);
      }
      if (PriceCoin != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(PriceCoin);
      }
      if (UpgradeText.Length != 0) {
        // Tag 122 is field 15, length-delimited: (15 << 3) | 2.
        output.WriteRawTag(122);
        output.WriteString(UpgradeText);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (SkillId != 0) {
        // Each present field costs one tag byte plus its value. One byte is enough because every
        // field number here is at most 15, and (15 << 3) | 2 = 122 stays below 128.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SkillId);
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes; for example, "abc" is 1
        // + 3 = 4 bytes, or 5 with the tag.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (MaxLevel != 0) {
        // A negative value counts as 10 bytes, matching WriteInt32.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxLevel);
      }
      if (TriggerType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TriggerType);
      }
      if (TurnType != 0) {
        // Sized like an int32, so a negative enum value would also count as 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) TurnType);
      }
      if (Icon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Icon);
      }
      if (Quality != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Quality);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (PassionCost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PassionCost);
      }
      if (EffectInstId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EffectInstId);
      }
      if (StadiumLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StadiumLv);
      }
      if (Bundle != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Bundle);
      }
      if (PriceDiamond != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PriceDiamond);
      }
      if (PriceCoin != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PriceCoin);
      }
      if (UpgradeText.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UpgradeText);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SkillData other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a source with SkillId 0 keeps this message's id;
      // merging cannot reset a field to zero or to the empty string.
      if (other.SkillId != 0) {
        SkillId = other.SkillId;
      }
      if (other.Name.Length != 0) {
        // Goes through the setter, which cannot throw here because other.Name is never null.
        Name = other.Name;
      }
      if (other.MaxLevel != 0) {
        MaxLevel = other.MaxLevel;
      }
      if (other.TriggerType != 0) {
        TriggerType = other.TriggerType;
      }
      if (other.TurnType != 0) {
        TurnType = other.TurnType;
      }
      if (other.Icon.Length != 0) {
        Icon = other.Icon;
      }
      if (other.Quality != 0) {
        Quality = other.Quality;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.PassionCost != 0) {
        PassionCost = other.PassionCost;
      }
      if (other.EffectInstId != 0) {
        EffectInstId = other.EffectInstId;
      }
      if (other.StadiumLv != 0) {
        StadiumLv = other.StadiumLv;
      }
      if (other.Bundle != 0) {
        Bundle = other.Bundle;
      }
      if (other.PriceDiamond != 0) {
        PriceDiamond = other.PriceDiamond;
      }
      if (other.PriceCoin != 0) {
        PriceCoin = other.PriceCoin;
      }
      if (other.UpgradeText.Length != 0) {
        UpgradeText = other.UpgradeText;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of input. When the same field appears twice, the
      // later value overwrites the earlier one, so the last one wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and not stored, so they are lost on re-serializing.
            input.SkipLastField();
            break;
          case 8: {
            SkillId = input.ReadUInt32();
            break;
          }
          case 18: {
            // ReadString decodes length-prefixed UTF-8 bytes and returns a string, so the setter's
            // null check passes.
            Name = input.ReadString();
            break;
          }
          case 24: {
            MaxLevel = input.ReadInt32();
            break;
          }
          case 32: {
            TriggerType = input.ReadInt32();
            break;
          }
          case 40: {
            // Writes the field directly, bypassing the property; any int read is cast to
            // SkillType, even one with no named member.
            turnType_ = (global::Pk2Proto.SkillType) input.ReadEnum();
            break;
          }
          case 50: {
            Icon = input.ReadString();
            break;
          }
          case 56: {
            Quality = input.ReadInt32();
            break;
          }
          case 66: {
            Description = input.ReadString();
            break;
          }
          case 72: {
            PassionCost = input.ReadInt32();
            break;
          }
          case 80: {
            EffectInstId = input.ReadUInt32();
            break;
          }
          case 88: {
            StadiumLv = input.ReadInt32();
            break;
          }
          case 96: {
            Bundle = input.ReadInt32();
            break;
          }
          case 104: {
            PriceDiamond = input.ReadInt32();
            break;
          }
          case 112: {
            PriceCoin = input.ReadInt32();
            break;
          }
          case 122: {
            // Tag 122 is the last case; 15 is the highest field number this message reads.
            UpgradeText = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Each parse starts from a fresh SkillData with every field at its default and fills it
    /// through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<SkillData> _parser = new pb::MessageParser<SkillData>(() => new SkillData());
  }

}

#endregion Designer generated code
