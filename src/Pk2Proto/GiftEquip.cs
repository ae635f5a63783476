/*
 * Defines four protobuf message types: GiftEquip (an id and a count), ASShopGiftBagMsg (the
 * outcome of claiming a gift bag, with two nested lists), ChestStoreMsg (two lists of chest
 * records and price records), and ChSChestData (one chest's level id, prices, discount and text
 * tags). Every type works the same way. The static Parser or MergeFrom(CodedInputStream) reads the
 * wire format. CalculateSize reports the exact byte count that WriteTo will then emit. Clone,
 * Equals and GetHashCode compare and copy by field value. ASShopGiftBagMsg nests GiftEquip, and
 * ChestStoreMsg nests ChSChestData, through static per-field codecs that all instances share;
 * message instances themselves share no state.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace Pk2Proto {

  /// <summary>
  /// 礼物装备格式
  /// </summary>
  public sealed partial class GiftEquip : pb::IMessage<GiftEquip> {
    /// <summary>
    /// The single shared parser uses this factory to create a fresh, empty GiftEquip for every
    /// parse, so parsed messages never share fields.
    /// </summary>
    private static readonly pb::MessageParser<GiftEquip> _parser = new pb::MessageParser<GiftEquip>(() => new GiftEquip());
    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Field 1. Zero counts as unset: WriteTo omits it, and MergeFrom(GiftEquip) never copies a
    /// zero over an existing value.
    /// </summary>
    private uint id_;
    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 2;
    private int count_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GiftEquip() {
    }

    /// <summary>
    /// Copy constructor behind Clone. Both fields are value types, so the copy is fully independent
    /// of the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GiftEquip(GiftEquip other) : this() {
      id_ = other.id_;
      count_ = other.count_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GiftEquip> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position in GameReflection's message list, so this index
      // must stay in step with the order of message types there; the next three classes use the
      // following positions.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[154]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GiftEquip Clone() {
      return new GiftEquip(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument, or an object of another type, becomes null through the as cast, so the
      // call returns false.
      return Equals(other as GiftEquip);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GiftEquip other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // This is only a shortcut; comparing the fields would give the same result.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Count != other.Count) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Worked example: Id 3 and Count 5 give 1 ^ 3 = 2, then 2 ^ 5 = 7. Fields at zero are
      // skipped and add nothing, so messages that are equal under Equals always hash alike.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 shifted left three bits with wire type 0 (varint). A zero Id writes no
      // bytes, and a reader that sees nothing restores 0.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Count != 0) {
        // Tag 16 is field 2 as a varint. WriteInt32 sign-extends a negative Count, which makes it
        // a ten-byte varint.
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // The result must equal the bytes WriteTo emits. Each tag costs 1 byte because field numbers
      // up to 15 fit in a one-byte tag. Example: Id 300 takes 1 + 2 = 3 bytes and Count -1 takes 1
      // + 10 = 11 bytes, for a total of 14.
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GiftEquip other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only nonzero values overwrite, so a merge cannot clear a field back to zero; to do that,
      // assign the property directly.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the current length limit, which ends the
      // loop. When a GiftEquip is nested, that limit is its own length prefix.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags are skipped and dropped, including a known field sent with a
            // different wire type. They are not kept, so they are not written back out.
            input.SkipLastField();
            break;
          case 8: {
            // If field 1 appears more than once, the last value read wins.
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Count = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 领取礼物包消息
  /// </summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpShopAsGiftBag)]
  public sealed partial class ASShopGiftBagMsg : pb::IMessage<ASShopGiftBagMsg> {
    /// <summary>
    /// Shared parser. Each parse starts from a fresh instance whose lists are empty.
    /// </summary>
    private static readonly pb::MessageParser<ASShopGiftBagMsg> _parser = new pb::MessageParser<ASShopGiftBagMsg>(() => new ASShopGiftBagMsg());
    /// <summary>Field number for the "gift_bag_id" field.</summary>
    public const int GiftBagIdFieldNumber = 1;
    private uint giftBagId_;
    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 2;
    private int count_;
    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 3;
    /// <summary>
    /// False is the default and is never written, so an absent field 3 reads back as false.
    /// </summary>
    private bool succeeded_;
    /// <summary>Field number for the "coin_count" field.</summary>
    public const int CoinCountFieldNumber = 4;
    private int coinCount_;
    /// <summary>Field number for the "diamond_count" field.</summary>
    public const int DiamondCountFieldNumber = 5;
    private int diamondCount_;
    /// <summary>Field number for the "gift_equips" field.</summary>
    public const int GiftEquipsFieldNumber = 6;
    /// <summary>
    /// Codec tag 50 is field 6 with wire type 2 (length-delimited). Each GiftEquip is written as
    /// its own tagged, length-prefixed record and is read back through GiftEquip.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.GiftEquip> _repeated_giftEquips_codec
        = pb::FieldCodec.ForMessage(50, global::Pk2Proto.GiftEquip.Parser);
    /// <summary>
    /// The list is readonly, has no setter and starts empty rather than null; callers change its
    /// contents in place with Add, Remove or Clear.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.GiftEquip> giftEquips_ = new pbc::RepeatedField<global::Pk2Proto.GiftEquip>();
    /// <summary>Field number for the "gift_chests_content" field.</summary>
    public const int GiftChestsContentFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7, length-delimited, with one record per ChestContent element.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.ChestContent> _repeated_giftChestsContent_codec
        = pb::FieldCodec.ForMessage(58, global::Pk2Proto.ChestContent.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.ChestContent> giftChestsContent_ = new pbc::RepeatedField<global::Pk2Proto.ChestContent>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ASShopGiftBagMsg() {
    }

    /// <summary>
    /// Scalars are copied directly. Each list is replaced with its Clone, so adding or removing
    /// items on the copy leaves the source's lists untouched. The readonly list fields can be
    /// reassigned here only because this is a constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ASShopGiftBagMsg(ASShopGiftBagMsg other) : this() {
      giftBagId_ = other.giftBagId_;
      count_ = other.count_;
      succeeded_ = other.succeeded_;
      coinCount_ = other.coinCount_;
      diamondCount_ = other.diamondCount_;
      giftEquips_ = other.giftEquips_.Clone();
      giftChestsContent_ = other.giftChestsContent_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ASShopGiftBagMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 155 in the same descriptor list, directly after GiftEquip.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[155]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ASShopGiftBagMsg Clone() {
      return new ASShopGiftBagMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GiftBagId {
      get { return giftBagId_; }
      set {
        giftBagId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Count {
      get { return count_; }
      set {
        count_ = value;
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
    public int CoinCount {
      get { return coinCount_; }
      set {
        coinCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DiamondCount {
      get { return diamondCount_; }
      set {
        diamondCount_ = value;
      }
    }

    /// <summary>
    /// No setter. To replace the contents, call Clear and then Add.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.GiftEquip> GiftEquips {
      get { return giftEquips_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.ChestContent> GiftChestsContent {
      get { return giftChestsContent_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ASShopGiftBagMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ASShopGiftBagMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GiftBagId != other.GiftBagId) return false;
      if (Count != other.Count) return false;
      if (Succeeded != other.Succeeded) return false;
      if (CoinCount != other.CoinCount) return false;
      if (DiamondCount != other.DiamondCount) return false;
      // List equality compares the counts and then each pair of elements in order using the
      // element's Equals, so the same items in a different order make the messages unequal.
      if(!giftEquips_.Equals(other.giftEquips_)) return false;
      if(!giftChestsContent_.Equals(other.giftChestsContent_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GiftBagId != 0) hash ^= GiftBagId.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      // A true Succeeded folds in the bool's hash. The two lists are folded in unconditionally,
      // even when empty.
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      if (CoinCount != 0) hash ^= CoinCount.GetHashCode();
      if (DiamondCount != 0) hash ^= DiamondCount.GetHashCode();
      hash ^= giftEquips_.GetHashCode();
      hash ^= giftChestsContent_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Fields are written in field-number order with the lists last. Readers accept any order, but
    /// a fixed order keeps the output identical for equal messages.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (GiftBagId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(GiftBagId);
      }
      if (Count != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
      if (Succeeded != false) {
        output.WriteRawTag(24);
        output.WriteBool(Succeeded);
      }
      if (CoinCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(CoinCount);
      }
      if (DiamondCount != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(DiamondCount);
      }
      // An empty list writes nothing. Each element is written as tag 50, a length prefix, then the
      // element's own bytes.
      giftEquips_.WriteTo(output, _repeated_giftEquips_codec);
      giftChestsContent_.WriteTo(output, _repeated_giftChestsContent_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GiftBagId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(GiftBagId);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (Succeeded != false) {
        // A bool is always a one-byte varint, so a true Succeeded costs exactly 2 bytes.
        size += 1 + 1;
      }
      if (CoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CoinCount);
      }
      if (DiamondCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DiamondCount);
      }
      // Each element adds its tag byte, its length-prefix varint and its own CalculateSize.
      // Example: one GiftEquip of 3 bytes adds 1 + 1 + 3 = 5.
      size += giftEquips_.CalculateSize(_repeated_giftEquips_codec);
      size += giftChestsContent_.CalculateSize(_repeated_giftChestsContent_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ASShopGiftBagMsg other) {
      if (other == null) {
        return;
      }
      if (other.GiftBagId != 0) {
        GiftBagId = other.GiftBagId;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      // Only true is copied, so a merge can set Succeeded but can never reset it to false.
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
      if (other.CoinCount != 0) {
        CoinCount = other.CoinCount;
      }
      if (other.DiamondCount != 0) {
        DiamondCount = other.DiamondCount;
      }
      // Lists are appended, not replaced: merging a message with 3 gift equips into one with 2
      // leaves 5.
      giftEquips_.Add(other.giftEquips_);
      giftChestsContent_.Add(other.giftChestsContent_);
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
            GiftBagId = input.ReadUInt32();
            break;
          }
          case 16: {
            Count = input.ReadInt32();
            break;
          }
          case 24: {
            Succeeded = input.ReadBool();
            break;
          }
          case 32: {
            CoinCount = input.ReadInt32();
            break;
          }
          case 40: {
            DiamondCount = input.ReadInt32();
            break;
          }
          case 50: {
            // Each occurrence of tag 50 adds one element, so elements scattered through the stream
            // accumulate in the order they are read.
            giftEquips_.AddEntriesFrom(input, _repeated_giftEquips_codec);
            break;
          }
          case 58: {
            giftChestsContent_.AddEntriesFrom(input, _repeated_giftChestsContent_codec);
            break;
          }
        }
      }
    }

  }

  [echoserver.Attributes.MessageId(OPCODE_GAME.OpChestStore)]
  public sealed partial class ChestStoreMsg : pb::IMessage<ChestStoreMsg> {
    /// <summary>
    /// Shared parser; each parse builds a new ChestStoreMsg with both lists empty.
    /// </summary>
    private static readonly pb::MessageParser<ChestStoreMsg> _parser = new pb::MessageParser<ChestStoreMsg>(() => new ChestStoreMsg());
    /// <summary>Field number for the "chests_data" field.</summary>
    public const int ChestsDataFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1, length-delimited; each ChSChestData is read back through
    /// ChSChestData.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.ChSChestData> _repeated_chestsData_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.ChSChestData.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.ChSChestData> chestsData_ = new pbc::RepeatedField<global::Pk2Proto.ChSChestData>();
    /// <summary>Field number for the "chest_coin_price_data" field.</summary>
    public const int ChestCoinPriceDataFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2, length-delimited, with one record per StoreChestPrice.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.StoreChestPrice> _repeated_chestCoinPriceData_codec
        = pb::FieldCodec.ForMessage(18, global::Pk2Proto.StoreChestPrice.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.StoreChestPrice> chestCoinPriceData_ = new pbc::RepeatedField<global::Pk2Proto.StoreChestPrice>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChestStoreMsg() {
    }

    /// <summary>
    /// Both lists are cloned, so later edits to either message's lists do not show in the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChestStoreMsg(ChestStoreMsg other) : this() {
      chestsData_ = other.chestsData_.Clone();
      chestCoinPriceData_ = other.chestCoinPriceData_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ChestStoreMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[156]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChestStoreMsg Clone() {
      return new ChestStoreMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.ChSChestData> ChestsData {
      get { return chestsData_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.StoreChestPrice> ChestCoinPriceData {
      get { return chestCoinPriceData_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ChestStoreMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ChestStoreMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both lists must match element by element and in the same order.
      if(!chestsData_.Equals(other.chestsData_)) return false;
      if(!chestCoinPriceData_.Equals(other.chestCoinPriceData_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Both lists always fold into the hash, whether empty or not.
      hash ^= chestsData_.GetHashCode();
      hash ^= chestCoinPriceData_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // When both lists are empty nothing is written. The message then encodes to zero bytes,
      // which parse back to an empty ChestStoreMsg.
      chestsData_.WriteTo(output, _repeated_chestsData_codec);
      chestCoinPriceData_.WriteTo(output, _repeated_chestCoinPriceData_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += chestsData_.CalculateSize(_repeated_chestsData_codec);
      size += chestCoinPriceData_.CalculateSize(_repeated_chestCoinPriceData_codec);
      return size;
    }

    /// <summary>
    /// Merging null changes nothing. Otherwise the other message's elements are appended after the
    /// existing ones in both lists.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ChestStoreMsg other) {
      if (other == null) {
        return;
      }
      chestsData_.Add(other.chestsData_);
      chestCoinPriceData_.Add(other.chestCoinPriceData_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0. Repeated tags 10 and 18 keep appending to their
      // lists.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            chestsData_.AddEntriesFrom(input, _repeated_chestsData_codec);
            break;
          }
          case 18: {
            chestCoinPriceData_.AddEntriesFrom(input, _repeated_chestCoinPriceData_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 单条宝箱格式
  /// </summary>
  public sealed partial class ChSChestData : pb::IMessage<ChSChestData> {
    private static readonly pb::MessageParser<ChSChestData> _parser = new pb::MessageParser<ChSChestData>(() => new ChSChestData());
    /// <summary>Field number for the "chest_lv_id" field.</summary>
    public const int ChestLvIdFieldNumber = 1;
    /// <summary>
    /// Field 1. Field numbers 2 to 4 have no member in this class, so data sent under them lands in
    /// MergeFrom's default branch and is skipped.
    /// </summary>
    private uint chestLvId_;
    /// <summary>Field number for the "gem_price" field.</summary>
    public const int GemPriceFieldNumber = 5;
    /// <summary>
    /// Fields 5 to 7 are floats encoded as fixed32: always four bytes, whatever the value.
    /// </summary>
    private float gemPrice_;
    /// <summary>Field number for the "coin_price" field.</summary>
    public const int CoinPriceFieldNumber = 6;
    private float coinPrice_;
    /// <summary>Field number for the "discount_rate" field.</summary>
    public const int DiscountRateFieldNumber = 7;
    private float discountRate_;
    /// <summary>Field number for the "introduce" field.</summary>
    public const int IntroduceFieldNumber = 8;
    /// <summary>
    /// The strings start as "" and their setters reject null, so hashing, writing and merging can
    /// read Length without a null check.
    /// </summary>
    private string introduce_ = "";
    /// <summary>Field number for the "tag1" field.</summary>
    public const int Tag1FieldNumber = 9;
    private string tag1_ = "";
    /// <summary>Field number for the "tag2" field.</summary>
    public const int Tag2FieldNumber = 10;
    private string tag2_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChSChestData() {
    }

    /// <summary>
    /// Strings are immutable, so the copy sharing them with the source cannot expose one message's
    /// later changes to the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChSChestData(ChSChestData other) : this() {
      chestLvId_ = other.chestLvId_;
      gemPrice_ = other.gemPrice_;
      coinPrice_ = other.coinPrice_;
      discountRate_ = other.discountRate_;
      introduce_ = other.introduce_;
      tag1_ = other.tag1_;
      tag2_ = other.tag2_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ChSChestData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[157]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChSChestData Clone() {
      return new ChSChestData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ChestLvId {
      get { return chestLvId_; }
      set {
        chestLvId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float GemPrice {
      get { return gemPrice_; }
      set {
        gemPrice_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float CoinPrice {
      get { return coinPrice_; }
      set {
        coinPrice_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float DiscountRate {
      get { return discountRate_; }
      set {
        discountRate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Introduce {
      get { return introduce_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, which keeps the never-null rule.
        // Assign "" to clear the field.
        introduce_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Tag1 {
      get { return tag1_; }
      set {
        tag1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Tag2 {
      get { return tag2_; }
      set {
        tag2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ChSChestData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ChSChestData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ChestLvId != other.ChestLvId) return false;
      // Floats are compared by exact value with !=. Values that differ in any bit of precision are
      // unequal, while 0F and -0F count as equal.
      if (GemPrice != other.GemPrice) return false;
      if (CoinPrice != other.CoinPrice) return false;
      if (DiscountRate != other.DiscountRate) return false;
      // String != compares contents with an ordinal comparison, not references.
      if (Introduce != other.Introduce) return false;
      if (Tag1 != other.Tag1) return false;
      if (Tag2 != other.Tag2) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ChestLvId != 0) hash ^= ChestLvId.GetHashCode();
      // Zero floats are skipped. Because -0F != 0F is false, negative zero is skipped as well.
      if (GemPrice != 0F) hash ^= GemPrice.GetHashCode();
      if (CoinPrice != 0F) hash ^= CoinPrice.GetHashCode();
      if (DiscountRate != 0F) hash ^= DiscountRate.GetHashCode();
      if (Introduce.Length != 0) hash ^= Introduce.GetHashCode();
      if (Tag1.Length != 0) hash ^= Tag1.GetHashCode();
      if (Tag2.Length != 0) hash ^= Tag2.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ChestLvId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(ChestLvId);
      }
      // Tag 45 is field 5 with wire type 5 (32-bit fixed), followed by four little-endian bytes.
      // Negative zero fails the check, so it is not written and reads back as 0.
      if (GemPrice != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(GemPrice);
      }
      if (CoinPrice != 0F) {
        output.WriteRawTag(53);
        output.WriteFloat(CoinPrice);
      }
      if (DiscountRate != 0F) {
        output.WriteRawTag(61);
        output.WriteFloat(DiscountRate);
      }
      if (Introduce.Length != 0) {
        // Tag 66 is field 8, length-delimited: the string's UTF-8 bytes are preceded by their byte
        // count.
        output.WriteRawTag(66);
        output.WriteString(Introduce);
      }
      if (Tag1.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Tag1);
      }
      if (Tag2.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(Tag2);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ChestLvId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ChestLvId);
      }
      if (GemPrice != 0F) {
        // A fixed32 float always takes 4 bytes plus a 1-byte tag, giving 5 bytes whatever the
        // value.
        size += 1 + 4;
      }
      if (CoinPrice != 0F) {
        size += 1 + 4;
      }
      if (DiscountRate != 0F) {
        size += 1 + 4;
      }
      if (Introduce.Length != 0) {
        // ComputeStringSize counts the UTF-8 byte length plus its length prefix, not the character
        // count. Example: "ab" gives 1 + 1 + 2 = 4 bytes including the tag.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Introduce);
      }
      if (Tag1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Tag1);
      }
      if (Tag2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Tag2);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ChSChestData other) {
      if (other == null) {
        return;
      }
      if (other.ChestLvId != 0) {
        ChestLvId = other.ChestLvId;
      }
      // A zero price in the other message is not merged, so a merge cannot reset a price to zero.
      if (other.GemPrice != 0F) {
        GemPrice = other.GemPrice;
      }
      if (other.CoinPrice != 0F) {
        CoinPrice = other.CoinPrice;
      }
      if (other.DiscountRate != 0F) {
        DiscountRate = other.DiscountRate;
      }
      // Empty strings are not merged, so a merge cannot blank out a text field that already has a
      // value.
      if (other.Introduce.Length != 0) {
        Introduce = other.Introduce;
      }
      if (other.Tag1.Length != 0) {
        Tag1 = other.Tag1;
      }
      if (other.Tag2.Length != 0) {
        Tag2 = other.Tag2;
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
          // Field 1 as a varint. The last occurrence wins.
          case 8: {
            ChestLvId = input.ReadUInt32();
            break;
          }
          // Case 45 matches only the fixed32 encoding of field 5. A field 5 sent as a varint would
          // have tag 40 and be skipped.
          case 45: {
            GemPrice = input.ReadFloat();
            break;
          }
          case 53: {
            CoinPrice = input.ReadFloat();
            break;
          }
          case 61: {
            DiscountRate = input.ReadFloat();
            break;
          }
          case 66: {
            // ReadString decodes UTF-8 and never returns null, so the setter's null check always
            // passes here.
            Introduce = input.ReadString();
            break;
          }
          case 74: {
            Tag1 = input.ReadString();
            break;
          }
          case 82: {
            Tag2 = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
