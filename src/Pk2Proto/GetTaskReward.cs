/*
 * GetTaskReward is a Protocol Buffers message of four integers: GoldCount, MaxStadium, TaskId and
 * TaskIndex. The static parser builds an empty instance and MergeFrom(CodedInputStream) fills it.
 * WriteTo and CalculateSize emit only the non-zero fields, in field-number order, so zero and
 * absent read back the same. Equality, hashing, cloning and merging each go through the same four
 * fields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  #region Messages
  /// <summary>
  /// Tags the class with the OpGetTaskReward constant of OPCODE_GAME; the class does not read the
  /// attribute itself.
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpGetTaskReward)]
  public sealed class GetTaskReward : pb::IMessage<GetTaskReward> {
    private static readonly pb::MessageParser<GetTaskReward> _parser = new pb::MessageParser<GetTaskReward>(() => new GetTaskReward());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetTaskReward() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetTaskReward(GetTaskReward other) : this() {
      // All four fields are ints, so assignment gives the clone fully independent state.
      goldCount_ = other.goldCount_;
      maxStadium_ = other.maxStadium_;
      taskId_ = other.taskId_;
      taskIndex_ = other.taskIndex_;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GetTaskReward> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the descriptor at this message's position in the GameReflection message list, which
      // reflection and JSON formatting depend on.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[243]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetTaskReward Clone() {
      return new GetTaskReward(this);
    }

    /// <summary>Field number for the "GoldCount" field.</summary>
    public const int GoldCountFieldNumber = 1;
    private int goldCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GoldCount {
      get { return goldCount_; }
      set {
        goldCount_ = value;
      }
    }

    /// <summary>Field number for the "MaxStadium" field.</summary>
    public const int MaxStadiumFieldNumber = 2;
    private int maxStadium_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxStadium {
      get { return maxStadium_; }
      set {
        maxStadium_ = value;
      }
    }

    /// <summary>Field number for the "TaskId" field.</summary>
    public const int TaskIdFieldNumber = 3;
    private int taskId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TaskId {
      get { return taskId_; }
      set {
        taskId_ = value;
      }
    }

    /// <summary>Field number for the "TaskIndex" field.</summary>
    public const int TaskIndexFieldNumber = 4;
    private int taskIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TaskIndex {
      get { return taskIndex_; }
      set {
        taskIndex_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GetTaskReward);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetTaskReward other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The first field that differs returns false, and fields are checked in field-number order.
      if (GoldCount != other.GoldCount) return false;
      if (MaxStadium != other.MaxStadium) return false;
      if (TaskId != other.TaskId) return false;
      if (TaskIndex != other.TaskIndex) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // int.GetHashCode returns the value itself and zero fields are skipped: GoldCount 100 and
      // TaskIndex 2, with the rest zero, give 1 ^ 100 = 101, then 101 ^ 2 = 103.
      if (GoldCount != 0) hash ^= GoldCount.GetHashCode();
      if (MaxStadium != 0) hash ^= MaxStadium.GetHashCode();
      if (TaskId != 0) hash ^= TaskId.GetHashCode();
      if (TaskIndex != 0) hash ^= TaskIndex.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags 8, 16, 24 and 32 are fields 1 to 4 with the varint wire type, for example (4 << 3) |
      // 0 = 32; a message whose fields are all zero writes no bytes.
      if (GoldCount != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(GoldCount);
      }
      if (MaxStadium != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(MaxStadium);
      }
      if (TaskId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TaskId);
      }
      if (TaskIndex != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(TaskIndex);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GoldCount != 0) {
        // One tag byte plus the varint length: GoldCount 100 adds 1 + 1 = 2, GoldCount 200 adds 1
        // + 2 = 3, and any negative value adds 1 + 10 = 11 because negative int32 values are
        // sign-extended to 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoldCount);
      }
      if (MaxStadium != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxStadium);
      }
      if (TaskId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskId);
      }
      if (TaskIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskIndex);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GetTaskReward other) {
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite, so merging can change a field but cannot set it back to 0.
      if (other.GoldCount != 0) {
        GoldCount = other.GoldCount;
      }
      if (other.MaxStadium != 0) {
        MaxStadium = other.MaxStadium;
      }
      if (other.TaskId != 0) {
        TaskId = other.TaskId;
      }
      if (other.TaskIndex != 0) {
        TaskIndex = other.TaskIndex;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag other than the four known ones is skipped and not kept.
            input.SkipLastField();
            break;
          case 8: {
            // A repeated tag overwrites the earlier value, so the last one read wins.
            GoldCount = input.ReadInt32();
            break;
          }
          case 16: {
            MaxStadium = input.ReadInt32();
            break;
          }
          case 24: {
            TaskId = input.ReadInt32();
            break;
          }
          case 32: {
            TaskIndex = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  #endregion

}
