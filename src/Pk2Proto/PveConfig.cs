/*
 * Holds one PVE level's configuration as a protobuf message (PveLevelConfig) and its award entries
 * as a nested message (PveAward), and converts both to and from the protobuf binary wire format.
 * Data leaves through WriteTo, with CalculateSize predicting the byte count. It comes back through
 * MergeFrom(CodedInputStream), which the static Parser drives on a fresh instance. Both directions
 * walk the fields in ascending field number and use the same tag values, so the three methods must
 * be changed together. Default values (0, false, empty string, empty list) are never written.
 * Reading a message that lacks a field therefore leaves that field at its default.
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
  /// Each scalar setter only stores the value, and each string setter also rejects null. The two
  /// award lists are exposed without setters, so callers change them in place rather than replacing
  /// them.
  /// </summary>
  public sealed class PveLevelConfig : pb::IMessage<PveLevelConfig> {
    /// <summary>
    /// The factory creates an empty instance for each parse, and MergeFrom(CodedInputStream) then
    /// fills it, so parsing starts from all-default fields.
    /// </summary>
    private static readonly pb::MessageParser<PveLevelConfig> _parser = new pb::MessageParser<PveLevelConfig>(() => new PveLevelConfig());

    /// <summary>
    ///普通关卡
    /// </summary>
    public const int LevelIdFieldNumber = 1;
    private uint levelId_;
    /// <summary>
    ///挑战难度系数
    /// </summary>
    public const int EntrySliverCupFieldNumber = 2;
    private uint entrySliverCup_;
    /// <summary>
    ///大师难度系数
    /// </summary>
    public const int EntryGoldCupFieldNumber = 3;
    private uint entryGoldCup_;
    public const int AwardFieldNumber = 4;
    /// <summary>
    ///普通首杀奖励
    /// </summary>
    public const int FirstPassAwardFieldNumber = 5;
    public const int BaseFieldNumber = 6;
    private uint base_;
    /// <summary>
    ///是否开启移动瞄点
    /// </summary>
    public const int MovingAimFieldNumber = 7;
    private bool movingAim_;
    /// <summary>
    ///固定瞄点位置
    /// </summary>
    public const int FixedAimFieldNumber = 8;
    private uint fixedAim_;
    /// <summary>
    ///叠加瞄点数量
    /// </summary>
    public const int MultipleAimFieldNumber = 9;
    private uint multipleAim_;
    /// <summary>
    ///瞄点放大倍数
    /// </summary>
    public const int BigGoalFieldNumber = 10;
    /// <summary>
    /// A float is encoded as four fixed bytes rather than a varint, so its tag carries wire type 5
    /// (10 &lt;&lt; 3 | 5 = 85).
    /// </summary>
    private float bigGoal_;
    /// <summary>
    ///产生控制瞄点
    /// </summary>
    public const int ControlAimFieldNumber = 11;
    private uint controlAim_;
    public const int MorePointFieldNumber = 12;
    private uint morePoint_;
    /// <summary>
    ///falseBoss起始隐身积分点
    /// </summary>
    public const int HidePointFieldNumber = 13;
    private uint hidePoint_;
    public const int LimitPointFieldNumber = 14;
    private uint limitPoint_;
    /// <summary>
    ///Boss AI难度调节
    /// </summary>
    public const int BossAiFieldNumber = 15;
    private uint bossAi_;
    /// <summary>
    ///falseboss类型
    /// </summary>
    public const int BossItemFieldNumber = 16;
    /// <summary>
    ///限制禁用boss路线
    /// </summary>
    public const int LimitItemFieldNumber = 17;
    /// <summary>
    ///Boss拍死圈数
    /// </summary>
    public const int StadiumNumFieldNumber = 18;
    private uint stadiumNum_;
    /// <summary>
    ///地图内置漩涡
    /// </summary>
    public const int CycloneFieldNumber = 19;
    /// <summary>
    ///自爆点数量与方位
    /// </summary>
    public const int SpotFieldNumber = 20;
    /// <summary>
    ///固定路线的固定分值目标
    /// </summary>
    public const int JamItemFieldNumber = 21;
    /// <summary>
    ///随机目标权重
    /// </summary>
    public const int RandomItemFieldNumber = 22;
    /// <summary>
    ///关卡介绍
    /// </summary>
    public const int InfoFieldNumber = 23;
    /// <summary>
    ///boss关卡id
    /// </summary>
    public const int BossIdFieldNumber = 24;
    private uint bossId_;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2, length-delimited (4 &lt;&lt; 3 | 2). Each PveAward is
    /// written and read as its own length-prefixed block.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.PveAward> _repeated_award_codec
        = pb::FieldCodec.ForMessage(34, global::Pk2Proto.PveAward.Parser);
    /// <summary>
    /// Tag 42 is field 5 with wire type 2 (5 &lt;&lt; 3 | 2), the same encoding as Award but for
    /// the first-pass list.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.PveAward> _repeated_firstPassAward_codec
        = pb::FieldCodec.ForMessage(42, global::Pk2Proto.PveAward.Parser);
    /// <summary>
    /// The readonly list is created once per instance and never reassigned outside the copy
    /// constructor. Merging and parsing append to it instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.PveAward> award_ = new pbc::RepeatedField<global::Pk2Proto.PveAward>();
    private readonly pbc::RepeatedField<global::Pk2Proto.PveAward> firstPassAward_ = new pbc::RepeatedField<global::Pk2Proto.PveAward>();
    /// <summary>
    /// The string fields start as "" instead of null, which lets Equals, GetHashCode, WriteTo and
    /// CalculateSize read .Length without a null check.
    /// </summary>
    private string bossItem_ = "";
    private string limitItem_ = "";
    private string cyclone_ = "";
    private string spot_ = "";
    private string jamItem_ = "";
    private string randomItem_ = "";
    private string info_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveLevelConfig() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveLevelConfig(PveLevelConfig other) : this() {
      // Scalars and strings are copied by value or reference. Strings are immutable, so sharing
      // them between the two instances is harmless.
      levelId_ = other.levelId_;
      entrySliverCup_ = other.entrySliverCup_;
      entryGoldCup_ = other.entryGoldCup_;
      // The lists are cloned rather than assigned, so adding to or removing from the copy's Award
      // does not change the source's list.
      award_ = other.award_.Clone();
      firstPassAward_ = other.firstPassAward_.Clone();
      base_ = other.base_;
      movingAim_ = other.movingAim_;
      fixedAim_ = other.fixedAim_;
      multipleAim_ = other.multipleAim_;
      bigGoal_ = other.bigGoal_;
      controlAim_ = other.controlAim_;
      morePoint_ = other.morePoint_;
      hidePoint_ = other.hidePoint_;
      limitPoint_ = other.limitPoint_;
      bossAi_ = other.bossAi_;
      bossItem_ = other.bossItem_;
      limitItem_ = other.limitItem_;
      stadiumNum_ = other.stadiumNum_;
      cyclone_ = other.cyclone_;
      spot_ = other.spot_;
      jamItem_ = other.jamItem_;
      randomItem_ = other.randomItem_;
      info_ = other.info_;
      bossId_ = other.bossId_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PveLevelConfig> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the entry at index 1 of the message list in PveReflection.Descriptor. The index
      // must stay in step with the order of message types held there.
      get { return global::Pk2Proto.PveReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveLevelConfig Clone() {
      // Goes through the copy constructor, so the clone gets its own award lists.
      return new PveLevelConfig(this);
    }

    /// <summary>
    ///普通关卡
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint LevelId {
      get { return levelId_; }
      set {
        levelId_ = value;
      }
    }

    /// <summary>
    ///挑战难度系数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EntrySliverCup {
      get { return entrySliverCup_; }
      set {
        entrySliverCup_ = value;
      }
    }

    /// <summary>
    ///大师难度系数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EntryGoldCup {
      get { return entryGoldCup_; }
      set {
        entryGoldCup_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.PveAward> Award {
      // There is no setter: to replace the contents, clear this list and add to it.
      get { return award_; }
    }

    /// <summary>
    ///普通首杀奖励
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.PveAward> FirstPassAward {
      get { return firstPassAward_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Base {
      get { return base_; }
      set {
        base_ = value;
      }
    }

    /// <summary>
    ///是否开启移动瞄点
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool MovingAim {
      get { return movingAim_; }
      set {
        movingAim_ = value;
      }
    }

    /// <summary>
    ///固定瞄点位置
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FixedAim {
      get { return fixedAim_; }
      set {
        fixedAim_ = value;
      }
    }

    /// <summary>
    ///叠加瞄点数量
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MultipleAim {
      get { return multipleAim_; }
      set {
        multipleAim_ = value;
      }
    }

    /// <summary>
    ///瞄点放大倍数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float BigGoal {
      get { return bigGoal_; }
      set {
        bigGoal_ = value;
      }
    }

    /// <summary>
    ///产生控制瞄点
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ControlAim {
      get { return controlAim_; }
      set {
        controlAim_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MorePoint {
      get { return morePoint_; }
      set {
        morePoint_ = value;
      }
    }

    /// <summary>
    ///falseBoss起始隐身积分点
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint HidePoint {
      get { return hidePoint_; }
      set {
        hidePoint_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint LimitPoint {
      get { return limitPoint_; }
      set {
        limitPoint_ = value;
      }
    }

    /// <summary>
    ///Boss AI难度调节
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint BossAi {
      get { return bossAi_; }
      set {
        bossAi_ = value;
      }
    }

    /// <summary>
    ///falseboss类型
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BossItem {
      get { return bossItem_; }
      set {
        // ProtoPreconditions.CheckNotNull throws ArgumentNullException on null. Assign "" to clear
        // the field, which also keeps it off the wire.
        bossItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    ///限制禁用boss路线
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LimitItem {
      get { return limitItem_; }
      set {
        limitItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    ///Boss拍死圈数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint StadiumNum {
      get { return stadiumNum_; }
      set {
        stadiumNum_ = value;
      }
    }

    /// <summary>
    ///地图内置漩涡
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Cyclone {
      get { return cyclone_; }
      set {
        cyclone_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    ///自爆点数量与方位
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Spot {
      get { return spot_; }
      set {
        spot_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    ///固定路线的固定分值目标
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string JamItem {
      get { return jamItem_; }
      set {
        jamItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    ///随机目标权重
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RandomItem {
      get { return randomItem_; }
      set {
        randomItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    ///关卡介绍
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Info {
      get { return info_; }
      set {
        info_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    ///boss关卡id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint BossId {
      get { return bossId_; }
      set {
        bossId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-PveLevelConfig argument becomes null through `as`, and the typed overload then
      // returns false.
      return Equals(other as PveLevelConfig);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PveLevelConfig other) {
      // Null is never equal to an instance.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance is equal to itself without comparing any field.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (LevelId != other.LevelId) return false;
      if (EntrySliverCup != other.EntrySliverCup) return false;
      if (EntryGoldCup != other.EntryGoldCup) return false;
      // RepeatedField equality compares the counts and then each element in order. The same awards
      // listed in a different order make the messages unequal.
      if (!award_.Equals(other.award_)) return false;
      if (!firstPassAward_.Equals(other.firstPassAward_)) return false;
      if (Base != other.Base) return false;
      if (MovingAim != other.MovingAim) return false;
      if (FixedAim != other.FixedAim) return false;
      if (MultipleAim != other.MultipleAim) return false;
      if (BigGoal != other.BigGoal) return false;
      if (ControlAim != other.ControlAim) return false;
      if (MorePoint != other.MorePoint) return false;
      if (HidePoint != other.HidePoint) return false;
      if (LimitPoint != other.LimitPoint) return false;
      if (BossAi != other.BossAi) return false;
      if (BossItem != other.BossItem) return false;
      if (LimitItem != other.LimitItem) return false;
      if (StadiumNum != other.StadiumNum) return false;
      if (Cyclone != other.Cyclone) return false;
      if (Spot != other.Spot) return false;
      if (JamItem != other.JamItem) return false;
      if (RandomItem != other.RandomItem) return false;
      if (Info != other.Info) return false;
      if (BossId != other.BossId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default. A field left
      // at 0 or "" contributes nothing, which matches Equals treating unset and default as the
      // same.
      int hash = 1;
      if (LevelId != 0) hash ^= LevelId.GetHashCode();
      if (EntrySliverCup != 0) hash ^= EntrySliverCup.GetHashCode();
      if (EntryGoldCup != 0) hash ^= EntryGoldCup.GetHashCode();
      // The list hashes are mixed in unconditionally, since an empty list simply contributes its
      // own hash.
      hash ^= award_.GetHashCode();
      hash ^= firstPassAward_.GetHashCode();
      if (Base != 0) hash ^= Base.GetHashCode();
      if (MovingAim != false) hash ^= MovingAim.GetHashCode();
      if (FixedAim != 0) hash ^= FixedAim.GetHashCode();
      if (MultipleAim != 0) hash ^= MultipleAim.GetHashCode();
      if (BigGoal != 0F) hash ^= BigGoal.GetHashCode();
      if (ControlAim != 0) hash ^= ControlAim.GetHashCode();
      if (MorePoint != 0) hash ^= MorePoint.GetHashCode();
      if (HidePoint != 0) hash ^= HidePoint.GetHashCode();
      if (LimitPoint != 0) hash ^= LimitPoint.GetHashCode();
      if (BossAi != 0) hash ^= BossAi.GetHashCode();
      if (BossItem.Length != 0) hash ^= BossItem.GetHashCode();
      if (LimitItem.Length != 0) hash ^= LimitItem.GetHashCode();
      if (StadiumNum != 0) hash ^= StadiumNum.GetHashCode();
      if (Cyclone.Length != 0) hash ^= Cyclone.GetHashCode();
      if (Spot.Length != 0) hash ^= Spot.GetHashCode();
      if (JamItem.Length != 0) hash ^= JamItem.GetHashCode();
      if (RandomItem.Length != 0) hash ^= RandomItem.GetHashCode();
      if (Info.Length != 0) hash ^= Info.GetHashCode();
      if (BossId != 0) hash ^= BossId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON rendering for logs and debugging. It is not meant to be parsed back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written as a tag followed by its value, and only when it differs from its
      // default. Fields are written in ascending field number, so CalculateSize and the parser see
      // the same layout.
      if (LevelId != 0) {
        // Tag 8 is field 1 with wire type 0, a varint (1 << 3 | 0).
        output.WriteRawTag(8);
        output.WriteUInt32(LevelId);
      }
      if (EntrySliverCup != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(EntrySliverCup);
      }
      if (EntryGoldCup != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(EntryGoldCup);
      }
      // Awards sit between fields 3 and 6 to keep field-number order. Each element is written with
      // tag 34, and an empty list writes nothing.
      award_.WriteTo(output, _repeated_award_codec);
      firstPassAward_.WriteTo(output, _repeated_firstPassAward_codec);
      if (Base != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(Base);
      }
      if (MovingAim != false) {
        output.WriteRawTag(56);
        output.WriteBool(MovingAim);
      }
      if (FixedAim != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(FixedAim);
      }
      if (MultipleAim != 0) {
        output.WriteRawTag(72);
        output.WriteUInt32(MultipleAim);
      }
      if (BigGoal != 0F) {
        // 85 is BigGoal's fixed-32 tag, and WriteFloat always emits exactly four bytes.
        output.WriteRawTag(85);
        output.WriteFloat(BigGoal);
      }
      if (ControlAim != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(ControlAim);
      }
      if (MorePoint != 0) {
        output.WriteRawTag(96);
        output.WriteUInt32(MorePoint);
      }
      if (HidePoint != 0) {
        output.WriteRawTag(104);
        output.WriteUInt32(HidePoint);
      }
      if (LimitPoint != 0) {
        output.WriteRawTag(112);
        output.WriteUInt32(LimitPoint);
      }
      if (BossAi != 0) {
        output.WriteRawTag(120);
        output.WriteUInt32(BossAi);
      }
      if (BossItem.Length != 0) {
        // Field 16 and above no longer fit in a one-byte tag. 16 << 3 | 2 = 130, which as a varint
        // is the two bytes 130, 1.
        output.WriteRawTag(130, 1);
        output.WriteString(BossItem);
      }
      if (LimitItem.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(LimitItem);
      }
      if (StadiumNum != 0) {
        output.WriteRawTag(144, 1);
        output.WriteUInt32(StadiumNum);
      }
      if (Cyclone.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(Cyclone);
      }
      if (Spot.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(Spot);
      }
      if (JamItem.Length != 0) {
        output.WriteRawTag(170, 1);
        output.WriteString(JamItem);
      }
      if (RandomItem.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(RandomItem);
      }
      if (Info.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(Info);
      }
      if (BossId != 0) {
        // 24 << 3 | 0 = 192, written as the varint bytes 192, 1.
        output.WriteRawTag(192, 1);
        output.WriteUInt32(BossId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must add up exactly the bytes WriteTo emits. Fields 1 to 15 cost one tag byte and fields
      // 16 to 24 cost two, plus the value's own size. For example, LevelId = 300 adds 1 + 2 = 3
      // bytes, because 300 needs a two-byte varint.
      int size = 0;
      if (LevelId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LevelId);
      }
      if (EntrySliverCup != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EntrySliverCup);
      }
      if (EntryGoldCup != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EntryGoldCup);
      }
      size += award_.CalculateSize(_repeated_award_codec);
      size += firstPassAward_.CalculateSize(_repeated_firstPassAward_codec);
      if (Base != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Base);
      }
      if (MovingAim != false) {
        // A true bool is one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (FixedAim != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FixedAim);
      }
      if (MultipleAim != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MultipleAim);
      }
      if (BigGoal != 0F) {
        // A float is one tag byte plus four fixed value bytes, whatever its value.
        size += 1 + 4;
      }
      if (ControlAim != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ControlAim);
      }
      if (MorePoint != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MorePoint);
      }
      if (HidePoint != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(HidePoint);
      }
      if (LimitPoint != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LimitPoint);
      }
      if (BossAi != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(BossAi);
      }
      if (BossItem.Length != 0) {
        // Two tag bytes plus ComputeStringSize, which counts the length prefix and the UTF-8
        // bytes. "abc" costs 2 + 1 + 3 = 6.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(BossItem);
      }
      if (LimitItem.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(LimitItem);
      }
      if (StadiumNum != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(StadiumNum);
      }
      if (Cyclone.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Cyclone);
      }
      if (Spot.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Spot);
      }
      if (JamItem.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(JamItem);
      }
      if (RandomItem.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(RandomItem);
      }
      if (Info.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Info);
      }
      if (BossId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(BossId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PveLevelConfig other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // A scalar is copied only when the source's value is non-default. For example, with
      // this.Base = 5 and other.Base = 0, Base stays 5, so a merge can never reset a field to zero
      // or "".
      if (other.LevelId != 0) {
        LevelId = other.LevelId;
      }
      if (other.EntrySliverCup != 0) {
        EntrySliverCup = other.EntrySliverCup;
      }
      if (other.EntryGoldCup != 0) {
        EntryGoldCup = other.EntryGoldCup;
      }
      // The lists are appended, not replaced. Merging a message with two awards into one with
      // three leaves five.
      award_.Add(other.award_);
      firstPassAward_.Add(other.firstPassAward_);
      if (other.Base != 0) {
        Base = other.Base;
      }
      if (other.MovingAim != false) {
        MovingAim = other.MovingAim;
      }
      if (other.FixedAim != 0) {
        FixedAim = other.FixedAim;
      }
      if (other.MultipleAim != 0) {
        MultipleAim = other.MultipleAim;
      }
      if (other.BigGoal != 0F) {
        BigGoal = other.BigGoal;
      }
      if (other.ControlAim != 0) {
        ControlAim = other.ControlAim;
      }
      if (other.MorePoint != 0) {
        MorePoint = other.MorePoint;
      }
      if (other.HidePoint != 0) {
        HidePoint = other.HidePoint;
      }
      if (other.LimitPoint != 0) {
        LimitPoint = other.LimitPoint;
      }
      if (other.BossAi != 0) {
        BossAi = other.BossAi;
      }
      if (other.BossItem.Length != 0) {
        BossItem = other.BossItem;
      }
      if (other.LimitItem.Length != 0) {
        LimitItem = other.LimitItem;
      }
      if (other.StadiumNum != 0) {
        StadiumNum = other.StadiumNum;
      }
      if (other.Cyclone.Length != 0) {
        Cyclone = other.Cyclone;
      }
      if (other.Spot.Length != 0) {
        Spot = other.Spot;
      }
      if (other.JamItem.Length != 0) {
        JamItem = other.JamItem;
      }
      if (other.RandomItem.Length != 0) {
        RandomItem = other.RandomItem;
      }
      if (other.Info.Length != 0) {
        Info = other.Info;
      }
      if (other.BossId != 0) {
        BossId = other.BossId;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Tags may arrive in any
      // order and may repeat.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // An unrecognised tag is skipped according to its wire type. The instance keeps no
            // store of unknown fields, so those bytes are dropped and are absent when the message
            // is written again.
            input.SkipLastField();
            break;
          case 8: {
            // A scalar that appears more than once in the input takes its last value.
            LevelId = input.ReadUInt32();
            break;
          }
          case 16: {
            EntrySliverCup = input.ReadUInt32();
            break;
          }
          case 24: {
            EntryGoldCup = input.ReadUInt32();
            break;
          }
          case 34: {
            // Each tag-34 occurrence reads one length-delimited PveAward and appends it, so awards
            // accumulate across occurrences and onto any existing entries.
            award_.AddEntriesFrom(input, _repeated_award_codec);
            break;
          }
          case 42: {
            firstPassAward_.AddEntriesFrom(input, _repeated_firstPassAward_codec);
            break;
          }
          case 48: {
            Base = input.ReadUInt32();
            break;
          }
          case 56: {
            MovingAim = input.ReadBool();
            break;
          }
          case 64: {
            FixedAim = input.ReadUInt32();
            break;
          }
          case 72: {
            MultipleAim = input.ReadUInt32();
            break;
          }
          case 85: {
            // Reads exactly four bytes, matching the fixed-32 wire type carried by tag 85.
            BigGoal = input.ReadFloat();
            break;
          }
          case 88: {
            ControlAim = input.ReadUInt32();
            break;
          }
          case 96: {
            MorePoint = input.ReadUInt32();
            break;
          }
          case 104: {
            HidePoint = input.ReadUInt32();
            break;
          }
          case 112: {
            LimitPoint = input.ReadUInt32();
            break;
          }
          case 120: {
            BossAi = input.ReadUInt32();
            break;
          }
          case 130: {
            // ReadTag returns the full decoded tag value, so the two bytes 130, 1 arrive here as
            // the single number 130 (field 16, length-delimited).
            BossItem = input.ReadString();
            break;
          }
          case 138: {
            LimitItem = input.ReadString();
            break;
          }
          case 144: {
            StadiumNum = input.ReadUInt32();
            break;
          }
          case 154: {
            Cyclone = input.ReadString();
            break;
          }
          case 162: {
            Spot = input.ReadString();
            break;
          }
          case 170: {
            JamItem = input.ReadString();
            break;
          }
          case 178: {
            RandomItem = input.ReadString();
            break;
          }
          case 186: {
            Info = input.ReadString();
            break;
          }
          case 192: {
            // 192 is the decoded two-byte tag for field 24, varint.
            BossId = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// One award entry, holding a GlobalId and a Count, each stored as an unsigned varint.
  /// PveLevelConfig reads and writes it as a length-delimited element of its Award and
  /// FirstPassAward lists. It follows the same rules: defaults are omitted, and later values
  /// override earlier ones.
  /// </summary>
  public sealed class PveAward : pb::IMessage<PveAward> {
    private static readonly pb::MessageParser<PveAward> _parser = new pb::MessageParser<PveAward>(() => new PveAward());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveAward() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveAward(PveAward other) : this() {
      // Both fields are plain uints, so copying them fully separates the clone from the source.
      globalId_ = other.globalId_;
      count_ = other.count_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PveAward> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 in PveReflection's message list. It depends on the same ordering as
      // PveLevelConfig's index 1.
      get { return global::Pk2Proto.PveReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveAward Clone() {
      return new PveAward(this);
    }

    /// <summary>
    /// Field 1 is encoded as tag 8, varint.
    /// </summary>
    public const int GlobalIdFieldNumber = 1;
    private uint globalId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GlobalId {
      get { return globalId_; }
      set {
        globalId_ = value;
      }
    }

    /// <summary>
    /// Field 2 is encoded as tag 16 (2 &lt;&lt; 3 | 0), varint.
    /// </summary>
    public const int CountFieldNumber = 2;
    private uint count_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PveAward);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PveAward other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two awards are equal when GlobalId and Count both match. This is also what the list
      // comparison in PveLevelConfig.Equals relies on.
      if (GlobalId != other.GlobalId) return false;
      if (Count != other.Count) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Starts at 1 and XORs in only the non-zero fields. An award with both fields at 0 hashes to
      // 1.
      if (GlobalId != 0) hash ^= GlobalId.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (GlobalId != 0) {
        // An award with both fields at 0 writes no bytes. Inside a list it still appears as tag 34
        // with length 0.
        output.WriteRawTag(8);
        output.WriteUInt32(GlobalId);
      }
      if (Count != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Count);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GlobalId != 0) {
        // For example, GlobalId = 1000 and Count = 1 give (1 + 2) + (1 + 1) = 5 bytes, since 1000
        // needs two varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(GlobalId);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Count);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PveAward other) {
      if (other == null) {
        return;
      }
      // Zero values in the source never overwrite, so merging cannot clear GlobalId or Count.
      if (other.GlobalId != 0) {
        GlobalId = other.GlobalId;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Stops when ReadTag returns 0. When this award is parsed as a list element, that happens at
      // the end of its length-limited block.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and discarded, as in PveLevelConfig.
            input.SkipLastField();
            break;
          case 8: {
            GlobalId = input.ReadUInt32();
            break;
          }
          case 16: {
            Count = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  #endregion
}

#endregion Designer generated code
