/*
 * Wraps a list of friend entries as a protobuf message whose only field, number 1, repeats
 * FriendItemData. Encoding, size calculation and decoding all go through one static codec for tag
 * 10. That codec writes each entry as its own length-delimited record and reads them back through
 * FriendItemData.Parser. The list is created once and exposed without a setter, so callers fill it
 * by adding to FriendItem rather than replacing it.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// 好友信息
  /// </summary>
  public sealed class FriendMessage : pb::IMessage<FriendMessage>
  {
    private static readonly pb::MessageParser<FriendMessage> _parser = new pb::MessageParser<FriendMessage>(() => new FriendMessage());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FriendMessage() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FriendMessage(FriendMessage other) : this() {
      // Clones the list, which clones each entry in turn, so edits to the copy's entries leave the
      // source untouched.
      friendItem_ = other.friendItem_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FriendMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Indexes into the same game-wide message list as FriendItemData and must match this type's
      // position there.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[266]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FriendMessage Clone() {
      return new FriendMessage(this);
    }

    /// <summary>Field number for the "FriendItem" field.</summary>
    public const int FriendItemFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with the length-delimited wire type (1*8+2). Every entry is written as
    /// this tag followed by its own size and bytes.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.FriendItemData> _repeated_friendItem_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.FriendItemData.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.FriendItemData> friendItem_ = new pbc::RepeatedField<global::Pk2Proto.FriendItemData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.FriendItemData> FriendItem {
      get { return friendItem_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as FriendMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FriendMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the count and then each entry in order with FriendItemData.Equals, so the same
      // friends in a different order compare unequal.
      if(!friendItem_.Equals(other.friendItem_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Hashes the list even when it is empty, unlike the scalar fields in FriendItemData, which
      // skip defaults.
      hash ^= friendItem_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      friendItem_.WriteTo(output, _repeated_friendItem_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += friendItem_.CalculateSize(_repeated_friendItem_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FriendMessage other) {
      if (other == null) {
        return;
      }
      // Appends the other message's entries after the existing ones instead of replacing them.
      friendItem_.Add(other.friendItem_);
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
            // Each occurrence of tag 10 adds one entry parsed from its length-delimited bytes, so
            // entries keep their wire order.
            friendItem_.AddEntriesFrom(input, _repeated_friendItem_codec);
            break;
          }
        }
      }
    }

  }

}
