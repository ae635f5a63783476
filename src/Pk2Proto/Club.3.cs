#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

#region Messages

/// <summary>
/// 变更社团加入开关
/// </summary>
public sealed class ClubChangeJoinSwitch : pb::IMessage<ClubChangeJoinSwitch> {
  /// <summary>
  /// Shared by every parse; the factory lambda gives each parse a fresh, empty instance, so parsed
  /// messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<ClubChangeJoinSwitch> _parser = new pb::MessageParser<ClubChangeJoinSwitch>(() => new ClubChangeJoinSwitch());


  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeJoinSwitch() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeJoinSwitch(ClubChangeJoinSwitch other) : this() {
    // Both fields are value types, so the copy is fully independent of the source after these two
    // assignments.
    joinSwitch_ = other.joinSwitch_;
    joinCondition_ = other.joinCondition_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ClubChangeJoinSwitch> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 20 is this message's position in the reflection descriptor's message list; it must
    // stay in step with that list's order or reflection will describe the wrong message.
    get { return ClubReflection.Descriptor.MessageTypes[20]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeJoinSwitch Clone() {
    // Delegates to the copy constructor, so Clone is as deep as that constructor's field copies.
    return new ClubChangeJoinSwitch(this);
  }

  /// <summary>Field number for the "join_switch" field.</summary>
  public const int JoinSwitchFieldNumber = 1;
  /// <summary>
  /// Zero is the enum default; a message left at zero writes no bytes for this field and hashes as
  /// if the field were absent.
  /// </summary>
  private JoinSwitch joinSwitch_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public JoinSwitch JoinSwitch {
    get { return joinSwitch_; }
    set {
      joinSwitch_ = value;
    }
  }

  /// <summary>Field number for the "join_condition" field.</summary>
  public const int JoinConditionFieldNumber = 2;
  private int joinCondition_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int JoinCondition {
    get { return joinCondition_; }
    set {
      joinCondition_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The 'as' cast yields null for any other type, and the typed overload returns false for null.
    return Equals(other as ClubChangeJoinSwitch);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ClubChangeJoinSwitch other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared by value in declaration order, and the first difference ends the check.
    if (JoinSwitch != other.JoinSwitch) return false;
    if (JoinCondition != other.JoinCondition) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-default fields, so two messages that are Equals always get
    // the same hash.
    int hash = 1;
    if (JoinSwitch != 0) hash ^= JoinSwitch.GetHashCode();
    if (JoinCondition != 0) hash ^= JoinCondition.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (JoinSwitch != 0) {
      // Tag 8 is field 1 shifted left three bits with wire type 0 (varint): (1 << 3) | 0.
      output.WriteRawTag(8);
      output.WriteEnum((int) JoinSwitch);
    }
    if (JoinCondition != 0) {
      // Tag 16 is (2 << 3) | 0, field 2 as a varint.
      output.WriteRawTag(16);
      output.WriteInt32(JoinCondition);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Each present field costs one tag byte plus its varint. For example, JoinCondition 300 adds 1
    // + 2 = 3 bytes, while -1 adds 1 + 10 = 11, because negative int32 values are sign-extended to
    // ten bytes.
    int size = 0;
    if (JoinSwitch != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) JoinSwitch);
    }
    if (JoinCondition != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(JoinCondition);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ClubChangeJoinSwitch other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset a field back to zero; assign
    // the property directly for that.
    if (other.JoinSwitch != 0) {
      JoinSwitch = other.JoinSwitch;
    }
    if (other.JoinCondition != 0) {
      JoinCondition = other.JoinCondition;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or the current length limit, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags are skipped and not stored, so they are lost if this message is written
          // back out.
          input.SkipLastField();
          break;
        case 8: {
          // The raw number is cast without a range check, so a value with no named enum member is
          // still kept and written back.
          joinSwitch_ = (JoinSwitch) input.ReadEnum();
          break;
        }
        case 16: {
          // If the field appears more than once in the input, the last value wins.
          JoinCondition = input.ReadInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// 变更社团公告
/// </summary>
public sealed class ClubChangeNoticeBoard : pb::IMessage<ClubChangeNoticeBoard> {
  private static readonly pb::MessageParser<ClubChangeNoticeBoard> _parser = new pb::MessageParser<ClubChangeNoticeBoard>(() => new ClubChangeNoticeBoard());


  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeNoticeBoard() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeNoticeBoard(ClubChangeNoticeBoard other) : this() {
    // Strings are immutable, so sharing the reference with the source is enough for an independent
    // copy.
    noticeBoard_ = other.noticeBoard_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ClubChangeNoticeBoard> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Position 21 in the reflection descriptor's message list.
    get { return ClubReflection.Descriptor.MessageTypes[21]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeNoticeBoard Clone() {
    return new ClubChangeNoticeBoard(this);
  }

  /// <summary>Field number for the "notice_board" field.</summary>
  public const int NoticeBoardFieldNumber = 1;
  private string noticeBoard_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string NoticeBoard {
    get { return noticeBoard_; }
    set {
      // Throws ArgumentNullException on null, which keeps the field non-null; WriteTo,
      // CalculateSize and GetHashCode depend on that when they read Length.
      noticeBoard_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ClubChangeNoticeBoard);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ClubChangeNoticeBoard other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String inequality here is an ordinal, case-sensitive value comparison.
    if (NoticeBoard != other.NoticeBoard) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // An empty string counts as absent and leaves the hash at 1.
    if (NoticeBoard.Length != 0) hash ^= NoticeBoard.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (NoticeBoard.Length != 0) {
      // Tag 10 is (1 << 3) | 2, field 1 with wire type 2 (length-delimited).
      output.WriteRawTag(10);
      output.WriteString(NoticeBoard);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (NoticeBoard.Length != 0) {
      // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For example, "abc" costs
      // 1 tag + 1 length + 3 data = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(NoticeBoard);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ClubChangeNoticeBoard other) {
    if (other == null) {
      return;
    }
    // An empty source string never clears a non-empty target.
    if (other.NoticeBoard.Length != 0) {
      NoticeBoard = other.NoticeBoard;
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
        case 10: {
          // Reads a varint length followed by that many UTF-8 bytes; a repeated field 1 replaces
          // the earlier value.
          NoticeBoard = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// 变更国家
/// </summary>
public sealed class ClubChangeNation : pb::IMessage<ClubChangeNation> {
  private static readonly pb::MessageParser<ClubChangeNation> _parser = new pb::MessageParser<ClubChangeNation>(() => new ClubChangeNation());


  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeNation() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeNation(ClubChangeNation other) : this() {
    nation_ = other.nation_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ClubChangeNation> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Position 22 in the reflection descriptor's message list.
    get { return ClubReflection.Descriptor.MessageTypes[22]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeNation Clone() {
    return new ClubChangeNation(this);
  }

  /// <summary>Field number for the "nation" field.</summary>
  public const int NationFieldNumber = 1;
  private string nation_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Nation {
    get { return nation_; }
    set {
      // Same null guard as the other string fields: the stored value is never null.
      nation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ClubChangeNation);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ClubChangeNation other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Nation != other.Nation) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Empty means absent here, the same rule WriteTo uses.
    if (Nation.Length != 0) hash ^= Nation.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Nation.Length != 0) {
      // Tag 10, field 1 length-delimited; nothing is written for an empty string, so an empty
      // Nation serializes to zero bytes.
      output.WriteRawTag(10);
      output.WriteString(Nation);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Nation.Length != 0) {
      // Must match the WriteTo condition exactly, or the size counted before writing will not
      // match the bytes actually written.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Nation);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ClubChangeNation other) {
    if (other == null) {
      return;
    }
    if (other.Nation.Length != 0) {
      Nation = other.Nation;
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
        case 10: {
          // Goes through the property setter, so the non-null invariant holds after parsing.
          Nation = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// 变更社团自定义图标
/// </summary>
public sealed class ClubChangeFlag : pb::IMessage<ClubChangeFlag> {
  private static readonly pb::MessageParser<ClubChangeFlag> _parser = new pb::MessageParser<ClubChangeFlag>(() => new ClubChangeFlag());


  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeFlag() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeFlag(ClubChangeFlag other) : this() {
    // All four fields are immutable strings, so copying the references gives an independent
    // message.
    flag1_ = other.flag1_;
    flag1Color_ = other.flag1Color_;
    flag2_ = other.flag2_;
    flag2Color_ = other.flag2Color_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ClubChangeFlag> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Position 23 in the reflection descriptor's message list.
    get { return ClubReflection.Descriptor.MessageTypes[23]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeFlag Clone() {
    return new ClubChangeFlag(this);
  }

  /// <summary>Field number for the "flag1" field.</summary>
  public const int Flag1FieldNumber = 1;
  /// <summary>
  /// All four string fields start empty, which is also the value that is never serialized.
  /// </summary>
  private string flag1_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Flag1 {
    get { return flag1_; }
    set {
      flag1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "flag1_color" field.</summary>
  public const int Flag1ColorFieldNumber = 2;
  private string flag1Color_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Flag1Color {
    get { return flag1Color_; }
    set {
      flag1Color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "flag2" field.</summary>
  public const int Flag2FieldNumber = 3;
  private string flag2_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Flag2 {
    get { return flag2_; }
    set {
      flag2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "flag2_color" field.</summary>
  public const int Flag2ColorFieldNumber = 4;
  private string flag2Color_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Flag2Color {
    get { return flag2Color_; }
    set {
      flag2Color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ClubChangeFlag);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ClubChangeFlag other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Flag1 != other.Flag1) return false;
    if (Flag1Color != other.Flag1Color) return false;
    if (Flag2 != other.Flag2) return false;
    if (Flag2Color != other.Flag2Color) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Hashes are XORed, so two non-empty fields with equal text cancel each other out. For
    // example, Flag1 "x" and Flag2 "x" leave the hash at 1 when the colors are empty. This stays
    // consistent with Equals.
    if (Flag1.Length != 0) hash ^= Flag1.GetHashCode();
    if (Flag1Color.Length != 0) hash ^= Flag1Color.GetHashCode();
    if (Flag2.Length != 0) hash ^= Flag2.GetHashCode();
    if (Flag2Color.Length != 0) hash ^= Flag2Color.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields are written in ascending field-number order, and the parser accepts them in any
    // order.
    if (Flag1.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Flag1);
    }
    if (Flag1Color.Length != 0) {
      // Tags 18, 26 and 34 are fields 2, 3 and 4 with wire type 2: (2<<3)|2, (3<<3)|2 and
      // (4<<3)|2.
      output.WriteRawTag(18);
      output.WriteString(Flag1Color);
    }
    if (Flag2.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(Flag2);
    }
    if (Flag2Color.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(Flag2Color);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // The four conditions mirror WriteTo one for one; for example, Flag1 "ab" alone gives 1 + 1 +
    // 2 = 4 bytes.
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
  public void MergeFrom(ClubChangeFlag other) {
    if (other == null) {
      return;
    }
    // Each field merges on its own, so a source carrying only Flag2Color changes only that field.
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
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          // Each case matches the tag computed for the same field in WriteTo; changing a field
          // number means changing both places.
          Flag1 = input.ReadString();
          break;
        }
        case 18: {
          Flag1Color = input.ReadString();
          break;
        }
        case 26: {
          Flag2 = input.ReadString();
          break;
        }
        case 34: {
          Flag2Color = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// 变更社团成员职位
/// </summary>
[global::echoserver.Attributes.MessageId(OPCODE_GAME.OpChangeClubJobPos)]
public sealed class ClubChangeJobPos : pb::IMessage<ClubChangeJobPos> {
  /// <summary>
  /// ClubChangeJobPos is the only class in this file tagged with the MessageId attribute, which
  /// ties it to OPCODE_GAME.OpChangeClubJobPos.
  /// </summary>
  private static readonly pb::MessageParser<ClubChangeJobPos> _parser = new pb::MessageParser<ClubChangeJobPos>(() => new ClubChangeJobPos());


  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeJobPos() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeJobPos(ClubChangeJobPos other) : this() {
    succeeded_ = other.succeeded_;
    userId_ = other.userId_;
    jobPos_ = other.jobPos_;
    // The nested message is cloned rather than shared, so editing the copy's SysMsg cannot change
    // the source's.
    SysMsg = other.sysMsg_ != null ? other.SysMsg.Clone() : null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ClubChangeJobPos> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Position 24 in the reflection descriptor's message list.
    get { return ClubReflection.Descriptor.MessageTypes[24]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChangeJobPos Clone() {
    return new ClubChangeJobPos(this);
  }

  /// <summary>Field number for the "succeeded" field.</summary>
  public const int SucceededFieldNumber = 1;
  /// <summary>
  /// False is the default and is never written.
  /// </summary>
  private bool succeeded_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Succeeded {
    get { return succeeded_; }
    set {
      succeeded_ = value;
    }
  }

  /// <summary>Field number for the "user_id" field.</summary>
  public const int UserIdFieldNumber = 2;
  /// <summary>
  /// Unsigned varint; zero counts as absent.
  /// </summary>
  private uint userId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint UserId {
    get { return userId_; }
    set {
      userId_ = value;
    }
  }

  /// <summary>Field number for the "job_pos" field.</summary>
  public const int JobPosFieldNumber = 3;
  /// <summary>
  /// The enum defaults to zero, and a zero position is neither written nor merged.
  /// </summary>
  private ClubJobPos jobPos_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubJobPos JobPos {
    get { return jobPos_; }
    set {
      jobPos_ = value;
    }
  }

  /// <summary>Field number for the "sys_msg" field.</summary>
  public const int SysMsgFieldNumber = 4;
  /// <summary>
  /// Null means the nested message is absent. Unlike the string fields, the setter accepts null,
  /// and every method checks for it.
  /// </summary>
  private ClubChatSysMsg sysMsg_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClubChatSysMsg SysMsg {
    get { return sysMsg_; }
    set {
      sysMsg_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ClubChangeJobPos);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ClubChangeJobPos other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Succeeded != other.Succeeded) return false;
    if (UserId != other.UserId) return false;
    if (JobPos != other.JobPos) return false;
    // object.Equals returns true when both are null, false when only one is, and otherwise calls
    // ClubChatSysMsg's own Equals.
    if (!object.Equals(SysMsg, other.SysMsg)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (Succeeded != false) hash ^= Succeeded.GetHashCode();
    if (UserId != 0) hash ^= UserId.GetHashCode();
    if (JobPos != 0) hash ^= JobPos.GetHashCode();
    // The backing field is tested, so a missing nested message adds nothing to the hash.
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
      // Tag 8 is field 1 as a varint; a true bool is encoded as the single byte 1.
      output.WriteRawTag(8);
      output.WriteBool(Succeeded);
    }
    if (UserId != 0) {
      output.WriteRawTag(16);
      output.WriteUInt32(UserId);
    }
    if (JobPos != 0) {
      // Tag 24 is (3 << 3) | 0, field 3 as a varint.
      output.WriteRawTag(24);
      output.WriteEnum((int) JobPos);
    }
    if (sysMsg_ != null) {
      // Tag 34 is field 4 length-delimited; WriteMessage writes the nested size first, then the
      // nested bytes.
      output.WriteRawTag(34);
      output.WriteMessage(SysMsg);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Succeeded != false) {
      // One tag byte plus one value byte, because true always encodes as a single-byte varint.
      size += 1 + 1;
    }
    if (UserId != 0) {
      // For example, UserId 300 needs a two-byte varint, giving 1 + 2 = 3 bytes.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
    }
    if (JobPos != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) JobPos);
    }
    if (sysMsg_ != null) {
      // ComputeMessageSize includes the nested message's length prefix, which matches what
      // WriteMessage emits.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(SysMsg);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ClubChangeJobPos other) {
    if (other == null) {
      return;
    }
    if (other.Succeeded != false) {
      Succeeded = other.Succeeded;
    }
    if (other.UserId != 0) {
      UserId = other.UserId;
    }
    if (other.JobPos != 0) {
      JobPos = other.JobPos;
    }
    // The nested message is merged field by field rather than replaced. A null target is first
    // given an empty instance so the source's non-default fields can flow into it.
    if (other.sysMsg_ != null) {
      if (sysMsg_ == null) {
        sysMsg_ = new ClubChatSysMsg();
      }
      SysMsg.MergeFrom(other.SysMsg);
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
          // Scalar fields take the last value read when a tag repeats.
          Succeeded = input.ReadBool();
          break;
        }
        case 16: {
          UserId = input.ReadUInt32();
          break;
        }
        case 24: {
          // Cast without a range check, like the join switch enum, so unknown numbers survive a
          // round trip.
          jobPos_ = (ClubJobPos) input.ReadEnum();
          break;
        }
        case 34: {
          // A repeated field 4 merges into the existing nested message instead of replacing it;
          // only the first occurrence creates the instance.
          if (sysMsg_ == null) {
            sysMsg_ = new ClubChatSysMsg();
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
