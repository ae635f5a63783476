/*
 * Defines two protocol-buffer messages: DailyEquip, holding a refresh time plus an id, purchased
 * count and price for each of the common, rare and epic tiers, and BuyEquip, holding an id, count,
 * price and success flag, with BuyEquip tied to OPCODE_GAME.OpBuyEquip through the MessageId
 * attribute. Each message keeps its values in private fields behind plain properties and moves
 * them through the Google.Protobuf wire format. WriteTo emits only non-zero fields, CalculateSize
 * predicts exactly those bytes, and MergeFrom(CodedInputStream) reads tags until the input ends.
 * Clone goes through the copy constructor, while GetHashCode and MergeFrom(other) treat zero or
 * false as unset.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Pk2Proto {

  /// <summary>装备商店</summary>
  public sealed class DailyEquip : pb::IMessage<DailyEquip> {
    /// <summary>
    /// One parser is shared by all callers; its factory makes a fresh empty DailyEquip for every
    /// parse, so parsed results never share state.
    /// </summary>
    private static readonly pb::MessageParser<DailyEquip> _parser = new pb::MessageParser<DailyEquip>(() => new DailyEquip());

    /// <summary>Field number for the "LastRefreshTime" field.</summary>
    public const int LastRefreshTimeFieldNumber = 1;
    /// <summary>
    /// Carried as a signed 64-bit varint under field number 1; the code attaches no unit or epoch
    /// to the value.
    /// </summary>
    private long lastRefreshTime_;

    /// <summary>Field number for the "CommonEquipId" field.</summary>
    public const int CommonEquipIdFieldNumber = 2;
    /// <summary>
    /// Tier ids are uint32 varints, while counts and prices are int32, so a negative count or price
    /// takes ten bytes on the wire under standard protobuf varint encoding.
    /// </summary>
    private uint commonEquipId_;

    /// <summary>Field number for the "CommonShopedCount" field.</summary>
    public const int CommonShopedCountFieldNumber = 3;
    private int commonShopedCount_;

    /// <summary>Field number for the "CommonPrice" field.</summary>
    public const int CommonPriceFieldNumber = 4;
    private int commonPrice_;

    /// <summary>Field number for the "RareEquipId" field.</summary>
    public const int RareEquipIdFieldNumber = 5;
    private uint rareEquipId_;

    /// <summary>Field number for the "RareShopedCount" field.</summary>
    public const int RareShopedCountFieldNumber = 6;
    private int rareShopedCount_;

    /// <summary>Field number for the "RarePrice" field.</summary>
    public const int RarePriceFieldNumber = 7;
    private int rarePrice_;

    /// <summary>Field number for the "EpicEquipId" field.</summary>
    public const int EpicEquipIdFieldNumber = 8;
    private uint epicEquipId_;

    /// <summary>Field number for the "EpicShopedCount" field.</summary>
    public const int EpicShopedCountFieldNumber = 9;
    private int epicShopedCount_;

    /// <summary>Field number for the "EpicPrice" field.</summary>
    public const int EpicPriceFieldNumber = 10;
    private int epicPrice_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DailyEquip() {
    }

    /// <summary>
    /// Copies every field one by one; all ten are value types, so the new instance shares nothing
    /// with the source and later changes to either side stay separate.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DailyEquip(DailyEquip other) : this() {
      lastRefreshTime_ = other.lastRefreshTime_;
      commonEquipId_ = other.commonEquipId_;
      commonShopedCount_ = other.commonShopedCount_;
      commonPrice_ = other.commonPrice_;
      rareEquipId_ = other.rareEquipId_;
      rareShopedCount_ = other.rareShopedCount_;
      rarePrice_ = other.rarePrice_;
      epicEquipId_ = other.epicEquipId_;
      epicShopedCount_ = other.epicShopedCount_;
      epicPrice_ = other.epicPrice_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DailyEquip> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Fetches this message's descriptor by its fixed position in GameReflection's list of
      // message types, which protobuf orders by declaration in the schema; the index has to follow
      // that order.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[137]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DailyEquip Clone() {
      // Clone relies on the copy constructor, so a field added to the class must also be copied
      // there or clones will lose it.
      return new DailyEquip(this);
    }

    /// <summary>
    /// Setters store the value as given with no range check, so negative counts or prices are
    /// accepted and kept.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastRefreshTime {
      get { return lastRefreshTime_; }
      set {
        lastRefreshTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CommonEquipId {
      get { return commonEquipId_; }
      set {
        commonEquipId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CommonShopedCount {
      get { return commonShopedCount_; }
      set {
        commonShopedCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CommonPrice {
      get { return commonPrice_; }
      set {
        commonPrice_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint RareEquipId {
      get { return rareEquipId_; }
      set {
        rareEquipId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RareShopedCount {
      get { return rareShopedCount_; }
      set {
        rareShopedCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RarePrice {
      get { return rarePrice_; }
      set {
        rarePrice_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EpicEquipId {
      get { return epicEquipId_; }
      set {
        epicEquipId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int EpicShopedCount {
      get { return epicShopedCount_; }
      set {
        epicShopedCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int EpicPrice {
      get { return epicPrice_; }
      set {
        epicPrice_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any object that is not a DailyEquip, so this overload returns
      // false for other types and for null alike.
      return Equals(other as DailyEquip);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DailyEquip other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same-reference check is a shortcut only; the field comparisons below would reach the same
      // answer.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field in turn and stops at the first difference; zero is compared like any
      // other value, so two default instances are equal.
      if (LastRefreshTime != other.LastRefreshTime) return false;
      if (CommonEquipId != other.CommonEquipId) return false;
      if (CommonShopedCount != other.CommonShopedCount) return false;
      if (CommonPrice != other.CommonPrice) return false;
      if (RareEquipId != other.RareEquipId) return false;
      if (RareShopedCount != other.RareShopedCount) return false;
      if (RarePrice != other.RarePrice) return false;
      if (EpicEquipId != other.EpicEquipId) return false;
      if (EpicShopedCount != other.EpicShopedCount) return false;
      if (EpicPrice != other.EpicPrice) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-zero field, so a default instance hashes to
      // 1. Since an int hashes to itself and XOR cancels equal values, CommonPrice = RarePrice = 5
      // with all else zero gives 1 ^ 5 ^ 5 = 1, the same as a default instance.
      int hash = 1;
      if (LastRefreshTime != 0L) hash ^= LastRefreshTime.GetHashCode();
      if (CommonEquipId != 0) hash ^= CommonEquipId.GetHashCode();
      if (CommonShopedCount != 0) hash ^= CommonShopedCount.GetHashCode();
      if (CommonPrice != 0) hash ^= CommonPrice.GetHashCode();
      if (RareEquipId != 0) hash ^= RareEquipId.GetHashCode();
      if (RareShopedCount != 0) hash ^= RareShopedCount.GetHashCode();
      if (RarePrice != 0) hash ^= RarePrice.GetHashCode();
      if (EpicEquipId != 0) hash ^= EpicEquipId.GetHashCode();
      if (EpicShopedCount != 0) hash ^= EpicShopedCount.GetHashCode();
      if (EpicPrice != 0) hash ^= EpicPrice.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON diagnostic text, which suits logging rather than a stable
      // format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is the field number shifted left three bits with wire type 0 (varint), so
      // field 1 gives 8 and field 3 gives 3 << 3 = 24; zero fields are skipped, so a default
      // instance writes no bytes at all.
      if (LastRefreshTime != 0L) {
        output.WriteRawTag(8);
        // WriteInt64 uses a plain varint, so a negative time takes ten bytes.
        output.WriteInt64(LastRefreshTime);
      }
      if (CommonEquipId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(CommonEquipId);
      }
      if (CommonShopedCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(CommonShopedCount);
      }
      if (CommonPrice != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(CommonPrice);
      }
      if (RareEquipId != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(RareEquipId);
      }
      if (RareShopedCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(RareShopedCount);
      }
      if (RarePrice != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(RarePrice);
      }
      if (EpicEquipId != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(EpicEquipId);
      }
      if (EpicShopedCount != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(EpicShopedCount);
      }
      if (EpicPrice != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(EpicPrice);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must match WriteTo field for field: each present field costs one tag byte, since every tag
      // here is below 128, plus its varint length. For CommonPrice = 300 that is 1 + 2 = 3 bytes,
      // because 300 needs two seven-bit groups.
      int size = 0;
      if (LastRefreshTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastRefreshTime);
      }
      if (CommonEquipId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CommonEquipId);
      }
      if (CommonShopedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CommonShopedCount);
      }
      if (CommonPrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CommonPrice);
      }
      if (RareEquipId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RareEquipId);
      }
      if (RareShopedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RareShopedCount);
      }
      if (RarePrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RarePrice);
      }
      if (EpicEquipId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EpicEquipId);
      }
      if (EpicShopedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EpicShopedCount);
      }
      if (EpicPrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EpicPrice);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DailyEquip other) {
      // A null source is ignored rather than treated as an error.
      if (other == null) {
        return;
      }
      // Only non-zero values in the source overwrite this instance, so a zero there can never
      // clear a value already set here.
      if (other.LastRefreshTime != 0L) {
        LastRefreshTime = other.LastRefreshTime;
      }
      if (other.CommonEquipId != 0) {
        CommonEquipId = other.CommonEquipId;
      }
      if (other.CommonShopedCount != 0) {
        CommonShopedCount = other.CommonShopedCount;
      }
      if (other.CommonPrice != 0) {
        CommonPrice = other.CommonPrice;
      }
      if (other.RareEquipId != 0) {
        RareEquipId = other.RareEquipId;
      }
      if (other.RareShopedCount != 0) {
        RareShopedCount = other.RareShopedCount;
      }
      if (other.RarePrice != 0) {
        RarePrice = other.RarePrice;
      }
      if (other.EpicEquipId != 0) {
        EpicEquipId = other.EpicEquipId;
      }
      if (other.EpicShopedCount != 0) {
        EpicShopedCount = other.EpicShopedCount;
      }
      if (other.EpicPrice != 0) {
        EpicPrice = other.EpicPrice;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; a field seen twice is
      // simply overwritten, so the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped and dropped, not kept. Cases match the whole tag, so a
            // known field number with another wire type also lands here, e.g. field 1 sent
            // length-delimited arrives as tag 10, not 8.
            input.SkipLastField();
            break;
          case 8: {
            // Tag 8 is field 1 as a varint; the cases below follow the same number-times-eight
            // pattern up to tag 80 for field 10.
            LastRefreshTime = input.ReadInt64();
            break;
          }
          case 16: {
            CommonEquipId = input.ReadUInt32();
            break;
          }
          case 24: {
            CommonShopedCount = input.ReadInt32();
            break;
          }
          case 32: {
            CommonPrice = input.ReadInt32();
            break;
          }
          case 40: {
            RareEquipId = input.ReadUInt32();
            break;
          }
          case 48: {
            RareShopedCount = input.ReadInt32();
            break;
          }
          case 56: {
            RarePrice = input.ReadInt32();
            break;
          }
          case 64: {
            EpicEquipId = input.ReadUInt32();
            break;
          }
          case 72: {
            EpicShopedCount = input.ReadInt32();
            break;
          }
          case 80: {
            EpicPrice = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 购买装备
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpBuyEquip)]
  public sealed class BuyEquip : pb::IMessage<BuyEquip> {
    /// <summary>
    /// Shared parser whose factory creates an empty BuyEquip for every parse.
    /// </summary>
    private static readonly pb::MessageParser<BuyEquip> _parser = new pb::MessageParser<BuyEquip>(() => new BuyEquip());

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Item id sent as a uint32 varint under field 1; zero counts as unset and is not written.
    /// </summary>
    private uint id_;

    /// <summary>Field number for the "ShopedCount" field.</summary>
    public const int ShopedCountFieldNumber = 2;
    private int shopedCount_;

    /// <summary>Field number for the "Price" field.</summary>
    public const int PriceFieldNumber = 3;
    private int price_;

    /// <summary>Field number for the "isSucceed" field.</summary>
    public const int IsSucceedFieldNumber = 4;
    /// <summary>
    /// Success flag under field 4; false is the default and is never written, so a reader cannot
    /// tell an absent flag from false.
    /// </summary>
    private bool isSucceed_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuyEquip() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuyEquip(BuyEquip other) : this() {
      // All four fields are value types, so the copy is fully independent of the source.
      id_ = other.id_;
      shopedCount_ = other.shopedCount_;
      price_ = other.price_;
      isSucceed_ = other.isSucceed_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BuyEquip> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptor lookup by fixed position in GameReflection's message list; it sits right after
      // DailyEquip's position, matching declaration order in the schema.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[138]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuyEquip Clone() {
      return new BuyEquip(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ShopedCount {
      get { return shopedCount_; }
      set {
        shopedCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Price {
      get { return price_; }
      set {
        price_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsSucceed {
      get { return isSucceed_; }
      set {
        isSucceed_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Non-BuyEquip objects become null through the cast and compare as unequal.
      return Equals(other as BuyEquip);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BuyEquip other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Field-by-field comparison in which zero and false count like any other value.
      if (Id != other.Id) return false;
      if (ShopedCount != other.ShopedCount) return false;
      if (Price != other.Price) return false;
      if (IsSucceed != other.IsSucceed) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XOR of the hashes of set fields over a start of 1; a default instance hashes to 1.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (ShopedCount != 0) hash ^= ShopedCount.GetHashCode();
      if (Price != 0) hash ^= Price.GetHashCode();
      if (IsSucceed != false) hash ^= IsSucceed.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes fields 1 to 4 in order with tags 8, 16, 24 and 32, skipping zero or false values.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (ShopedCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ShopedCount);
      }
      if (Price != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Price);
      }
      if (IsSucceed != false) {
        output.WriteRawTag(32);
        // The flag is only written when true, so its encoded value is always the single byte 1.
        output.WriteBool(IsSucceed);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo so the two must change together. For Id = 1 and IsSucceed = true the total
      // is (1 + 1) + (1 + 1) = 4 bytes.
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (ShopedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ShopedCount);
      }
      if (Price != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Price);
      }
      if (IsSucceed != false) {
        // A bool always takes one tag byte plus one value byte.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BuyEquip other) {
      // Null source leaves this instance untouched.
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.ShopedCount != 0) {
        ShopedCount = other.ShopedCount;
      }
      if (other.Price != 0) {
        Price = other.Price;
      }
      // Only a true flag is copied, so merging can set IsSucceed but never reset it to false.
      if (other.IsSucceed != false) {
        IsSucceed = other.IsSucceed;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0; repeated tags overwrite, and unknown tags or wire types
      // fall to the default branch and are skipped.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            ShopedCount = input.ReadInt32();
            break;
          }
          case 24: {
            Price = input.ReadInt32();
            break;
          }
          case 32: {
            IsSucceed = input.ReadBool();
            break;
          }
        }
      }
    }

  }
}
