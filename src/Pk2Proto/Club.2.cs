/*
 * Defines three protobuf message classes for club requests: creating a club, renaming it, and
 * changing its base settings. Each class keeps its values in private backing fields. WriteTo
 * encodes them, CalculateSize sizes them, and MergeFrom(CodedInputStream) rebuilds them from
 * bytes; the static Parser calls that method on a fresh instance. Fields at their default value
 * (false, zero, empty string, null message) are not written, not counted and not copied by
 * MergeFrom(other), so an all-default message encodes to zero bytes. The two later classes nest
 * ClubChatSysMsg and other sub-messages, which are created lazily while merging and deep-copied by
 * Clone.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Pk2Proto {
  #region Messages

  /// <summary>
  /// create club request
  /// </summary>
  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpCreateClub)]
  public sealed class CreateClubMsg : pb::IMessage<CreateClubMsg> {
    /// <summary>
    /// This parser is shared by every caller. Its factory yields an empty CreateClubMsg that
    /// parsing then fills through MergeFrom(CodedInputStream), so a parsed message starts from all
    /// defaults.
    /// </summary>
    private static readonly pb::MessageParser<CreateClubMsg> _parser = new pb::MessageParser<CreateClubMsg>(() => new CreateClubMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CreateClubMsg() {
    }

    /// <summary>
    /// Copy constructor behind Clone. Every field here is a bool, int, enum or string, and .NET
    /// strings are immutable, so copying the references already gives a fully independent copy.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CreateClubMsg(CreateClubMsg other) : this() {
      succeeded_ = other.succeeded_;
      clubName_ = other.clubName_;
      clubDesc_ = other.clubDesc_;
      switch_ = other.switch_;
      joinCondition_ = other.joinCondition_;
      flag1_ = other.flag1_;
      flag1Color_ = other.flag1Color_;
      flag2_ = other.flag2_;
      flag2Color_ = other.flag2Color_;
    }
        
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CreateClubMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 17 selects this message's entry in the descriptor list held by ClubReflection. It
      // has to stay aligned with that list's order, or reflection and JSON formatting would
      // describe the wrong type.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[17]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The instance-level descriptor returns the static one, so every CreateClubMsg shares a
      // single descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CreateClubMsg Clone() {
      // Returns an independent copy through the copy constructor; changing the clone leaves this
      // instance untouched.
      return new CreateClubMsg(this);
    }

    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 1;
    private bool succeeded_; // 生成成功与否
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    /// <summary>Field number for the "clubName" field.</summary>
    public const int ClubNameFieldNumber = 2;
    private string clubName_ = string.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubName {
      get { return clubName_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so the string fields never hold null
        // and the Length checks elsewhere cannot fail. To clear a field, assign string.Empty.
        clubName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "clubDesc" field.</summary>
    public const int ClubDescFieldNumber = 3;
    private string clubDesc_ = string.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubDesc {
      get { return clubDesc_; }
      set {
        clubDesc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "switch" field.</summary>
    public const int SwitchFieldNumber = 4;
    /// <summary>
    /// Starts at enum value 0, the default that WriteTo omits. Any integer read from the wire is
    /// cast into it unchecked, so it may hold numbers that JoinSwitch does not name.
    /// </summary>
    private global::Pk2Proto.JoinSwitch switch_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.JoinSwitch Switch {
      get { return switch_; }
      set {
        switch_ = value;
      }
    }

    /// <summary>Field number for the "joinCondition" field.</summary>
    public const int JoinConditionFieldNumber = 5;
    /// <summary>
    /// Plain int32. A negative value is sign-extended on the wire and costs ten bytes, which
    /// CalculateSize accounts for through ComputeInt32Size.
    /// </summary>
    private int joinCondition_;
    /// <summary>
    /// join condition
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int JoinCondition {
      get { return joinCondition_; }
      set {
        joinCondition_ = value;
      }
    }

    /// <summary>Field number for the "flag1" field.</summary>
    public const int Flag1FieldNumber = 6;
    private string flag1_ = string.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Flag1 {
      get { return flag1_; }
      set {
        flag1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "flag1Color" field.</summary>
    public const int Flag1ColorFieldNumber = 7;
    private string flag1Color_ = string.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Flag1Color {
      get { return flag1Color_; }
      set {
        flag1Color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "flag2" field.</summary>
    public const int Flag2FieldNumber = 8;
    private string flag2_ = string.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Flag2 {
      get { return flag2_; }
      set {
        flag2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "flag2Color" field.</summary>
    public const int Flag2ColorFieldNumber = 9;
    private string flag2Color_ = string.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Flag2Color {
      get { return flag2Color_; }
      set {
        flag2Color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and the typed overload returns false for null.
      return Equals(other as CreateClubMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CreateClubMsg other) {
      // Null is never equal. The same reference returns true at once without comparing fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares field by field in field-number order. For strings, != is an ordinal value
      // comparison, not a reference check.
      if (Succeeded != other.Succeeded) return false;
      if (ClubName != other.ClubName) return false;
      if (ClubDesc != other.ClubDesc) return false;
      if (Switch != other.Switch) return false;
      if (JoinCondition != other.JoinCondition) return false;
      if (Flag1 != other.Flag1) return false;
      if (Flag1Color != other.Flag1Color) return false;
      if (Flag2 != other.Flag2) return false;
      if (Flag2Color != other.Flag2Color) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field, so an all-default message
      // hashes to 1. Skipping defaults agrees with Equals, because a default field compares equal
      // to an unset one.
      int hash = 1;
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      if (ClubName.Length != 0) hash ^= ClubName.GetHashCode();
      if (ClubDesc.Length != 0) hash ^= ClubDesc.GetHashCode();
      if (Switch != 0) hash ^= Switch.GetHashCode();
      if (JoinCondition != 0) hash ^= JoinCondition.GetHashCode();
      if (Flag1.Length != 0) hash ^= Flag1.GetHashCode();
      if (Flag1Color.Length != 0) hash ^= Flag1Color.GetHashCode();
      if (Flag2.Length != 0) hash ^= Flag2.GetHashCode();
      if (Flag2Color.Length != 0) hash ^= Flag2Color.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging; this is not the wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is (field number << 3) | wire type. For example, 8 is field 1 as a varint,
      // 18 is field 2 length-delimited, 32 is field 4 as a varint and 50 is field 6
      // length-delimited. Fields equal to their default are skipped entirely, and fields are
      // written in field-number order.
      if (Succeeded != false) {
        output.WriteRawTag(8);
        output.WriteBool(Succeeded);
      }
      if (ClubName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ClubName);
      }
      if (ClubDesc.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ClubDesc);
      }
      // The enum is written as its int value in varint form. A value outside JoinSwitch's named
      // members is written the same way.
      if (Switch != 0) {
        output.WriteRawTag(32);
        output.WriteEnum((int) Switch);
      }
      if (JoinCondition != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(JoinCondition);
      }
      if (Flag1.Length != 0) {
        // Flag and colour strings are written as plain length-delimited UTF-8 with no format
        // check; any non-empty text goes out as given.
        output.WriteRawTag(50);
        output.WriteString(Flag1);
      }
      if (Flag1Color.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Flag1Color);
      }
      if (Flag2.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Flag2);
      }
      if (Flag2Color.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Flag2Color);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must agree byte for byte with WriteTo, because callers use it to size buffers and length
      // prefixes. Every tag in this message fits in one byte, hence the leading 1 in each term.
      int size = 0;
      if (Succeeded != false) {
        // One tag byte plus one varint byte, since true encodes as 0x01.
        size += 1 + 1;
      }
      if (ClubName.Length != 0) {
        // ComputeStringSize counts the length prefix and the UTF-8 bytes, so ClubName "abc" adds 1
        // + (1 + 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubName);
      }
      if (ClubDesc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubDesc);
      }
      if (Switch != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Switch);
      }
      if (JoinCondition != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(JoinCondition);
      }
      if (Flag1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Flag1);
      }
      if (Flag1Color.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Flag1Color);
      }
      if (Flag2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Flag2);
      }
      if (Flag2Color.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Flag2Color);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CreateClubMsg other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging can never reset a field back to false, zero
      // or empty. To reset a field, assign the property directly.
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
      if (other.ClubName.Length != 0) {
        ClubName = other.ClubName;
      }
      if (other.ClubDesc.Length != 0) {
        ClubDesc = other.ClubDesc;
      }
      if (other.Switch != 0) {
        Switch = other.Switch;
      }
      if (other.JoinCondition != 0) {
        JoinCondition = other.JoinCondition;
      }
      if (other.Flag1.Length != 0) {
        Flag1 = other.Flag1;
      }
      if (other.Flag1Color.Length != 0) {
        Flag1Color = other.Flag1Color;
      }
      if (other.Flag2.Length != 0) {
        Flag2 = other.Flag2;
      }
      if (other.Flag2Color.Length != 0) {
        Flag2Color = other.Flag2Color;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
      // nested message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and discarded, including known field numbers that arrive
            // with an unexpected wire type. They are not kept for re-serialisation.
            input.SkipLastField();
            break;
          case 8: {
            // If a field appears more than once in the input, the last value read wins, because
            // each case simply assigns.
            Succeeded = input.ReadBool();
            break;
          }
          case 18: {
            ClubName = input.ReadString();
            break;
          }
          case 26: {
            ClubDesc = input.ReadString();
            break;
          }
          case 32: {
            // Writes the backing field directly, using an unchecked cast from the wire integer to
            // JoinSwitch.
            switch_ = (global::Pk2Proto.JoinSwitch) input.ReadEnum();
            break;
          }
          case 40: {
            JoinCondition = input.ReadInt32();
            break;
          }
          case 50: {
            Flag1 = input.ReadString();
            break;
          }
          case 58: {
            Flag1Color = input.ReadString();
            break;
          }
          case 66: {
            Flag2 = input.ReadString();
            break;
          }
          case 74: {
            Flag2Color = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// update club name request
  /// </summary>
  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpChangeClubName)]
  public sealed class ClubChangeNameMsg : pb::IMessage<ClubChangeNameMsg> {
    /// <summary>
    /// Shared parser that creates an empty ClubChangeNameMsg for MergeFrom(CodedInputStream) to
    /// fill.
    /// </summary>
    private static readonly pb::MessageParser<ClubChangeNameMsg> _parser = new pb::MessageParser<ClubChangeNameMsg>(() => new ClubChangeNameMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChangeNameMsg() {
    }

    /// <summary>
    /// Scalars and the immutable string are copied as they are. SysMsg is deep-copied with Clone,
    /// so edits to the copy never reach the original, and a null SysMsg stays null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChangeNameMsg(ClubChangeNameMsg other) : this() {
      succeeded_ = other.succeeded_;
      name_ = other.name_;
      changeNameRemainTime_ = other.changeNameRemainTime_;
      SysMsg = other.sysMsg_ != null ? other.SysMsg.Clone() : null;
    }
        
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubChangeNameMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 18 is the entry after CreateClubMsg in ClubReflection's message list and must track
      // that order.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[18]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChangeNameMsg Clone() {
      return new ClubChangeNameMsg(this);
    }

    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 1;
    private bool succeeded_; // 改名成功与否
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = string.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "changeNameRemainTime" field.</summary>
    public const int ChangeNameRemainTimeFieldNumber = 3;
    /// <summary>
    /// Sent as a signed 64-bit varint. Zero is the default and is not sent, and a negative value
    /// takes ten bytes.
    /// </summary>
    private long changeNameRemainTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long ChangeNameRemainTime {
      get { return changeNameRemainTime_; }
      set {
        changeNameRemainTime_ = value;
      }
    }

    /// <summary>Field number for the "sysMsg" field.</summary>
    public const int SysMsgFieldNumber = 4;
    /// <summary>
    /// Null means absent. Unlike the string setters, this setter accepts null, which clears the
    /// field so that WriteTo, CalculateSize and GetHashCode skip it.
    /// </summary>
    private global::Pk2Proto.ClubChatSysMsg sysMsg_;
    /// <summary>
    /// 系统消息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubChatSysMsg SysMsg {
      get { return sysMsg_; }
      set {
        sysMsg_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClubChangeNameMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubChangeNameMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares scalars directly. SysMsg is compared below by content, not by reference.
      if (Succeeded != other.Succeeded) return false;
      if (Name != other.Name) return false;
      if (ChangeNameRemainTime != other.ChangeNameRemainTime) return false;
      // object.Equals treats two nulls as equal and one null as unequal. Otherwise it calls
      // ClubChatSysMsg's own Equals, so nested content is compared by value.
      if (!object.Equals(SysMsg, other.SysMsg)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (ChangeNameRemainTime != 0L) hash ^= ChangeNameRemainTime.GetHashCode();
      // Tests the backing field, so an absent SysMsg adds nothing. A present but empty SysMsg
      // still mixes in its own hash.
      if (sysMsg_ != null) hash ^= SysMsg.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Succeeded != false) {
        output.WriteRawTag(8);
        output.WriteBool(Succeeded);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (ChangeNameRemainTime != 0L) {
        // Tag 24 is field 3 as a varint.
        output.WriteRawTag(24);
        output.WriteInt64(ChangeNameRemainTime);
      }
      if (sysMsg_ != null) {
        // Tag 34 is field 4, length-delimited. WriteMessage writes the nested size before the
        // bytes, so a present but empty SysMsg still costs two bytes: the tag and a zero length.
        output.WriteRawTag(34);
        output.WriteMessage(SysMsg);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Succeeded != false) {
        size += 1 + 1;
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (ChangeNameRemainTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ChangeNameRemainTime);
      }
      if (sysMsg_ != null) {
        // ComputeMessageSize includes the length prefix that WriteMessage emits; an empty SysMsg
        // gives 1 + 1 = 2, matching WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SysMsg);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubChangeNameMsg other) {
      if (other == null) {
        return;
      }
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.ChangeNameRemainTime != 0L) {
        ChangeNameRemainTime = other.ChangeNameRemainTime;
      }
      if (other.sysMsg_ != null) {
        // Creates an empty target first so the nested message is merged field by field rather than
        // replaced. Values already in this SysMsg survive unless the source sets them.
        if (sysMsg_ == null) {
          sysMsg_ = new global::Pk2Proto.ClubChatSysMsg();
        }
        SysMsg.MergeFrom(other.SysMsg);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Same tag loop as CreateClubMsg: it ends on tag 0, and any tag not matched below is
      // skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Succeeded = input.ReadBool();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            ChangeNameRemainTime = input.ReadInt64();
            break;
          }
          case 34: {
            // A repeated field 4 in the same input merges into the existing SysMsg instead of
            // replacing it. The scalar cases differ: there the last value wins.
            if (sysMsg_ == null) {
              sysMsg_ = new global::Pk2Proto.ClubChatSysMsg();
            }
            // ReadMessage reads the length prefix and limits the nested parse to that many bytes,
            // which is what lets the nested tag loop stop at the right place.
            input.ReadMessage(sysMsg_);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 修改俱乐部基本设置请求
  /// </summary>
  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpChangeClubBaseSet)]
  public sealed class ClubChangeBaseSetMsg : pb::IMessage<ClubChangeBaseSetMsg> {
    /// <summary>
    /// Shared parser that creates an empty ClubChangeBaseSetMsg for MergeFrom(CodedInputStream) to
    /// fill.
    /// </summary>
    private static readonly pb::MessageParser<ClubChangeBaseSetMsg> _parser = new pb::MessageParser<ClubChangeBaseSetMsg>(() => new ClubChangeBaseSetMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChangeBaseSetMsg() {
    }

    /// <summary>
    /// Five of the six fields are nested messages. Each is deep-copied with Clone when present and
    /// left null when absent, so the copy shares no mutable state with the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChangeBaseSetMsg(ClubChangeBaseSetMsg other) : this() {
      succeeded_ = other.succeeded_;
      JoinSwitch = other.joinSwitch_ != null ? other.JoinSwitch.Clone() : null;
      NoticeBoard = other.noticeBoard_ != null ? other.NoticeBoard.Clone() : null;
      Nation = other.nation_ != null ? other.Nation.Clone() : null;
      Flag = other.flag_ != null ? other.Flag.Clone() : null;
      SysMsg = other.sysMsg_ != null ? other.SysMsg.Clone() : null;
    }
        
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubChangeBaseSetMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 19 follows ClubChangeNameMsg in ClubReflection's message list.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[19]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChangeBaseSetMsg Clone() {
      return new ClubChangeBaseSetMsg(this);
    }

    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 1;
    private bool succeeded_; // 修改成功与否
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    /// <summary>Field number for the "joinSwitch" field.</summary>
    public const int JoinSwitchFieldNumber = 2;
    /// <summary>
    /// All five sub-message fields follow the same rule: null means not sent. Setters accept null
    /// and store the passed reference itself, so the caller and this message share that instance
    /// unless one of them clones it.
    /// </summary>
    private global::Pk2Proto.ClubChangeJoinSwitch joinSwitch_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubChangeJoinSwitch JoinSwitch {
      get { return joinSwitch_; }
      set {
        joinSwitch_ = value;
      }
    }

    /// <summary>Field number for the "noticeBoard" field.</summary>
    public const int NoticeBoardFieldNumber = 3;
    private global::Pk2Proto.ClubChangeNoticeBoard noticeBoard_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubChangeNoticeBoard NoticeBoard {
      get { return noticeBoard_; }
      set {
        noticeBoard_ = value;
      }
    }

    /// <summary>Field number for the "nation" field.</summary>
    public const int NationFieldNumber = 4;
    private global::Pk2Proto.ClubChangeNation nation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubChangeNation Nation {
      get { return nation_; }
      set {
        nation_ = value;
      }
    }

    /// <summary>Field number for the "flag" field.</summary>
    public const int FlagFieldNumber = 5;
    private global::Pk2Proto.ClubChangeFlag flag_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubChangeFlag Flag {
      get { return flag_; }
      set {
        flag_ = value;
      }
    }

    /// <summary>Field number for the "sysMsg" field.</summary>
    public const int SysMsgFieldNumber = 6;
    private global::Pk2Proto.ClubChatSysMsg sysMsg_;
    /// <summary>
    /// 系统消息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubChatSysMsg SysMsg {
      get { return sysMsg_; }
      set {
        sysMsg_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClubChangeBaseSetMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubChangeBaseSetMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Succeeded != other.Succeeded) return false;
      // Each sub-message is compared by value through object.Equals, and two absent sub-messages
      // count as equal.
      if (!object.Equals(JoinSwitch, other.JoinSwitch)) return false;
      if (!object.Equals(NoticeBoard, other.NoticeBoard)) return false;
      if (!object.Equals(Nation, other.Nation)) return false;
      if (!object.Equals(Flag, other.Flag)) return false;
      if (!object.Equals(SysMsg, other.SysMsg)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the present sub-messages, using the backing fields so absent
      // ones add nothing.
      int hash = 1;
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      if (joinSwitch_ != null) hash ^= JoinSwitch.GetHashCode();
      if (noticeBoard_ != null) hash ^= NoticeBoard.GetHashCode();
      if (nation_ != null) hash ^= Nation.GetHashCode();
      if (flag_ != null) hash ^= Flag.GetHashCode();
      if (sysMsg_ != null) hash ^= SysMsg.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags 18, 26, 34, 42 and 50 are fields 2 to 6, all with wire type 2 (length-delimited),
      // because every field after Succeeded is a nested message.
      if (Succeeded != false) {
        output.WriteRawTag(8);
        output.WriteBool(Succeeded);
      }
      if (joinSwitch_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(JoinSwitch);
      }
      if (noticeBoard_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(NoticeBoard);
      }
      if (nation_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(Nation);
      }
      if (flag_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Flag);
      }
      if (sysMsg_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(SysMsg);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Same sum as WriteTo. A message carrying only Succeeded = true totals 2 bytes, and each
      // present sub-message adds one tag byte plus its length-prefixed size.
      int size = 0;
      if (Succeeded != false) {
        size += 1 + 1;
      }
      if (joinSwitch_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(JoinSwitch);
      }
      if (noticeBoard_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NoticeBoard);
      }
      if (nation_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Nation);
      }
      if (flag_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Flag);
      }
      if (sysMsg_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SysMsg);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubChangeBaseSetMsg other) {
      if (other == null) {
        return;
      }
      // Only a true value overwrites, so merging cannot turn Succeeded back to false.
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
      // Each present source sub-message is merged into this message's own, creating an empty
      // target first. Settings the source leaves at default therefore keep their current values
      // here.
      if (other.joinSwitch_ != null) {
        if (joinSwitch_ == null) {
          joinSwitch_ = new global::Pk2Proto.ClubChangeJoinSwitch();
        }
        JoinSwitch.MergeFrom(other.JoinSwitch);
      }
      if (other.noticeBoard_ != null) {
        if (noticeBoard_ == null) {
          noticeBoard_ = new global::Pk2Proto.ClubChangeNoticeBoard();
        }
        NoticeBoard.MergeFrom(other.NoticeBoard);
      }
      if (other.nation_ != null) {
        if (nation_ == null) {
          nation_ = new global::Pk2Proto.ClubChangeNation();
        }
        Nation.MergeFrom(other.Nation);
      }
      if (other.flag_ != null) {
        if (flag_ == null) {
          flag_ = new global::Pk2Proto.ClubChangeFlag();
        }
        Flag.MergeFrom(other.Flag);
      }
      if (other.sysMsg_ != null) {
        if (sysMsg_ == null) {
          sysMsg_ = new global::Pk2Proto.ClubChatSysMsg();
        }
        SysMsg.MergeFrom(other.SysMsg);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Each nested case reuses a sub-message already set before parsing, so parsing into a
      // non-empty instance merges rather than replaces.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unmatched tags are dropped here as in the other two classes, so fields this class
            // does not declare are lost on a parse-and-write round trip.
            input.SkipLastField();
            break;
          case 8: {
            Succeeded = input.ReadBool();
            break;
          }
          case 18: {
            if (joinSwitch_ == null) {
              joinSwitch_ = new global::Pk2Proto.ClubChangeJoinSwitch();
            }
            input.ReadMessage(joinSwitch_);
            break;
          }
          case 26: {
            if (noticeBoard_ == null) {
              noticeBoard_ = new global::Pk2Proto.ClubChangeNoticeBoard();
            }
            input.ReadMessage(noticeBoard_);
            break;
          }
          case 34: {
            if (nation_ == null) {
              nation_ = new global::Pk2Proto.ClubChangeNation();
            }
            input.ReadMessage(nation_);
            break;
          }
          case 42: {
            if (flag_ == null) {
              flag_ = new global::Pk2Proto.ClubChangeFlag();
            }
            input.ReadMessage(flag_);
            break;
          }
          case 50: {
            // A present SysMsg is kept and merged into, matching how MergeFrom(other) treats it.
            if (sysMsg_ == null) {
              sysMsg_ = new global::Pk2Proto.ClubChatSysMsg();
            }
            input.ReadMessage(sysMsg_);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
