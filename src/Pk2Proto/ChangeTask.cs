/*
 * ChangeTask is a Protocol Buffers message with an integer ChangedIndex, a boolean Success and a
 * list of UserTask messages. The static parser builds an empty instance and
 * MergeFrom(CodedInputStream) fills it. CalculateSize and WriteTo encode it in field-number order,
 * leaving out a zero index, a false flag and an empty list, so an all-default message encodes to
 * nothing.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  #region Messages
  /// <summary>
  /// Tags the class with the OpChangeTask constant of OPCODE_GAME; the class does not read the
  /// attribute itself.
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpChangeTask)]
  public sealed class ChangeTask : pb::IMessage<ChangeTask> {
    private static readonly pb::MessageParser<ChangeTask> _parser = new pb::MessageParser<ChangeTask>(() => new ChangeTask());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChangeTask() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChangeTask(ChangeTask other) : this() {
      changedIndex_ = other.changedIndex_;
      success_ = other.success_;
      // Clones the UserTask list so that changing the copy's list leaves the source's list
      // unchanged.
      allTask_ = other.allTask_.Clone();
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ChangeTask> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the descriptor at this message's position in the GameReflection message list, which
      // reflection and JSON formatting depend on.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[242]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChangeTask Clone() {
      return new ChangeTask(this);
    }

    /// <summary>Field number for the "ChangedIndex" field.</summary>
    public const int ChangedIndexFieldNumber = 1;
    private int changedIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ChangedIndex {
      get { return changedIndex_; }
      set {
        changedIndex_ = value;
      }
    }

    /// <summary>Field number for the "Success" field.</summary>
    public const int SuccessFieldNumber = 2;
    private bool success_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Success {
      get { return success_; }
      set {
        success_ = value;
      }
    }

    /// <summary>Field number for the "AllTask" field.</summary>
    public const int AllTaskFieldNumber = 3;
    /// <summary>
    /// Tag 26 = (3 &lt;&lt; 3) | 2, field 3 with the length-delimited wire type; each UserTask is
    /// framed as its own sub-message.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.UserTask> _repeated_allTask_codec
        = pb::FieldCodec.ForMessage(26, global::Pk2Proto.UserTask.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.UserTask> allTask_ = new pbc::RepeatedField<global::Pk2Proto.UserTask>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.UserTask> AllTask {
      get { return allTask_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ChangeTask);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ChangeTask other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ChangedIndex != other.ChangedIndex) return false;
      if (Success != other.Success) return false;
      // The lists are compared element by element in order, so reordering the entries makes the
      // messages unequal.
      if(!allTask_.Equals(other.allTask_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ChangedIndex != 0) hash ^= ChangedIndex.GetHashCode();
      // Success folds into the hash only when it is true, the same condition that decides whether
      // it is written.
      if (Success != false) hash ^= Success.GetHashCode();
      hash ^= allTask_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ChangedIndex != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ChangedIndex);
      }
      // False is the default and is never written, so a false Success reads back the same as an
      // absent one. Tag 16 = (2 << 3) | 0.
      if (Success != false) {
        output.WriteRawTag(16);
        output.WriteBool(Success);
      }
      allTask_.WriteTo(output, _repeated_allTask_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ChangedIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChangedIndex);
      }
      if (Success != false) {
        // One tag byte plus one byte for the encoded boolean.
        size += 1 + 1;
      }
      size += allTask_.CalculateSize(_repeated_allTask_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ChangeTask other) {
      if (other == null) {
        return;
      }
      if (other.ChangedIndex != 0) {
        ChangedIndex = other.ChangedIndex;
      }
      // A merge can turn Success on but never back off, because a false value in the other message
      // is ignored.
      if (other.Success != false) {
        Success = other.Success;
      }
      // The other message's UserTask entries are appended after the existing ones.
      allTask_.Add(other.allTask_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped, so extra fields do not stop the parse, and they are lost
            // when the message is written again.
            input.SkipLastField();
            break;
          case 8: {
            ChangedIndex = input.ReadInt32();
            break;
          }
          case 16: {
            // A repeated tag 16 overwrites the earlier value, so the last one read wins.
            Success = input.ReadBool();
            break;
          }
          case 26: {
            // Each tag-26 record adds one UserTask, and the entries collect across records.
            allTask_.AddEntriesFrom(input, _repeated_allTask_codec);
            break;
          }
        }
      }
    }
  }

  #endregion

}
