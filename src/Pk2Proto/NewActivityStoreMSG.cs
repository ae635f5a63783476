/*
 * Wraps a list of NewGiftBag messages as field 1 of a single protocol-buffer message, each entry
 * encoded as its own length-delimited record. The list is created once and exposed only through a
 * getter, so callers change its contents instead of replacing it. Writing, sizing and reading all
 * pass the same codec to RepeatedField, so the three stay consistent.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Pk2Proto {

  /// <summary>--------------------------限时神装-----------------------------</summary>
  public sealed class NewActivityStoreMSG : pb::IMessage<NewActivityStoreMSG> {
    /// <summary>
    /// Shared parser; each parse starts from a new empty list.
    /// </summary>
    private static readonly pb::MessageParser<NewActivityStoreMSG> _parser = new pb::MessageParser<NewActivityStoreMSG>(() => new NewActivityStoreMSG());

    /// <summary>Field number for the "GiftBags" field.</summary>
    public const int GiftBagsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 shifted left three bits with wire type 2, length-delimited;
    /// NewGiftBag.Parser decodes each entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.NewGiftBag> _repeated_giftBags_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.NewGiftBag.Parser);
    /// <summary>
    /// The readonly list is assigned only during construction; the copy constructor replaces this
    /// empty list with a clone of the source's.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.NewGiftBag> giftBags_ = new pbc::RepeatedField<global::Pk2Proto.NewGiftBag>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NewActivityStoreMSG() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NewActivityStoreMSG(NewActivityStoreMSG other) : this() {
      giftBags_ = other.giftBags_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NewActivityStoreMSG> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[139]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NewActivityStoreMSG Clone() {
      return new NewActivityStoreMSG(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.NewGiftBag> GiftBags {
      get { return giftBags_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NewActivityStoreMSG);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NewActivityStoreMSG other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares entries pairwise in order, so the same bags in another order are
      // unequal.
      if(!giftBags_.Equals(other.giftBags_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Unlike the scalar fields, the list's hash is always mixed in, even when it is empty.
      hash ^= giftBags_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      giftBags_.WriteTo(output, _repeated_giftBags_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += giftBags_.CalculateSize(_repeated_giftBags_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NewActivityStoreMSG other) {
      if (other == null) {
        return;
      }
      // Appends the source's entries after the existing ones instead of replacing them, so merging
      // the same source twice doubles its bags.
      giftBags_.Add(other.giftBags_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Each occurrence of tag 10 adds its entries in stream order, so a list split across
            // the input is rebuilt in sequence.
            giftBags_.AddEntriesFrom(input, _repeated_giftBags_codec);
            break;
          }
        }
      }
    }

  }
}
