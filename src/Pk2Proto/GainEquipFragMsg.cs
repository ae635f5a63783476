/*
 * Carries a list of equips with their fragments as a protobuf message. The message has one
 * repeated field of OwnedEquip, the same element type as AllEquipDataMsg's equip list. Reading
 * appends each tag-10 record. WriteTo and CalculateSize use the same codec, so the computed size
 * matches the bytes written.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  ///获得装备碎片
  ///</summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpEquipGainFragment)]
  public sealed class GainEquipFragMsg : pb::IMessage<GainEquipFragMsg> {
    /// <summary>
    /// Shared parser; each parse starts from a new empty instance.
    /// </summary>
    private static readonly pb::MessageParser<GainEquipFragMsg> _parser = new pb::MessageParser<GainEquipFragMsg>(() => new GainEquipFragMsg());
    public static pb::MessageParser<GainEquipFragMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 36 in the reflection class's message list, which depends on declaration order.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[36]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public GainEquipFragMsg() {
    }

    public GainEquipFragMsg(GainEquipFragMsg other) : this() {
      equips_ = other.equips_.Clone();
    }

    public GainEquipFragMsg Clone() {
      return new GainEquipFragMsg(this);
    }

    /// <summary>Field number for the "Equips" field.</summary>
    public const int EquipsFieldNumber = 1;
    private static readonly pb::FieldCodec<global::Pk2Proto.OwnedEquip> _repeated_equips_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.OwnedEquip.Parser);
    /// <summary>
    /// Readonly and created with the object, so it is never null. The codec's tag 10 is field 1
    /// with wire type 2 (1 &lt;&lt; 3 | 2).
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.OwnedEquip> equips_ = new pbc::RepeatedField<global::Pk2Proto.OwnedEquip>();
    public pbc::RepeatedField<global::Pk2Proto.OwnedEquip> Equips {
      get { return equips_; }
    }

    public override bool Equals(object other) {
      return Equals(other as GainEquipFragMsg);
    }

    public bool Equals(GainEquipFragMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equal only if both lists hold equal elements in the same order.
      if(!equips_.Equals(other.equips_)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // An empty list still contributes its hash, which is XORed with the starting value of 1.
      hash ^= equips_.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Each element is written as tag 10, its length and its bytes. An empty list writes nothing.
      equips_.WriteTo(output, _repeated_equips_codec);
    }

    public int CalculateSize() {
      int size = 0;
      // Has to match what WriteTo emits, because an enclosing message writes this number as the
      // length prefix.
      size += equips_.CalculateSize(_repeated_equips_codec);
      return size;
    }

    public void MergeFrom(GainEquipFragMsg other) {
      if (other == null) {
        return;
      }
      // Merging appends: 2 equips here plus 1 in other gives 3, and duplicates are kept.
      equips_.Add(other.equips_);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag yields 0 once the input or current limit is used up.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags other than 10 are skipped so that unknown fields do not stop the read.
            input.SkipLastField();
            break;
          case 10: {
            equips_.AddEntriesFrom(input, _repeated_equips_codec);
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
