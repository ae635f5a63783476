#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// The attribute attaches the OPCODE_GAME.OpDiscountStoreMsg value to this type. The class is
  /// sealed and implements IMessage&lt;DiscountStoreMsg&gt;, so the protobuf runtime can create,
  /// parse, compare and write instances through that interface.
  /// </summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpDiscountStoreMsg)]
  public sealed class DiscountStoreMsg : pb::IMessage<DiscountStoreMsg> {
    /// <summary>
    /// Shared by every parse. The factory lambda returns a fresh empty instance each time, and the
    /// parser then fills it through MergeFrom. No parsed state lives in this static field.
    /// </summary>
    private static readonly pb::MessageParser<DiscountStoreMsg> _parser = new pb::MessageParser<DiscountStoreMsg>(() => new DiscountStoreMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DiscountStoreMsg() {
    }

    /// <summary>
    /// Copies all 26 fields by plain assignment. Every field is a value type (long, int, uint or
    /// float), so the copy shares nothing with the source, and later changes to either object do
    /// not affect the other. Passing null throws NullReferenceException on the first field read,
    /// because there is no null guard.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DiscountStoreMsg(DiscountStoreMsg other) : this() {
      lastRefreshTime_ = other.lastRefreshTime_;
      type1_ = other.type1_;
      type1Id_ = other.type1Id_;
      type1Count_ = other.type1Count_;
      type1DiscountRate_ = other.type1DiscountRate_;
      type1GemPrice_ = other.type1GemPrice_;
      type1CoinPrice_ = other.type1CoinPrice_;
      type1BoughtCount_ = other.type1BoughtCount_;
      type2_ = other.type2_;
      type2Id_ = other.type2Id_;
      type2Count_ = other.type2Count_;
      type2DiscountRate_ = other.type2DiscountRate_;
      type2GemPrice_ = other.type2GemPrice_;
      type2CoinPrice_ = other.type2CoinPrice_;
      type2BoughtCount_ = other.type2BoughtCount_;
      type3_ = other.type3_;
      type3Id_ = other.type3Id_;
      type3Count_ = other.type3Count_;
      type3DiscountRate_ = other.type3DiscountRate_;
      type3GemPrice_ = other.type3GemPrice_;
      type3CoinPrice_ = other.type3CoinPrice_;
      type3BoughtCount_ = other.type3BoughtCount_;
      id_ = other.id_;
      type1OriginalPrice_ = other.type1OriginalPrice_;
      type2OriginalPrice_ = other.type2OriginalPrice_;
      type3OriginalPrice_ = other.type3OriginalPrice_;
    }

    /// <summary>
    /// Static access to the shared parser, for example DiscountStoreMsg.Parser.ParseFrom(bytes).
    /// The parser builds a new message and merges the bytes into it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DiscountStoreMsg> Parser { get { return _parser; } }

    /// <summary>
    /// Looks up this message's schema by its fixed position in the GameReflection file descriptor's
    /// message list. If messages are reordered in that descriptor, this index must change with
    /// them, or reflection and JSON formatting will use the wrong schema.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[130]; }
    }

    /// <summary>
    /// Explicit IMessage implementation that forwards to the static descriptor, so reflection over
    /// an untyped IMessage sees the same schema.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Deep copy through the copy constructor. Because all fields are scalars, the clone is fully
    /// independent and Equals(clone) is true unless a float field holds NaN.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DiscountStoreMsg Clone() {
      return new DiscountStoreMsg(this);
    }

    /// <summary>Field number for the "last_refresh_time" field.</summary>
    public const int LastRefreshTimeFieldNumber = 1;
    /// <summary>
    /// Wire field 1, written as an int64 varint. The setter stores any value unchecked. Zero means
    /// "unset" for writing, merging and hashing alike.
    /// </summary>
    private long lastRefreshTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastRefreshTime {
      get { return lastRefreshTime_; }
      set {
        lastRefreshTime_ = value;
      }
    }

    /// <summary>Field number for the "type1" field.</summary>
    public const int Type1FieldNumber = 2;
    /// <summary>
    /// First slot, wire fields 2 to 8. Its original price sits apart at field 24. Setters in this
    /// and the other slots do no validation, so negative counts or rates are stored and serialized
    /// as given.
    /// </summary>
    private int type1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type1 {
      get { return type1_; }
      set {
        type1_ = value;
      }
    }

    /// <summary>Field number for the "type1_id" field.</summary>
    public const int Type1IdFieldNumber = 3;
    private uint type1Id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Type1Id {
      get { return type1Id_; }
      set {
        type1Id_ = value;
      }
    }

    /// <summary>Field number for the "type1_count" field.</summary>
    public const int Type1CountFieldNumber = 4;
    private int type1Count_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type1Count {
      get { return type1Count_; }
      set {
        type1Count_ = value;
      }
    }

    /// <summary>Field number for the "type1_discount_rate" field.</summary>
    public const int Type1DiscountRateFieldNumber = 5;
    private int type1DiscountRate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type1DiscountRate {
      get { return type1DiscountRate_; }
      set {
        type1DiscountRate_ = value;
      }
    }

    /// <summary>Field number for the "type1_gem_price" field.</summary>
    public const int Type1GemPriceFieldNumber = 6;
    /// <summary>
    /// The only non-integer type in the slot. A float is written with wire type 5 (fixed 32-bit),
    /// so it always takes four bytes after its tag, whatever its value.
    /// </summary>
    private float type1GemPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Type1GemPrice {
      get { return type1GemPrice_; }
      set {
        type1GemPrice_ = value;
      }
    }

    /// <summary>Field number for the "type1_coin_price" field.</summary>
    public const int Type1CoinPriceFieldNumber = 7;
    private int type1CoinPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type1CoinPrice {
      get { return type1CoinPrice_; }
      set {
        type1CoinPrice_ = value;
      }
    }

    /// <summary>Field number for the "type1_bought_count" field.</summary>
    public const int Type1BoughtCountFieldNumber = 8;
    private int type1BoughtCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type1BoughtCount {
      get { return type1BoughtCount_; }
      set {
        type1BoughtCount_ = value;
      }
    }

    /// <summary>Field number for the "type2" field.</summary>
    public const int Type2FieldNumber = 9;
    /// <summary>
    /// Second slot, wire fields 9 to 15, in the same order as the first slot. Its original price is
    /// field 25. Fields up to 15 still fit a one-byte tag.
    /// </summary>
    private int type2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type2 {
      get { return type2_; }
      set {
        type2_ = value;
      }
    }

    /// <summary>Field number for the "type2_id" field.</summary>
    public const int Type2IdFieldNumber = 10;
    private uint type2Id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Type2Id {
      get { return type2Id_; }
      set {
        type2Id_ = value;
      }
    }

    /// <summary>Field number for the "type2_count" field.</summary>
    public const int Type2CountFieldNumber = 11;
    private int type2Count_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type2Count {
      get { return type2Count_; }
      set {
        type2Count_ = value;
      }
    }

    /// <summary>Field number for the "type2_discount_rate" field.</summary>
    public const int Type2DiscountRateFieldNumber = 12;
    private int type2DiscountRate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type2DiscountRate {
      get { return type2DiscountRate_; }
      set {
        type2DiscountRate_ = value;
      }
    }

    /// <summary>Field number for the "type2_gem_price" field.</summary>
    public const int Type2GemPriceFieldNumber = 13;
    private float type2GemPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Type2GemPrice {
      get { return type2GemPrice_; }
      set {
        type2GemPrice_ = value;
      }
    }

    /// <summary>Field number for the "type2_coin_price" field.</summary>
    public const int Type2CoinPriceFieldNumber = 14;
    private int type2CoinPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type2CoinPrice {
      get { return type2CoinPrice_; }
      set {
        type2CoinPrice_ = value;
      }
    }

    /// <summary>Field number for the "type2_bought_count" field.</summary>
    public const int Type2BoughtCountFieldNumber = 15;
    private int type2BoughtCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type2BoughtCount {
      get { return type2BoughtCount_; }
      set {
        type2BoughtCount_ = value;
      }
    }

    /// <summary>Field number for the "type3" field.</summary>
    public const int Type3FieldNumber = 16;
    /// <summary>
    /// Third slot, wire fields 16 to 22, with its original price at field 26. Field numbers of 16
    /// and above need a two-byte tag, which is why WriteTo and CalculateSize handle these fields
    /// differently from the first two slots.
    /// </summary>
    private int type3_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type3 {
      get { return type3_; }
      set {
        type3_ = value;
      }
    }

    /// <summary>Field number for the "type3_id" field.</summary>
    public const int Type3IdFieldNumber = 17;
    private uint type3Id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Type3Id {
      get { return type3Id_; }
      set {
        type3Id_ = value;
      }
    }

    /// <summary>Field number for the "type3_count" field.</summary>
    public const int Type3CountFieldNumber = 18;
    private int type3Count_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type3Count {
      get { return type3Count_; }
      set {
        type3Count_ = value;
      }
    }

    /// <summary>Field number for the "type3_discount_rate" field.</summary>
    public const int Type3DiscountRateFieldNumber = 19;
    private int type3DiscountRate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type3DiscountRate {
      get { return type3DiscountRate_; }
      set {
        type3DiscountRate_ = value;
      }
    }

    /// <summary>Field number for the "type3_gem_price" field.</summary>
    public const int Type3GemPriceFieldNumber = 20;
    private float type3GemPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Type3GemPrice {
      get { return type3GemPrice_; }
      set {
        type3GemPrice_ = value;
      }
    }

    /// <summary>Field number for the "type3_coin_price" field.</summary>
    public const int Type3CoinPriceFieldNumber = 21;
    private int type3CoinPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type3CoinPrice {
      get { return type3CoinPrice_; }
      set {
        type3CoinPrice_ = value;
      }
    }

    /// <summary>Field number for the "type3_bought_count" field.</summary>
    public const int Type3BoughtCountFieldNumber = 22;
    private int type3BoughtCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type3BoughtCount {
      get { return type3BoughtCount_; }
      set {
        type3BoughtCount_ = value;
      }
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 23;
    /// <summary>
    /// Wire field 23, an unsigned 32-bit varint. Like every other field, a value of 0 is never
    /// written and cannot be told apart from absent after a round trip.
    /// </summary>
    private uint id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "type1_original_price" field.</summary>
    public const int Type1OriginalPriceFieldNumber = 24;
    /// <summary>
    /// The three original prices are fields 24 to 26, all plain int32 varints with two-byte tags.
    /// </summary>
    private int type1OriginalPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type1OriginalPrice {
      get { return type1OriginalPrice_; }
      set {
        type1OriginalPrice_ = value;
      }
    }

    /// <summary>Field number for the "type2_original_price" field.</summary>
    public const int Type2OriginalPriceFieldNumber = 25;
    private int type2OriginalPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type2OriginalPrice {
      get { return type2OriginalPrice_; }
      set {
        type2OriginalPrice_ = value;
      }
    }

    /// <summary>Field number for the "type3_original_price" field.</summary>
    public const int Type3OriginalPriceFieldNumber = 26;
    private int type3OriginalPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type3OriginalPrice {
      get { return type3OriginalPrice_; }
      set {
        type3OriginalPrice_ = value;
      }
    }

    /// <summary>
    /// Casts with "as", so a null or a different type becomes null, and the typed overload then
    /// returns false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DiscountStoreMsg);
    }

    /// <summary>
    /// Value equality over all 26 fields. It returns early on null (false) and on the same
    /// reference (true), then compares field by field and stops at the first difference.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DiscountStoreMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (LastRefreshTime != other.LastRefreshTime) return false;
      if (Type1 != other.Type1) return false;
      if (Type1Id != other.Type1Id) return false;
      if (Type1Count != other.Type1Count) return false;
      if (Type1DiscountRate != other.Type1DiscountRate) return false;
      // Float fields use ==, so 0F and -0F compare equal, and a NaN in the same field of two
      // distinct objects makes them unequal.
      if (Type1GemPrice != other.Type1GemPrice) return false;
      if (Type1CoinPrice != other.Type1CoinPrice) return false;
      if (Type1BoughtCount != other.Type1BoughtCount) return false;
      if (Type2 != other.Type2) return false;
      if (Type2Id != other.Type2Id) return false;
      if (Type2Count != other.Type2Count) return false;
      if (Type2DiscountRate != other.Type2DiscountRate) return false;
      if (Type2GemPrice != other.Type2GemPrice) return false;
      if (Type2CoinPrice != other.Type2CoinPrice) return false;
      if (Type2BoughtCount != other.Type2BoughtCount) return false;
      if (Type3 != other.Type3) return false;
      if (Type3Id != other.Type3Id) return false;
      if (Type3Count != other.Type3Count) return false;
      if (Type3DiscountRate != other.Type3DiscountRate) return false;
      if (Type3GemPrice != other.Type3GemPrice) return false;
      if (Type3CoinPrice != other.Type3CoinPrice) return false;
      if (Type3BoughtCount != other.Type3BoughtCount) return false;
      if (Id != other.Id) return false;
      if (Type1OriginalPrice != other.Type1OriginalPrice) return false;
      if (Type2OriginalPrice != other.Type2OriginalPrice) return false;
      if (Type3OriginalPrice != other.Type3OriginalPrice) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each non-zero field. A default message therefore hashes
    /// to 1. Fields that Equals treats as equal either both contribute or both get skipped, so
    /// equal messages always hash the same.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (LastRefreshTime != 0L) hash ^= LastRefreshTime.GetHashCode();
      if (Type1 != 0) hash ^= Type1.GetHashCode();
      if (Type1Id != 0) hash ^= Type1Id.GetHashCode();
      if (Type1Count != 0) hash ^= Type1Count.GetHashCode();
      if (Type1DiscountRate != 0) hash ^= Type1DiscountRate.GetHashCode();
      // -0F != 0F is false, so negative zero is skipped here just as 0F is. This keeps the hash in
      // step with Equals, which treats the two as equal.
      if (Type1GemPrice != 0F) hash ^= Type1GemPrice.GetHashCode();
      if (Type1CoinPrice != 0) hash ^= Type1CoinPrice.GetHashCode();
      if (Type1BoughtCount != 0) hash ^= Type1BoughtCount.GetHashCode();
      if (Type2 != 0) hash ^= Type2.GetHashCode();
      if (Type2Id != 0) hash ^= Type2Id.GetHashCode();
      if (Type2Count != 0) hash ^= Type2Count.GetHashCode();
      if (Type2DiscountRate != 0) hash ^= Type2DiscountRate.GetHashCode();
      if (Type2GemPrice != 0F) hash ^= Type2GemPrice.GetHashCode();
      if (Type2CoinPrice != 0) hash ^= Type2CoinPrice.GetHashCode();
      if (Type2BoughtCount != 0) hash ^= Type2BoughtCount.GetHashCode();
      if (Type3 != 0) hash ^= Type3.GetHashCode();
      if (Type3Id != 0) hash ^= Type3Id.GetHashCode();
      if (Type3Count != 0) hash ^= Type3Count.GetHashCode();
      if (Type3DiscountRate != 0) hash ^= Type3DiscountRate.GetHashCode();
      if (Type3GemPrice != 0F) hash ^= Type3GemPrice.GetHashCode();
      if (Type3CoinPrice != 0) hash ^= Type3CoinPrice.GetHashCode();
      if (Type3BoughtCount != 0) hash ^= Type3BoughtCount.GetHashCode();
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Type1OriginalPrice != 0) hash ^= Type1OriginalPrice.GetHashCode();
      if (Type2OriginalPrice != 0) hash ^= Type2OriginalPrice.GetHashCode();
      if (Type3OriginalPrice != 0) hash ^= Type3OriginalPrice.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Returns the JSON diagnostic form from the protobuf JsonFormatter, useful for logging. Fields
    /// left at zero are normally omitted from that output.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes each non-zero field as tag then value, in field-number order. A tag is (field number
    /// &lt;&lt; 3) | wire type, so field 1 as varint gives 8 and field 6 as fixed32 gives 6*8+5 =
    /// 53. An all-zero message writes no bytes. The caller owns the stream and must flush it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Zero checks like this one put proto3 default-omission into practice: LastRefreshTime = 0
      // writes nothing, and a reader's default of 0 then recreates the same state.
      if (LastRefreshTime != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(LastRefreshTime);
      }
      if (Type1 != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Type1);
      }
      if (Type1Id != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(Type1Id);
      }
      if (Type1Count != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Type1Count);
      }
      if (Type1DiscountRate != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Type1DiscountRate);
      }
      if (Type1GemPrice != 0F) {
        // Tag 53 carries wire type 5, so WriteFloat then emits exactly four little-endian bytes
        // rather than a varint.
        output.WriteRawTag(53);
        output.WriteFloat(Type1GemPrice);
      }
      if (Type1CoinPrice != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Type1CoinPrice);
      }
      if (Type1BoughtCount != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Type1BoughtCount);
      }
      if (Type2 != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(Type2);
      }
      if (Type2Id != 0) {
        output.WriteRawTag(80);
        output.WriteUInt32(Type2Id);
      }
      if (Type2Count != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Type2Count);
      }
      if (Type2DiscountRate != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(Type2DiscountRate);
      }
      if (Type2GemPrice != 0F) {
        output.WriteRawTag(109);
        output.WriteFloat(Type2GemPrice);
      }
      if (Type2CoinPrice != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(Type2CoinPrice);
      }
      if (Type2BoughtCount != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(Type2BoughtCount);
      }
      if (Type3 != 0) {
        // Field 16 gives tag 16*8 = 128, which as a varint needs two bytes, 0x80 then 0x01.
        // WriteRawTag takes them already encoded as (128, 1). The reader still sees the single tag
        // value 128.
        output.WriteRawTag(128, 1);
        output.WriteInt32(Type3);
      }
      if (Type3Id != 0) {
        output.WriteRawTag(136, 1);
        output.WriteUInt32(Type3Id);
      }
      if (Type3Count != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(Type3Count);
      }
      if (Type3DiscountRate != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(Type3DiscountRate);
      }
      if (Type3GemPrice != 0F) {
        // Field 20 as a float gives 20*8+5 = 165, encoded in two bytes as (165, 1). The fixed
        // four-byte value follows.
        output.WriteRawTag(165, 1);
        output.WriteFloat(Type3GemPrice);
      }
      if (Type3CoinPrice != 0) {
        output.WriteRawTag(168, 1);
        output.WriteInt32(Type3CoinPrice);
      }
      if (Type3BoughtCount != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(Type3BoughtCount);
      }
      if (Id != 0) {
        output.WriteRawTag(184, 1);
        output.WriteUInt32(Id);
      }
      if (Type1OriginalPrice != 0) {
        output.WriteRawTag(192, 1);
        output.WriteInt32(Type1OriginalPrice);
      }
      if (Type2OriginalPrice != 0) {
        output.WriteRawTag(200, 1);
        output.WriteInt32(Type2OriginalPrice);
      }
      // Field 26 gives tag 208, the largest tag in this message, still two bytes (208, 1).
      if (Type3OriginalPrice != 0) {
        output.WriteRawTag(208, 1);
        output.WriteInt32(Type3OriginalPrice);
      }
    }

    /// <summary>
    /// Must count exactly the bytes that WriteTo emits, since callers size buffers and length
    /// prefixes from it. Any change to a zero check or tag here needs the same change in WriteTo.
    /// For example, with only Type1Count = 300 set, the size is 1 tag byte + 2 varint bytes = 3.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (LastRefreshTime != 0L) {
        // The 1 is the one-byte tag. ComputeInt64Size gives the varint length, from 1 byte for
        // small values up to 10 bytes for negative ones.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastRefreshTime);
      }
      if (Type1 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type1);
      }
      if (Type1Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Type1Id);
      }
      if (Type1Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type1Count);
      }
      if (Type1DiscountRate != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type1DiscountRate);
      }
      if (Type1GemPrice != 0F) {
        // Tag byte plus a fixed four-byte float, with no compute call, because float size never
        // depends on the value.
        size += 1 + 4;
      }
      if (Type1CoinPrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type1CoinPrice);
      }
      if (Type1BoughtCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type1BoughtCount);
      }
      if (Type2 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type2);
      }
      if (Type2Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Type2Id);
      }
      if (Type2Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type2Count);
      }
      if (Type2DiscountRate != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type2DiscountRate);
      }
      if (Type2GemPrice != 0F) {
        size += 1 + 4;
      }
      if (Type2CoinPrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type2CoinPrice);
      }
      if (Type2BoughtCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type2BoughtCount);
      }
      if (Type3 != 0) {
        // Two bytes for the tag from field 16 on. For example, Type3 = 1 counts 2 + 1 = 3. A
        // negative int32 is sign-extended to a 10-byte varint, so Type3 = -1 counts 2 + 10 = 12.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Type3);
      }
      if (Type3Id != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(Type3Id);
      }
      if (Type3Count != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Type3Count);
      }
      if (Type3DiscountRate != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Type3DiscountRate);
      }
      if (Type3GemPrice != 0F) {
        size += 2 + 4;
      }
      if (Type3CoinPrice != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Type3CoinPrice);
      }
      if (Type3BoughtCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Type3BoughtCount);
      }
      if (Id != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Type1OriginalPrice != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Type1OriginalPrice);
      }
      if (Type2OriginalPrice != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Type2OriginalPrice);
      }
      if (Type3OriginalPrice != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Type3OriginalPrice);
      }
      return size;
    }

    /// <summary>
    /// Overwrites each field of this message with the other's value only where that value is
    /// non-zero. Merging cannot reset a field to zero: if this.Type1 is 5 and other.Type1 is 0,
    /// Type1 stays 5.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DiscountStoreMsg other) {
      // Merging from null is a no-op instead of an error.
      if (other == null) {
        return;
      }
      // The same non-zero test as WriteTo, so merging an object gives the same result as merging
      // its serialized bytes.
      if (other.LastRefreshTime != 0L) {
        LastRefreshTime = other.LastRefreshTime;
      }
      if (other.Type1 != 0) {
        Type1 = other.Type1;
      }
      if (other.Type1Id != 0) {
        Type1Id = other.Type1Id;
      }
      if (other.Type1Count != 0) {
        Type1Count = other.Type1Count;
      }
      if (other.Type1DiscountRate != 0) {
        Type1DiscountRate = other.Type1DiscountRate;
      }
      if (other.Type1GemPrice != 0F) {
        Type1GemPrice = other.Type1GemPrice;
      }
      if (other.Type1CoinPrice != 0) {
        Type1CoinPrice = other.Type1CoinPrice;
      }
      if (other.Type1BoughtCount != 0) {
        Type1BoughtCount = other.Type1BoughtCount;
      }
      if (other.Type2 != 0) {
        Type2 = other.Type2;
      }
      if (other.Type2Id != 0) {
        Type2Id = other.Type2Id;
      }
      if (other.Type2Count != 0) {
        Type2Count = other.Type2Count;
      }
      if (other.Type2DiscountRate != 0) {
        Type2DiscountRate = other.Type2DiscountRate;
      }
      if (other.Type2GemPrice != 0F) {
        Type2GemPrice = other.Type2GemPrice;
      }
      if (other.Type2CoinPrice != 0) {
        Type2CoinPrice = other.Type2CoinPrice;
      }
      if (other.Type2BoughtCount != 0) {
        Type2BoughtCount = other.Type2BoughtCount;
      }
      if (other.Type3 != 0) {
        Type3 = other.Type3;
      }
      if (other.Type3Id != 0) {
        Type3Id = other.Type3Id;
      }
      if (other.Type3Count != 0) {
        Type3Count = other.Type3Count;
      }
      if (other.Type3DiscountRate != 0) {
        Type3DiscountRate = other.Type3DiscountRate;
      }
      if (other.Type3GemPrice != 0F) {
        Type3GemPrice = other.Type3GemPrice;
      }
      if (other.Type3CoinPrice != 0) {
        Type3CoinPrice = other.Type3CoinPrice;
      }
      if (other.Type3BoughtCount != 0) {
        Type3BoughtCount = other.Type3BoughtCount;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Type1OriginalPrice != 0) {
        Type1OriginalPrice = other.Type1OriginalPrice;
      }
      if (other.Type2OriginalPrice != 0) {
        Type2OriginalPrice = other.Type2OriginalPrice;
      }
      if (other.Type3OriginalPrice != 0) {
        Type3OriginalPrice = other.Type3OriginalPrice;
      }
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0, which marks the end of input. Each known tag sets its
    /// field, so a field that occurs twice keeps the last value read. Fields absent from the input
    /// keep their current values, so parsing into a non-empty message overlays it rather than
    /// replacing it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Tag 0 is never a valid field tag, so 0 is safe to use as the loop's end-of-stream signal.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped and their data dropped, since this message keeps no
          // unknown-field set. A known field sent with a different wire type has a different tag
          // value, lands here and is skipped as well.
          default:
            input.SkipLastField();
            break;
          // The switch matches the whole tag, field number and wire type together. Tag 8 is field
          // 1 as a varint, read back with ReadInt64 to mirror WriteInt64.
          case 8: {
            LastRefreshTime = input.ReadInt64();
            break;
          }
          case 16: {
            Type1 = input.ReadInt32();
            break;
          }
          case 24: {
            Type1Id = input.ReadUInt32();
            break;
          }
          case 32: {
            Type1Count = input.ReadInt32();
            break;
          }
          case 40: {
            Type1DiscountRate = input.ReadInt32();
            break;
          }
          // Tag 53 is field 6 with wire type 5. ReadFloat reads the four fixed bytes written by
          // WriteFloat.
          case 53: {
            Type1GemPrice = input.ReadFloat();
            break;
          }
          case 56: {
            Type1CoinPrice = input.ReadInt32();
            break;
          }
          case 64: {
            Type1BoughtCount = input.ReadInt32();
            break;
          }
          case 72: {
            Type2 = input.ReadInt32();
            break;
          }
          case 80: {
            Type2Id = input.ReadUInt32();
            break;
          }
          case 88: {
            Type2Count = input.ReadInt32();
            break;
          }
          case 96: {
            Type2DiscountRate = input.ReadInt32();
            break;
          }
          case 109: {
            Type2GemPrice = input.ReadFloat();
            break;
          }
          case 112: {
            Type2CoinPrice = input.ReadInt32();
            break;
          }
          case 120: {
            Type2BoughtCount = input.ReadInt32();
            break;
          }
          // ReadTag has already decoded the two bytes (0x80, 0x01) into the single value 128, so
          // two-byte tags need no special handling here.
          case 128: {
            Type3 = input.ReadInt32();
            break;
          }
          case 136: {
            Type3Id = input.ReadUInt32();
            break;
          }
          case 144: {
            Type3Count = input.ReadInt32();
            break;
          }
          case 152: {
            Type3DiscountRate = input.ReadInt32();
            break;
          }
          case 165: {
            Type3GemPrice = input.ReadFloat();
            break;
          }
          case 168: {
            Type3CoinPrice = input.ReadInt32();
            break;
          }
          case 176: {
            Type3BoughtCount = input.ReadInt32();
            break;
          }
          case 184: {
            Id = input.ReadUInt32();
            break;
          }
          case 192: {
            Type1OriginalPrice = input.ReadInt32();
            break;
          }
          case 200: {
            Type2OriginalPrice = input.ReadInt32();
            break;
          }
          case 208: {
            Type3OriginalPrice = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
}

#endregion
