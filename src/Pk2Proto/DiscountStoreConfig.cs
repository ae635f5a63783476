/*
 * Holds a protobuf message of eight scalar fields (six int32 values, one string and one float) and
 * encodes it to and from the protobuf wire format. Values come in through
 * MergeFrom(CodedInputStream), which reads tag by tag, or through MergeFrom(other), which copies
 * only the non-default fields. WriteTo and CalculateSize walk the same fields in the same order
 * and skip the same default values, so a change to one must be mirrored in the other or the
 * computed size will not match the bytes written. Equals, GetHashCode and Clone cover every field,
 * and ToString gives a JSON diagnostic form.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  #region Messages
  /// <summary>
  /// Chi tiết gói giảm giá
  /// </summary>
  public sealed class DiscountStoreConfig : pb::IMessage<DiscountStoreConfig> {
    /// <summary>
    /// The shared parser builds an empty instance with the factory lambda, then fills it by merging
    /// from the input, so every parsed message starts from all-default fields.
    /// </summary>
    private static readonly pb::MessageParser<DiscountStoreConfig> _parser = new pb::MessageParser<DiscountStoreConfig>(() => new DiscountStoreConfig());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DiscountStoreConfig> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the descriptor by position in the file-level descriptor's message list, so the
      // index must match where this message sits in the schema.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[129]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DiscountStoreConfig() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DiscountStoreConfig(DiscountStoreConfig other) : this() {
      typeId_ = other.typeId_;
      type_ = other.type_;
      minAmount_ = other.minAmount_;
      maxAmount_ = other.maxAmount_;
      minOff_ = other.minOff_;
      maxOff_ = other.maxOff_;
      backupPriceGem_ = other.backupPriceGem_;
      backupPriceCoin_ = other.backupPriceCoin_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DiscountStoreConfig Clone() {
      return new DiscountStoreConfig(this);
    }

    /// <summary>Field number for the "type_id" field.</summary>
    public const int TypeIdFieldNumber = 1;
    private int typeId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeId {
      get { return typeId_; }
      set {
        typeId_ = value;
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string rather than null, so Type.Length can be read without a null
    /// check; the setter rejects null with an ArgumentNullException.
    /// </summary>
    private string type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Type {
      get { return type_; }
      set {
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "min_amount" field.</summary>
    public const int MinAmountFieldNumber = 3;
    private int minAmount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MinAmount {
      get { return minAmount_; }
      set {
        minAmount_ = value;
      }
    }

    /// <summary>Field number for the "max_amount" field.</summary>
    public const int MaxAmountFieldNumber = 4;
    private int maxAmount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxAmount {
      get { return maxAmount_; }
      set {
        maxAmount_ = value;
      }
    }

    /// <summary>Field number for the "min_off" field.</summary>
    public const int MinOffFieldNumber = 5;
    private int minOff_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MinOff {
      get { return minOff_; }
      set {
        minOff_ = value;
      }
    }

    /// <summary>Field number for the "max_off" field.</summary>
    public const int MaxOffFieldNumber = 6;
    private int maxOff_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxOff {
      get { return maxOff_; }
      set {
        maxOff_ = value;
      }
    }

    /// <summary>Field number for the "backup_price_gem" field.</summary>
    public const int BackupPriceGemFieldNumber = 7;
    private float backupPriceGem_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float BackupPriceGem {
      get { return backupPriceGem_; }
      set {
        backupPriceGem_ = value;
      }
    }

    /// <summary>Field number for the "backup_price_coin" field.</summary>
    public const int BackupPriceCoinFieldNumber = 8;
    private int backupPriceCoin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BackupPriceCoin {
      get { return backupPriceCoin_; }
      set {
        backupPriceCoin_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DiscountStoreConfig);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DiscountStoreConfig other) {
      // The null check comes first, so Equals(object) also returns false for objects of other
      // types, which the cast turns into null.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The fields are compared one at a time in declaration order, and the method returns false
      // at the first mismatch.
      if (TypeId != other.TypeId) return false;
      if (Type != other.Type) return false;
      if (MinAmount != other.MinAmount) return false;
      if (MaxAmount != other.MaxAmount) return false;
      if (MinOff != other.MinOff) return false;
      if (MaxOff != other.MaxOff) return false;
      if (BackupPriceGem != other.BackupPriceGem) return false;
      if (BackupPriceCoin != other.BackupPriceCoin) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-default fields, so a message with every field at its
      // default hashes to 1. Equal messages have equal fields, so they always get equal hashes.
      int hash = 1;
      if (TypeId != 0) hash ^= TypeId.GetHashCode();
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (MinAmount != 0) hash ^= MinAmount.GetHashCode();
      if (MaxAmount != 0) hash ^= MaxAmount.GetHashCode();
      if (MinOff != 0) hash ^= MinOff.GetHashCode();
      if (MaxOff != 0) hash ^= MaxOff.GetHashCode();
      if (BackupPriceGem != 0F) hash ^= BackupPriceGem.GetHashCode();
      if (BackupPriceCoin != 0) hash ^= BackupPriceCoin.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written only when it differs from its default, so defaults take no bytes on
      // the wire. A tag is the field number shifted left by 3, OR'd with the wire type: type_id is
      // field 1 as a varint, giving (1 << 3) | 0 = 8, and type is field 2, length-delimited,
      // giving (2 << 3) | 2 = 18.
      if (TypeId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(TypeId);
      }
      if (Type.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Type);
      }
      if (MinAmount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(MinAmount);
      }
      if (MaxAmount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(MaxAmount);
      }
      if (MinOff != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(MinOff);
      }
      if (MaxOff != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(MaxOff);
      }
      if (BackupPriceGem != 0F) {
        // 61 is (7 << 3) | 5, the fixed32 wire type, so the float is written as four raw bytes
        // instead of a varint.
        output.WriteRawTag(61);
        output.WriteFloat(BackupPriceGem);
      }
      if (BackupPriceCoin != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(BackupPriceCoin);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Every field number is below 16, so each tag fits in one byte, which is the 1 added per
      // field. For example, TypeId = 300 takes a 2-byte varint, giving 3 bytes in total, while a
      // negative int32 is sign-extended to a 10-byte varint.
      if (TypeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TypeId);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (MinAmount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinAmount);
      }
      if (MaxAmount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxAmount);
      }
      if (MinOff != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinOff);
      }
      if (MaxOff != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxOff);
      }
      if (BackupPriceGem != 0F) {
        // A float always takes 4 bytes after its tag, whatever its value.
        size += 1 + 4;
      }
      if (BackupPriceCoin != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BackupPriceCoin);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DiscountStoreConfig other) {
      // Merging from null leaves this instance unchanged and does not throw.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite the fields here, so a zero or an empty string in other
      // can never clear a value already set on this instance.
      if (other.TypeId != 0) {
        TypeId = other.TypeId;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.MinAmount != 0) {
        MinAmount = other.MinAmount;
      }
      if (other.MaxAmount != 0) {
        MaxAmount = other.MaxAmount;
      }
      if (other.MinOff != 0) {
        MinOff = other.MinOff;
      }
      if (other.MaxOff != 0) {
        MaxOff = other.MaxOff;
      }
      if (other.BackupPriceGem != 0F) {
        BackupPriceGem = other.BackupPriceGem;
      }
      if (other.BackupPriceCoin != 0) {
        BackupPriceCoin = other.BackupPriceCoin;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Tags are matched as whole
      // numbers, so a known field number arriving with an unexpected wire type falls through to
      // default.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are skipped, so their data is dropped and is not written back out
            // by WriteTo.
            input.SkipLastField();
            break;
          case 8: {
            // Each case assigns straight to the property, so if a field appears more than once in
            // the input, its last value wins.
            TypeId = input.ReadInt32();
            break;
          }
          case 18: {
            Type = input.ReadString();
            break;
          }
          case 24: {
            MinAmount = input.ReadInt32();
            break;
          }
          case 32: {
            MaxAmount = input.ReadInt32();
            break;
          }
          case 40: {
            MinOff = input.ReadInt32();
            break;
          }
          case 48: {
            MaxOff = input.ReadInt32();
            break;
          }
          case 61: {
            // The tag is 61, the fixed32 form of field 7, which matches what WriteTo emits for
            // BackupPriceGem.
            BackupPriceGem = input.ReadFloat();
            break;
          }
          case 64: {
            BackupPriceCoin = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion
}

#endregion Designer generated code
