/*
 * Holds one chat entry as a protobuf message: sender id, name, avatar and nation strings, club id,
 * name and icon strings, the text, a send time kept as a long, and an optional nested
 * EquipedAppearanceData. Callers fill it through the properties, whose string setters reject null.
 * WriteTo then emits each non-default field as a tag plus value, and CalculateSize predicts that
 * byte count using the same checks. MergeFrom(CodedInputStream) reads tags back and skips unknown
 * ones, MergeFrom(ChatMsg) overlays only another instance's non-default fields, and Equals and
 * GetHashCode cover every field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using echoserver.Attributes;
namespace Pk2Proto {

  /// <summary>聊天</summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpChatMsg)]
  public sealed class ChatMsg : pb::IMessage<ChatMsg>, IHaveSendTime {
    /// <summary>
    /// One parser is shared by the type; its factory lambda builds an empty message with the
    /// default constructor, and the parser fills that.
    /// </summary>
    private static readonly pb::MessageParser<ChatMsg> _parser = new pb::MessageParser<ChatMsg>(() => new ChatMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ChatMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The index ties this class to one slot in GameReflection's message list, so it must agree
      // with that list's order or reflection and JSON formatting will describe a different
      // message.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[193]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>User id.</summary>
    public const int UserIdFieldNumber = 1;
    /// <summary>
    /// Zero doubles as "unset": WriteTo, CalculateSize, MergeFrom and GetHashCode all skip a zero
    /// id.
    /// </summary>
    private uint userId_;
    /// <summary>头像</summary>
    public const int HeadIconFieldNumber = 2;
    /// <summary>
    /// Every string field starts as "" rather than null, and the setters keep it that way, so the
    /// Length checks elsewhere never see null.
    /// </summary>
    private string headIcon_ = "";
    /// <summary>用户名</summary>
    public const int NameFieldNumber = 3;
    private string name_ = "";
    /// <summary>俱乐部名称</summary>
    public const int ClubNameFieldNumber = 4;
    private string clubName_ = "";
    /// <summary>聊天内容</summary>
    public const int MessageContentFieldNumber = 5;
    private string messageContent_ = "";
    /// <summary>发送时间 yyyyMMddHHmmssfff</summary>
    public const int SendTimeFieldNumber = 6;
    /// <summary>
    /// Nothing here checks the yyyyMMddHHmmssfff layout; the value travels as a plain int64, and
    /// zero means unset and is not sent.
    /// </summary>
    private long sendTime_;
    /// <summary>俱乐部Id</summary>
    public const int ClubIdFieldNumber = 7;
    private uint clubId_;
    /// <summary>俱乐部背景</summary>
    public const int ClubIconBgFieldNumber = 8;
    private string clubIconBg_ = "";
    /// <summary>俱乐部图案</summary>
    public const int ClubIconFieldNumber = 9;
    private string clubIcon_ = "";
    /// <summary>国家头像</summary>
    public const int NationIconFieldNumber = 10;
    private string nationIcon_ = "";
    /// <summary>俱乐部背景色</summary>
    public const int ClubIconBgColorFieldNumber = 11;
    private string clubIconBgColor_ = "";
    /// <summary>俱乐部图案色</summary>
    public const int ClubIconColorFieldNumber = 12;
    private string clubIconColor_ = "";
    /// <summary>国籍</summary>
    public const int NationFieldNumber = 13;
    private string nation_ = "";
    /// <summary>开启广告后，玩家指定外显</summary>
    public const int AppearancesFieldNumber = 14;
    /// <summary>
    /// The only field that may be null; null means absent, and every method tests it before
    /// touching the nested message.
    /// </summary>
    private global::Pk2Proto.EquipedAppearanceData appearances_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChatMsg() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChatMsg(ChatMsg other) : this() {
      // Strings are immutable, so copying the references gives the new message values that later
      // edits to the source cannot change.
      userId_ = other.userId_;
      headIcon_ = other.headIcon_;
      name_ = other.name_;
      clubName_ = other.clubName_;
      messageContent_ = other.messageContent_;
      sendTime_ = other.sendTime_;
      clubId_ = other.clubId_;
      clubIconBg_ = other.clubIconBg_;
      clubIcon_ = other.clubIcon_;
      nationIcon_ = other.nationIcon_;
      clubIconBgColor_ = other.clubIconBgColor_;
      clubIconColor_ = other.clubIconColor_;
      nation_ = other.nation_;
      // The nested message is cloned rather than shared, so changes to the copy's appearance data
      // do not reach the original.
      Appearances = other.appearances_ != null ? other.Appearances.Clone() : null;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChatMsg Clone() {
      // Delegates to the copy constructor, giving a deep copy that includes the nested appearance
      // data.
      return new ChatMsg(this);
    }

    /// <summary>User id.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>头像</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HeadIcon {
      get { return headIcon_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the "" invariant; assign
        // "" to clear a string field.
        headIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>用户名</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>俱乐部名称</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubName {
      get { return clubName_; }
      set {
        clubName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>聊天内容</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MessageContent {
      get { return messageContent_; }
      set {
        messageContent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>发送时间 yyyyMMddHHmmssfff</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long SendTime {
      get { return sendTime_; }
      set {
        // Any long is accepted; zero is the value that leaves the field off the wire.
        sendTime_ = value;
      }
    }

    /// <summary>俱乐部Id</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ClubId {
      get { return clubId_; }
      set {
        clubId_ = value;
      }
    }

    /// <summary>俱乐部背景</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubIconBg {
      get { return clubIconBg_; }
      set {
        clubIconBg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>俱乐部图案</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubIcon {
      get { return clubIcon_; }
      set {
        clubIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>国家头像</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NationIcon {
      get { return nationIcon_; }
      set {
        nationIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>俱乐部背景色</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubIconBgColor {
      get { return clubIconBgColor_; }
      set {
        clubIconBgColor_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>俱乐部图案色</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubIconColor {
      get { return clubIconColor_; }
      set {
        clubIconColor_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>国籍</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nation {
      get { return nation_; }
      set {
        nation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>开启广告后，玩家指定外显</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.EquipedAppearanceData Appearances {
      get { return appearances_; }
      set {
        // No null check here, because null is a valid state meaning the field is absent.
        appearances_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and the typed overload returns false for null.
      return Equals(other as ChatMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ChatMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same reference short-circuits before the field-by-field walk.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (UserId != other.UserId) return false;
      // String != compares contents, so two separately read but identical strings count as equal.
      if (HeadIcon != other.HeadIcon) return false;
      if (Name != other.Name) return false;
      if (ClubName != other.ClubName) return false;
      if (MessageContent != other.MessageContent) return false;
      if (SendTime != other.SendTime) return false;
      if (ClubId != other.ClubId) return false;
      if (ClubIconBg != other.ClubIconBg) return false;
      if (ClubIcon != other.ClubIcon) return false;
      if (NationIcon != other.NationIcon) return false;
      if (ClubIconBgColor != other.ClubIconBgColor) return false;
      if (ClubIconColor != other.ClubIconColor) return false;
      if (Nation != other.Nation) return false;
      // object.Equals returns true when both sides are null, false when only one is, and otherwise
      // defers to the nested message's own Equals.
      if (!object.Equals(Appearances, other.Appearances)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so a field left at 0 or "" adds nothing,
      // just as Equals treats two unset fields as equal.
      int hash = 1;
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (ClubName.Length != 0) hash ^= ClubName.GetHashCode();
      if (MessageContent.Length != 0) hash ^= MessageContent.GetHashCode();
      if (SendTime != 0L) hash ^= SendTime.GetHashCode();
      if (ClubId != 0) hash ^= ClubId.GetHashCode();
      if (ClubIconBg.Length != 0) hash ^= ClubIconBg.GetHashCode();
      if (ClubIcon.Length != 0) hash ^= ClubIcon.GetHashCode();
      if (NationIcon.Length != 0) hash ^= NationIcon.GetHashCode();
      if (ClubIconBgColor.Length != 0) hash ^= ClubIconBgColor.GetHashCode();
      if (ClubIconColor.Length != 0) hash ^= ClubIconColor.GetHashCode();
      if (Nation.Length != 0) hash ^= Nation.GetHashCode();
      if (appearances_ != null) hash ^= Appearances.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON for logs and debugging; default-valued fields are typically
      // left out.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields with default values are skipped, so a fully default message writes zero bytes.
      // Fields go out in ascending field-number order.
      if (UserId != 0) {
        // Tag 8 is field 1 shifted left three bits with wire type 0 (varint): (1 << 3) | 0.
        output.WriteRawTag(8);
        output.WriteUInt32(UserId);
      }
      if (HeadIcon.Length != 0) {
        // Tag 18 is (2 << 3) | 2; wire type 2 means a length-delimited value, here a UTF-8 string
        // preceded by its byte length.
        output.WriteRawTag(18);
        output.WriteString(HeadIcon);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (ClubName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ClubName);
      }
      if (MessageContent.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(MessageContent);
      }
      if (SendTime != 0L) {
        // Tag 48 is (6 << 3) | 0, a varint. A negative time would take ten bytes, because int64
        // values are not zigzag-encoded.
        output.WriteRawTag(48);
        output.WriteInt64(SendTime);
      }
      if (ClubId != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(ClubId);
      }
      if (ClubIconBg.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(ClubIconBg);
      }
      if (ClubIcon.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(ClubIcon);
      }
      if (NationIcon.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(NationIcon);
      }
      if (ClubIconBgColor.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(ClubIconBgColor);
      }
      if (ClubIconColor.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(ClubIconColor);
      }
      if (Nation.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(Nation);
      }
      if (appearances_ != null) {
        // Tag 114 is (14 << 3) | 2. WriteMessage writes the nested message's length first, then
        // its body.
        output.WriteRawTag(114);
        output.WriteMessage(Appearances);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must follow WriteTo's conditions exactly, or a buffer sized from this count will not match
      // the bytes written. Every field number here is at most 15, so each tag costs one byte.
      int size = 0;
      if (UserId != 0) {
        // Example: UserId 300 needs two varint bytes, and the tag adds one, so this adds 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (HeadIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HeadIcon);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (ClubName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubName);
      }
      if (MessageContent.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MessageContent);
      }
      if (SendTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SendTime);
      }
      if (ClubId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ClubId);
      }
      if (ClubIconBg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubIconBg);
      }
      if (ClubIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubIcon);
      }
      if (NationIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NationIcon);
      }
      if (ClubIconBgColor.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubIconBgColor);
      }
      if (ClubIconColor.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubIconColor);
      }
      if (Nation.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nation);
      }
      if (appearances_ != null) {
        // ComputeMessageSize already includes the nested message's length prefix, so only the tag
        // byte is added here.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Appearances);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ChatMsg other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A zero or empty value in the source counts as unset, so merging can never reset a field
      // here back to its default.
      if (other.UserId != 0) {
        UserId = other.UserId;
      }
      if (other.HeadIcon.Length != 0) {
        HeadIcon = other.HeadIcon;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.ClubName.Length != 0) {
        ClubName = other.ClubName;
      }
      if (other.MessageContent.Length != 0) {
        MessageContent = other.MessageContent;
      }
      if (other.SendTime != 0L) {
        SendTime = other.SendTime;
      }
      if (other.ClubId != 0) {
        ClubId = other.ClubId;
      }
      if (other.ClubIconBg.Length != 0) {
        ClubIconBg = other.ClubIconBg;
      }
      if (other.ClubIcon.Length != 0) {
        ClubIcon = other.ClubIcon;
      }
      if (other.NationIcon.Length != 0) {
        NationIcon = other.NationIcon;
      }
      if (other.ClubIconBgColor.Length != 0) {
        ClubIconBgColor = other.ClubIconBgColor;
      }
      if (other.ClubIconColor.Length != 0) {
        ClubIconColor = other.ClubIconColor;
      }
      if (other.Nation.Length != 0) {
        Nation = other.Nation;
      }
      if (other.appearances_ != null) {
        // Present nested data is merged field by field into an existing instance rather than
        // replacing it; an empty instance is created first when there is none.
        if (appearances_ == null) {
          appearances_ = new global::Pk2Proto.EquipedAppearanceData();
        }
        Appearances.MergeFrom(other.Appearances);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and not stored, so WriteTo will not emit them again.
            input.SkipLastField();
            break;
          case 8: {
            // If a field appears more than once, the last value read wins, because each case
            // simply assigns.
            UserId = input.ReadUInt32();
            break;
          }
          case 18: {
            HeadIcon = input.ReadString();
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
          case 34: {
            ClubName = input.ReadString();
            break;
          }
          case 42: {
            MessageContent = input.ReadString();
            break;
          }
          case 48: {
            // Read as a varint int64, matching WriteInt64 in WriteTo.
            SendTime = input.ReadInt64();
            break;
          }
          case 56: {
            ClubId = input.ReadUInt32();
            break;
          }
          case 66: {
            ClubIconBg = input.ReadString();
            break;
          }
          case 74: {
            ClubIcon = input.ReadString();
            break;
          }
          case 82: {
            NationIcon = input.ReadString();
            break;
          }
          case 90: {
            ClubIconBgColor = input.ReadString();
            break;
          }
          case 98: {
            ClubIconColor = input.ReadString();
            break;
          }
          case 106: {
            Nation = input.ReadString();
            break;
          }
          case 114: {
            // Repeated occurrences of tag 114 merge into the same instance rather than replacing
            // it, following protobuf's rule for embedded messages.
            if (appearances_ == null) {
              appearances_ = new global::Pk2Proto.EquipedAppearanceData();
            }
            input.ReadMessage(appearances_);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
