/*
 * Three Protocol Buffers message classes nest one inside another: AllTaskInfo holds a list of
 * TaskInfo entries, and each TaskInfo holds integers, two strings and a list of Tasks entries of
 * three integers each. Every class follows the same cycle. A static parser creates an empty
 * instance, MergeFrom(CodedInputStream) fills it tag by tag, and CalculateSize and WriteTo encode
 * it back, leaving out any field that holds its default. Nested lists go through static field
 * codecs, so decoding AllTaskInfo recurses into TaskInfo and from there into Tasks. Equality,
 * hashing and cloning each walk every field of their class.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  #region Messages
  /// <summary>
  /// Tags the class with the OpAllTaskInfo constant of OPCODE_GAME; no method in this class reads
  /// the attribute.
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpAllTaskInfo)]
  public sealed class AllTaskInfo : pb::IMessage<AllTaskInfo> {
    /// <summary>
    /// Shared parser whose factory returns a fresh, empty AllTaskInfo, which the library then fills
    /// through MergeFrom(CodedInputStream); the Parser property hands out this one instance.
    /// </summary>
    private static readonly pb::MessageParser<AllTaskInfo> _parser = new pb::MessageParser<AllTaskInfo>(() => new AllTaskInfo());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllTaskInfo() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllTaskInfo(AllTaskInfo other) : this() {
      // The list is cloned rather than shared, so adding to or removing from the copy's TaskInfo
      // list leaves the source's list unchanged.
      taskInfo_ = other.taskInfo_.Clone();
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AllTaskInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Fetches this message's descriptor by its position in the GameReflection message list;
      // reflection and JSON formatting read field names from it, so the index has to match this
      // message's place in that list.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[239]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllTaskInfo Clone() {
      return new AllTaskInfo(this);
    }

    /// <summary>Field number for the "TaskInfo" field.</summary>
    public const int TaskInfoFieldNumber = 1;
    /// <summary>
    /// Wire tag 10 is field number 1 shifted left by three, OR'd with wire type 2
    /// (length-delimited): (1 &lt;&lt; 3) | 2 = 10. The codec writes each TaskInfo as tag, length
    /// and bytes, and reads it back with TaskInfo.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.TaskInfo> _repeated_taskInfo_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.TaskInfo.Parser);
    /// <summary>
    /// Readonly and never null: callers change the contents through the TaskInfo property but
    /// cannot swap the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.TaskInfo> taskInfo_ = new pbc::RepeatedField<global::Pk2Proto.TaskInfo>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.TaskInfo> TaskInfo {
      get { return taskInfo_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The `as` cast yields null both for null and for any other type, and the typed overload
      // turns null into false.
      return Equals(other as AllTaskInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AllTaskInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares the count and then each pair of elements in order, so the same
      // TaskInfo entries in a different order make the messages unequal.
      if(!taskInfo_.Equals(other.taskInfo_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= taskInfo_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text for logs and debugging; it is not the binary wire form that WriteTo
      // emits.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each entry becomes its own tag-10 record; an empty list writes nothing, so an empty
      // AllTaskInfo encodes to zero bytes.
      taskInfo_.WriteTo(output, _repeated_taskInfo_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // The total has to match byte for byte what WriteTo emits, because a length prefix or buffer
      // sized from it would otherwise disagree with the real output.
      size += taskInfo_.CalculateSize(_repeated_taskInfo_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AllTaskInfo other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Appends rather than replaces: merging a message with 2 entries into one holding 3 leaves
      // 5.
      taskInfo_.Add(other.taskInfo_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the length limit when this
      // message is nested inside another, and that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped so input carrying extra fields still parses; the skipped
            // data is dropped and WriteTo does not re-emit it.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 record adds one TaskInfo; parsing into a message that already has
            // entries appends to them.
            taskInfo_.AddEntriesFrom(input, _repeated_taskInfo_codec);
            break;
          }
        }
      }
    }
  }

  public sealed class TaskInfo : pb::IMessage<TaskInfo> {
    private static readonly pb::MessageParser<TaskInfo> _parser = new pb::MessageParser<TaskInfo>(() => new TaskInfo());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TaskInfo() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TaskInfo(TaskInfo other) : this() {
      // Integers and strings are copied by assignment, and sharing the strings is harmless because
      // .NET strings are immutable; only the Tasks list needs its own Clone.
      taskId_ = other.taskId_;
      startTaskValue_ = other.startTaskValue_;
      textTitle_ = other.textTitle_;
      textDetail_ = other.textDetail_;
      tasks_ = other.tasks_.Clone();
      specialTask_ = other.specialTask_;
      guidType_ = other.guidType_;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TaskInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[240]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TaskInfo Clone() {
      return new TaskInfo(this);
    }

    /// <summary>Field number for the "TaskId" field.</summary>
    public const int TaskIdFieldNumber = 1;
    private int taskId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TaskId {
      get { return taskId_; }
      set {
        taskId_ = value;
      }
    }

    /// <summary>Field number for the "StartTaskValue" field.</summary>
    public const int StartTaskValueFieldNumber = 2;
    private int startTaskValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StartTaskValue {
      get { return startTaskValue_; }
      set {
        startTaskValue_ = value;
      }
    }

    /// <summary>Field number for the "TextTitle" field.</summary>
    public const int TextTitleFieldNumber = 3;
    /// <summary>
    /// Starts as the empty string, not null, and the setter rejects null, so the Length checks in
    /// hashing, sizing and writing never meet a null; an empty title counts as unset and is not
    /// written.
    /// </summary>
    private string textTitle_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TextTitle {
      get { return textTitle_; }
      set {
        // CheckNotNull throws ArgumentNullException when value is null, so the field always holds
        // a string.
        textTitle_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TextDetail" field.</summary>
    public const int TextDetailFieldNumber = 4;
    private string textDetail_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TextDetail {
      get { return textDetail_; }
      set {
        textDetail_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Tasks" field.</summary>
    public const int TasksFieldNumber = 5;
    /// <summary>
    /// Tag 42 = (5 &lt;&lt; 3) | 2, that is field 5 with the length-delimited wire type; each Tasks
    /// entry is framed as its own sub-message.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.Tasks> _repeated_tasks_codec
        = pb::FieldCodec.ForMessage(42, global::Pk2Proto.Tasks.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.Tasks> tasks_ = new pbc::RepeatedField<global::Pk2Proto.Tasks>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.Tasks> Tasks {
      get { return tasks_; }
    }

    /// <summary>Field number for the "SpecialTask" field.</summary>
    public const int SpecialTaskFieldNumber = 6;
    private int specialTask_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SpecialTask {
      get { return specialTask_; }
      set {
        specialTask_ = value;
      }
    }

    /// <summary>Field number for the "GuidType" field.</summary>
    public const int GuidTypeFieldNumber = 7;
    private int guidType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GuidType {
      get { return guidType_; }
      set {
        guidType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TaskInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TaskInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared one by one in field-number order, and the first difference returns
      // false; string != compares the text ordinally.
      if (TaskId != other.TaskId) return false;
      if (StartTaskValue != other.StartTaskValue) return false;
      if (TextTitle != other.TextTitle) return false;
      if (TextDetail != other.TextDetail) return false;
      if(!tasks_.Equals(other.tasks_)) return false;
      if (SpecialTask != other.SpecialTask) return false;
      if (GuidType != other.GuidType) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default are skipped, matching the rule that defaults are not encoded.
      // int.GetHashCode returns the value itself, so TaskId 5 and StartTaskValue 3 with empty
      // strings give 1 ^ 5 = 4, then 4 ^ 3 = 7, before the list and later fields are folded in.
      if (TaskId != 0) hash ^= TaskId.GetHashCode();
      if (StartTaskValue != 0) hash ^= StartTaskValue.GetHashCode();
      if (TextTitle.Length != 0) hash ^= TextTitle.GetHashCode();
      if (TextDetail.Length != 0) hash ^= TextDetail.GetHashCode();
      hash ^= tasks_.GetHashCode();
      if (SpecialTask != 0) hash ^= SpecialTask.GetHashCode();
      if (GuidType != 0) hash ^= GuidType.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in ascending field number, each only when it differs from its default, so a
      // zero TaskId reads back exactly like an absent one. Tag 8 = (1 << 3) | 0, the varint wire
      // type.
      if (TaskId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(TaskId);
      }
      if (StartTaskValue != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(StartTaskValue);
      }
      if (TextTitle.Length != 0) {
        // Tag 26 = (3 << 3) | 2; WriteString emits the UTF-8 byte length followed by the bytes.
        output.WriteRawTag(26);
        output.WriteString(TextTitle);
      }
      if (TextDetail.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(TextDetail);
      }
      // The list is written between fields 4 and 6 so the output stays in field-number order.
      tasks_.WriteTo(output, _repeated_tasks_codec);
      if (SpecialTask != 0) {
        // Tag 48 = (6 << 3) | 0, a varint.
        output.WriteRawTag(48);
        output.WriteInt32(SpecialTask);
      }
      if (GuidType != 0) {
        // Tag 56 = (7 << 3) | 0, a varint.
        output.WriteRawTag(56);
        output.WriteInt32(GuidType);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (TaskId != 0) {
        // Every tag in this class is below 128, so each costs one byte. ComputeInt32Size gives the
        // varint length: TaskId 300 takes 2 bytes, so this adds 3. A negative int32 is
        // sign-extended to 10 bytes, so -1 would add 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskId);
      }
      if (StartTaskValue != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StartTaskValue);
      }
      if (TextTitle.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes: "abc" is 1 + 3 = 4, and
        // with the tag byte this adds 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TextTitle);
      }
      if (TextDetail.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TextDetail);
      }
      size += tasks_.CalculateSize(_repeated_tasks_codec);
      if (SpecialTask != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SpecialTask);
      }
      if (GuidType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GuidType);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TaskInfo other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to 0 or "": TaskId 7
      // merged with another message whose TaskId is 0 stays 7.
      if (other.TaskId != 0) {
        TaskId = other.TaskId;
      }
      if (other.StartTaskValue != 0) {
        StartTaskValue = other.StartTaskValue;
      }
      if (other.TextTitle.Length != 0) {
        TextTitle = other.TextTitle;
      }
      if (other.TextDetail.Length != 0) {
        TextDetail = other.TextDetail;
      }
      // The other message's Tasks are appended after this message's own entries.
      tasks_.Add(other.tasks_);
      if (other.SpecialTask != 0) {
        SpecialTask = other.SpecialTask;
      }
      if (other.GuidType != 0) {
        GuidType = other.GuidType;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop runs until ReadTag returns 0 at the end of input or at the nested length limit.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // An unrecognised tag, such as a field number above 7, is skipped and dropped.
            input.SkipLastField();
            break;
          case 8: {
            // When a scalar tag appears more than once, each read overwrites the last, so the
            // final occurrence wins.
            TaskId = input.ReadInt32();
            break;
          }
          case 16: {
            StartTaskValue = input.ReadInt32();
            break;
          }
          case 26: {
            TextTitle = input.ReadString();
            break;
          }
          case 34: {
            TextDetail = input.ReadString();
            break;
          }
          case 42: {
            // Every tag-42 record adds one Tasks message; the entries collect across records.
            tasks_.AddEntriesFrom(input, _repeated_tasks_codec);
            break;
          }
          case 48: {
            SpecialTask = input.ReadInt32();
            break;
          }
          case 56: {
            GuidType = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  public sealed class Tasks : pb::IMessage<Tasks> {
    private static readonly pb::MessageParser<Tasks> _parser = new pb::MessageParser<Tasks>(() => new Tasks());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Tasks() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Tasks(Tasks other) : this() {
      // All three fields are plain ints, so a copy by assignment is enough to make the clone
      // independent.
      value_ = other.value_;
      goldBall_ = other.goldBall_;
      taskPoint_ = other.taskPoint_;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Tasks> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[241]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Tasks Clone() {
      return new Tasks(this);
    }

    /// <summary>Field number for the "Value" field.</summary>
    public const int ValueFieldNumber = 1;
    private int value_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Value {
      get { return value_; }
      set {
        value_ = value;
      }
    }

    /// <summary>Field number for the "GoldBall" field.</summary>
    public const int GoldBallFieldNumber = 2;
    private int goldBall_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GoldBall {
      get { return goldBall_; }
      set {
        goldBall_ = value;
      }
    }

    /// <summary>Field number for the "TaskPoint" field.</summary>
    public const int TaskPointFieldNumber = 3;
    private int taskPoint_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TaskPoint {
      get { return taskPoint_; }
      set {
        taskPoint_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Tasks);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Tasks other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Value != other.Value) return false;
      if (GoldBall != other.GoldBall) return false;
      if (TaskPoint != other.TaskPoint) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero fields drop out of the hash: Value 2, GoldBall 0 and TaskPoint 4 give 1 ^ 2 = 3, then
      // 3 ^ 4 = 7.
      if (Value != 0) hash ^= Value.GetHashCode();
      if (GoldBall != 0) hash ^= GoldBall.GetHashCode();
      if (TaskPoint != 0) hash ^= TaskPoint.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags 8, 16 and 24 are fields 1, 2 and 3 with the varint wire type, for example (3 << 3) |
      // 0 = 24; an all-zero Tasks writes no bytes.
      if (Value != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Value);
      }
      if (GoldBall != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(GoldBall);
      }
      if (TaskPoint != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TaskPoint);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Value != 0) {
        // One tag byte plus the varint length: Value 100 costs 1 + 1 = 2, and Value 200 costs 1 +
        // 2 = 3, because values above 127 need a second varint byte.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Value);
      }
      if (GoldBall != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoldBall);
      }
      if (TaskPoint != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskPoint);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Tasks other) {
      if (other == null) {
        return;
      }
      // Non-zero values overwrite and zeros leave the current value alone, so a merge cannot clear
      // a field back to 0.
      if (other.Value != 0) {
        Value = other.Value;
      }
      if (other.GoldBall != 0) {
        GoldBall = other.GoldBall;
      }
      if (other.TaskPoint != 0) {
        TaskPoint = other.TaskPoint;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of this sub-message.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags other than 8, 16 and 24 are skipped and dropped.
            input.SkipLastField();
            break;
          case 8: {
            // A repeated tag overwrites the earlier value, so the last one read wins.
            Value = input.ReadInt32();
            break;
          }
          case 16: {
            GoldBall = input.ReadInt32();
            break;
          }
          case 24: {
            TaskPoint = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  #endregion

}
