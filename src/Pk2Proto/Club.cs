/*
 * Defines four wire-format message classes for club membership events: a join result, a join
 * request that carries the applicant's profile, a kick-out result and an exit result. Each class
 * pairs a static parser and a descriptor looked up by index in ClubReflection with copy, clone,
 * value equality, hashing and binary serialization. CalculateSize and WriteTo walk the same fields
 * in field-number order and skip any field left at its default. Both MergeFrom overloads fill an
 * existing instance, from another message or from a stream. Three of the classes embed an optional
 * ClubChatSysMsg that is cloned on copy and merged rather than replaced.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// 加入俱乐部广播
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpJoinClub)]
  public sealed class JoinClubMsg : pb::IMessage<JoinClubMsg> {
    /// <summary>
    /// The parser is static and readonly, so one instance serves every parse. It builds an empty
    /// message through the factory and fills it through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<JoinClubMsg> _parser = new pb::MessageParser<JoinClubMsg>(() => new JoinClubMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JoinClubMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JoinClubMsg(JoinClubMsg other) : this() {
      // Scalars and strings are assigned directly, which is enough because strings are immutable
      // and cannot be changed through the copy.
      succeeded_ = other.succeeded_;
      clubName_ = other.clubName_;
      clubId_ = other.clubId_;
      userId_ = other.userId_;
      // The nested message is cloned rather than shared, so edits to the copy's SysMsg leave the
      // original alone; a null SysMsg stays null.
      SysMsg = other.sysMsg_ != null ? other.SysMsg.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<JoinClubMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 13 is this message's position in the list of message types declared in
      // ClubReflection's file descriptor. It must follow that declaration order, or reflection and
      // ToString will describe a different type.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JoinClubMsg Clone() {
      // Clone goes through the copy constructor, so it follows the same rule: it clones SysMsg and
      // shares the strings.
      return new JoinClubMsg(this);
    }

    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 1;
    private bool succeeded_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    /// <summary>Field number for the "club_name" field.</summary>
    public const int ClubNameFieldNumber = 2;
    /// <summary>
    /// ClubName starts as an empty string and the setter rejects null, so it is never null.
    /// WriteTo, CalculateSize, GetHashCode and MergeFrom rely on this when they read Length without
    /// a null check.
    /// </summary>
    private string clubName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubName {
      get { return clubName_; }
      set {
        // CheckNotNull throws ArgumentNullException as soon as null is assigned, so the error does
        // not surface later during serialization.
        clubName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "club_id" field.</summary>
    public const int ClubIdFieldNumber = 3;
    private uint clubId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ClubId {
      get { return clubId_; }
      set {
        clubId_ = value;
      }
    }

    /// <summary>Field number for the "user_id" field.</summary>
    public const int UserIdFieldNumber = 4;
    private uint userId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "sysMsg" field.</summary>
    public const int SysMsgFieldNumber = 5;
    /// <summary>
    /// Unlike the scalar fields, the nested message has no default instance: null means absent, and
    /// the field is then left off the wire.
    /// </summary>
    private global::Pk2Proto.ClubChatSysMsg sysMsg_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubChatSysMsg SysMsg {
      get { return sysMsg_; }
      set {
        // The setter stores the reference as given, so the caller and this message share the same
        // ClubChatSysMsg object afterwards.
        sysMsg_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as JoinClubMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(JoinClubMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order and the first difference returns false. Strings
      // compare by ordinal value through the == operator.
      if (Succeeded != other.Succeeded) return false;
      if (ClubName != other.ClubName) return false;
      if (ClubId != other.ClubId) return false;
      if (UserId != other.UserId) return false;
      // object.Equals treats two null sub-messages as equal and a null against a non-null one as
      // unequal; only when both are set does it call the nested Equals.
      if (!object.Equals(SysMsg, other.SysMsg)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Each field holding a non-default value is XORed into a seed of 1 and defaults are skipped.
      // This keeps the hash consistent with Equals, since equal messages have the same non-default
      // fields.
      int hash = 1;
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      if (ClubName.Length != 0) hash ^= ClubName.GetHashCode();
      if (ClubId != 0) hash ^= ClubId.GetHashCode();
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (sysMsg_ != null) hash ^= SysMsg.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // JsonFormatter.ToDiagnosticString renders the message as JSON text for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is the field number shifted left three bits plus the wire type. Field 1 as a
      // varint gives 8, field 2 as a length-delimited string gives 18, field 3 gives 24, field 4
      // gives 32, and field 5 as a length-delimited message gives 42. A message with every field
      // at its default writes zero bytes.
      if (Succeeded != false) {
        output.WriteRawTag(8);
        output.WriteBool(Succeeded);
      }
      if (ClubName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ClubName);
      }
      if (ClubId != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(ClubId);
      }
      if (UserId != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(UserId);
      }
      if (sysMsg_ != null) {
        output.WriteRawTag(42);
        // WriteMessage writes the sub-message's length before its body, so a reader can tell where
        // it ends.
        output.WriteMessage(SysMsg);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Every tag here fits in one byte, hence the leading 1 per field. For example, Succeeded
      // true, ClubName "abc" and ClubId 300 give 2 + (1+1+3) + (1+2) = 10 bytes. The conditions
      // must match WriteTo exactly, because output buffers and length prefixes are sized from this
      // value.
      int size = 0;
      if (Succeeded != false) {
        // A bool is encoded as a one-byte varint, so a true value costs one tag byte plus one
        // value byte.
        size += 1 + 1;
      }
      if (ClubName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubName);
      }
      if (ClubId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ClubId);
      }
      if (UserId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (sysMsg_ != null) {
        // ComputeMessageSize counts the nested message's length prefix as well as its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SysMsg);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(JoinClubMsg other) {
      // A null source is ignored and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. Merging a message whose Succeeded is false cannot clear
      // a true value here, and an empty ClubName or zero ids leave the current values in place.
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
      if (other.ClubName.Length != 0) {
        ClubName = other.ClubName;
      }
      if (other.ClubId != 0) {
        ClubId = other.ClubId;
      }
      if (other.UserId != 0) {
        UserId = other.UserId;
      }
      // A present sub-message is merged field by field into this message's SysMsg instead of
      // replacing it. A fresh instance is created first when none exists, so the source's object
      // is not aliased.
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
      // ReadTag returns 0 at the end of the input or of the current length-limited section, which
      // ends the loop. If a scalar tag repeats, each read overwrites the last, so the final
      // occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped, including a known field number that arrives with an
            // unexpected wire type, so input with extra fields still parses.
            input.SkipLastField();
            break;
          case 8: {
            Succeeded = input.ReadBool();
            break;
          }
          case 18: {
            ClubName = input.ReadString();
            break;
          }
          case 24: {
            ClubId = input.ReadUInt32();
            break;
          }
          case 32: {
            UserId = input.ReadUInt32();
            break;
          }
          case 42: {
            // A second occurrence of field 5 merges into the existing sub-message rather than
            // starting a new one.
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

  /// <summary>
  /// 俱乐部新成员加入请求
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpJoinClubRequest)]
  public sealed class JoinClubRequestMsg : pb::IMessage<JoinClubRequestMsg> {
    private static readonly pb::MessageParser<JoinClubRequestMsg> _parser = new pb::MessageParser<JoinClubRequestMsg>(() => new JoinClubRequestMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JoinClubRequestMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JoinClubRequestMsg(JoinClubRequestMsg other) : this() {
      // Every field is a scalar or a string, so plain assignment makes a complete copy; there is
      // no nested message to clone.
      userName_ = other.userName_;
      headIcon_ = other.headIcon_;
      currentFans_ = other.currentFans_;
      requestTime_ = other.requestTime_;
      userId_ = other.userId_;
      nation_ = other.nation_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<JoinClubRequestMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 14 is the message type declared directly after JoinClubMsg's index 13 in
      // ClubReflection's descriptor.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JoinClubRequestMsg Clone() {
      return new JoinClubRequestMsg(this);
    }

    /// <summary>Field number for the "userName" field.</summary>
    public const int UserNameFieldNumber = 1;
    private string userName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserName {
      get { return userName_; }
      set {
        userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "headIcon" field.</summary>
    public const int HeadIconFieldNumber = 2;
    private string headIcon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HeadIcon {
      get { return headIcon_; }
      set {
        headIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "currentFans" field.</summary>
    public const int CurrentFansFieldNumber = 3;
    /// <summary>
    /// CurrentFans is a signed 32-bit value. A negative number is written as a ten-byte
    /// sign-extended varint, which ComputeInt32Size accounts for.
    /// </summary>
    private int currentFans_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentFans {
      get { return currentFans_; }
      set {
        currentFans_ = value;
      }
    }

    /// <summary>Field number for the "requestTime" field.</summary>
    public const int RequestTimeFieldNumber = 4;
    /// <summary>
    /// Zero is the default for RequestTime, so a zero time cannot be told apart from an unset one
    /// and is not serialized.
    /// </summary>
    private long requestTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long RequestTime {
      get { return requestTime_; }
      set {
        requestTime_ = value;
      }
    }

    /// <summary>Field number for the "userId" field.</summary>
    public const int UserIdFieldNumber = 5;
    private uint userId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "nation" field.</summary>
    public const int NationFieldNumber = 6;
    /// <summary>
    /// Nation follows the same non-null string rule as UserName and HeadIcon: it starts empty and
    /// the setter rejects null.
    /// </summary>
    private string nation_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nation {
      get { return nation_; }
      set {
        nation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as JoinClubRequestMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(JoinClubRequestMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (UserName != other.UserName) return false;
      if (HeadIcon != other.HeadIcon) return false;
      if (CurrentFans != other.CurrentFans) return false;
      if (RequestTime != other.RequestTime) return false;
      if (UserId != other.UserId) return false;
      if (Nation != other.Nation) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // This uses the same XOR-of-non-defaults scheme as JoinClubMsg, here over six fields with no
      // nested message.
      int hash = 1;
      if (UserName.Length != 0) hash ^= UserName.GetHashCode();
      if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
      if (CurrentFans != 0) hash ^= CurrentFans.GetHashCode();
      if (RequestTime != 0L) hash ^= RequestTime.GetHashCode();
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (Nation.Length != 0) hash ^= Nation.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags are 10 for field 1 (string), 18 for field 2 (string), 24 for field 3 (varint), 32 for
      // field 4 (varint), 40 for field 5 (varint) and 50 for field 6 (string).
      if (UserName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(UserName);
      }
      if (HeadIcon.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(HeadIcon);
      }
      if (CurrentFans != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(CurrentFans);
      }
      if (RequestTime != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(RequestTime);
      }
      if (UserId != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(UserId);
      }
      if (Nation.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Nation);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // For example, UserName "ab", CurrentFans -1 and UserId 5 give (1+1+2) + (1+10) + (1+1) = 17
      // bytes; the negative count alone takes ten value bytes.
      int size = 0;
      if (UserName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserName);
      }
      if (HeadIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HeadIcon);
      }
      if (CurrentFans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentFans);
      }
      if (RequestTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(RequestTime);
      }
      if (UserId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (Nation.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nation);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(JoinClubRequestMsg other) {
      if (other == null) {
        return;
      }
      // As in JoinClubMsg, empty strings and zero numbers in the source never overwrite values
      // already held here.
      if (other.UserName.Length != 0) {
        UserName = other.UserName;
      }
      if (other.HeadIcon.Length != 0) {
        HeadIcon = other.HeadIcon;
      }
      if (other.CurrentFans != 0) {
        CurrentFans = other.CurrentFans;
      }
      if (other.RequestTime != 0L) {
        RequestTime = other.RequestTime;
      }
      if (other.UserId != 0) {
        UserId = other.UserId;
      }
      if (other.Nation.Length != 0) {
        Nation = other.Nation;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The cases must use the same tag values that WriteTo emits. If a number or wire type
      // disagrees, the field is routed to SkipLastField and silently dropped.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            UserName = input.ReadString();
            break;
          }
          case 18: {
            HeadIcon = input.ReadString();
            break;
          }
          case 24: {
            CurrentFans = input.ReadInt32();
            break;
          }
          case 32: {
            RequestTime = input.ReadInt64();
            break;
          }
          case 40: {
            UserId = input.ReadUInt32();
            break;
          }
          case 50: {
            Nation = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 踢出俱乐部广播
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpKickOutClubMember)]
  public sealed class KickOutClubMemberMsg : pb::IMessage<KickOutClubMemberMsg> {
    private static readonly pb::MessageParser<KickOutClubMemberMsg> _parser = new pb::MessageParser<KickOutClubMemberMsg>(() => new KickOutClubMemberMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KickOutClubMemberMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KickOutClubMemberMsg(KickOutClubMemberMsg other) : this() {
      // Succeeded and UserId are copied by value, and SysMsg is cloned so the two messages do not
      // share one sub-message.
      succeeded_ = other.succeeded_;
      userId_ = other.userId_;
      SysMsg = other.sysMsg_ != null ? other.SysMsg.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<KickOutClubMemberMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 15 follows JoinClubRequestMsg in ClubReflection's descriptor.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KickOutClubMemberMsg Clone() {
      return new KickOutClubMemberMsg(this);
    }

    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 1;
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
    private uint userId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "sysMsg" field.</summary>
    public const int SysMsgFieldNumber = 3;
    /// <summary>
    /// Here SysMsg is field 3, not field 5 as in JoinClubMsg, so its tag byte is 26 instead of 42.
    /// </summary>
    private global::Pk2Proto.ClubChatSysMsg sysMsg_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubChatSysMsg SysMsg {
      get { return sysMsg_; }
      set {
        sysMsg_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as KickOutClubMemberMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(KickOutClubMemberMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Succeeded != other.Succeeded) return false;
      if (UserId != other.UserId) return false;
      if (!object.Equals(SysMsg, other.SysMsg)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only a true Succeeded, a non-zero UserId or a present SysMsg changes the seed of 1.
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (sysMsg_ != null) hash ^= SysMsg.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags are 8 for Succeeded (field 1, varint), 16 for UserId (field 2, varint) and 26 for
      // SysMsg (field 3, length-delimited).
      if (Succeeded != false) {
        output.WriteRawTag(8);
        output.WriteBool(Succeeded);
      }
      if (UserId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(UserId);
      }
      if (sysMsg_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(SysMsg);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // For example, Succeeded false, UserId 1 and no SysMsg give 0 + (1+1) = 2 bytes, since a
      // false bool is omitted.
      int size = 0;
      if (Succeeded != false) {
        size += 1 + 1;
      }
      if (UserId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (sysMsg_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SysMsg);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(KickOutClubMemberMsg other) {
      if (other == null) {
        return;
      }
      // A false Succeeded in the source cannot reset a true one here; only true is ever copied
      // across.
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
      if (other.UserId != 0) {
        UserId = other.UserId;
      }
      // As with JoinClubMsg, the sub-message is merged into an existing or newly created instance
      // rather than having its reference copied.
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
      // Field order in the stream does not matter; each tag is dispatched on its own until ReadTag
      // returns 0.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Succeeded = input.ReadBool();
            break;
          }
          case 16: {
            UserId = input.ReadUInt32();
            break;
          }
          // Field 3 as a length-delimited message gives tag 26; ReadMessage reads the length
          // prefix and limits reading to that many bytes.
          case 26: {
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

  /// <summary>
  /// 退出俱乐部广播
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpExitClub)]
  public sealed class ExitClubMsg : pb::IMessage<ExitClubMsg> {
    private static readonly pb::MessageParser<ExitClubMsg> _parser = new pb::MessageParser<ExitClubMsg>(() => new ExitClubMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ExitClubMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ExitClubMsg(ExitClubMsg other) : this() {
      // ClubId and UserId are plain integers copied by value; only SysMsg needs a clone.
      succeeded_ = other.succeeded_;
      clubId_ = other.clubId_;
      userId_ = other.userId_;
      SysMsg = other.sysMsg_ != null ? other.SysMsg.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ExitClubMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 16 follows KickOutClubMemberMsg in ClubReflection's descriptor.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[16]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ExitClubMsg Clone() {
      return new ExitClubMsg(this);
    }

    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 1;
    private bool succeeded_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    /// <summary>Field number for the "clubId" field.</summary>
    public const int ClubIdFieldNumber = 2;
    /// <summary>
    /// ClubId is field 2 here, whereas in JoinClubMsg it is field 3, so the same property name has
    /// different tag bytes in the two messages.
    /// </summary>
    private uint clubId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ClubId {
      get { return clubId_; }
      set {
        clubId_ = value;
      }
    }

    /// <summary>Field number for the "userId" field.</summary>
    public const int UserIdFieldNumber = 3;
    private uint userId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "sysMsg" field.</summary>
    public const int SysMsgFieldNumber = 4;
    private global::Pk2Proto.ClubChatSysMsg sysMsg_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubChatSysMsg SysMsg {
      get { return sysMsg_; }
      set {
        sysMsg_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ExitClubMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ExitClubMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Succeeded != other.Succeeded) return false;
      if (ClubId != other.ClubId) return false;
      if (UserId != other.UserId) return false;
      if (!object.Equals(SysMsg, other.SysMsg)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A zero ClubId or UserId leaves the hash unchanged, just as it would for an unset field.
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      if (ClubId != 0) hash ^= ClubId.GetHashCode();
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (sysMsg_ != null) hash ^= SysMsg.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags are 8 for Succeeded, 16 for ClubId, 24 for UserId and 34 for SysMsg (field 4,
      // length-delimited).
      if (Succeeded != false) {
        output.WriteRawTag(8);
        output.WriteBool(Succeeded);
      }
      if (ClubId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(ClubId);
      }
      if (UserId != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(UserId);
      }
      if (sysMsg_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(SysMsg);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // For example, Succeeded true, ClubId 200 and UserId 7 give 2 + (1+2) + (1+1) = 7 bytes; 200
      // needs two varint bytes because it exceeds 127.
      int size = 0;
      if (Succeeded != false) {
        size += 1 + 1;
      }
      if (ClubId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ClubId);
      }
      if (UserId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (sysMsg_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SysMsg);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ExitClubMsg other) {
      if (other == null) {
        return;
      }
      // Each non-default value from the source overwrites the current one; defaults in the source
      // change nothing.
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
      if (other.ClubId != 0) {
        ClubId = other.ClubId;
      }
      if (other.UserId != 0) {
        UserId = other.UserId;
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
      // Input with no fields returns at once, leaving every field at its default and SysMsg null.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Succeeded = input.ReadBool();
            break;
          }
          case 16: {
            ClubId = input.ReadUInt32();
            break;
          }
          case 24: {
            UserId = input.ReadUInt32();
            break;
          }
          // Tag 34 is field 4 length-delimited; if it appears twice, both payloads are merged into
          // the same sub-message.
          case 34: {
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

}

#endregion Designer generated code
