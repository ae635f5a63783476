/*
 * Carries an equip upgrade as a protobuf message. It has an equip id, a fragment cost, a failed
 * flag, a convert-to-coin flag and a coin count. All five are scalars where zero or false means
 * unset, so WriteTo and CalculateSize omit them, GetHashCode skips them and MergeFrom(other) never
 * copies them. WriteTo and CalculateSize must treat each field the same way, because the size is
 * used as a length prefix. Parsing assigns each field on its tag, so the last value read wins.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  ///装备升级
  ///</summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpEquipUpgrade)]
  public sealed class UpgradeEquipMsg : pb::IMessage<UpgradeEquipMsg> {
    /// <summary>
    /// Shared parser; each parse starts from an empty instance.
    /// </summary>
    private static readonly pb::MessageParser<UpgradeEquipMsg> _parser = new pb::MessageParser<UpgradeEquipMsg>(() => new UpgradeEquipMsg());
    public static pb::MessageParser<UpgradeEquipMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 34 in the reflection class's message list, which depends on declaration order.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[34]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public UpgradeEquipMsg() {
    }

    public UpgradeEquipMsg(UpgradeEquipMsg other) : this() {
      // All five fields are value types, so assignment copies them fully.
      equipId_ = other.equipId_;
      costFragmentCount_ = other.costFragmentCount_;
      failed_ = other.failed_;
      toCoin_ = other.toCoin_;
      toCoinCount_ = other.toCoinCount_;
    }

    public UpgradeEquipMsg Clone() {
      return new UpgradeEquipMsg(this);
    }

    /// <summary>Field number for the "EquipId" field.</summary>
    public const int EquipIdFieldNumber = 1;
    private uint equipId_;
    public uint EquipId {
      get { return equipId_; }
      set {
        equipId_ = value;
      }
    }

    /// <summary>Field number for the "CostFragmentCount" field.</summary>
    public const int CostFragmentCountFieldNumber = 2;
    /// <summary>
    /// Signed, unlike EquipId, so it is written with WriteInt32 and can hold negative values.
    /// </summary>
    private int costFragmentCount_;
    public int CostFragmentCount {
      get { return costFragmentCount_; }
      set {
        costFragmentCount_ = value;
      }
    }

    /// <summary>Field number for the "Failed" field.</summary>
    public const int FailedFieldNumber = 3;
    private bool failed_;
    public bool Failed {
      get { return failed_; }
      set {
        failed_ = value;
      }
    }

    /// <summary>Field number for the "ToCoin" field.</summary>
    public const int ToCoinFieldNumber = 4;
    /// <summary>
    /// false is the default and is not written to the wire, so "keep" and "unset" look the same to
    /// a reader.
    /// </summary>
    private bool toCoin_;
    /// <summary>
    ///如果装备满级 可以转为金币
    ///true 转为金币  false 继续保留
    /// </summary>
    public bool ToCoin {
      get { return toCoin_; }
      set {
        toCoin_ = value;
      }
    }

    /// <summary>Field number for the "ToCoinCount" field.</summary>
    public const int ToCoinCountFieldNumber = 5;
    /// <summary>
    /// Signed like CostFragmentCount; 0 is the unset value and is not written.
    /// </summary>
    private int toCoinCount_;
    /// <summary>
    ///转为金币的数量
    /// </summary>
    public int ToCoinCount {
      get { return toCoinCount_; }
      set {
        toCoinCount_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as UpgradeEquipMsg);
    }

    public bool Equals(UpgradeEquipMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (EquipId != other.EquipId) return false;
      if (CostFragmentCount != other.CostFragmentCount) return false;
      if (Failed != other.Failed) return false;
      if (ToCoin != other.ToCoin) return false;
      if (ToCoinCount != other.ToCoinCount) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (EquipId != 0) hash ^= EquipId.GetHashCode();
      // Only non-default fields are XORed in, so a default message hashes to 1.
      if (CostFragmentCount != 0) hash ^= CostFragmentCount.GetHashCode();
      if (Failed != false) hash ^= Failed.GetHashCode();
      if (ToCoin != false) hash ^= ToCoin.GetHashCode();
      if (ToCoinCount != 0) hash ^= ToCoinCount.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Tags 8, 16, 24, 32 and 40 are fields 1 to 5 shifted left three bits with wire type 0
      // (varint), written in field order.
      if (EquipId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(EquipId);
      }
      if (CostFragmentCount != 0) {
        output.WriteRawTag(16);
        // Written as a varint: a non-negative count takes 1 to 5 bytes, but a negative one is
        // sign-extended to 10 bytes.
        output.WriteInt32(CostFragmentCount);
      }
      if (Failed != false) {
        output.WriteRawTag(24);
        output.WriteBool(Failed);
      }
      if (ToCoin != false) {
        output.WriteRawTag(32);
        output.WriteBool(ToCoin);
      }
      if (ToCoinCount != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(ToCoinCount);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (EquipId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EquipId);
      }
      if (CostFragmentCount != 0) {
        // For example, a cost of 5 gives 1 + 1 = 2 bytes, while a cost of -1 gives 1 + 10 = 11,
        // matching what WriteInt32 emits.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CostFragmentCount);
      }
      if (Failed != false) {
        // Each true bool costs one tag byte and one value byte; false costs nothing.
        size += 1 + 1;
      }
      if (ToCoin != false) {
        size += 1 + 1;
      }
      if (ToCoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ToCoinCount);
      }
      return size;
    }

    public void MergeFrom(UpgradeEquipMsg other) {
      if (other == null) {
        return;
      }
      // Only non-default values in other overwrite ours, so a merge cannot reset a count to 0 or a
      // flag to false.
      if (other.EquipId != 0) {
        EquipId = other.EquipId;
      }
      if (other.CostFragmentCount != 0) {
        CostFragmentCount = other.CostFragmentCount;
      }
      if (other.Failed != false) {
        Failed = other.Failed;
      }
      if (other.ToCoin != false) {
        ToCoin = other.ToCoin;
      }
      if (other.ToCoinCount != 0) {
        ToCoinCount = other.ToCoinCount;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // Each known tag simply assigns, so later occurrences overwrite earlier ones.
            EquipId = input.ReadUInt32();
            break;
          }
          case 16: {
            CostFragmentCount = input.ReadInt32();
            break;
          }
          case 24: {
            Failed = input.ReadBool();
            break;
          }
          case 32: {
            // Any non-zero varint reads as true.
            ToCoin = input.ReadBool();
            break;
          }
          case 40: {
            // ReadInt32 reads the full varint, so the 10-byte form of a negative count decodes
            // back to the same negative value.
            ToCoinCount = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
