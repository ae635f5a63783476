/*
 * Defines three protobuf messages for club rewards, with the code that copies, compares, hashes,
 * sizes, writes and reads them in the protobuf wire format. ClubMatchAwardsMsg holds a repeated
 * list of ClubMatchAward entries plus two int32 values, SettleTime and Week. FirstJoinClubAwardMsg
 * carries a single CoinCount. Each class keeps its state in private fields behind properties, and
 * its write, size and merge code skips fields equal to zero, so a zero value and a missing field
 * look the same on the wire. Reading goes through the static Parser or
 * MergeFrom(CodedInputStream), which loops over tags until the input ends and skips tags it does
 * not know.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Pk2Proto {
    #region Messages
    /// <summary>
    /// The MessageId attribute ties this class to OPCODE_GAME.OpClubMatchAward. ClubMatchAward,
    /// declared below, carries no such attribute and is used here as the element type of the Awards
    /// list.
    /// </summary>
    [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpClubMatchAward)]
    public sealed class ClubMatchAwardsMsg : pb::IMessage<ClubMatchAwardsMsg> {
      /// <summary>
      /// One parser instance is shared by every caller. Its factory builds an empty message that
      /// the parser then fills from the input.
      /// </summary>
      private static readonly pb::MessageParser<ClubMatchAwardsMsg> _parser = new pb::MessageParser<ClubMatchAwardsMsg>(() => new ClubMatchAwardsMsg());

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ClubMatchAwardsMsg() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ClubMatchAwardsMsg(ClubMatchAwardsMsg other) : this() {
        // Clone gives the copy its own list, so adding to or removing from the copy's Awards
        // leaves the source's list unchanged.
        awards_ = other.awards_.Clone();
        settleTime_ = other.settleTime_;
        week_ = other.week_;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<ClubMatchAwardsMsg> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Picks the descriptor by position 30 in ClubReflection's message list, so this index has
        // to stay in step with the order of messages in that descriptor.
        get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[30]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ClubMatchAwardsMsg Clone() {
        return new ClubMatchAwardsMsg(this);
      }

      /// <summary>Field number for the "awards" field.</summary>
      public const int AwardsFieldNumber = 1;
      /// <summary>
      /// Tag 10 is field number 1 shifted left three bits, ORed with wire type 2 for
      /// length-delimited nested messages: (1 &lt;&lt; 3) | 2 = 10. It must match case 10 in
      /// MergeFrom(CodedInputStream).
      /// </summary>
      private static readonly pb::FieldCodec<global::Pk2Proto.ClubMatchAward> _repeated_awards_codec
          = pb::FieldCodec.ForMessage(10, global::Pk2Proto.ClubMatchAward.Parser);
      /// <summary>
      /// The list is created once and is readonly, so Awards is never null. The property has no
      /// setter, and callers change the contents in place.
      /// </summary>
      private readonly pbc::RepeatedField<global::Pk2Proto.ClubMatchAward> awards_ = new pbc::RepeatedField<global::Pk2Proto.ClubMatchAward>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public pbc::RepeatedField<global::Pk2Proto.ClubMatchAward> Awards {
        get { return awards_; }
      }

      /// <summary>Field number for the "settleTime" field.</summary>
      public const int SettleTimeFieldNumber = 2;
      /// <summary>
      /// Zero is the default, and a zero value is left out of the serialized bytes, so a receiver
      /// cannot tell zero from unset.
      /// </summary>
      private int settleTime_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int SettleTime {
        get { return settleTime_; }
        set {
          settleTime_ = value;
        }
      }

      /// <summary>Field number for the "week" field.</summary>
      public const int WeekFieldNumber = 3;
      private int week_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int Week {
        get { return week_; }
        set {
          week_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as ClubMatchAwardsMsg);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(ClubMatchAwardsMsg other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // List equality compares counts and then each ClubMatchAward in order, so the same awards
        // in a different order are not equal.
        if(!awards_.Equals(other.awards_)) return false;
        if (SettleTime != other.SettleTime) return false;
        if (Week != other.Week) return false;
        return true;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        // Starts at 1 and XORs in each non-zero field. Awards always contributes, even when empty.
        // For example, with SettleTime 5 and Week 0, the scalar part is 1 ^ 5 = 4, because an
        // int's hash code is its value.
        int hash = 1;
        hash ^= awards_.GetHashCode();
        if (SettleTime != 0) hash ^= SettleTime.GetHashCode();
        if (Week != 0) hash ^= Week.GetHashCode();
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override string ToString() {
        // Produces the JSON diagnostic form, which is useful for logs but is not the wire format.
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void WriteTo(pb::CodedOutputStream output) {
        // Each award is written as tag 10, a length, then its own bytes. An empty list writes
        // nothing.
        awards_.WriteTo(output, _repeated_awards_codec);
        if (SettleTime != 0) {
          // Tag 16 is (2 << 3) | 0, meaning field 2 with varint wire type. Week below uses (3 <<
          // 3) | 0 = 24.
          output.WriteRawTag(16);
          output.WriteInt32(SettleTime);
        }
        if (Week != 0) {
          output.WriteRawTag(24);
          output.WriteInt32(Week);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        // Must mirror WriteTo exactly, including the zero checks, or the length prefix written by
        // an enclosing message will not match the bytes. For example, with SettleTime 300 and Week
        // 3 the scalars cost (1 + 2) + (1 + 1) = 5 bytes. A negative int32 takes 10 varint bytes.
        int size = 0;
        size += awards_.CalculateSize(_repeated_awards_codec);
        if (SettleTime != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(SettleTime);
        }
        if (Week != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(Week);
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(ClubMatchAwardsMsg other) {
        if (other == null) {
          return;
        }
        // Awards from the other message are appended after the existing ones rather than replacing
        // them.
        awards_.Add(other.awards_);
        // Only non-zero values are copied, so merging can raise or change a value but can never
        // reset it to zero.
        if (other.SettleTime != 0) {
          SettleTime = other.SettleTime;
        }
        if (other.Week != 0) {
          Week = other.Week;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // ReadTag returns 0 when the input is exhausted, which ends the loop. A message with no
        // bytes leaves all fields at their defaults.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // An unrecognized tag is read past and discarded, so re-serializing this message
              // does not reproduce it.
              input.SkipLastField();
              break;
            case 10: {
              // Each occurrence of tag 10 adds one more award. Awards split across several places
              // in the input all end up in the list, in input order.
              awards_.AddEntriesFrom(input, _repeated_awards_codec);
              break;
            }
            case 16: {
              // If the tag appears more than once, the last value read wins.
              SettleTime = input.ReadInt32();
              break;
            }
            case 24: {
              Week = input.ReadInt32();
              break;
            }
          }
        }
      }

    }

    /// <summary>
    /// Holds one reward row. RankStart and RankEnd give a rank range, and nine more int32 fields
    /// carry values named for coin, diamond and trophy under the Cdr, ViceCdr and Member prefixes.
    /// The class is nested inside ClubMatchAwardsMsg as field 1.
    /// </summary>
    public sealed class ClubMatchAward : pb::IMessage<ClubMatchAward> {
      private static readonly pb::MessageParser<ClubMatchAward> _parser = new pb::MessageParser<ClubMatchAward>(() => new ClubMatchAward());

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ClubMatchAward() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ClubMatchAward(ClubMatchAward other) : this() {
        // Every field is a plain int, so this field-by-field copy shares nothing with the source.
        rankStart_ = other.rankStart_;
        rankEnd_ = other.rankEnd_;
        cdrCoin_ = other.cdrCoin_;
        cdrDiamon_ = other.cdrDiamon_;
        cdrTrophy_ = other.cdrTrophy_;
        viceCdrCoin_ = other.viceCdrCoin_;
        viceCdrDiamond_ = other.viceCdrDiamond_;
        viceCdrTrophy_ = other.viceCdrTrophy_;
        memberCoin_ = other.memberCoin_;
        memberDiamond_ = other.memberDiamond_;
        memberTrophy_ = other.memberTrophy_;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<ClubMatchAward> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Descriptor position 31 in ClubReflection. Like 30 above, it must follow the message
        // order in that descriptor.
        get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[31]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ClubMatchAward Clone() {
        return new ClubMatchAward(this);
      }

      /// <summary>Field number for the "RankStart" field.</summary>
      public const int RankStartFieldNumber = 1;
      /// <summary>
      /// Field 1 is written with tag (1 &lt;&lt; 3) | 0 = 8. Each later field adds 8 to the tag, up
      /// to 88 for field 11.
      /// </summary>
      private int rankStart_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int RankStart {
        get { return rankStart_; }
        set {
          rankStart_ = value;
        }
      }

      /// <summary>Field number for the "RankEnd" field.</summary>
      public const int RankEndFieldNumber = 2;
      private int rankEnd_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int RankEnd {
        get { return rankEnd_; }
        set {
          rankEnd_ = value;
        }
      }

      /// <summary>Field number for the "CdrCoin" field.</summary>
      public const int CdrCoinFieldNumber = 3;
      private int cdrCoin_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CdrCoin {
        get { return cdrCoin_; }
        set {
          cdrCoin_ = value;
        }
      }

      /// <summary>Field number for the "CdrDiamon" field.</summary>
      public const int CdrDiamonFieldNumber = 4;
      private int cdrDiamon_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CdrDiamon {
        get { return cdrDiamon_; }
        set {
          cdrDiamon_ = value;
        }
      }

      /// <summary>Field number for the "CdrTrophy" field.</summary>
      public const int CdrTrophyFieldNumber = 5;
      private int cdrTrophy_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CdrTrophy {
        get { return cdrTrophy_; }
        set {
          cdrTrophy_ = value;
        }
      }

      /// <summary>Field number for the "ViceCdrCoin" field.</summary>
      public const int ViceCdrCoinFieldNumber = 6;
      private int viceCdrCoin_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int ViceCdrCoin {
        get { return viceCdrCoin_; }
        set {
          viceCdrCoin_ = value;
        }
      }

      /// <summary>Field number for the "ViceCdrDiamond" field.</summary>
      public const int ViceCdrDiamondFieldNumber = 7;
      private int viceCdrDiamond_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int ViceCdrDiamond {
        get { return viceCdrDiamond_; }
        set {
          viceCdrDiamond_ = value;
        }
      }

      /// <summary>Field number for the "ViceCdrTrophy" field.</summary>
      public const int ViceCdrTrophyFieldNumber = 8;
      private int viceCdrTrophy_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int ViceCdrTrophy {
        get { return viceCdrTrophy_; }
        set {
          viceCdrTrophy_ = value;
        }
      }

      /// <summary>Field number for the "MemberCoin" field.</summary>
      public const int MemberCoinFieldNumber = 9;
      private int memberCoin_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int MemberCoin {
        get { return memberCoin_; }
        set {
          memberCoin_ = value;
        }
      }

      /// <summary>Field number for the "MemberDiamond" field.</summary>
      public const int MemberDiamondFieldNumber = 10;
      private int memberDiamond_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int MemberDiamond {
        get { return memberDiamond_; }
        set {
          memberDiamond_ = value;
        }
      }

      /// <summary>Field number for the "MemberTrophy" field.</summary>
      public const int MemberTrophyFieldNumber = 11;
      private int memberTrophy_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int MemberTrophy {
        get { return memberTrophy_; }
        set {
          memberTrophy_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as ClubMatchAward);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(ClubMatchAward other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // Compares all eleven fields one by one and stops at the first difference.
        if (RankStart != other.RankStart) return false;
        if (RankEnd != other.RankEnd) return false;
        if (CdrCoin != other.CdrCoin) return false;
        if (CdrDiamon != other.CdrDiamon) return false;
        if (CdrTrophy != other.CdrTrophy) return false;
        if (ViceCdrCoin != other.ViceCdrCoin) return false;
        if (ViceCdrDiamond != other.ViceCdrDiamond) return false;
        if (ViceCdrTrophy != other.ViceCdrTrophy) return false;
        if (MemberCoin != other.MemberCoin) return false;
        if (MemberDiamond != other.MemberDiamond) return false;
        if (MemberTrophy != other.MemberTrophy) return false;
        return true;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        // Zero fields are skipped, so a row with every field at zero hashes to 1. For example,
        // RankStart 1 and RankEnd 3 give 1 ^ 1 ^ 3 = 3.
        if (RankStart != 0) hash ^= RankStart.GetHashCode();
        if (RankEnd != 0) hash ^= RankEnd.GetHashCode();
        if (CdrCoin != 0) hash ^= CdrCoin.GetHashCode();
        if (CdrDiamon != 0) hash ^= CdrDiamon.GetHashCode();
        if (CdrTrophy != 0) hash ^= CdrTrophy.GetHashCode();
        if (ViceCdrCoin != 0) hash ^= ViceCdrCoin.GetHashCode();
        if (ViceCdrDiamond != 0) hash ^= ViceCdrDiamond.GetHashCode();
        if (ViceCdrTrophy != 0) hash ^= ViceCdrTrophy.GetHashCode();
        if (MemberCoin != 0) hash ^= MemberCoin.GetHashCode();
        if (MemberDiamond != 0) hash ^= MemberDiamond.GetHashCode();
        if (MemberTrophy != 0) hash ^= MemberTrophy.GetHashCode();
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void WriteTo(pb::CodedOutputStream output) {
        // Fields are written in field-number order, each as a one-byte tag followed by a varint,
        // and only when the value is non-zero.
        if (RankStart != 0) {
          output.WriteRawTag(8);
          output.WriteInt32(RankStart);
        }
        if (RankEnd != 0) {
          output.WriteRawTag(16);
          output.WriteInt32(RankEnd);
        }
        if (CdrCoin != 0) {
          output.WriteRawTag(24);
          output.WriteInt32(CdrCoin);
        }
        if (CdrDiamon != 0) {
          output.WriteRawTag(32);
          output.WriteInt32(CdrDiamon);
        }
        if (CdrTrophy != 0) {
          output.WriteRawTag(40);
          output.WriteInt32(CdrTrophy);
        }
        if (ViceCdrCoin != 0) {
          output.WriteRawTag(48);
          output.WriteInt32(ViceCdrCoin);
        }
        if (ViceCdrDiamond != 0) {
          output.WriteRawTag(56);
          output.WriteInt32(ViceCdrDiamond);
        }
        if (ViceCdrTrophy != 0) {
          output.WriteRawTag(64);
          output.WriteInt32(ViceCdrTrophy);
        }
        if (MemberCoin != 0) {
          output.WriteRawTag(72);
          output.WriteInt32(MemberCoin);
        }
        if (MemberDiamond != 0) {
          output.WriteRawTag(80);
          output.WriteInt32(MemberDiamond);
        }
        if (MemberTrophy != 0) {
          output.WriteRawTag(88);
          output.WriteInt32(MemberTrophy);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        // Every tag here is below 128, so each fits in the single byte counted by 1 +. For
        // example, RankStart 1, RankEnd 10 and CdrCoin 500, with the rest zero, give (1+1) + (1+1)
        // + (1+2) = 7 bytes.
        int size = 0;
        if (RankStart != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankStart);
        }
        if (RankEnd != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankEnd);
        }
        if (CdrCoin != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(CdrCoin);
        }
        if (CdrDiamon != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(CdrDiamon);
        }
        if (CdrTrophy != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(CdrTrophy);
        }
        if (ViceCdrCoin != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(ViceCdrCoin);
        }
        if (ViceCdrDiamond != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(ViceCdrDiamond);
        }
        if (ViceCdrTrophy != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(ViceCdrTrophy);
        }
        if (MemberCoin != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(MemberCoin);
        }
        if (MemberDiamond != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(MemberDiamond);
        }
        if (MemberTrophy != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(MemberTrophy);
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(ClubMatchAward other) {
        if (other == null) {
          return;
        }
        // Each field is copied only when the other row holds a non-zero value. A zero in the other
        // row keeps this row's current value.
        if (other.RankStart != 0) {
          RankStart = other.RankStart;
        }
        if (other.RankEnd != 0) {
          RankEnd = other.RankEnd;
        }
        if (other.CdrCoin != 0) {
          CdrCoin = other.CdrCoin;
        }
        if (other.CdrDiamon != 0) {
          CdrDiamon = other.CdrDiamon;
        }
        if (other.CdrTrophy != 0) {
          CdrTrophy = other.CdrTrophy;
        }
        if (other.ViceCdrCoin != 0) {
          ViceCdrCoin = other.ViceCdrCoin;
        }
        if (other.ViceCdrDiamond != 0) {
          ViceCdrDiamond = other.ViceCdrDiamond;
        }
        if (other.ViceCdrTrophy != 0) {
          ViceCdrTrophy = other.ViceCdrTrophy;
        }
        if (other.MemberCoin != 0) {
          MemberCoin = other.MemberCoin;
        }
        if (other.MemberDiamond != 0) {
          MemberDiamond = other.MemberDiamond;
        }
        if (other.MemberTrophy != 0) {
          MemberTrophy = other.MemberTrophy;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // Reads tags until the input ends. Each known tag sets its field, and a repeated tag
        // overwrites the earlier value.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Tags outside 8 through 88 are skipped, so input carrying extra fields still
              // parses.
              input.SkipLastField();
              break;
            case 8: {
              RankStart = input.ReadInt32();
              break;
            }
            case 16: {
              RankEnd = input.ReadInt32();
              break;
            }
            case 24: {
              CdrCoin = input.ReadInt32();
              break;
            }
            case 32: {
              CdrDiamon = input.ReadInt32();
              break;
            }
            case 40: {
              CdrTrophy = input.ReadInt32();
              break;
            }
            case 48: {
              ViceCdrCoin = input.ReadInt32();
              break;
            }
            case 56: {
              ViceCdrDiamond = input.ReadInt32();
              break;
            }
            case 64: {
              ViceCdrTrophy = input.ReadInt32();
              break;
            }
            case 72: {
              MemberCoin = input.ReadInt32();
              break;
            }
            case 80: {
              MemberDiamond = input.ReadInt32();
              break;
            }
            case 88: {
              MemberTrophy = input.ReadInt32();
              break;
            }
          }
        }
      }

    }

    /// <summary>
    ///初次加入公会奖励
    /// </summary>
    [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpFirstJoinClubAward)]
    public sealed class FirstJoinClubAwardMsg : pb::IMessage<FirstJoinClubAwardMsg> {
      /// <summary>
      /// Shared parser whose factory builds an empty FirstJoinClubAwardMsg for each parse.
      /// </summary>
      private static readonly pb::MessageParser<FirstJoinClubAwardMsg> _parser = new pb::MessageParser<FirstJoinClubAwardMsg>(() => new FirstJoinClubAwardMsg());

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public FirstJoinClubAwardMsg() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public FirstJoinClubAwardMsg(FirstJoinClubAwardMsg other) : this() {
        // The only state is one int, so the copy is fully independent of the source.
        coinCount_ = other.coinCount_;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<FirstJoinClubAwardMsg> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Descriptor position 32 in ClubReflection's message list.
        get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[32]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public FirstJoinClubAwardMsg Clone() {
        return new FirstJoinClubAwardMsg(this);
      }

      /// <summary>Field number for the "CoinCount" field.</summary>
      public const int CoinCountFieldNumber = 1;
      /// <summary>
      /// Zero is the default. A message with CoinCount 0 serializes to zero bytes.
      /// </summary>
      private int coinCount_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CoinCount {
        get { return coinCount_; }
        set {
          coinCount_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as FirstJoinClubAwardMsg);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(FirstJoinClubAwardMsg other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (CoinCount != other.CoinCount) return false;
        return true;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        // For example, CoinCount 100 gives 1 ^ 100 = 101, and CoinCount 0 leaves the hash at 1.
        if (CoinCount != 0) hash ^= CoinCount.GetHashCode();
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void WriteTo(pb::CodedOutputStream output) {
        if (CoinCount != 0) {
          // Tag 8 is (1 << 3) | 0: field 1, varint wire type.
          output.WriteRawTag(8);
          output.WriteInt32(CoinCount);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        // For example, CoinCount 100 takes 1 + 1 = 2 bytes and CoinCount 200 takes 1 + 2 = 3,
        // because a varint holds 7 bits per byte.
        if (CoinCount != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(CoinCount);
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(FirstJoinClubAwardMsg other) {
        if (other == null) {
          return;
        }
        // A zero CoinCount in the other message leaves this message's value as it is.
        if (other.CoinCount != 0) {
          CoinCount = other.CoinCount;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // Loops until ReadTag returns 0 at the end of input. Tag 8 sets CoinCount, with the last
        // occurrence winning, and any other tag is skipped.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              input.SkipLastField();
              break;
            case 8: {
              CoinCount = input.ReadInt32();
              break;
            }
          }
        }
      }

    }

    #endregion
}
