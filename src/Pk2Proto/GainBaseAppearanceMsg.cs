/*
 * Carries a list of gained base appearances as a protobuf message with one repeated field. Its
 * elements use the same type as the appearance list in AllEquipDataMsg. Parsing appends each
 * tag-10 record to the list, and WriteTo and CalculateSize walk the same list with the same codec.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  ///获得基础外观
  ///</summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpGainBaseAppearance)]
  public sealed class GainBaseAppearanceMsg : pb::IMessage<GainBaseAppearanceMsg> {
    /// <summary>
    /// Shared parser that creates an empty instance and merges input into it.
    /// </summary>
    private static readonly pb::MessageParser<GainBaseAppearanceMsg> _parser = new pb::MessageParser<GainBaseAppearanceMsg>(() => new GainBaseAppearanceMsg());
    public static pb::MessageParser<GainBaseAppearanceMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 37 in the reflection class's message list, which depends on declaration order.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[37]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public GainBaseAppearanceMsg() {
    }

    public GainBaseAppearanceMsg(GainBaseAppearanceMsg other) : this() {
      appearances_ = other.appearances_.Clone();
    }

    public GainBaseAppearanceMsg Clone() {
      return new GainBaseAppearanceMsg(this);
    }

    /// <summary>Field number for the "Appearances" field.</summary>
    public const int AppearancesFieldNumber = 1;
    private static readonly pb::FieldCodec<global::Pk2Proto.OwnedBaseAppearance> _repeated_appearances_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.OwnedBaseAppearance.Parser);
    /// <summary>
    /// Never null and readonly: callers add to or clear this list instead of assigning a new one.
    /// Tag 10 in the codec is field 1 with wire type 2.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.OwnedBaseAppearance> appearances_ = new pbc::RepeatedField<global::Pk2Proto.OwnedBaseAppearance>();
    public pbc::RepeatedField<global::Pk2Proto.OwnedBaseAppearance> Appearances {
      get { return appearances_; }
    }

    public override bool Equals(object other) {
      return Equals(other as GainBaseAppearanceMsg);
    }

    public bool Equals(GainBaseAppearanceMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares element by element in order, so the same appearances in a
      // different order are unequal.
      if(!appearances_.Equals(other.appearances_)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= appearances_.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list writes zero bytes, so a message with no appearances serializes to an empty
      // payload.
      appearances_.WriteTo(output, _repeated_appearances_codec);
    }

    public int CalculateSize() {
      int size = 0;
      // Must agree with WriteTo, because an enclosing message uses this value as the length
      // prefix.
      size += appearances_.CalculateSize(_repeated_appearances_codec);
      return size;
    }

    public void MergeFrom(GainBaseAppearanceMsg other) {
      if (other == null) {
        return;
      }
      // Appends the other list's entries after the current ones and never removes any.
      appearances_.Add(other.appearances_);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop runs until ReadTag returns 0 at the end of input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 record adds one element, so a list split across the stream is joined
            // back in wire order.
            appearances_.AddEntriesFrom(input, _repeated_appearances_codec);
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
