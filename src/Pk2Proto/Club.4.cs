/*
 * Three Protocol Buffers message types for club traffic: a club-match settlement result
 * (ClubMatchSettledMsg), a member's chat line (ClubChatMsg) and a system broadcast in club chat
 * (ClubChatSysMsg). Each class has its own parser, descriptor lookup, deep copy, value equality,
 * wire serialization and two merge paths. WriteTo and CalculateSize must stay in step, because a
 * caller sizes the buffer before writing. Under the proto3 default rule, a zero, empty or null
 * field is never written and never merged. A receiver therefore cannot tell "set to zero" apart
 * from "absent".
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
  /// The MessageId attribute binds this class to an OPCODE_GAME value, presumably so it can be
  /// matched to its opcode. The opcode tables that read it are not shown.
  /// </summary>
  [global::echoserver.Attributes.MessageId((int) global::OPCODE_GAME.OpClubMatchSettled)]
  public sealed class ClubMatchSettledMsg : pb::IMessage<ClubMatchSettledMsg> {

    /// <summary>
    /// One shared parser per type. Its factory returns a fresh empty instance, which the library
    /// then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ClubMatchSettledMsg> _parser = new pb::MessageParser<ClubMatchSettledMsg>(() => new ClubMatchSettledMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubMatchSettledMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Fetches the descriptor by position 33 in ClubReflection's message list. This index must
      // stay aligned with the type's place in that list, or reflection and JSON formatting will
      // describe the wrong message.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[33]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubMatchSettledMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubMatchSettledMsg(ClubMatchSettledMsg other) : this() {
      // Every field here is a value type, so a field-by-field copy gives a fully independent
      // clone.
      lastPlace_ = other.lastPlace_;
      lastClubFans_ = other.lastClubFans_;
      awardCoinCount_ = other.awardCoinCount_;
      awardDiamondCount_ = other.awardDiamondCount_;
      matchRemainSettleTime_ = other.matchRemainSettleTime_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubMatchSettledMsg Clone() {
      return new ClubMatchSettledMsg(this);
    }

    /// <summary>Field number for the "lastPlace" field.</summary>
    public const int LastPlaceFieldNumber = 1;
    /// <summary>
    /// Field 1, varint. Zero doubles as "unset", so a place of 0 is never sent.
    /// </summary>
    private int lastPlace_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastPlace {
      get { return lastPlace_; }
      set {  lastPlace_ = value;  }
    }

    /// <summary>Field number for the "lastClubFans" field.</summary>
    public const int LastClubFansFieldNumber = 2;
    private int lastClubFans_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastClubFans {
      get { return lastClubFans_; }
      set {  lastClubFans_ = value;  }
    }

    /// <summary>Field number for the "awardCoinCount" field.</summary>
    public const int AwardCoinCountFieldNumber = 3;
    private int awardCoinCount_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AwardCoinCount {
      get { return awardCoinCount_; }
      set {  awardCoinCount_ = value;  }
    }

    /// <summary>Field number for the "awardDiamondCount" field.</summary>
    public const int AwardDiamondCountFieldNumber = 4;
    private int awardDiamondCount_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AwardDiamondCount {
      get { return awardDiamondCount_; }
      set {  awardDiamondCount_ = value;  }
    }

    /// <summary>Field number for the "matchRemainSettleTime" field.</summary>
    public const int MatchRemainSettleTimeFieldNumber = 6;
    /// <summary>
    /// Field 6 uses a 64-bit varint. Its tag is (6 &lt;&lt; 3) | 0 = 48, the value checked in
    /// WriteTo and MergeFrom.
    /// </summary>
    private long matchRemainSettleTime_ = 0L;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long MatchRemainSettleTime {
      get { return matchRemainSettleTime_; }
      set {  matchRemainSettleTime_ = value;  }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The cast yields null for any other type, so comparing against a non-message or a different
      // message type returns false.
      return Equals(other as ClubMatchSettledMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubMatchSettledMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field by value. Two messages that differ only in the order fields arrived
      // on the wire are still equal.
      if (LastPlace != other.LastPlace) return false;
      if (LastClubFans != other.LastClubFans) return false;
      if (AwardCoinCount != other.AwardCoinCount) return false;
      if (AwardDiamondCount != other.AwardDiamondCount) return false;
      if (MatchRemainSettleTime != other.MatchRemainSettleTime) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields. Equal messages therefore hash equally,
      // and a message with all defaults hashes to 1.
      int hash = 1;
      if (LastPlace != 0) hash ^= LastPlace.GetHashCode();
      if (LastClubFans != 0) hash ^= LastClubFans.GetHashCode();
      if (AwardCoinCount != 0) hash ^= AwardCoinCount.GetHashCode();
      if (AwardDiamondCount != 0) hash ^= AwardDiamondCount.GetHashCode();
      if (MatchRemainSettleTime != 0L) hash ^= MatchRemainSettleTime.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON for logs and debugging. Fields at their default value are left
      // out.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written as a tag followed by its value, in field-number order. The tag is
      // (field number << 3) | wire type, for example LastPlace: (1 << 3) | 0 = 8.
      if (LastPlace != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(LastPlace);
      }
      if (LastClubFans != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(LastClubFans);
      }
      if (AwardCoinCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(AwardCoinCount);
      }
      if (AwardDiamondCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(AwardDiamondCount);
      }
      if (MatchRemainSettleTime != 0L) {
        // 48 = (6 << 3) | 0. The long is written as a varint. A negative value always takes 10
        // bytes.
        output.WriteRawTag(48);
        output.WriteInt64(MatchRemainSettleTime);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo condition by condition. Each tag costs 1 byte because every field number
      // here is at most 15, which fits in a single tag byte.
      int size = 0;
      if (LastPlace != 0) {
        // Worked size: LastPlace = 300 needs 2 varint bytes, plus 1 for the tag, giving 3. A
        // negative int32 is sign-extended and costs 10 bytes plus the tag.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastPlace);
      }
      if (LastClubFans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastClubFans);
      }
      if (AwardCoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AwardCoinCount);
      }
      if (AwardDiamondCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AwardDiamondCount);
      }
      if (MatchRemainSettleTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MatchRemainSettleTime);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubMatchSettledMsg other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite. Merging a message whose LastPlace is 0 leaves
      // the current value untouched, so merging cannot reset a field to zero.
      if (other.LastPlace != 0) {
        LastPlace = other.LastPlace;
      }
      if (other.LastClubFans != 0) {
        LastClubFans = other.LastClubFans;
      }
      if (other.AwardCoinCount != 0) {
        AwardCoinCount = other.AwardCoinCount;
      }
      if (other.AwardDiamondCount != 0) {
        AwardDiamondCount = other.AwardDiamondCount;
      }
      if (other.MatchRemainSettleTime != 0L) {
        MatchRemainSettleTime = other.MatchRemainSettleTime;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. When a field repeats in
      // the stream, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and discarded, not kept. So is a known field number
            // arriving with an unexpected wire type, for example tag 10 (field 1,
            // length-delimited). Re-serializing the message drops such data.
            input.SkipLastField();
            break;
          case 8: {
            LastPlace = input.ReadInt32();
            break;
          }
          case 16: {
            LastClubFans = input.ReadInt32();
            break;
          }
          case 24: {
            AwardCoinCount = input.ReadInt32();
            break;
          }
          case 32: {
            AwardDiamondCount = input.ReadInt32();
            break;
          }
          // The numbered cases must use the same tag values as WriteTo. A mismatch makes the field
          // silently fall into the default branch.
          case 48: {
            MatchRemainSettleTime = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  ///服务器->客户端
  /// </summary>
  [global::echoserver.Attributes.MessageId((int) global::OPCODE_GAME.OpClubChatMsg)]
  public sealed class ClubChatMsg : pb::IMessage<ClubChatMsg>, IHaveSendTime {

    /// <summary>
    /// The parser is reused by every thread that parses this type. It holds no per-message state;
    /// each call creates its own instance.
    /// </summary>
    private static readonly pb::MessageParser<ClubChatMsg> _parser = new pb::MessageParser<ClubChatMsg>(() => new ClubChatMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubChatMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 34 in ClubReflection's message list must correspond to this type.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[34]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChatMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChatMsg(ClubChatMsg other) : this() {
      userId_ = other.userId_;
      headIcon_ = other.headIcon_;
      name_ = other.name_;
      clubName_ = other.clubName_;
      messageContent_ = other.messageContent_;
      sendTime_ = other.sendTime_;
      clubId_ = other.clubId_;
      // The nested appearance message is cloned, not shared, so editing the copy's Appearances
      // cannot change the source. A null source stays null.
      Appearances = other.appearances_ != null ? other.Appearances.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChatMsg Clone() {
      return new ClubChatMsg(this);
    }

    /// <summary>Field number for the "userId" field.</summary>
    public const int UserIdFieldNumber = 1;
    /// <summary>
    /// Field 1 as an unsigned varint. Values up to 127 take one byte, larger ones more; a uint
    /// never needs more than 5 bytes.
    /// </summary>
    private uint userId_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UserId {
      get { return userId_; }
      set {  userId_ = value;  }
    }

    /// <summary>Field number for the "headIcon" field.</summary>
    public const int HeadIconFieldNumber = 2;
    private string headIcon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HeadIcon {
      get { return headIcon_; }
      // String setters reject null by throwing ArgumentNullException. Callers clear a string field
      // by assigning "" instead. Because of this, the getters, Length checks and hashing below
      // never meet null.
      set {  headIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");  }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 3;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {  name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");  }
    }

    /// <summary>Field number for the "clubName" field.</summary>
    public const int ClubNameFieldNumber = 4;
    private string clubName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubName {
      get { return clubName_; }
      set {  clubName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");  }
    }

    /// <summary>Field number for the "messageContent" field.</summary>
    public const int MessageContentFieldNumber = 5;
    private string messageContent_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MessageContent {
      get { return messageContent_; }
      set {  messageContent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");  }
    }

    /// <summary>Field number for the "sendTime" field.</summary>
    public const int SendTimeFieldNumber = 6;
    private long sendTime_ = 0L;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long SendTime {
      get { return sendTime_; }
      set {  sendTime_ = value;  }
    }

    /// <summary>Field number for the "clubId" field.</summary>
    public const int ClubIdFieldNumber = 7;
    private uint clubId_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ClubId {
      get { return clubId_; }
      set {  clubId_ = value;  }
    }

    /// <summary>Field number for the "appearances" field.</summary>
    public const int AppearancesFieldNumber = 8;
    /// <summary>
    /// A singular message field with no default instance. Null means absent, and WriteTo,
    /// CalculateSize and GetHashCode all test for null before touching it.
    /// </summary>
    private global::Pk2Proto.EquipedAppearanceData appearances_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.EquipedAppearanceData Appearances {
      get { return appearances_; }
      set {  appearances_ = value;  }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClubChatMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubChatMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (UserId != other.UserId) return false;
      if (HeadIcon != other.HeadIcon) return false;
      if (Name != other.Name) return false;
      if (ClubName != other.ClubName) return false;
      if (MessageContent != other.MessageContent) return false;
      if (SendTime != other.SendTime) return false;
      if (ClubId != other.ClubId) return false;
      // object.Equals treats two nulls as equal and a null against a non-null as unequal.
      // Otherwise it defers to the nested message's own Equals.
      if (!object.Equals(Appearances, other.Appearances)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (UserId != 0) hash ^= UserId.GetHashCode();
      // A string contributes to the hash only when non-empty, matching the rule in WriteTo that
      // empty strings are not sent.
      if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (ClubName.Length != 0) hash ^= ClubName.GetHashCode();
      if (MessageContent.Length != 0) hash ^= MessageContent.GetHashCode();
      if (SendTime != 0L) hash ^= SendTime.GetHashCode();
      if (ClubId != 0) hash ^= ClubId.GetHashCode();
      if (appearances_ != null) hash ^= Appearances.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (UserId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(UserId);
      }
      if (HeadIcon.Length != 0) {
        // 18 = (2 << 3) | 2, the length-delimited wire type. WriteString emits the UTF-8 byte
        // length as a varint, then the bytes.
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
        output.WriteRawTag(48);
        output.WriteInt64(SendTime);
      }
      if (ClubId != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(ClubId);
      }
      if (appearances_ != null) {
        // 66 = (8 << 3) | 2. WriteMessage prefixes the nested message with its size, so the nested
        // message's CalculateSize must be correct for the reader to frame it.
        output.WriteRawTag(66);
        output.WriteMessage(Appearances);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (UserId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (HeadIcon.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For "abc" that is 1 + 3
        // = 4, and with the tag the field costs 5 bytes. Non-ASCII characters take 2 to 4 bytes
        // each.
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
      if (appearances_ != null) {
        // ComputeMessageSize counts the nested message's length prefix as well as its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Appearances);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubChatMsg other) {
      if (other == null) {
        return;
      }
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
      // The nested message is merged field by field rather than replaced. An empty target is
      // created first, so the source's non-default appearance fields layer over any the target
      // already had.
      if (other.appearances_ != null) {
        if (appearances_ == null) {
          appearances_ = new global::Pk2Proto.EquipedAppearanceData();
        }
        Appearances.MergeFrom(other.Appearances);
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
          // Tag 8 is field 1 as a varint, read back as an unsigned 32-bit value to match
          // WriteUInt32.
          case 8: {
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
            SendTime = input.ReadInt64();
            break;
          }
          case 56: {
            ClubId = input.ReadUInt32();
            break;
          }
          // Repeated occurrences of field 8 in one stream merge into the same instance instead of
          // replacing it. This matches the MergeFrom(ClubChatMsg) behaviour for that field.
          case 66: {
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

  /// <summary>
  ///服务器->客户端
  /// </summary>
  [global::echoserver.Attributes.MessageId((int) global::OPCODE_GAME.OpClubChatSysMsg)]
  public sealed class ClubChatSysMsg : pb::IMessage<ClubChatSysMsg>, IHaveSendTime {

    private static readonly pb::MessageParser<ClubChatSysMsg> _parser = new pb::MessageParser<ClubChatSysMsg>(() => new ClubChatSysMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubChatSysMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 35 in ClubReflection's message list must correspond to this type.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[35]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChatSysMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChatSysMsg(ClubChatSysMsg other) : this() {
      type_ = other.type_;
      sendTime_ = other.sendTime_;
      operatorName_ = other.operatorName_;
      targetName_ = other.targetName_;
      jobPos_ = other.jobPos_;
      clubMatchLastPlace_ = other.clubMatchLastPlace_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChatSysMsg Clone() {
      return new ClubChatSysMsg(this);
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    /// <summary>
    /// An enum field that starts at its zero value. A zero Type is treated as unset and is never
    /// written.
    /// </summary>
    private global::Pk2Proto.ClubBroadCastType type_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubBroadCastType Type {
      get { return type_; }
      set {  type_ = value;  }
    }

    /// <summary>Field number for the "sendTime" field.</summary>
    public const int SendTimeFieldNumber = 2;
    private long sendTime_ = 0L;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long SendTime {
      get { return sendTime_; }
      set {  sendTime_ = value;  }
    }

    /// <summary>Field number for the "operatorName" field.</summary>
    public const int OperatorNameFieldNumber = 4;
    /// <summary>
    /// Field 4, so its tag is (4 &lt;&lt; 3) | 2 = 34 rather than following on from SendTime's
    /// field 2.
    /// </summary>
    private string operatorName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OperatorName {
      get { return operatorName_; }
      set {  operatorName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");  }
    }

    /// <summary>Field number for the "targetName" field.</summary>
    public const int TargetNameFieldNumber = 7;
    private string targetName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TargetName {
      get { return targetName_; }
      set {  targetName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");  }
    }

    /// <summary>Field number for the "jobPos" field.</summary>
    public const int JobPosFieldNumber = 9;
    /// <summary>
    /// Field 9, another enum. It is stored as its integer value on the wire, and its tag is (9
    /// &lt;&lt; 3) | 0 = 72.
    /// </summary>
    private global::Pk2Proto.ClubJobPos jobPos_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubJobPos JobPos {
      get { return jobPos_; }
      set {  jobPos_ = value;  }
    }

    /// <summary>Field number for the "clubMatchLastPlace" field.</summary>
    public const int ClubMatchLastPlaceFieldNumber = 10;
    private int clubMatchLastPlace_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClubMatchLastPlace {
      get { return clubMatchLastPlace_; }
      set {  clubMatchLastPlace_ = value;  }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClubChatSysMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubChatSysMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      if (SendTime != other.SendTime) return false;
      if (OperatorName != other.OperatorName) return false;
      if (TargetName != other.TargetName) return false;
      if (JobPos != other.JobPos) return false;
      if (ClubMatchLastPlace != other.ClubMatchLastPlace) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Enum fields are compared against 0, the default member, before hashing, in line with the
      // other default checks.
      if (Type != 0) hash ^= Type.GetHashCode();
      if (SendTime != 0L) hash ^= SendTime.GetHashCode();
      if (OperatorName.Length != 0) hash ^= OperatorName.GetHashCode();
      if (TargetName.Length != 0) hash ^= TargetName.GetHashCode();
      if (JobPos != 0) hash ^= JobPos.GetHashCode();
      if (ClubMatchLastPlace != 0) hash ^= ClubMatchLastPlace.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Type != 0) {
        output.WriteRawTag(8);
        // The enum is cast to int and sent as a varint. Any integer stored in Type is written as
        // is, including one with no named member.
        output.WriteEnum((int) Type);
      }
      if (SendTime != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(SendTime);
      }
      if (OperatorName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(OperatorName);
      }
      if (TargetName.Length != 0) {
        output.WriteRawTag(58);
        // 58 = (7 << 3) | 2, a length-delimited string.
        output.WriteString(TargetName);
      }
      if (JobPos != 0) {
        output.WriteRawTag(72);
        // 72 = (9 << 3) | 0.
        output.WriteEnum((int) JobPos);
      }
      if (ClubMatchLastPlace != 0) {
        output.WriteRawTag(80);
        // 80 = (10 << 3) | 0. Field 10 is still at most 15, so its tag still fits in the 1 byte
        // assumed by CalculateSize.
        output.WriteInt32(ClubMatchLastPlace);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
      }
      if (SendTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SendTime);
      }
      if (OperatorName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OperatorName);
      }
      if (TargetName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TargetName);
      }
      if (JobPos != 0) {
        // ComputeEnumSize sizes the int value as an int32 varint, so a negative enum value would
        // cost 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) JobPos);
      }
      if (ClubMatchLastPlace != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClubMatchLastPlace);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubChatSysMsg other) {
      if (other == null) {
        return;
      }
      // A default broadcast type or job position in the source never overwrites a set one here.
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.SendTime != 0L) {
        SendTime = other.SendTime;
      }
      if (other.OperatorName.Length != 0) {
        OperatorName = other.OperatorName;
      }
      if (other.TargetName.Length != 0) {
        TargetName = other.TargetName;
      }
      if (other.JobPos != 0) {
        JobPos = other.JobPos;
      }
      if (other.ClubMatchLastPlace != 0) {
        ClubMatchLastPlace = other.ClubMatchLastPlace;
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
            // Assigns the backing field directly from the read integer. A value with no named
            // ClubBroadCastType member is kept as a raw number instead of being rejected.
            type_ = (global::Pk2Proto.ClubBroadCastType) input.ReadEnum();
            break;
          }
          case 16: {
            SendTime = input.ReadInt64();
            break;
          }
          case 34: {
            OperatorName = input.ReadString();
            break;
          }
          case 58: {
            TargetName = input.ReadString();
            break;
          }
          case 72: {
            // Same direct-store pattern for ClubJobPos. Code switching on JobPos should allow for
            // unnamed values.
            jobPos_ = (global::Pk2Proto.ClubJobPos) input.ReadEnum();
            break;
          }
          case 80: {
            // Tag 80 reads field 10 back as a signed int32, matching WriteInt32 in WriteTo.
            ClubMatchLastPlace = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
