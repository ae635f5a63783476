/*
 * Protocol Buffers message classes for club data: a paged batch of joinable clubs with an offset
 * and a count, a list of club members, one member's profile record, and a list of join requests.
 * Each class writes itself with WriteTo and sizes itself with CalculateSize, which tests the same
 * field conditions. Each parses with MergeFrom(CodedInputStream), which loops over wire tags until
 * the input ends. Scalar fields equal to their default are not written, hashed or merged, so a
 * zero or empty value cannot be told apart from an absent one. The list messages hold ClubRecord,
 * ClubMemberRecord and JoinClubRequestMsg entries, which are decoded through each type's static
 * Parser held in a field codec.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {
  #region Messages
  /// <summary>
  /// Tagged with the OpNextCanJoinClubs opcode; carries one page of club records together with the
  /// offset index and count that go with that page.
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpNextCanJoinClubs)]
  public sealed class NextCanJoinClubsMsg : pb::IMessage<NextCanJoinClubsMsg>
      , pb::IMessage
  {
    /// <summary>
    /// One parser is shared by all callers; its factory builds an empty message, which the parser
    /// then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<NextCanJoinClubsMsg> _parser = new pb::MessageParser<NextCanJoinClubsMsg>(() => new NextCanJoinClubsMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NextCanJoinClubsMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NextCanJoinClubsMsg(NextCanJoinClubsMsg other) : this() {
      // Scalars are copied by value, but the club list is cloned so that adding to or removing
      // from the copy's list leaves the original's list unchanged.
      offsetIndex_ = other.offsetIndex_;
      count_ = other.count_;
      clubs_ = other.clubs_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NextCanJoinClubsMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by position 9 in the club reflection descriptor's message list;
      // the other classes here use 10, 11 and 12, and ToString's JSON output depends on that
      // position naming this message.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member that forwards to the static descriptor, so code holding only an
      // IMessage can still reach the schema.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NextCanJoinClubsMsg Clone() {
      return new NextCanJoinClubsMsg(this);
    }

    /// <summary>Field number for the "offsetIndex" field.</summary>
    public const int OffsetIndexFieldNumber = 1;
    /// <summary>
    /// Defaults to 0, and 0 is never put on the wire, so a receiver reads an absent offset as 0.
    /// </summary>
    private int offsetIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int OffsetIndex {
      get { return offsetIndex_; }
      set {
        offsetIndex_ = value;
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

    /// <summary>Field number for the "clubs" field.</summary>
    public const int ClubsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 shifted left by three bits with wire type 2 (length-delimited):
    /// 3&lt;&lt;3|2 = 26; each element is decoded with ClubRecord.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.ClubRecord> _repeated_clubs_codec
        = pb::FieldCodec.ForMessage(26, global::Pk2Proto.ClubRecord.Parser);
    /// <summary>
    /// The list instance is readonly and has no setter, so callers change the contents through
    /// Clubs and never replace the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.ClubRecord> clubs_ = new pbc::RepeatedField<global::Pk2Proto.ClubRecord>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.ClubRecord> Clubs {
      get { return clubs_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The `as` cast gives null for any other type, and the typed overload returns false for
      // null.
      return Equals(other as NextCanJoinClubsMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NextCanJoinClubsMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Scalars are compared first; the repeated field then compares element by element in order,
      // so the same clubs in a different order are unequal.
      if (OffsetIndex != other.OffsetIndex) return false;
      if (Count != other.Count) return false;
      if(!clubs_.Equals(other.clubs_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-default fields, so a message that was never set
      // hashes the same as one whose fields were all set to zero.
      int hash = 1;
      if (OffsetIndex != 0) hash ^= OffsetIndex.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      hash ^= clubs_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces diagnostic JSON through the descriptor, useful in logs; it is not the wire
      // format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Zero values are skipped. Tag 8 is field 1 as a varint and tag 16 is field 2; for example,
      // OffsetIndex = 5 writes the two bytes 08 05.
      if (OffsetIndex != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(OffsetIndex);
      }
      if (Count != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
      // Writes each club as tag 26, a length, then its bytes; an empty list writes nothing.
      clubs_.WriteTo(output, _repeated_clubs_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo field by field. The leading 1 is the one-byte tag, since every tag here is
      // below 128. For example, Count = 300 adds 1 + 2 = 3 bytes; a negative int32 takes 10 bytes
      // as a varint.
      int size = 0;
      if (OffsetIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OffsetIndex);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      size += clubs_.CalculateSize(_repeated_clubs_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NextCanJoinClubsMsg other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-zero values are taken over: if this OffsetIndex is 4 and the other's is 0, it
      // stays 4, so merging can never reset a field to zero.
      if (other.OffsetIndex != 0) {
        OffsetIndex = other.OffsetIndex;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      // Clubs are appended, not replaced, so merging the same source twice doubles its entries.
      clubs_.Add(other.clubs_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 when the input, or the current nested message limit, is used up, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped so that input with extra fields still parses; this class
            // keeps no unknown-field set, so those fields are lost if the message is written
            // again.
            input.SkipLastField();
            break;
          case 8: {
            // A field that appears twice is overwritten, so the last value read wins.
            OffsetIndex = input.ReadInt32();
            break;
          }
          case 16: {
            Count = input.ReadInt32();
            break;
          }
          case 26: {
            // Appends one club for each tag-26 occurrence, adding to any clubs already in the
            // list.
            clubs_.AddEntriesFrom(input, _repeated_clubs_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Wraps a single repeated list of club member records and no other fields.
  /// </summary>
  public sealed class ClubMembersMsg : pb::IMessage<ClubMembersMsg>
      , pb::IMessage
  {
    private static readonly pb::MessageParser<ClubMembersMsg> _parser = new pb::MessageParser<ClubMembersMsg>(() => new ClubMembersMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubMembersMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubMembersMsg(ClubMembersMsg other) : this() {
      // The member list is cloned so the copy and the original can be changed independently.
      members_ = other.members_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubMembersMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 10 in the club reflection descriptor's message list.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubMembersMsg Clone() {
      return new ClubMembersMsg(this);
    }

    /// <summary>Field number for the "members" field.</summary>
    public const int MembersFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2: 1&lt;&lt;3|2 = 10.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.ClubMemberRecord> _repeated_members_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.ClubMemberRecord.Parser);
    /// <summary>
    /// Readonly list; contents change through Members, and the list itself is never swapped.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.ClubMemberRecord> members_ = new pbc::RepeatedField<global::Pk2Proto.ClubMemberRecord>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.ClubMemberRecord> Members {
      get { return members_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Any other type yields null through the cast and so compares unequal.
      return Equals(other as ClubMembersMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubMembersMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equal only if both lists hold equal records in the same order.
      if(!members_.Equals(other.members_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Depends only on the list's contents, which matches Equals.
      int hash = 1;
      hash ^= members_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty member list writes nothing, so the whole message serializes to zero bytes.
      members_.WriteTo(output, _repeated_members_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Counts the tag, length prefix and body of each member.
      size += members_.CalculateSize(_repeated_members_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubMembersMsg other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Appends the other message's members after this message's own, without removing duplicates.
      members_.Add(other.members_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag signals the end with 0.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown fields are skipped and dropped.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 occurrence adds one member, so repeated fields split across the input
            // are all collected.
            members_.AddEntriesFrom(input, _repeated_members_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// One club member's profile: numbers for fans, an identifier, a join time, a job position,
  /// strings for name, icon and nation, and an optional nested appearance message.
  /// </summary>
  public sealed class ClubMemberRecord : pb::IMessage<ClubMemberRecord>
      , pb::IMessage
  {
    private static readonly pb::MessageParser<ClubMemberRecord> _parser = new pb::MessageParser<ClubMemberRecord>(() => new ClubMemberRecord());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubMemberRecord() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubMemberRecord(ClubMemberRecord other) : this() {
      num_ = other.num_;
      // Strings are immutable in .NET, so sharing the references between copies is harmless.
      userName_ = other.userName_;
      jobPos_ = other.jobPos_;
      headIcon_ = other.headIcon_;
      clubLeagueFans_ = other.clubLeagueFans_;
      nation_ = other.nation_;
      currentFans_ = other.currentFans_;
      userId_ = other.userId_;
      joinTime_ = other.joinTime_;
      lastClubFans_ = other.lastClubFans_;
      male_ = other.male_;
      // The nested appearance message is cloned only when present; null stays null, so the copy
      // does not share a mutable object with the original.
      Appearances = other.appearances_ != null ? other.Appearances.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubMemberRecord> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 11 in the club reflection descriptor's message list.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubMemberRecord Clone() {
      return new ClubMemberRecord(this);
    }

    /// <summary>Field number for the "num" field.</summary>
    public const int NumFieldNumber = 1;
    private int num_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Num {
      get { return num_; }
      set {
        num_ = value;
      }
    }

    /// <summary>Field number for the "userName" field.</summary>
    public const int UserNameFieldNumber = 2;
    /// <summary>
    /// Strings start empty, never null; the setter's CheckNotNull throws ArgumentNullException on
    /// null, so the Length checks elsewhere cannot hit a null.
    /// </summary>
    private string userName_ = string.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserName {
      get { return userName_; }
      set {
        userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "jobPos" field.</summary>
    public const int JobPosFieldNumber = 3;
    /// <summary>
    /// NormalMember acts as the unset value throughout: hashing, writing, sizing and merging all
    /// skip a JobPos equal to it.
    /// </summary>
    private global::Pk2Proto.ClubJobPos jobPos_ = global::Pk2Proto.ClubJobPos.NormalMember;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubJobPos JobPos {
      get { return jobPos_; }
      set {
        jobPos_ = value;
      }
    }

    /// <summary>Field number for the "headIcon" field.</summary>
    public const int HeadIconFieldNumber = 4;
    private string headIcon_ = string.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HeadIcon {
      get { return headIcon_; }
      set {
        headIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "clubLeagueFans" field.</summary>
    public const int ClubLeagueFansFieldNumber = 5;
    private int clubLeagueFans_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClubLeagueFans {
      get { return clubLeagueFans_; }
      set {
        clubLeagueFans_ = value;
      }
    }

    /// <summary>Field number for the "nation" field.</summary>
    public const int NationFieldNumber = 6;
    private string nation_ = string.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nation {
      get { return nation_; }
      set {
        nation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "currentFans" field.</summary>
    public const int CurrentFansFieldNumber = 7;
    private int currentFans_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentFans {
      get { return currentFans_; }
      set {
        currentFans_ = value;
      }
    }

    /// <summary>Field number for the "userId" field.</summary>
    public const int UserIdFieldNumber = 8;
    /// <summary>
    /// Unsigned, so it is written with WriteUInt32; values above int.MaxValue still encode as short
    /// positive varints.
    /// </summary>
    private uint userId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "joinTime" field.</summary>
    public const int JoinTimeFieldNumber = 9;
    /// <summary>
    /// A 64-bit value written as an int64 varint, using 1 to 10 bytes depending on its size.
    /// </summary>
    private long joinTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long JoinTime {
      get { return joinTime_; }
      set {
        joinTime_ = value;
      }
    }

    /// <summary>Field number for the "lastClubFans" field.</summary>
    public const int LastClubFansFieldNumber = 10;
    private int lastClubFans_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastClubFans {
      get { return lastClubFans_; }
      set {
        lastClubFans_ = value;
      }
    }

    /// <summary>Field number for the "male" field.</summary>
    public const int MaleFieldNumber = 11;
    /// <summary>
    /// False is the default and is never written; only true reaches the wire.
    /// </summary>
    private bool male_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Male {
      get { return male_; }
      set {
        male_ = value;
      }
    }

    /// <summary>Field number for the "appearances" field.</summary>
    public const int AppearancesFieldNumber = 12;
    /// <summary>
    /// Null means absent. Unlike the scalars, a null here is distinct from an empty instance, which
    /// is still written.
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
      // Non-ClubMemberRecord arguments become null and compare unequal.
      return Equals(other as ClubMemberRecord);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubMemberRecord other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Num != other.Num) return false;
      // String != in C# compares by value with an ordinal comparison, so names differing only in
      // case are unequal.
      if (UserName != other.UserName) return false;
      if (JobPos != other.JobPos) return false;
      if (HeadIcon != other.HeadIcon) return false;
      if (ClubLeagueFans != other.ClubLeagueFans) return false;
      if (Nation != other.Nation) return false;
      if (CurrentFans != other.CurrentFans) return false;
      if (UserId != other.UserId) return false;
      if (JoinTime != other.JoinTime) return false;
      if (LastClubFans != other.LastClubFans) return false;
      if (Male != other.Male) return false;
      // object.Equals treats two nulls as equal and null against non-null as unequal before it
      // calls the nested Equals.
      if (!object.Equals(Appearances, other.Appearances)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs in the hash of each non-default field; fields at their default leave the hash
      // unchanged.
      int hash = 1;
      if (Num != 0) hash ^= Num.GetHashCode();
      if (UserName.Length != 0) hash ^= UserName.GetHashCode();
      if (JobPos != global::Pk2Proto.ClubJobPos.NormalMember) hash ^= JobPos.GetHashCode();
      if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
      if (ClubLeagueFans != 0) hash ^= ClubLeagueFans.GetHashCode();
      if (Nation.Length != 0) hash ^= Nation.GetHashCode();
      if (CurrentFans != 0) hash ^= CurrentFans.GetHashCode();
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (JoinTime != 0L) hash ^= JoinTime.GetHashCode();
      if (LastClubFans != 0) hash ^= LastClubFans.GetHashCode();
      if (Male != false) hash ^= Male.GetHashCode();
      // Reads the backing field for the null test, matching the presence check used in WriteTo.
      if (appearances_ != null) hash ^= Appearances.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field-number order; each tag is the field number times 8
      // plus the wire type, for example UserName's 18 = 2<<3|2.
      if (Num != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Num);
      }
      if (UserName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(UserName);
      }
      // Written as a varint enum under tag 24 (field 3, wire type 0) only when the position is not
      // NormalMember.
      if (JobPos != global::Pk2Proto.ClubJobPos.NormalMember) {
        output.WriteRawTag(24);
        output.WriteEnum((int) JobPos);
      }
      if (HeadIcon.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(HeadIcon);
      }
      if (ClubLeagueFans != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(ClubLeagueFans);
      }
      if (Nation.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Nation);
      }
      if (CurrentFans != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(CurrentFans);
      }
      // Tag 64 is field 8 as a varint.
      if (UserId != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(UserId);
      }
      if (JoinTime != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(JoinTime);
      }
      if (LastClubFans != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(LastClubFans);
      }
      // Tag 88 is field 11; a true value costs two bytes, the tag and a 1.
      if (Male != false) {
        output.WriteRawTag(88);
        output.WriteBool(Male);
      }
      // Tag 98 is field 12, length-delimited; WriteMessage writes the nested size and then its
      // body, so a present but empty Appearances still costs the tag plus a zero length.
      if (appearances_ != null) {
        output.WriteRawTag(98);
        output.WriteMessage(Appearances);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must match WriteTo exactly, because the nested WriteMessage call relies on this size for
      // the length prefix.
      int size = 0;
      if (Num != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Num);
      }
      if (UserName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserName);
      }
      if (JobPos != global::Pk2Proto.ClubJobPos.NormalMember) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) JobPos);
      }
      if (HeadIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HeadIcon);
      }
      if (ClubLeagueFans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClubLeagueFans);
      }
      if (Nation.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nation);
      }
      if (CurrentFans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentFans);
      }
      if (UserId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (JoinTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(JoinTime);
      }
      if (LastClubFans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastClubFans);
      }
      if (Male != false) {
        // A bool always encodes as one byte, so a true Male costs the 1-byte tag plus 1.
        size += 1 + 1;
      }
      if (appearances_ != null) {
        // ComputeMessageSize already includes the nested length prefix, so only the tag byte is
        // added.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Appearances);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubMemberRecord other) {
      // A null source does nothing.
      if (other == null) {
        return;
      }
      if (other.Num != 0) {
        Num = other.Num;
      }
      // An empty name in the source does not clear a name already set here.
      if (other.UserName.Length != 0) {
        UserName = other.UserName;
      }
      // A source at NormalMember never overwrites this record's position, so merging cannot demote
      // a member back to NormalMember.
      if (other.JobPos != global::Pk2Proto.ClubJobPos.NormalMember) {
        JobPos = other.JobPos;
      }
      if (other.HeadIcon.Length != 0) {
        HeadIcon = other.HeadIcon;
      }
      if (other.ClubLeagueFans != 0) {
        ClubLeagueFans = other.ClubLeagueFans;
      }
      if (other.Nation.Length != 0) {
        Nation = other.Nation;
      }
      if (other.CurrentFans != 0) {
        CurrentFans = other.CurrentFans;
      }
      if (other.UserId != 0) {
        UserId = other.UserId;
      }
      if (other.JoinTime != 0L) {
        JoinTime = other.JoinTime;
      }
      if (other.LastClubFans != 0) {
        LastClubFans = other.LastClubFans;
      }
      if (other.Male != false) {
        Male = other.Male;
      }
      // When the source has appearances, an empty instance is created here if needed and merged
      // into, rather than taking the source's reference.
      if (other.appearances_ != null) {
        if (appearances_ == null) {
          appearances_ = new global::Pk2Proto.EquipedAppearanceData();
        }
        Appearances.MergeFrom(other.Appearances);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Parse loop; ReadTag's 0 marks the end of this record's bytes.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and not kept.
            input.SkipLastField();
            break;
          case 8: {
            Num = input.ReadInt32();
            break;
          }
          case 18: {
            UserName = input.ReadString();
            break;
          }
          case 24: {
            // Stores the raw integer cast to ClubJobPos, so a number with no declared enum member
            // is kept as it is rather than rejected.
            jobPos_ = (global::Pk2Proto.ClubJobPos) input.ReadEnum();
            break;
          }
          case 34: {
            HeadIcon = input.ReadString();
            break;
          }
          case 40: {
            ClubLeagueFans = input.ReadInt32();
            break;
          }
          case 50: {
            Nation = input.ReadString();
            break;
          }
          case 56: {
            CurrentFans = input.ReadInt32();
            break;
          }
          case 64: {
            UserId = input.ReadUInt32();
            break;
          }
          case 72: {
            JoinTime = input.ReadInt64();
            break;
          }
          case 80: {
            LastClubFans = input.ReadInt32();
            break;
          }
          case 88: {
            // Any non-zero varint reads as true.
            Male = input.ReadBool();
            break;
          }
          case 98: {
            // The existing instance is reused, so if field 12 appears twice, the second occurrence
            // merges into the first rather than replacing it.
            if (appearances_ == null) {
              appearances_ = new global::Pk2Proto.EquipedAppearanceData();
            }
            input.ReadMessage(appearances_);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Tagged with the OpAllJoinClubRequests opcode; carries every pending join request as a list.
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpAllJoinClubRequests)]
  public sealed class AllJoinClubRequestsMsg : pb::IMessage<AllJoinClubRequestsMsg>
      , pb::IMessage
  {
    private static readonly pb::MessageParser<AllJoinClubRequestsMsg> _parser = new pb::MessageParser<AllJoinClubRequestsMsg>(() => new AllJoinClubRequestsMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllJoinClubRequestsMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllJoinClubRequestsMsg(AllJoinClubRequestsMsg other) : this() {
      // The request list is cloned so changes to the copy's list do not reach the original.
      requests_ = other.requests_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AllJoinClubRequestsMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 12 in the club reflection descriptor's message list.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AllJoinClubRequestsMsg Clone() {
      return new AllJoinClubRequestsMsg(this);
    }

    /// <summary>Field number for the "requests" field.</summary>
    public const int RequestsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1, length-delimited; each element is parsed with JoinClubRequestMsg.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.JoinClubRequestMsg> _repeated_requests_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.JoinClubRequestMsg.Parser);
    /// <summary>
    /// Readonly list with no setter; callers add requests through Requests.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.JoinClubRequestMsg> requests_ = new pbc::RepeatedField<global::Pk2Proto.JoinClubRequestMsg>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.JoinClubRequestMsg> Requests {
      get { return requests_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The cast gives null for other types, which the typed Equals rejects.
      return Equals(other as AllJoinClubRequestsMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AllJoinClubRequestsMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Order matters: the same requests in a different order compare unequal.
      if(!requests_.Equals(other.requests_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Hash depends only on the list contents, consistent with Equals.
      hash ^= requests_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // With no requests, nothing is written and the message is zero bytes long.
      requests_.WriteTo(output, _repeated_requests_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Sums the tag, length and body size of each request.
      size += requests_.CalculateSize(_repeated_requests_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AllJoinClubRequestsMsg other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      // Appends the source's requests; merging never removes or replaces existing ones.
      requests_.Add(other.requests_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of the input.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown fields are skipped and discarded.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 occurrence adds one request to the end of the list.
            requests_.AddEntriesFrom(input, _repeated_requests_codec);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
