/*
 * Holds a list of Email messages and converts it to and from the protobuf wire format. Parser
 * creates an empty instance and fills it through MergeFrom(CodedInputStream), while WriteTo and
 * CalculateSize walk the same list with one shared field codec. The list is the only state, so
 * copying, equality, hashing and merging all delegate to it. The class also carries a game opcode
 * through the MessageId attribute.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpAllEmailData)]
  public sealed class AllEmailDataMsg : pb::IMessage<AllEmailDataMsg> {
    /// <summary>
    /// One parser is shared by every caller; its factory supplies the blank message that MergeFrom
    /// then fills.
    /// </summary>
    private static readonly pb::MessageParser<AllEmailDataMsg> _parser = new pb::MessageParser<AllEmailDataMsg>(() => new AllEmailDataMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllEmailDataMsg() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllEmailDataMsg(AllEmailDataMsg other) : this() {
      // Clone gives the copy its own list, so adding or removing entries on one message leaves the
      // other unchanged.
      emails_ = other.emails_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AllEmailDataMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this type's descriptor by its position in GameReflection's message types.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[108]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllEmailDataMsg Clone() {
      return new AllEmailDataMsg(this);
    }

    /// <summary>Field number for the "emails" field.</summary>
    public const int EmailsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 shifted left three bits plus wire type 2, so each email is written as its
    /// own length-delimited entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.Email> _repeated_emails_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.Email.Parser);
    /// <summary>
    /// Readonly and never null: callers change the contents through Emails but can't replace the
    /// list itself.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.Email> emails_ = new pbc::RepeatedField<global::Pk2Proto.Email>();
    /// <summary>
    /// 所有的信件数据
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.Email> Emails {
      get { return emails_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AllEmailDataMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AllEmailDataMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the two lists element by element, so the same emails in a different order are not
      // equal.
      if(!emails_.Equals(other.emails_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= emails_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list writes nothing, so a message with no emails encodes to zero bytes.
      emails_.WriteTo(output, _repeated_emails_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += emails_.CalculateSize(_repeated_emails_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AllEmailDataMsg other) {
      if (other == null) {
        return;
      }
      // Appends the other message's emails after the current ones rather than replacing them.
      emails_.Add(other.emails_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags other than 10 are skipped and not kept, so they are lost if the message is
            // written again.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 entry adds one email, and repeated entries keep accumulating in arrival
            // order.
            emails_.AddEntriesFrom(input, _repeated_emails_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
