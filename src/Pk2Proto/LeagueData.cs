/*
 * Defines two messages and converts them to and from the protobuf wire format. LeagueData holds
 * scalar settings (counts, ratios, a name, an icon, a coin rate, strings) plus two repeated lists.
 * Each Rewards element is a LeagueRewardData holding StartPos, EndPos, a string and its own list
 * of LeagueRewardContent. Parsing a LeagueData hands each nested record to the matching type's
 * Parser, which reads only that element's length-prefixed bytes. Scalars at their default (0 or
 * empty string) are left out of the output and ignored by MergeFrom(other), while list contents
 * are always appended, never replaced.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Pk2Proto {

  public sealed class LeagueData : pb::IMessage<LeagueData> {
    /// <summary>
    /// Shared parser that creates an empty LeagueData and merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<LeagueData> _parser = new pb::MessageParser<LeagueData>(() => new LeagueData());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueData(LeagueData other) : this() {
      leagueLv_ = other.leagueLv_;
      perGroupMaxCount_ = other.perGroupMaxCount_;
      perGroupUpRatio_ = other.perGroupUpRatio_;
      perGroupDownRatio_ = other.perGroupDownRatio_;
      chestRewardBuff_ = other.chestRewardBuff_;
      name_ = other.name_;
      icon_ = other.icon_;
      divisionGemprize_ = other.divisionGemprize_;
      // Both lists are cloned rather than shared, so adding to the copy's Consolation or Rewards
      // leaves the source's lists alone. Strings are immutable and are shared as is.
      consolation_ = other.consolation_.Clone();
      rewards_ = other.rewards_.Clone();
      coinAwardPerM_ = other.coinAwardPerM_;
      consolationStr_ = other.consolationStr_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LeagueData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 177 is this message's position in the file descriptor's message list and must match
      // it.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[177]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueData Clone() {
      return new LeagueData(this);
    }

    /// <summary>Field number for the "leagueLv" field.</summary>
    public const int LeagueLvFieldNumber = 1;
    /// <summary>
    /// Unsigned and written with WriteUInt32, so it is never negative. Any value up to 4294967295
    /// fits in at most five varint bytes.
    /// </summary>
    private uint leagueLv_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint LeagueLv {
      get { return leagueLv_; }
      set {
        leagueLv_ = value;
      }
    }

    /// <summary>Field number for the "perGroupMaxCount" field.</summary>
    public const int PerGroupMaxCountFieldNumber = 2;
    private int perGroupMaxCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PerGroupMaxCount {
      get { return perGroupMaxCount_; }
      set {
        perGroupMaxCount_ = value;
      }
    }

    /// <summary>Field number for the "perGroupUpRatio" field.</summary>
    public const int PerGroupUpRatioFieldNumber = 3;
    private float perGroupUpRatio_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float PerGroupUpRatio {
      get { return perGroupUpRatio_; }
      set {
        perGroupUpRatio_ = value;
      }
    }

    /// <summary>Field number for the "perGroupDownRatio" field.</summary>
    public const int PerGroupDownRatioFieldNumber = 4;
    private float perGroupDownRatio_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float PerGroupDownRatio {
      get { return perGroupDownRatio_; }
      set {
        perGroupDownRatio_ = value;
      }
    }

    /// <summary>Field number for the "chestRewardBuff" field.</summary>
    public const int ChestRewardBuffFieldNumber = 5;
    private float chestRewardBuff_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float ChestRewardBuff {
      get { return chestRewardBuff_; }
      set {
        chestRewardBuff_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 6;
    /// <summary>
    /// Starts as an empty string and can never become null: the setter rejects null through
    /// CheckNotNull, and GetHashCode, WriteTo, CalculateSize and MergeFrom read Name.Length with no
    /// null check.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 7;
    private string icon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Icon {
      get { return icon_; }
      set {
        icon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "divisionGemprize" field.</summary>
    public const int DivisionGemprizeFieldNumber = 8;
    private int divisionGemprize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DivisionGemprize {
      get { return divisionGemprize_; }
      set {
        divisionGemprize_ = value;
      }
    }

    /// <summary>Field number for the "consolation" field.</summary>
    public const int ConsolationFieldNumber = 9;
    /// <summary>
    /// Codec for field 9. Tag 74 is (9 &lt;&lt; 3) | 2, length-delimited, and each list element is
    /// written as its own tagged, length-prefixed LeagueRewardContent.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.LeagueRewardContent> _repeated_consolation_codec
        = pb::FieldCodec.ForMessage(74, global::Pk2Proto.LeagueRewardContent.Parser);
    /// <summary>
    /// Readonly and exposed only through a getter, so callers edit the list in place and it is
    /// never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.LeagueRewardContent> consolation_ = new pbc::RepeatedField<global::Pk2Proto.LeagueRewardContent>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.LeagueRewardContent> Consolation {
      get { return consolation_; }
    }

    /// <summary>Field number for the "rewards" field.</summary>
    public const int RewardsFieldNumber = 10;
    /// <summary>
    /// Tag 82 is (10 &lt;&lt; 3) | 2. Each element is parsed with LeagueRewardData.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.LeagueRewardData> _repeated_rewards_codec
        = pb::FieldCodec.ForMessage(82, global::Pk2Proto.LeagueRewardData.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.LeagueRewardData> rewards_ = new pbc::RepeatedField<global::Pk2Proto.LeagueRewardData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.LeagueRewardData> Rewards {
      get { return rewards_; }
    }

    /// <summary>Field number for the "coinAwardPerM" field.</summary>
    public const int CoinAwardPerMFieldNumber = 11;
    private float coinAwardPerM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float CoinAwardPerM {
      get { return coinAwardPerM_; }
      set {
        coinAwardPerM_ = value;
      }
    }

    /// <summary>Field number for the "consolationStr" field.</summary>
    public const int ConsolationStrFieldNumber = 13;
    /// <summary>
    /// Field number 13 gives tag (13 &lt;&lt; 3) | 2 = 106, which WriteTo and MergeFrom use.
    /// </summary>
    private string consolationStr_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ConsolationStr {
      get { return consolationStr_; }
      set {
        consolationStr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LeagueData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LeagueData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (LeagueLv != other.LeagueLv) return false;
      if (PerGroupMaxCount != other.PerGroupMaxCount) return false;
      if (PerGroupUpRatio != other.PerGroupUpRatio) return false;
      if (PerGroupDownRatio != other.PerGroupDownRatio) return false;
      if (ChestRewardBuff != other.ChestRewardBuff) return false;
      if (Name != other.Name) return false;
      if (Icon != other.Icon) return false;
      if (DivisionGemprize != other.DivisionGemprize) return false;
      // Lists compare element by element in order, so the same items in a different order make the
      // messages unequal.
      if(!consolation_.Equals(other.consolation_)) return false;
      if(!rewards_.Equals(other.rewards_)) return false;
      if (CoinAwardPerM != other.CoinAwardPerM) return false;
      if (ConsolationStr != other.ConsolationStr) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (LeagueLv != 0) hash ^= LeagueLv.GetHashCode();
      if (PerGroupMaxCount != 0) hash ^= PerGroupMaxCount.GetHashCode();
      if (PerGroupUpRatio != 0F) hash ^= PerGroupUpRatio.GetHashCode();
      if (PerGroupDownRatio != 0F) hash ^= PerGroupDownRatio.GetHashCode();
      if (ChestRewardBuff != 0F) hash ^= ChestRewardBuff.GetHashCode();
      // Name and Icon join the hash only when non-empty, matching WriteTo, which treats an empty
      // string as unset.
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Icon.Length != 0) hash ^= Icon.GetHashCode();
      if (DivisionGemprize != 0) hash ^= DivisionGemprize.GetHashCode();
      // The lists are XORed in with no emptiness check; each RepeatedField computes its own hash
      // from its elements.
      hash ^= consolation_.GetHashCode();
      hash ^= rewards_.GetHashCode();
      if (CoinAwardPerM != 0F) hash ^= CoinAwardPerM.GetHashCode();
      if (ConsolationStr.Length != 0) hash ^= ConsolationStr.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order, each only when it is not at its default. The
      // reader's switch accepts them in any order.
      if (LeagueLv != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(LeagueLv);
      }
      if (PerGroupMaxCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(PerGroupMaxCount);
      }
      if (PerGroupUpRatio != 0F) {
        // Tag 29 is (3 << 3) | 5. Wire type 5 is a fixed four-byte little-endian float, which is
        // why CalculateSize adds a flat 1 + 4.
        output.WriteRawTag(29);
        output.WriteFloat(PerGroupUpRatio);
      }
      if (PerGroupDownRatio != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(PerGroupDownRatio);
      }
      if (ChestRewardBuff != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(ChestRewardBuff);
      }
      if (Name.Length != 0) {
        // Tag 50 is (6 << 3) | 2: a length prefix followed by the string's UTF-8 bytes.
        output.WriteRawTag(50);
        output.WriteString(Name);
      }
      if (Icon.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Icon);
      }
      if (DivisionGemprize != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(DivisionGemprize);
      }
      // Writes nothing for an empty list. Otherwise it writes one tag-74 record per element, each
      // prefixed by that element's own size.
      consolation_.WriteTo(output, _repeated_consolation_codec);
      rewards_.WriteTo(output, _repeated_rewards_codec);
      if (CoinAwardPerM != 0F) {
        output.WriteRawTag(93);
        output.WriteFloat(CoinAwardPerM);
      }
      if (ConsolationStr.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(ConsolationStr);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (LeagueLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LeagueLv);
      }
      if (PerGroupMaxCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PerGroupMaxCount);
      }
      if (PerGroupUpRatio != 0F) {
        // One tag byte plus four fixed bytes, whatever the float's value.
        size += 1 + 4;
      }
      if (PerGroupDownRatio != 0F) {
        size += 1 + 4;
      }
      if (ChestRewardBuff != 0F) {
        size += 1 + 4;
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts the length prefix and the UTF-8 bytes. For example, Name "Gold"
        // costs 1 tag + 1 length + 4 bytes = 6.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Icon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Icon);
      }
      if (DivisionGemprize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DivisionGemprize);
      }
      // For each element, a list adds one tag byte, that element's length prefix and its body.
      size += consolation_.CalculateSize(_repeated_consolation_codec);
      size += rewards_.CalculateSize(_repeated_rewards_codec);
      if (CoinAwardPerM != 0F) {
        size += 1 + 4;
      }
      if (ConsolationStr.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConsolationStr);
      }
      // The total must equal what WriteTo writes, because callers that size a buffer from this
      // count depend on it exactly.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LeagueData other) {
      if (other == null) {
        return;
      }
      // Non-default scalars from other overwrite this message's values. A 0 or empty value in
      // other leaves the field as it is, so a merge cannot clear a field.
      if (other.LeagueLv != 0) {
        LeagueLv = other.LeagueLv;
      }
      if (other.PerGroupMaxCount != 0) {
        PerGroupMaxCount = other.PerGroupMaxCount;
      }
      if (other.PerGroupUpRatio != 0F) {
        PerGroupUpRatio = other.PerGroupUpRatio;
      }
      if (other.PerGroupDownRatio != 0F) {
        PerGroupDownRatio = other.PerGroupDownRatio;
      }
      if (other.ChestRewardBuff != 0F) {
        ChestRewardBuff = other.ChestRewardBuff;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Icon.Length != 0) {
        Icon = other.Icon;
      }
      if (other.DivisionGemprize != 0) {
        DivisionGemprize = other.DivisionGemprize;
      }
      // Lists are concatenated. Merging a message with 2 rewards into one with 3 gives 5, and
      // merging the same message twice duplicates its entries.
      consolation_.Add(other.consolation_);
      rewards_.Add(other.rewards_);
      if (other.CoinAwardPerM != 0F) {
        CoinAwardPerM = other.CoinAwardPerM;
      }
      if (other.ConsolationStr.Length != 0) {
        ConsolationStr = other.ConsolationStr;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0, at the end of input or of the current length limit. That
      // limit lets a nested message stop at its own boundary.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // A known field sent with another wire type yields a different tag: field 1
            // length-delimited is 10, not 8. Such a tag is skipped like an unknown one, and
            // skipped bytes are not stored.
            input.SkipLastField();
            break;
          case 8: {
            // A later tag-8 record overwrites an earlier one; the last value wins for every scalar
            // field here.
            LeagueLv = input.ReadUInt32();
            break;
          }
          case 16: {
            PerGroupMaxCount = input.ReadInt32();
            break;
          }
          case 29: {
            PerGroupUpRatio = input.ReadFloat();
            break;
          }
          case 37: {
            PerGroupDownRatio = input.ReadFloat();
            break;
          }
          case 45: {
            ChestRewardBuff = input.ReadFloat();
            break;
          }
          case 50: {
            Name = input.ReadString();
            break;
          }
          case 58: {
            Icon = input.ReadString();
            break;
          }
          case 64: {
            DivisionGemprize = input.ReadInt32();
            break;
          }
          case 74: {
            // Each tag-74 record holds one length-prefixed LeagueRewardContent, which is appended.
            // These records may be interleaved with other fields.
            consolation_.AddEntriesFrom(input, _repeated_consolation_codec);
            break;
          }
          case 82: {
            rewards_.AddEntriesFrom(input, _repeated_rewards_codec);
            break;
          }
          // Field 11 uses tag 93, (11 << 3) | 5, a fixed four-byte float.
          case 93: {
            CoinAwardPerM = input.ReadFloat();
            break;
          }
          // Tag 106 is field 13 as a length-delimited string; an empty string on the wire leaves
          // the value empty.
          case 106: {
            ConsolationStr = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// One element of LeagueData.Rewards, holding StartPos, EndPos, the string Str and a list of
  /// LeagueRewardContent items, with the same default-skipping rules as LeagueData.
  /// </summary>
  public sealed class LeagueRewardData : pb::IMessage<LeagueRewardData> {
    private static readonly pb::MessageParser<LeagueRewardData> _parser = new pb::MessageParser<LeagueRewardData>(() => new LeagueRewardData());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueRewardData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueRewardData(LeagueRewardData other) : this() {
      startPos_ = other.startPos_;
      endPos_ = other.endPos_;
      str_ = other.str_;
      // The Content list is cloned so the copy does not share it with the source.
      content_ = other.content_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LeagueRewardData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 178 is this message's position in the file descriptor's message list and must match
      // it.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[178]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueRewardData Clone() {
      return new LeagueRewardData(this);
    }

    /// <summary>Field number for the "startPos" field.</summary>
    public const int StartPosFieldNumber = 1;
    private int startPos_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StartPos {
      get { return startPos_; }
      set {
        startPos_ = value;
      }
    }

    /// <summary>Field number for the "endPos" field.</summary>
    public const int EndPosFieldNumber = 2;
    private int endPos_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int EndPos {
      get { return endPos_; }
      set {
        endPos_ = value;
      }
    }

    /// <summary>Field number for the "str" field.</summary>
    public const int StrFieldNumber = 3;
    /// <summary>
    /// Empty by default and never null, since the setter rejects null through CheckNotNull.
    /// </summary>
    private string str_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Str {
      get { return str_; }
      set {
        str_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "content" field.</summary>
    public const int ContentFieldNumber = 4;
    /// <summary>
    /// Tag 34 is (4 &lt;&lt; 3) | 2; each LeagueRewardContent body is length-delimited.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.LeagueRewardContent> _repeated_content_codec
        = pb::FieldCodec.ForMessage(34, global::Pk2Proto.LeagueRewardContent.Parser);
    private readonly pbc::RepeatedField<global::Pk2Proto.LeagueRewardContent> content_ = new pbc::RepeatedField<global::Pk2Proto.LeagueRewardContent>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.LeagueRewardContent> Content {
      get { return content_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LeagueRewardData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LeagueRewardData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (StartPos != other.StartPos) return false;
      if (EndPos != other.EndPos) return false;
      if (Str != other.Str) return false;
      // Content is compared element by element and in order.
      if(!content_.Equals(other.content_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // StartPos, EndPos and Str are hashed only when not at their default, while Content is
      // always XORed in.
      if (StartPos != 0) hash ^= StartPos.GetHashCode();
      if (EndPos != 0) hash ^= EndPos.GetHashCode();
      if (Str.Length != 0) hash ^= Str.GetHashCode();
      hash ^= content_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // StartPos and EndPos are plain varints, and 0 for either is not written, so a missing value
      // reads back as 0.
      if (StartPos != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(StartPos);
      }
      if (EndPos != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(EndPos);
      }
      if (Str.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Str);
      }
      // The list comes last, following field order 4; an empty list writes nothing.
      content_.WriteTo(output, _repeated_content_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (StartPos != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StartPos);
      }
      if (EndPos != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EndPos);
      }
      if (Str.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Str);
      }
      // Adds one tag byte, a length prefix and a body for each Content element.
      size += content_.CalculateSize(_repeated_content_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LeagueRewardData other) {
      if (other == null) {
        return;
      }
      if (other.StartPos != 0) {
        StartPos = other.StartPos;
      }
      if (other.EndPos != 0) {
        EndPos = other.EndPos;
      }
      if (other.Str.Length != 0) {
        Str = other.Str;
      }
      // Content is appended, not replaced, so merging twice duplicates its items.
      content_.Add(other.content_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Stops at the end of this message's bytes. When parsed as a Rewards element, that end is
      // set by the element's length prefix.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            StartPos = input.ReadInt32();
            break;
          }
          case 16: {
            EndPos = input.ReadInt32();
            break;
          }
          case 26: {
            // Tag 26 is (3 << 3) | 2, a length-prefixed UTF-8 string.
            Str = input.ReadString();
            break;
          }
          case 34: {
            // Appends one LeagueRewardContent for each tag-34 record read.
            content_.AddEntriesFrom(input, _repeated_content_codec);
            break;
          }
        }
      }
    }
  }

}
#endregion Designer generated code
