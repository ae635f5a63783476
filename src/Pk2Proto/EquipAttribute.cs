/*
 * Holds seventeen numbers for one piece of equipment, an unsigned id plus sixteen signed ints, and
 * moves them to and from the protobuf binary format. All seventeen fields follow one pattern.
 * WriteTo, CalculateSize, GetHashCode and MergeFrom(EquipAttribute) skip any field that is 0, and
 * MergeFrom(CodedInputStream) reads each one back as a varint. Field numbers 1 to 15 fit in a
 * one-byte tag, while 16 and 17 need two bytes, and that is the only place where the fields are
 * handled differently. EquipAtrributeConfig parses its list entries through this class's Parser.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  #region Messages
  public sealed class EquipAttribute : pb::IMessage<EquipAttribute> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipAttribute() {
    }

    /// <summary>
    /// Every field is a value type, so copying field by field gives a fully independent instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipAttribute(EquipAttribute other) : this() {
      equipId_ = other.equipId_;
      rank_ = other.rank_;
      power_ = other.power_;
      reaction_ = other.reaction_;
      accuracy_ = other.accuracy_;
      leftCurl_ = other.leftCurl_;
      rightCurl_ = other.rightCurl_;
      elevation_ = other.elevation_;
      sideStep_ = other.sideStep_;
      diving_ = other.diving_;
      endurance_ = other.endurance_;
      initialPassion_ = other.initialPassion_;
      coinCost_ = other.coinCost_;
      cardCost_ = other.cardCost_;
      ballHolding_ = other.ballHolding_;
      passionIncrease_ = other.passionIncrease_;
      speedChart_ = other.speedChart_;
    }

    /// <summary>
    /// Entry point for decoding. The parser creates an empty instance through the factory in
    /// _parser and fills it through MergeFrom(CodedInputStream).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EquipAttribute> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position 62 in GameReflection's message list; the two messages beside it in
      // this namespace use 60 and 61.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[62]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipAttribute Clone() {
      return new EquipAttribute(this);
    }

    /// <summary>Field number for the "equipId" field.</summary>
    public const int EquipIdFieldNumber = 1;
    private uint equipId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EquipId {
      get { return equipId_; }
      set {
        equipId_ = value;
      }
    }

    /// <summary>Field number for the "rank" field.</summary>
    public const int RankFieldNumber = 2;
    private int rank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    /// <summary>Field number for the "power" field.</summary>
    public const int PowerFieldNumber = 3;
    private int power_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Power {
      get { return power_; }
      set {
        power_ = value;
      }
    }

    /// <summary>Field number for the "reaction" field.</summary>
    public const int ReactionFieldNumber = 4;
    private int reaction_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Reaction {
      get { return reaction_; }
      set {
        reaction_ = value;
      }
    }

    /// <summary>Field number for the "accuracy" field.</summary>
    public const int AccuracyFieldNumber = 5;
    private int accuracy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Accuracy {
      get { return accuracy_; }
      set {
        accuracy_ = value;
      }
    }

    /// <summary>Field number for the "leftCurl" field.</summary>
    public const int LeftCurlFieldNumber = 6;
    private int leftCurl_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LeftCurl {
      get { return leftCurl_; }
      set {
        leftCurl_ = value;
      }
    }

    /// <summary>Field number for the "rightCurl" field.</summary>
    public const int RightCurlFieldNumber = 7;
    private int rightCurl_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RightCurl {
      get { return rightCurl_; }
      set {
        rightCurl_ = value;
      }
    }

    /// <summary>Field number for the "elevation" field.</summary>
    public const int ElevationFieldNumber = 8;
    private int elevation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Elevation {
      get { return elevation_; }
      set {
        elevation_ = value;
      }
    }

    /// <summary>Field number for the "sideStep" field.</summary>
    public const int SideStepFieldNumber = 9;
    private int sideStep_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SideStep {
      get { return sideStep_; }
      set {
        sideStep_ = value;
      }
    }

    /// <summary>Field number for the "diving" field.</summary>
    public const int DivingFieldNumber = 10;
    private int diving_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Diving {
      get { return diving_; }
      set {
        diving_ = value;
      }
    }

    /// <summary>Field number for the "endurance" field.</summary>
    public const int EnduranceFieldNumber = 11;
    private int endurance_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Endurance {
      get { return endurance_; }
      set {
        endurance_ = value;
      }
    }

    /// <summary>Field number for the "initialPassion" field.</summary>
    public const int InitialPassionFieldNumber = 12;
    private int initialPassion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InitialPassion {
      get { return initialPassion_; }
      set {
        initialPassion_ = value;
      }
    }

    /// <summary>Field number for the "coinCost" field.</summary>
    public const int CoinCostFieldNumber = 13;
    private int coinCost_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CoinCost {
      get { return coinCost_; }
      set {
        coinCost_ = value;
      }
    }

    /// <summary>Field number for the "cardCost" field.</summary>
    public const int CardCostFieldNumber = 14;
    private int cardCost_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CardCost {
      get { return cardCost_; }
      set {
        cardCost_ = value;
      }
    }

    /// <summary>Field number for the "ballHolding" field.</summary>
    public const int BallHoldingFieldNumber = 15;
    private int ballHolding_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BallHolding {
      get { return ballHolding_; }
      set {
        ballHolding_ = value;
      }
    }

    /// <summary>Field number for the "passionIncrease" field.</summary>
    public const int PassionIncreaseFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first field whose tag no longer fits in one varint byte; see WriteTo and
    /// CalculateSize.
    /// </summary>
    private int passionIncrease_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PassionIncrease {
      get { return passionIncrease_; }
      set {
        passionIncrease_ = value;
      }
    }

    /// <summary>Field number for the "speedChart" field.</summary>
    public const int SpeedChartFieldNumber = 17;
    private int speedChart_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SpeedChart {
      get { return speedChart_; }
      set {
        speedChart_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as EquipAttribute);
    }

    /// <summary>
    /// Compares all seventeen fields by value. There are no nested messages or lists, so equality
    /// means every field is equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EquipAttribute other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (EquipId != other.EquipId) return false;
      if (Rank != other.Rank) return false;
      if (Power != other.Power) return false;
      if (Reaction != other.Reaction) return false;
      if (Accuracy != other.Accuracy) return false;
      if (LeftCurl != other.LeftCurl) return false;
      if (RightCurl != other.RightCurl) return false;
      if (Elevation != other.Elevation) return false;
      if (SideStep != other.SideStep) return false;
      if (Diving != other.Diving) return false;
      if (Endurance != other.Endurance) return false;
      if (InitialPassion != other.InitialPassion) return false;
      if (CoinCost != other.CoinCost) return false;
      if (CardCost != other.CardCost) return false;
      if (BallHolding != other.BallHolding) return false;
      if (PassionIncrease != other.PassionIncrease) return false;
      if (SpeedChart != other.SpeedChart) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each non-zero field. An int's hash is its own value, so
    /// different fields can cancel: Power 5 with Reaction 5 gives 1 ^ 5 ^ 5 = 1, the same as a
    /// default instance. Hash codes allow such collisions between unequal messages.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (EquipId != 0) hash ^= EquipId.GetHashCode();
      if (Rank != 0) hash ^= Rank.GetHashCode();
      if (Power != 0) hash ^= Power.GetHashCode();
      if (Reaction != 0) hash ^= Reaction.GetHashCode();
      if (Accuracy != 0) hash ^= Accuracy.GetHashCode();
      if (LeftCurl != 0) hash ^= LeftCurl.GetHashCode();
      if (RightCurl != 0) hash ^= RightCurl.GetHashCode();
      if (Elevation != 0) hash ^= Elevation.GetHashCode();
      if (SideStep != 0) hash ^= SideStep.GetHashCode();
      if (Diving != 0) hash ^= Diving.GetHashCode();
      if (Endurance != 0) hash ^= Endurance.GetHashCode();
      if (InitialPassion != 0) hash ^= InitialPassion.GetHashCode();
      if (CoinCost != 0) hash ^= CoinCost.GetHashCode();
      if (CardCost != 0) hash ^= CardCost.GetHashCode();
      if (BallHolding != 0) hash ^= BallHolding.GetHashCode();
      if (PassionIncrease != 0) hash ^= PassionIncrease.GetHashCode();
      if (SpeedChart != 0) hash ^= SpeedChart.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Gives a JSON rendering for logs and debugging; fields at 0 are left out of it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field-number order. Each tag is the field number shifted left
    /// three bits with varint wire type 0, so Rank (field 2) gets 16 and Power (field 3) gets 24.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // EquipId is written as an unsigned varint, so even the largest uint takes at most 5 bytes.
      if (EquipId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(EquipId);
      }
      if (Rank != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Rank);
      }
      if (Power != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Power);
      }
      if (Reaction != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Reaction);
      }
      if (Accuracy != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Accuracy);
      }
      if (LeftCurl != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(LeftCurl);
      }
      if (RightCurl != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(RightCurl);
      }
      if (Elevation != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Elevation);
      }
      if (SideStep != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(SideStep);
      }
      if (Diving != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Diving);
      }
      if (Endurance != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Endurance);
      }
      if (InitialPassion != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(InitialPassion);
      }
      if (CoinCost != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(CoinCost);
      }
      if (CardCost != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(CardCost);
      }
      if (BallHolding != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(BallHolding);
      }
      if (PassionIncrease != 0) {
        // Tag 128 for field 16 is above 127, so it goes out as the two varint bytes 128 and 1. The
        // first byte carries the low seven bits, 0, with the continuation bit set, and the second
        // carries the next seven bits, 1, giving 1 × 128 = 128.
        output.WriteRawTag(128, 1);
        output.WriteInt32(PassionIncrease);
      }
      if (SpeedChart != 0) {
        // Field 17 gives tag 136, written as 136 (low bits 8 plus the continuation bit 128)
        // followed by 1.
        output.WriteRawTag(136, 1);
        output.WriteInt32(SpeedChart);
      }
    }

    /// <summary>
    /// Has to agree byte for byte with WriteTo. Each present field costs its tag size plus its
    /// value size, which for an int32 is 1 to 5 bytes when non-negative and 10 bytes when negative,
    /// because negatives are sign-extended to 64 bits. Example: Power 300 adds 1 + 2 = 3 bytes, and
    /// Power -1 adds 1 + 10 = 11.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (EquipId != 0) {
        // Example: EquipId 1000 needs a two-byte varint, so with its tag it adds 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EquipId);
      }
      if (Rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rank);
      }
      if (Power != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Power);
      }
      if (Reaction != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Reaction);
      }
      if (Accuracy != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Accuracy);
      }
      if (LeftCurl != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LeftCurl);
      }
      if (RightCurl != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RightCurl);
      }
      if (Elevation != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Elevation);
      }
      if (SideStep != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SideStep);
      }
      if (Diving != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Diving);
      }
      if (Endurance != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Endurance);
      }
      if (InitialPassion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InitialPassion);
      }
      if (CoinCost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CoinCost);
      }
      if (CardCost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CardCost);
      }
      if (BallHolding != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BallHolding);
      }
      if (PassionIncrease != 0) {
        // Two tag bytes here and for SpeedChart, matching the two-byte tags that WriteTo emits for
        // fields 16 and 17.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PassionIncrease);
      }
      if (SpeedChart != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(SpeedChart);
      }
      return size;
    }

    /// <summary>
    /// Overwrites a field only when other holds a non-zero value, so a zero in other never clears a
    /// value here. Example: merging Rank 0 into Rank 3 leaves 3. A null other does nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EquipAttribute other) {
      if (other == null) {
        return;
      }
      if (other.EquipId != 0) {
        EquipId = other.EquipId;
      }
      if (other.Rank != 0) {
        Rank = other.Rank;
      }
      if (other.Power != 0) {
        Power = other.Power;
      }
      if (other.Reaction != 0) {
        Reaction = other.Reaction;
      }
      if (other.Accuracy != 0) {
        Accuracy = other.Accuracy;
      }
      if (other.LeftCurl != 0) {
        LeftCurl = other.LeftCurl;
      }
      if (other.RightCurl != 0) {
        RightCurl = other.RightCurl;
      }
      if (other.Elevation != 0) {
        Elevation = other.Elevation;
      }
      if (other.SideStep != 0) {
        SideStep = other.SideStep;
      }
      if (other.Diving != 0) {
        Diving = other.Diving;
      }
      if (other.Endurance != 0) {
        Endurance = other.Endurance;
      }
      if (other.InitialPassion != 0) {
        InitialPassion = other.InitialPassion;
      }
      if (other.CoinCost != 0) {
        CoinCost = other.CoinCost;
      }
      if (other.CardCost != 0) {
        CardCost = other.CardCost;
      }
      if (other.BallHolding != 0) {
        BallHolding = other.BallHolding;
      }
      if (other.PassionIncrease != 0) {
        PassionIncrease = other.PassionIncrease;
      }
      if (other.SpeedChart != 0) {
        SpeedChart = other.SpeedChart;
      }
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. ReadTag returns the decoded tag, so
    /// the two-byte tags arrive as the single values 128 and 136. Any other tag is skipped and
    /// discarded, including a known field number sent with a different wire type, such as field 2
    /// as tag 18. When a field appears twice, the later value wins.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // EquipId is read as unsigned; every other case reads a signed int32, which accepts
            // the ten-byte encoding of a negative value.
            EquipId = input.ReadUInt32();
            break;
          }
          case 16: {
            Rank = input.ReadInt32();
            break;
          }
          case 24: {
            Power = input.ReadInt32();
            break;
          }
          case 32: {
            Reaction = input.ReadInt32();
            break;
          }
          case 40: {
            Accuracy = input.ReadInt32();
            break;
          }
          case 48: {
            LeftCurl = input.ReadInt32();
            break;
          }
          case 56: {
            RightCurl = input.ReadInt32();
            break;
          }
          case 64: {
            Elevation = input.ReadInt32();
            break;
          }
          case 72: {
            SideStep = input.ReadInt32();
            break;
          }
          case 80: {
            Diving = input.ReadInt32();
            break;
          }
          case 88: {
            Endurance = input.ReadInt32();
            break;
          }
          case 96: {
            InitialPassion = input.ReadInt32();
            break;
          }
          case 104: {
            CoinCost = input.ReadInt32();
            break;
          }
          case 112: {
            CardCost = input.ReadInt32();
            break;
          }
          case 120: {
            BallHolding = input.ReadInt32();
            break;
          }
          // Field 16's tag, 16 << 3 = 128, already decoded from its two bytes.
          case 128: {
            PassionIncrease = input.ReadInt32();
            break;
          }
          // Field 17's tag, 17 << 3 = 136.
          case 136: {
            SpeedChart = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Shared parser whose factory gives each parse a fresh, empty instance.
    /// </summary>
    private static readonly pb::MessageParser<EquipAttribute> _parser = new pb::MessageParser<EquipAttribute>(() => new EquipAttribute());
  }

  #endregion


}

#endregion Designer generated code
