#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  #region Messages
  /// <summary>
  /// Holds only repeated message fields and no scalars, so an empty instance serializes to zero
  /// bytes. The attribute ties the class to the OpClubChatInitMsg opcode constant.
  /// </summary>
  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpClubChatInitMsg)]
  public sealed class ClubChatInitMsg : pb::IMessage<ClubChatInitMsg> {
    /// <summary>
    /// This parser is shared and holds no state. Its factory returns a fresh empty message, which
    /// the library then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ClubChatInitMsg> _parser = new pb::MessageParser<ClubChatInitMsg>(() => new ClubChatInitMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChatInitMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChatInitMsg(ClubChatInitMsg other) : this() {
      // Cloning each list gives the copy its own RepeatedField instances, so adding to or removing
      // from the copy's lists leaves the source's lists untouched.
      chatSysList_ = other.chatSysList_.Clone();
      chatList_ = other.chatList_.Clone();
      inviteFightList_ = other.inviteFightList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubChatInitMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up entry 36 of ClubReflection's message list. The JSON formatter used by ToString
      // and any reflection take field names and numbers from this descriptor.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[36]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubChatInitMsg Clone() {
      return new ClubChatInitMsg(this);
    }

    /// <summary>Field number for the "ChatSysList" field.</summary>
    public const int ChatSysListFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 shifted left three bits with wire type 2 (1 &lt;&lt; 3 | 2), so each
    /// ClubChatSysMsg is written as its own length-prefixed record and read back with that type's
    /// parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.ClubChatSysMsg> _repeated_chatSysList_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.ClubChatSysMsg.Parser);
    /// <summary>
    /// The list is readonly and created with the instance, so the ChatSysList getter never returns
    /// null. Callers change its contents, never the list reference.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.ClubChatSysMsg> chatSysList_ = new pbc::RepeatedField<global::Pk2Proto.ClubChatSysMsg>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.ClubChatSysMsg> ChatSysList {
      get { return chatSysList_; }
    }

    /// <summary>Field number for the "ChatList" field.</summary>
    public const int ChatListFieldNumber = 2;
    /// <summary>
    /// Tag 18 is 2 &lt;&lt; 3 | 2: field 2, length-delimited, one record per ClubChatMsg element.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.ClubChatMsg> _repeated_chatList_codec
        = pb::FieldCodec.ForMessage(18, global::Pk2Proto.ClubChatMsg.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.ClubChatMsg> chatList_ = new pbc::RepeatedField<global::Pk2Proto.ClubChatMsg>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.ClubChatMsg> ChatList {
      get { return chatList_; }
    }

    /// <summary>Field number for the "InviteFightList" field.</summary>
    public const int InviteFightListFieldNumber = 3;
    /// <summary>
    /// Tag 26 is 3 &lt;&lt; 3 | 2: field 3, length-delimited, one record per InviteFightMsg
    /// element.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.InviteFightMsg> _repeated_inviteFightList_codec
        = pb::FieldCodec.ForMessage(26, global::Pk2Proto.InviteFightMsg.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.InviteFightMsg> inviteFightList_ = new pbc::RepeatedField<global::Pk2Proto.InviteFightMsg>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.InviteFightMsg> InviteFightList {
      get { return inviteFightList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClubChatInitMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubChatInitMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares count and elements in order, so the same entries in a
      // different order make two messages unequal.
      if(!chatSysList_.Equals(other.chatSysList_)) return false;
      if(!chatList_.Equals(other.chatList_)) return false;
      if(!inviteFightList_.Equals(other.inviteFightList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each list's hash, which is built from the list's elements.
      // Messages that are equal under Equals therefore hash alike.
      int hash = 1;
      hash ^= chatSysList_.GetHashCode();
      hash ^= chatList_.GetHashCode();
      hash ^= inviteFightList_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Lists are written in field order. An empty list writes nothing, and a list of n items
      // emits n separately tagged records rather than one packed block.
      chatSysList_.WriteTo(output, _repeated_chatSysList_codec);
      chatList_.WriteTo(output, _repeated_chatList_codec);
      inviteFightList_.WriteTo(output, _repeated_inviteFightList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // For every element, this adds the tag byte, the length varint and the element's body. The
      // library's ToByteArray allocates exactly this many bytes before calling WriteTo, so this
      // must stay in step with WriteTo.
      size += chatSysList_.CalculateSize(_repeated_chatSysList_codec);
      size += chatList_.CalculateSize(_repeated_chatList_codec);
      size += inviteFightList_.CalculateSize(_repeated_inviteFightList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubChatInitMsg other) {
      if (other == null) {
        return;
      }
      // Merging appends the other message's entries after the existing ones instead of replacing
      // them. Merging the same message twice therefore duplicates every entry.
      chatSysList_.Add(other.chatSysList_);
      chatList_.Add(other.chatList_);
      inviteFightList_.Add(other.inviteFightList_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field's tag may appear
      // any number of times, and the entries accumulate in arrival order.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped and discarded, not stored, so they are lost on
          // re-serialization. This includes a known field number sent with another wire type, such
          // as tag 8 for field 1.
          default:
            input.SkipLastField();
            break;
          case 10: {
            chatSysList_.AddEntriesFrom(input, _repeated_chatSysList_codec);
            break;
          }
          case 18: {
            chatList_.AddEntriesFrom(input, _repeated_chatList_codec);
            break;
          }
          case 26: {
            inviteFightList_.AddEntriesFrom(input, _repeated_inviteFightList_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  ///推送俱乐部设置信息
  /// </summary>
  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpClubConfig)]
  public sealed class ClubConfigMsg : pb::IMessage<ClubConfigMsg> {
    /// <summary>
    /// Same stateless shared parser pattern: an empty instance is filled by
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ClubConfigMsg> _parser = new pb::MessageParser<ClubConfigMsg>(() => new ClubConfigMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubConfigMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubConfigMsg(ClubConfigMsg other) : this() {
      // All ten fields are value types, so plain assignment makes the copy fully independent of
      // the source.
      createClubCost_ = other.createClubCost_;
      clubNameLength_ = other.clubNameLength_;
      clubDescLength_ = other.clubDescLength_;
      maxClubMemberCount_ = other.maxClubMemberCount_;
      maxViceCdrCount_ = other.maxViceCdrCount_;
      maxClubGroupMemberCount_ = other.maxClubGroupMemberCount_;
      clubMatchMinMemberCount_ = other.clubMatchMinMemberCount_;
      firstJoinClubCoinAward_ = other.firstJoinClubCoinAward_;
      notJoinClubMatch_ = other.notJoinClubMatch_;
      matchRemainSettleTime_ = other.matchRemainSettleTime_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubConfigMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Entry 37 of ClubReflection's message list supplies this type's field metadata.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[37]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubConfigMsg Clone() {
      return new ClubConfigMsg(this);
    }

    /// <summary>Field number for the "CreateClubCost" field.</summary>
    public const int CreateClubCostFieldNumber = 1;
    /// <summary>
    /// An int32 with no presence tracking: 0 is the default, is never written, and a receiver
    /// cannot tell it apart from an unset field.
    /// </summary>
    private int createClubCost_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CreateClubCost {
      get { return createClubCost_; }
      set {
        createClubCost_ = value;
      }
    }

    /// <summary>Field number for the "ClubNameLength" field.</summary>
    public const int ClubNameLengthFieldNumber = 2;
    private int clubNameLength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClubNameLength {
      get { return clubNameLength_; }
      set {
        clubNameLength_ = value;
      }
    }

    /// <summary>Field number for the "ClubDescLength" field.</summary>
    public const int ClubDescLengthFieldNumber = 3;
    private int clubDescLength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClubDescLength {
      get { return clubDescLength_; }
      set {
        clubDescLength_ = value;
      }
    }

    /// <summary>Field number for the "MaxClubMemberCount" field.</summary>
    public const int MaxClubMemberCountFieldNumber = 4;
    private int maxClubMemberCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxClubMemberCount {
      get { return maxClubMemberCount_; }
      set {
        maxClubMemberCount_ = value;
      }
    }

    /// <summary>Field number for the "MaxViceCdrCount" field.</summary>
    public const int MaxViceCdrCountFieldNumber = 5;
    private int maxViceCdrCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxViceCdrCount {
      get { return maxViceCdrCount_; }
      set {
        maxViceCdrCount_ = value;
      }
    }

    /// <summary>Field number for the "MaxClubGroupMemberCount" field.</summary>
    public const int MaxClubGroupMemberCountFieldNumber = 6;
    private int maxClubGroupMemberCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxClubGroupMemberCount {
      get { return maxClubGroupMemberCount_; }
      set {
        maxClubGroupMemberCount_ = value;
      }
    }

    /// <summary>Field number for the "ClubMatchMinMemberCount" field.</summary>
    public const int ClubMatchMinMemberCountFieldNumber = 7;
    private int clubMatchMinMemberCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClubMatchMinMemberCount {
      get { return clubMatchMinMemberCount_; }
      set {
        clubMatchMinMemberCount_ = value;
      }
    }

    /// <summary>Field number for the "FirstJoinClubCoinAward" field.</summary>
    public const int FirstJoinClubCoinAwardFieldNumber = 8;
    private int firstJoinClubCoinAward_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FirstJoinClubCoinAward {
      get { return firstJoinClubCoinAward_; }
      set {
        firstJoinClubCoinAward_ = value;
      }
    }

    /// <summary>Field number for the "NotJoinClubMatch" field.</summary>
    public const int NotJoinClubMatchFieldNumber = 9;
    private int notJoinClubMatch_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NotJoinClubMatch {
      get { return notJoinClubMatch_; }
      set {
        notJoinClubMatch_ = value;
      }
    }

    /// <summary>Field number for the "MatchRemainSettleTime" field.</summary>
    public const int MatchRemainSettleTimeFieldNumber = 10;
    /// <summary>
    /// This is the only 64-bit field. It uses tag 80 (field 10, varint) with WriteInt64, ReadInt64
    /// and ComputeInt64Size.
    /// </summary>
    private long matchRemainSettleTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long MatchRemainSettleTime {
      get { return matchRemainSettleTime_; }
      set {
        matchRemainSettleTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClubConfigMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubConfigMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field through its property. All fields are plain numbers, so this is exact
      // value equality.
      if (CreateClubCost != other.CreateClubCost) return false;
      if (ClubNameLength != other.ClubNameLength) return false;
      if (ClubDescLength != other.ClubDescLength) return false;
      if (MaxClubMemberCount != other.MaxClubMemberCount) return false;
      if (MaxViceCdrCount != other.MaxViceCdrCount) return false;
      if (MaxClubGroupMemberCount != other.MaxClubGroupMemberCount) return false;
      if (ClubMatchMinMemberCount != other.ClubMatchMinMemberCount) return false;
      if (FirstJoinClubCoinAward != other.FirstJoinClubCoinAward) return false;
      if (NotJoinClubMatch != other.NotJoinClubMatch) return false;
      if (MatchRemainSettleTime != other.MatchRemainSettleTime) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero fields leave the hash unchanged, so an all-zero message hashes to 1. Any nonzero
      // field contributes through XOR.
      if (CreateClubCost != 0) hash ^= CreateClubCost.GetHashCode();
      if (ClubNameLength != 0) hash ^= ClubNameLength.GetHashCode();
      if (ClubDescLength != 0) hash ^= ClubDescLength.GetHashCode();
      if (MaxClubMemberCount != 0) hash ^= MaxClubMemberCount.GetHashCode();
      if (MaxViceCdrCount != 0) hash ^= MaxViceCdrCount.GetHashCode();
      if (MaxClubGroupMemberCount != 0) hash ^= MaxClubGroupMemberCount.GetHashCode();
      if (ClubMatchMinMemberCount != 0) hash ^= ClubMatchMinMemberCount.GetHashCode();
      if (FirstJoinClubCoinAward != 0) hash ^= FirstJoinClubCoinAward.GetHashCode();
      if (NotJoinClubMatch != 0) hash ^= NotJoinClubMatch.GetHashCode();
      if (MatchRemainSettleTime != 0L) hash ^= MatchRemainSettleTime.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is 1 << 3 | 0, field 1 as a varint. Each later tag adds 8 for the next field number.
      // For example, CreateClubCost = 300 writes the bytes 08 AC 02.
      if (CreateClubCost != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(CreateClubCost);
      }
      if (ClubNameLength != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ClubNameLength);
      }
      if (ClubDescLength != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ClubDescLength);
      }
      if (MaxClubMemberCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(MaxClubMemberCount);
      }
      if (MaxViceCdrCount != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(MaxViceCdrCount);
      }
      if (MaxClubGroupMemberCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(MaxClubGroupMemberCount);
      }
      if (ClubMatchMinMemberCount != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(ClubMatchMinMemberCount);
      }
      if (FirstJoinClubCoinAward != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(FirstJoinClubCoinAward);
      }
      if (NotJoinClubMatch != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(NotJoinClubMatch);
      }
      // Tag 80 is 10 << 3 | 0. The long is written as a varint of up to ten bytes.
      if (MatchRemainSettleTime != 0L) {
        output.WriteRawTag(80);
        output.WriteInt64(MatchRemainSettleTime);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Counts one tag byte plus the varint length. For 300 that is 1 + 2 = 3 bytes. A negative
      // int32 is sign-extended to a ten-byte varint, so -1 costs 1 + 10 = 11 bytes.
      if (CreateClubCost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CreateClubCost);
      }
      if (ClubNameLength != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClubNameLength);
      }
      if (ClubDescLength != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClubDescLength);
      }
      if (MaxClubMemberCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxClubMemberCount);
      }
      if (MaxViceCdrCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxViceCdrCount);
      }
      if (MaxClubGroupMemberCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxClubGroupMemberCount);
      }
      if (ClubMatchMinMemberCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClubMatchMinMemberCount);
      }
      if (FirstJoinClubCoinAward != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FirstJoinClubCoinAward);
      }
      if (NotJoinClubMatch != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NotJoinClubMatch);
      }
      if (MatchRemainSettleTime != 0L) {
        // All ten tags are below 128, so counting one byte per tag is correct here. A field
        // numbered 16 or higher would have a tag of at least 128 and need two tag bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MatchRemainSettleTime);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubConfigMsg other) {
      if (other == null) {
        return;
      }
      // Only nonzero values from other overwrite, so a merge can never reset a field to 0. For
      // example, ClubNameLength = 12 merged with other.ClubNameLength = 0 stays 12.
      if (other.CreateClubCost != 0) {
        CreateClubCost = other.CreateClubCost;
      }
      if (other.ClubNameLength != 0) {
        ClubNameLength = other.ClubNameLength;
      }
      if (other.ClubDescLength != 0) {
        ClubDescLength = other.ClubDescLength;
      }
      if (other.MaxClubMemberCount != 0) {
        MaxClubMemberCount = other.MaxClubMemberCount;
      }
      if (other.MaxViceCdrCount != 0) {
        MaxViceCdrCount = other.MaxViceCdrCount;
      }
      if (other.MaxClubGroupMemberCount != 0) {
        MaxClubGroupMemberCount = other.MaxClubGroupMemberCount;
      }
      if (other.ClubMatchMinMemberCount != 0) {
        ClubMatchMinMemberCount = other.ClubMatchMinMemberCount;
      }
      if (other.FirstJoinClubCoinAward != 0) {
        FirstJoinClubCoinAward = other.FirstJoinClubCoinAward;
      }
      if (other.NotJoinClubMatch != 0) {
        NotJoinClubMatch = other.NotJoinClubMatch;
      }
      if (other.MatchRemainSettleTime != 0L) {
        MatchRemainSettleTime = other.MatchRemainSettleTime;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Each case assigns rather than accumulates, so when a field appears twice in the input the
      // later value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags outside 8 through 80 in steps of 8, or any other wire type, are skipped and not
            // kept.
            input.SkipLastField();
            break;
          case 8: {
            CreateClubCost = input.ReadInt32();
            break;
          }
          case 16: {
            ClubNameLength = input.ReadInt32();
            break;
          }
          case 24: {
            ClubDescLength = input.ReadInt32();
            break;
          }
          case 32: {
            MaxClubMemberCount = input.ReadInt32();
            break;
          }
          case 40: {
            MaxViceCdrCount = input.ReadInt32();
            break;
          }
          case 48: {
            MaxClubGroupMemberCount = input.ReadInt32();
            break;
          }
          case 56: {
            ClubMatchMinMemberCount = input.ReadInt32();
            break;
          }
          case 64: {
            FirstJoinClubCoinAward = input.ReadInt32();
            break;
          }
          case 72: {
            NotJoinClubMatch = input.ReadInt32();
            break;
          }
          case 80: {
            MatchRemainSettleTime = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  ///增加 增加他人俱乐部战比赛场获得热度值
  /// </summary>
  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpGainClubMatchFans)]
  public sealed class GainClubMatchFansMsg : pb::IMessage<GainClubMatchFansMsg> {
    /// <summary>
    /// Shared empty-message factory used by the library's parse methods.
    /// </summary>
    private static readonly pb::MessageParser<GainClubMatchFansMsg> _parser = new pb::MessageParser<GainClubMatchFansMsg>(() => new GainClubMatchFansMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GainClubMatchFansMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GainClubMatchFansMsg(GainClubMatchFansMsg other) : this() {
      // Copying the single int is a full copy, since the message has no reference fields.
      fans_ = other.fans_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GainClubMatchFansMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Entry 38 of ClubReflection's message list.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[38]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GainClubMatchFansMsg Clone() {
      return new GainClubMatchFansMsg(this);
    }

    /// <summary>Field number for the "Fans" field.</summary>
    public const int FansFieldNumber = 1;
    /// <summary>
    /// A single int32 at field 1. A value of 0 is not sent, so the receiver reads it back as 0
    /// either way.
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
      return Equals(other as GainClubMatchFansMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GainClubMatchFansMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Fans != other.Fans) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An all-zero message hashes to 1. A nonzero value v gives 1 XOR v.GetHashCode().
      if (Fans != 0) hash ^= Fans.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 marks field 1 as a varint. With Fans = 0 the whole message serializes to zero bytes.
      if (Fans != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Fans);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Fans != 0) {
        // Fans = 5 gives 1 + 1 = 2 bytes (08 05). Any negative value takes 1 + 10 = 11 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fans);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GainClubMatchFansMsg other) {
      if (other == null) {
        return;
      }
      // A zero in other never clears a nonzero Fans here.
      if (other.Fans != 0) {
        Fans = other.Fans;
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
          // Tag 8 stores the value, and a second tag 8 overwrites it. Field 1 sent with another
          // wire type falls to the default case and is dropped.
          case 8: {
            Fans = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
  #endregion

}

#endregion Designer generated code
