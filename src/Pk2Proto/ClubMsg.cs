/*
 * Defines two protobuf message classes for one player's detailed profile. PlayerDetailedInfoMsg
 * carries a user id, a success flag and an optional PlayerDetailedInfo, which in turn holds
 * profile numbers, strings and three nested messages. Both classes work the same way: WriteTo and
 * CalculateSize cover only fields that differ from their default, MergeFrom(CodedInputStream)
 * reads tags until the input ends and skips unknown ones, and MergeFrom(other) copies in
 * non-default values. Equals, GetHashCode and the copy constructor each go over that same set of
 * fields. Nested messages are created on demand during a merge or parse and then reused, so a
 * field that appears more than once is merged rather than replaced.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// 他人详细信息
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpPlayerDetailtedInfo)]
  public sealed class PlayerDetailedInfoMsg : pb::IMessage<PlayerDetailedInfoMsg> {
  /// <summary>
  /// Shared parser whose factory builds an empty PlayerDetailedInfoMsg for each parse; Parser
  /// exposes it so callers can decode bytes without creating an instance first.
  /// </summary>
  private static readonly pb::MessageParser<PlayerDetailedInfoMsg> _parser = new pb::MessageParser<PlayerDetailedInfoMsg>(() => new PlayerDetailedInfoMsg());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<PlayerDetailedInfoMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 of the message types in ClubReflection's file descriptor; the index must match this
    // message's position there, or reflection and JSON formatting would use another type's fields.
    get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerDetailedInfoMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerDetailedInfoMsg(PlayerDetailedInfoMsg other) : this() {
    // Scalars are copied by value.
    userId_ = other.userId_;
    succeeded_ = other.succeeded_;
    // The nested message is cloned rather than shared, so later edits to the copy never reach the
    // source; a null source field stays null.
    DetailedInfo = other.detailedInfo_ != null ? other.DetailedInfo.Clone() : null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerDetailedInfoMsg Clone() {
    // Clone delegates to the copy constructor, so any new field must be added there or it will be
    // lost when cloning.
    return new PlayerDetailedInfoMsg(this);
  }

  /// <summary>Field number for the "user_id" field.</summary>
  public const int UserIdFieldNumber = 1;
  /// <summary>
  /// Proto3 scalar: 0 is the default and is never written to the wire, so a receiver cannot tell an
  /// unset id from an explicit 0.
  /// </summary>
  private uint userId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint UserId {
    get { return userId_; }
    set {
      userId_ = value;
    }
  }

  /// <summary>Field number for the "succeeded" field.</summary>
  public const int SucceededFieldNumber = 2;
  private bool succeeded_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Succeeded {
    get { return succeeded_; }
    set {
      succeeded_ = value;
    }
  }

  /// <summary>Field number for the "detailedInfo" field.</summary>
  public const int DetailedInfoFieldNumber = 3;
  /// <summary>
  /// Null means absent; the field is written, hashed and merged only when it is non-null.
  /// </summary>
  private global::Pk2Proto.PlayerDetailedInfo detailedInfo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Pk2Proto.PlayerDetailedInfo DetailedInfo {
    get { return detailedInfo_; }
    set {
      detailedInfo_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as PlayerDetailedInfoMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(PlayerDetailedInfoMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared by value; nested messages go through object.Equals, which treats two
    // nulls as equal and null versus non-null as different.
    if (UserId != other.UserId) return false;
    if (Succeeded != other.Succeeded) return false;
    if (!object.Equals(DetailedInfo, other.DetailedInfo)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-default fields, so default fields leave the hash unchanged
    // and equal messages hash alike. Example: UserId 5 alone gives 1 ^ 5 = 4; Succeeded true alone
    // gives 1 ^ 1 = 0, since a true bool hashes to 1.
    int hash = 1;
    if (UserId != 0) hash ^= UserId.GetHashCode();
    if (Succeeded != false) hash ^= Succeeded.GetHashCode();
    if (detailedInfo_ != null) hash ^= DetailedInfo.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces a JSON rendering meant for logs and debugging, not the binary wire format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (UserId != 0) {
      // Each tag byte is (field number << 3) | wire type: 8 is field 1 as a varint, 16 is field 2
      // as a varint, and 26 (3 << 3 | 2) is field 3 as length-delimited. Fields go out in
      // field-number order, and defaults are skipped.
      output.WriteRawTag(8);
      output.WriteUInt32(UserId);
    }
    if (Succeeded != false) {
      output.WriteRawTag(16);
      output.WriteBool(Succeeded);
    }
    if (detailedInfo_ != null) {
      output.WriteRawTag(26);
      // WriteMessage prefixes the nested message with its length, which is why CalculateSize must
      // agree with what the nested WriteTo emits.
      output.WriteMessage(DetailedInfo);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must mirror WriteTo exactly. Each tag fits in one byte because the field numbers here are
    // below 16. Example: UserId 300 needs a 2-byte varint, so that field costs 3 bytes; a true
    // Succeeded always costs 1 + 1 = 2.
    int size = 0;
    if (UserId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
    }
    if (Succeeded != false) {
      size += 1 + 1;
    }
    if (detailedInfo_ != null) {
      // ComputeMessageSize counts the nested length prefix as well as the nested body.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(DetailedInfo);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(PlayerDetailedInfoMsg other) {
    // A null source is ignored instead of throwing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset a field to 0 or false; to
    // clear a field, assign the property directly.
    if (other.UserId != 0) {
      UserId = other.UserId;
    }
    if (other.Succeeded != false) {
      Succeeded = other.Succeeded;
    }
    // The nested message is merged into the existing one, which is created empty if absent, rather
    // than replaced; fields the source leaves at default keep their current values.
    if (other.detailedInfo_ != null) {
      if (detailedInfo_ == null) {
        detailedInfo_ = new global::Pk2Proto.PlayerDetailedInfo();
      }
      DetailedInfo.MergeFrom(other.DetailedInfo);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop; for a nested read the end is the
    // boundary of that message's length-limited bytes.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // Unknown tags are skipped and discarded, including a known field number sent with a
        // different wire type, so they are lost if the message is serialized again.
        default:
          input.SkipLastField();
          break;
        case 8: {
          // If a scalar field appears twice in the input, the later value overwrites the earlier
          // one.
          UserId = input.ReadUInt32();
          break;
        }
        case 16: {
          Succeeded = input.ReadBool();
          break;
        }
        case 26: {
          // Reuses an existing instance so that two occurrences of field 3 merge, as protobuf
          // requires for embedded messages.
          if (detailedInfo_ == null) {
            detailedInfo_ = new global::Pk2Proto.PlayerDetailedInfo();
          }
          input.ReadMessage(detailedInfo_);
          break;
        }
      }
    }
  }

  }

  /// <summary>
  /// 他人详细信息
  /// </summary>
  public sealed class PlayerDetailedInfo : pb::IMessage<PlayerDetailedInfo>
  {
  /// <summary>
  /// Parser for decoding a standalone PlayerDetailedInfo; nested reads inside PlayerDetailedInfoMsg
  /// fill an instance directly instead.
  /// </summary>
  private static readonly pb::MessageParser<PlayerDetailedInfo> _parser = new pb::MessageParser<PlayerDetailedInfo>(() => new PlayerDetailedInfo());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<PlayerDetailedInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 in ClubReflection's descriptor; it must stay aligned with the order in which message
    // types are declared there.
    get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerDetailedInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerDetailedInfo(PlayerDetailedInfo other) : this() {
    // Strings are immutable, so copying their references is enough; the three nested messages are
    // copied through their Clone methods, and nulls stay null.
    userId_ = other.userId_;
    nickname_ = other.nickname_;
    currentFans_ = other.currentFans_;
    coinCount_ = other.coinCount_;
    leagueLv_ = other.leagueLv_;
    nation_ = other.nation_;
    headIcon_ = other.headIcon_;
    KickData = other.kickData_ != null ? other.KickData.Clone() : null;
    ClubData = other.clubData_ != null ? other.ClubData.Clone() : null;
    historyIntegral_ = other.historyIntegral_;
    Appearances = other.appearances_ != null ? other.Appearances.Clone() : null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PlayerDetailedInfo Clone() {
    return new PlayerDetailedInfo(this);
  }

  /// <summary>Field number for the "user_id" field.</summary>
  public const int UserIdFieldNumber = 1;
  private uint userId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint UserId {
    get { return userId_; }
    set {
      userId_ = value;
    }
  }

  /// <summary>Field number for the "nickname" field.</summary>
  public const int NicknameFieldNumber = 2;
  /// <summary>
  /// String fields start as empty and are never null because the setters reject null, so the Length
  /// checks elsewhere cannot hit a null reference.
  /// </summary>
  private string nickname_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Nickname {
    get { return nickname_; }
    set {
      // CheckNotNull throws ArgumentNullException for null; use an empty string to mean unset.
      nickname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "currentFans" field.</summary>
  public const int CurrentFansFieldNumber = 3;
  /// <summary>
  /// Signed int32: a negative value is encoded as a 10-byte varint, whereas the size of a uint
  /// field grows only with its magnitude.
  /// </summary>
  private int currentFans_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CurrentFans {
    get { return currentFans_; }
    set {
      currentFans_ = value;
    }
  }

  /// <summary>Field number for the "coinCount" field.</summary>
  public const int CoinCountFieldNumber = 4;
  private int coinCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CoinCount {
    get { return coinCount_; }
    set {
      coinCount_ = value;
    }
  }

  /// <summary>Field number for the "leagueLv" field.</summary>
  public const int LeagueLvFieldNumber = 5;
  private uint leagueLv_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint LeagueLv {
    get { return leagueLv_; }
    set {
      leagueLv_ = value;
    }
  }

  /// <summary>Field number for the "nation" field.</summary>
  public const int NationFieldNumber = 6;
  private string nation_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Nation {
    get { return nation_; }
    set {
      nation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "headIcon" field.</summary>
  public const int HeadIconFieldNumber = 7;
  private string headIcon_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string HeadIcon {
    get { return headIcon_; }
    set {
      headIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "kickData" field.</summary>
  public const int KickDataFieldNumber = 8;
  /// <summary>
  /// Nested messages default to null, meaning absent; MergeFrom creates them on demand.
  /// </summary>
  private global::Pk2Proto.PlayerKickData kickData_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Pk2Proto.PlayerKickData KickData {
    get { return kickData_; }
    set {
      kickData_ = value;
    }
  }

  /// <summary>Field number for the "clubData" field.</summary>
  public const int ClubDataFieldNumber = 9;
  private global::Pk2Proto.PlayerClubData clubData_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Pk2Proto.PlayerClubData ClubData {
    get { return clubData_; }
    set {
      clubData_ = value;
    }
  }

  /// <summary>Field number for the "historyIntegral" field.</summary>
  public const int HistoryIntegralFieldNumber = 10;
  private int historyIntegral_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int HistoryIntegral {
    get { return historyIntegral_; }
    set {
      historyIntegral_ = value;
    }
  }

  /// <summary>Field number for the "appearances" field.</summary>
  public const int AppearancesFieldNumber = 11;
  private global::Pk2Proto.EquipedAppearanceData appearances_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Pk2Proto.EquipedAppearanceData Appearances {
    get { return appearances_; }
    set {
      appearances_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as PlayerDetailedInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(PlayerDetailedInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (UserId != other.UserId) return false;
    // Strings are compared by ordinal value, not by reference.
    if (Nickname != other.Nickname) return false;
    if (CurrentFans != other.CurrentFans) return false;
    if (CoinCount != other.CoinCount) return false;
    if (LeagueLv != other.LeagueLv) return false;
    if (Nation != other.Nation) return false;
    if (HeadIcon != other.HeadIcon) return false;
    if (!object.Equals(KickData, other.KickData)) return false;
    if (!object.Equals(ClubData, other.ClubData)) return false;
    if (HistoryIntegral != other.HistoryIntegral) return false;
    if (!object.Equals(Appearances, other.Appearances)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (UserId != 0) hash ^= UserId.GetHashCode();
    // Strings contribute to the hash only when non-empty, matching the defaults that WriteTo
    // skips.
    if (Nickname.Length != 0) hash ^= Nickname.GetHashCode();
    if (CurrentFans != 0) hash ^= CurrentFans.GetHashCode();
    if (CoinCount != 0) hash ^= CoinCount.GetHashCode();
    if (LeagueLv != 0) hash ^= LeagueLv.GetHashCode();
    if (Nation.Length != 0) hash ^= Nation.GetHashCode();
    if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
    if (kickData_ != null) hash ^= KickData.GetHashCode();
    if (clubData_ != null) hash ^= ClubData.GetHashCode();
    if (HistoryIntegral != 0) hash ^= HistoryIntegral.GetHashCode();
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
    if (Nickname.Length != 0) {
      // Tags follow (field << 3) | wire type: strings and nested messages use wire type 2 (18, 50,
      // 58, 66, 74, 90), and integers use wire type 0 (8, 24, 32, 40, 80).
      output.WriteRawTag(18);
      output.WriteString(Nickname);
    }
    if (CurrentFans != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(CurrentFans);
    }
    if (CoinCount != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(CoinCount);
    }
    if (LeagueLv != 0) {
      output.WriteRawTag(40);
      output.WriteUInt32(LeagueLv);
    }
    if (Nation.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(Nation);
    }
    if (HeadIcon.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(HeadIcon);
    }
    if (kickData_ != null) {
      output.WriteRawTag(66);
      output.WriteMessage(KickData);
    }
    if (clubData_ != null) {
      output.WriteRawTag(74);
      output.WriteMessage(ClubData);
    }
    if (HistoryIntegral != 0) {
      // Field 10 gives 10 << 3 = 80, which is still a single byte because 80 is below 128.
      output.WriteRawTag(80);
      output.WriteInt32(HistoryIntegral);
    }
    if (appearances_ != null) {
      output.WriteRawTag(90);
      output.WriteMessage(Appearances);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must stay in step with WriteTo. Example: CoinCount -1 costs 1 + 10 = 11 bytes because
    // negative int32 values are sign-extended to 64 bits; a Nickname of three ASCII characters
    // costs 1 + 1 + 3 = 5 bytes, length prefix included.
    int size = 0;
    if (UserId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
    }
    if (Nickname.Length != 0) {
      // ComputeStringSize counts the UTF-8 byte length plus its varint length prefix, so a
      // non-ASCII character costs more than one byte.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Nickname);
    }
    if (CurrentFans != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentFans);
    }
    if (CoinCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CoinCount);
    }
    if (LeagueLv != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LeagueLv);
    }
    if (Nation.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Nation);
    }
    if (HeadIcon.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(HeadIcon);
    }
    if (kickData_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(KickData);
    }
    if (clubData_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClubData);
    }
    if (HistoryIntegral != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HistoryIntegral);
    }
    if (appearances_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Appearances);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(PlayerDetailedInfo other) {
    // A null source is ignored, and only non-default source values are copied in.
    if (other == null) {
      return;
    }
    if (other.UserId != 0) {
      UserId = other.UserId;
    }
    // An empty source string leaves the current nickname untouched; merging can never blank a
    // string.
    if (other.Nickname.Length != 0) {
      Nickname = other.Nickname;
    }
    if (other.CurrentFans != 0) {
      CurrentFans = other.CurrentFans;
    }
    if (other.CoinCount != 0) {
      CoinCount = other.CoinCount;
    }
    if (other.LeagueLv != 0) {
      LeagueLv = other.LeagueLv;
    }
    if (other.Nation.Length != 0) {
      Nation = other.Nation;
    }
    if (other.HeadIcon.Length != 0) {
      HeadIcon = other.HeadIcon;
    }
    // Each nested message is merged field by field into the existing instance, which is created
    // empty when absent.
    if (other.kickData_ != null) {
      if (kickData_ == null) {
        kickData_ = new global::Pk2Proto.PlayerKickData();
      }
      KickData.MergeFrom(other.KickData);
    }
    if (other.clubData_ != null) {
      if (clubData_ == null) {
        clubData_ = new global::Pk2Proto.PlayerClubData();
      }
      ClubData.MergeFrom(other.ClubData);
    }
    if (other.HistoryIntegral != 0) {
      HistoryIntegral = other.HistoryIntegral;
    }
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
    // Reads until ReadTag returns 0; inside PlayerDetailedInfoMsg, that happens at the end of
    // field 3's length-limited bytes.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Fields this class does not know are dropped, not kept, so they vanish if the message
          // is written out again.
          input.SkipLastField();
          break;
        case 8: {
          UserId = input.ReadUInt32();
          break;
        }
        case 18: {
          // ReadString decodes UTF-8 and does not yield null, so the setter's null check passes.
          Nickname = input.ReadString();
          break;
        }
        case 24: {
          CurrentFans = input.ReadInt32();
          break;
        }
        case 32: {
          CoinCount = input.ReadInt32();
          break;
        }
        case 40: {
          LeagueLv = input.ReadUInt32();
          break;
        }
        case 50: {
          Nation = input.ReadString();
          break;
        }
        case 58: {
          HeadIcon = input.ReadString();
          break;
        }
        case 66: {
          // Created on first use and then reused, so repeated occurrences of field 8 merge; fields
          // 9 and 11 below work the same way.
          if (kickData_ == null) {
            kickData_ = new global::Pk2Proto.PlayerKickData();
          }
          input.ReadMessage(kickData_);
          break;
        }
        case 74: {
          if (clubData_ == null) {
            clubData_ = new global::Pk2Proto.PlayerClubData();
          }
          input.ReadMessage(clubData_);
          break;
        }
        case 80: {
          HistoryIntegral = input.ReadInt32();
          break;
        }
        case 90: {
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
