/*
 * Holds one row of a base-appearance table as a protocol-buffer message. The row links its own id
 * to an AppearanceId and carries random and default flags, signed Rarity and CardCost values, a
 * Part, a Gender and an icon string. Reading goes through MergeFrom(CodedInputStream) or the
 * static Parser, and writing goes through WriteTo, with CalculateSize predicting its exact length.
 * As in Appearance, a field at its default (0, false, "", Gender.Female) is skipped when writing,
 * hashing and merging. The Gender type comes from Appearance.Types, so changing that enum changes
 * how this message encodes field 8.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// 베이스 외형 테이블 구조
  /// </summary>
  public sealed class BaseAppearance : pb::IMessage<BaseAppearance> {
    /// <summary>
    /// Static and shared; each parse starts from a new, empty BaseAppearance.
    /// </summary>
    private static readonly pb::MessageParser<BaseAppearance> _parser = new pb::MessageParser<BaseAppearance>(() => new BaseAppearance());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BaseAppearance() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BaseAppearance(BaseAppearance other) : this() {
      // Backs Clone. All fields are value types or immutable strings, so this copy is fully
      // independent; any new field must be added here too.
      baseAppearanceId_ = other.baseAppearanceId_;
      appearanceId_ = other.appearanceId_;
      isRandom_ = other.isRandom_;
      rarity_ = other.rarity_;
      cardCost_ = other.cardCost_;
      isDefault_ = other.isDefault_;
      part_ = other.part_;
      gender_ = other.gender_;
      icon_ = other.icon_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BaseAppearance> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 47 is this message's position in the reflection descriptor's MessageTypes list and
      // must track the declaration order there.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[47]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BaseAppearance Clone() {
      return new BaseAppearance(this);
    }

    /// <summary>Field number for the "BaseAppearanceId" field.</summary>
    public const int BaseAppearanceIdFieldNumber = 1;
    /// <summary>
    /// Fields 1 and 2 are both uint32 varints with tags 8 and 16. Nothing in this class checks that
    /// AppearanceId matches any Appearance.Id.
    /// </summary>
    private uint baseAppearanceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint BaseAppearanceId {
      get { return baseAppearanceId_; }
      set {
        baseAppearanceId_ = value;
      }
    }

    /// <summary>Field number for the "AppearanceId" field.</summary>
    public const int AppearanceIdFieldNumber = 2;
    private uint appearanceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AppearanceId {
      get { return appearanceId_; }
      set {
        appearanceId_ = value;
      }
    }

    /// <summary>Field number for the "IsRandom" field.</summary>
    public const int IsRandomFieldNumber = 3;
    private bool isRandom_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsRandom {
      get { return isRandom_; }
      set {
        isRandom_ = value;
      }
    }

    /// <summary>Field number for the "Rarity" field.</summary>
    public const int RarityFieldNumber = 4;
    /// <summary>
    /// Encoded as a plain int32 varint, not zigzag. A negative value such as -1 is sign-extended to
    /// 64 bits and takes 10 bytes, so CalculateSize adds 11 for it.
    /// </summary>
    private int rarity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Rarity {
      get { return rarity_; }
      set {
        rarity_ = value;
      }
    }

    /// <summary>Field number for the "CardCost" field.</summary>
    public const int CardCostFieldNumber = 5;
    private int cardCost_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CardCost {
      get { return cardCost_; }
      set {
        cardCost_ = value;
      }
    }

    /// <summary>Field number for the "IsDefault" field.</summary>
    public const int IsDefaultFieldNumber = 6;
    private bool isDefault_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsDefault {
      get { return isDefault_; }
      set {
        isDefault_ = value;
      }
    }

    /// <summary>Field number for the "Part" field.</summary>
    public const int PartFieldNumber = 7;
    /// <summary>
    /// Part is field 7 here but field 2 in Appearance, so the same C# enum travels under tag 56 in
    /// this message and tag 16 in that one.
    /// </summary>
    private global::Pk2Proto.Part part_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.Part Part {
      get { return part_; }
      set {
        part_ = value;
      }
    }

    /// <summary>Field number for the "Gender" field.</summary>
    public const int GenderFieldNumber = 8;
    /// <summary>
    /// Starts as Female, numeric 0, which is also what a message without field 8 decodes to.
    /// </summary>
    private global::Pk2Proto.Appearance.Types.Gender gender_ = global::Pk2Proto.Appearance.Types.Gender.Female;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.Appearance.Types.Gender Gender {
      get { return gender_; }
      set {
        gender_ = value;
      }
    }

    /// <summary>Field number for the "Icon" field.</summary>
    public const int IconFieldNumber = 9;
    private string icon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Icon {
      get { return icon_; }
      set {
        // Rejects null so that Length can be read without checks elsewhere; assign "" to clear.
        icon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BaseAppearance);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BaseAppearance other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Checks every field, defaults included, using ordinal string comparison for Icon; any
      // single difference makes the messages unequal.
      if (BaseAppearanceId != other.BaseAppearanceId) return false;
      if (AppearanceId != other.AppearanceId) return false;
      if (IsRandom != other.IsRandom) return false;
      if (Rarity != other.Rarity) return false;
      if (CardCost != other.CardCost) return false;
      if (IsDefault != other.IsDefault) return false;
      if (Part != other.Part) return false;
      if (Gender != other.Gender) return false;
      if (Icon != other.Icon) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Seeds with 1 and XORs in only non-default fields, so a field left at its default cannot
      // make two equal messages hash differently.
      int hash = 1;
      if (BaseAppearanceId != 0) hash ^= BaseAppearanceId.GetHashCode();
      if (AppearanceId != 0) hash ^= AppearanceId.GetHashCode();
      if (IsRandom != false) hash ^= IsRandom.GetHashCode();
      if (Rarity != 0) hash ^= Rarity.GetHashCode();
      if (CardCost != 0) hash ^= CardCost.GetHashCode();
      if (IsDefault != false) hash ^= IsDefault.GetHashCode();
      if (Part != 0) hash ^= Part.GetHashCode();
      // Written against Gender.Female rather than 0, but Female is 0, so this behaves like the
      // zero checks above.
      if (Gender != global::Pk2Proto.Appearance.Types.Gender.Female) hash ^= Gender.GetHashCode();
      if (Icon.Length != 0) hash ^= Icon.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes in field-number order with tags 8, 16, 24, …, 64 for the varint fields and 74 (9 <<
      // 3 | 2) for the length-prefixed Icon. All-default input produces no bytes.
      if (BaseAppearanceId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(BaseAppearanceId);
      }
      if (AppearanceId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(AppearanceId);
      }
      if (IsRandom != false) {
        output.WriteRawTag(24);
        output.WriteBool(IsRandom);
      }
      if (Rarity != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Rarity);
      }
      if (CardCost != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(CardCost);
      }
      if (IsDefault != false) {
        output.WriteRawTag(48);
        output.WriteBool(IsDefault);
      }
      if (Part != 0) {
        output.WriteRawTag(56);
        output.WriteEnum((int) Part);
      }
      if (Gender != global::Pk2Proto.Appearance.Types.Gender.Female) {
        output.WriteRawTag(64);
        output.WriteEnum((int) Gender);
      }
      if (Icon.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Icon);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must match WriteTo exactly. Every field number is below 16, so each present field costs 1
      // tag byte plus its value. For example, AppearanceId 5 adds 2, and Rarity -1 adds 11.
      int size = 0;
      if (BaseAppearanceId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(BaseAppearanceId);
      }
      if (AppearanceId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppearanceId);
      }
      if (IsRandom != false) {
        // One tag byte and one bool byte.
        size += 1 + 1;
      }
      if (Rarity != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rarity);
      }
      if (CardCost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CardCost);
      }
      if (IsDefault != false) {
        size += 1 + 1;
      }
      if (Part != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Part);
      }
      if (Gender != global::Pk2Proto.Appearance.Types.Gender.Female) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Gender);
      }
      if (Icon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Icon);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BaseAppearance other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default source values are copied, so merging cannot turn IsRandom or IsDefault
      // back to false, or Gender back to Female, once they are set.
      if (other.BaseAppearanceId != 0) {
        BaseAppearanceId = other.BaseAppearanceId;
      }
      if (other.AppearanceId != 0) {
        AppearanceId = other.AppearanceId;
      }
      if (other.IsRandom != false) {
        IsRandom = other.IsRandom;
      }
      if (other.Rarity != 0) {
        Rarity = other.Rarity;
      }
      if (other.CardCost != 0) {
        CardCost = other.CardCost;
      }
      if (other.IsDefault != false) {
        IsDefault = other.IsDefault;
      }
      if (other.Part != 0) {
        Part = other.Part;
      }
      if (other.Gender != global::Pk2Proto.Appearance.Types.Gender.Female) {
        Gender = other.Gender;
      }
      if (other.Icon.Length != 0) {
        Icon = other.Icon;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of the input. Repeated tags overwrite, so the
      // last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not handled below are read past and dropped, not stored.
            input.SkipLastField();
            break;
          case 8: {
            BaseAppearanceId = input.ReadUInt32();
            break;
          }
          case 16: {
            AppearanceId = input.ReadUInt32();
            break;
          }
          case 24: {
            IsRandom = input.ReadBool();
            break;
          }
          case 32: {
            Rarity = input.ReadInt32();
            break;
          }
          case 40: {
            CardCost = input.ReadInt32();
            break;
          }
          case 48: {
            IsDefault = input.ReadBool();
            break;
          }
          case 56: {
            // Writes the backing field directly, which is equivalent to using the unchecked Part
            // setter.
            part_ = (global::Pk2Proto.Part) input.ReadEnum();
            break;
          }
          case 64: {
            // The cast accepts any integer, so a number with no Gender member, such as 5, is
            // stored as is and written back unchanged.
            gender_ = (global::Pk2Proto.Appearance.Types.Gender) input.ReadEnum();
            break;
          }
          case 74: {
            Icon = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#endregion
