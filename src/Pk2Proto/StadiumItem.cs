/*
 * Describes one stadium's settings (fans, fees, awards, robot levels, wind, goal size, ad limits
 * and league points) as a protobuf message with 26 fields. Parser creates an empty instance and
 * fills it through MergeFrom(CodedInputStream), which dispatches on each wire tag; WriteTo emits
 * non-default fields in field-number order, and CalculateSize must count exactly the bytes WriteTo
 * produces. Scalar and string fields follow proto3 rules: a zero, false or empty value is treated
 * as unset, so it is not written, hashed or merged. KickSpotList is the only repeated field and is
 * appended to, never replaced, on merge.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {
  /// <summary>Stadium data structure</summary>
  public sealed class StadiumItem : pb::IMessage<StadiumItem> {
    /// <summary>
    /// Shared by all callers; its factory supplies the blank instance that MergeFrom fills from the
    /// input.
    /// </summary>
    private static readonly pb::MessageParser<StadiumItem> _parser = new pb::MessageParser<StadiumItem>(() => new StadiumItem());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StadiumItem() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StadiumItem(StadiumItem other) : this() {
      // Strings are immutable, so sharing their references is enough; only the list needs its own
      // copy.
      id_ = other.id_;
      name_ = other.name_;
      fansRequirement_ = other.fansRequirement_;
      fansWinRatio_ = other.fansWinRatio_;
      winLossRatio_ = other.winLossRatio_;
      maxFansAvaliable_ = other.maxFansAvaliable_;
      entryFees_ = other.entryFees_;
      awards_ = other.awards_;
      // Cloned so that adding spots to the copy leaves the source's list unchanged.
      kickSpotList_ = other.kickSpotList_.Clone();
      minRobotLv_ = other.minRobotLv_;
      maxRobotLv_ = other.maxRobotLv_;
      reactionNeeded_ = other.reactionNeeded_;
      enduranceNeeded_ = other.enduranceNeeded_;
      fansWinNum_ = other.fansWinNum_;
      roundCount_ = other.roundCount_;
      canMove_ = other.canMove_;
      goalSize_ = other.goalSize_;
      myMinWind_ = other.myMinWind_;
      myMaxWind_ = other.myMaxWind_;
      arrowMaxExtraAngle_ = other.arrowMaxExtraAngle_;
      flagTexture_ = other.flagTexture_;
      bg_ = other.bg_;
      windChance_ = other.windChance_;
      adsLimitDouble_ = other.adsLimitDouble_;
      adsLimitRegain_ = other.adsLimitRegain_;
      leaguePoints_ = other.leaguePoints_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<StadiumItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves the descriptor by position in GameReflection's message types; ToString's JSON
      // output relies on it.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[107]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StadiumItem Clone() {
      return new StadiumItem(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Field 1, sent as a varint; 0 is the default and is never written.
    /// </summary>
    private uint id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// Starts empty rather than null, so the Length checks in WriteTo, CalculateSize, GetHashCode
    /// and MergeFrom never see null.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the never-null rule; an
        // empty string is allowed and means unset.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "fans_requirement" field.</summary>
    public const int FansRequirementFieldNumber = 3;
    /// <summary>
    /// A uint varint: values up to 127 take one byte, and 128 to 16383 take two.
    /// </summary>
    private uint fansRequirement_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FansRequirement {
      get { return fansRequirement_; }
      set {
        fansRequirement_ = value;
      }
    }

    /// <summary>Field number for the "fans_win_ratio" field.</summary>
    public const int FansWinRatioFieldNumber = 4;
    /// <summary>
    /// Floats use wire type 5 (fixed32), so a set value always takes 4 bytes whatever its size.
    /// </summary>
    private float fansWinRatio_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float FansWinRatio {
      get { return fansWinRatio_; }
      set {
        fansWinRatio_ = value;
      }
    }

    /// <summary>Field number for the "win_loss_ratio" field.</summary>
    public const int WinLossRatioFieldNumber = 5;
    private float winLossRatio_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float WinLossRatio {
      get { return winLossRatio_; }
      set {
        winLossRatio_ = value;
      }
    }

    /// <summary>Field number for the "max_fans_avaliable" field.</summary>
    public const int MaxFansAvaliableFieldNumber = 6;
    private uint maxFansAvaliable_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MaxFansAvaliable {
      get { return maxFansAvaliable_; }
      set {
        maxFansAvaliable_ = value;
      }
    }

    /// <summary>Field number for the "entry_fees" field.</summary>
    public const int EntryFeesFieldNumber = 7;
    private uint entryFees_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EntryFees {
      get { return entryFees_; }
      set {
        entryFees_ = value;
      }
    }

    /// <summary>Field number for the "awards" field.</summary>
    public const int AwardsFieldNumber = 8;
    private uint awards_;
    /// <summary>
    /// 奖品
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Awards {
      get { return awards_; }
      set {
        awards_ = value;
      }
    }

    /// <summary>Field number for the "kick_spot_list" field.</summary>
    public const int KickSpotListFieldNumber = 9;
    /// <summary>
    /// 74 is field 9 shifted left three bits plus wire type 2, so the list is written packed: one
    /// tag, a byte length, then the varints back to back.
    /// </summary>
    private static readonly pb::FieldCodec<uint> _repeated_kickSpotList_codec
        = pb::FieldCodec.ForUInt32(74);
    /// <summary>
    /// Readonly and never null; the contents change only through KickSpotList.
    /// </summary>
    private readonly pbc::RepeatedField<uint> kickSpotList_ = new pbc::RepeatedField<uint>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<uint> KickSpotList {
      get { return kickSpotList_; }
    }

    /// <summary>Field number for the "min_robot_lv" field.</summary>
    public const int MinRobotLvFieldNumber = 10;
    /// <summary>
    /// Nothing here ties MinRobotLv to MaxRobotLv; any pair of values is accepted, including a
    /// minimum above the maximum.
    /// </summary>
    private uint minRobotLv_;
    /// <summary>
    /// 机器人模式
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MinRobotLv {
      get { return minRobotLv_; }
      set {
        minRobotLv_ = value;
      }
    }

    /// <summary>Field number for the "max_robot_lv" field.</summary>
    public const int MaxRobotLvFieldNumber = 11;
    private uint maxRobotLv_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MaxRobotLv {
      get { return maxRobotLv_; }
      set {
        maxRobotLv_ = value;
      }
    }

    /// <summary>Field number for the "reaction_needed" field.</summary>
    public const int ReactionNeededFieldNumber = 12;
    private uint reactionNeeded_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ReactionNeeded {
      get { return reactionNeeded_; }
      set {
        reactionNeeded_ = value;
      }
    }

    /// <summary>Field number for the "endurance_needed" field.</summary>
    public const int EnduranceNeededFieldNumber = 13;
    private uint enduranceNeeded_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EnduranceNeeded {
      get { return enduranceNeeded_; }
      set {
        enduranceNeeded_ = value;
      }
    }

    /// <summary>Field number for the "fans_win_num" field.</summary>
    public const int FansWinNumFieldNumber = 14;
    private uint fansWinNum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FansWinNum {
      get { return fansWinNum_; }
      set {
        fansWinNum_ = value;
      }
    }

    /// <summary>Field number for the "round_count" field.</summary>
    public const int RoundCountFieldNumber = 15;
    private uint roundCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint RoundCount {
      get { return roundCount_; }
      set {
        roundCount_ = value;
      }
    }

    /// <summary>Field number for the "can_move" field.</summary>
    public const int CanMoveFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first that needs a two-byte tag, because 16 shifted left three bits is 128,
    /// past the one-byte varint limit of 127.
    /// </summary>
    private bool canMove_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool CanMove {
      get { return canMove_; }
      set {
        canMove_ = value;
      }
    }

    /// <summary>Field number for the "goal_size" field.</summary>
    public const int GoalSizeFieldNumber = 17;
    private float goalSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float GoalSize {
      get { return goalSize_; }
      set {
        goalSize_ = value;
      }
    }

    /// <summary>Field number for the "my_min_wind" field.</summary>
    public const int MyMinWindFieldNumber = 18;
    /// <summary>
    /// As with the robot levels, no check keeps MyMinWind at or below MyMaxWind.
    /// </summary>
    private float myMinWind_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float MyMinWind {
      get { return myMinWind_; }
      set {
        myMinWind_ = value;
      }
    }

    /// <summary>Field number for the "my_max_wind" field.</summary>
    public const int MyMaxWindFieldNumber = 19;
    private float myMaxWind_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float MyMaxWind {
      get { return myMaxWind_; }
      set {
        myMaxWind_ = value;
      }
    }

    /// <summary>Field number for the "arrow_max_extra_angle" field.</summary>
    public const int ArrowMaxExtraAngleFieldNumber = 20;
    /// <summary>
    /// Unsigned, so no negative angle can be stored; as field 20 it also uses a two-byte tag.
    /// </summary>
    private uint arrowMaxExtraAngle_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ArrowMaxExtraAngle {
      get { return arrowMaxExtraAngle_; }
      set {
        arrowMaxExtraAngle_ = value;
      }
    }

    /// <summary>Field number for the "flag_texture" field.</summary>
    public const int FlagTextureFieldNumber = 21;
    /// <summary>
    /// Starts empty; an empty texture name is never written and is left untouched by MergeFrom.
    /// </summary>
    private string flagTexture_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FlagTexture {
      get { return flagTexture_; }
      set {
        flagTexture_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "bg" field.</summary>
    public const int BgFieldNumber = 22;
    private string bg_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Bg {
      get { return bg_; }
      set {
        bg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "wind_chance" field.</summary>
    public const int WindChanceFieldNumber = 23;
    private float windChance_;
    /// <summary>
    /// 风--新增的属性在这里加，号值不要重复
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float WindChance {
      get { return windChance_; }
      set {
        windChance_ = value;
      }
    }

    /// <summary>Field number for the "ads_limit_double" field.</summary>
    public const int AdsLimitDoubleFieldNumber = 24;
    /// <summary>
    /// Signed int32: a negative value is sign-extended to a 10-byte varint on the wire.
    /// </summary>
    private int adsLimitDouble_;
    /// <summary>
    /// 广告双倍每天限制数量
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AdsLimitDouble {
      get { return adsLimitDouble_; }
      set {
        adsLimitDouble_ = value;
      }
    }

    /// <summary>Field number for the "ads_limit_regain" field.</summary>
    public const int AdsLimitRegainFieldNumber = 25;
    private int adsLimitRegain_;
    /// <summary>
    /// 体力恢复每天限制数量
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AdsLimitRegain {
      get { return adsLimitRegain_; }
      set {
        adsLimitRegain_ = value;
      }
    }

    /// <summary>Field number for the "league_points" field.</summary>
    public const int LeaguePointsFieldNumber = 26;
    /// <summary>
    /// Field 26 is the highest number in use; a new field needs an unused number and matching code
    /// in the copy constructor, WriteTo, CalculateSize, both MergeFrom overloads, Equals and
    /// GetHashCode.
    /// </summary>
    private int leaguePoints_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LeaguePoints {
      get { return leaguePoints_; }
      set {
        leaguePoints_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast gives null for any other type, which the typed overload turns into false.
      return Equals(other as StadiumItem);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(StadiumItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field, defaults included, so two messages are equal only when all 26 values
      // match; the kick spot list is compared element by element in order.
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (FansRequirement != other.FansRequirement) return false;
      if (FansWinRatio != other.FansWinRatio) return false;
      if (WinLossRatio != other.WinLossRatio) return false;
      if (MaxFansAvaliable != other.MaxFansAvaliable) return false;
      if (EntryFees != other.EntryFees) return false;
      if (Awards != other.Awards) return false;
      if(!kickSpotList_.Equals(other.kickSpotList_)) return false;
      if (MinRobotLv != other.MinRobotLv) return false;
      if (MaxRobotLv != other.MaxRobotLv) return false;
      if (ReactionNeeded != other.ReactionNeeded) return false;
      if (EnduranceNeeded != other.EnduranceNeeded) return false;
      if (FansWinNum != other.FansWinNum) return false;
      if (RoundCount != other.RoundCount) return false;
      if (CanMove != other.CanMove) return false;
      if (GoalSize != other.GoalSize) return false;
      if (MyMinWind != other.MyMinWind) return false;
      if (MyMaxWind != other.MyMaxWind) return false;
      if (ArrowMaxExtraAngle != other.ArrowMaxExtraAngle) return false;
      if (FlagTexture != other.FlagTexture) return false;
      if (Bg != other.Bg) return false;
      if (WindChance != other.WindChance) return false;
      if (AdsLimitDouble != other.AdsLimitDouble) return false;
      if (AdsLimitRegain != other.AdsLimitRegain) return false;
      if (LeaguePoints != other.LeaguePoints) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default are skipped, so a field left at 0, empty or false hashes the same
      // as one never set; the rest are combined with XOR.
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (FansRequirement != 0) hash ^= FansRequirement.GetHashCode();
      // Only a non-zero float is mixed in; -0F compares equal to 0F and is skipped as well.
      if (FansWinRatio != 0F) hash ^= FansWinRatio.GetHashCode();
      if (WinLossRatio != 0F) hash ^= WinLossRatio.GetHashCode();
      if (MaxFansAvaliable != 0) hash ^= MaxFansAvaliable.GetHashCode();
      if (EntryFees != 0) hash ^= EntryFees.GetHashCode();
      if (Awards != 0) hash ^= Awards.GetHashCode();
      // The list hash is always mixed in, even when the list is empty.
      hash ^= kickSpotList_.GetHashCode();
      if (MinRobotLv != 0) hash ^= MinRobotLv.GetHashCode();
      if (MaxRobotLv != 0) hash ^= MaxRobotLv.GetHashCode();
      if (ReactionNeeded != 0) hash ^= ReactionNeeded.GetHashCode();
      if (EnduranceNeeded != 0) hash ^= EnduranceNeeded.GetHashCode();
      if (FansWinNum != 0) hash ^= FansWinNum.GetHashCode();
      if (RoundCount != 0) hash ^= RoundCount.GetHashCode();
      // CanMove contributes only when it is true.
      if (CanMove != false) hash ^= CanMove.GetHashCode();
      if (GoalSize != 0F) hash ^= GoalSize.GetHashCode();
      if (MyMinWind != 0F) hash ^= MyMinWind.GetHashCode();
      if (MyMaxWind != 0F) hash ^= MyMaxWind.GetHashCode();
      if (ArrowMaxExtraAngle != 0) hash ^= ArrowMaxExtraAngle.GetHashCode();
      if (FlagTexture.Length != 0) hash ^= FlagTexture.GetHashCode();
      if (Bg.Length != 0) hash ^= Bg.GetHashCode();
      if (WindChance != 0F) hash ^= WindChance.GetHashCode();
      if (AdsLimitDouble != 0) hash ^= AdsLimitDouble.GetHashCode();
      if (AdsLimitRegain != 0) hash ^= AdsLimitRegain.GetHashCode();
      if (LeaguePoints != 0) hash ^= LeaguePoints.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text from the descriptor, listing only fields that hold non-default values.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field-number order, each as its tag byte or bytes followed
      // by the value. Example: Id 300 gives tag 8 (field 1, varint) and then the varint bytes 0xAC
      // 0x02.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (FansRequirement != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(FansRequirement);
      }
      if (FansWinRatio != 0F) {
        // 37 is field 4 shifted left three bits (32) plus wire type 5, a fixed 32-bit float.
        output.WriteRawTag(37);
        output.WriteFloat(FansWinRatio);
      }
      if (WinLossRatio != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(WinLossRatio);
      }
      if (MaxFansAvaliable != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(MaxFansAvaliable);
      }
      if (EntryFees != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(EntryFees);
      }
      if (Awards != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(Awards);
      }
      // Writes nothing for an empty list; otherwise tag 74, the total byte length, then each value
      // as a varint.
      kickSpotList_.WriteTo(output, _repeated_kickSpotList_codec);
      if (MinRobotLv != 0) {
        output.WriteRawTag(80);
        output.WriteUInt32(MinRobotLv);
      }
      if (MaxRobotLv != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(MaxRobotLv);
      }
      if (ReactionNeeded != 0) {
        output.WriteRawTag(96);
        output.WriteUInt32(ReactionNeeded);
      }
      if (EnduranceNeeded != 0) {
        output.WriteRawTag(104);
        output.WriteUInt32(EnduranceNeeded);
      }
      if (FansWinNum != 0) {
        output.WriteRawTag(112);
        output.WriteUInt32(FansWinNum);
      }
      if (RoundCount != 0) {
        output.WriteRawTag(120);
        output.WriteUInt32(RoundCount);
      }
      if (CanMove != false) {
        // The bytes 128, 1 are the varint form of 16 << 3 = 128 with wire type 0.
        output.WriteRawTag(128, 1);
        output.WriteBool(CanMove);
      }
      if (GoalSize != 0F) {
        // The bytes 141, 1 encode 17 << 3 | 5 = 141, the fixed32 wire type used for floats.
        output.WriteRawTag(141, 1);
        output.WriteFloat(GoalSize);
      }
      if (MyMinWind != 0F) {
        output.WriteRawTag(149, 1);
        output.WriteFloat(MyMinWind);
      }
      if (MyMaxWind != 0F) {
        output.WriteRawTag(157, 1);
        output.WriteFloat(MyMaxWind);
      }
      if (ArrowMaxExtraAngle != 0) {
        output.WriteRawTag(160, 1);
        output.WriteUInt32(ArrowMaxExtraAngle);
      }
      if (FlagTexture.Length != 0) {
        // The bytes 170, 1 encode 21 << 3 | 2 = 170, a length-delimited UTF-8 string.
        output.WriteRawTag(170, 1);
        output.WriteString(FlagTexture);
      }
      if (Bg.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(Bg);
      }
      if (WindChance != 0F) {
        output.WriteRawTag(189, 1);
        output.WriteFloat(WindChance);
      }
      if (AdsLimitDouble != 0) {
        output.WriteRawTag(192, 1);
        // Only 0 is skipped, so a negative value is still written; -1 takes 10 varint bytes here.
        output.WriteInt32(AdsLimitDouble);
      }
      if (AdsLimitRegain != 0) {
        output.WriteRawTag(200, 1);
        output.WriteInt32(AdsLimitRegain);
      }
      if (LeaguePoints != 0) {
        output.WriteRawTag(208, 1);
        output.WriteInt32(LeaguePoints);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must add exactly what WriteTo emits: one tag byte for fields 1 to 15, two for fields 16 to
      // 26, plus each value's encoded length.
      int size = 0;
      if (Id != 0) {
        // Example: Id 300 needs a 2-byte varint, so this adds 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts the length prefix as well as the UTF-8 bytes, so a 5-character
        // ASCII name adds 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (FansRequirement != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FansRequirement);
      }
      if (FansWinRatio != 0F) {
        // One tag byte plus the fixed 4 bytes of a float.
        size += 1 + 4;
      }
      if (WinLossRatio != 0F) {
        size += 1 + 4;
      }
      if (MaxFansAvaliable != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MaxFansAvaliable);
      }
      if (EntryFees != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EntryFees);
      }
      if (Awards != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Awards);
      }
      // Covers tag, length prefix and packed values, and is 0 for an empty list.
      size += kickSpotList_.CalculateSize(_repeated_kickSpotList_codec);
      if (MinRobotLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MinRobotLv);
      }
      if (MaxRobotLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MaxRobotLv);
      }
      if (ReactionNeeded != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ReactionNeeded);
      }
      if (EnduranceNeeded != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EnduranceNeeded);
      }
      if (FansWinNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FansWinNum);
      }
      if (RoundCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RoundCount);
      }
      if (CanMove != false) {
        // Two tag bytes plus one byte for true.
        size += 2 + 1;
      }
      if (GoalSize != 0F) {
        size += 2 + 4;
      }
      if (MyMinWind != 0F) {
        size += 2 + 4;
      }
      if (MyMaxWind != 0F) {
        size += 2 + 4;
      }
      if (ArrowMaxExtraAngle != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ArrowMaxExtraAngle);
      }
      if (FlagTexture.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(FlagTexture);
      }
      if (Bg.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Bg);
      }
      if (WindChance != 0F) {
        size += 2 + 4;
      }
      if (AdsLimitDouble != 0) {
        // For -1, ComputeInt32Size returns 10, so the field costs 2 + 10 = 12 bytes.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AdsLimitDouble);
      }
      if (AdsLimitRegain != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AdsLimitRegain);
      }
      if (LeaguePoints != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(LeaguePoints);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(StadiumItem other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so a merge never resets a field back to 0, empty
      // or false.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        // Assigned through the setter, so the not-null check applies here too.
        Name = other.Name;
      }
      if (other.FansRequirement != 0) {
        FansRequirement = other.FansRequirement;
      }
      if (other.FansWinRatio != 0F) {
        FansWinRatio = other.FansWinRatio;
      }
      if (other.WinLossRatio != 0F) {
        WinLossRatio = other.WinLossRatio;
      }
      if (other.MaxFansAvaliable != 0) {
        MaxFansAvaliable = other.MaxFansAvaliable;
      }
      if (other.EntryFees != 0) {
        EntryFees = other.EntryFees;
      }
      if (other.Awards != 0) {
        Awards = other.Awards;
      }
      // Appends the source's kick spots after the existing ones, and duplicates are kept.
      kickSpotList_.Add(other.kickSpotList_);
      if (other.MinRobotLv != 0) {
        MinRobotLv = other.MinRobotLv;
      }
      if (other.MaxRobotLv != 0) {
        MaxRobotLv = other.MaxRobotLv;
      }
      if (other.ReactionNeeded != 0) {
        ReactionNeeded = other.ReactionNeeded;
      }
      if (other.EnduranceNeeded != 0) {
        EnduranceNeeded = other.EnduranceNeeded;
      }
      if (other.FansWinNum != 0) {
        FansWinNum = other.FansWinNum;
      }
      if (other.RoundCount != 0) {
        RoundCount = other.RoundCount;
      }
      if (other.CanMove != false) {
        CanMove = other.CanMove;
      }
      if (other.GoalSize != 0F) {
        GoalSize = other.GoalSize;
      }
      if (other.MyMinWind != 0F) {
        MyMinWind = other.MyMinWind;
      }
      if (other.MyMaxWind != 0F) {
        MyMaxWind = other.MyMaxWind;
      }
      if (other.ArrowMaxExtraAngle != 0) {
        ArrowMaxExtraAngle = other.ArrowMaxExtraAngle;
      }
      if (other.FlagTexture.Length != 0) {
        FlagTexture = other.FlagTexture;
      }
      if (other.Bg.Length != 0) {
        Bg = other.Bg;
      }
      if (other.WindChance != 0F) {
        WindChance = other.WindChance;
      }
      if (other.AdsLimitDouble != 0) {
        AdsLimitDouble = other.AdsLimitDouble;
      }
      if (other.AdsLimitRegain != 0) {
        AdsLimitRegain = other.AdsLimitRegain;
      }
      if (other.LeaguePoints != 0) {
        LeaguePoints = other.LeaguePoints;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input; when a scalar field appears twice,
      // the later value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not listed below are skipped and dropped.
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 18: {
            // Goes through the Name setter, so the not-null check still runs on parsed text.
            Name = input.ReadString();
            break;
          }
          case 24: {
            FansRequirement = input.ReadUInt32();
            break;
          }
          case 37: {
            FansWinRatio = input.ReadFloat();
            break;
          }
          case 45: {
            WinLossRatio = input.ReadFloat();
            break;
          }
          case 48: {
            MaxFansAvaliable = input.ReadUInt32();
            break;
          }
          case 56: {
            EntryFees = input.ReadUInt32();
            break;
          }
          case 64: {
            Awards = input.ReadUInt32();
            break;
          }
          // Accepts both the packed form (74, wire type 2) and the one-value-per-tag form (72,
          // wire type 0), and adds to the list in either case.
          case 74:
          case 72: {
            kickSpotList_.AddEntriesFrom(input, _repeated_kickSpotList_codec);
            break;
          }
          case 80: {
            MinRobotLv = input.ReadUInt32();
            break;
          }
          case 88: {
            MaxRobotLv = input.ReadUInt32();
            break;
          }
          case 96: {
            ReactionNeeded = input.ReadUInt32();
            break;
          }
          case 104: {
            EnduranceNeeded = input.ReadUInt32();
            break;
          }
          case 112: {
            FansWinNum = input.ReadUInt32();
            break;
          }
          case 120: {
            RoundCount = input.ReadUInt32();
            break;
          }
          // WriteTo's two bytes 128, 1 reach this switch as the single tag value 128 after ReadTag
          // decodes the varint.
          case 128: {
            CanMove = input.ReadBool();
            break;
          }
          case 141: {
            GoalSize = input.ReadFloat();
            break;
          }
          case 149: {
            MyMinWind = input.ReadFloat();
            break;
          }
          case 157: {
            MyMaxWind = input.ReadFloat();
            break;
          }
          case 160: {
            ArrowMaxExtraAngle = input.ReadUInt32();
            break;
          }
          case 170: {
            FlagTexture = input.ReadString();
            break;
          }
          case 178: {
            Bg = input.ReadString();
            break;
          }
          case 189: {
            WindChance = input.ReadFloat();
            break;
          }
          case 192: {
            // ReadInt32 reads the 10-byte negative form back to the same negative value.
            AdsLimitDouble = input.ReadInt32();
            break;
          }
          case 200: {
            AdsLimitRegain = input.ReadInt32();
            break;
          }
          case 208: {
            // 208, 1 is the highest known tag, for field 26 with wire type 0.
            LeaguePoints = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
