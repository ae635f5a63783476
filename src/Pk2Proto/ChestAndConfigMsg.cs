/*
 * Defines two message types for the protobuf wire format: ChestAndConfigMsg, which holds a list of
 * Chest messages and one optional chest_config, and chest_config, which holds three int32 settings
 * and one float. Data comes in through Parser or MergeFrom(CodedInputStream), which dispatch on
 * each wire tag. Data goes out through CalculateSize and WriteTo, and these two must test the same
 * conditions so that length prefixes match the bytes written. ChestAndConfigMsg hands its config
 * field to chest_config's own merge, write and size methods. It is tagged with a message id keyed
 * on OPCODE_GAME.OpChestAndConfigs.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  ///多个宝箱信息，以及宝箱配置
  /// </summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpChestAndConfigs)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class ChestAndConfigMsg : pb::IMessage<ChestAndConfigMsg> {
    /// <summary>
    /// One parser is shared by all callers. Its factory makes an empty ChestAndConfigMsg, which
    /// parsing then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ChestAndConfigMsg> _parser = new pb::MessageParser<ChestAndConfigMsg>(() => new ChestAndConfigMsg());

    /// <summary>
    /// Partial hook called from the constructor. If no other part of the class implements it, C#
    /// removes the call.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ChestAndConfigMsg() {
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ChestAndConfigMsg(ChestAndConfigMsg other) : this() {
      // Deep copy: the list is cloned, and config is cloned only when present, so null stays null.
      // Later edits to the copy do not reach this message's list or config.
      chest_ = other.chest_.Clone();
      config_ = other.config_ != null ? other.config_.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ChestAndConfigMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is picked by position in GameReflection's message list, so it depends on
      // the order in which the messages are declared there.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[97]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ChestAndConfigMsg Clone() {
      return new ChestAndConfigMsg(this);
    }

    /// <summary>Field number for the "chest" field.</summary>
    public const int ChestFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 shifted left by 3 and ORed with wire type 2 (length-delimited). Each Chest
    /// is written as its own tagged, length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.Chest> _repeated_chest_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.Chest.Parser);
    /// <summary>
    /// Readonly and never null. Callers change the list in place through the Chest property,
    /// because there is no setter to replace it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.Chest> chest_ = new pbc::RepeatedField<global::Pk2Proto.Chest>();
    /// <summary>
    ///"已拥有的宝箱"
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Pk2Proto.Chest> Chest {
      get { return chest_; }
    }

    /// <summary>Field number for the "config" field.</summary>
    public const int ConfigFieldNumber = 2;
    /// <summary>
    /// Null means the config is absent. Equals, GetHashCode, WriteTo, CalculateSize and both merges
    /// check for null before using it.
    /// </summary>
    private global::Pk2Proto.chest_config config_;
    /// <summary>
    ///宝箱配置
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Pk2Proto.chest_config Config {
      get { return config_; }
      set {
        // Stores the given reference without copying. Assigning null removes the field from
        // output.
        config_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as ChestAndConfigMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ChestAndConfigMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the lists element by element in order, so the same chests in a different order
      // count as unequal.
      if(!chest_.Equals(other.chest_)) return false;
      // object.Equals treats two nulls as equal and one null against a non-null as unequal.
      if (!object.Equals(Config, other.Config)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each part. An absent config adds nothing, so an empty message
      // hashes to 1 XOR the hash of an empty list.
      int hash = 1;
      hash ^= chest_.GetHashCode();
      if (config_ != null) hash ^= Config.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field number: every chest entry first, then the config if
      // present.
      chest_.WriteTo(output, _repeated_chest_codec);
      if (config_ != null) {
        // 18 is (2 << 3) | 2, the length-delimited tag for field 2. WriteMessage writes the length
        // prefix, then the nested bytes.
        output.WriteRawTag(18);
        output.WriteMessage(Config);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      size += chest_.CalculateSize(_repeated_chest_codec);
      if (config_ != null) {
        // One tag byte plus the nested size with its length prefix. Example: a config with only
        // OwnedFreeMaxCount = 5 is 2 bytes, so this adds 1 + (1 + 2) = 4.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Config);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ChestAndConfigMsg other) {
      if (other == null) {
        return;
      }
      // Appends instead of replacing: merging a message with 2 chests into one with 3 leaves 5.
      chest_.Add(other.chest_);
      // A present config is merged field by field into ours, created if needed. An absent one
      // leaves ours as it is.
      if (other.config_ != null) {
        if (config_ == null) {
          config_ = new global::Pk2Proto.chest_config();
        }
        Config.MergeFrom(other.Config);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and their data is dropped, so re-serializing does not keep
            // them.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag 10 read adds one Chest to the end of the list, so the order on the wire is
            // kept.
            chest_.AddEntriesFrom(input, _repeated_chest_codec);
            break;
          }
          case 18: {
            // If field 2 appears more than once, each occurrence merges into the same instance
            // instead of replacing it.
            if (config_ == null) {
              config_ = new global::Pk2Proto.chest_config();
            }
            input.ReadMessage(config_);
            break;
          }
        }
      }
    }

  }

  /// <summary>宝箱配置信息</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class chest_config : pb::IMessage<chest_config> {
    /// <summary>
    /// Shared parser whose factory makes an empty chest_config for each parse.
    /// </summary>
    private static readonly pb::MessageParser<chest_config> _parser = new pb::MessageParser<chest_config>(() => new chest_config());

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public chest_config() {
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public chest_config(chest_config other) : this() {
      // All four fields are value types, so direct assignment makes an independent copy.
      ownedFreeMaxCount_ = other.ownedFreeMaxCount_;
      freeMaxCount_ = other.freeMaxCount_;
      leagueGoalDiffCost_ = other.leagueGoalDiffCost_;
      rightawayCostCoefficient_ = other.rightawayCostCoefficient_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<chest_config> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[98]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public chest_config Clone() {
      return new chest_config(this);
    }

    /// <summary>Field number for the "OwnedFreeMaxCount" field.</summary>
    public const int OwnedFreeMaxCountFieldNumber = 1;
    /// <summary>
    /// Like the other scalars here, 0 is both the default and the "not set" value: it is never
    /// written and never merged over.
    /// </summary>
    private int ownedFreeMaxCount_;
    /// <summary>
    ///拥有宝箱限制(免费方式)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int OwnedFreeMaxCount {
      get { return ownedFreeMaxCount_; }
      set {
        ownedFreeMaxCount_ = value;
      }
    }

    /// <summary>Field number for the "FreeMaxCount" field.</summary>
    public const int FreeMaxCountFieldNumber = 2;
    private int freeMaxCount_;
    /// <summary>
    ///宝箱产生上限(免费方式)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int FreeMaxCount {
      get { return freeMaxCount_; }
      set {
        freeMaxCount_ = value;
      }
    }

    /// <summary>Field number for the "LeagueGoalDiffCost" field.</summary>
    public const int LeagueGoalDiffCostFieldNumber = 3;
    private int leagueGoalDiffCost_;
    /// <summary>
    ///开启的进球差价格(小联赛)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int LeagueGoalDiffCost {
      get { return leagueGoalDiffCost_; }
      set {
        leagueGoalDiffCost_ = value;
      }
    }

    /// <summary>Field number for the "RightawayCostCoefficient" field.</summary>
    public const int RightawayCostCoefficientFieldNumber = 4;
    private float rightawayCostCoefficient_;
    /// <summary>
    ///马上开启的花费系数（大联赛）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float RightawayCostCoefficient {
      get { return rightawayCostCoefficient_; }
      set {
        rightawayCostCoefficient_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as chest_config);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(chest_config other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (OwnedFreeMaxCount != other.OwnedFreeMaxCount) return false;
      if (FreeMaxCount != other.FreeMaxCount) return false;
      if (LeagueGoalDiffCost != other.LeagueGoalDiffCost) return false;
      // Plain float comparison, so 0 and -0 count as equal here.
      if (RightawayCostCoefficient != other.RightawayCostCoefficient) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Fields left at zero are skipped, so a message with every field zero hashes to 1.
      if (OwnedFreeMaxCount != 0) hash ^= OwnedFreeMaxCount.GetHashCode();
      if (FreeMaxCount != 0) hash ^= FreeMaxCount.GetHashCode();
      if (LeagueGoalDiffCost != 0) hash ^= LeagueGoalDiffCost.GetHashCode();
      if (RightawayCostCoefficient != 0F) hash ^= RightawayCostCoefficient.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Zero values are not written. A reader that sees no tag keeps its default of 0, so the
      // value survives the round trip without using bytes.
      if (OwnedFreeMaxCount != 0) {
        output.WriteRawTag(8);
        // Varint encoding. Example: 300 gives tag byte 8, then 2 value bytes. A negative int32
        // takes 10 value bytes.
        output.WriteInt32(OwnedFreeMaxCount);
      }
      if (FreeMaxCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(FreeMaxCount);
      }
      if (LeagueGoalDiffCost != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(LeagueGoalDiffCost);
      }
      if (RightawayCostCoefficient != 0F) {
        // 37 is (4 << 3) | 5: field 4 as a fixed 32-bit value, always 4 bytes whatever the float.
        output.WriteRawTag(37);
        output.WriteFloat(RightawayCostCoefficient);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (OwnedFreeMaxCount != 0) {
        // Must match the check in WriteTo. Example: 5 needs 1 + 1 = 2 bytes, 300 needs 1 + 2 = 3,
        // and -1 needs 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OwnedFreeMaxCount);
      }
      if (FreeMaxCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FreeMaxCount);
      }
      if (LeagueGoalDiffCost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LeagueGoalDiffCost);
      }
      if (RightawayCostCoefficient != 0F) {
        // Tag byte 37 plus the 4 fixed bytes of a float.
        size += 1 + 4;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(chest_config other) {
      if (other == null) {
        return;
      }
      // A zero in other counts as unset, so a merge can never bring a field back to 0.
      if (other.OwnedFreeMaxCount != 0) {
        OwnedFreeMaxCount = other.OwnedFreeMaxCount;
      }
      if (other.FreeMaxCount != 0) {
        FreeMaxCount = other.FreeMaxCount;
      }
      if (other.LeagueGoalDiffCost != 0) {
        LeagueGoalDiffCost = other.LeagueGoalDiffCost;
      }
      if (other.RightawayCostCoefficient != 0F) {
        RightawayCostCoefficient = other.RightawayCostCoefficient;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input. A field seen twice keeps the last
      // value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and lost.
            input.SkipLastField();
            break;
          case 8: {
            OwnedFreeMaxCount = input.ReadInt32();
            break;
          }
          case 16: {
            FreeMaxCount = input.ReadInt32();
            break;
          }
          case 24: {
            LeagueGoalDiffCost = input.ReadInt32();
            break;
          }
          case 37: {
            // Tag 37 is read as a fixed 4-byte float, matching WriteFloat in WriteTo.
            RightawayCostCoefficient = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
