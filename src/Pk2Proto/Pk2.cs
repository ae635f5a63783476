/*
 * Defines two protocol-buffer messages. StartKeepingMsg carries two integers, an integer list, a
 * flag, and optional nested RoundData and MsgVector3 values. RoundData bundles one round's
 * shooting, keeping, skill, emoji, move and item data. Each class pairs a shared parser with a
 * deep-copy constructor, value equality and three wire methods. CalculateSize and WriteTo walk the
 * fields in field-number order and skip the same defaults, and MergeFrom(CodedInputStream) reads
 * back what WriteTo writes, tag by tag. StartKeepingMsg nests a RoundData, so sizing, writing and
 * merging it recurse into RoundData's own methods.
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
/// 守门信息
/// </summary>
[echoserver.Attributes.MessageId(OPCODE_GAME.OpStartGoalkeeping)]
public sealed class StartKeepingMsg : pb::IMessage<StartKeepingMsg> {
  /// <summary>
  /// The parser's factory supplies a fresh empty instance for each parse, which is then filled
  /// through MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<StartKeepingMsg> _parser = new pb::MessageParser<StartKeepingMsg>(() => new StartKeepingMsg());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StartKeepingMsg() {
  }

  /// <summary>
  /// Makes a deep copy. Scalars are copied by value, the list is cloned, and each nested message is
  /// cloned only when present, so the copy shares no mutable object with the source and null
  /// sub-messages stay null.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StartKeepingMsg(StartKeepingMsg other) : this() {
    shooterPos_ = other.shooterPos_;
    rseed_ = other.rseed_;
    myAtts_ = other.myAtts_.Clone();
    haveRobotData_ = other.haveRobotData_;
    OppRobotData = other.oppRobotData_ != null ? other.OppRobotData.Clone() : null;
    MyWindDir = other.myWindDir_ != null ? other.MyWindDir.Clone() : null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<StartKeepingMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 4 selects this type from the GameCoreReflection file descriptor's message list. It has
    // to match the message's position there, or reflection and diagnostic formatting would
    // describe the wrong type.
    get { return global::Pk2Proto.GameCoreReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StartKeepingMsg Clone() {
    return new StartKeepingMsg(this);
  }

  /// <summary>
  /// Field 1 is a varint int32. Zero is the default and is neither written nor merged, so zero and
  /// unset cannot be told apart on the wire.
  /// </summary>
  public const int ShooterPosFieldNumber = 1;
  private int shooterPos_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ShooterPos {
    get { return shooterPos_; }
    set {
      shooterPos_ = value;
    }
  }

  /// <summary>
  /// Field 2 follows the same zero-is-absent rule as ShooterPos.
  /// </summary>
  public const int RseedFieldNumber = 2;
  private int rseed_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Rseed {
    get { return rseed_; }
    set {
      rseed_ = value;
    }
  }

  public const int MyAttsFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 with wire type 2, so the list is written packed: one tag, a byte length,
  /// then every value as a varint. A negative value takes ten bytes, since int32 varints are
  /// sign-extended.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_myAtts_codec
      = pb::FieldCodec.ForInt32(26);
  /// <summary>
  /// The field is readonly and the property has no setter, so callers change entries in place
  /// rather than swapping the list.
  /// </summary>
  private readonly pbc::RepeatedField<int> myAtts_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> MyAtts {
    get { return myAtts_; }
  }

  /// <summary>
  /// Field 4 is a bool, and only true is written, as one tag byte plus one value byte.
  /// </summary>
  public const int HaveRobotDataFieldNumber = 4;
  private bool haveRobotData_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HaveRobotData {
    get { return haveRobotData_; }
    set {
      haveRobotData_ = value;
    }
  }

  /// <summary>
  /// Field 5 is an optional nested RoundData. Null means absent and is skipped on write, while a
  /// present but empty instance is still written as a zero-length message.
  /// </summary>
  public const int OppRobotDataFieldNumber = 5;
  private RoundData oppRobotData_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RoundData OppRobotData {
    get { return oppRobotData_; }
    set {
      oppRobotData_ = value;
    }
  }

  /// <summary>
  /// Field 6 is an optional MsgVector3 with the same null-is-absent rule.
  /// </summary>
  public const int MyWindDirFieldNumber = 6;
  private MsgVector3 myWindDir_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MsgVector3 MyWindDir {
    get { return myWindDir_; }
    set {
      myWindDir_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as StartKeepingMsg);
  }

  /// <summary>
  /// Compares field by field. The list compares element by element in order. Nested messages go
  /// through object.Equals, so two nulls match, but null against an empty instance does not.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(StartKeepingMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ShooterPos != other.ShooterPos) return false;
    if (Rseed != other.Rseed) return false;
    if(!myAtts_.Equals(other.myAtts_)) return false;
    if (HaveRobotData != other.HaveRobotData) return false;
    if (!object.Equals(OppRobotData, other.OppRobotData)) return false;
    if (!object.Equals(MyWindDir, other.MyWindDir)) return false;
    return true;
  }

  /// <summary>
  /// Starts at 1 and XORs in the hash of each non-default scalar and non-null message, so equal
  /// messages hash equal. The list is always mixed in, even when empty.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (ShooterPos != 0) hash ^= ShooterPos.GetHashCode();
    if (Rseed != 0) hash ^= Rseed.GetHashCode();
    hash ^= myAtts_.GetHashCode();
    if (HaveRobotData != false) hash ^= HaveRobotData.GetHashCode();
    if (oppRobotData_ != null) hash ^= OppRobotData.GetHashCode();
    if (myWindDir_ != null) hash ^= MyWindDir.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes fields in ascending field number. Each tag byte is the field number shifted left three
  /// bits plus the wire type: 8 and 16 are fields 1 and 2 as varints, 32 is field 4 as a varint,
  /// and 42 and 50 are fields 5 and 6 length-delimited. Skipped defaults here must match the ones
  /// CalculateSize skips, since callers size the buffer from it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (ShooterPos != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(ShooterPos);
    }
    if (Rseed != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Rseed);
    }
    // An empty list writes nothing; otherwise one packed block goes out under tag 26.
    myAtts_.WriteTo(output, _repeated_myAtts_codec);
    if (HaveRobotData != false) {
      output.WriteRawTag(32);
      output.WriteBool(HaveRobotData);
    }
    if (oppRobotData_ != null) {
      output.WriteRawTag(42);
      // WriteMessage writes the nested length prefix and then its bytes, so even an empty nested
      // RoundData costs two bytes.
      output.WriteMessage(OppRobotData);
    }
    if (myWindDir_ != null) {
      output.WriteRawTag(50);
      output.WriteMessage(MyWindDir);
    }
  }

  /// <summary>
  /// Mirrors WriteTo branch for branch. Every tag fits in one byte because all field numbers are
  /// below 16, hence the leading 1. For example, ShooterPos 300 encodes as the varint AC 02, so
  /// that field adds 1 + 2 = 3 bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (ShooterPos != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ShooterPos);
    }
    if (Rseed != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rseed);
    }
    size += myAtts_.CalculateSize(_repeated_myAtts_codec);
    if (HaveRobotData != false) {
      // One tag byte plus one byte for the encoded true.
      size += 1 + 1;
    }
    if (oppRobotData_ != null) {
      // ComputeMessageSize counts the nested length prefix plus the nested CalculateSize result,
      // recursing into RoundData.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(OppRobotData);
    }
    if (myWindDir_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(MyWindDir);
    }
    return size;
  }

  /// <summary>
  /// Overlays other onto this message. Non-default scalars overwrite, lists append, and nested
  /// messages merge recursively. A zero or false in other leaves the current value, so merging can
  /// set a scalar but never clear it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(StartKeepingMsg other) {
    if (other == null) {
      return;
    }
    if (other.ShooterPos != 0) {
      ShooterPos = other.ShooterPos;
    }
    if (other.Rseed != 0) {
      Rseed = other.Rseed;
    }
    // Appends rather than replaces, and duplicates are kept: merging [2] into [1, 2] yields [1, 2,
    // 2].
    myAtts_.Add(other.myAtts_);
    if (other.HaveRobotData != false) {
      HaveRobotData = other.HaveRobotData;
    }
    if (other.oppRobotData_ != null) {
      // Creates an empty target first, so other's nested fields are copied into this message's own
      // instance instead of the reference being shared.
      if (oppRobotData_ == null) {
        oppRobotData_ = new global::Pk2Proto.RoundData();
      }
      OppRobotData.MergeFrom(other.OppRobotData);
    }
    if (other.myWindDir_ != null) {
      if (myWindDir_ == null) {
        myWindDir_ = new global::Pk2Proto.MsgVector3();
      }
      MyWindDir.MergeFrom(other.MyWindDir);
    }
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of input. A field seen twice follows the merge
  /// rules: the last scalar wins, nested messages merge into the existing instance, and list
  /// entries accumulate.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags are skipped and not retained, so a round trip through this class drops
          // any fields it has no case for.
          input.SkipLastField();
          break;
        case 8: {
          ShooterPos = input.ReadInt32();
          break;
        }
        case 16: {
          Rseed = input.ReadInt32();
          break;
        }
        // Both encodings of field 3 are accepted: 26 for a packed block and 24 for a single
        // unpacked varint, so either writer style parses.
        case 26:
        case 24: {
          myAtts_.AddEntriesFrom(input, _repeated_myAtts_codec);
          break;
        }
        case 32: {
          HaveRobotData = input.ReadBool();
          break;
        }
        case 42: {
          // Reuses an existing nested instance, so parsing into a message that already holds
          // OppRobotData merges into it rather than replacing it.
          if (oppRobotData_ == null) {
            oppRobotData_ = new global::Pk2Proto.RoundData();
          }
          input.ReadMessage(oppRobotData_);
          break;
        }
        case 50: {
          if (myWindDir_ == null) {
            myWindDir_ = new global::Pk2Proto.MsgVector3();
          }
          input.ReadMessage(myWindDir_);
          break;
        }
      }
    }
  }
}

/// <summary>
/// 每回合请求体
/// </summary>
public sealed class RoundData : pb::IMessage<RoundData> {
  private static readonly pb::MessageParser<RoundData> _parser = new pb::MessageParser<RoundData>(() => new RoundData());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RoundData() {
  }

  /// <summary>
  /// Makes a deep copy. The four lists are cloned, and each of the five optional nested messages is
  /// cloned when present and left null otherwise.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RoundData(RoundData other) : this() {
    isKeeper_ = other.isKeeper_;
    ShootingParas = other.shootingParas_ != null ? other.ShootingParas.Clone() : null;
    shooteruseSkillMsgs_ = other.shooteruseSkillMsgs_.Clone();
    keeperuseSkillMsgs_ = other.keeperuseSkillMsgs_.Clone();
    useEmojis_ = other.useEmojis_.Clone();
    moveSteps_ = other.moveSteps_.Clone();
    kickSpot_ = other.kickSpot_;
    ShooterSeletedItem = other.shooterSeletedItem_ != null ? other.ShooterSeletedItem.Clone() : null;
    KeeperSeletedItem = other.keeperSeletedItem_ != null ? other.KeeperSeletedItem.Clone() : null;
    WinDir = other.winDir_ != null ? other.WinDir.Clone() : null;
    GKeeping = other.gKeeping_ != null ? other.GKeeping.Clone() : null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<RoundData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 5 must match this type's position in the file descriptor's message list.
    get { return global::Pk2Proto.GameCoreReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RoundData Clone() {
    return new RoundData(this);
  }

  /// <summary>
  /// Field 1 is a bool, and only true goes on the wire.
  /// </summary>
  public const int IsKeeperFieldNumber = 1;
  private bool isKeeper_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsKeeper {
    get { return isKeeper_; }
    set {
      isKeeper_ = value;
    }
  }

  /// <summary>
  /// Field 2 is an optional nested message under tag 18, which is field 2 with wire type 2.
  /// </summary>
  public const int ShootingParasFieldNumber = 2;
  private SyncShootingCmdMsg shootingParas_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SyncShootingCmdMsg ShootingParas {
    get { return shootingParas_; }
    set {
      shootingParas_ = value;
    }
  }

  public const int ShooteruseSkillMsgsFieldNumber = 3;
  /// <summary>
  /// Message lists cannot be packed, so each UseSkillMsg element is written as its own
  /// length-prefixed record under tag 26. Field 4 does the same under tag 34.
  /// </summary>
  private static readonly pb::FieldCodec<global::Pk2Proto.UseSkillMsg> _repeated_shooteruseSkillMsgs_codec
      = pb::FieldCodec.ForMessage(26, global::Pk2Proto.UseSkillMsg.Parser);
  private readonly pbc::RepeatedField<global::Pk2Proto.UseSkillMsg> shooteruseSkillMsgs_ = new pbc::RepeatedField<global::Pk2Proto.UseSkillMsg>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.UseSkillMsg> ShooteruseSkillMsgs {
    get { return shooteruseSkillMsgs_; }
  }

  public const int KeeperuseSkillMsgsFieldNumber = 4;
  private static readonly pb::FieldCodec<global::Pk2Proto.UseSkillMsg> _repeated_keeperuseSkillMsgs_codec
      = pb::FieldCodec.ForMessage(34, global::Pk2Proto.UseSkillMsg.Parser);
  private readonly pbc::RepeatedField<global::Pk2Proto.UseSkillMsg> keeperuseSkillMsgs_ = new pbc::RepeatedField<global::Pk2Proto.UseSkillMsg>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.UseSkillMsg> KeeperuseSkillMsgs {
    get { return keeperuseSkillMsgs_; }
  }

  /// <summary>
  /// Fields 5 and 6 use the same per-element layout under tags 42 and 50, and element order is kept
  /// on both write and read.
  /// </summary>
  public const int UseEmojisFieldNumber = 5;
  private static readonly pb::FieldCodec<global::Pk2Proto.EmojiMsg> _repeated_useEmojis_codec
      = pb::FieldCodec.ForMessage(42, global::Pk2Proto.EmojiMsg.Parser);
  private readonly pbc::RepeatedField<global::Pk2Proto.EmojiMsg> useEmojis_ = new pbc::RepeatedField<global::Pk2Proto.EmojiMsg>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.EmojiMsg> UseEmojis {
    get { return useEmojis_; }
  }

  public const int MoveStepsFieldNumber = 6;
  private static readonly pb::FieldCodec<global::Pk2Proto.SyncMovingCmdMsg> _repeated_moveSteps_codec
      = pb::FieldCodec.ForMessage(50, global::Pk2Proto.SyncMovingCmdMsg.Parser);
  private readonly pbc::RepeatedField<global::Pk2Proto.SyncMovingCmdMsg> moveSteps_ = new pbc::RepeatedField<global::Pk2Proto.SyncMovingCmdMsg>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.SyncMovingCmdMsg> MoveSteps {
    get { return moveSteps_; }
  }

  /// <summary>
  /// Field 7 is an unsigned varint under tag 56. As a uint it takes one to five bytes, never the
  /// ten a negative int32 would.
  /// </summary>
  public const int KickSpotFieldNumber = 7;
  private uint kickSpot_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint KickSpot {
    get { return kickSpot_; }
    set {
      kickSpot_ = value;
    }
  }

  /// <summary>
  /// Fields 8 to 11 are optional nested messages under tags 66, 74, 82 and 90. Field 11 still gets
  /// a one-byte tag because every field number here is below 16.
  /// </summary>
  public const int ShooterSeletedItemFieldNumber = 8;
  private SelectedItemMsg shooterSeletedItem_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SelectedItemMsg ShooterSeletedItem {
    get { return shooterSeletedItem_; }
    set {
      shooterSeletedItem_ = value;
    }
  }

  public const int KeeperSeletedItemFieldNumber = 9;
  private SelectedItemMsg keeperSeletedItem_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SelectedItemMsg KeeperSeletedItem {
    get { return keeperSeletedItem_; }
    set {
      keeperSeletedItem_ = value;
    }
  }

  public const int WinDirFieldNumber = 10;
  private MsgVector3 winDir_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MsgVector3 WinDir {
    get { return winDir_; }
    set {
      winDir_ = value;
    }
  }

  public const int GKeepingFieldNumber = 11;
  private SyncGKeepingCmdMsg gKeeping_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SyncGKeepingCmdMsg GKeeping {
    get { return gKeeping_; }
    set {
      gKeeping_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as RoundData);
  }

  /// <summary>
  /// Compares all eleven fields. Lists must match element by element in order, so the same skills
  /// in a different order make the messages unequal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(RoundData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (IsKeeper != other.IsKeeper) return false;
    if (!object.Equals(ShootingParas, other.ShootingParas)) return false;
    if(!shooteruseSkillMsgs_.Equals(other.shooteruseSkillMsgs_)) return false;
    if(!keeperuseSkillMsgs_.Equals(other.keeperuseSkillMsgs_)) return false;
    if(!useEmojis_.Equals(other.useEmojis_)) return false;
    if(!moveSteps_.Equals(other.moveSteps_)) return false;
    if (KickSpot != other.KickSpot) return false;
    if (!object.Equals(ShooterSeletedItem, other.ShooterSeletedItem)) return false;
    if (!object.Equals(KeeperSeletedItem, other.KeeperSeletedItem)) return false;
    if (!object.Equals(WinDir, other.WinDir)) return false;
    if (!object.Equals(GKeeping, other.GKeeping)) return false;
    return true;
  }

  /// <summary>
  /// Uses the same scheme as StartKeepingMsg, XORing from 1 while skipping defaults, and all four
  /// lists are always mixed in.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (IsKeeper != false) hash ^= IsKeeper.GetHashCode();
    if (shootingParas_ != null) hash ^= ShootingParas.GetHashCode();
    hash ^= shooteruseSkillMsgs_.GetHashCode();
    hash ^= keeperuseSkillMsgs_.GetHashCode();
    hash ^= useEmojis_.GetHashCode();
    hash ^= moveSteps_.GetHashCode();
    if (KickSpot != 0) hash ^= KickSpot.GetHashCode();
    if (shooterSeletedItem_ != null) hash ^= ShooterSeletedItem.GetHashCode();
    if (keeperSeletedItem_ != null) hash ^= KeeperSeletedItem.GetHashCode();
    if (winDir_ != null) hash ^= WinDir.GetHashCode();
    if (gKeeping_ != null) hash ^= GKeeping.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes fields 1 to 11 in order. The lists write nothing when empty, so a fresh RoundData
  /// serializes to zero bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (IsKeeper != false) {
      output.WriteRawTag(8);
      output.WriteBool(IsKeeper);
    }
    if (shootingParas_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(ShootingParas);
    }
    shooteruseSkillMsgs_.WriteTo(output, _repeated_shooteruseSkillMsgs_codec);
    keeperuseSkillMsgs_.WriteTo(output, _repeated_keeperuseSkillMsgs_codec);
    useEmojis_.WriteTo(output, _repeated_useEmojis_codec);
    moveSteps_.WriteTo(output, _repeated_moveSteps_codec);
    if (KickSpot != 0) {
      output.WriteRawTag(56);
      output.WriteUInt32(KickSpot);
    }
    if (shooterSeletedItem_ != null) {
      output.WriteRawTag(66);
      output.WriteMessage(ShooterSeletedItem);
    }
    if (keeperSeletedItem_ != null) {
      output.WriteRawTag(74);
      output.WriteMessage(KeeperSeletedItem);
    }
    if (winDir_ != null) {
      output.WriteRawTag(82);
      output.WriteMessage(WinDir);
    }
    if (gKeeping_ != null) {
      output.WriteRawTag(90);
      output.WriteMessage(GKeeping);
    }
  }

  /// <summary>
  /// Must stay in step with WriteTo, or buffers sized from it will not fit the written bytes. For
  /// example, IsKeeper true and KickSpot 7 give (1 + 1) + (1 + 1) = 4 bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (IsKeeper != false) {
      size += 1 + 1;
    }
    if (shootingParas_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ShootingParas);
    }
    size += shooteruseSkillMsgs_.CalculateSize(_repeated_shooteruseSkillMsgs_codec);
    size += keeperuseSkillMsgs_.CalculateSize(_repeated_keeperuseSkillMsgs_codec);
    size += useEmojis_.CalculateSize(_repeated_useEmojis_codec);
    size += moveSteps_.CalculateSize(_repeated_moveSteps_codec);
    if (KickSpot != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(KickSpot);
    }
    if (shooterSeletedItem_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ShooterSeletedItem);
    }
    if (keeperSeletedItem_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(KeeperSeletedItem);
    }
    if (winDir_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(WinDir);
    }
    if (gKeeping_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(GKeeping);
    }
    return size;
  }

  /// <summary>
  /// Applies the same overlay rules. Entries from other are appended after existing ones, so
  /// merging two rounds concatenates their skills, emojis and moves, duplicates included.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(RoundData other) {
    if (other == null) {
      return;
    }
    if (other.IsKeeper != false) {
      IsKeeper = other.IsKeeper;
    }
    if (other.shootingParas_ != null) {
      if (shootingParas_ == null) {
        shootingParas_ = new global::Pk2Proto.SyncShootingCmdMsg();
      }
      ShootingParas.MergeFrom(other.ShootingParas);
    }
    shooteruseSkillMsgs_.Add(other.shooteruseSkillMsgs_);
    keeperuseSkillMsgs_.Add(other.keeperuseSkillMsgs_);
    useEmojis_.Add(other.useEmojis_);
    moveSteps_.Add(other.moveSteps_);
    if (other.KickSpot != 0) {
      KickSpot = other.KickSpot;
    }
    if (other.shooterSeletedItem_ != null) {
      if (shooterSeletedItem_ == null) {
        shooterSeletedItem_ = new global::Pk2Proto.SelectedItemMsg();
      }
      ShooterSeletedItem.MergeFrom(other.ShooterSeletedItem);
    }
    if (other.keeperSeletedItem_ != null) {
      if (keeperSeletedItem_ == null) {
        keeperSeletedItem_ = new global::Pk2Proto.SelectedItemMsg();
      }
      KeeperSeletedItem.MergeFrom(other.KeeperSeletedItem);
    }
    if (other.winDir_ != null) {
      if (winDir_ == null) {
        winDir_ = new global::Pk2Proto.MsgVector3();
      }
      WinDir.MergeFrom(other.WinDir);
    }
    if (other.gKeeping_ != null) {
      if (gKeeping_ == null) {
        gKeeping_ = new global::Pk2Proto.SyncGKeepingCmdMsg();
      }
      GKeeping.MergeFrom(other.GKeeping);
    }
  }

  /// <summary>
  /// Each list tag reads one length-prefixed element and appends it. Records for one list may
  /// therefore be interleaved with other fields and still collect in arrival order.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags are discarded, just as in StartKeepingMsg.
          input.SkipLastField();
          break;
        case 8: {
          IsKeeper = input.ReadBool();
          break;
        }
        case 18: {
          // Creates the nested message lazily, so repeated tag-18 records merge into one instance.
          if (shootingParas_ == null) {
            shootingParas_ = new global::Pk2Proto.SyncShootingCmdMsg();
          }
          input.ReadMessage(shootingParas_);
          break;
        }
        case 26: {
          shooteruseSkillMsgs_.AddEntriesFrom(input, _repeated_shooteruseSkillMsgs_codec);
          break;
        }
        case 34: {
          keeperuseSkillMsgs_.AddEntriesFrom(input, _repeated_keeperuseSkillMsgs_codec);
          break;
        }
        case 42: {
          useEmojis_.AddEntriesFrom(input, _repeated_useEmojis_codec);
          break;
        }
        case 50: {
          moveSteps_.AddEntriesFrom(input, _repeated_moveSteps_codec);
          break;
        }
        case 56: {
          KickSpot = input.ReadUInt32();
          break;
        }
        case 66: {
          if (shooterSeletedItem_ == null) {
            shooterSeletedItem_ = new global::Pk2Proto.SelectedItemMsg();
          }
          input.ReadMessage(shooterSeletedItem_);
          break;
        }
        case 74: {
          if (keeperSeletedItem_ == null) {
            keeperSeletedItem_ = new global::Pk2Proto.SelectedItemMsg();
          }
          input.ReadMessage(keeperSeletedItem_);
          break;
        }
        case 82: {
          if (winDir_ == null) {
            winDir_ = new global::Pk2Proto.MsgVector3();
          }
          input.ReadMessage(winDir_);
          break;
        }
        case 90: {
          if (gKeeping_ == null) {
            gKeeping_ = new global::Pk2Proto.SyncGKeepingCmdMsg();
          }
          input.ReadMessage(gKeeping_);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
