/*
 * Defines three protobuf message classes: a shop diamond-pack result with three scalar fields, a
 * store-initialisation message that holds up to eight nested store messages, and a gem store
 * message that holds a list of GemContentData entries. Each class follows the same cycle: the
 * static Parser builds empty instances and fills them through MergeFrom(CodedInputStream), WriteTo
 * emits the fields in field-number order, and CalculateSize must predict exactly the bytes WriteTo
 * produces. Fields equal to their proto3 default (0, false, null, empty list) are never written,
 * and unknown tags are skipped while reading, so extra fields on the wire are discarded rather
 * than kept.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// The MessageId attribute tags this class with an OPCODE_GAME constant, linking the type to an
  /// opcode value; the three fields below are plain scalars copied by value, so Clone gives a fully
  /// independent instance.
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpShopDisDiamond)]
  public sealed class DiSShopDiamondPackMsg : pb::IMessage<DiSShopDiamondPackMsg> {
    /// <summary>
    /// The factory lambda gives the shared parser a fresh, all-default instance for every parse, so
    /// parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<DiSShopDiamondPackMsg> _parser = new pb::MessageParser<DiSShopDiamondPackMsg>(() => new DiSShopDiamondPackMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DiSShopDiamondPackMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DiSShopDiamondPackMsg(DiSShopDiamondPackMsg other) : this() {
      // Only value-type fields are copied here, so no nested object is shared between the clone
      // and the source.
      diamondPackId_ = other.diamondPackId_;
      count_ = other.count_;
      succeeded_ = other.succeeded_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DiSShopDiamondPackMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The index selects this type's descriptor from the file-level descriptor list, so it must
      // stay in step with the order of message types in the schema.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[168]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DiSShopDiamondPackMsg Clone() {
      return new DiSShopDiamondPackMsg(this);
    }

    /// <summary>Field number for the "diamond_pack_id" field.</summary>
    public const int DiamondPackIdFieldNumber = 1;
    /// <summary>
    /// Zero doubles as "not set": WriteTo skips it, so a receiver cannot tell an explicit 0 from an
    /// absent field.
    /// </summary>
    private uint diamondPackId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint DiamondPackId {
      get { return diamondPackId_; }
      set {
        diamondPackId_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 2;
    private int count_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 3;
    private bool succeeded_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-null object of another type becomes null through the "as" cast, so the typed
      // overload returns false for it.
      return Equals(other as DiSShopDiamondPackMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DiSShopDiamondPackMsg other) {
      // Null is checked before self-identity, so comparing with null is false without reading any
      // field.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DiamondPackId != other.DiamondPackId) return false;
      if (Count != other.Count) return false;
      if (Succeeded != other.Succeeded) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only fields that are not at their default, so two messages that
      // are Equal also get the same hash, since default fields never contribute.
      int hash = 1;
      if (DiamondPackId != 0) hash ^= DiamondPackId.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 with wire type 0 (varint): (1 << 3) | 0 = 8; DiamondPackId 300, for
      // example, is written as byte 8 followed by the two-byte varint 0xAC 0x02.
      if (DiamondPackId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(DiamondPackId);
      }
      if (Count != 0) {
        // Tag 16 = (2 << 3) | 0. A negative Count is sign-extended by WriteInt32 and takes ten
        // varint bytes, which ComputeInt32Size also accounts for.
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
      if (Succeeded != false) {
        // Tag 24 = (3 << 3) | 0; only true reaches this point, since false is the default and is
        // left out.
        output.WriteRawTag(24);
        output.WriteBool(Succeeded);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each field adds one tag byte (every tag here fits in a single varint byte) plus its value
      // size, under the same conditions as WriteTo; a mismatch would corrupt length prefixes when
      // this message is nested.
      int size = 0;
      if (DiamondPackId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DiamondPackId);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (Succeeded != false) {
        // A bool set to true always takes one tag byte plus one value byte.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DiSShopDiamondPackMsg other) {
      // Merging a null source is a no-op instead of an error.
      if (other == null) {
        return;
      }
      // Only non-default source fields overwrite this instance, so a merge can never reset a field
      // back to 0 or false.
      if (other.DiamondPackId != 0) {
        DiamondPackId = other.DiamondPackId;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input is exhausted, which ends the loop; a field that appears
      // more than once ends up with its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags not listed below, including known field numbers sent with another wire type,
            // are skipped and not stored anywhere.
            input.SkipLastField();
            break;
          case 8: {
            DiamondPackId = input.ReadUInt32();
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
        }
      }
    }

  }

  /// <summary>
  /// Carries one optional nested message per store kind; each stays null until it is assigned or
  /// read from the wire, and null fields are omitted from the encoding.
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpInitStore)]
  public sealed class InitStoreMsg : pb::IMessage<InitStoreMsg> {
    private static readonly pb::MessageParser<InitStoreMsg> _parser = new pb::MessageParser<InitStoreMsg>(() => new InitStoreMsg());
    /// <summary>
    /// These references start as null and may be replaced by any caller through the public setters.
    /// </summary>
    private DailyStore dailyStore_;
    private RefreshActivityPack activityStore_;
    private ChestStoreMsg chestStoreMsg_;
    private ItemStoreMsg itemStoreMsg_;
    private CoinStoreMsg coinStoreMsg_;
    private DiamondStoreMsg diamondStoreMsg_;
    private StoreGemMsg storeGemMsg_;
    private DiscountStoreMsg storeDiscountMsg_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InitStoreMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InitStoreMsg(InitStoreMsg other) : this() {
      // Each non-null submessage is cloned through its own Clone, so the copy does not share
      // nested instances with the source; null stays null.
      DailyStore = other.dailyStore_ != null ? other.DailyStore.Clone() : null;
      ActivityStore = other.activityStore_ != null ? other.ActivityStore.Clone() : null;
      ChestStoreMsg = other.chestStoreMsg_ != null ? other.ChestStoreMsg.Clone() : null;
      ItemStoreMsg = other.itemStoreMsg_ != null ? other.ItemStoreMsg.Clone() : null;
      CoinStoreMsg = other.coinStoreMsg_ != null ? other.CoinStoreMsg.Clone() : null;
      DiamondStoreMsg = other.diamondStoreMsg_ != null ? other.DiamondStoreMsg.Clone() : null;
      StoreGemMsg = other.storeGemMsg_ != null ? other.StoreGemMsg.Clone() : null;
      StoreDiscountMsg = other.storeDiscountMsg_ != null ? other.StoreDiscountMsg.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<InitStoreMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor index must match this message's position among the schema's message types.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[169]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InitStoreMsg Clone() {
      return new InitStoreMsg(this);
    }

    /// <summary>Field number for the "DailyStore" field.</summary>
    public const int DailyStoreFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DailyStore DailyStore {
      // The setter stores the given reference without copying it, so later changes made through
      // that reference show up here; assigning null removes the field from the encoding.
      get { return dailyStore_; }
      set {
        dailyStore_ = value;
      }
    }

    /// <summary>Field number for the "ActivityStore" field.</summary>
    public const int ActivityStoreFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RefreshActivityPack ActivityStore {
      get { return activityStore_; }
      set {
        activityStore_ = value;
      }
    }

    /// <summary>Field number for the "ChestStoreMsg" field.</summary>
    public const int ChestStoreMsgFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChestStoreMsg ChestStoreMsg {
      get { return chestStoreMsg_; }
      set {
        chestStoreMsg_ = value;
      }
    }

    /// <summary>Field number for the "ItemStoreMsg" field.</summary>
    public const int ItemStoreMsgFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ItemStoreMsg ItemStoreMsg {
      get { return itemStoreMsg_; }
      set {
        itemStoreMsg_ = value;
      }
    }

    /// <summary>Field number for the "CoinStoreMsg" field.</summary>
    public const int CoinStoreMsgFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CoinStoreMsg CoinStoreMsg {
      get { return coinStoreMsg_; }
      set {
        coinStoreMsg_ = value;
      }
    }

    /// <summary>Field number for the "DiamondStoreMsg" field.</summary>
    public const int DiamondStoreMsgFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DiamondStoreMsg DiamondStoreMsg {
      get { return diamondStoreMsg_; }
      set {
        diamondStoreMsg_ = value;
      }
    }

    /// <summary>Field number for the "StoreGemMsg" field.</summary>
    public const int StoreGemMsgFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoreGemMsg StoreGemMsg {
      get { return storeGemMsg_; }
      set {
        storeGemMsg_ = value;
      }
    }

    /// <summary>Field number for the "StoreDiscountMsg" field.</summary>
    public const int StoreDiscountMsgFieldNumber = 8;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DiscountStoreMsg StoreDiscountMsg {
      get { return storeDiscountMsg_; }
      set {
        storeDiscountMsg_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as InitStoreMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(InitStoreMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and one null as unequal, and otherwise defers to
      // the nested message's own Equals.
      if (!object.Equals(DailyStore, other.DailyStore)) return false;
      if (!object.Equals(ActivityStore, other.ActivityStore)) return false;
      if (!object.Equals(ChestStoreMsg, other.ChestStoreMsg)) return false;
      if (!object.Equals(ItemStoreMsg, other.ItemStoreMsg)) return false;
      if (!object.Equals(CoinStoreMsg, other.CoinStoreMsg)) return false;
      if (!object.Equals(DiamondStoreMsg, other.DiamondStoreMsg)) return false;
      if (!object.Equals(StoreGemMsg, other.StoreGemMsg)) return false;
      if (!object.Equals(StoreDiscountMsg, other.StoreDiscountMsg)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-null submessages feed the hash, matching Equals, where both-null counts as equal.
      if (dailyStore_ != null) hash ^= DailyStore.GetHashCode();
      if (activityStore_ != null) hash ^= ActivityStore.GetHashCode();
      if (chestStoreMsg_ != null) hash ^= ChestStoreMsg.GetHashCode();
      if (itemStoreMsg_ != null) hash ^= ItemStoreMsg.GetHashCode();
      if (coinStoreMsg_ != null) hash ^= CoinStoreMsg.GetHashCode();
      if (diamondStoreMsg_ != null) hash ^= DiamondStoreMsg.GetHashCode();
      if (storeGemMsg_ != null) hash ^= StoreGemMsg.GetHashCode();
      if (storeDiscountMsg_ != null) hash ^= StoreDiscountMsg.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (dailyStore_ != null) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10; likewise 18,
        // 26, 34, 42, 50, 58 and 66 are fields 2 to 8.
        output.WriteRawTag(10);
        // WriteMessage writes the nested message's length as a varint before its bytes, so the
        // nested CalculateSize must be accurate.
        output.WriteMessage(DailyStore);
      }
      if (activityStore_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(ActivityStore);
      }
      if (chestStoreMsg_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(ChestStoreMsg);
      }
      if (itemStoreMsg_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ItemStoreMsg);
      }
      if (coinStoreMsg_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(CoinStoreMsg);
      }
      if (diamondStoreMsg_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(DiamondStoreMsg);
      }
      if (storeGemMsg_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(StoreGemMsg);
      }
      if (storeDiscountMsg_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(StoreDiscountMsg);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (dailyStore_ != null) {
        // ComputeMessageSize covers both the varint length prefix and the nested body; the extra 1
        // is the single-byte tag.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DailyStore);
      }
      if (activityStore_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ActivityStore);
      }
      if (chestStoreMsg_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ChestStoreMsg);
      }
      if (itemStoreMsg_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ItemStoreMsg);
      }
      if (coinStoreMsg_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CoinStoreMsg);
      }
      if (diamondStoreMsg_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DiamondStoreMsg);
      }
      if (storeGemMsg_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(StoreGemMsg);
      }
      if (storeDiscountMsg_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(StoreDiscountMsg);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(InitStoreMsg other) {
      if (other == null) {
        return;
      }
      // Nested fields merge recursively instead of being replaced, so a source submessage fills in
      // or overwrites only the parts it has set.
      if (other.dailyStore_ != null) {
        if (dailyStore_ == null) {
          // A fresh empty instance is created first so the merge never writes into the source's
          // object or shares it.
          dailyStore_ = new DailyStore();
        }
        DailyStore.MergeFrom(other.DailyStore);
      }
      if (other.activityStore_ != null) {
        if (activityStore_ == null) {
          activityStore_ = new RefreshActivityPack();
        }
        ActivityStore.MergeFrom(other.ActivityStore);
      }
      if (other.chestStoreMsg_ != null) {
        if (chestStoreMsg_ == null) {
          chestStoreMsg_ = new ChestStoreMsg();
        }
        ChestStoreMsg.MergeFrom(other.ChestStoreMsg);
      }
      if (other.itemStoreMsg_ != null) {
        if (itemStoreMsg_ == null) {
          itemStoreMsg_ = new ItemStoreMsg();
        }
        ItemStoreMsg.MergeFrom(other.ItemStoreMsg);
      }
      if (other.coinStoreMsg_ != null) {
        if (coinStoreMsg_ == null) {
          coinStoreMsg_ = new CoinStoreMsg();
        }
        CoinStoreMsg.MergeFrom(other.CoinStoreMsg);
      }
      if (other.diamondStoreMsg_ != null) {
        if (diamondStoreMsg_ == null) {
          diamondStoreMsg_ = new DiamondStoreMsg();
        }
        DiamondStoreMsg.MergeFrom(other.DiamondStoreMsg);
      }
      if (other.storeGemMsg_ != null) {
        if (storeGemMsg_ == null) {
          storeGemMsg_ = new StoreGemMsg();
        }
        StoreGemMsg.MergeFrom(other.StoreGemMsg);
      }
      if (other.storeDiscountMsg_ != null) {
        if (storeDiscountMsg_ == null) {
          storeDiscountMsg_ = new DiscountStoreMsg();
        }
        StoreDiscountMsg.MergeFrom(other.StoreDiscountMsg);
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
          case 10: {
            // Creating the instance only when absent means a repeated tag 10 merges into the same
            // DailyStore, which is protobuf's rule for a singular message field seen twice.
            if (dailyStore_ == null) {
              dailyStore_ = new DailyStore();
            }
            // ReadMessage reads the length prefix and limits parsing to that many bytes, so the
            // nested parse cannot run into the next field.
            input.ReadMessage(dailyStore_);
            break;
          }
          case 18: {
            if (activityStore_ == null) {
              activityStore_ = new RefreshActivityPack();
            }
            input.ReadMessage(activityStore_);
            break;
          }
          case 26: {
            if (chestStoreMsg_ == null) {
              chestStoreMsg_ = new ChestStoreMsg();
            }
            input.ReadMessage(chestStoreMsg_);
            break;
          }
          case 34: {
            if (itemStoreMsg_ == null) {
              itemStoreMsg_ = new ItemStoreMsg();
            }
            input.ReadMessage(itemStoreMsg_);
            break;
          }
          case 42: {
            if (coinStoreMsg_ == null) {
              coinStoreMsg_ = new CoinStoreMsg();
            }
            input.ReadMessage(coinStoreMsg_);
            break;
          }
          case 50: {
            if (diamondStoreMsg_ == null) {
              diamondStoreMsg_ = new DiamondStoreMsg();
            }
            input.ReadMessage(diamondStoreMsg_);
            break;
          }
          case 58: {
            if (storeGemMsg_ == null) {
              storeGemMsg_ = new StoreGemMsg();
            }
            input.ReadMessage(storeGemMsg_);
            break;
          }
          case 66: {
            if (storeDiscountMsg_ == null) {
              storeDiscountMsg_ = new DiscountStoreMsg();
            }
            input.ReadMessage(storeDiscountMsg_);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds a single repeated field of GemContentData; the list is never null, and an empty list
  /// writes nothing to the stream.
  /// </summary>
  public sealed class StoreGemMsg : pb::IMessage<StoreGemMsg> {
    private static readonly pb::MessageParser<StoreGemMsg> _parser = new pb::MessageParser<StoreGemMsg>(() => new StoreGemMsg());
    /// <summary>
    /// Tag 10 (field 1, length-delimited) is shared by WriteTo, CalculateSize and AddEntriesFrom
    /// through this codec, so they stay consistent.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.GemContentData> _repeated_gemPacks_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.GemContentData.Parser);
    /// <summary>
    /// Being readonly and built at construction, the list can be emptied or filled but never
    /// swapped or set to null by callers.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.GemContentData> gemPacks_ = new pbc::RepeatedField<global::Pk2Proto.GemContentData>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoreGemMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoreGemMsg(StoreGemMsg other) : this() {
      // RepeatedField.Clone gives the copy its own list, so later adds or removes on either list
      // do not affect the other.
      gemPacks_ = other.gemPacks_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<StoreGemMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[170]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoreGemMsg Clone() {
      return new StoreGemMsg(this);
    }

    /// <summary>Field number for the "gem_packs" field.</summary>
    public const int GemPacksFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.GemContentData> GemPacks {
      // There is no setter; callers change the contents through the returned list itself (Add,
      // Clear and so on).
      get { return gemPacks_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as StoreGemMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(StoreGemMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares counts and then elements pairwise in order, so the same
      // packs in a different order are unequal.
      if(!gemPacks_.Equals(other.gemPacks_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The list hash is mixed in even when empty, which is consistent because all empty lists
      // hash alike.
      hash ^= gemPacks_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each element is written as its own tag-10 record with a length prefix; an empty list
      // writes no bytes.
      gemPacks_.WriteTo(output, _repeated_gemPacks_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Sums, for every element, the tag byte, the length prefix and the element body, matching
      // what WriteTo emits.
      size += gemPacks_.CalculateSize(_repeated_gemPacks_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(StoreGemMsg other) {
      if (other == null) {
        return;
      }
      // Merging appends the source's entries after the existing ones and does not remove
      // duplicates, so merging a message with itself doubles the list.
      gemPacks_.Add(other.gemPacks_);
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
            // Each tag-10 record adds one parsed GemContentData to the end of the list, so the
            // wire order is kept and any earlier entries remain.
            gemPacks_.AddEntriesFrom(input, _repeated_gemPacks_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
