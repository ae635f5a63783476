/*
 * Defines three protobuf message types for club data, built on the Google.Protobuf runtime: a flat
 * record of eleven numeric player statistics, a list of club records, and a club snapshot holding
 * a state, an optional club record, a member list and a version. Each type writes itself through
 * WriteTo and measures itself through CalculateSize, which tests the same field conditions, so the
 * two must stay in step. Each type parses through MergeFrom(CodedInputStream) by switching on raw
 * wire tags. The static Parser creates a fresh instance per parse, and Clone goes through the copy
 * constructor. Scalar fields holding zero are neither written nor merged, so zero and unset cannot
 * be told apart.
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
  /// Holds eleven independent statistics with no shared state between them: two floats sent as
  /// fixed 4-byte values and nine int32 varints. Field numbers jump from 9 to 12, so incoming tags
  /// for fields 10 and 11 reach the default skip branch when parsed.
  /// </summary>
  public sealed class PlayerKickData : pb::IMessage<PlayerKickData>, pb::IDeepCloneable<PlayerKickData> {
    /// <summary>
    /// The factory lambda yields a new empty instance for each parse, so parsed messages never
    /// share state.
    /// </summary>
    private static readonly pb::MessageParser<PlayerKickData> _parser = new pb::MessageParser<PlayerKickData>(() => new PlayerKickData());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerKickData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerKickData(PlayerKickData other) : this() {
      // All fields are value types, so copying them one by one leaves the clone with no references
      // into the source.
      totalMatchCount_ = other.totalMatchCount_;
      totalWins_ = other.totalWins_;
      homeWinRate_ = other.homeWinRate_;
      visitWinRate_ = other.visitWinRate_;
      totalOverwhelmingCount_ = other.totalOverwhelmingCount_;
      totalGd_ = other.totalGd_;
      maxFansCount_ = other.maxFansCount_;
      coinAccumulateCount_ = other.coinAccumulateCount_;
      championshipWins_ = other.championshipWins_;
      maxWinningStreak_ = other.maxWinningStreak_;
      maxGlobalRanking_ = other.maxGlobalRanking_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerKickData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 selects the fifth message type in the ClubReflection descriptor. It must match the
      // declaration order there, or reflection and JSON formatting will describe the wrong
      // message.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface implementation, so callers holding an IMessage get the same static
      // descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerKickData Clone() {
      return new PlayerKickData(this);
    }

    /// <summary>Field number for the "TotalMatchCount" field.</summary>
    public const int TotalMatchCountFieldNumber = 1;
    private int totalMatchCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TotalMatchCount {
      get { return totalMatchCount_; }
      set {
        totalMatchCount_ = value;
      }
    }

    /// <summary>Field number for the "TotalWins" field.</summary>
    public const int TotalWinsFieldNumber = 2;
    private int totalWins_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TotalWins {
      get { return totalWins_; }
      set {
        totalWins_ = value;
      }
    }

    /// <summary>Field number for the "HomeWinRate" field.</summary>
    public const int HomeWinRateFieldNumber = 3;
    private float homeWinRate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float HomeWinRate {
      get { return homeWinRate_; }
      set {
        homeWinRate_ = value;
      }
    }

    /// <summary>Field number for the "VisitWinRate" field.</summary>
    public const int VisitWinRateFieldNumber = 4;
    private float visitWinRate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float VisitWinRate {
      get { return visitWinRate_; }
      set {
        visitWinRate_ = value;
      }
    }

    /// <summary>Field number for the "TotalOverwhelmingCount" field.</summary>
    public const int TotalOverwhelmingCountFieldNumber = 5;
    private int totalOverwhelmingCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TotalOverwhelmingCount {
      get { return totalOverwhelmingCount_; }
      set {
        totalOverwhelmingCount_ = value;
      }
    }

    /// <summary>Field number for the "TotalGd" field.</summary>
    public const int TotalGdFieldNumber = 6;
    private int totalGd_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TotalGd {
      get { return totalGd_; }
      set {
        totalGd_ = value;
      }
    }

    /// <summary>Field number for the "MaxFansCount" field.</summary>
    public const int MaxFansCountFieldNumber = 7;
    private int maxFansCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxFansCount {
      get { return maxFansCount_; }
      set {
        maxFansCount_ = value;
      }
    }

    /// <summary>Field number for the "CoinAccumulateCount" field.</summary>
    public const int CoinAccumulateCountFieldNumber = 8;
    private int coinAccumulateCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CoinAccumulateCount {
      get { return coinAccumulateCount_; }
      set {
        coinAccumulateCount_ = value;
      }
    }

    /// <summary>Field number for the "ChampionshipWins" field.</summary>
    public const int ChampionshipWinsFieldNumber = 9;
    private int championshipWins_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ChampionshipWins {
      get { return championshipWins_; }
      set {
        championshipWins_ = value;
      }
    }

    /// <summary>Field number for the "MaxWinningStreak" field.</summary>
    public const int MaxWinningStreakFieldNumber = 12;
    private int maxWinningStreak_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxWinningStreak {
      get { return maxWinningStreak_; }
      set {
        maxWinningStreak_ = value;
      }
    }

    /// <summary>Field number for the "MaxGlobalRanking" field.</summary>
    public const int MaxGlobalRankingFieldNumber = 13;
    private int maxGlobalRanking_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxGlobalRanking {
      get { return maxGlobalRanking_; }
      set {
        maxGlobalRanking_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The `as` cast yields null for any other type, so such arguments fall into the null check
      // and return false.
      return Equals(other as PlayerKickData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerKickData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order and the method stops at the first difference.
      // Floats are compared with !=, so NaN never equals NaN, and a message holding NaN equals
      // only itself by reference.
      if (TotalMatchCount != other.TotalMatchCount) return false;
      if (TotalWins != other.TotalWins) return false;
      if (HomeWinRate != other.HomeWinRate) return false;
      if (VisitWinRate != other.VisitWinRate) return false;
      if (TotalOverwhelmingCount != other.TotalOverwhelmingCount) return false;
      if (TotalGd != other.TotalGd) return false;
      if (MaxFansCount != other.MaxFansCount) return false;
      if (CoinAccumulateCount != other.CoinAccumulateCount) return false;
      if (ChampionshipWins != other.ChampionshipWins) return false;
      if (MaxWinningStreak != other.MaxWinningStreak) return false;
      if (MaxGlobalRanking != other.MaxGlobalRanking) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs the hash of each nonzero field; zero fields are skipped, which keeps
      // the hash consistent with Equals. Equal values cancel: TotalMatchCount 5 and TotalWins 5
      // give 1^5^5 = 1, the same hash as an empty message.
      int hash = 1;
      if (TotalMatchCount != 0) hash ^= TotalMatchCount.GetHashCode();
      if (TotalWins != 0) hash ^= TotalWins.GetHashCode();
      if (HomeWinRate != 0F) hash ^= HomeWinRate.GetHashCode();
      if (VisitWinRate != 0F) hash ^= VisitWinRate.GetHashCode();
      if (TotalOverwhelmingCount != 0) hash ^= TotalOverwhelmingCount.GetHashCode();
      if (TotalGd != 0) hash ^= TotalGd.GetHashCode();
      if (MaxFansCount != 0) hash ^= MaxFansCount.GetHashCode();
      if (CoinAccumulateCount != 0) hash ^= CoinAccumulateCount.GetHashCode();
      if (ChampionshipWins != 0) hash ^= ChampionshipWins.GetHashCode();
      if (MaxWinningStreak != 0) hash ^= MaxWinningStreak.GetHashCode();
      if (MaxGlobalRanking != 0) hash ^= MaxGlobalRanking.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON through JsonFormatter.ToDiagnosticString, for logs and
      // debugging rather than for the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is the field number shifted left three bits, ORed with the wire type. For
      // field 1 as a varint that is 1<<3|0 = 8. Fields are written only when nonzero, in ascending
      // field order.
      if (TotalMatchCount != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(TotalMatchCount);
      }
      if (TotalWins != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(TotalWins);
      }
      if (HomeWinRate != 0F) {
        // 29 is 3<<3|5. Wire type 5 marks a fixed 32-bit value, which matches the four raw bytes
        // WriteFloat emits.
        output.WriteRawTag(29);
        output.WriteFloat(HomeWinRate);
      }
      if (VisitWinRate != 0F) {
        // 37 is 4<<3|5, the fixed 32-bit form for field 4.
        output.WriteRawTag(37);
        output.WriteFloat(VisitWinRate);
      }
      if (TotalOverwhelmingCount != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(TotalOverwhelmingCount);
      }
      if (TotalGd != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(TotalGd);
      }
      if (MaxFansCount != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(MaxFansCount);
      }
      if (CoinAccumulateCount != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(CoinAccumulateCount);
      }
      if (ChampionshipWins != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(ChampionshipWins);
      }
      if (MaxWinningStreak != 0) {
        // Field 12 as a varint gives 12<<3|0 = 96. Renumbering the field means changing this
        // literal and the matching case in MergeFrom.
        output.WriteRawTag(96);
        output.WriteInt32(MaxWinningStreak);
      }
      if (MaxGlobalRanking != 0) {
        // 104 is 13<<3|0, the varint tag for field 13.
        output.WriteRawTag(104);
        output.WriteInt32(MaxGlobalRanking);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo branch for branch. Each tag fits in one byte because every field number is
      // below 16. For example, TotalMatchCount 300 needs a 2-byte varint and adds 1 + 2 = 3, while
      // a negative value adds 1 + 10 = 11.
      int size = 0;
      if (TotalMatchCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalMatchCount);
      }
      if (TotalWins != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalWins);
      }
      if (HomeWinRate != 0F) {
        // A float always takes 4 bytes plus the one tag byte, whatever its value.
        size += 1 + 4;
      }
      if (VisitWinRate != 0F) {
        size += 1 + 4;
      }
      if (TotalOverwhelmingCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalOverwhelmingCount);
      }
      if (TotalGd != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalGd);
      }
      if (MaxFansCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxFansCount);
      }
      if (CoinAccumulateCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CoinAccumulateCount);
      }
      if (ChampionshipWins != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChampionshipWins);
      }
      if (MaxWinningStreak != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxWinningStreak);
      }
      if (MaxGlobalRanking != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxGlobalRanking);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerKickData other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only nonzero source fields overwrite, so merging can never reset a field to zero. For
      // example, {TotalWins=3} merged with {TotalWins=0, TotalGd=2} keeps TotalWins at 3 and sets
      // TotalGd to 2.
      if (other.TotalMatchCount != 0) {
        TotalMatchCount = other.TotalMatchCount;
      }
      if (other.TotalWins != 0) {
        TotalWins = other.TotalWins;
      }
      if (other.HomeWinRate != 0F) {
        HomeWinRate = other.HomeWinRate;
      }
      if (other.VisitWinRate != 0F) {
        VisitWinRate = other.VisitWinRate;
      }
      if (other.TotalOverwhelmingCount != 0) {
        TotalOverwhelmingCount = other.TotalOverwhelmingCount;
      }
      if (other.TotalGd != 0) {
        TotalGd = other.TotalGd;
      }
      if (other.MaxFansCount != 0) {
        MaxFansCount = other.MaxFansCount;
      }
      if (other.CoinAccumulateCount != 0) {
        CoinAccumulateCount = other.CoinAccumulateCount;
      }
      if (other.ChampionshipWins != 0) {
        ChampionshipWins = other.ChampionshipWins;
      }
      if (other.MaxWinningStreak != 0) {
        MaxWinningStreak = other.MaxWinningStreak;
      }
      if (other.MaxGlobalRanking != 0) {
        MaxGlobalRanking = other.MaxGlobalRanking;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input or the current limit. Each
      // matching tag overwrites its field, so when a field appears more than once in the stream,
      // the last value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags are skipped and discarded, not kept for re-serialization. This
            // covers fields 10 and 11 and known field numbers arriving with an unexpected wire
            // type, such as tag 10 for field 1.
            input.SkipLastField();
            break;
          case 8: {
            TotalMatchCount = input.ReadInt32();
            break;
          }
          case 16: {
            TotalWins = input.ReadInt32();
            break;
          }
          case 29: {
            HomeWinRate = input.ReadFloat();
            break;
          }
          case 37: {
            VisitWinRate = input.ReadFloat();
            break;
          }
          case 40: {
            TotalOverwhelmingCount = input.ReadInt32();
            break;
          }
          case 48: {
            TotalGd = input.ReadInt32();
            break;
          }
          case 56: {
            MaxFansCount = input.ReadInt32();
            break;
          }
          case 64: {
            CoinAccumulateCount = input.ReadInt32();
            break;
          }
          case 72: {
            ChampionshipWins = input.ReadInt32();
            break;
          }
          case 96: {
            MaxWinningStreak = input.ReadInt32();
            break;
          }
          case 104: {
            MaxGlobalRanking = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// The MessageId attribute ties this type to OPCODE_GAME.OpClubs. The message wraps a single
  /// repeated field of ClubRecord entries.
  /// </summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpClubs)]
  public sealed class ClubsMsg : pb::IMessage<ClubsMsg>, pb::IDeepCloneable<ClubsMsg> {
    private static readonly pb::MessageParser<ClubsMsg> _parser = new pb::MessageParser<ClubsMsg>(() => new ClubsMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubsMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubsMsg(ClubsMsg other) : this() {
      // RepeatedField.Clone produces a new list, so adding or removing entries on the copy leaves
      // the source list unchanged.
      clubs_ = other.clubs_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubsMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubsMsg Clone() {
      return new ClubsMsg(this);
    }

    /// <summary>Field number for the "clubs" field.</summary>
    public const int ClubsFieldNumber = 1;
    /// <summary>
    /// Codec tag 10 is field 1 with wire type 2, length-delimited. Each ClubRecord is written as
    /// its own tagged, length-prefixed entry and read back with ClubRecord.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.ClubRecord> _repeated_clubs_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.ClubRecord.Parser);
    /// <summary>
    /// The list is readonly and exposed only through a getter. It is never null, and callers change
    /// it in place rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.ClubRecord> clubs_ = new pbc::RepeatedField<global::Pk2Proto.ClubRecord>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.ClubRecord> Clubs {
      get { return clubs_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClubsMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubsMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares count and elements in order, so the same clubs in a
      // different order are unequal.
      if(!clubs_.Equals(other.clubs_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The list hash is XORed in unconditionally, because an empty list is still part of the
      // value.
      hash ^= clubs_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes one tag-10 entry per element; an empty list writes nothing.
      clubs_.WriteTo(output, _repeated_clubs_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Uses the same codec as WriteTo, so the computed size matches the bytes written.
      size += clubs_.CalculateSize(_repeated_clubs_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubsMsg other) {
      if (other == null) {
        return;
      }
      // Appends every entry of the source without matching or deduplicating, so merging the same
      // message twice adds its clubs twice.
      clubs_.Add(other.clubs_);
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
            // Each tag-10 occurrence appends one ClubRecord, so entries spread across the stream
            // accumulate in arrival order.
            clubs_.AddEntriesFrom(input, _repeated_clubs_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// The MessageId attribute ties this type to OPCODE_GAME.OpMyClub. It carries a ClubState, an
  /// optional ClubRecord, a member list and an unsigned version.
  /// </summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpMyClub)]
  public sealed class MyClubDataMsg : pb::IMessage<MyClubDataMsg>, pb::IDeepCloneable<MyClubDataMsg> {
    private static readonly pb::MessageParser<MyClubDataMsg> _parser = new pb::MessageParser<MyClubDataMsg>(() => new MyClubDataMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MyClubDataMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MyClubDataMsg(MyClubDataMsg other) : this() {
      state_ = other.state_;
      // The club is deep-copied through its own Clone only when set; a null club stays null in the
      // copy.
      Club = other.club_ != null ? other.Club.Clone() : null;
      // The member list is cloned into a new list, so the copy's membership can change
      // independently.
      members_ = other.members_.Clone();
      version_ = other.version_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MyClubDataMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MyClubDataMsg Clone() {
      return new MyClubDataMsg(this);
    }

    /// <summary>Field number for the "State" field.</summary>
    public const int StateFieldNumber = 1;
    /// <summary>
    /// The enum's zero value counts as unset and is never written.
    /// </summary>
    private global::Pk2Proto.ClubState state_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubState State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    /// <summary>Field number for the "Club" field.</summary>
    public const int ClubFieldNumber = 2;
    private global::Pk2Proto.ClubRecord club_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubRecord Club {
      get { return club_; }
      // The setter accepts null, which clears the submessage so WriteTo and CalculateSize leave
      // out field 2.
      set {
        club_ = value;
      }
    }

    /// <summary>Field number for the "Members" field.</summary>
    public const int MembersFieldNumber = 3;
    private static readonly pb::FieldCodec<global::Pk2Proto.ClubMemberRecord> _repeated_members_codec
        = pb::FieldCodec.ForMessage(26, global::Pk2Proto.ClubMemberRecord.Parser);
    /// <summary>
    /// The list is readonly and never null; callers edit it in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.ClubMemberRecord> members_ = new pbc::RepeatedField<global::Pk2Proto.ClubMemberRecord>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.ClubMemberRecord> Members {
      get { return members_; }
    }

    /// <summary>Field number for the "Version" field.</summary>
    public const int VersionFieldNumber = 4;
    /// <summary>
    /// Sent as an unsigned varint under field 4; a value of 0 is left out.
    /// </summary>
    private uint version_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MyClubDataMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MyClubDataMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (State != other.State) return false;
      // object.Equals treats two null clubs as equal and a null versus a non-null club as unequal
      // before handing off to ClubRecord.Equals.
      if (!object.Equals(Club, other.Club)) return false;
      if(!members_.Equals(other.members_)) return false;
      if (Version != other.Version) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (State != 0) hash ^= State.GetHashCode();
      // The club contributes to the hash only when present, while the member list always does.
      if (club_ != null) hash ^= Club.GetHashCode();
      hash ^= members_.GetHashCode();
      if (Version != 0) hash ^= Version.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (State != 0) {
        output.WriteRawTag(8);
        // The enum is written as its int value in a varint under tag 8 = 1<<3|0.
        output.WriteEnum((int) State);
      }
      if (club_ != null) {
        // 18 is 2<<3|2. WriteMessage prefixes the club's encoded length before its bytes.
        output.WriteRawTag(18);
        output.WriteMessage(Club);
      }
      // Members are written between fields 2 and 4, so the output stays in ascending field order.
      members_.WriteTo(output, _repeated_members_codec);
      if (Version != 0) {
        // 32 is 4<<3|0, the varint tag for Version.
        output.WriteRawTag(32);
        output.WriteUInt32(Version);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (State != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) State);
      }
      if (club_ != null) {
        // ComputeMessageSize counts the length prefix as well as the body, matching what
        // WriteMessage emits.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Club);
      }
      size += members_.CalculateSize(_repeated_members_codec);
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Version);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MyClubDataMsg other) {
      if (other == null) {
        return;
      }
      if (other.State != 0) {
        State = other.State;
      }
      if (other.club_ != null) {
        // The club is merged into, not replaced. A missing local club is first created empty, then
        // the source club's fields are merged in under ClubRecord.MergeFrom rules.
        if (club_ == null) {
          club_ = new global::Pk2Proto.ClubRecord();
        }
        Club.MergeFrom(other.Club);
      }
      // Source members are appended after the existing ones without deduplication.
      members_.Add(other.members_);
      if (other.Version != 0) {
        Version = other.Version;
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
            // The int from ReadEnum is cast straight to ClubState, so numbers with no named member
            // are kept as they are rather than rejected.
            State = (global::Pk2Proto.ClubState) input.ReadEnum();
            break;
          }
          case 18: {
            // A second tag-18 occurrence merges into the existing club instead of replacing it,
            // following the protobuf rule for repeated singular message fields.
            if (club_ == null) {
              club_ = new global::Pk2Proto.ClubRecord();
            }
            input.ReadMessage(club_);
            break;
          }
          case 26: {
            // Each tag-26 occurrence appends one ClubMemberRecord in arrival order.
            members_.AddEntriesFrom(input, _repeated_members_codec);
            break;
          }
          case 32: {
            // A later tag-32 occurrence overwrites an earlier one, so the last version read wins.
            Version = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
