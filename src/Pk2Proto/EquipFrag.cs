/*
 * EquipFrag is a message for the protobuf wire format that holds a uint id, five int32 counts, a
 * bool flag and an optional nested OwnedEquip. Parsing goes through Parser into
 * MergeFrom(CodedInputStream), which sets one field per known tag. Serializing goes through
 * CalculateSize and WriteTo, which skip any field at its zero, false or null default, using the
 * same checks. The nested OwnedEquip is copied, compared, merged and sized through its own message
 * methods.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>装备碎片信息</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class EquipFrag : pb::IMessage<EquipFrag> {
    /// <summary>
    /// Shared parser whose factory makes an empty EquipFrag for each parse.
    /// </summary>
    private static readonly pb::MessageParser<EquipFrag> _parser = new pb::MessageParser<EquipFrag>(() => new EquipFrag());

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public EquipFrag() {
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public EquipFrag(EquipFrag other) : this() {
      // The scalar fields are copied by value. Only the nested equip needs a clone to keep the
      // copy independent.
      equipId_ = other.equipId_;
      lastFragCount_ = other.lastFragCount_;
      fragCount_ = other.fragCount_;
      frag2CoinCount_ = other.frag2CoinCount_;
      totalCoinCount_ = other.totalCoinCount_;
      lastCoinCount_ = other.lastCoinCount_;
      isNew_ = other.isNew_;
      // Clones equip only when present, so a copy of a message without equip also has none.
      equip_ = other.equip_ != null ? other.equip_.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<EquipFrag> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is chosen by position in GameReflection's message list, so it depends on
      // the order there.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[96]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public EquipFrag Clone() {
      return new EquipFrag(this);
    }

    /// <summary>Field number for the "equip_id" field.</summary>
    public const int EquipIdFieldNumber = 1;
    /// <summary>
    /// Unsigned, so it is written with WriteUInt32. Its varint never takes more than 5 bytes,
    /// unlike a negative int32, which takes 10.
    /// </summary>
    private uint equipId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint EquipId {
      get { return equipId_; }
      set {
        equipId_ = value;
      }
    }

    /// <summary>Field number for the "last_frag_count" field.</summary>
    public const int LastFragCountFieldNumber = 2;
    private int lastFragCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int LastFragCount {
      get { return lastFragCount_; }
      set {
        lastFragCount_ = value;
      }
    }

    /// <summary>Field number for the "frag_count" field.</summary>
    public const int FragCountFieldNumber = 3;
    private int fragCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int FragCount {
      get { return fragCount_; }
      set {
        fragCount_ = value;
      }
    }

    /// <summary>Field number for the "frag2_coin_count" field.</summary>
    public const int Frag2CoinCountFieldNumber = 4;
    private int frag2CoinCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Frag2CoinCount {
      get { return frag2CoinCount_; }
      set {
        frag2CoinCount_ = value;
      }
    }

    /// <summary>Field number for the "total_coin_count" field.</summary>
    public const int TotalCoinCountFieldNumber = 5;
    private int totalCoinCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int TotalCoinCount {
      get { return totalCoinCount_; }
      set {
        totalCoinCount_ = value;
      }
    }

    /// <summary>Field number for the "last_coin_count" field.</summary>
    public const int LastCoinCountFieldNumber = 6;
    private int lastCoinCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int LastCoinCount {
      get { return lastCoinCount_; }
      set {
        lastCoinCount_ = value;
      }
    }

    /// <summary>Field number for the "is_new" field.</summary>
    public const int IsNewFieldNumber = 7;
    /// <summary>
    /// False is the default and counts as unset: it is not written, hashed or merged.
    /// </summary>
    private bool isNew_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool IsNew {
      get { return isNew_; }
      set {
        isNew_ = value;
      }
    }

    /// <summary>Field number for the "equip" field.</summary>
    public const int EquipFieldNumber = 8;
    /// <summary>
    /// Null means absent. WriteTo, CalculateSize, GetHashCode and both merges check for it first.
    /// </summary>
    private global::Pk2Proto.OwnedEquip equip_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Pk2Proto.OwnedEquip Equip {
      get { return equip_; }
      set {
        // Keeps the caller's reference without copying, so later changes to that OwnedEquip show
        // up in this message.
        equip_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as EquipFrag);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(EquipFrag other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (EquipId != other.EquipId) return false;
      if (LastFragCount != other.LastFragCount) return false;
      if (FragCount != other.FragCount) return false;
      if (Frag2CoinCount != other.Frag2CoinCount) return false;
      if (TotalCoinCount != other.TotalCoinCount) return false;
      if (LastCoinCount != other.LastCoinCount) return false;
      if (IsNew != other.IsNew) return false;
      // object.Equals handles null on either side: two absent equips are equal, and absent against
      // present is not.
      if (!object.Equals(Equip, other.Equip)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that differ from their defaults, so an empty
      // message hashes to 1.
      int hash = 1;
      if (EquipId != 0) hash ^= EquipId.GetHashCode();
      if (LastFragCount != 0) hash ^= LastFragCount.GetHashCode();
      if (FragCount != 0) hash ^= FragCount.GetHashCode();
      if (Frag2CoinCount != 0) hash ^= Frag2CoinCount.GetHashCode();
      if (TotalCoinCount != 0) hash ^= TotalCoinCount.GetHashCode();
      if (LastCoinCount != 0) hash ^= LastCoinCount.GetHashCode();
      if (IsNew != false) hash ^= IsNew.GetHashCode();
      if (equip_ != null) hash ^= Equip.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written only when it differs from its default, in ascending field number,
      // using the same checks as CalculateSize.
      if (EquipId != 0) {
        output.WriteRawTag(8);
        // Varint after tag byte 8. Example: EquipId 200 takes 2 value bytes.
        output.WriteUInt32(EquipId);
      }
      if (LastFragCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(LastFragCount);
      }
      if (FragCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(FragCount);
      }
      if (Frag2CoinCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Frag2CoinCount);
      }
      if (TotalCoinCount != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(TotalCoinCount);
      }
      if (LastCoinCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(LastCoinCount);
      }
      if (IsNew != false) {
        output.WriteRawTag(56);
        // 56 is (7 << 3) | 0, a varint. Only true reaches this line, so it is always one byte.
        output.WriteBool(IsNew);
      }
      if (equip_ != null) {
        // 66 is (8 << 3) | 2. The nested OwnedEquip is written with a length prefix.
        output.WriteRawTag(66);
        output.WriteMessage(Equip);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (EquipId != 0) {
        // Example: EquipId 200 gives 1 tag byte + 2 varint bytes = 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EquipId);
      }
      if (LastFragCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastFragCount);
      }
      if (FragCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FragCount);
      }
      if (Frag2CoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Frag2CoinCount);
      }
      if (TotalCoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalCoinCount);
      }
      if (LastCoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastCoinCount);
      }
      if (IsNew != false) {
        // One tag byte plus one byte for true.
        size += 1 + 1;
      }
      if (equip_ != null) {
        // One tag byte plus the nested message size, which includes its length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Equip);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(EquipFrag other) {
      if (other == null) {
        return;
      }
      // A zero in other counts as unset, so merging cannot clear a count back to 0.
      if (other.EquipId != 0) {
        EquipId = other.EquipId;
      }
      if (other.LastFragCount != 0) {
        LastFragCount = other.LastFragCount;
      }
      if (other.FragCount != 0) {
        FragCount = other.FragCount;
      }
      if (other.Frag2CoinCount != 0) {
        Frag2CoinCount = other.Frag2CoinCount;
      }
      if (other.TotalCoinCount != 0) {
        TotalCoinCount = other.TotalCoinCount;
      }
      if (other.LastCoinCount != 0) {
        LastCoinCount = other.LastCoinCount;
      }
      // Only true is copied, so merging can set IsNew but never clear it.
      if (other.IsNew != false) {
        IsNew = other.IsNew;
      }
      // A present equip merges into ours, created if missing, rather than replacing it. An absent
      // one leaves ours as it is.
      if (other.equip_ != null) {
        if (equip_ == null) {
          equip_ = new global::Pk2Proto.OwnedEquip();
        }
        Equip.MergeFrom(other.Equip);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input. For a scalar seen twice, the
      // last value read is kept.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and their data is not kept.
            input.SkipLastField();
            break;
          case 8: {
            EquipId = input.ReadUInt32();
            break;
          }
          case 16: {
            LastFragCount = input.ReadInt32();
            break;
          }
          case 24: {
            FragCount = input.ReadInt32();
            break;
          }
          case 32: {
            Frag2CoinCount = input.ReadInt32();
            break;
          }
          case 40: {
            TotalCoinCount = input.ReadInt32();
            break;
          }
          case 48: {
            LastCoinCount = input.ReadInt32();
            break;
          }
          case 56: {
            IsNew = input.ReadBool();
            break;
          }
          case 66: {
            // Repeated occurrences of tag 66 merge into the same OwnedEquip instead of replacing
            // it.
            if (equip_ == null) {
              equip_ = new global::Pk2Proto.OwnedEquip();
            }
            input.ReadMessage(equip_);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
