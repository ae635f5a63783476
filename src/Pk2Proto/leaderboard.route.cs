/*
 * Defines two Protocol Buffers message classes for a club leaderboard. LeaderBoardCell holds one
 * entry: user id, name, head icon, fan count, rank, nation, and nested ClubRecord and
 * EquipedAppearanceData messages. ClubLeaderBoardMsg carries the caller's own ClubRecord, a list
 * of ClubRecord entries and an int rank. Both classes have a shared static parser, a descriptor
 * looked up by index in LeaderboardReflection, and a copy constructor behind Clone, and they treat
 * zero numbers, empty strings and null sub-messages as unset, so these are never written, sized,
 * hashed or merged. WriteTo and CalculateSize must skip exactly the same fields so the computed
 * length matches the bytes written, and MergeFrom(CodedInputStream) reads tags until the input
 * ends and dispatches on each tag value.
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
  ///俱乐部战绩排行榜
  /// </summary>
  public sealed class LeaderBoardCell : pb::IMessage<LeaderBoardCell> {
    /// <summary>
    /// The factory lambda builds a new empty LeaderBoardCell for each parse, which
    /// MergeFrom(CodedInputStream) then fills; Parser hands out this one shared parser instance.
    /// </summary>
    private static readonly pb::MessageParser<LeaderBoardCell> _parser = new pb::MessageParser<LeaderBoardCell>(() => new LeaderBoardCell());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeaderBoardCell() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeaderBoardCell(LeaderBoardCell other) : this() {
      // Numbers and immutable strings are assigned directly, while the two nested messages are
      // cloned so the copy and the source do not share mutable sub-messages; a null sub-message
      // stays null.
      userId_ = other.userId_;
      name_ = other.name_;
      headIcon_ = other.headIcon_;
      fans_ = other.fans_;
      rank_ = other.rank_;
      nation_ = other.nation_;
      ClubRecord = other.clubRecord_ != null ? other.ClubRecord.Clone() : null;
      Appearances = other.appearances_ != null ? other.Appearances.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LeaderBoardCell> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 picks this message from the leaderboard file descriptor's message types; it has to
      // match this type's position there, or reflection and JSON formatting would describe the
      // wrong message.
      get { return global::Pk2Proto.LeaderboardReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeaderBoardCell Clone() {
      return new LeaderBoardCell(this);
    }

    /// <summary>Field number for the "userId" field.</summary>
    public const int UserIdFieldNumber = 1;
    /// <summary>
    /// Defaults to 0, and a zero UserId counts as unset, so WriteTo, CalculateSize, GetHashCode and
    /// MergeFrom all skip it.
    /// </summary>
    private uint userId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// String fields start as empty strings and their setters reject null through CheckNotNull,
    /// which throws ArgumentNullException; that is why the rest of the class can test Name.Length
    /// without a null check.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "head_icon" field.</summary>
    public const int HeadIconFieldNumber = 3;
    private string headIcon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HeadIcon {
      get { return headIcon_; }
      set {
        headIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "fans" field.</summary>
    public const int FansFieldNumber = 4;
    private uint fans_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Fans {
      get { return fans_; }
      set {
        fans_ = value;
      }
    }

    /// <summary>Field number for the "rank" field.</summary>
    public const int RankFieldNumber = 5;
    private uint rank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Rank {
      get { return rank_; }
      set {
        rank_ = value;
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

    /// <summary>Field number for the "clubRecord" field.</summary>
    public const int ClubRecordFieldNumber = 7;
    /// <summary>
    /// Message-typed fields default to null, and null, not an empty instance, is what marks them as
    /// absent for WriteTo, CalculateSize, GetHashCode and MergeFrom.
    /// </summary>
    private global::Pk2Proto.ClubRecord clubRecord_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubRecord ClubRecord {
      get { return clubRecord_; }
      set {
        // The setter accepts null to clear the field and stores the given instance by reference,
        // so later changes to that object show through this cell.
        clubRecord_ = value;
      }
    }

    /// <summary>Field number for the "appearances" field.</summary>
    public const int AppearancesFieldNumber = 8;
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
      return Equals(other as LeaderBoardCell);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LeaderBoardCell other) {
      // Null is never equal, and the same reference returns true before any field is compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (UserId != other.UserId) return false;
      if (Name != other.Name) return false;
      if (HeadIcon != other.HeadIcon) return false;
      if (Fans != other.Fans) return false;
      if (Rank != other.Rank) return false;
      if (Nation != other.Nation) return false;
      // object.Equals handles nulls: both null counts as equal, one null as unequal, otherwise the
      // nested message's own Equals decides.
      if (!object.Equals(ClubRecord, other.ClubRecord)) return false;
      if (!object.Equals(Appearances, other.Appearances)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field holding a non-default value, so every
      // all-default cell hashes to 1, consistent with such cells comparing equal.
      int hash = 1;
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
      if (Fans != 0) hash ^= Fans.GetHashCode();
      if (Rank != 0) hash ^= Rank.GetHashCode();
      if (Nation.Length != 0) hash ^= Nation.GetHashCode();
      if (clubRecord_ != null) hash ^= ClubRecord.GetHashCode();
      if (appearances_ != null) hash ^= Appearances.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field goes out as a one-byte tag, the field number shifted left by 3 combined with
      // the wire type: 8 is field 1 as a varint, 18 is field 2 length-delimited, up to 66 for
      // field 8. Default values are omitted and fields are written in field-number order.
      if (UserId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(UserId);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (HeadIcon.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(HeadIcon);
      }
      if (Fans != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(Fans);
      }
      if (Rank != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(Rank);
      }
      if (Nation.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Nation);
      }
      if (clubRecord_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(ClubRecord);
      }
      if (appearances_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(Appearances);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Mirrors WriteTo field for field: the 1 is the single tag byte, since every tag here is
      // below 128, plus the encoded value. For example, UserId 300 is a two-byte varint, giving 3;
      // ComputeStringSize and ComputeMessageSize include the length prefix.
      if (UserId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (HeadIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HeadIcon);
      }
      if (Fans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Fans);
      }
      if (Rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Rank);
      }
      if (Nation.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nation);
      }
      if (clubRecord_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClubRecord);
      }
      if (appearances_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Appearances);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LeaderBoardCell other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default scalars overwrite, so a merge can never reset a field to 0 or an empty
      // string; merging a cell whose Rank is 0 keeps this cell's Rank.
      if (other.UserId != 0) {
        UserId = other.UserId;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.HeadIcon.Length != 0) {
        HeadIcon = other.HeadIcon;
      }
      if (other.Fans != 0) {
        Fans = other.Fans;
      }
      if (other.Rank != 0) {
        Rank = other.Rank;
      }
      if (other.Nation.Length != 0) {
        Nation = other.Nation;
      }
      if (other.clubRecord_ != null) {
        // An empty target is created first so the nested message is merged field by field instead
        // of being replaced by the source's instance.
        if (clubRecord_ == null) {
          clubRecord_ = new global::Pk2Proto.ClubRecord();
        }
        ClubRecord.MergeFrom(other.ClubRecord);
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
      // ReadTag returns 0 at the end of the input, or at the current length limit when this
      // message is embedded, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and not kept, including a known field number sent with a
            // different wire type, so such data is lost if this message is serialized again.
            input.SkipLastField();
            break;
          case 8: {
            UserId = input.ReadUInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            HeadIcon = input.ReadString();
            break;
          }
          case 32: {
            Fans = input.ReadUInt32();
            break;
          }
          case 40: {
            Rank = input.ReadUInt32();
            break;
          }
          case 50: {
            Nation = input.ReadString();
            break;
          }
          case 58: {
            // If the field appears more than once in the input, ReadMessage merges into the
            // existing instance instead of replacing it, matching MergeFrom(LeaderBoardCell).
            if (clubRecord_ == null) {
              clubRecord_ = new global::Pk2Proto.ClubRecord();
            }
            input.ReadMessage(clubRecord_);
            break;
          }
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
  ///正常的请求，获取用户俱乐部战绩排行榜
  /// </summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpClubLeaderboard)]
  public sealed class ClubLeaderBoardMsg : pb::IMessage<ClubLeaderBoardMsg> {
    /// <summary>
    /// Same parser pattern: a fresh ClubLeaderBoardMsg for each parse.
    /// </summary>
    private static readonly pb::MessageParser<ClubLeaderBoardMsg> _parser = new pb::MessageParser<ClubLeaderBoardMsg>(() => new ClubLeaderBoardMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubLeaderBoardMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubLeaderBoardMsg(ClubLeaderBoardMsg other) : this() {
      MyClubLeaderboardInfo = other.myClubLeaderboardInfo_ != null ? other.MyClubLeaderboardInfo.Clone() : null;
      // The repeated field is cloned as its own list rather than shared, and myRank_ is copied by
      // value; the nested ClubRecord is cloned or stays null.
      allClubsRanks_ = other.allClubsRanks_.Clone();
      myRank_ = other.myRank_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubLeaderBoardMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 must match this message's position in the leaderboard file descriptor's message
      // types.
      get { return global::Pk2Proto.LeaderboardReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubLeaderBoardMsg Clone() {
      return new ClubLeaderBoardMsg(this);
    }

    /// <summary>Field number for the "myClubLeaderboardInfo" field.</summary>
    public const int MyClubLeaderboardInfoFieldNumber = 1;
    private global::Pk2Proto.ClubRecord myClubLeaderboardInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubRecord MyClubLeaderboardInfo {
      get { return myClubLeaderboardInfo_; }
      set {
        myClubLeaderboardInfo_ = value;
      }
    }

    /// <summary>Field number for the "allClubsRanks" field.</summary>
    public const int AllClubsRanksFieldNumber = 2;
    /// <summary>
    /// The codec pairs tag 18 (field 2, length-delimited) with ClubRecord's parser. It is used both
    /// to write each list element under that tag and to read elements back in AddEntriesFrom.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.ClubRecord> _repeated_allClubsRanks_codec
        = pb::FieldCodec.ForMessage(18, global::Pk2Proto.ClubRecord.Parser);
    /// <summary>
    /// Readonly and never null; callers change the list through AllClubsRanks instead of replacing
    /// it, and an empty list writes nothing.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.ClubRecord> allClubsRanks_ = new pbc::RepeatedField<global::Pk2Proto.ClubRecord>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.ClubRecord> AllClubsRanks {
      get { return allClubsRanks_; }
    }

    /// <summary>Field number for the "myRank" field.</summary>
    public const int MyRankFieldNumber = 3;
    /// <summary>
    /// Signed int32: WriteInt32 encodes a negative MyRank as a ten-byte varint, and
    /// ComputeInt32Size counts the same ten bytes; zero counts as unset.
    /// </summary>
    private int myRank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MyRank {
      get { return myRank_; }
      set {
        myRank_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClubLeaderBoardMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubLeaderBoardMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(MyClubLeaderboardInfo, other.MyClubLeaderboardInfo)) return false;
      // RepeatedField equality compares elements one by one in order, so the same clubs in a
      // different order make the messages unequal.
      if(!allClubsRanks_.Equals(other.allClubsRanks_)) return false;
      if (MyRank != other.MyRank) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (myClubLeaderboardInfo_ != null) hash ^= MyClubLeaderboardInfo.GetHashCode();
      // Unlike the other fields, the list's hash is mixed in even when the list is empty.
      hash ^= allClubsRanks_.GetHashCode();
      if (MyRank != 0) hash ^= MyRank.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (myClubLeaderboardInfo_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(MyClubLeaderboardInfo);
      }
      // Emits one tagged, length-prefixed ClubRecord for each element, and nothing for an empty
      // list.
      allClubsRanks_.WriteTo(output, _repeated_allClubsRanks_codec);
      if (MyRank != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(MyRank);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (myClubLeaderboardInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MyClubLeaderboardInfo);
      }
      // Adds the size of every element with its tag byte, using the same codec as WriteTo so the
      // two agree.
      size += allClubsRanks_.CalculateSize(_repeated_allClubsRanks_codec);
      if (MyRank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MyRank);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubLeaderBoardMsg other) {
      if (other == null) {
        return;
      }
      if (other.myClubLeaderboardInfo_ != null) {
        if (myClubLeaderboardInfo_ == null) {
          myClubLeaderboardInfo_ = new global::Pk2Proto.ClubRecord();
        }
        MyClubLeaderboardInfo.MergeFrom(other.MyClubLeaderboardInfo);
      }
      // Repeated entries are appended, not replaced: merging a message with 2 clubs into one with
      // 3 leaves 5, duplicates included.
      allClubsRanks_.Add(other.allClubsRanks_);
      if (other.MyRank != 0) {
        MyRank = other.MyRank;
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
            if (myClubLeaderboardInfo_ == null) {
              myClubLeaderboardInfo_ = new global::Pk2Proto.ClubRecord();
            }
            input.ReadMessage(myClubLeaderboardInfo_);
            break;
          }
          case 18: {
            // Each occurrence of tag 18 holds one ClubRecord, which AddEntriesFrom parses with the
            // codec and appends, so list order follows wire order.
            allClubsRanks_.AddEntriesFrom(input, _repeated_allClubsRanks_codec);
            break;
          }
          case 24: {
            // Read as int32, so a ten-byte negative varint decodes back to the negative rank.
            MyRank = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
