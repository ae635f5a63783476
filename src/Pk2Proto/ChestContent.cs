/*
 * Defines two protocol buffer message classes, ChestContent and AppearanceFrag, that hold ids,
 * counts and lists and convert to and from the protobuf binary wire format. Each class pairs
 * WriteTo with CalculateSize, which must agree field for field, and reads data back through
 * MergeFrom(CodedInputStream), which dispatches on the wire tag. MergeFrom of another instance,
 * the copy constructor, Equals and GetHashCode each cover the same field set. ChestContent carries
 * AppearanceFrag items in one of its lists, and each AppearanceFrag can carry one nested
 * OwnedBaseAppearance. Scalar fields follow proto3 rules: a zero or false value counts as the
 * default and is never written or merged.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {
#region Messages
/// <summary>
/// Message with four scalar fields (numbers 1 and 3 to 5) and six repeated message lists (numbers 6
/// to 11). No field 2 is declared, so a tag for field 2 in the input reaches the default branch of
/// MergeFrom and is skipped.
/// </summary>
public sealed class ChestContent : pb::IMessage<ChestContent> {
  /// <summary>
  /// The factory gives the parser a fresh empty instance for every parse, which
  /// MergeFrom(CodedInputStream) then fills.
  /// </summary>
  private static readonly pb::MessageParser<ChestContent> _parser = new pb::MessageParser<ChestContent>(() => new ChestContent());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ChestContent> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by position 91 in GameReflection.Descriptor.MessageTypes, so
    // this depends on the message order in that descriptor.
    get { return GameReflection.Descriptor.MessageTypes[91]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ChestContent() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ChestContent(ChestContent other) : this() {
    version_ = other.version_;
    chestLvId_ = other.chestLvId_;
    coin_ = other.coin_;
    diamond_ = other.diamond_;
    equips_ = other.equips_.Clone();
    skills_ = other.skills_.Clone();
    appearances_ = other.appearances_.Clone();
    costumeParts_ = other.costumeParts_.Clone();
    jerseys_ = other.jerseys_.Clone();
    jerseyNumbers_ = other.jerseyNumbers_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ChestContent Clone() {
    return new ChestContent(this);
  }

  /// <summary>Field number for the "version" field.</summary>
  public const int VersionFieldNumber = 1;
  /// <summary>
  /// Written with WriteUInt32, so values above int.MaxValue round-trip here, unlike the three int
  /// fields below.
  /// </summary>
  private uint version_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint Version {
    get { return version_; }
    set {
      version_ = value;
    }
  }

  /// <summary>Field number for the "chestLvId" field.</summary>
  public const int ChestLvIdFieldNumber = 3;
  private int chestLvId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ChestLvId {
    get { return chestLvId_; }
    set {
      chestLvId_ = value;
    }
  }

  /// <summary>Field number for the "coin" field.</summary>
  public const int CoinFieldNumber = 4;
  private int coin_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Coin {
    get { return coin_; }
    set {
      coin_ = value;
    }
  }

  /// <summary>Field number for the "diamond" field.</summary>
  public const int DiamondFieldNumber = 5;
  private int diamond_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Diamond {
    get { return diamond_; }
    set {
      diamond_ = value;
    }
  }

  /// <summary>Field number for the "equips" field.</summary>
  public const int EquipsFieldNumber = 6;
  /// <summary>
  /// Tag 50 is (6 &lt;&lt; 3) | 2: field 6 with the length-delimited wire type. It must equal the
  /// case 50 label in MergeFrom. Each element is written under its own tag with a length prefix.
  /// </summary>
  private static readonly pb::FieldCodec<global::Pk2Proto.EquipFrag> _repeated_equips_codec
      = pb::FieldCodec.ForMessage(50, global::Pk2Proto.EquipFrag.Parser);
  /// <summary>
  /// The list is readonly and exposed only through its getter. Callers change its contents but
  /// cannot replace the list, and every merge appends to it.
  /// </summary>
  private readonly pbc::RepeatedField<global::Pk2Proto.EquipFrag> equips_ = new pbc::RepeatedField<global::Pk2Proto.EquipFrag>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.EquipFrag> Equips {
    get { return equips_; }
  }

  /// <summary>Field number for the "skills" field.</summary>
  public const int SkillsFieldNumber = 7;
  /// <summary>
  /// Tags 58, 66, 74, 82 and 90 follow the same rule for fields 7 to 11, each being the field
  /// number shifted left by three, plus two.
  /// </summary>
  private static readonly pb::FieldCodec<global::Pk2Proto.SkillItem> _repeated_skills_codec
      = pb::FieldCodec.ForMessage(58, global::Pk2Proto.SkillItem.Parser);
  private readonly pbc::RepeatedField<global::Pk2Proto.SkillItem> skills_ = new pbc::RepeatedField<global::Pk2Proto.SkillItem>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.SkillItem> Skills {
    get { return skills_; }
  }

  /// <summary>Field number for the "appearances" field.</summary>
  public const int AppearancesFieldNumber = 8;
  private static readonly pb::FieldCodec<global::Pk2Proto.AppearanceFrag> _repeated_appearances_codec
      = pb::FieldCodec.ForMessage(66, global::Pk2Proto.AppearanceFrag.Parser);
  private readonly pbc::RepeatedField<global::Pk2Proto.AppearanceFrag> appearances_ = new pbc::RepeatedField<global::Pk2Proto.AppearanceFrag>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.AppearanceFrag> Appearances {
    get { return appearances_; }
  }

  /// <summary>Field number for the "costumeParts" field.</summary>
  public const int CostumePartsFieldNumber = 9;
  private static readonly pb::FieldCodec<global::Pk2Proto.CostumePartFrag> _repeated_costumeParts_codec
      = pb::FieldCodec.ForMessage(74, global::Pk2Proto.CostumePartFrag.Parser);
  private readonly pbc::RepeatedField<global::Pk2Proto.CostumePartFrag> costumeParts_ = new pbc::RepeatedField<global::Pk2Proto.CostumePartFrag>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.CostumePartFrag> CostumeParts {
    get { return costumeParts_; }
  }

  /// <summary>Field number for the "jerseys" field.</summary>
  public const int JerseysFieldNumber = 10;
  private static readonly pb::FieldCodec<global::Pk2Proto.JerseyFrag> _repeated_jerseys_codec
      = pb::FieldCodec.ForMessage(82, global::Pk2Proto.JerseyFrag.Parser);
  private readonly pbc::RepeatedField<global::Pk2Proto.JerseyFrag> jerseys_ = new pbc::RepeatedField<global::Pk2Proto.JerseyFrag>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.JerseyFrag> Jerseys {
    get { return jerseys_; }
  }

  /// <summary>Field number for the "jerseyNumbers" field.</summary>
  public const int JerseyNumbersFieldNumber = 11;
  private static readonly pb::FieldCodec<global::Pk2Proto.JerseyNumberFrag> _repeated_jerseyNumbers_codec
      = pb::FieldCodec.ForMessage(90, global::Pk2Proto.JerseyNumberFrag.Parser);
  private readonly pbc::RepeatedField<global::Pk2Proto.JerseyNumberFrag> jerseyNumbers_ = new pbc::RepeatedField<global::Pk2Proto.JerseyNumberFrag>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.JerseyNumberFrag> JerseyNumbers {
    get { return jerseyNumbers_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as cast yields null for any other type, and that null makes the typed Equals return
    // false.
    return Equals(other as ChestContent);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ChestContent other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Version != other.Version) return false;
    if (ChestLvId != other.ChestLvId) return false;
    if (Coin != other.Coin) return false;
    if (Diamond != other.Diamond) return false;
    if(!equips_.Equals(other.equips_)) return false;
    if(!skills_.Equals(other.skills_)) return false;
    if(!appearances_.Equals(other.appearances_)) return false;
    if(!costumeParts_.Equals(other.costumeParts_)) return false;
    if(!jerseys_.Equals(other.jerseys_)) return false;
    if(!jerseyNumbers_.Equals(other.jerseyNumbers_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each part. Zero scalars are skipped, so they hash like absent
    // fields. Because int hashes are the values themselves, Coin = 5 with Diamond = 5 gives 1 ^ 5
    // ^ 5 = 1, the same as an empty message. Equality is still decided by Equals.
    int hash = 1;
    if (Version != 0) hash ^= Version.GetHashCode();
    if (ChestLvId != 0) hash ^= ChestLvId.GetHashCode();
    if (Coin != 0) hash ^= Coin.GetHashCode();
    if (Diamond != 0) hash ^= Diamond.GetHashCode();
    hash ^= equips_.GetHashCode();
    hash ^= skills_.GetHashCode();
    hash ^= appearances_.GetHashCode();
    hash ^= costumeParts_.GetHashCode();
    hash ^= jerseys_.GetHashCode();
    hash ^= jerseyNumbers_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces a JSON rendering meant for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Version != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(Version);
    }
    if (ChestLvId != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(ChestLvId);
    }
    if (Coin != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Coin);
    }
    if (Diamond != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Diamond);
    }
    // An empty list writes nothing, so an all-default message serialises to zero bytes.
    equips_.WriteTo(output, _repeated_equips_codec);
    skills_.WriteTo(output, _repeated_skills_codec);
    appearances_.WriteTo(output, _repeated_appearances_codec);
    costumeParts_.WriteTo(output, _repeated_costumeParts_codec);
    jerseys_.WriteTo(output, _repeated_jerseys_codec);
    jerseyNumbers_.WriteTo(output, _repeated_jerseyNumbers_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Version != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Version);
    }
    if (ChestLvId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChestLvId);
    }
    if (Coin != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Coin);
    }
    if (Diamond != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Diamond);
    }
    // Each list adds a tag, length prefix and body per element, and nothing when empty.
    size += equips_.CalculateSize(_repeated_equips_codec);
    size += skills_.CalculateSize(_repeated_skills_codec);
    size += appearances_.CalculateSize(_repeated_appearances_codec);
    size += costumeParts_.CalculateSize(_repeated_costumeParts_codec);
    size += jerseys_.CalculateSize(_repeated_jerseys_codec);
    size += jerseyNumbers_.CalculateSize(_repeated_jerseyNumbers_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ChestContent other) {
    if (other == null) {
      return;
    }
    if (other.Version != 0) {
      Version = other.Version;
    }
    if (other.ChestLvId != 0) {
      ChestLvId = other.ChestLvId;
    }
    if (other.Coin != 0) {
      Coin = other.Coin;
    }
    if (other.Diamond != 0) {
      Diamond = other.Diamond;
    }
    // The lists are appended, not replaced. Merging the same source twice leaves every entry
    // duplicated.
    equips_.Add(other.equips_);
    skills_.Add(other.skills_);
    appearances_.Add(other.appearances_);
    costumeParts_.Add(other.costumeParts_);
    jerseys_.Add(other.jerseys_);
    jerseyNumbers_.Add(other.jerseyNumbers_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags are skipped and not stored, so writing this message out again drops
          // them.
          input.SkipLastField();
          break;
        case 8: {
          Version = input.ReadUInt32();
          break;
        }
        case 24: {
          ChestLvId = input.ReadInt32();
          break;
        }
        case 32: {
          Coin = input.ReadInt32();
          break;
        }
        case 40: {
          Diamond = input.ReadInt32();
          break;
        }
        case 50: {
          equips_.AddEntriesFrom(input, _repeated_equips_codec);
          break;
        }
        case 58: {
          skills_.AddEntriesFrom(input, _repeated_skills_codec);
          break;
        }
        case 66: {
          appearances_.AddEntriesFrom(input, _repeated_appearances_codec);
          break;
        }
        case 74: {
          costumeParts_.AddEntriesFrom(input, _repeated_costumeParts_codec);
          break;
        }
        case 82: {
          jerseys_.AddEntriesFrom(input, _repeated_jerseys_codec);
          break;
        }
        case 90: {
          jerseyNumbers_.AddEntriesFrom(input, _repeated_jerseyNumbers_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message with seven scalar fields (numbers 1 to 7) and one optional nested OwnedBaseAppearance
/// (number 8).
/// </summary>
public sealed class AppearanceFrag : pb::IMessage<AppearanceFrag> {
  private static readonly pb::MessageParser<AppearanceFrag> _parser = new pb::MessageParser<AppearanceFrag>(() => new AppearanceFrag());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AppearanceFrag> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by position 92 in the same MessageTypes list, right after
    // ChestContent.
    get { return GameReflection.Descriptor.MessageTypes[92]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AppearanceFrag() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AppearanceFrag(AppearanceFrag other) : this() {
    appearanceId_ = other.appearanceId_;
    lastFragCount_ = other.lastFragCount_;
    fragCount_ = other.fragCount_;
    frag2CoinCount_ = other.frag2CoinCount_;
    totalCoinCount_ = other.totalCoinCount_;
    lastCoinCount_ = other.lastCoinCount_;
    isNew_ = other.isNew_;
    Appearance = other.appearance_ != null ? other.Appearance.Clone() : null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AppearanceFrag Clone() {
    return new AppearanceFrag(this);
  }

  /// <summary>Field number for the "appearanceId" field.</summary>
  public const int AppearanceIdFieldNumber = 1;
  private uint appearanceId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint AppearanceId {
    get { return appearanceId_; }
    set {
      appearanceId_ = value;
    }
  }

  /// <summary>Field number for the "lastFragCount" field.</summary>
  public const int LastFragCountFieldNumber = 2;
  private int lastFragCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int LastFragCount {
    get { return lastFragCount_; }
    set {
      lastFragCount_ = value;
    }
  }

  /// <summary>Field number for the "fragCount" field.</summary>
  public const int FragCountFieldNumber = 3;
  private int fragCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int FragCount {
    get { return fragCount_; }
    set {
      fragCount_ = value;
    }
  }

  /// <summary>Field number for the "frag2CoinCount" field.</summary>
  public const int Frag2CoinCountFieldNumber = 4;
  private int frag2CoinCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Frag2CoinCount {
    get { return frag2CoinCount_; }
    set {
      frag2CoinCount_ = value;
    }
  }

  /// <summary>Field number for the "totalCoinCount" field.</summary>
  public const int TotalCoinCountFieldNumber = 5;
  private int totalCoinCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TotalCoinCount {
    get { return totalCoinCount_; }
    set {
      totalCoinCount_ = value;
    }
  }

  /// <summary>Field number for the "lastCoinCount" field.</summary>
  public const int LastCoinCountFieldNumber = 6;
  private int lastCoinCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int LastCoinCount {
    get { return lastCoinCount_; }
    set {
      lastCoinCount_ = value;
    }
  }

  /// <summary>Field number for the "isNew" field.</summary>
  public const int IsNewFieldNumber = 7;
  /// <summary>
  /// False is the default, and false is never written.
  /// </summary>
  private bool isNew_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsNew {
    get { return isNew_; }
    set {
      isNew_ = value;
    }
  }

  /// <summary>Field number for the "appearance" field.</summary>
  public const int AppearanceFieldNumber = 8;
  /// <summary>
  /// Unlike the scalars, this field has presence: null means absent. A non-null but empty message
  /// is still written, as tag 66 plus a zero length byte.
  /// </summary>
  private global::Pk2Proto.OwnedBaseAppearance appearance_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Pk2Proto.OwnedBaseAppearance Appearance {
    get { return appearance_; }
    set {
      appearance_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as AppearanceFrag);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AppearanceFrag other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (AppearanceId != other.AppearanceId) return false;
    if (LastFragCount != other.LastFragCount) return false;
    if (FragCount != other.FragCount) return false;
    if (Frag2CoinCount != other.Frag2CoinCount) return false;
    if (TotalCoinCount != other.TotalCoinCount) return false;
    if (LastCoinCount != other.LastCoinCount) return false;
    if (IsNew != other.IsNew) return false;
    if (!object.Equals(Appearance, other.Appearance)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Same XOR scheme as ChestContent. IsNew adds in only when it is true, and the nested message
    // adds in only when it is non-null.
    int hash = 1;
    if (AppearanceId != 0) hash ^= AppearanceId.GetHashCode();
    if (LastFragCount != 0) hash ^= LastFragCount.GetHashCode();
    if (FragCount != 0) hash ^= FragCount.GetHashCode();
    if (Frag2CoinCount != 0) hash ^= Frag2CoinCount.GetHashCode();
    if (TotalCoinCount != 0) hash ^= TotalCoinCount.GetHashCode();
    if (LastCoinCount != 0) hash ^= LastCoinCount.GetHashCode();
    if (IsNew != false) hash ^= IsNew.GetHashCode();
    if (appearance_ != null) hash ^= Appearance.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (AppearanceId != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(AppearanceId);
    }
    if (LastFragCount != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(LastFragCount);
    }
    if (FragCount != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(FragCount);
    }
    if (Frag2CoinCount != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Frag2CoinCount);
    }
    if (TotalCoinCount != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(TotalCoinCount);
    }
    if (LastCoinCount != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(LastCoinCount);
    }
    if (IsNew != false) {
      output.WriteRawTag(56);
      output.WriteBool(IsNew);
    }
    if (appearance_ != null) {
      output.WriteRawTag(66);
      output.WriteMessage(Appearance);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (AppearanceId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppearanceId);
    }
    if (LastFragCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastFragCount);
    }
    if (FragCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(FragCount);
    }
    if (Frag2CoinCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Frag2CoinCount);
    }
    if (TotalCoinCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalCoinCount);
    }
    if (LastCoinCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastCoinCount);
    }
    if (IsNew != false) {
      // One tag byte plus one byte for the encoded bool.
      size += 1 + 1;
    }
    if (appearance_ != null) {
      // ComputeMessageSize includes the nested message's length prefix, so an empty nested message
      // adds 1 + 1 = 2 bytes.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Appearance);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AppearanceFrag other) {
    if (other == null) {
      return;
    }
    if (other.AppearanceId != 0) {
      AppearanceId = other.AppearanceId;
    }
    if (other.LastFragCount != 0) {
      LastFragCount = other.LastFragCount;
    }
    if (other.FragCount != 0) {
      FragCount = other.FragCount;
    }
    if (other.Frag2CoinCount != 0) {
      Frag2CoinCount = other.Frag2CoinCount;
    }
    if (other.TotalCoinCount != 0) {
      TotalCoinCount = other.TotalCoinCount;
    }
    if (other.LastCoinCount != 0) {
      LastCoinCount = other.LastCoinCount;
    }
    if (other.IsNew != false) {
      IsNew = other.IsNew;
    }
    if (other.appearance_ != null) {
      // An empty target is created first so the source's nested fields have somewhere to merge
      // into.
      if (appearance_ == null) {
        appearance_ = new global::Pk2Proto.OwnedBaseAppearance();
      }
      Appearance.MergeFrom(other.Appearance);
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
          AppearanceId = input.ReadUInt32();
          break;
        }
        case 16: {
          LastFragCount = input.ReadInt32();
          break;
        }
        case 24: {
          FragCount = input.ReadInt32();
          break;
        }
        case 32: {
          Frag2CoinCount = input.ReadInt32();
          break;
        }
        case 40: {
          TotalCoinCount = input.ReadInt32();
          break;
        }
        case 48: {
          LastCoinCount = input.ReadInt32();
          break;
        }
        case 56: {
          IsNew = input.ReadBool();
          break;
        }
        case 66: {
          // A repeated tag 66 merges into the same nested instance rather than replacing it, so
          // fields from several occurrences combine.
          if (appearance_ == null) {
            appearance_ = new global::Pk2Proto.OwnedBaseAppearance();
          }
          input.ReadMessage(appearance_);
          break;
        }
      }
    }
  }

}

#endregion
}
