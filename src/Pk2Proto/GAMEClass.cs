/*
 * Defines four protobuf message classes on top of Google.Protobuf: a Gamecenter account record, a
 * Gamecenter bind result, and a task summary (UserTaskInfo) that holds a repeated list of per-task
 * UserTask entries. Each class keeps its proto3 fields in private backing fields. WriteTo emits
 * only non-default fields, in field-number order. CalculateSize must predict exactly the bytes
 * WriteTo produces. MergeFrom(CodedInputStream) reads them back by switching on the wire tag. The
 * static Parser creates an empty instance and merges input into it, and Descriptor links each
 * class to its entry in GameReflection's message table for reflection-based features such as
 * ToString.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>拉取Gamecenter资料</summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpGetGamecenterAccountInfo)]
  public sealed class GetGamecenterAccountInfo : pb::IMessage<GetGamecenterAccountInfo>
      , pb::IDeepCloneable<GetGamecenterAccountInfo>
  {
    /// <summary>
    /// Factory shared by every parse: ParseFrom builds a fresh default instance with it and then
    /// fills it through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<GetGamecenterAccountInfo> _parser = new pb::MessageParser<GetGamecenterAccountInfo>(() => new GetGamecenterAccountInfo());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetGamecenterAccountInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetGamecenterAccountInfo(GetGamecenterAccountInfo other) : this() {
      // Copy constructor behind Clone; copying the string reference is enough because .NET strings
      // are immutable.
      gamecenterid_ = other.gamecenterid_;
      pLayerId_ = other.pLayerId_;
      fans_ = other.fans_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GetGamecenterAccountInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message by its position in GameReflection's descriptor list, so the index
      // has to match the message's order in the schema or reflection would describe a different
      // message.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[235]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetGamecenterAccountInfo Clone() {
      return new GetGamecenterAccountInfo(this);
    }

    /// <summary>Field number for the "Gamecenterid" field.</summary>
    public const int GamecenteridFieldNumber = 1;
    private string gamecenterid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Gamecenterid {
      get { return gamecenterid_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps gamecenterid_ non-null so
        // the Length checks in hashing, writing and merging never dereference null.
        gamecenterid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PLayerId" field.</summary>
    public const int PLayerIdFieldNumber = 2;
    private uint pLayerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint PLayerId {
      get { return pLayerId_; }
      set {
        pLayerId_ = value;
      }
    }

    /// <summary>Field number for the "Fans" field.</summary>
    public const int FansFieldNumber = 3;
    /// <summary>
    /// Signed int32 field; a negative value is sign-extended to a 10-byte varint on the wire, so
    /// small negatives cost more than small positives.
    /// </summary>
    private int fans_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Fans {
      get { return fans_; }
      set {
        fans_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GetGamecenterAccountInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetGamecenterAccountInfo other) {
      // Null and self checks come first so the field comparisons below only run for two distinct
      // instances.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here is ordinal, so values differing only in case are unequal.
      if (Gamecenterid != other.Gamecenterid) return false;
      if (PLayerId != other.PLayerId) return false;
      if (Fans != other.Fans) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so an all-default message hashes to 1;
      // this stays consistent with Equals because fields equal in both messages contribute
      // identically.
      int hash = 1;
      if (Gamecenterid.Length != 0) hash ^= Gamecenterid.GetHashCode();
      if (PLayerId != 0) hash ^= PLayerId.GetHashCode();
      if (Fans != 0) hash ^= Fans.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders through the JSON formatter, which relies on the Descriptor above, so a wrong
      // descriptor index would show the wrong field names.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Proto3 omits default values: an empty Gamecenterid is not written, and a reader gets the
      // same empty string back.
      if (Gamecenterid.Length != 0) {
        // Tag 10 is field 1 shifted left 3 with wire type 2 (length-delimited): 1<<3|2 = 10.
        output.WriteRawTag(10);
        output.WriteString(Gamecenterid);
      }
      if (PLayerId != 0) {
        // Tag 16 is field 2 with wire type 0 (varint): 2<<3|0 = 16.
        output.WriteRawTag(16);
        output.WriteUInt32(PLayerId);
      }
      if (Fans != 0) {
        // Tag 24 is field 3 as a varint: 3<<3|0 = 24; Fans = -1 is written as ten varint bytes.
        output.WriteRawTag(24);
        output.WriteInt32(Fans);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo field for field. Each leading 1 is the one-byte tag; for example
      // Gamecenterid "abc" adds 1 + ComputeStringSize = 1 + (1 length byte + 3 UTF-8 bytes) = 5
      // bytes.
      int size = 0;
      if (Gamecenterid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Gamecenterid);
      }
      if (PLayerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PLayerId);
      }
      if (Fans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fans);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GetGamecenterAccountInfo other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so a merge can never reset a field back to empty
      // or 0; assign the property directly to clear it.
      if (other.Gamecenterid.Length != 0) {
        Gamecenterid = other.Gamecenterid;
      }
      if (other.PLayerId != 0) {
        PLayerId = other.PLayerId;
      }
      if (other.Fans != 0) {
        Fans = other.Fans;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or current length limit, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unrecognised tag, including a known field number arriving with a different wire
            // type, is skipped and discarded; this class keeps no unknown-field store, so such
            // data is lost if the message is written again.
            input.SkipLastField();
            break;
          case 10: {
            // If the tag repeats in the input, the last value read wins.
            Gamecenterid = input.ReadString();
            break;
          }
          case 16: {
            PLayerId = input.ReadUInt32();
            break;
          }
          case 24: {
            Fans = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>Gamecenter綁橙回包</summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpBindGamecenterResultMsg)]
  public sealed class BindGamecenterResultMsg : pb::IMessage<BindGamecenterResultMsg>
      , pb::IDeepCloneable<BindGamecenterResultMsg>
  {
    /// <summary>
    /// Same parse path as the other classes: create an empty BindGamecenterResultMsg, then merge
    /// the bytes into it.
    /// </summary>
    private static readonly pb::MessageParser<BindGamecenterResultMsg> _parser = new pb::MessageParser<BindGamecenterResultMsg>(() => new BindGamecenterResultMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BindGamecenterResultMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BindGamecenterResultMsg(BindGamecenterResultMsg other) : this() {
      successed_ = other.successed_;
      gamecenterId_ = other.gamecenterId_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BindGamecenterResultMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index into GameReflection's message list; must stay aligned with the schema order.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[236]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BindGamecenterResultMsg Clone() {
      return new BindGamecenterResultMsg(this);
    }

    /// <summary>Field number for the "Successed" field.</summary>
    public const int SuccessedFieldNumber = 1;
    /// <summary>
    /// Proto3 bool defaulting to false; false is never put on the wire, so a reader cannot tell an
    /// explicit false from an absent field.
    /// </summary>
    private bool successed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Successed {
      get { return successed_; }
      set {
        successed_ = value;
      }
    }

    /// <summary>Field number for the "GamecenterId" field.</summary>
    public const int GamecenterIdFieldNumber = 2;
    private string gamecenterId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GamecenterId {
      get { return gamecenterId_; }
      set {
        // Throws on null, so GamecenterId always has a Length to test.
        gamecenterId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BindGamecenterResultMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BindGamecenterResultMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Successed != other.Successed) return false;
      if (GamecenterId != other.GamecenterId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A false Successed leaves the hash untouched, matching the write path's treatment of false
      // as absent.
      if (Successed != false) hash ^= Successed.GetHashCode();
      if (GamecenterId.Length != 0) hash ^= GamecenterId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Successed != false) {
        // Tag 8 is field 1 as a varint: 1<<3|0 = 8.
        output.WriteRawTag(8);
        output.WriteBool(Successed);
      }
      if (GamecenterId.Length != 0) {
        // Tag 18 is field 2 length-delimited: 2<<3|2 = 18.
        output.WriteRawTag(18);
        output.WriteString(GamecenterId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Successed != false) {
        // A true bool costs one tag byte plus one varint byte, so the size is the constant 2 with
        // no compute call.
        size += 1 + 1;
      }
      if (GamecenterId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GamecenterId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BindGamecenterResultMsg other) {
      if (other == null) {
        return;
      }
      // Only a true source value is copied, so merging cannot turn Successed from true back to
      // false.
      if (other.Successed != false) {
        Successed = other.Successed;
      }
      if (other.GamecenterId.Length != 0) {
        GamecenterId = other.GamecenterId;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          // ReadBool treats any nonzero varint as true.
          case 8: {
            Successed = input.ReadBool();
            break;
          }
          case 18: {
            GamecenterId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>任務系統</summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpUserTaskInfo)]
  public sealed class UserTaskInfo : pb::IMessage<UserTaskInfo>
      , pb::IDeepCloneable<UserTaskInfo>
  {
    /// <summary>
    /// Parser for the task summary; parsing a nested list runs UserTask.Parser through the codec
    /// declared below for each element.
    /// </summary>
    private static readonly pb::MessageParser<UserTaskInfo> _parser = new pb::MessageParser<UserTaskInfo>(() => new UserTaskInfo());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserTaskInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserTaskInfo(UserTaskInfo other) : this() {
      usesrId_ = other.usesrId_;
      currentId_ = other.currentId_;
      guidEnd_ = other.guidEnd_;
      // RepeatedField.Clone clones message elements that implement IDeepCloneable, so the copy's
      // UserTask entries are separate objects and editing one list does not change the other.
      allTask_ = other.allTask_.Clone();
      dailyFirst_ = other.dailyFirst_;
      lastChangeTaskTime_ = other.lastChangeTaskTime_;
      totalEXP_ = other.totalEXP_;
      completeTotalCount_ = other.completeTotalCount_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UserTaskInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Positional lookup in GameReflection's message list; must match the schema order.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[237]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserTaskInfo Clone() {
      return new UserTaskInfo(this);
    }

    /// <summary>Field number for the "UsesrId" field.</summary>
    public const int UsesrIdFieldNumber = 1;
    /// <summary>
    /// Unsigned field; written with WriteUInt32, so values up to 4294967295 encode as at most five
    /// varint bytes.
    /// </summary>
    private uint usesrId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UsesrId {
      get { return usesrId_; }
      set {
        usesrId_ = value;
      }
    }

    /// <summary>Field number for the "CurrentId" field.</summary>
    public const int CurrentIdFieldNumber = 2;
    private int currentId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentId {
      get { return currentId_; }
      set {
        currentId_ = value;
      }
    }

    /// <summary>Field number for the "GuidEnd" field.</summary>
    public const int GuidEndFieldNumber = 3;
    private bool guidEnd_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool GuidEnd {
      get { return guidEnd_; }
      set {
        guidEnd_ = value;
      }
    }

    /// <summary>Field number for the "AllTask" field.</summary>
    public const int AllTaskFieldNumber = 4;
    /// <summary>
    /// Codec for field 4 with tag 34 (4&lt;&lt;3|2, length-delimited), shared by WriteTo,
    /// CalculateSize and MergeFrom so all three agree on the element encoding.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.UserTask> _repeated_allTask_codec
        = pb::FieldCodec.ForMessage(34, global::Pk2Proto.UserTask.Parser);
    /// <summary>
    /// Readonly list with no setter: callers add or clear entries in place, and the field is never
    /// null, so the list calls below need no null checks.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.UserTask> allTask_ = new pbc::RepeatedField<global::Pk2Proto.UserTask>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.UserTask> AllTask {
      get { return allTask_; }
    }

    /// <summary>Field number for the "DailyFirst" field.</summary>
    public const int DailyFirstFieldNumber = 5;
    private bool dailyFirst_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool DailyFirst {
      get { return dailyFirst_; }
      set {
        dailyFirst_ = value;
      }
    }

    /// <summary>Field number for the "LastChangeTaskTime" field.</summary>
    public const int LastChangeTaskTimeFieldNumber = 6;
    private uint lastChangeTaskTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint LastChangeTaskTime {
      get { return lastChangeTaskTime_; }
      set {
        lastChangeTaskTime_ = value;
      }
    }

    /// <summary>Field number for the "TotalEXP" field.</summary>
    public const int TotalEXPFieldNumber = 7;
    private uint totalEXP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TotalEXP {
      get { return totalEXP_; }
      set {
        totalEXP_ = value;
      }
    }

    /// <summary>Field number for the "CompleteTotalCount" field.</summary>
    public const int CompleteTotalCountFieldNumber = 8;
    private int completeTotalCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CompleteTotalCount {
      get { return completeTotalCount_; }
      set {
        completeTotalCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UserTaskInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UserTaskInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (UsesrId != other.UsesrId) return false;
      if (CurrentId != other.CurrentId) return false;
      if (GuidEnd != other.GuidEnd) return false;
      // RepeatedField equality compares counts and then each element in order with
      // UserTask.Equals, so the same tasks in a different order make the messages unequal.
      if(!allTask_.Equals(other.allTask_)) return false;
      if (DailyFirst != other.DailyFirst) return false;
      if (LastChangeTaskTime != other.LastChangeTaskTime) return false;
      if (TotalEXP != other.TotalEXP) return false;
      if (CompleteTotalCount != other.CompleteTotalCount) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (UsesrId != 0) hash ^= UsesrId.GetHashCode();
      if (CurrentId != 0) hash ^= CurrentId.GetHashCode();
      if (GuidEnd != false) hash ^= GuidEnd.GetHashCode();
      // The list hash is mixed in unconditionally, even when empty, unlike the scalar fields.
      hash ^= allTask_.GetHashCode();
      if (DailyFirst != false) hash ^= DailyFirst.GetHashCode();
      if (LastChangeTaskTime != 0) hash ^= LastChangeTaskTime.GetHashCode();
      if (TotalEXP != 0) hash ^= TotalEXP.GetHashCode();
      if (CompleteTotalCount != 0) hash ^= CompleteTotalCount.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (UsesrId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(UsesrId);
      }
      if (CurrentId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(CurrentId);
      }
      if (GuidEnd != false) {
        output.WriteRawTag(24);
        output.WriteBool(GuidEnd);
      }
      // Writes each element as tag 34, a length prefix and the nested message bytes; an empty list
      // writes nothing. It sits between fields 3 and 5 to keep field-number order.
      allTask_.WriteTo(output, _repeated_allTask_codec);
      if (DailyFirst != false) {
        output.WriteRawTag(40);
        output.WriteBool(DailyFirst);
      }
      if (LastChangeTaskTime != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(LastChangeTaskTime);
      }
      if (TotalEXP != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(TotalEXP);
      }
      if (CompleteTotalCount != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(CompleteTotalCount);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (UsesrId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UsesrId);
      }
      if (CurrentId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentId);
      }
      if (GuidEnd != false) {
        // GuidEnd as a true bool: one tag byte plus one value byte.
        size += 1 + 1;
      }
      // Adds, for each element, the tag byte plus the length-prefixed size of its nested message.
      size += allTask_.CalculateSize(_repeated_allTask_codec);
      if (DailyFirst != false) {
        size += 1 + 1;
      }
      if (LastChangeTaskTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LastChangeTaskTime);
      }
      if (TotalEXP != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TotalEXP);
      }
      if (CompleteTotalCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CompleteTotalCount);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UserTaskInfo other) {
      if (other == null) {
        return;
      }
      if (other.UsesrId != 0) {
        UsesrId = other.UsesrId;
      }
      if (other.CurrentId != 0) {
        CurrentId = other.CurrentId;
      }
      if (other.GuidEnd != false) {
        GuidEnd = other.GuidEnd;
      }
      // Appends the source's tasks instead of replacing them, so merging the same message twice
      // leaves each task in the list twice.
      allTask_.Add(other.allTask_);
      if (other.DailyFirst != false) {
        DailyFirst = other.DailyFirst;
      }
      if (other.LastChangeTaskTime != 0) {
        LastChangeTaskTime = other.LastChangeTaskTime;
      }
      if (other.TotalEXP != 0) {
        TotalEXP = other.TotalEXP;
      }
      if (other.CompleteTotalCount != 0) {
        CompleteTotalCount = other.CompleteTotalCount;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            UsesrId = input.ReadUInt32();
            break;
          }
          case 16: {
            CurrentId = input.ReadInt32();
            break;
          }
          case 24: {
            GuidEnd = input.ReadBool();
            break;
          }
          case 34: {
            // Each tag-34 occurrence carries one nested UserTask, which is parsed and appended;
            // tasks spread across the input accumulate in arrival order.
            allTask_.AddEntriesFrom(input, _repeated_allTask_codec);
            break;
          }
          case 40: {
            DailyFirst = input.ReadBool();
            break;
          }
          case 48: {
            // Unsigned varint read; an input value above uint range is truncated by the reader.
            LastChangeTaskTime = input.ReadUInt32();
            break;
          }
          case 56: {
            TotalEXP = input.ReadUInt32();
            break;
          }
          case 64: {
            CompleteTotalCount = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Per-task entry nested in UserTaskInfo.AllTask, holding only scalar fields, so copying, hashing
  /// and merging are field-by-field with no nested lists.
  /// </summary>
  public sealed class UserTask : pb::IMessage<UserTask>
      , pb::IDeepCloneable<UserTask>
  {
    /// <summary>
    /// Parser used by the AllTask codec to build each nested entry from its length-delimited bytes.
    /// </summary>
    private static readonly pb::MessageParser<UserTask> _parser = new pb::MessageParser<UserTask>(() => new UserTask());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserTask() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserTask(UserTask other) : this() {
      taskId_ = other.taskId_;
      taskIndex_ = other.taskIndex_;
      completeTask_ = other.completeTask_;
      getReward_ = other.getReward_;
      getRewardTime_ = other.getRewardTime_;
      remainTime_ = other.remainTime_;
      // All fields are value types, so this field-by-field copy is already a full deep clone.
      itemId_ = other.itemId_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UserTask> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Positional descriptor lookup; must match the schema order like the classes above.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[238]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserTask Clone() {
      return new UserTask(this);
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

    /// <summary>Field number for the "TaskIndex" field.</summary>
    public const int TaskIndexFieldNumber = 2;
    private int taskIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TaskIndex {
      get { return taskIndex_; }
      set {
        taskIndex_ = value;
      }
    }

    /// <summary>Field number for the "CompleteTask" field.</summary>
    public const int CompleteTaskFieldNumber = 3;
    private int completeTask_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CompleteTask {
      get { return completeTask_; }
      set {
        completeTask_ = value;
      }
    }

    /// <summary>Field number for the "GetReward" field.</summary>
    public const int GetRewardFieldNumber = 4;
    private bool getReward_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool GetReward {
      get { return getReward_; }
      set {
        getReward_ = value;
      }
    }

    /// <summary>Field number for the "GetRewardTime" field.</summary>
    public const int GetRewardTimeFieldNumber = 5;
    private int getRewardTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GetRewardTime {
      get { return getRewardTime_; }
      set {
        getRewardTime_ = value;
      }
    }

    /// <summary>Field number for the "RemainTime" field.</summary>
    public const int RemainTimeFieldNumber = 6;
    private int remainTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RemainTime {
      get { return remainTime_; }
      set {
        remainTime_ = value;
      }
    }

    /// <summary>Field number for the "ItemId" field.</summary>
    public const int ItemIdFieldNumber = 7;
    private int itemId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ItemId {
      get { return itemId_; }
      set {
        itemId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UserTask);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UserTask other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all seven fields; two tasks with the same TaskId but a different RemainTime are
      // unequal.
      if (TaskId != other.TaskId) return false;
      if (TaskIndex != other.TaskIndex) return false;
      if (CompleteTask != other.CompleteTask) return false;
      if (GetReward != other.GetReward) return false;
      if (GetRewardTime != other.GetRewardTime) return false;
      if (RemainTime != other.RemainTime) return false;
      if (ItemId != other.ItemId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An all-zero task hashes to 1, the starting value.
      if (TaskId != 0) hash ^= TaskId.GetHashCode();
      if (TaskIndex != 0) hash ^= TaskIndex.GetHashCode();
      if (CompleteTask != 0) hash ^= CompleteTask.GetHashCode();
      if (GetReward != false) hash ^= GetReward.GetHashCode();
      if (GetRewardTime != 0) hash ^= GetRewardTime.GetHashCode();
      if (RemainTime != 0) hash ^= RemainTime.GetHashCode();
      if (ItemId != 0) hash ^= ItemId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (TaskId != 0) {
        output.WriteRawTag(8);
        // Every field here is a signed int32, so a negative value such as RemainTime = -1 takes
        // ten bytes plus its tag.
        output.WriteInt32(TaskId);
      }
      if (TaskIndex != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(TaskIndex);
      }
      if (CompleteTask != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(CompleteTask);
      }
      if (GetReward != false) {
        // Tag 32 is field 4 as a varint: 4<<3|0 = 32.
        output.WriteRawTag(32);
        output.WriteBool(GetReward);
      }
      if (GetRewardTime != 0) {
        // Tag 40 is field 5 as a varint: 5<<3|0 = 40.
        output.WriteRawTag(40);
        output.WriteInt32(GetRewardTime);
      }
      if (RemainTime != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(RemainTime);
      }
      if (ItemId != 0) {
        // Tag 56 is field 7 as a varint: 7<<3|0 = 56.
        output.WriteRawTag(56);
        output.WriteInt32(ItemId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (TaskId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskId);
      }
      if (TaskIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskIndex);
      }
      if (CompleteTask != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CompleteTask);
      }
      if (GetReward != false) {
        // A true GetReward always costs exactly two bytes: tag and value.
        size += 1 + 1;
      }
      if (GetRewardTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GetRewardTime);
      }
      if (RemainTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RemainTime);
      }
      if (ItemId != 0) {
        // Mirrors the ItemId write, including the ten-byte cost of negative values from
        // ComputeInt32Size.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UserTask other) {
      if (other == null) {
        return;
      }
      // Zero source values are ignored, so merging a partial update keeps existing nonzero fields;
      // a value cannot be set to 0 through a merge.
      if (other.TaskId != 0) {
        TaskId = other.TaskId;
      }
      if (other.TaskIndex != 0) {
        TaskIndex = other.TaskIndex;
      }
      if (other.CompleteTask != 0) {
        CompleteTask = other.CompleteTask;
      }
      if (other.GetReward != false) {
        GetReward = other.GetReward;
      }
      if (other.GetRewardTime != 0) {
        GetRewardTime = other.GetRewardTime;
      }
      if (other.RemainTime != 0) {
        RemainTime = other.RemainTime;
      }
      if (other.ItemId != 0) {
        ItemId = other.ItemId;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Stops when ReadTag returns 0; when parsed inside UserTaskInfo the reader's length limit
      // ends the loop at the nested message's boundary.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped and dropped, so fields this class doesn't declare do not
            // survive re-serialisation.
            input.SkipLastField();
            break;
          case 8: {
            TaskId = input.ReadInt32();
            break;
          }
          case 16: {
            TaskIndex = input.ReadInt32();
            break;
          }
          case 24: {
            CompleteTask = input.ReadInt32();
            break;
          }
          // Tag 32 carries GetReward; a nonzero varint reads as true.
          case 32: {
            GetReward = input.ReadBool();
            break;
          }
          case 40: {
            GetRewardTime = input.ReadInt32();
            break;
          }
          case 48: {
            RemainTime = input.ReadInt32();
            break;
          }
          case 56: {
            ItemId = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
