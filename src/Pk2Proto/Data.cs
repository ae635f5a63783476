/*
 * Holds two flat protobuf data messages, EquipData and JerseyBaseData, each made of scalar, enum
 * and string fields tied to fixed field numbers. Values enter through the property setters,
 * through MergeFrom from another instance, or through MergeFrom(CodedInputStream) when the static
 * Parser builds a fresh instance from bytes. WriteTo and CalculateSize walk the same fields in the
 * same order with the same tags and must stay in step, because the library uses the size to frame
 * the output. Fields at their default value (0, false or "") are neither written, hashed nor
 * merged, so on the wire a default reads the same as an unset field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  ///   Data structures
  /// </summary>
  public sealed partial class EquipData : pb::IMessage<EquipData> {
    /// <summary>
    /// The parser's factory makes an empty EquipData, and the parser then fills it through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<EquipData> _parser = new pb::MessageParser<EquipData>(() => new EquipData());

    /// <summary>Field number for the "equip_id" field.</summary>
    public const int EquipIdFieldNumber = 1;
    /// <summary>
    /// The field numbers are not contiguous (1, 2, 4, 5, 8, 10, 11, 12); incoming tags for any
    /// number in the gaps go to the default branch of the reader and are skipped.
    /// </summary>
    private uint equipId_;

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// String fields start as "" rather than null, so the Length checks elsewhere never meet null;
    /// the setters keep that rule by refusing null.
    /// </summary>
    private string name_ = "";

    /// <summary>Field number for the "part" field.</summary>
    public const int PartFieldNumber = 4;
    private uint part_;

    /// <summary>Field number for the "rarity" field.</summary>
    public const int RarityFieldNumber = 5;
    private int rarity_;

    /// <summary>Field number for the "stadiumLv" field.</summary>
    public const int StadiumLvFieldNumber = 8;
    private int stadiumLv_;

    /// <summary>Field number for the "appearanc_id" field.</summary>
    public const int AppearancIdFieldNumber = 10;
    private uint appearancId_;

    /// <summary>Field number for the "sortValue" field.</summary>
    public const int SortValueFieldNumber = 11;
    private int sortValue_;

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 12;
    private string icon_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipData() {
      // OnConstruction is a partial method; if no other part of the class implements it, the call
      // is removed and construction does nothing more.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipData(EquipData other) : this() {
      equipId_ = other.equipId_;
      name_ = other.name_;
      part_ = other.part_;
      rarity_ = other.rarity_;
      stadiumLv_ = other.stadiumLv_;
      appearancId_ = other.appearancId_;
      sortValue_ = other.sortValue_;
      icon_ = other.icon_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EquipData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 50 into the message types of the Game file descriptor; it must match this message's
      // position there, or reflection and the JSON text from ToString would describe the wrong
      // type.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[50]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipData Clone() {
      // Goes through the copy constructor, so the clone shares no mutable state with this
      // instance.
      return new EquipData(this);
    }

    /// <summary>Field number for the "equip_id" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EquipId {
      get { return equipId_; }
      set {
        equipId_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
// CheckNotNull throws ArgumentNullException on null, so a name is cleared by assigning "" and
// never by assigning null.
value = pb::ProtoPreconditions.CheckNotNull(value, "value");
        name_ = value;
      }
    }

    /// <summary>Field number for the "part" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Part {
      get { return part_; }
      set {
        part_ = value;
      }
    }

    /// <summary>Field number for the "rarity" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Rarity {
      get { return rarity_; }
      set {
        rarity_ = value;
      }
    }

    /// <summary>Field number for the "stadiumLv" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StadiumLv {
      get { return stadiumLv_; }
      set {
        stadiumLv_ = value;
      }
    }

    /// <summary>Field number for the "appearanc_id" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AppearancId {
      get { return appearancId_; }
      set {
        appearancId_ = value;
      }
    }

    /// <summary>Field number for the "sortValue" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SortValue {
      get { return sortValue_; }
      set {
        sortValue_ = value;
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Icon {
      get { return icon_; }
      set {
value = pb::ProtoPreconditions.CheckNotNull(value, "value");
        icon_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast turns any other type into null, which the typed overload reports as not equal.
      return Equals(other as EquipData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EquipData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Value equality over all eight fields; a parsed message and one built by hand are equal
      // whenever every field matches.
      if (EquipId != other.EquipId) return false;
      if (Name != other.Name) return false;
      if (Part != other.Part) return false;
      if (Rarity != other.Rarity) return false;
      if (StadiumLv != other.StadiumLv) return false;
      if (AppearancId != other.AppearancId) return false;
      if (SortValue != other.SortValue) return false;
      if (Icon != other.Icon) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is not at its default, so default
      // fields add nothing and equal messages always hash alike, as Equals requires.
      int hash = 1;
      if (EquipId != 0) hash ^= EquipId.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Part != 0) hash ^= Part.GetHashCode();
      if (Rarity != 0) hash ^= Rarity.GetHashCode();
      if (StadiumLv != 0) hash ^= StadiumLv.GetHashCode();
      if (AppearancId != 0) hash ^= AppearancId.GetHashCode();
      if (SortValue != 0) hash ^= SortValue.GetHashCode();
      if (Icon.Length != 0) hash ^= Icon.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logging and debugging, using the descriptor above to
      // find field names.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag is the field number shifted left three bits, ORed with the wire type: field 1
      // varint gives 8, field 2 length-delimited gives 18, then 32, 40, 64, 80 and 88 for varints
      // 4, 5, 8, 10, 11, and 98 for string field 12. Defaults are left out, as proto3 does.
      if (EquipId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(EquipId);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Part != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(Part);
      }
      if (Rarity != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Rarity);
      }
      if (StadiumLv != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(StadiumLv);
      }
      if (AppearancId != 0) {
        output.WriteRawTag(80);
        output.WriteUInt32(AppearancId);
      }
      if (SortValue != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(SortValue);
      }
      if (Icon.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(Icon);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (EquipId != 0) {
        // Every tag here is below 128 and fits in one varint byte, hence the 1 added; EquipId 300
        // needs a 2-byte varint, so it adds 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EquipId);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Part != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Part);
      }
      if (Rarity != 0) {
        // A negative int32 is sign-extended to 64 bits on the wire, so ComputeInt32Size gives 10
        // for it; Rarity -1 adds 11 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rarity);
      }
      if (StadiumLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StadiumLv);
      }
      if (AppearancId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppearancId);
      }
      if (SortValue != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SortValue);
      }
      if (Icon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Icon);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EquipData other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite this instance, so a merge can never reset a field to 0
      // or ""; assign the property directly to clear one.
      if (other.EquipId != 0) {
        EquipId = other.EquipId;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Part != 0) {
        Part = other.Part;
      }
      if (other.Rarity != 0) {
        Rarity = other.Rarity;
      }
      if (other.StadiumLv != 0) {
        StadiumLv = other.StadiumLv;
      }
      if (other.AppearancId != 0) {
        AppearancId = other.AppearancId;
      }
      if (other.SortValue != 0) {
        SortValue = other.SortValue;
      }
      if (other.Icon.Length != 0) {
        Icon = other.Icon;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop; fields may arrive in any order,
      // and when a tag repeats the later value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags, including a known field number sent with a different wire type
            // (tag 9 for field 1, say), are skipped and not kept, so they are gone when the
            // message is written again.
            input.SkipLastField();
            break;
          case 8: {
            EquipId = input.ReadUInt32();
            break;
          }
          case 18: {
            // Goes through the Name setter, so its null check applies to parsed values too.
            Name = input.ReadString();
            break;
          }
          case 32: {
            Part = input.ReadUInt32();
            break;
          }
          case 40: {
            Rarity = input.ReadInt32();
            break;
          }
          case 64: {
            StadiumLv = input.ReadInt32();
            break;
          }
          case 80: {
            AppearancId = input.ReadUInt32();
            break;
          }
          case 88: {
            SortValue = input.ReadInt32();
            break;
          }
          case 98: {
            Icon = input.ReadString();
            break;
          }
        }
      }
    }
  }

  public sealed partial class JerseyBaseData : pb::IMessage<JerseyBaseData> {
    /// <summary>
    /// Same parser pattern as EquipData: an empty instance filled by MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<JerseyBaseData> _parser = new pb::MessageParser<JerseyBaseData>(() => new JerseyBaseData());

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private uint id_;

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";

    /// <summary>Field number for the "appearance_id" field.</summary>
    public const int AppearanceIdFieldNumber = 3;
    private uint appearanceId_;

    /// <summary>Field number for the "part" field.</summary>
    public const int PartFieldNumber = 4;
    /// <summary>
    /// Part is the Pk2Proto.Part enum here, unlike EquipData's uint part; it starts at the enum's
    /// zero value, which counts as unset on the wire.
    /// </summary>
    private global::Pk2Proto.Part part_ = 0;

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 5;
    private string icon_ = "";

    /// <summary>Field number for the "notFromChests" field.</summary>
    public const int NotFromChestsFieldNumber = 6;
    /// <summary>
    /// Default false counts as unset, so only true is ever written or merged.
    /// </summary>
    private bool notFromChests_;

    /// <summary>Field number for the "cardsCost" field.</summary>
    public const int CardsCostFieldNumber = 7;
    private int cardsCost_;

    /// <summary>Field number for the "pairId" field.</summary>
    public const int PairIdFieldNumber = 8;
    private uint pairId_;

    /// <summary>Field number for the "sort" field.</summary>
    public const int SortFieldNumber = 9;
    private int sort_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyBaseData() {
      // Same OnConstruction hook as EquipData; it also runs for copies through this().
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyBaseData(JerseyBaseData other) : this() {
      // Every field is a value type, an enum or an immutable string, so this field copy gives a
      // fully independent message.
      id_ = other.id_;
      name_ = other.name_;
      appearanceId_ = other.appearanceId_;
      part_ = other.part_;
      icon_ = other.icon_;
      notFromChests_ = other.notFromChests_;
      cardsCost_ = other.cardsCost_;
      pairId_ = other.pairId_;
      sort_ = other.sort_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<JerseyBaseData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 51 into the Game descriptor's message types; must match this message's position
      // there.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[51]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyBaseData Clone() {
      return new JerseyBaseData(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
// Rejects null with ArgumentNullException; assign "" to clear.
value = pb::ProtoPreconditions.CheckNotNull(value, "value");
        name_ = value;
      }
    }

    /// <summary>Field number for the "appearance_id" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AppearanceId {
      get { return appearanceId_; }
      set {
        appearanceId_ = value;
      }
    }

    /// <summary>Field number for the "part" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.Part Part {
      get { return part_; }
      set {
        part_ = value;
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Icon {
      get { return icon_; }
      set {
value = pb::ProtoPreconditions.CheckNotNull(value, "value");
        icon_ = value;
      }
    }

    /// <summary>Field number for the "notFromChests" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool NotFromChests {
      get { return notFromChests_; }
      set {
        notFromChests_ = value;
      }
    }

    /// <summary>Field number for the "cardsCost" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CardsCost {
      get { return cardsCost_; }
      set {
        cardsCost_ = value;
      }
    }

    /// <summary>Field number for the "pairId" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint PairId {
      get { return pairId_; }
      set {
        pairId_ = value;
      }
    }

    /// <summary>Field number for the "sort" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Sort {
      get { return sort_; }
      set {
        sort_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-JerseyBaseData argument becomes null and compares unequal.
      return Equals(other as JerseyBaseData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(JerseyBaseData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all nine fields, Part by its enum value.
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (AppearanceId != other.AppearanceId) return false;
      if (Part != other.Part) return false;
      if (Icon != other.Icon) return false;
      if (NotFromChests != other.NotFromChests) return false;
      if (CardsCost != other.CardsCost) return false;
      if (PairId != other.PairId) return false;
      if (Sort != other.Sort) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (AppearanceId != 0) hash ^= AppearanceId.GetHashCode();
      // Part is compared against 0 through the enum's zero conversion, so only a non-zero member
      // changes the hash.
      if (Part != 0) hash ^= Part.GetHashCode();
      if (Icon.Length != 0) hash ^= Icon.GetHashCode();
      if (NotFromChests != false) hash ^= NotFromChests.GetHashCode();
      if (CardsCost != 0) hash ^= CardsCost.GetHashCode();
      if (PairId != 0) hash ^= PairId.GetHashCode();
      if (Sort != 0) hash ^= Sort.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // JSON text for logging, built from the descriptor at index 51.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (AppearanceId != 0) {
        // Tags follow field number shifted left three bits plus wire type: appearance_id 3 gives
        // 24, part 4 gives 32, icon 5 length-delimited gives 42, notFromChests 6 gives 48,
        // cardsCost 7 gives 56, pairId 8 gives 64, sort 9 gives 72.
        output.WriteRawTag(24);
        output.WriteUInt32(AppearanceId);
      }
      if (Part != 0) {
        output.WriteRawTag(32);
        // The enum is written as its int value, so a value not declared in Part still round-trips,
        // since a C# enum can hold any int.
        output.WriteEnum((int) Part);
      }
      if (Icon.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Icon);
      }
      if (NotFromChests != false) {
        output.WriteRawTag(48);
        output.WriteBool(NotFromChests);
      }
      if (CardsCost != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(CardsCost);
      }
      if (PairId != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(PairId);
      }
      if (Sort != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(Sort);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (AppearanceId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppearanceId);
      }
      if (Part != 0) {
        // ComputeEnumSize sizes the enum like an int32, so a negative enum value would also take
        // 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Part);
      }
      if (Icon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Icon);
      }
      if (NotFromChests != false) {
        // A true bool is the single varint byte 1, so tag plus value is exactly 2 bytes.
        size += 1 + 1;
      }
      if (CardsCost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CardsCost);
      }
      if (PairId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PairId);
      }
      if (Sort != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sort);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(JerseyBaseData other) {
      // Null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.AppearanceId != 0) {
        AppearanceId = other.AppearanceId;
      }
      if (other.Part != 0) {
        Part = other.Part;
      }
      if (other.Icon.Length != 0) {
        Icon = other.Icon;
      }
      // Merging false over true does nothing; only true is carried across.
      if (other.NotFromChests != false) {
        NotFromChests = other.NotFromChests;
      }
      if (other.CardsCost != 0) {
        CardsCost = other.CardsCost;
      }
      if (other.PairId != 0) {
        PairId = other.PairId;
      }
      if (other.Sort != 0) {
        Sort = other.Sort;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at end of input; a repeated tag overwrites the earlier
      // value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised or mismatched tags are skipped and not stored.
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            AppearanceId = input.ReadUInt32();
            break;
          }
          case 32: {
            // ReadEnum returns a plain int that is cast straight to Part, with no check that it
            // names a declared member.
            Part = (global::Pk2Proto.Part) input.ReadEnum();
            break;
          }
          case 42: {
            Icon = input.ReadString();
            break;
          }
          case 48: {
            NotFromChests = input.ReadBool();
            break;
          }
          case 56: {
            CardsCost = input.ReadInt32();
            break;
          }
          case 64: {
            PairId = input.ReadUInt32();
            break;
          }
          case 72: {
            Sort = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
