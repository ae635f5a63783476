/*
 * Protocol Buffers message classes for game data: GetAttachedGift wraps a list of AttachAwardData
 * items, and LetterFromFans wraps a list of CartasDatas entries, each with a level, a fan count
 * and its own AttachAwardData list. An AttachAwardData holds an id, a count and an optional nested
 * ChestContent, while DailyAward holds login award counters, a loginAwardDatas list and a start
 * time. Every class follows one pattern: a static parser builds empty instances and fills them
 * through MergeFrom(CodedInputStream), WriteTo and CalculateSize must agree byte for byte, and
 * zero scalars and null messages are left off the wire. Decoded fields with unknown tags are
 * skipped rather than kept.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using wkt = global::Google.Protobuf.WellKnownTypes;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

#region Messages
/// <summary>
/// Holds only the repeated CartasDatas field, so a message with an empty list serializes to zero
/// bytes and parses back equal to a new instance.
/// </summary>
[echoserver.Attributes.MessageId(OPCODE_GAME.OpLetterfromfans)]
public sealed class LetterFromFans : pb::IMessage<LetterFromFans>
{
  /// <summary>
  /// The factory gives each parse a fresh, empty instance, which the parser then fills through
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<LetterFromFans> _parser = new pb::MessageParser<LetterFromFans>(() => new LetterFromFans());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public LetterFromFans() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public LetterFromFans(LetterFromFans other) : this() {
    // Cloning the repeated field also clones each CartasDatas element, so editing the copy's
    // entries leaves the source message untouched.
    cartasDatas_ = other.cartasDatas_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<LetterFromFans> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The index is this message's position among the top-level message types of the GameReflection
    // file descriptor, so it must follow the declaration order in that descriptor.
    get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public LetterFromFans Clone() {
    return new LetterFromFans(this);
  }

  /// <summary>Field number for the "cartasDatas" field.</summary>
  public const int CartasDatasFieldNumber = 26;
  /// <summary>
  /// Tag 210 is (26 &lt;&lt; 3) | 2, field 26 with the length-delimited wire type; because it
  /// exceeds 127 it takes two varint bytes, and the codec writes one such tag per element.
  /// </summary>
  private static readonly pb::FieldCodec<global::Pk2Proto.CartasDatas> _repeated_cartasDatas_codec
      = pb::FieldCodec.ForMessage(210, global::Pk2Proto.CartasDatas.Parser);
  /// <summary>
  /// Readonly and never null, with no setter, so callers change the list in place through the
  /// property instead of replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<global::Pk2Proto.CartasDatas> cartasDatas_ = new pbc::RepeatedField<global::Pk2Proto.CartasDatas>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.CartasDatas> CartasDatas {
    get { return cartasDatas_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as LetterFromFans);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(LetterFromFans other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Repeated-field equality compares counts and then elements in order, so the same entries in a
    // different order make the messages unequal.
    if(!cartasDatas_.Equals(other.cartasDatas_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Starting from 1 and XOR-ing in the list hash keeps equal lists giving equal hashes, in line
    // with Equals.
    hash ^= cartasDatas_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // An empty list writes nothing; otherwise each element goes out as tag, length prefix and the
    // element's own bytes.
    cartasDatas_.WriteTo(output, _repeated_cartasDatas_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Must match WriteTo exactly; for example, one empty CartasDatas element costs 2 tag bytes
    // plus 1 length byte, so the size is 3.
    size += cartasDatas_.CalculateSize(_repeated_cartasDatas_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(LetterFromFans other) {
    if (other == null) {
      return;
    }
    // Merging appends the other message's entries after the existing ones rather than replacing
    // them, so merging twice duplicates the entries.
    cartasDatas_.Add(other.cartasDatas_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 once the input or the current length limit is used up, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unknown tags are skipped and not stored, so re-serializing a parsed message drops any
          // fields this class does not declare.
          input.SkipLastField();
          break;
        case 210: {
          // Each occurrence of tag 210 adds one element, so entries split across the stream gather
          // into a single list in arrival order.
          cartasDatas_.AddEntriesFrom(input, _repeated_cartasDatas_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Like LetterFromFans, it carries a single repeated field, here AttachAwardData items under field
/// 3, and it has no scalar fields.
/// </summary>
[echoserver.Attributes.MessageId(OPCODE_GAME.OpGetattachedgift)]
public sealed class GetAttachedGift : pb::IMessage<GetAttachedGift>
{
  private static readonly pb::MessageParser<GetAttachedGift> _parser = new pb::MessageParser<GetAttachedGift>(() => new GetAttachedGift());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetAttachedGift() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetAttachedGift(GetAttachedGift other) : this() {
    // The cloned list copies each AttachAwardData, including its nested Chest, so the two messages
    // share no mutable elements.
    attachAwardDatas_ = other.attachAwardDatas_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<GetAttachedGift> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 5 must be this message's position in the GameReflection descriptor's message list, one
    // after LetterFromFans.
    get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetAttachedGift Clone() {
    return new GetAttachedGift(this);
  }

  /// <summary>Field number for the "AttachAwardDatas" field.</summary>
  public const int AttachAwardDatasFieldNumber = 3;
  /// <summary>
  /// Tag 26 is (3 &lt;&lt; 3) | 2, field 3 as a length-delimited message; it fits in one byte, and
  /// CartasDatas reuses the same tag for its own award list.
  /// </summary>
  private static readonly pb::FieldCodec<global::Pk2Proto.AttachAwardData> _repeated_attachAwardDatas_codec
      = pb::FieldCodec.ForMessage(26, global::Pk2Proto.AttachAwardData.Parser);
  private readonly pbc::RepeatedField<global::Pk2Proto.AttachAwardData> attachAwardDatas_ = new pbc::RepeatedField<global::Pk2Proto.AttachAwardData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.AttachAwardData> AttachAwardDatas {
    get { return attachAwardDatas_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as GetAttachedGift);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(GetAttachedGift other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Element order matters here as well, so two gift lists holding the same items in a different
    // order are not equal.
    if(!attachAwardDatas_.Equals(other.attachAwardDatas_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= attachAwardDatas_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // An empty award list produces no bytes, so a bare GetAttachedGift encodes as an empty
    // payload.
    attachAwardDatas_.WriteTo(output, _repeated_attachAwardDatas_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    size += attachAwardDatas_.CalculateSize(_repeated_attachAwardDatas_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(GetAttachedGift other) {
    if (other == null) {
      return;
    }
    // Appends the other message's awards; the elements are added as they are, not cloned, so both
    // messages then refer to the same AttachAwardData objects.
    attachAwardDatas_.Add(other.attachAwardDatas_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 26: {
          // Each tag-26 record is read as one length-delimited AttachAwardData and appended to the
          // list.
          attachAwardDatas_.AddEntriesFrom(input, _repeated_attachAwardDatas_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// One entry in a LetterFromFans list: a level id (field 1), a fan count (field 2) and the award
/// list attached to that entry (field 3).
/// </summary>
public sealed class CartasDatas : pb::IMessage<CartasDatas>
{
  private static readonly pb::MessageParser<CartasDatas> _parser = new pb::MessageParser<CartasDatas>(() => new CartasDatas());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CartasDatas() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CartasDatas(CartasDatas other) : this() {
    levelId_ = other.levelId_;
    needFans_ = other.needFans_;
    // The scalars are copied by value, while the award list is cloned element by element.
    attachAwardDatas_ = other.attachAwardDatas_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<CartasDatas> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 6 places this type right after GetAttachedGift in the descriptor's message list.
    get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[6]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CartasDatas Clone() {
    return new CartasDatas(this);
  }

  /// <summary>Field number for the "LevelId" field.</summary>
  public const int LevelIdFieldNumber = 1;
  /// <summary>
  /// Zero is the field's default and is never written, so a zero LevelId and an absent one look the
  /// same after a round trip.
  /// </summary>
  private uint levelId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint LevelId {
    get { return levelId_; }
    set {
      levelId_ = value;
    }
  }

  /// <summary>Field number for the "NeedFans" field.</summary>
  public const int NeedFansFieldNumber = 2;
  private uint needFans_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint NeedFans {
    get { return needFans_; }
    set {
      needFans_ = value;
    }
  }

  /// <summary>Field number for the "AttachAwardDatas" field.</summary>
  public const int AttachAwardDatasFieldNumber = 3;
  private static readonly pb::FieldCodec<global::Pk2Proto.AttachAwardData> _repeated_attachAwardDatas_codec
      = pb::FieldCodec.ForMessage(26, global::Pk2Proto.AttachAwardData.Parser);
  /// <summary>
  /// Same codec shape as in GetAttachedGift: tag 26, with each AttachAwardData written as its own
  /// length-delimited record.
  /// </summary>
  private readonly pbc::RepeatedField<global::Pk2Proto.AttachAwardData> attachAwardDatas_ = new pbc::RepeatedField<global::Pk2Proto.AttachAwardData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.AttachAwardData> AttachAwardDatas {
    get { return attachAwardDatas_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as CartasDatas);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(CartasDatas other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Scalars are compared first, then the award lists element by element in order.
    if (LevelId != other.LevelId) return false;
    if (NeedFans != other.NeedFans) return false;
    if(!attachAwardDatas_.Equals(other.attachAwardDatas_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Zero fields are skipped in the hash, matching how they are left out of the output.
    if (LevelId != 0) hash ^= LevelId.GetHashCode();
    if (NeedFans != 0) hash ^= NeedFans.GetHashCode();
    hash ^= attachAwardDatas_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Tag 8 is (1 << 3) | 0, field 1 as a varint; the zero check keeps default values off the
    // wire, as proto3 does.
    if (LevelId != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(LevelId);
    }
    if (NeedFans != 0) {
      // Tag 16 is (2 << 3) | 0, field 2 as a varint.
      output.WriteRawTag(16);
      output.WriteUInt32(NeedFans);
    }
    // The list goes last so that fields leave in field-number order 1, 2, 3.
    attachAwardDatas_.WriteTo(output, _repeated_attachAwardDatas_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (LevelId != 0) {
      // One tag byte plus the varint length; for example LevelId 300 needs 2 varint bytes, so the
      // field adds 3.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LevelId);
    }
    if (NeedFans != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NeedFans);
    }
    size += attachAwardDatas_.CalculateSize(_repeated_attachAwardDatas_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(CartasDatas other) {
    if (other == null) {
      return;
    }
    // A zero in the other message is treated as unset and does not overwrite, so merging can never
    // reset LevelId or NeedFans to zero.
    if (other.LevelId != 0) {
      LevelId = other.LevelId;
    }
    if (other.NeedFans != 0) {
      NeedFans = other.NeedFans;
    }
    // The other entry's awards are appended to this entry's list.
    attachAwardDatas_.Add(other.attachAwardDatas_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          input.SkipLastField();
          break;
        // A later tag 8 overwrites an earlier one, so the last value on the wire wins.
        case 8: {
          LevelId = input.ReadUInt32();
          break;
        }
        case 16: {
          NeedFans = input.ReadUInt32();
          break;
        }
        // Every tag-26 record appends one award, in the same way GetAttachedGift reads its list.
        case 26: {
          attachAwardDatas_.AddEntriesFrom(input, _repeated_attachAwardDatas_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// A single award: an id (field 1), a count (field 2) and an optional ChestContent under field 4;
/// field 3 is not declared in this class.
/// </summary>
public sealed class AttachAwardData : pb::IMessage<AttachAwardData>
{
  private static readonly pb::MessageParser<AttachAwardData> _parser = new pb::MessageParser<AttachAwardData>(() => new AttachAwardData());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AttachAwardData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AttachAwardData(AttachAwardData other) : this() {
    attachAwardid_ = other.attachAwardid_;
    attachAwardNum_ = other.attachAwardNum_;
    // The chest is cloned when present and stays null otherwise, so the copy never shares a
    // ChestContent with the source.
    Chest = other.chest_ != null ? other.Chest.Clone() : null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AttachAwardData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 7 must match AttachAwardData's position in the GameReflection descriptor.
    get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AttachAwardData Clone() {
    return new AttachAwardData(this);
  }

  /// <summary>Field number for the "AttachAwardid" field.</summary>
  public const int AttachAwardidFieldNumber = 1;
  private uint attachAwardid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint AttachAwardid {
    get { return attachAwardid_; }
    set {
      attachAwardid_ = value;
    }
  }

  /// <summary>Field number for the "AttachAwardNum" field.</summary>
  public const int AttachAwardNumFieldNumber = 2;
  private uint attachAwardNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint AttachAwardNum {
    get { return attachAwardNum_; }
    set {
      attachAwardNum_ = value;
    }
  }

  /// <summary>Field number for the "Chest" field.</summary>
  public const int ChestFieldNumber = 4;
  /// <summary>
  /// Null means the chest is absent; an empty ChestContent is not the same thing and is still
  /// written as a tag with length 0.
  /// </summary>
  private global::Pk2Proto.ChestContent chest_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Pk2Proto.ChestContent Chest {
    get { return chest_; }
    set {
      chest_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as AttachAwardData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AttachAwardData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (AttachAwardid != other.AttachAwardid) return false;
    if (AttachAwardNum != other.AttachAwardNum) return false;
    // object.Equals treats two null chests as equal and otherwise calls ChestContent's own Equals.
    if (!object.Equals(Chest, other.Chest)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (AttachAwardid != 0) hash ^= AttachAwardid.GetHashCode();
    if (AttachAwardNum != 0) hash ^= AttachAwardNum.GetHashCode();
    // The chest is hashed only when present, in the same way WriteTo writes it only when present.
    if (chest_ != null) hash ^= Chest.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (AttachAwardid != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(AttachAwardid);
    }
    if (AttachAwardNum != 0) {
      output.WriteRawTag(16);
      output.WriteUInt32(AttachAwardNum);
    }
    if (chest_ != null) {
      // Tag 34 is (4 << 3) | 2, field 4 as a length-delimited message, and WriteMessage prefixes
      // the chest bytes with their length.
      output.WriteRawTag(34);
      output.WriteMessage(Chest);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (AttachAwardid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AttachAwardid);
    }
    if (AttachAwardNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AttachAwardNum);
    }
    if (chest_ != null) {
      // ComputeMessageSize covers both the length prefix and the chest's body, plus 1 byte for tag
      // 34.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Chest);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AttachAwardData other) {
    if (other == null) {
      return;
    }
    if (other.AttachAwardid != 0) {
      AttachAwardid = other.AttachAwardid;
    }
    if (other.AttachAwardNum != 0) {
      AttachAwardNum = other.AttachAwardNum;
    }
    // Chests are merged field by field rather than by reference; an empty ChestContent is created
    // first so this message never holds the other message's instance.
    if (other.chest_ != null) {
      if (chest_ == null) {
        Chest = new global::Pk2Proto.ChestContent();
      }
      Chest.MergeFrom(other.Chest);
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
          AttachAwardid = input.ReadUInt32();
          break;
        }
        case 16: {
          AttachAwardNum = input.ReadUInt32();
          break;
        }
        case 34: {
          // If tag 34 appears more than once, later records merge into the chest already read
          // instead of replacing it.
          if (chest_ == null) {
            Chest = new global::Pk2Proto.ChestContent();
          }
          input.ReadMessage(Chest);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Login award state: a last-award index (field 1), a last-award time (field 2), a loginAwardDatas
/// list (field 3) and a start time (field 4), all as uint values.
/// </summary>
public sealed class DailyAward : pb::IMessage<DailyAward>
{
  private static readonly pb::MessageParser<DailyAward> _parser = new pb::MessageParser<DailyAward>(() => new DailyAward());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DailyAward() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DailyAward(DailyAward other) : this() {
    loginlastawardindex_ = other.loginlastawardindex_;
    loginlastawardtime_ = other.loginlastawardtime_;
    loginAwardDatas_ = other.loginAwardDatas_.Clone();
    // The scalars are copied directly, and only the loginAwardDatas list needs cloning.
    startAwardTime_ = other.startAwardTime_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<DailyAward> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 8 is the last of the indices used by the messages declared here.
    get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[8]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DailyAward Clone() {
    return new DailyAward(this);
  }

  /// <summary>Field number for the "loginlastawardindex" field.</summary>
  public const int LoginlastawardindexFieldNumber = 1;
  private uint loginlastawardindex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint Loginlastawardindex {
    get { return loginlastawardindex_; }
    set {
      loginlastawardindex_ = value;
    }
  }

  /// <summary>Field number for the "loginlastawardtime" field.</summary>
  public const int LoginlastawardtimeFieldNumber = 2;
  private uint loginlastawardtime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint Loginlastawardtime {
    get { return loginlastawardtime_; }
    set {
      loginlastawardtime_ = value;
    }
  }

  /// <summary>Field number for the "loginAwardDatas" field.</summary>
  public const int LoginAwardDatasFieldNumber = 3;
  /// <summary>
  /// Field 3 with the length-delimited wire type gives tag 26, the same value the award lists use
  /// in the other classes.
  /// </summary>
  private static readonly pb::FieldCodec<global::Pk2Proto.loginAwardDatas> _repeated_loginAwardDatas_codec
      = pb::FieldCodec.ForMessage(26, global::Pk2Proto.loginAwardDatas.Parser);
  private readonly pbc::RepeatedField<global::Pk2Proto.loginAwardDatas> loginAwardDatas_ = new pbc::RepeatedField<global::Pk2Proto.loginAwardDatas>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pk2Proto.loginAwardDatas> LoginAwardDatas {
    get { return loginAwardDatas_; }
  }

  /// <summary>Field number for the "startAwardTime" field.</summary>
  public const int StartAwardTimeFieldNumber = 4;
  private uint startAwardTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint StartAwardTime {
    get { return startAwardTime_; }
    set {
      startAwardTime_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as DailyAward);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(DailyAward other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Loginlastawardindex != other.Loginlastawardindex) return false;
    if (Loginlastawardtime != other.Loginlastawardtime) return false;
    if(!loginAwardDatas_.Equals(other.loginAwardDatas_)) return false;
    if (StartAwardTime != other.StartAwardTime) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (Loginlastawardindex != 0) hash ^= Loginlastawardindex.GetHashCode();
    if (Loginlastawardtime != 0) hash ^= Loginlastawardtime.GetHashCode();
    hash ^= loginAwardDatas_.GetHashCode();
    if (StartAwardTime != 0) hash ^= StartAwardTime.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // The same zero-omission rule applies, so a freshly built DailyAward writes nothing.
    if (Loginlastawardindex != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(Loginlastawardindex);
    }
    if (Loginlastawardtime != 0) {
      output.WriteRawTag(16);
      output.WriteUInt32(Loginlastawardtime);
    }
    // The list is written between fields 2 and 4 so that the output stays in field-number order.
    loginAwardDatas_.WriteTo(output, _repeated_loginAwardDatas_codec);
    if (StartAwardTime != 0) {
      // Tag 32 is (4 << 3) | 0, field 4 as a varint.
      output.WriteRawTag(32);
      output.WriteUInt32(StartAwardTime);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Loginlastawardindex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Loginlastawardindex);
    }
    if (Loginlastawardtime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Loginlastawardtime);
    }
    // Adds the tag, length and body bytes of each list element, so an empty list contributes 0.
    size += loginAwardDatas_.CalculateSize(_repeated_loginAwardDatas_codec);
    if (StartAwardTime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(StartAwardTime);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(DailyAward other) {
    if (other == null) {
      return;
    }
    if (other.Loginlastawardindex != 0) {
      Loginlastawardindex = other.Loginlastawardindex;
    }
    if (other.Loginlastawardtime != 0) {
      Loginlastawardtime = other.Loginlastawardtime;
    }
    // Lists are appended while scalars follow the nonzero-wins rule, so the merged message can
    // combine values from both sides.
    loginAwardDatas_.Add(other.loginAwardDatas_);
    if (other.StartAwardTime != 0) {
      StartAwardTime = other.StartAwardTime;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Fields can arrive in any order, and each tag updates its own field independently.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          Loginlastawardindex = input.ReadUInt32();
          break;
        }
        case 16: {
          Loginlastawardtime = input.ReadUInt32();
          break;
        }
        case 26: {
          loginAwardDatas_.AddEntriesFrom(input, _repeated_loginAwardDatas_codec);
          break;
        }
        // StartAwardTime is read last here only because it has the highest field number; a tag 32
        // earlier in the stream is handled in the same way.
        case 32: {
          StartAwardTime = input.ReadUInt32();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
