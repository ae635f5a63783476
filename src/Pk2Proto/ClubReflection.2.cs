/*
 * Defines two protobuf message classes: MyDetailedInfo, which carries ten fields and embeds a
 * PlayerKickData at field 8 and a PlayerClubData at field 9, and PlayerClubData itself. Each class
 * writes itself with WriteTo and measures itself with CalculateSize, and the two must agree. It
 * parses in MergeFrom(CodedInputStream) through a switch on wire tags and copies through a
 * constructor that Clone calls. Scalar and string fields that hold their default (zero or "") are
 * left out of the output, the hash and message merges, so a default value and an absent one look
 * the same. Descriptors are looked up by index in ClubReflection's file descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  #region Messages
  /// <summary>
  /// The MessageId attribute attaches the OPCODE_GAME.OpMyDetailedData value to this class.
  /// </summary>
  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpMyDetailedData)]
  public sealed class MyDetailedInfo : pb::IMessage<MyDetailedInfo> {
    /// <summary>
    /// The factory builds a fresh empty instance for each parse, and MergeFrom(CodedInputStream)
    /// then fills it from the input.
    /// </summary>
    private static readonly pb::MessageParser<MyDetailedInfo> _parser = new pb::MessageParser<MyDetailedInfo>(() => new MyDetailedInfo());
    public static pb::MessageParser<MyDetailedInfo> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 2 picks this message out of ClubReflection's message list. Reflection and the JSON
      // text from ToString both read fields through this descriptor, so it has to describe the
      // same field numbers as this class.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[2]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MyDetailedInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MyDetailedInfo(MyDetailedInfo other) : this() {
      userId_ = other.userId_;
      nickname_ = other.nickname_;
      currentFans_ = other.currentFans_;
      coinCount_ = other.coinCount_;
      leagueLv_ = other.leagueLv_;
      nation_ = other.nation_;
      headIcon_ = other.headIcon_;
      // The null test reads the backing field, and the copy is stored through the property. Both
      // refer to the same object.
      KickData = other.kickData_ != null ? other.KickData.Clone() : null;
      ClubData = other.clubData_ != null ? other.ClubData.Clone() : null;
      historyIntegral_ = other.historyIntegral_;
    }

    public MyDetailedInfo Clone() {
      return new MyDetailedInfo(this);
    }

    public const int UserIdFieldNumber = 1;
    private uint userId_;
    public uint UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    public const int NicknameFieldNumber = 2;
    /// <summary>
    /// Strings start as "" rather than null, and every string setter rejects null through
    /// CheckNotNull. Because of this, the Length checks in WriteTo, CalculateSize and GetHashCode
    /// never meet a null string.
    /// </summary>
    private string nickname_ = "";
    public string Nickname {
      get { return nickname_; }
      set {
        nickname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int CurrentFansFieldNumber = 3;
    private int currentFans_;
    public int CurrentFans {
      get { return currentFans_; }
      set {
        currentFans_ = value;
      }
    }

    public const int CoinCountFieldNumber = 4;
    private int coinCount_;
    public int CoinCount {
      get { return coinCount_; }
      set {
        coinCount_ = value;
      }
    }

    public const int LeagueLvFieldNumber = 5;
    private uint leagueLv_;
    public uint LeagueLv {
      get { return leagueLv_; }
      set {
        leagueLv_ = value;
      }
    }

    public const int NationFieldNumber = 6;
    private string nation_ = "";
    public string Nation {
      get { return nation_; }
      set {
        nation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int HeadIconFieldNumber = 7;
    private string headIcon_ = "";
    public string HeadIcon {
      get { return headIcon_; }
      set {
        headIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int KickDataFieldNumber = 8;
    /// <summary>
    /// Null here means the field is absent. An empty but non-null PlayerKickData is still written
    /// to the wire, as tag 66 followed by a zero length.
    /// </summary>
    private global::Pk2Proto.PlayerKickData kickData_;
    public global::Pk2Proto.PlayerKickData KickData {
      get { return kickData_; }
      set {
        kickData_ = value;
      }
    }

    public const int ClubDataFieldNumber = 9;
    private global::Pk2Proto.PlayerClubData clubData_;
    public global::Pk2Proto.PlayerClubData ClubData {
      get { return clubData_; }
      set {
        clubData_ = value;
      }
    }

    public const int HistoryIntegralFieldNumber = 10;
    private int historyIntegral_;
    public int HistoryIntegral {
      get { return historyIntegral_; }
      set {
        historyIntegral_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MyDetailedInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MyDetailedInfo other) {
      // A null argument gives false and the same reference gives true. After that the fields are
      // compared one by one in field-number order, and the first difference returns false.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (UserId != other.UserId) return false;
      if (Nickname != other.Nickname) return false;
      if (CurrentFans != other.CurrentFans) return false;
      if (CoinCount != other.CoinCount) return false;
      if (LeagueLv != other.LeagueLv) return false;
      if (Nation != other.Nation) return false;
      if (HeadIcon != other.HeadIcon) return false;
      // object.Equals treats two null sub-messages as equal and a null against a non-null as
      // unequal. Otherwise it defers to the sub-message's own Equals.
      if (!object.Equals(KickData, other.KickData)) return false;
      if (!object.Equals(ClubData, other.ClubData)) return false;
      if (HistoryIntegral != other.HistoryIntegral) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each field that is not at its default. Equal
      // messages therefore get equal hashes.
      int hash = 1;
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (Nickname.Length != 0) hash ^= Nickname.GetHashCode();
      if (CurrentFans != 0) hash ^= CurrentFans.GetHashCode();
      if (CoinCount != 0) hash ^= CoinCount.GetHashCode();
      if (LeagueLv != 0) hash ^= LeagueLv.GetHashCode();
      if (Nation.Length != 0) hash ^= Nation.GetHashCode();
      if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
      if (kickData_ != null) hash ^= KickData.GetHashCode();
      if (clubData_ != null) hash ^= ClubData.GetHashCode();
      if (HistoryIntegral != 0) hash ^= HistoryIntegral.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text through the descriptor, which is meant for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (UserId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(UserId);
      }
      if (Nickname.Length != 0) {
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
        // Tag 66 is 8 << 3 | 2, which marks field 8 as length-delimited. WriteMessage writes the
        // sub-message's length and then its bytes.
        output.WriteRawTag(66);
        output.WriteMessage(KickData);
      }
      if (clubData_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(ClubData);
      }
      if (HistoryIntegral != 0) {
        // Tag 80 is 10 << 3 | 0, which marks field 10 as a varint.
        output.WriteRawTag(80);
        output.WriteInt32(HistoryIntegral);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (UserId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (Nickname.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nickname);
      }
      if (CurrentFans != 0) {
        // A negative Int32 is sign-extended to a 10-byte varint. CurrentFans = -1 therefore adds
        // 11 bytes.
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
        // ComputeMessageSize includes the length prefix as well as the sub-message's own
        // CalculateSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(KickData);
      }
      if (clubData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClubData);
      }
      if (HistoryIntegral != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HistoryIntegral);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MyDetailedInfo other) {
      if (other == null) {
        return;
      }
      if (other.UserId != 0) {
        UserId = other.UserId;
      }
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
      if (other.kickData_ != null) {
        // The sub-message is merged into the existing instance, or into a new empty one if there
        // is none, rather than replaced. Fields already set in kickData_ that other leaves at
        // default survive the merge.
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
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed is skipped and not kept, so writing the message out again drops
            // it. This includes a known field number sent with another wire type, such as field 1
            // length-delimited, which gives tag 10.
            input.SkipLastField();
            break;
          case 8: {
            UserId = input.ReadUInt32();
            break;
          }
          case 18: {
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
            // Assigns the backing field directly so that ReadMessage merges into an instance that
            // may already hold data from an earlier occurrence of tag 66.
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
        }
      }
    }

  }

  /// <summary>
  /// Club details embedded by MyDetailedInfo as field 9. It holds strings, unsigned and 64-bit
  /// integers and a ClubJobPos enum, under the same rule that default values are neither written
  /// nor merged.
  /// </summary>
  public sealed class PlayerClubData : pb::IMessage<PlayerClubData> {
    private static readonly pb::MessageParser<PlayerClubData> _parser = new pb::MessageParser<PlayerClubData>(() => new PlayerClubData());
    public static pb::MessageParser<PlayerClubData> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 3 selects this message's entry in ClubReflection's descriptor.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[3]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerClubData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerClubData(PlayerClubData other) : this() {
      // Every field is a number, an enum or a string, so a field-by-field copy leaves the two
      // instances with no mutable state in common.
      clubId_ = other.clubId_;
      clubName_ = other.clubName_;
      clubFlag1_ = other.clubFlag1_;
      clubFlag1Color_ = other.clubFlag1Color_;
      clubFlag2_ = other.clubFlag2_;
      clubFlag2Color_ = other.clubFlag2Color_;
      clubJobPos_ = other.clubJobPos_;
      clubFans_ = other.clubFans_;
      joinTime_ = other.joinTime_;
    }

    public PlayerClubData Clone() {
      return new PlayerClubData(this);
    }

    public const int ClubIdFieldNumber = 1;
    private uint clubId_;
    public uint ClubId {
      get { return clubId_; }
      set {
        clubId_ = value;
      }
    }

    public const int ClubNameFieldNumber = 2;
    private string clubName_ = "";
    public string ClubName {
      get { return clubName_; }
      set {
        clubName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ClubFlag1FieldNumber = 3;
    private string clubFlag1_ = "";
    public string ClubFlag1 {
      get { return clubFlag1_; }
      set {
        clubFlag1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ClubFlag1ColorFieldNumber = 4;
    private string clubFlag1Color_ = "";
    public string ClubFlag1Color {
      get { return clubFlag1Color_; }
      set {
        clubFlag1Color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ClubFlag2FieldNumber = 5;
    private string clubFlag2_ = "";
    public string ClubFlag2 {
      get { return clubFlag2_; }
      set {
        clubFlag2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ClubFlag2ColorFieldNumber = 6;
    private string clubFlag2Color_ = "";
    public string ClubFlag2Color {
      get { return clubFlag2Color_; }
      set {
        clubFlag2Color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ClubJobPosFieldNumber = 7;
    /// <summary>
    /// The enum starts at its zero value. Because WriteTo skips zero, that member is never sent on
    /// the wire and is what a reader sees when field 7 is absent.
    /// </summary>
    private global::Pk2Proto.ClubJobPos clubJobPos_ = 0;
    public global::Pk2Proto.ClubJobPos ClubJobPos {
      get { return clubJobPos_; }
      set {
        clubJobPos_ = value;
      }
    }

    public const int ClubFansFieldNumber = 8;
    private uint clubFans_;
    public uint ClubFans {
      get { return clubFans_; }
      set {
        clubFans_ = value;
      }
    }

    public const int JoinTimeFieldNumber = 9;
    private long joinTime_;
    public long JoinTime {
      get { return joinTime_; }
      set {
        joinTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerClubData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerClubData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ClubId != other.ClubId) return false;
      if (ClubName != other.ClubName) return false;
      if (ClubFlag1 != other.ClubFlag1) return false;
      if (ClubFlag1Color != other.ClubFlag1Color) return false;
      if (ClubFlag2 != other.ClubFlag2) return false;
      if (ClubFlag2Color != other.ClubFlag2Color) return false;
      if (ClubJobPos != other.ClubJobPos) return false;
      if (ClubFans != other.ClubFans) return false;
      if (JoinTime != other.JoinTime) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ClubId != 0) hash ^= ClubId.GetHashCode();
      if (ClubName.Length != 0) hash ^= ClubName.GetHashCode();
      if (ClubFlag1.Length != 0) hash ^= ClubFlag1.GetHashCode();
      if (ClubFlag1Color.Length != 0) hash ^= ClubFlag1Color.GetHashCode();
      if (ClubFlag2.Length != 0) hash ^= ClubFlag2.GetHashCode();
      if (ClubFlag2Color.Length != 0) hash ^= ClubFlag2Color.GetHashCode();
      if (ClubJobPos != 0) hash ^= ClubJobPos.GetHashCode();
      if (ClubFans != 0) hash ^= ClubFans.GetHashCode();
      // JoinTime is compared against the long literal 0L. Its hash comes from long.GetHashCode,
      // which folds the two 32-bit halves together.
      if (JoinTime != 0L) hash ^= JoinTime.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ClubId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(ClubId);
      }
      if (ClubName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ClubName);
      }
      if (ClubFlag1.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ClubFlag1);
      }
      if (ClubFlag1Color.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ClubFlag1Color);
      }
      if (ClubFlag2.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(ClubFlag2);
      }
      if (ClubFlag2Color.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(ClubFlag2Color);
      }
      if (ClubJobPos != 0) {
        output.WriteRawTag(56);
        // An enum travels as its integer value, so the value is cast to int before it is written.
        output.WriteEnum((int) ClubJobPos);
      }
      if (ClubFans != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(ClubFans);
      }
      if (JoinTime != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(JoinTime);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ClubId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ClubId);
      }
      if (ClubName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubName);
      }
      if (ClubFlag1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubFlag1);
      }
      if (ClubFlag1Color.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubFlag1Color);
      }
      if (ClubFlag2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubFlag2);
      }
      if (ClubFlag2Color.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubFlag2Color);
      }
      if (ClubJobPos != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ClubJobPos);
      }
      if (ClubFans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ClubFans);
      }
      if (JoinTime != 0L) {
        // An Int64 varint uses 7 bits per byte. JoinTime 127 takes 1 byte (2 with the tag),
        // JoinTime 128 takes 2 bytes, and any negative value takes 10.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(JoinTime);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerClubData other) {
      if (other == null) {
        return;
      }
      if (other.ClubId != 0) {
        ClubId = other.ClubId;
      }
      if (other.ClubName.Length != 0) {
        ClubName = other.ClubName;
      }
      if (other.ClubFlag1.Length != 0) {
        ClubFlag1 = other.ClubFlag1;
      }
      if (other.ClubFlag1Color.Length != 0) {
        ClubFlag1Color = other.ClubFlag1Color;
      }
      if (other.ClubFlag2.Length != 0) {
        ClubFlag2 = other.ClubFlag2;
      }
      if (other.ClubFlag2Color.Length != 0) {
        ClubFlag2Color = other.ClubFlag2Color;
      }
      if (other.ClubJobPos != 0) {
        ClubJobPos = other.ClubJobPos;
      }
      if (other.ClubFans != 0) {
        ClubFans = other.ClubFans;
      }
      if (other.JoinTime != 0L) {
        JoinTime = other.JoinTime;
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
            ClubId = input.ReadUInt32();
            break;
          }
          case 18: {
            ClubName = input.ReadString();
            break;
          }
          case 26: {
            ClubFlag1 = input.ReadString();
            break;
          }
          case 34: {
            ClubFlag1Color = input.ReadString();
            break;
          }
          case 42: {
            ClubFlag2 = input.ReadString();
            break;
          }
          case 50: {
            ClubFlag2Color = input.ReadString();
            break;
          }
          case 56: {
            // The cast from int keeps numbers that ClubJobPos does not name, so such values
            // survive a parse and are written back unchanged. The backing field is set directly,
            // without going through the setter.
            clubJobPos_ = (global::Pk2Proto.ClubJobPos) input.ReadEnum();
            break;
          }
          case 64: {
            ClubFans = input.ReadUInt32();
            break;
          }
          case 72: {
            JoinTime = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
