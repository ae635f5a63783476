/*
 * Holds an unsigned equip id together with a list of EquipAttribute messages, and serializes both
 * in protobuf binary form. The list reference is fixed but its contents can change. WriteTo,
 * CalculateSize and the stream MergeFrom all route the list through one shared codec for tag 18,
 * so entries are encoded, sized and parsed the same way. Merging appends list entries rather than
 * replacing them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  #region Messages
  public sealed class EquipAtrributeConfig : pb::IMessage<EquipAtrributeConfig> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipAtrributeConfig() {
    }

    /// <summary>
    /// Copies the id and clones the list, so the copy holds its own list object rather than sharing
    /// the source's.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipAtrributeConfig(EquipAtrributeConfig other) : this() {
      equipId_ = other.equipId_;
      equipAttribute_ = other.equipAttribute_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EquipAtrributeConfig> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[61]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipAtrributeConfig Clone() {
      return new EquipAtrributeConfig(this);
    }

    /// <summary>Field number for the "equipId" field.</summary>
    public const int EquipIdFieldNumber = 1;
    private uint equipId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EquipId {
      get { return equipId_; }
      set {
        equipId_ = value;
      }
    }

    /// <summary>Field number for the "equipAttribute" field.</summary>
    public const int EquipAttributeFieldNumber = 2;
    /// <summary>
    /// Codec for field 2. Tag 18 is (2 &lt;&lt; 3) | 2, a length-delimited entry, so each
    /// EquipAttribute is written under its own tag and read back with EquipAttribute.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.EquipAttribute> _repeated_equipAttribute_codec
        = pb::FieldCodec.ForMessage(18, global::Pk2Proto.EquipAttribute.Parser);
    /// <summary>
    /// Created once and never reassigned; callers change its contents through the getter, since
    /// there is no setter.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.EquipAttribute> equipAttribute_ = new pbc::RepeatedField<global::Pk2Proto.EquipAttribute>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.EquipAttribute> EquipAttribute {
      get { return equipAttribute_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as EquipAtrributeConfig);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EquipAtrributeConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (EquipId != other.EquipId) return false;
      // List equality compares elements pairwise in order, so the same attributes in a different
      // order are unequal.
      if(!equipAttribute_.Equals(other.equipAttribute_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (EquipId != 0) hash ^= EquipId.GetHashCode();
      // The list hash is folded in even when the list is empty, unlike the id, which is skipped at
      // 0.
      hash ^= equipAttribute_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (EquipId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(EquipId);
      }
      // An empty list writes nothing; otherwise each entry becomes its own tag-18 record, length
      // prefix included.
      equipAttribute_.WriteTo(output, _repeated_equipAttribute_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (EquipId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EquipId);
      }
      size += equipAttribute_.CalculateSize(_repeated_equipAttribute_codec);
      return size;
    }

    /// <summary>
    /// Appends other's entries after the current ones without removing duplicates, so merging the
    /// same config twice doubles the list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EquipAtrributeConfig other) {
      if (other == null) {
        return;
      }
      if (other.EquipId != 0) {
        EquipId = other.EquipId;
      }
      equipAttribute_.Add(other.equipAttribute_);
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
            EquipId = input.ReadUInt32();
            break;
          }
          // Each tag-18 occurrence adds to the list, so entries still accumulate in wire order
          // when the id appears between them.
          case 18: {
            equipAttribute_.AddEntriesFrom(input, _repeated_equipAttribute_codec);
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<EquipAtrributeConfig> _parser = new pb::MessageParser<EquipAtrributeConfig>(() => new EquipAtrributeConfig());
  }

  #endregion


}

#endregion Designer generated code
