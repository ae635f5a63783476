/*
 * Defines protobuf message classes for gift packs. NewGiftBag describes one pack and its items,
 * OpenStartPack and RefreshDailyPack carry NewGiftBag values, ActivityPack groups bags under an
 * activity id, and RefreshActivityPack carries a list of ActivityPack entries. Each class writes
 * itself through WriteTo, measures itself through CalculateSize and rebuilds from bytes through
 * MergeFrom(CodedInputStream), all keyed by the same wire tags, so these three must change
 * together. Fields at their default (zero, empty string, false, null) are not written or counted,
 * and merging from another message ignores them, so a default never overwrites a set value. Three
 * classes carry a MessageId attribute naming an OPCODE_GAME value, while NewGiftBag and
 * ActivityPack have none.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  ///送的单个礼包
  /// </summary>
  public sealed class NewGiftBag : pb::IMessage<NewGiftBag> {
    /// <summary>
    /// One shared parser whose factory builds an empty NewGiftBag; parsing creates one through it
    /// and then fills it with MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<NewGiftBag> _parser = new pb::MessageParser<NewGiftBag>(() => new NewGiftBag());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NewGiftBag> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Reflection metadata comes from position 140 of GameReflection's message list; the sibling
      // classes below use 141 to 144 in order.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[140]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NewGiftBag() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NewGiftBag(NewGiftBag other) : this() {
      // The copy constructor sets backing fields directly, bypassing the setters' null checks;
      // strings are immutable, so sharing them between copies is harmless.
      packid_ = other.packid_;
      packName_ = other.packName_;
      packIcon_ = other.packIcon_;
      packPrice_ = other.packPrice_;
      // The repeated field is cloned rather than shared, so adding or removing gifts on the copy
      // leaves the source list unchanged.
      gifts_ = other.gifts_.Clone();
      startTime_ = other.startTime_;
      endTime_ = other.endTime_;
      boughtCount_ = other.boughtCount_;
      packBg_ = other.packBg_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NewGiftBag Clone() {
      // Clone goes through the copy constructor, so it follows the same rules for the gifts list.
      return new NewGiftBag(this);
    }

    /// <summary>
    /// Field number 1 appears on the wire as tag 8, that is (1 &lt;&lt; 3) | 0, where 0 is the
    /// varint wire type.
    /// </summary>
    public const int PackidFieldNumber = 1;
    private uint packid_;
    /// <summary>
    ///礼包Id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Packid {
      get { return packid_; }
      set {
        packid_ = value;
      }
    }

    public const int PackNameFieldNumber = 2;
    private string packName_ = "";
    /// <summary>
    /// 礼包名称
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PackName {
      get { return packName_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so this property is never null and
        // the Length checks elsewhere rely on that; assign "" to clear it.
        packName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int PackIconFieldNumber = 3;
    private string packIcon_ = "";
    /// <summary>
    /// 礼包图标
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PackIcon {
      get { return packIcon_; }
      set {
        packIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int PackPriceFieldNumber = 4;
    /// <summary>
    /// Float field 4 uses the fixed 32-bit wire type, giving tag (4 &lt;&lt; 3) | 5 = 37 and always
    /// four payload bytes when written.
    /// </summary>
    private float packPrice_;
    /// <summary>
    /// 礼包价格
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float PackPrice {
      get { return packPrice_; }
      set {
        packPrice_ = value;
      }
    }

    public const int GiftsFieldNumber = 5;
    /// <summary>
    /// Codec for field 5 with tag 42 = (5 &lt;&lt; 3) | 2, length-delimited; each GiftItem is
    /// written as its own tagged, length-prefixed entry and read back through GiftItem.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.GiftItem> _repeated_gifts_codec
        = pb::FieldCodec.ForMessage(42, global::Pk2Proto.GiftItem.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.GiftItem> gifts_ = new pbc::RepeatedField<global::Pk2Proto.GiftItem>();
    /// <summary>
    /// 道具
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.GiftItem> Gifts {
      // There is only a getter, so callers change the list in place, and the readonly field means
      // the instance never switches to another list.
      get { return gifts_; }
    }

    public const int StartTimeFieldNumber = 6;
    /// <summary>
    /// Encoded as a signed int64 varint, so a negative value takes ten bytes on the wire.
    /// </summary>
    private long startTime_;
    /// <summary>
    /// 开始时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long StartTime {
      get { return startTime_; }
      set {
        startTime_ = value;
      }
    }

    public const int EndTimeFieldNumber = 7;
    private long endTime_;
    /// <summary>
    /// 结束时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long EndTime {
      get { return endTime_; }
      set {
        endTime_ = value;
      }
    }

    public const int BoughtCountFieldNumber = 8;
    /// <summary>
    /// Signed int32 varint: a negative count is sign-extended to ten bytes, so BoughtCount = -1
    /// adds 1 + 10 = 11 to CalculateSize.
    /// </summary>
    private int boughtCount_;
    /// <summary>
    /// 已经购买的次数(客户端不处理这个)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BoughtCount {
      get { return boughtCount_; }
      set {
        boughtCount_ = value;
      }
    }

    public const int PackBgFieldNumber = 9;
    private string packBg_ = "";
    /// <summary>
    /// 礼包底图pic_lb_****.png，没有则填写空
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PackBg {
      get { return packBg_; }
      set {
        packBg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast turns an object of any other type into null, which the typed overload then
      // rejects.
      return Equals(other as NewGiftBag);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NewGiftBag other) {
      // Null is never equal, and the same reference returns true before any field is compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Packid != other.Packid) return false;
      if (PackName != other.PackName) return false;
      if (PackIcon != other.PackIcon) return false;
      if (PackPrice != other.PackPrice) return false;
      // RepeatedField.Equals compares counts and then elements in order, so the same gifts in a
      // different order make two messages unequal.
      if(!gifts_.Equals(other.gifts_)) return false;
      if (StartTime != other.StartTime) return false;
      if (EndTime != other.EndTime) return false;
      if (BoughtCount != other.BoughtCount) return false;
      if (PackBg != other.PackBg) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-default field; defaults are skipped, so they add nothing,
      // just as they are left off the wire.
      int hash = 1;
      if (Packid != 0) hash ^= Packid.GetHashCode();
      if (PackName.Length != 0) hash ^= PackName.GetHashCode();
      if (PackIcon.Length != 0) hash ^= PackIcon.GetHashCode();
      if (PackPrice != 0F) hash ^= PackPrice.GetHashCode();
      // The list is hashed even when empty, because the collection's own hash covers that case.
      hash ^= gifts_.GetHashCode();
      if (StartTime != 0L) hash ^= StartTime.GetHashCode();
      if (EndTime != 0L) hash ^= EndTime.GetHashCode();
      if (BoughtCount != 0) hash ^= BoughtCount.GetHashCode();
      if (PackBg.Length != 0) hash ^= PackBg.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // JsonFormatter.ToDiagnosticString renders the message as JSON text meant for logs and
      // debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written only when it differs from its default, tag first and then value, in
      // ascending field-number order.
      if (Packid != 0) {
        // Tag 8 fits in one byte, so it is emitted raw instead of being computed from the field
        // number at run time.
        output.WriteRawTag(8);
        output.WriteUInt32(Packid);
      }
      if (PackName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(PackName);
      }
      if (PackIcon.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(PackIcon);
      }
      if (PackPrice != 0F) {
        // Tag 37 marks field 4 as fixed32, so WriteFloat emits exactly four little-endian bytes.
        output.WriteRawTag(37);
        output.WriteFloat(PackPrice);
      }
      // Writes nothing for an empty list; otherwise it writes one tag-42 entry per gift, each
      // prefixed with its length.
      gifts_.WriteTo(output, _repeated_gifts_codec);
      if (StartTime != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(StartTime);
      }
      if (EndTime != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(EndTime);
      }
      if (BoughtCount != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(BoughtCount);
      }
      if (PackBg.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(PackBg);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo field for field, because the library uses this total for length
      // prefixes and buffer sizes; each term is one tag byte plus the encoded value.
      int size = 0;
      if (Packid != 0) {
        // For example, Packid = 300 needs a two-byte varint, so this adds 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Packid);
      }
      if (PackName.Length != 0) {
        // ComputeStringSize counts the varint length prefix plus the UTF-8 bytes: "abc" gives 1 +
        // 3 = 4, so with the tag the field adds 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PackName);
      }
      if (PackIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PackIcon);
      }
      if (PackPrice != 0F) {
        // One tag byte plus a fixed four-byte float, whatever the value.
        size += 1 + 4;
      }
      // Includes the tag and length prefix of every element; an empty list adds 0.
      size += gifts_.CalculateSize(_repeated_gifts_codec);
      if (StartTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartTime);
      }
      if (EndTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(EndTime);
      }
      if (BoughtCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BoughtCount);
      }
      if (PackBg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PackBg);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NewGiftBag other) {
      // Merging from null does nothing instead of throwing.
      if (other == null) {
        return;
      }
      // Scalars are copied only when the source holds a non-default value: if this.Packid is 5 and
      // other.Packid is 0, Packid stays 5, so a merge cannot reset a field to zero or "".
      if (other.Packid != 0) {
        Packid = other.Packid;
      }
      if (other.PackName.Length != 0) {
        PackName = other.PackName;
      }
      if (other.PackIcon.Length != 0) {
        PackIcon = other.PackIcon;
      }
      if (other.PackPrice != 0F) {
        PackPrice = other.PackPrice;
      }
      // Gifts are appended, not replaced, so merging a message with 3 gifts into one with 2 leaves
      // 5.
      gifts_.Add(other.gifts_);
      if (other.StartTime != 0L) {
        StartTime = other.StartTime;
      }
      if (other.EndTime != 0L) {
        EndTime = other.EndTime;
      }
      if (other.BoughtCount != 0) {
        BoughtCount = other.BoughtCount;
      }
      if (other.PackBg.Length != 0) {
        PackBg = other.PackBg;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; fields are applied in arrival
      // order, so a later copy of a scalar field overwrites an earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags that match no case, including a known field number sent with another wire type,
            // are skipped rather than treated as errors, so input with extra fields still parses.
            input.SkipLastField();
            break;
          case 8: {
            Packid = input.ReadUInt32();
            break;
          }
          case 18: {
            PackName = input.ReadString();
            break;
          }
          case 26: {
            PackIcon = input.ReadString();
            break;
          }
          case 37: {
            PackPrice = input.ReadFloat();
            break;
          }
          case 42: {
            // Each occurrence of tag 42 appends one GiftItem to the existing list; nothing clears
            // the list first.
            gifts_.AddEntriesFrom(input, _repeated_gifts_codec);
            break;
          }
          case 48: {
            StartTime = input.ReadInt64();
            break;
          }
          case 56: {
            EndTime = input.ReadInt64();
            break;
          }
          case 64: {
            BoughtCount = input.ReadInt32();
            break;
          }
          case 74: {
            PackBg = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  ///仅用于OpenStartPack消息返回客户端使用
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpOpenStartPackMsg)]
  public sealed class OpenStartPack : pb::IMessage<OpenStartPack> {
    /// <summary>
    /// OpenStartPack holds one optional NewGiftBag plus a success flag; the nested bag stays null
    /// until it is set or read.
    /// </summary>
    private static readonly pb::MessageParser<OpenStartPack> _parser = new pb::MessageParser<OpenStartPack>(() => new OpenStartPack());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<OpenStartPack> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[141]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OpenStartPack() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OpenStartPack(OpenStartPack other) : this() {
      // NewPack.Clone gives the copy its own nested bag, and a null source stays null.
      NewPack = other.newPack_ != null ? other.NewPack.Clone() : null;
      sucess_ = other.sucess_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OpenStartPack Clone() {
      return new OpenStartPack(this);
    }

    public const int NewPackFieldNumber = 1;
    /// <summary>
    /// Null means absent: the bag is then not written, not counted in the size and not hashed.
    /// </summary>
    private global::Pk2Proto.NewGiftBag newPack_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.NewGiftBag NewPack {
      get { return newPack_; }
      set {
        newPack_ = value;
      }
    }

    public const int SucessFieldNumber = 2;
    private bool sucess_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Sucess {
      get { return sucess_; }
      set {
        sucess_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as OpenStartPack);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(OpenStartPack other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles null on either side and otherwise calls NewGiftBag.Equals, so nested
      // field values are compared rather than references.
      if (!object.Equals(NewPack, other.NewPack)) return false;
      if (Sucess != other.Sucess) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The nested bag contributes to the hash only when present.
      if (newPack_ != null) hash ^= NewPack.GetHashCode();
      if (Sucess != false) hash ^= Sucess.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (newPack_ != null) {
        // Tag 10 is field 1, length-delimited; WriteMessage writes the bag's size before its
        // bytes.
        output.WriteRawTag(10);
        output.WriteMessage(NewPack);
      }
      if (Sucess != false) {
        // Tag 16 is field 2 as a varint; true takes one byte, and false is not written.
        output.WriteRawTag(16);
        output.WriteBool(Sucess);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (newPack_ != null) {
        // ComputeMessageSize covers the nested body plus its length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NewPack);
      }
      if (Sucess != false) {
        // One tag byte plus a one-byte bool.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(OpenStartPack other) {
      if (other == null) {
        return;
      }
      // A present source bag is merged into this one field by field, not swapped in; an empty bag
      // is created first when none exists, so the source's instance is not taken over.
      if (other.newPack_ != null) {
        if (newPack_ == null) {
          newPack_ = new global::Pk2Proto.NewGiftBag();
        }
        NewPack.MergeFrom(other.NewPack);
      }
      if (other.Sucess != false) {
        Sucess = other.Sucess;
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
            if (newPack_ == null) {
              newPack_ = new global::Pk2Proto.NewGiftBag();
            }
            // ReadMessage limits the nested parse to the length prefix, and a repeated tag 10
            // merges into the same bag under NewGiftBag.MergeFrom rules instead of replacing it.
            input.ReadMessage(newPack_);
            break;
          }
          case 16: {
            Sucess = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 每日礼包
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpRefreshDailyPackMsg)]
  public sealed class RefreshDailyPack : pb::IMessage<RefreshDailyPack> {
    /// <summary>
    /// RefreshDailyPack holds a list of NewGiftBag entries and a success flag.
    /// </summary>
    private static readonly pb::MessageParser<RefreshDailyPack> _parser = new pb::MessageParser<RefreshDailyPack>(() => new RefreshDailyPack());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RefreshDailyPack> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[142]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RefreshDailyPack() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RefreshDailyPack(RefreshDailyPack other) : this() {
      // Cloning the list gives the copy its own collection.
      dailyPack_ = other.dailyPack_.Clone();
      sucess_ = other.sucess_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RefreshDailyPack Clone() {
      return new RefreshDailyPack(this);
    }

    public const int DailyPackFieldNumber = 1;
    /// <summary>
    /// Codec for field 1 with tag 10 = (1 &lt;&lt; 3) | 2; each bag becomes a separate
    /// length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.NewGiftBag> _repeated_dailyPack_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.NewGiftBag.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.NewGiftBag> dailyPack_ = new pbc::RepeatedField<global::Pk2Proto.NewGiftBag>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.NewGiftBag> DailyPack {
      get { return dailyPack_; }
    }

    public const int SucessFieldNumber = 2;
    private bool sucess_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Sucess {
      get { return sucess_; }
      set {
        sucess_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RefreshDailyPack);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RefreshDailyPack other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The list comparison is order-sensitive, and the flag is compared after it.
      if(!dailyPack_.Equals(other.dailyPack_)) return false;
      if (Sucess != other.Sucess) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= dailyPack_.GetHashCode();
      if (Sucess != false) hash ^= Sucess.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list writes nothing, so a message with no bags and Sucess set serializes to just
      // the two bytes 16 and 1.
      dailyPack_.WriteTo(output, _repeated_dailyPack_codec);
      if (Sucess != false) {
        output.WriteRawTag(16);
        output.WriteBool(Sucess);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Sums the tag, length prefix and body of every bag.
      size += dailyPack_.CalculateSize(_repeated_dailyPack_codec);
      if (Sucess != false) {
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RefreshDailyPack other) {
      if (other == null) {
        return;
      }
      // Appends the other message's bags after the existing ones.
      dailyPack_.Add(other.dailyPack_);
      if (other.Sucess != false) {
        Sucess = other.Sucess;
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
            // Each tag-10 entry parses one bag and appends it, so repeated reads accumulate.
            dailyPack_.AddEntriesFrom(input, _repeated_dailyPack_codec);
            break;
          }
          case 16: {
            Sucess = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 玩家活动限时礼包(刷新）
  /// </summary>
  public sealed class ActivityPack : pb::IMessage<ActivityPack> {
    /// <summary>
    /// ActivityPack holds a list of NewGiftBag entries with an activity id and an unsigned bought
    /// count; in this file it appears only as the element type of
    /// RefreshActivityPack.ActivityPacks.
    /// </summary>
    private static readonly pb::MessageParser<ActivityPack> _parser = new pb::MessageParser<ActivityPack>(() => new ActivityPack());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ActivityPack> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[143]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityPack() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityPack(ActivityPack other) : this() {
      // The copy gets its own cloned list, and the two uint fields are copied by value.
      activityPack_ = other.activityPack_.Clone();
      activityId_ = other.activityId_;
      boughtCount_ = other.boughtCount_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityPack Clone() {
      return new ActivityPack(this);
    }

    public const int ActivityPack_FieldNumber = 1;
    private static readonly pb::FieldCodec<global::Pk2Proto.NewGiftBag> _repeated_activityPack_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.NewGiftBag.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.NewGiftBag> activityPack_ = new pbc::RepeatedField<global::Pk2Proto.NewGiftBag>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.NewGiftBag> ActivityPack_ {
      get { return activityPack_; }
    }

    public const int ActivityIdFieldNumber = 2;
    private uint activityId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ActivityId {
      get { return activityId_; }
      set {
        activityId_ = value;
      }
    }

    public const int BoughtCountFieldNumber = 3;
    /// <summary>
    /// This count is unsigned, unlike the signed one in NewGiftBag, so it is a plain varint and
    /// never takes the ten-byte negative form.
    /// </summary>
    private uint boughtCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint BoughtCount {
      get { return boughtCount_; }
      set {
        boughtCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ActivityPack);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ActivityPack other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Bag order matters here, just as in the other list comparisons.
      if(!activityPack_.Equals(other.activityPack_)) return false;
      if (ActivityId != other.ActivityId) return false;
      if (BoughtCount != other.BoughtCount) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= activityPack_.GetHashCode();
      if (ActivityId != 0) hash ^= ActivityId.GetHashCode();
      if (BoughtCount != 0) hash ^= BoughtCount.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // The list comes first under tag 10, then ActivityId under tag 16 and BoughtCount under tag
      // 24 = (3 << 3) | 0, each skipped when zero.
      activityPack_.WriteTo(output, _repeated_activityPack_codec);
      if (ActivityId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(ActivityId);
      }
      if (BoughtCount != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(BoughtCount);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += activityPack_.CalculateSize(_repeated_activityPack_codec);
      if (ActivityId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ActivityId);
      }
      if (BoughtCount != 0) {
        // For example, BoughtCount = 1 adds 1 + 1 = 2 bytes, and 200 adds 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(BoughtCount);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ActivityPack other) {
      if (other == null) {
        return;
      }
      // Bags are appended, while the two ids are overwritten only when the source value is
      // non-zero.
      activityPack_.Add(other.activityPack_);
      if (other.ActivityId != 0) {
        ActivityId = other.ActivityId;
      }
      if (other.BoughtCount != 0) {
        BoughtCount = other.BoughtCount;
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
            activityPack_.AddEntriesFrom(input, _repeated_activityPack_codec);
            break;
          }
          case 16: {
            ActivityId = input.ReadUInt32();
            break;
          }
          case 24: {
            // A repeated tag 24 replaces the earlier value.
            BoughtCount = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 限时活动礼包，客户端仅收到消息时刷新
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpRefreshActivityPack)]
  public sealed class RefreshActivityPack : pb::IMessage<RefreshActivityPack> {
    /// <summary>
    /// RefreshActivityPack holds only the list of ActivityPack entries, each with its own bags
    /// nested one level deeper.
    /// </summary>
    private static readonly pb::MessageParser<RefreshActivityPack> _parser = new pb::MessageParser<RefreshActivityPack>(() => new RefreshActivityPack());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RefreshActivityPack> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[144]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RefreshActivityPack() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RefreshActivityPack(RefreshActivityPack other) : this() {
      // The copy owns a cloned list.
      activityPacks_ = other.activityPacks_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RefreshActivityPack Clone() {
      return new RefreshActivityPack(this);
    }

    public const int ActivityPacksFieldNumber = 1;
    /// <summary>
    /// Tag 10 for field 1, length-delimited; each ActivityPack is a length-prefixed entry whose
    /// bags are themselves length-prefixed inside it.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.ActivityPack> _repeated_activityPacks_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.ActivityPack.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.ActivityPack> activityPacks_ = new pbc::RepeatedField<global::Pk2Proto.ActivityPack>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.ActivityPack> ActivityPacks {
      get { return activityPacks_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RefreshActivityPack);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RefreshActivityPack other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equal only when both lists hold equal ActivityPack entries in the same order.
      if(!activityPacks_.Equals(other.activityPacks_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash comes only from the list, including when it is empty.
      hash ^= activityPacks_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // With no entries, the message serializes to zero bytes.
      activityPacks_.WriteTo(output, _repeated_activityPacks_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += activityPacks_.CalculateSize(_repeated_activityPacks_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RefreshActivityPack other) {
      if (other == null) {
        return;
      }
      // Entries are appended; nothing is deduplicated by ActivityId.
      activityPacks_.Add(other.activityPacks_);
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
            // Each tag-10 entry is parsed as a whole ActivityPack through its parser and appended.
            activityPacks_.AddEntriesFrom(input, _repeated_activityPacks_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
