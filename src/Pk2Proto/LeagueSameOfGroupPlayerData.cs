/*
 * A protobuf message class for one player entry: two unsigned ids, a place, fans, a total
 * integral, nine strings and an optional nested EquipedAppearanceData. Parser builds an empty
 * instance and fills it through MergeFrom(CodedInputStream), which maps each wire tag to its
 * property. WriteTo and CalculateSize walk the same fields in the same order and skip the same
 * defaults, so the computed size always matches the bytes written. Zero numbers, empty strings and
 * a null nested message count as unset: they are never written, and they add nothing to the hash
 * or to a merge.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// Sealed and implementing IMessage of itself, so the library's generic parse, merge and equality
  /// helpers work on this type directly.
  /// </summary>
  public sealed class LeagueSameOfGroupPlayerData : pb::IMessage<LeagueSameOfGroupPlayerData> {
    /// <summary>
    /// A single shared parser whose factory hands out a fresh empty instance for every parse, so
    /// parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<LeagueSameOfGroupPlayerData> _parser = new pb::MessageParser<LeagueSameOfGroupPlayerData>(() => new LeagueSameOfGroupPlayerData());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LeagueSameOfGroupPlayerData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the descriptor at fixed position 187 of GameReflection's message list, so this
      // index and the order of messages there must stay in step.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[187]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueSameOfGroupPlayerData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueSameOfGroupPlayerData(LeagueSameOfGroupPlayerData other) : this() {
      userId_ = other.userId_;
      place_ = other.place_;
      fans_ = other.fans_;
      headIcon_ = other.headIcon_;
      nickname_ = other.nickname_;
      clubName_ = other.clubName_;
      nation_ = other.nation_;
      clubId_ = other.clubId_;
      clubFlag1_ = other.clubFlag1_;
      clubFlag1Color_ = other.clubFlag1Color_;
      clubFlag2_ = other.clubFlag2_;
      clubFlag2Color_ = other.clubFlag2Color_;
      totalIntegral_ = other.totalIntegral_;
      // A null nested message stays null in the copy, so a copy of an unset field is still unset.
      Appearances = other.appearances_ != null ? other.Appearances.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueSameOfGroupPlayerData Clone() {
      return new LeagueSameOfGroupPlayerData(this);
    }

    /// <summary>Field number for the "userId" field.</summary>
    public const int UserIdFieldNumber = 1;
    /// <summary>
    /// Starts at 0, which the encoder treats as unset and leaves out of the output.
    /// </summary>
    private uint userId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "place" field.</summary>
    public const int PlaceFieldNumber = 2;
    private int place_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Place {
      get { return place_; }
      set {
        place_ = value;
      }
    }

    /// <summary>Field number for the "fans" field.</summary>
    public const int FansFieldNumber = 3;
    private int fans_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Fans {
      get { return fans_; }
      set {
        fans_ = value;
      }
    }

    /// <summary>Field number for the "headIcon" field.</summary>
    public const int HeadIconFieldNumber = 4;
    /// <summary>
    /// Strings start as "" rather than null, and each string setter rejects null through
    /// CheckNotNull. That keeps the Length checks in GetHashCode, WriteTo, CalculateSize and
    /// MergeFrom free of null references.
    /// </summary>
    private string headIcon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HeadIcon {
      get { return headIcon_; }
      set {
        headIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "nickname" field.</summary>
    public const int NicknameFieldNumber = 5;
    private string nickname_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nickname {
      get { return nickname_; }
      set {
        nickname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "clubName" field.</summary>
    public const int ClubNameFieldNumber = 6;
    private string clubName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubName {
      get { return clubName_; }
      set {
        clubName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "nation" field.</summary>
    public const int NationFieldNumber = 7;
    private string nation_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nation {
      get { return nation_; }
      set {
        nation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "clubId" field.</summary>
    public const int ClubIdFieldNumber = 8;
    private uint clubId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ClubId {
      get { return clubId_; }
      set {
        clubId_ = value;
      }
    }

    /// <summary>Field number for the "clubFlag1" field.</summary>
    public const int ClubFlag1FieldNumber = 9;
    private string clubFlag1_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubFlag1 {
      get { return clubFlag1_; }
      set {
        clubFlag1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "clubFlag1Color" field.</summary>
    public const int ClubFlag1ColorFieldNumber = 10;
    private string clubFlag1Color_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubFlag1Color {
      get { return clubFlag1Color_; }
      set {
        clubFlag1Color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "clubFlag2" field.</summary>
    public const int ClubFlag2FieldNumber = 11;
    private string clubFlag2_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubFlag2 {
      get { return clubFlag2_; }
      set {
        clubFlag2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "clubFlag2Color" field.</summary>
    public const int ClubFlag2ColorFieldNumber = 12;
    private string clubFlag2Color_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubFlag2Color {
      get { return clubFlag2Color_; }
      set {
        clubFlag2Color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "totalIntegral" field.</summary>
    public const int TotalIntegralFieldNumber = 13;
    private int totalIntegral_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TotalIntegral {
      get { return totalIntegral_; }
      set {
        totalIntegral_ = value;
      }
    }

    /// <summary>Field number for the "appearances" field.</summary>
    public const int AppearancesFieldNumber = 14;
    /// <summary>
    /// The only field where null is allowed; null means the nested message is absent, and the
    /// setter accepts it without a check.
    /// </summary>
    private global::Pk2Proto.EquipedAppearanceData appearances_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.EquipedAppearanceData Appearances {
      get { return appearances_; }
      set {
        appearances_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns any other type, or null, into null, which the typed overload answers
      // with false.
      return Equals(other as LeagueSameOfGroupPlayerData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LeagueSameOfGroupPlayerData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same reference is equal without comparing fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (UserId != other.UserId) return false;
      if (Place != other.Place) return false;
      if (Fans != other.Fans) return false;
      // String != compares by ordinal value, so two distinct string objects with the same text
      // count as equal.
      if (HeadIcon != other.HeadIcon) return false;
      if (Nickname != other.Nickname) return false;
      if (ClubName != other.ClubName) return false;
      if (Nation != other.Nation) return false;
      if (ClubId != other.ClubId) return false;
      if (ClubFlag1 != other.ClubFlag1) return false;
      if (ClubFlag1Color != other.ClubFlag1Color) return false;
      if (ClubFlag2 != other.ClubFlag2) return false;
      if (ClubFlag2Color != other.ClubFlag2Color) return false;
      if (TotalIntegral != other.TotalIntegral) return false;
      // object.Equals returns true when both are null and false when only one is. Otherwise it
      // defers to the nested message's own Equals.
      if (!object.Equals(Appearances, other.Appearances)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. Defaults add nothing, so two
      // messages that Equals calls equal always hash alike. Collisions can happen:
      // Int32.GetHashCode returns the value, so Place 5 with Fans 5 gives 1 ^ 5 ^ 5 = 1, the same
      // as an empty message.
      int hash = 1;
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (Place != 0) hash ^= Place.GetHashCode();
      if (Fans != 0) hash ^= Fans.GetHashCode();
      if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
      if (Nickname.Length != 0) hash ^= Nickname.GetHashCode();
      if (ClubName.Length != 0) hash ^= ClubName.GetHashCode();
      if (Nation.Length != 0) hash ^= Nation.GetHashCode();
      if (ClubId != 0) hash ^= ClubId.GetHashCode();
      if (ClubFlag1.Length != 0) hash ^= ClubFlag1.GetHashCode();
      if (ClubFlag1Color.Length != 0) hash ^= ClubFlag1Color.GetHashCode();
      if (ClubFlag2.Length != 0) hash ^= ClubFlag2.GetHashCode();
      if (ClubFlag2Color.Length != 0) hash ^= ClubFlag2Color.GetHashCode();
      if (TotalIntegral != 0) hash ^= TotalIntegral.GetHashCode();
      if (appearances_ != null) hash ^= Appearances.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as diagnostic JSON; meant for logs, not for exchange.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Every condition here must stay the same as in CalculateSize, or the size reported there
      // will not match the bytes written.
      if (UserId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(UserId);
      }
      if (Place != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Place);
      }
      if (Fans != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Fans);
      }
      if (HeadIcon.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(HeadIcon);
      }
      if (Nickname.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Nickname);
      }
      if (ClubName.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(ClubName);
      }
      if (Nation.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Nation);
      }
      if (ClubId != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(ClubId);
      }
      if (ClubFlag1.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(ClubFlag1);
      }
      if (ClubFlag1Color.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(ClubFlag1Color);
      }
      if (ClubFlag2.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(ClubFlag2);
      }
      if (ClubFlag2Color.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(ClubFlag2Color);
      }
      if (TotalIntegral != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(TotalIntegral);
      }
      if (appearances_ != null) {
        output.WriteRawTag(114);
        // Writes the nested message's length prefix and then its bytes, so a reader knows where it
        // ends.
        output.WriteMessage(Appearances);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (UserId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (Place != 0) {
        // A negative int32 is sign-extended to 64 bits on the wire, so Place = -1 adds 1 + 10 = 11
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Place);
      }
      if (Fans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fans);
      }
      if (HeadIcon.Length != 0) {
        // Counts the length prefix plus the UTF-8 byte count, which can exceed the character count
        // for non-ASCII text.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HeadIcon);
      }
      if (Nickname.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nickname);
      }
      if (ClubName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubName);
      }
      if (Nation.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nation);
      }
      if (ClubId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ClubId);
      }
      if (ClubFlag1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubFlag1);
      }
      if (ClubFlag1Color.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubFlag1Color);
      }
      if (ClubFlag2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubFlag2);
      }
      if (ClubFlag2Color.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubFlag2Color);
      }
      if (TotalIntegral != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalIntegral);
      }
      if (appearances_ != null) {
        // Counts the nested message's length prefix plus its own computed size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Appearances);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LeagueSameOfGroupPlayerData other) {
      if (other == null) {
        return;
      }
      if (other.UserId != 0) {
        UserId = other.UserId;
      }
      if (other.Place != 0) {
        Place = other.Place;
      }
      if (other.Fans != 0) {
        Fans = other.Fans;
      }
      if (other.HeadIcon.Length != 0) {
        HeadIcon = other.HeadIcon;
      }
      if (other.Nickname.Length != 0) {
        Nickname = other.Nickname;
      }
      if (other.ClubName.Length != 0) {
        ClubName = other.ClubName;
      }
      if (other.Nation.Length != 0) {
        Nation = other.Nation;
      }
      if (other.ClubId != 0) {
        ClubId = other.ClubId;
      }
      if (other.ClubFlag1.Length != 0) {
        ClubFlag1 = other.ClubFlag1;
      }
      if (other.ClubFlag1Color.Length != 0) {
        ClubFlag1Color = other.ClubFlag1Color;
      }
      if (other.ClubFlag2.Length != 0) {
        ClubFlag2 = other.ClubFlag2;
      }
      if (other.ClubFlag2Color.Length != 0) {
        ClubFlag2Color = other.ClubFlag2Color;
      }
      if (other.TotalIntegral != 0) {
        TotalIntegral = other.TotalIntegral;
      }
      if (other.appearances_ != null) {
        // Creates an empty nested message first, so the merge below always has a target.
        if (appearances_ == null) {
          appearances_ = new global::Pk2Proto.EquipedAppearanceData();
        }
        // Merges into this instance's own nested object rather than taking other's reference, so
        // the two messages do not share it afterwards.
        Appearances.MergeFrom(other.Appearances);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags not listed below are skipped and discarded rather than stored, so writing the
            // message out again drops them.
            input.SkipLastField();
            break;
          // Tag 8 is field 1 with varint wire type; the other cases follow the same rule, so each
          // case value must match the tag written in WriteTo.
          case 8: {
            UserId = input.ReadUInt32();
            break;
          }
          case 16: {
            Place = input.ReadInt32();
            break;
          }
          case 24: {
            Fans = input.ReadInt32();
            break;
          }
          case 34: {
            // ReadString decodes UTF-8 and goes through the property setter; it never yields null,
            // so the not-null rule holds.
            HeadIcon = input.ReadString();
            break;
          }
          case 42: {
            Nickname = input.ReadString();
            break;
          }
          case 50: {
            ClubName = input.ReadString();
            break;
          }
          case 58: {
            Nation = input.ReadString();
            break;
          }
          case 64: {
            ClubId = input.ReadUInt32();
            break;
          }
          case 74: {
            ClubFlag1 = input.ReadString();
            break;
          }
          case 82: {
            ClubFlag1Color = input.ReadString();
            break;
          }
          case 90: {
            ClubFlag2 = input.ReadString();
            break;
          }
          case 98: {
            ClubFlag2Color = input.ReadString();
            break;
          }
          case 104: {
            TotalIntegral = input.ReadInt32();
            break;
          }
          case 114: {
            // Repeated occurrences of field 14 merge into one nested instance instead of replacing
            // it, which is how protobuf combines embedded messages.
            if (appearances_ == null) {
              appearances_ = new global::Pk2Proto.EquipedAppearanceData();
            }
            // ReadMessage reads the length prefix and confines the nested parse to that many bytes
            // before returning to this loop.
            input.ReadMessage(appearances_);
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
