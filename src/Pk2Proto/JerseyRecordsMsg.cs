/*
 * Wraps a list of JerseyRecord messages as a single message and marks the class with the
 * OpJerseyRecords game opcode through the MessageId attribute. The list is its only field:
 * writing, sizing, merging and parsing all delegate to RepeatedField with one shared codec.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpJerseyRecords)]
  public sealed partial class JerseyRecordsMsg : pb::IMessage<JerseyRecordsMsg> {
    private static readonly pb::MessageParser<JerseyRecordsMsg> _parser = new pb::MessageParser<JerseyRecordsMsg>(() => new JerseyRecordsMsg());

    /// <summary>Field number for the "jerseys" field.</summary>
    public const int JerseysFieldNumber = 1;
    /// <summary>
    /// The codec is for field 1 with tag 10 (field 1, length-delimited); each record is written as
    /// its own tagged, length-prefixed entry and read back with JerseyRecord.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.JerseyRecord> _repeated_jerseys_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.JerseyRecord.Parser);
    /// <summary>
    /// The list is created once and has no setter, so callers edit it in place; only the copy
    /// constructor replaces it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.JerseyRecord> jerseys_ = new pbc::RepeatedField<global::Pk2Proto.JerseyRecord>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyRecordsMsg() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyRecordsMsg(JerseyRecordsMsg other) : this() {
      // RepeatedField.Clone deep-clones message elements, so the copy's records are independent of
      // this instance's.
      jerseys_ = other.jerseys_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<JerseyRecordsMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[52]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyRecordsMsg Clone() {
      return new JerseyRecordsMsg(this);
    }

    /// <summary>Field number for the "jerseys" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.JerseyRecord> Jerseys {
      get { return jerseys_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as JerseyRecordsMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(JerseyRecordsMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares count and each element in order, so the same records in a different order are not
      // equal.
      if(!jerseys_.Equals(other.jerseys_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= jerseys_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes nothing when the list is empty; an empty list is indistinguishable from an unset
      // one.
      jerseys_.WriteTo(output, _repeated_jerseys_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += jerseys_.CalculateSize(_repeated_jerseys_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(JerseyRecordsMsg other) {
      if (other == null) {
        return;
      }
      // Appends the other message's records rather than replacing them, so merging the same source
      // twice duplicates them.
      jerseys_.Add(other.jerseys_);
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
            // Each occurrence of tag 10 adds to the same list, so records split across several
            // runs in the input all end up together.
            jerseys_.AddEntriesFrom(input, _repeated_jerseys_codec);
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
