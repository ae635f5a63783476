/*
 * Holds all equipment data as one protobuf message. It has a list of owned equips, a list of owned
 * base appearances and one optional in-use base appearance. Parsing runs through
 * MergeFrom(CodedInputStream), which sends each wire tag to its field. Serialization runs through
 * CalculateSize and WriteTo, which must produce the same byte count. The copy constructor, Equals,
 * GetHashCode, both MergeFrom overloads, WriteTo and CalculateSize each handle the same three
 * fields, so a new field has to be added to every one of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  ///所有的装备数据
  ///</summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpEquipAllData)]
  public sealed class AllEquipDataMsg : pb::IMessage<AllEquipDataMsg> {
    /// <summary>
    /// One shared parser for the type; for each parse it builds a new empty instance and merges the
    /// input into it.
    /// </summary>
    private static readonly pb::MessageParser<AllEquipDataMsg> _parser = new pb::MessageParser<AllEquipDataMsg>(() => new AllEquipDataMsg());
    public static pb::MessageParser<AllEquipDataMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 33 is this message's position in the descriptor list of the reflection class, so it
      // depends on declaration order.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[33]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public AllEquipDataMsg() {
    }

    public AllEquipDataMsg(AllEquipDataMsg other) : this() {
      ownedEquips_ = other.ownedEquips_.Clone();
      ownedBaseAppearance_ = other.ownedBaseAppearance_.Clone();
      // The sub-message is cloned only when present, so an absent value stays null in the copy
      // instead of becoming an empty message.
      UsingBaseAppearance = other.usingBaseAppearance_ != null ? other.UsingBaseAppearance.Clone() : null;
    }

    public AllEquipDataMsg Clone() {
      return new AllEquipDataMsg(this);
    }

    /// <summary>Field number for the "OwnedEquips" field.</summary>
    public const int OwnedEquipsFieldNumber = 1;
    //全部拥有装备 
    private static readonly pb::FieldCodec<global::Pk2Proto.OwnedEquip> _repeated_ownedEquips_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.OwnedEquip.Parser);
    /// <summary>
    /// Readonly and never null. The codec above writes each element under tag 10, which is field 1
    /// shifted left three bits plus wire type 2 (length-delimited).
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.OwnedEquip> ownedEquips_ = new pbc::RepeatedField<global::Pk2Proto.OwnedEquip>();
    /// <summary>
    ///全部拥有装备 
    /// </summary>
    public pbc::RepeatedField<global::Pk2Proto.OwnedEquip> OwnedEquips {
      get { return ownedEquips_; }
    }

    /// <summary>Field number for the "OwnedBaseAppearance" field.</summary>
    public const int OwnedBaseAppearanceFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 &lt;&lt; 3 | 2, so each appearance goes on the wire as its own
    /// length-prefixed record.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.OwnedBaseAppearance> _repeated_ownedBaseAppearance_codec
        = pb::FieldCodec.ForMessage(18, global::Pk2Proto.OwnedBaseAppearance.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.OwnedBaseAppearance> ownedBaseAppearance_ = new pbc::RepeatedField<global::Pk2Proto.OwnedBaseAppearance>();
    public pbc::RepeatedField<global::Pk2Proto.OwnedBaseAppearance> OwnedBaseAppearance {
      get { return ownedBaseAppearance_; }
    }

    /// <summary>Field number for the "UsingBaseAppearance" field.</summary>
    public const int UsingBaseAppearanceFieldNumber = 3;
    /// <summary>
    /// Null means the field is absent. Unlike the lists it is not created up front; the two
    /// MergeFrom overloads create it when data arrives.
    /// </summary>
    private global::Pk2Proto.UsingBaseAppearance usingBaseAppearance_;
    public global::Pk2Proto.UsingBaseAppearance UsingBaseAppearance {
      get { return usingBaseAppearance_; }
      set {
        usingBaseAppearance_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as AllEquipDataMsg);
    }

    public bool Equals(AllEquipDataMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!ownedEquips_.Equals(other.ownedEquips_)) return false;
      if(!ownedBaseAppearance_.Equals(other.ownedBaseAppearance_)) return false;
      // object.Equals treats two nulls as equal and one null against a present value as unequal.
      if (!object.Equals(UsingBaseAppearance, other.UsingBaseAppearance)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= ownedEquips_.GetHashCode();
      hash ^= ownedBaseAppearance_.GetHashCode();
      // A null sub-message adds nothing, so an empty message hashes to 1 XOR the two list hashes.
      if (usingBaseAppearance_ != null) hash ^= UsingBaseAppearance.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Fields are written in ascending number order. An empty list writes nothing, and the
    /// sub-message is written as tag 26 followed by its length and bytes.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      ownedEquips_.WriteTo(output, _repeated_ownedEquips_codec);
      ownedBaseAppearance_.WriteTo(output, _repeated_ownedBaseAppearance_codec);
      if (usingBaseAppearance_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(UsingBaseAppearance);
      }
    }

    /// <summary>
    /// Must match WriteTo exactly, because an enclosing message writes this value as the length
    /// prefix before calling WriteTo. For example, a 4-byte UsingBaseAppearance adds 1 tag byte, 1
    /// length byte and 4 body bytes, for 6.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      size += ownedEquips_.CalculateSize(_repeated_ownedEquips_codec);
      size += ownedBaseAppearance_.CalculateSize(_repeated_ownedBaseAppearance_codec);
      if (usingBaseAppearance_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UsingBaseAppearance);
      }
      return size;
    }

    public void MergeFrom(AllEquipDataMsg other) {
      if (other == null) {
        return;
      }
      // Lists are appended, not replaced: merging a message with 3 equips into one with 2 leaves
      // 5.
      ownedEquips_.Add(other.ownedEquips_);
      ownedBaseAppearance_.Add(other.ownedBaseAppearance_);
      // An absent value in other leaves ours unchanged. A present one is merged field by field
      // into ours, creating it first if needed.
      if (other.usingBaseAppearance_ != null) {
        if (usingBaseAppearance_ == null) {
          usingBaseAppearance_ = new global::Pk2Proto.UsingBaseAppearance();
        }
        UsingBaseAppearance.MergeFrom(other.UsingBaseAppearance);
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed is skipped, including a known field number with a different wire
            // type, so unexpected fields do not stop parsing.
            input.SkipLastField();
            break;
          case 10: {
            ownedEquips_.AddEntriesFrom(input, _repeated_ownedEquips_codec);
            break;
          }
          case 18: {
            ownedBaseAppearance_.AddEntriesFrom(input, _repeated_ownedBaseAppearance_codec);
            break;
          }
          case 26: {
            // Reusing the existing instance means several field-3 records on the wire merge into
            // one value instead of the last one replacing the others.
            if (usingBaseAppearance_ == null) {
              usingBaseAppearance_ = new global::Pk2Proto.UsingBaseAppearance();
            }
            input.ReadMessage(usingBaseAppearance_);
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
