/*
 * Defines four protobuf message types for game data: thirteen integer attributes, an id-and-level
 * pair, a shop item entry tagged with a message opcode, and a list of stadium entries. Each type
 * follows one pattern: private fields behind plain properties, a static parser that builds an
 * empty instance and fills it through MergeFrom(CodedInputStream), and WriteTo plus CalculateSize,
 * which have to emit and count exactly the same bytes. Scalar fields equal to zero or false are
 * never written, counted, merged or hashed, so on the wire a default value and an absent field
 * look the same. Each descriptor is looked up by position in GameReflection's message list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  #region Messages
  /// <summary>protobuf message FinalAttr</summary>
  public sealed class FinalAttr : pb::IMessage<FinalAttr> {
    /// <summary>
    /// Shared parser; its factory hands ParseFrom a fresh FinalAttr with all fields zero, which the
    /// stream MergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<FinalAttr> _parser = new pb::MessageParser<FinalAttr>(() => new FinalAttr());
    /// <summary>field number for field Power = 1</summary>
    public const int PowerFieldNumber = 1;
    /// <summary>
    /// Backing field for field 1; like the twelve fields below it, zero means unset and is left off
    /// the wire.
    /// </summary>
    private int power_;
    /// <summary>field number for field Reaction = 2</summary>
    public const int ReactionFieldNumber = 2;
    private int reaction_;
    /// <summary>field number for field Accuracy = 3</summary>
    public const int AccuracyFieldNumber = 3;
    private int accuracy_;
    /// <summary>field number for field LeftCurl = 4</summary>
    public const int LeftCurlFieldNumber = 4;
    private int leftCurl_;
    /// <summary>field number for field RightCurl = 5</summary>
    public const int RightCurlFieldNumber = 5;
    private int rightCurl_;
    /// <summary>field number for field Elevation = 6</summary>
    public const int ElevationFieldNumber = 6;
    private int elevation_;
    /// <summary>field number for field Diving = 7</summary>
    public const int DivingFieldNumber = 7;
    private int diving_;
    /// <summary>field number for field Endurance = 8</summary>
    public const int EnduranceFieldNumber = 8;
    private int endurance_;
    /// <summary>field number for field InitialPassion = 9</summary>
    public const int InitialPassionFieldNumber = 9;
    private int initialPassion_;
    /// <summary>field number for field SideStep = 10</summary>
    public const int SideStepFieldNumber = 10;
    private int sideStep_;
    /// <summary>field number for field BallHolding = 11</summary>
    public const int BallHoldingFieldNumber = 11;
    private int ballHolding_;
    /// <summary>field number for field PassionIncrease = 12</summary>
    public const int PassionIncreaseFieldNumber = 12;
    private int passionIncrease_;
    /// <summary>field number for field SpeedChart = 13</summary>
    public const int SpeedChartFieldNumber = 13;
    private int speedChart_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FinalAttr() {
    }
    /// <summary>
    /// Copy constructor behind Clone; all thirteen fields are ints, so later edits to the copy or
    /// the source do not affect the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FinalAttr(FinalAttr other) : this() {
      power_ = other.power_;
      reaction_ = other.reaction_;
      accuracy_ = other.accuracy_;
      leftCurl_ = other.leftCurl_;
      rightCurl_ = other.rightCurl_;
      elevation_ = other.elevation_;
      diving_ = other.diving_;
      endurance_ = other.endurance_;
      initialPassion_ = other.initialPassion_;
      sideStep_ = other.sideStep_;
      ballHolding_ = other.ballHolding_;
      passionIncrease_ = other.passionIncrease_;
      speedChart_ = other.speedChart_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FinalAttr> Parser { get { return _parser; } }

    /// <summary>
    /// Index 103 picks this message's descriptor by its position in GameReflection's message list,
    /// so that list's order and this number have to agree for reflection-based tools such as the
    /// JSON formatter to see the right type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[103]; }
    }

    /// <summary>
    /// Explicit IMessage implementation, so code holding only the interface reaches the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FinalAttr Clone() {
      return new FinalAttr(this);
    }

    /// <summary>
    /// The setter stores any int, including negatives; setting zero is how a field is cleared,
    /// since zero is not serialized.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Power {
      get { return power_; }
      set {
        power_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Reaction {
      get { return reaction_; }
      set {
        reaction_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Accuracy {
      get { return accuracy_; }
      set {
        accuracy_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LeftCurl {
      get { return leftCurl_; }
      set {
        leftCurl_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RightCurl {
      get { return rightCurl_; }
      set {
        rightCurl_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Elevation {
      get { return elevation_; }
      set {
        elevation_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Diving {
      get { return diving_; }
      set {
        diving_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Endurance {
      get { return endurance_; }
      set {
        endurance_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InitialPassion {
      get { return initialPassion_; }
      set {
        initialPassion_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SideStep {
      get { return sideStep_; }
      set {
        sideStep_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BallHolding {
      get { return ballHolding_; }
      set {
        ballHolding_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PassionIncrease {
      get { return passionIncrease_; }
      set {
        passionIncrease_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SpeedChart {
      get { return speedChart_; }
      set {
        speedChart_ = value;
      }
    }

    /// <summary>
    /// The as cast turns null or any other type into null, which the typed overload then rejects.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as FinalAttr);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FinalAttr other) {
      // Null check first, then a same-reference shortcut that skips the field comparisons.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Field-by-field value comparison; the order only changes how soon a mismatch exits, not the
      // result.
      if (Power != other.Power) return false;
      if (Reaction != other.Reaction) return false;
      if (Accuracy != other.Accuracy) return false;
      if (LeftCurl != other.LeftCurl) return false;
      if (RightCurl != other.RightCurl) return false;
      if (Elevation != other.Elevation) return false;
      if (Diving != other.Diving) return false;
      if (Endurance != other.Endurance) return false;
      if (InitialPassion != other.InitialPassion) return false;
      if (SideStep != other.SideStep) return false;
      if (BallHolding != other.BallHolding) return false;
      if (PassionIncrease != other.PassionIncrease) return false;
      if (SpeedChart != other.SpeedChart) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-zero field, which for an int is the value
      // itself; zeros are skipped so unset fields leave the hash alone. For example, Power 5 and
      // Reaction 5 cancel back to 1, the same hash as an empty message, while Equals still tells
      // the two apart.
      int hash = 1;
      if (Power != 0) hash ^= Power.GetHashCode();
      if (Reaction != 0) hash ^= Reaction.GetHashCode();
      if (Accuracy != 0) hash ^= Accuracy.GetHashCode();
      if (LeftCurl != 0) hash ^= LeftCurl.GetHashCode();
      if (RightCurl != 0) hash ^= RightCurl.GetHashCode();
      if (Elevation != 0) hash ^= Elevation.GetHashCode();
      if (Diving != 0) hash ^= Diving.GetHashCode();
      if (Endurance != 0) hash ^= Endurance.GetHashCode();
      if (InitialPassion != 0) hash ^= InitialPassion.GetHashCode();
      if (SideStep != 0) hash ^= SideStep.GetHashCode();
      if (BallHolding != 0) hash ^= BallHolding.GetHashCode();
      if (PassionIncrease != 0) hash ^= PassionIncrease.GetHashCode();
      if (SpeedChart != 0) hash ^= SpeedChart.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Produces diagnostic JSON text through the protobuf formatter, which reads this type's
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes the non-zero fields in ascending field-number order, each as a one-byte tag followed
    /// by a varint value; the fields written here have to stay in step with CalculateSize.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Power != 0) {
        // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint); each
        // following field's tag is 8 higher.
        output.WriteRawTag(8);
        output.WriteInt32(Power);
      }
      if (Reaction != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Reaction);
      }
      if (Accuracy != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Accuracy);
      }
      if (LeftCurl != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(LeftCurl);
      }
      if (RightCurl != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(RightCurl);
      }
      if (Elevation != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Elevation);
      }
      if (Diving != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Diving);
      }
      if (Endurance != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Endurance);
      }
      if (InitialPassion != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(InitialPassion);
      }
      if (SideStep != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(SideStep);
      }
      if (BallHolding != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(BallHolding);
      }
      if (PassionIncrease != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(PassionIncrease);
      }
      if (SpeedChart != 0) {
        // Field 13 gives 13 * 8 = 104, still below 128, which is why each tag fits in the single
        // byte that CalculateSize counts.
        output.WriteRawTag(104);
        output.WriteInt32(SpeedChart);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Sums one tag byte plus the varint length for each non-zero field, matching what WriteTo
      // emits.
      int size = 0;
      if (Power != 0) {
        // Example: Power 300 needs nine bits, so two varint bytes plus the tag byte gives 3; a
        // negative value is sign-extended to ten varint bytes, 11 in all.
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
      if (Diving != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Diving);
      }
      if (Endurance != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Endurance);
      }
      if (InitialPassion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InitialPassion);
      }
      if (SideStep != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SideStep);
      }
      if (BallHolding != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BallHolding);
      }
      if (PassionIncrease != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PassionIncrease);
      }
      if (SpeedChart != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SpeedChart);
      }
      return size;
    }

    /// <summary>
    /// Copies only the non-zero values of other over this message's fields, so a zero in other
    /// cannot clear a field here; a null other leaves this message unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FinalAttr other) {
      if (other == null) {
        return;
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
      if (other.Diving != 0) {
        Diving = other.Diving;
      }
      if (other.Endurance != 0) {
        Endurance = other.Endurance;
      }
      if (other.InitialPassion != 0) {
        InitialPassion = other.InitialPassion;
      }
      if (other.SideStep != 0) {
        SideStep = other.SideStep;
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
    /// Reads tag after tag until ReadTag returns 0 at the end of the input; a field that appears
    /// more than once keeps its last value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags, and known field numbers that arrive with another wire type, are skipped
          // instead of rejected, so extra data in the input does not stop parsing.
          default:
            input.SkipLastField();
            break;
          // Each case constant equals the tag WriteTo emits for that field, so changing a field
          // number means changing both places.
          case 8: {
            Power = input.ReadInt32();
            break;
          }
          case 16: {
            Reaction = input.ReadInt32();
            break;
          }
          case 24: {
            Accuracy = input.ReadInt32();
            break;
          }
          case 32: {
            LeftCurl = input.ReadInt32();
            break;
          }
          case 40: {
            RightCurl = input.ReadInt32();
            break;
          }
          case 48: {
            Elevation = input.ReadInt32();
            break;
          }
          case 56: {
            Diving = input.ReadInt32();
            break;
          }
          case 64: {
            Endurance = input.ReadInt32();
            break;
          }
          case 72: {
            InitialPassion = input.ReadInt32();
            break;
          }
          case 80: {
            SideStep = input.ReadInt32();
            break;
          }
          case 88: {
            BallHolding = input.ReadInt32();
            break;
          }
          case 96: {
            PassionIncrease = input.ReadInt32();
            break;
          }
          case 104: {
            SpeedChart = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Message pairing an unsigned id with a signed level; it follows the same zero-omission rules as
  /// FinalAttr, with the id written as an unsigned varint.
  /// </summary>
  public sealed class AbilityInfo : pb::IMessage<AbilityInfo> {
    private static readonly pb::MessageParser<AbilityInfo> _parser = new pb::MessageParser<AbilityInfo>(() => new AbilityInfo());
    /// <summary>field number for field Id = 1</summary>
    public const int IdFieldNumber = 1;
    private uint id_;
    /// <summary>field number for field Lv = 2</summary>
    public const int LvFieldNumber = 2;
    private int lv_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AbilityInfo() {
    }
    /// <summary>
    /// Copies both value fields, so Clone returns an independent instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AbilityInfo(AbilityInfo other) : this() {
      id_ = other.id_;
      lv_ = other.lv_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AbilityInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 104 in GameReflection's message list; this number and that list's order have to
      // agree.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[104]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AbilityInfo Clone() {
      return new AbilityInfo(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Lv {
      get { return lv_; }
      set {
        lv_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AbilityInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AbilityInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Lv != other.Lv) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A uint hashes to its bits read as an int, so both fields feed the XOR directly; id 3 with
      // level 3 cancels back to 1.
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Lv != 0) hash ^= Lv.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        // Id is an unsigned varint, so any uint takes at most five bytes, while a negative Lv
        // below takes ten.
        output.WriteUInt32(Id);
      }
      if (Lv != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Lv);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        // Size terms mirror WriteTo: one tag byte plus ComputeUInt32Size for Id and
        // ComputeInt32Size for Lv.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Lv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Lv);
      }
      return size;
    }

    /// <summary>
    /// Non-zero fields of other replace this message's values; zero fields of other leave them as
    /// they were.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AbilityInfo other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Lv != 0) {
        Lv = other.Lv;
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
          // Tag 8 reads Id as unsigned and tag 16 reads Lv as signed, matching the write side.
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Lv = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  ///商品
  /// </summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpShopItem)]
  public sealed class ShopItemMsg : pb::IMessage<ShopItemMsg> {
    /// <summary>
    /// Parser for the message that the MessageId attribute above ties to the OpShopItem opcode.
    /// </summary>
    private static readonly pb::MessageParser<ShopItemMsg> _parser = new pb::MessageParser<ShopItemMsg>(() => new ShopItemMsg());
    /// <summary>field number for field ItemId = 1</summary>
    public const int ItemIdFieldNumber = 1;
    private uint itemId_;
    /// <summary>field number for field Pos = 2</summary>
    public const int PosFieldNumber = 2;
    /// <summary>
    /// Signed field 2; a negative position still round-trips, costing ten varint bytes.
    /// </summary>
    private int pos_;
    /// <summary>field number for field Succeeded = 3</summary>
    public const int SucceededFieldNumber = 3;
    /// <summary>
    /// Flag for field 3; false is the default and is not written.
    /// </summary>
    private bool succeeded_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShopItemMsg() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShopItemMsg(ShopItemMsg other) : this() {
      itemId_ = other.itemId_;
      pos_ = other.pos_;
      succeeded_ = other.succeeded_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ShopItemMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 105 in GameReflection's message list.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[105]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShopItemMsg Clone() {
      return new ShopItemMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ItemId {
      get { return itemId_; }
      set {
        itemId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ShopItemMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ShopItemMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ItemId != other.ItemId) return false;
      if (Pos != other.Pos) return false;
      if (Succeeded != other.Succeeded) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ItemId != 0) hash ^= ItemId.GetHashCode();
      if (Pos != 0) hash ^= Pos.GetHashCode();
      // A true bool hashes to 1, so a set flag flips the lowest bit; with the other fields zero
      // the hash goes from 1 to 0.
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ItemId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(ItemId);
      }
      if (Pos != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Pos);
      }
      // Tag 24 is field 3 with the varint wire type; the bool value is one varint byte.
      if (Succeeded != false) {
        output.WriteRawTag(24);
        output.WriteBool(Succeeded);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ItemId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ItemId);
      }
      if (Pos != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pos);
      }
      if (Succeeded != false) {
        // One tag byte plus one value byte, since a true bool encodes as a single byte.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ShopItemMsg other) {
      if (other == null) {
        return;
      }
      if (other.ItemId != 0) {
        ItemId = other.ItemId;
      }
      if (other.Pos != 0) {
        Pos = other.Pos;
      }
      // Only true is merged, so a false in other cannot reset a true here.
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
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
            ItemId = input.ReadUInt32();
            break;
          }
          case 16: {
            Pos = input.ReadInt32();
            break;
          }
          // Tag 24 reads field 3 back as a bool.
          case 24: {
            Succeeded = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Message holding a repeated list of StadiumItem messages under field 1.
  /// </summary>
  public sealed class AllStadiums : pb::IMessage<AllStadiums> {
    private static readonly pb::MessageParser<AllStadiums> _parser = new pb::MessageParser<AllStadiums>(() => new AllStadiums());
    /// <summary>field number for field Stadiums = 1</summary>
    public const int StadiumsFieldNumber = 1;
    /// <summary>
    /// Codec for the list: tag 10 is field 1 with wire type 2, so each StadiumItem is written as a
    /// length-prefixed embedded message and read back with StadiumItem's parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.StadiumItem> _repeated_stadiums_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.StadiumItem.Parser);
    /// <summary>
    /// Read-only list created once per instance; the copy constructor replaces it with a clone
    /// before construction ends, which readonly permits.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.StadiumItem> stadiums_ = new pbc::RepeatedField<global::Pk2Proto.StadiumItem>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllStadiums() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllStadiums(AllStadiums other) : this() {
      // Clones the repeated field so the new message gets its own list instead of the source's.
      stadiums_ = other.stadiums_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AllStadiums> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 106 in GameReflection's message list.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[106]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllStadiums Clone() {
      return new AllStadiums(this);
    }

    /// <summary>
    /// Getter only: callers add, remove or clear entries on this list instead of assigning a new
    /// one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.StadiumItem> Stadiums {
      get { return stadiums_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AllStadiums);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AllStadiums other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the lists element by element, so both order and count matter.
      if(!stadiums_.Equals(other.stadiums_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The list's hash is XORed in even when the list is empty, since a repeated field has no
      // zero value to skip.
      hash ^= stadiums_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes each element as its own tag-10 record; an empty list writes nothing.
      stadiums_.WriteTo(output, _repeated_stadiums_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // For each element, counts the tag byte, the length prefix and the element's own size, using
      // the same codec as WriteTo.
      size += stadiums_.CalculateSize(_repeated_stadiums_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AllStadiums other) {
      if (other == null) {
        return;
      }
      // Appends the other list's entries after the existing ones instead of replacing them, so
      // merging the same source twice doubles the entries.
      stadiums_.Add(other.stadiums_);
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
            // Each tag-10 record adds one parsed StadiumItem, so stadiums build up in the order
            // they arrive in the stream.
            stadiums_.AddEntriesFrom(input, _repeated_stadiums_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
