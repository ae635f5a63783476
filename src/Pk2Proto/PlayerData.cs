/*
 * Holds one player's record as a protobuf message and converts it to and from the protobuf binary
 * wire format. Each field has a private backing field and a public property. Strings start empty
 * and refuse null, nested messages start as null, and the two repeated fields are fixed list
 * objects that callers fill in place. WriteTo and CalculateSize walk the fields in the same order
 * and skip the same default values, so the size computed beforehand matches the bytes written.
 * Reading goes through Parser or MergeFrom(CodedInputStream), which dispatches on each tag.
 * MergeFrom(PlayerData), Clone, Equals and GetHashCode all treat default values as absent.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>玩家数据</summary>
  public sealed class PlayerData : pb::IMessage<PlayerData> {
    /// <summary>
    /// Shared parser whose factory supplies a fresh, empty PlayerData for each parse, which the
    /// library then fills by calling MergeFrom on the input.
    /// </summary>
    private static readonly pb::MessageParser<PlayerData> _parser = new pb::MessageParser<PlayerData>(() => new PlayerData());
    /// <summary>
    /// One parser instance serves all callers, so parsing never needs an existing PlayerData.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by position, at index 3 in the message list of
      // GameReflection.Descriptor, so this index must follow that list's order.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Satisfies the non-generic IMessage interface by forwarding to the static descriptor, so
      // both routes return the same descriptor object.
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its default: zero numbers, false flags, empty strings, null nested
    /// messages and empty lists.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerData() {
    }

    /// <summary>
    /// Copy constructor used by Clone; the first call to this() gives the copy its own empty lists
    /// before they are replaced below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerData(PlayerData other) : this() {
      // Scalar and string fields are taken straight from the backing fields; sharing strings is
      // harmless because .NET strings are immutable.
      id_ = other.id_;
      nickname_ = other.nickname_;
      headIcon_ = other.headIcon_;
      gender_ = other.gender_;
      fans_ = other.fans_;
      energy_ = other.energy_;
      energyRemainTime_ = other.energyRemainTime_;
      isRobot_ = other.isRobot_;
      robotGrade_ = other.robotGrade_;
      diamond_ = other.diamond_;
      coinCount_ = other.coinCount_;
      stadiumLv_ = other.stadiumLv_;
      // The list is cloned rather than shared, so adding to or removing from the copy's EquipDatas
      // leaves the source's list unchanged.
      equipDatas_ = other.equipDatas_.Clone();
      // Nested messages are cloned only when present, so a null in the source stays null in the
      // copy instead of becoming an empty message.
      BaseAppearance = other.baseAppearance_ != null ? other.BaseAppearance.Clone() : null;
      Attributes = other.attributes_ != null ? other.Attributes.Clone() : null;
      pingLevel_ = other.pingLevel_;
      isOnline_ = other.isOnline_;
      nation_ = other.nation_;
      facebookId_ = other.facebookId_;
      DailyAwards = other.dailyAwards_ != null ? other.DailyAwards.Clone() : null;
      changleRemainTimes_ = other.changleRemainTimes_;
      inviteFightRemainTimes_ = other.inviteFightRemainTimes_;
      lastCartasLevelId_ = other.lastCartasLevelId_;
      currentCartaslevelId_ = other.currentCartaslevelId_;
      energyDaoju_ = other.energyDaoju_;
      pveEnergy_ = other.pveEnergy_;
      EquipedCostume = other.equipedCostume_ != null ? other.EquipedCostume.Clone() : null;
      googlegamesId_ = other.googlegamesId_;
      gamecenterId_ = other.gamecenterId_;
      // Cloned for the same reason as equipDatas_, so edits to one instance's jersey list never
      // show up in the other's.
      equipedJersey_ = other.equipedJersey_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerData Clone() {
      // Returns a separate instance built by the copy constructor, so changing the result's fields
      // or lists does not touch this one.
      return new PlayerData(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Zero is the default and is treated as unset, so an Id of 0 is never written to the wire.
    /// </summary>
    private uint id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "nickname" field.</summary>
    public const int NicknameFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string, never null. The setter's CheckNotNull throws
    /// ArgumentNullException on null, so the Length checks elsewhere in this class can always run.
    /// </summary>
    private string nickname_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nickname {
      get { return nickname_; }
      set {
        // Rejecting null here keeps the "never null" rule that WriteTo, CalculateSize and
        // GetHashCode rely on when they read Nickname.Length.
        nickname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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

    /// <summary>Field number for the "gender" field.</summary>
    public const int GenderFieldNumber = 4;
    private string gender_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Gender {
      get { return gender_; }
      set {
        gender_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "fans" field.</summary>
    public const int FansFieldNumber = 5;
    private uint fans_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Fans {
      get { return fans_; }
      set {
        fans_ = value;
      }
    }

    /// <summary>Field number for the "energy" field.</summary>
    public const int EnergyFieldNumber = 6;
    private uint energy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Energy {
      get { return energy_; }
      set {
        energy_ = value;
      }
    }

    /// <summary>Field number for the "energy_remain_time" field.</summary>
    public const int EnergyRemainTimeFieldNumber = 7;
    private uint energyRemainTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EnergyRemainTime {
      get { return energyRemainTime_; }
      set {
        energyRemainTime_ = value;
      }
    }

    /// <summary>Field number for the "is_robot" field.</summary>
    public const int IsRobotFieldNumber = 8;
    /// <summary>
    /// False is the default and is never written, so a parsed message without this field reads as
    /// false.
    /// </summary>
    private bool isRobot_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsRobot {
      get { return isRobot_; }
      set {
        isRobot_ = value;
      }
    }

    /// <summary>Field number for the "robot_grade" field.</summary>
    public const int RobotGradeFieldNumber = 9;
    private uint robotGrade_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint RobotGrade {
      get { return robotGrade_; }
      set {
        robotGrade_ = value;
      }
    }

    /// <summary>Field number for the "diamond" field.</summary>
    public const int DiamondFieldNumber = 10;
    private uint diamond_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Diamond {
      get { return diamond_; }
      set {
        diamond_ = value;
      }
    }

    /// <summary>Field number for the "coin_count" field.</summary>
    public const int CoinCountFieldNumber = 11;
    private uint coinCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CoinCount {
      get { return coinCount_; }
      set {
        coinCount_ = value;
      }
    }

    /// <summary>Field number for the "stadium_lv" field.</summary>
    public const int StadiumLvFieldNumber = 12;
    /// <summary>
    /// Signed, unlike the other counters. On the wire a negative value takes ten bytes, because
    /// WriteInt32 sign-extends it to a 64-bit varint.
    /// </summary>
    private int stadiumLv_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StadiumLv {
      get { return stadiumLv_; }
      set {
        stadiumLv_ = value;
      }
    }

    /// <summary>Field number for the "equip_datas" field.</summary>
    public const int EquipDatasFieldNumber = 13;
    /// <summary>
    /// Codec for elements of field 13. Tag 106 is 13 &lt;&lt; 3 | 2, where wire type 2 marks a
    /// length-delimited embedded message, and elements are parsed with IsEquipingData.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.IsEquipingData> _repeated_equipDatas_codec
        = pb::FieldCodec.ForMessage(106, global::Pk2Proto.IsEquipingData.Parser);
    /// <summary>
    /// Readonly and never replaced, so the property has no setter; callers edit the list in place,
    /// and a reference taken from EquipDatas stays tied to this message.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.IsEquipingData> equipDatas_ = new pbc::RepeatedField<global::Pk2Proto.IsEquipingData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.IsEquipingData> EquipDatas {
      get { return equipDatas_; }
    }

    /// <summary>Field number for the "base_appearance" field.</summary>
    public const int BaseAppearanceFieldNumber = 14;
    /// <summary>
    /// Null means the field is absent; serialization, merging and hashing all test this backing
    /// field for null rather than comparing contents.
    /// </summary>
    private global::Pk2Proto.UsingBaseAppearance baseAppearance_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.UsingBaseAppearance BaseAppearance {
      get { return baseAppearance_; }
      set {
        baseAppearance_ = value;
      }
    }

    /// <summary>Field number for the "attributes" field.</summary>
    public const int AttributesFieldNumber = 15;
    private global::Pk2Proto.FinalAttr attributes_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.FinalAttr Attributes {
      get { return attributes_; }
      set {
        attributes_ = value;
      }
    }

    /// <summary>Field number for the "ping_level" field.</summary>
    public const int PingLevelFieldNumber = 16;
    /// <summary>
    /// 0 is the enum's default and counts as unset, so a value of 0 is never written.
    /// </summary>
    private global::E_PING_LEVEL pingLevel_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::E_PING_LEVEL PingLevel {
      get { return pingLevel_; }
      set {
        pingLevel_ = value;
      }
    }

    /// <summary>Field number for the "is_online" field.</summary>
    public const int IsOnlineFieldNumber = 17;
    private bool isOnline_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsOnline {
      get { return isOnline_; }
      set {
        isOnline_ = value;
      }
    }

    /// <summary>Field number for the "nation" field.</summary>
    public const int NationFieldNumber = 18;
    private string nation_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nation {
      get { return nation_; }
      set {
        nation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "facebookId" field.</summary>
    public const int FacebookIdFieldNumber = 19;
    private uint facebookId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FacebookId {
      get { return facebookId_; }
      set {
        facebookId_ = value;
      }
    }

    /// <summary>Field number for the "dailyAwards" field.</summary>
    public const int DailyAwardsFieldNumber = 20;
    private global::Pk2Proto.DailyAward dailyAwards_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.DailyAward DailyAwards {
      get { return dailyAwards_; }
      set {
        dailyAwards_ = value;
      }
    }

    /// <summary>Field number for the "changleRemainTimes" field.</summary>
    public const int ChangleRemainTimesFieldNumber = 21;
    private uint changleRemainTimes_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ChangleRemainTimes {
      get { return changleRemainTimes_; }
      set {
        changleRemainTimes_ = value;
      }
    }

    /// <summary>Field number for the "inviteFightRemainTimes" field.</summary>
    public const int InviteFightRemainTimesFieldNumber = 22;
    private uint inviteFightRemainTimes_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint InviteFightRemainTimes {
      get { return inviteFightRemainTimes_; }
      set {
        inviteFightRemainTimes_ = value;
      }
    }

    /// <summary>Field number for the "lastCartasLevelId" field.</summary>
    public const int LastCartasLevelIdFieldNumber = 23;
    private uint lastCartasLevelId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint LastCartasLevelId {
      get { return lastCartasLevelId_; }
      set {
        lastCartasLevelId_ = value;
      }
    }

    /// <summary>Field number for the "currentCartaslevelId" field.</summary>
    public const int CurrentCartaslevelIdFieldNumber = 24;
    private uint currentCartaslevelId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CurrentCartaslevelId {
      get { return currentCartaslevelId_; }
      set {
        currentCartaslevelId_ = value;
      }
    }

    /// <summary>Field number for the "energyDaoju" field.</summary>
    public const int EnergyDaojuFieldNumber = 26;
    /// <summary>
    /// Field number 26, so its tag is 26 &lt;&lt; 3 = 208, which as a varint is the two bytes D0 01
    /// seen in WriteTo.
    /// </summary>
    private uint energyDaoju_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EnergyDaoju {
      get { return energyDaoju_; }
      set {
        energyDaoju_ = value;
      }
    }

    /// <summary>Field number for the "pveEnergy" field.</summary>
    public const int PveEnergyFieldNumber = 27;
    private uint pveEnergy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint PveEnergy {
      get { return pveEnergy_; }
      set {
        pveEnergy_ = value;
      }
    }

    /// <summary>Field number for the "equipedCostume" field.</summary>
    public const int EquipedCostumeFieldNumber = 28;
    private global::Pk2Proto.EquipedCostume equipedCostume_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.EquipedCostume EquipedCostume {
      get { return equipedCostume_; }
      set {
        equipedCostume_ = value;
      }
    }

    /// <summary>Field number for the "googlegamesId" field.</summary>
    public const int GooglegamesIdFieldNumber = 29;
    private string googlegamesId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GooglegamesId {
      get { return googlegamesId_; }
      set {
        googlegamesId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "gamecenterId" field.</summary>
    public const int GamecenterIdFieldNumber = 30;
    private string gamecenterId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GamecenterId {
      get { return gamecenterId_; }
      set {
        gamecenterId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "equipedJersey" field.</summary>
    public const int EquipedJerseyFieldNumber = 31;
    /// <summary>
    /// Tag 250 is 31 &lt;&lt; 3 | 2; because it is above 127 it takes two bytes as a varint, and
    /// the codec accounts for that when writing and sizing.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.JerseyRecord> _repeated_equipedJersey_codec
        = pb::FieldCodec.ForMessage(250, global::Pk2Proto.JerseyRecord.Parser);
    /// <summary>
    /// Readonly like equipDatas_, so the property returns the same list object for the life of the
    /// message.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.JerseyRecord> equipedJersey_ = new pbc::RepeatedField<global::Pk2Proto.JerseyRecord>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.JerseyRecord> EquipedJersey {
      get { return equipedJersey_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Any object that isn't a PlayerData, null included, becomes null through the as cast and so
      // compares unequal.
      return Equals(other as PlayerData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance short-circuits to true without comparing fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares field by field in field-number order and returns false at the first difference.
      if (Id != other.Id) return false;
      if (Nickname != other.Nickname) return false;
      if (HeadIcon != other.HeadIcon) return false;
      if (Gender != other.Gender) return false;
      if (Fans != other.Fans) return false;
      if (Energy != other.Energy) return false;
      if (EnergyRemainTime != other.EnergyRemainTime) return false;
      if (IsRobot != other.IsRobot) return false;
      if (RobotGrade != other.RobotGrade) return false;
      if (Diamond != other.Diamond) return false;
      if (CoinCount != other.CoinCount) return false;
      if (StadiumLv != other.StadiumLv) return false;
      // List equality checks the counts and then the elements pairwise in order, so the same items
      // in a different order are unequal.
      if(!equipDatas_.Equals(other.equipDatas_)) return false;
      // object.Equals treats two nulls as equal and null against a present message as unequal;
      // otherwise it defers to the nested message's own Equals.
      if (!object.Equals(BaseAppearance, other.BaseAppearance)) return false;
      if (!object.Equals(Attributes, other.Attributes)) return false;
      if (PingLevel != other.PingLevel) return false;
      if (IsOnline != other.IsOnline) return false;
      if (Nation != other.Nation) return false;
      if (FacebookId != other.FacebookId) return false;
      if (!object.Equals(DailyAwards, other.DailyAwards)) return false;
      if (ChangleRemainTimes != other.ChangleRemainTimes) return false;
      if (InviteFightRemainTimes != other.InviteFightRemainTimes) return false;
      if (LastCartasLevelId != other.LastCartasLevelId) return false;
      if (CurrentCartaslevelId != other.CurrentCartaslevelId) return false;
      if (EnergyDaoju != other.EnergyDaoju) return false;
      if (PveEnergy != other.PveEnergy) return false;
      if (!object.Equals(EquipedCostume, other.EquipedCostume)) return false;
      if (GooglegamesId != other.GooglegamesId) return false;
      if (GamecenterId != other.GamecenterId) return false;
      if(!equipedJersey_.Equals(other.equipedJersey_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each field that differs from its default, so a field
      // set back to zero or empty hashes the same as one never touched.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Nickname.Length != 0) hash ^= Nickname.GetHashCode();
      if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
      if (Gender.Length != 0) hash ^= Gender.GetHashCode();
      if (Fans != 0) hash ^= Fans.GetHashCode();
      if (Energy != 0) hash ^= Energy.GetHashCode();
      if (EnergyRemainTime != 0) hash ^= EnergyRemainTime.GetHashCode();
      if (IsRobot != false) hash ^= IsRobot.GetHashCode();
      if (RobotGrade != 0) hash ^= RobotGrade.GetHashCode();
      if (Diamond != 0) hash ^= Diamond.GetHashCode();
      if (CoinCount != 0) hash ^= CoinCount.GetHashCode();
      if (StadiumLv != 0) hash ^= StadiumLv.GetHashCode();
      // Lists are hashed even when empty, so they contribute on every call.
      hash ^= equipDatas_.GetHashCode();
      // Absent nested messages are skipped, matching Equals, where two nulls compare equal.
      if (baseAppearance_ != null) hash ^= BaseAppearance.GetHashCode();
      if (attributes_ != null) hash ^= Attributes.GetHashCode();
      if (PingLevel != 0) hash ^= PingLevel.GetHashCode();
      if (IsOnline != false) hash ^= IsOnline.GetHashCode();
      if (Nation.Length != 0) hash ^= Nation.GetHashCode();
      if (FacebookId != 0) hash ^= FacebookId.GetHashCode();
      if (dailyAwards_ != null) hash ^= DailyAwards.GetHashCode();
      if (ChangleRemainTimes != 0) hash ^= ChangleRemainTimes.GetHashCode();
      if (InviteFightRemainTimes != 0) hash ^= InviteFightRemainTimes.GetHashCode();
      if (LastCartasLevelId != 0) hash ^= LastCartasLevelId.GetHashCode();
      if (CurrentCartaslevelId != 0) hash ^= CurrentCartaslevelId.GetHashCode();
      if (EnergyDaoju != 0) hash ^= EnergyDaoju.GetHashCode();
      if (PveEnergy != 0) hash ^= PveEnergy.GetHashCode();
      if (equipedCostume_ != null) hash ^= EquipedCostume.GetHashCode();
      if (GooglegamesId.Length != 0) hash ^= GooglegamesId.GetHashCode();
      if (GamecenterId.Length != 0) hash ^= GamecenterId.GetHashCode();
      hash ^= equipedJersey_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for debugging and logs; it is not the wire format WriteTo
      // produces.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Emits fields in ascending field-number order, each as raw tag bytes followed by its value.
    /// Any field at its default is skipped, so an all-default message writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id != 0) {
        // Tag 8 is field 1 with wire type 0 (varint), 1 << 3 | 0. For example, Id 300 is written
        // as 08 followed by the varint bytes AC 02.
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Nickname.Length != 0) {
        // Tag 18 is 2 << 3 | 2, a length-delimited value; WriteString writes the UTF-8 byte count
        // as a varint and then the bytes.
        output.WriteRawTag(18);
        output.WriteString(Nickname);
      }
      if (HeadIcon.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(HeadIcon);
      }
      if (Gender.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Gender);
      }
      if (Fans != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(Fans);
      }
      if (Energy != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(Energy);
      }
      if (EnergyRemainTime != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(EnergyRemainTime);
      }
      if (IsRobot != false) {
        // Tag 64 is 8 << 3 | 0; the bool goes out as a one-byte varint.
        output.WriteRawTag(64);
        output.WriteBool(IsRobot);
      }
      if (RobotGrade != 0) {
        output.WriteRawTag(72);
        output.WriteUInt32(RobotGrade);
      }
      if (Diamond != 0) {
        output.WriteRawTag(80);
        output.WriteUInt32(Diamond);
      }
      if (CoinCount != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(CoinCount);
      }
      if (StadiumLv != 0) {
        output.WriteRawTag(96);
        // Tag 96 is 12 << 3 | 0; negative values take the full ten varint bytes here.
        output.WriteInt32(StadiumLv);
      }
      // Writes one tag-106 record per element and nothing for an empty list, so no emptiness check
      // is needed.
      equipDatas_.WriteTo(output, _repeated_equipDatas_codec);
      if (baseAppearance_ != null) {
        // Tag 114 is 14 << 3 | 2; WriteMessage writes the nested message's size as a varint and
        // then its fields.
        output.WriteRawTag(114);
        output.WriteMessage(BaseAppearance);
      }
      if (attributes_ != null) {
        output.WriteRawTag(122);
        output.WriteMessage(Attributes);
      }
      if (PingLevel != 0) {
        // From field 16 on, tags no longer fit in one varint byte: 16 << 3 = 128 encodes as 80 01,
        // which is why this call and the ones after it pass two bytes.
        output.WriteRawTag(128, 1);
        // The enum goes out as its underlying int value with varint encoding.
        output.WriteEnum((int) PingLevel);
      }
      if (IsOnline != false) {
        output.WriteRawTag(136, 1);
        output.WriteBool(IsOnline);
      }
      if (Nation.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(Nation);
      }
      if (FacebookId != 0) {
        output.WriteRawTag(152, 1);
        output.WriteUInt32(FacebookId);
      }
      if (dailyAwards_ != null) {
        output.WriteRawTag(162, 1);
        output.WriteMessage(DailyAwards);
      }
      if (ChangleRemainTimes != 0) {
        output.WriteRawTag(168, 1);
        output.WriteUInt32(ChangleRemainTimes);
      }
      if (InviteFightRemainTimes != 0) {
        output.WriteRawTag(176, 1);
        output.WriteUInt32(InviteFightRemainTimes);
      }
      if (LastCartasLevelId != 0) {
        output.WriteRawTag(184, 1);
        output.WriteUInt32(LastCartasLevelId);
      }
      if (CurrentCartaslevelId != 0) {
        output.WriteRawTag(192, 1);
        output.WriteUInt32(CurrentCartaslevelId);
      }
      if (EnergyDaoju != 0) {
        output.WriteRawTag(208, 1);
        output.WriteUInt32(EnergyDaoju);
      }
      if (PveEnergy != 0) {
        output.WriteRawTag(216, 1);
        output.WriteUInt32(PveEnergy);
      }
      if (equipedCostume_ != null) {
        output.WriteRawTag(226, 1);
        output.WriteMessage(EquipedCostume);
      }
      if (GooglegamesId.Length != 0) {
        output.WriteRawTag(234, 1);
        output.WriteString(GooglegamesId);
      }
      if (GamecenterId.Length != 0) {
        output.WriteRawTag(242, 1);
        output.WriteString(GamecenterId);
      }
      // Last field written; each jersey element gets its own tag-250 record.
      equipedJersey_.WriteTo(output, _repeated_equipedJersey_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must give exactly the byte count WriteTo produces, so each condition and field here
      // matches one in WriteTo; a mismatch would make the length prefix of an enclosing message
      // wrong.
      int size = 0;
      if (Id != 0) {
        // One tag byte plus the varint length; for example, Id 300 needs two varint bytes, which
        // adds 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Nickname.Length != 0) {
        // ComputeStringSize already includes the length prefix, so a Nickname of "abc" costs 1 +
        // (1 + 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nickname);
      }
      if (HeadIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HeadIcon);
      }
      if (Gender.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Gender);
      }
      if (Fans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Fans);
      }
      if (Energy != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Energy);
      }
      if (EnergyRemainTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EnergyRemainTime);
      }
      if (IsRobot != false) {
        // One tag byte plus one byte for the encoded true.
        size += 1 + 1;
      }
      if (RobotGrade != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RobotGrade);
      }
      if (Diamond != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Diamond);
      }
      if (CoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CoinCount);
      }
      if (StadiumLv != 0) {
        // ComputeInt32Size returns 10 for any negative value, which matches the sign-extended
        // encoding WriteInt32 uses.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StadiumLv);
      }
      // The codec counts the tag and the length prefix of every element, and an empty list adds 0.
      size += equipDatas_.CalculateSize(_repeated_equipDatas_codec);
      if (baseAppearance_ != null) {
        // ComputeMessageSize covers the nested message's length prefix plus its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BaseAppearance);
      }
      if (attributes_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Attributes);
      }
      if (PingLevel != 0) {
        // Two-byte tags from here on, matching the paired bytes passed to WriteRawTag in WriteTo.
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) PingLevel);
      }
      if (IsOnline != false) {
        // Two tag bytes plus one byte for the bool.
        size += 2 + 1;
      }
      if (Nation.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Nation);
      }
      if (FacebookId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(FacebookId);
      }
      if (dailyAwards_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(DailyAwards);
      }
      if (ChangleRemainTimes != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ChangleRemainTimes);
      }
      if (InviteFightRemainTimes != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(InviteFightRemainTimes);
      }
      if (LastCartasLevelId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(LastCartasLevelId);
      }
      if (CurrentCartaslevelId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CurrentCartaslevelId);
      }
      if (EnergyDaoju != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(EnergyDaoju);
      }
      if (PveEnergy != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(PveEnergy);
      }
      if (equipedCostume_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(EquipedCostume);
      }
      if (GooglegamesId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(GooglegamesId);
      }
      if (GamecenterId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(GamecenterId);
      }
      // For example, two jerseys of 4 body bytes each add 2 × (2 + 1 + 4) = 14.
      size += equipedJersey_.CalculateSize(_repeated_equipedJersey_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerData other) {
      // Merging null changes nothing.
      if (other == null) {
        return;
      }
      // Scalars and strings are copied only when the source holds a non-default value. Merging
      // therefore never resets a field to 0, false or empty; otherwise the source's value wins.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Nickname.Length != 0) {
        Nickname = other.Nickname;
      }
      if (other.HeadIcon.Length != 0) {
        HeadIcon = other.HeadIcon;
      }
      if (other.Gender.Length != 0) {
        Gender = other.Gender;
      }
      if (other.Fans != 0) {
        Fans = other.Fans;
      }
      if (other.Energy != 0) {
        Energy = other.Energy;
      }
      if (other.EnergyRemainTime != 0) {
        EnergyRemainTime = other.EnergyRemainTime;
      }
      if (other.IsRobot != false) {
        IsRobot = other.IsRobot;
      }
      if (other.RobotGrade != 0) {
        RobotGrade = other.RobotGrade;
      }
      if (other.Diamond != 0) {
        Diamond = other.Diamond;
      }
      if (other.CoinCount != 0) {
        CoinCount = other.CoinCount;
      }
      if (other.StadiumLv != 0) {
        StadiumLv = other.StadiumLv;
      }
      // Repeated fields append the source's elements after the existing ones rather than replacing
      // them, so merging the same source twice lists its elements twice.
      equipDatas_.Add(other.equipDatas_);
      if (other.baseAppearance_ != null) {
        // A missing nested message is created empty first and then merged field by field, so
        // values already in it survive unless the source overrides them.
        if (baseAppearance_ == null) {
          baseAppearance_ = new global::Pk2Proto.UsingBaseAppearance();
        }
        BaseAppearance.MergeFrom(other.BaseAppearance);
      }
      if (other.attributes_ != null) {
        if (attributes_ == null) {
          attributes_ = new global::Pk2Proto.FinalAttr();
        }
        Attributes.MergeFrom(other.Attributes);
      }
      if (other.PingLevel != 0) {
        PingLevel = other.PingLevel;
      }
      if (other.IsOnline != false) {
        IsOnline = other.IsOnline;
      }
      if (other.Nation.Length != 0) {
        Nation = other.Nation;
      }
      if (other.FacebookId != 0) {
        FacebookId = other.FacebookId;
      }
      if (other.dailyAwards_ != null) {
        if (dailyAwards_ == null) {
          dailyAwards_ = new global::Pk2Proto.DailyAward();
        }
        DailyAwards.MergeFrom(other.DailyAwards);
      }
      if (other.ChangleRemainTimes != 0) {
        ChangleRemainTimes = other.ChangleRemainTimes;
      }
      if (other.InviteFightRemainTimes != 0) {
        InviteFightRemainTimes = other.InviteFightRemainTimes;
      }
      if (other.LastCartasLevelId != 0) {
        LastCartasLevelId = other.LastCartasLevelId;
      }
      if (other.CurrentCartaslevelId != 0) {
        CurrentCartaslevelId = other.CurrentCartaslevelId;
      }
      if (other.EnergyDaoju != 0) {
        EnergyDaoju = other.EnergyDaoju;
      }
      if (other.PveEnergy != 0) {
        PveEnergy = other.PveEnergy;
      }
      if (other.equipedCostume_ != null) {
        if (equipedCostume_ == null) {
          equipedCostume_ = new global::Pk2Proto.EquipedCostume();
        }
        EquipedCostume.MergeFrom(other.EquipedCostume);
      }
      if (other.GooglegamesId.Length != 0) {
        GooglegamesId = other.GooglegamesId;
      }
      if (other.GamecenterId.Length != 0) {
        GamecenterId = other.GamecenterId;
      }
      equipedJersey_.Add(other.equipedJersey_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input. Each tag selects a field, and
      // for a scalar or string seen twice the last value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and their data dropped, so fields this class doesn't list
            // are lost on a read-then-write round trip.
            input.SkipLastField();
            break;
          case 8: {
            // Goes through the property setters, so string cases get the same null check as
            // callers do.
            Id = input.ReadUInt32();
            break;
          }
          case 18: {
            Nickname = input.ReadString();
            break;
          }
          case 26: {
            HeadIcon = input.ReadString();
            break;
          }
          case 34: {
            Gender = input.ReadString();
            break;
          }
          case 40: {
            Fans = input.ReadUInt32();
            break;
          }
          case 48: {
            Energy = input.ReadUInt32();
            break;
          }
          case 56: {
            EnergyRemainTime = input.ReadUInt32();
            break;
          }
          case 64: {
            IsRobot = input.ReadBool();
            break;
          }
          case 72: {
            RobotGrade = input.ReadUInt32();
            break;
          }
          case 80: {
            Diamond = input.ReadUInt32();
            break;
          }
          case 88: {
            CoinCount = input.ReadUInt32();
            break;
          }
          case 96: {
            StadiumLv = input.ReadInt32();
            break;
          }
          case 106: {
            // Each tag-106 record appends one parsed element to the list; earlier elements are
            // kept.
            equipDatas_.AddEntriesFrom(input, _repeated_equipDatas_codec);
            break;
          }
          case 114: {
            // Repeated occurrences of a nested message merge into the same object rather than
            // replacing it, which matches MergeFrom(PlayerData).
            if (baseAppearance_ == null) {
              baseAppearance_ = new global::Pk2Proto.UsingBaseAppearance();
            }
            input.ReadMessage(baseAppearance_);
            break;
          }
          case 122: {
            if (attributes_ == null) {
              attributes_ = new global::Pk2Proto.FinalAttr();
            }
            input.ReadMessage(attributes_);
            break;
          }
          case 128: {
            // Assigned to the backing field directly. The int is cast to the enum without a range
            // check, so numbers the enum doesn't name are kept as they are.
            pingLevel_ = (global::E_PING_LEVEL) input.ReadEnum();
            break;
          }
          case 136: {
            IsOnline = input.ReadBool();
            break;
          }
          case 146: {
            Nation = input.ReadString();
            break;
          }
          case 152: {
            FacebookId = input.ReadUInt32();
            break;
          }
          case 162: {
            if (dailyAwards_ == null) {
              dailyAwards_ = new global::Pk2Proto.DailyAward();
            }
            input.ReadMessage(dailyAwards_);
            break;
          }
          case 168: {
            ChangleRemainTimes = input.ReadUInt32();
            break;
          }
          case 176: {
            InviteFightRemainTimes = input.ReadUInt32();
            break;
          }
          case 184: {
            LastCartasLevelId = input.ReadUInt32();
            break;
          }
          case 192: {
            CurrentCartaslevelId = input.ReadUInt32();
            break;
          }
          case 208: {
            // Tag 208 stands for field 26 with wire type 0, matching the D0 01 bytes WriteTo
            // emits.
            EnergyDaoju = input.ReadUInt32();
            break;
          }
          case 216: {
            PveEnergy = input.ReadUInt32();
            break;
          }
          case 226: {
            if (equipedCostume_ == null) {
              equipedCostume_ = new global::Pk2Proto.EquipedCostume();
            }
            input.ReadMessage(equipedCostume_);
            break;
          }
          case 234: {
            GooglegamesId = input.ReadString();
            break;
          }
          case 242: {
            GamecenterId = input.ReadString();
            break;
          }
          case 250: {
            // Appends one JerseyRecord per tag-250 record, in the order they appear in the input.
            equipedJersey_.AddEntriesFrom(input, _repeated_equipedJersey_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
