/*
 * Holds one club's details as a protocol buffers message of twenty scalar fields and converts it
 * to and from the protobuf binary wire format. WriteTo and CalculateSize walk the fields in
 * field-number order and skip any field still at its default (zero, empty string or enum value 0),
 * so the two must stay in step: CalculateSize predicts exactly the bytes WriteTo emits.
 * MergeFrom(CodedInputStream) is the reverse: it dispatches on each wire tag, and Parser uses it
 * to build new instances. Equals, GetHashCode, Clone and MergeFrom(ClubRecord) work on the same
 * field list and treat defaults the same way.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// Sealed message type whose instances share no state; each field is a private backing value
  /// behind a public property, and the string properties never hold null.
  /// </summary>
  public sealed class ClubRecord : pb::IMessage<ClubRecord> {
    /// <summary>
    /// One parser shared by all callers; its factory creates an empty ClubRecord, which the parser
    /// then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ClubRecord> _parser = new pb::MessageParser<ClubRecord>(() => new ClubRecord());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClubRecord> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this type's descriptor at position 8 in ClubReflection.Descriptor's message list,
      // so the index must match the order in which that descriptor lists its message types.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubRecord() {
    }

    /// <summary>
    /// Copies every field value from other. Strings can be shared because .NET strings are
    /// immutable, and the other fields are value types, so the copy is independent of other;
    /// passing null throws NullReferenceException at the first field read.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubRecord(ClubRecord other) : this() {
      clubId_ = other.clubId_;
      clubName_ = other.clubName_;
      flag1_ = other.flag1_;
      flag1Color_ = other.flag1Color_;
      flag2_ = other.flag2_;
      flag2Color_ = other.flag2Color_;
      lastTotalFans_ = other.lastTotalFans_;
      nation_ = other.nation_;
      joinSwitch_ = other.joinSwitch_;
      joinCondition_ = other.joinCondition_;
      memberCount_ = other.memberCount_;
      noticeBoard_ = other.noticeBoard_;
      creationTime_ = other.creationTime_;
      changeNameRemainTime_ = other.changeNameRemainTime_;
      totalFans_ = other.totalFans_;
      clubMatchGroupId_ = other.clubMatchGroupId_;
      lastPlace_ = other.lastPlace_;
      clubMatchGroupPlace_ = other.clubMatchGroupPlace_;
      memberMaxCount_ = other.memberMaxCount_;
      clubMatchFans_ = other.clubMatchFans_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClubRecord Clone() {
      // Clone goes through the copy constructor, so any field added to the message must also be
      // copied there or Clone will lose it.
      return new ClubRecord(this);
    }
    
    /// <summary>Field number for the "ClubId" field.</summary>
    public const int ClubIdFieldNumber = 1;
    /// <summary>
    /// Written as an unsigned varint under wire tag 8, which is (field 1 &lt;&lt; 3) | wire type 0;
    /// a value of 0 is never written.
    /// </summary>
    private uint clubId_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ClubId {
      get { return clubId_; }
      set {
        clubId_ = value;
      }
    }

    /// <summary>Field number for the "ClubName" field.</summary>
    public const int ClubNameFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string rather than null, so the Length checks in WriteTo, CalculateSize,
    /// GetHashCode and MergeFrom need no null test; the setter keeps that rule by passing value
    /// through CheckNotNull, which throws on null.
    /// </summary>
    private string clubName_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClubName {
      get { return clubName_; }
      set {
        clubName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Flag1" field.</summary>
    public const int Flag1FieldNumber = 3;
    private string flag1_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Flag1 {
      get { return flag1_; }
      set {
        flag1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Flag1Color" field.</summary>
    public const int Flag1ColorFieldNumber = 4;
    private string flag1Color_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Flag1Color {
      get { return flag1Color_; }
      set {
        flag1Color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Flag2" field.</summary>
    public const int Flag2FieldNumber = 5;
    private string flag2_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Flag2 {
      get { return flag2_; }
      set {
        flag2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Flag2Color" field.</summary>
    public const int Flag2ColorFieldNumber = 6;
    private string flag2Color_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Flag2Color {
      get { return flag2Color_; }
      set {
        flag2Color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastTotalFans" field.</summary>
    public const int LastTotalFansFieldNumber = 7;
    /// <summary>
    /// Encoded as a plain int32 varint, so a negative value is sign-extended to 64 bits and takes
    /// ten bytes; ComputeInt32Size in CalculateSize follows the same rule.
    /// </summary>
    private int lastTotalFans_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastTotalFans {
      get { return lastTotalFans_; }
      set {
        lastTotalFans_ = value;
      }
    }

    /// <summary>Field number for the "Nation" field.</summary>
    public const int NationFieldNumber = 8;
    private string nation_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nation {
      get { return nation_; }
      set {
        nation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "JoinSwitch" field.</summary>
    public const int JoinSwitchFieldNumber = 9;
    /// <summary>
    /// Zero is the enum's default, so a JoinSwitch of 0 counts as unset: it is left off the wire
    /// and out of the hash, and MergeFrom(ClubRecord) never copies it.
    /// </summary>
    private global::Pk2Proto.JoinSwitch joinSwitch_ = 0;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.JoinSwitch JoinSwitch {
      get { return joinSwitch_; }
      set {
        joinSwitch_ = value;
      }
    }

    /// <summary>Field number for the "JoinCondition" field.</summary>
    public const int JoinConditionFieldNumber = 10;
    private int joinCondition_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int JoinCondition {
      get { return joinCondition_; }
      set {
        joinCondition_ = value;
      }
    }

    /// <summary>Field number for the "MemberCount" field.</summary>
    public const int MemberCountFieldNumber = 11;
    private int memberCount_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MemberCount {
      get { return memberCount_; }
      set {
        memberCount_ = value;
      }
    }

    /// <summary>Field number for the "NoticeBoard" field.</summary>
    public const int NoticeBoardFieldNumber = 12;
    private string noticeBoard_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NoticeBoard {
      get { return noticeBoard_; }
      set {
        noticeBoard_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CreationTime" field.</summary>
    public const int CreationTimeFieldNumber = 13;
    /// <summary>
    /// Encoded as a signed 64-bit varint under tag 104 (13 &lt;&lt; 3); any negative value takes
    /// ten bytes on the wire.
    /// </summary>
    private long creationTime_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long CreationTime {
      get { return creationTime_; }
      set {
        creationTime_ = value;
      }
    }

    /// <summary>Field number for the "ChangeNameRemainTime" field.</summary>
    public const int ChangeNameRemainTimeFieldNumber = 14;
    private long changeNameRemainTime_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long ChangeNameRemainTime {
      get { return changeNameRemainTime_; }
      set {
        changeNameRemainTime_ = value;
      }
    }

    /// <summary>Field number for the "TotalFans" field.</summary>
    public const int TotalFansFieldNumber = 15;
    private int totalFans_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TotalFans {
      get { return totalFans_; }
      set {
        totalFans_ = value;
      }
    }

    /// <summary>Field number for the "ClubMatchGroupId" field.</summary>
    public const int ClubMatchGroupIdFieldNumber = 16;
    /// <summary>
    /// From field 16 on, the field number shifted left by three is 128 or more, so the tag needs
    /// two varint bytes; that is why WriteTo uses two-byte raw tags and CalculateSize adds 2 for
    /// fields 16 to 20.
    /// </summary>
    private int clubMatchGroupId_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClubMatchGroupId {
      get { return clubMatchGroupId_; }
      set {
        clubMatchGroupId_ = value;
      }
    }

    /// <summary>Field number for the "LastPlace" field.</summary>
    public const int LastPlaceFieldNumber = 17;
    private int lastPlace_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastPlace {
      get { return lastPlace_; }
      set {
        lastPlace_ = value;
      }
    }

    /// <summary>Field number for the "ClubMatchGroupPlace" field.</summary>
    public const int ClubMatchGroupPlaceFieldNumber = 18;
    private int clubMatchGroupPlace_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClubMatchGroupPlace {
      get { return clubMatchGroupPlace_; }
      set {
        clubMatchGroupPlace_ = value;
      }
    }

    /// <summary>Field number for the "MemberMaxCount" field.</summary>
    public const int MemberMaxCountFieldNumber = 19;
    private int memberMaxCount_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MemberMaxCount {
      get { return memberMaxCount_; }
      set {
        memberMaxCount_ = value;
      }
    }

    /// <summary>Field number for the "ClubMatchFans" field.</summary>
    public const int ClubMatchFansFieldNumber = 20;
    private int clubMatchFans_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClubMatchFans {
      get { return clubMatchFans_; }
      set {
        clubMatchFans_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClubRecord);
    }

    /// <summary>
    /// Compares field by field in declaration order and returns false at the first difference; null
    /// gives false, and the same reference gives true without looking at any field.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClubRecord other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ClubId != other.ClubId) return false;
      // String != compares characters ordinally, so names that differ only in case or in Unicode
      // normalisation are unequal.
      if (ClubName != other.ClubName) return false;
      if (Flag1 != other.Flag1) return false;
      if (Flag1Color != other.Flag1Color) return false;
      if (Flag2 != other.Flag2) return false;
      if (Flag2Color != other.Flag2Color) return false;
      if (LastTotalFans != other.LastTotalFans) return false;
      if (Nation != other.Nation) return false;
      if (JoinSwitch != other.JoinSwitch) return false;
      if (JoinCondition != other.JoinCondition) return false;
      if (MemberCount != other.MemberCount) return false;
      if (NoticeBoard != other.NoticeBoard) return false;
      if (CreationTime != other.CreationTime) return false;
      if (ChangeNameRemainTime != other.ChangeNameRemainTime) return false;
      if (TotalFans != other.TotalFans) return false;
      if (ClubMatchGroupId != other.ClubMatchGroupId) return false;
      if (LastPlace != other.LastPlace) return false;
      if (ClubMatchGroupPlace != other.ClubMatchGroupPlace) return false;
      if (MemberMaxCount != other.MemberMaxCount) return false;
      if (ClubMatchFans != other.ClubMatchFans) return false;
      return true;
    }

    /// <summary>
    /// Starts from 1 and XORs in the hash of every field that is not at its default, so a field
    /// left at zero or empty adds nothing; two records that Equals finds equal therefore produce
    /// the same hash.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ClubId != 0) hash ^= ClubId.GetHashCode();
      if (ClubName.Length != 0) hash ^= ClubName.GetHashCode();
      if (Flag1.Length != 0) hash ^= Flag1.GetHashCode();
      if (Flag1Color.Length != 0) hash ^= Flag1Color.GetHashCode();
      if (Flag2.Length != 0) hash ^= Flag2.GetHashCode();
      if (Flag2Color.Length != 0) hash ^= Flag2Color.GetHashCode();
      if (LastTotalFans != 0) hash ^= LastTotalFans.GetHashCode();
      if (Nation.Length != 0) hash ^= Nation.GetHashCode();
      if (JoinSwitch != 0) hash ^= JoinSwitch.GetHashCode();
      if (JoinCondition != 0) hash ^= JoinCondition.GetHashCode();
      if (MemberCount != 0) hash ^= MemberCount.GetHashCode();
      if (NoticeBoard.Length != 0) hash ^= NoticeBoard.GetHashCode();
      if (CreationTime != 0L) hash ^= CreationTime.GetHashCode();
      if (ChangeNameRemainTime != 0L) hash ^= ChangeNameRemainTime.GetHashCode();
      if (TotalFans != 0) hash ^= TotalFans.GetHashCode();
      if (ClubMatchGroupId != 0) hash ^= ClubMatchGroupId.GetHashCode();
      if (LastPlace != 0) hash ^= LastPlace.GetHashCode();
      if (ClubMatchGroupPlace != 0) hash ^= ClubMatchGroupPlace.GetHashCode();
      if (MemberMaxCount != 0) hash ^= MemberMaxCount.GetHashCode();
      if (ClubMatchFans != 0) hash ^= ClubMatchFans.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Returns a JSON rendering from JsonFormatter.ToDiagnosticString, meant for logs and debugging
    /// rather than for the wire.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes each non-default field as a fixed tag followed by its value, in field-number order.
    /// The bytes written must total exactly what CalculateSize returns for the same state, because
    /// a length prefix computed by one is followed by bytes produced by the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ClubId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(ClubId);
      }
      if (ClubName.Length != 0) {
        // 18 is (2 << 3) | 2, field 2 with the length-delimited wire type, so WriteString follows
        // the tag with the UTF-8 byte length and then the bytes.
        output.WriteRawTag(18);
        output.WriteString(ClubName);
      }
      if (Flag1.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Flag1);
      }
      if (Flag1Color.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Flag1Color);
      }
      if (Flag2.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Flag2);
      }
      if (Flag2Color.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Flag2Color);
      }
      if (LastTotalFans != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(LastTotalFans);
      }
      if (Nation.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Nation);
      }
      if (JoinSwitch != 0) {
        output.WriteRawTag(72);
        // The enum is written as its int value; a value that JoinSwitch does not name is still
        // written as whatever int it holds.
        output.WriteEnum((int) JoinSwitch);
      }
      if (JoinCondition != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(JoinCondition);
      }
      if (MemberCount != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(MemberCount);
      }
      if (NoticeBoard.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(NoticeBoard);
      }
      if (CreationTime != 0L) {
        output.WriteRawTag(104);
        output.WriteInt64(CreationTime);
      }
      if (ChangeNameRemainTime != 0L) {
        output.WriteRawTag(112);
        output.WriteInt64(ChangeNameRemainTime);
      }
      if (TotalFans != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(TotalFans);
      }
      if (ClubMatchGroupId != 0) {
        // Field 16 gives 16 << 3 = 128, which as a varint is the two bytes 128 and 1; fields 17 to
        // 20 follow the same pattern with 136, 144, 152 and 160.
        output.WriteRawTag(128, 1);
        output.WriteInt32(ClubMatchGroupId);
      }
      if (LastPlace != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(LastPlace);
      }
      if (ClubMatchGroupPlace != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(ClubMatchGroupPlace);
      }
      if (MemberMaxCount != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(MemberMaxCount);
      }
      if (ClubMatchFans != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(ClubMatchFans);
      }
    }

    /// <summary>
    /// For each non-default field, adds the tag length plus the encoded length of the value,
    /// mirroring the conditions in WriteTo exactly; a record with every field at its default has
    /// size 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ClubId != 0) {
        // Example: ClubId 300 needs a two-byte varint, so this adds 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ClubId);
      }
      if (ClubName.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so a name "abc" adds 1
        // + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClubName);
      }
      if (Flag1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Flag1);
      }
      if (Flag1Color.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Flag1Color);
      }
      if (Flag2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Flag2);
      }
      if (Flag2Color.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Flag2Color);
      }
      if (LastTotalFans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastTotalFans);
      }
      if (Nation.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nation);
      }
      if (JoinSwitch != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) JoinSwitch);
      }
      if (JoinCondition != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(JoinCondition);
      }
      if (MemberCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MemberCount);
      }
      if (NoticeBoard.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NoticeBoard);
      }
      if (CreationTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(CreationTime);
      }
      if (ChangeNameRemainTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ChangeNameRemainTime);
      }
      if (TotalFans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalFans);
      }
      if (ClubMatchGroupId != 0) {
        // The 2 here is the two-byte tag used for field numbers 16 to 20; adding 1 instead would
        // leave the total one byte short for each such field and break any enclosing length
        // prefix.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ClubMatchGroupId);
      }
      if (LastPlace != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(LastPlace);
      }
      if (ClubMatchGroupPlace != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ClubMatchGroupPlace);
      }
      if (MemberMaxCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(MemberMaxCount);
      }
      if (ClubMatchFans != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ClubMatchFans);
      }
      return size;
    }

    /// <summary>
    /// Overwrites a field of this record only when the same field in other is non-default, so a
    /// merge can fill in or change values but can never reset one to zero or empty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClubRecord other) {
      // Merging from null leaves this record unchanged.
      if (other == null) {
        return;
      }
      if (other.ClubId != 0) {
        ClubId = other.ClubId;
      }
      if (other.ClubName.Length != 0) {
        ClubName = other.ClubName;
      }
      if (other.Flag1.Length != 0) {
        Flag1 = other.Flag1;
      }
      if (other.Flag1Color.Length != 0) {
        Flag1Color = other.Flag1Color;
      }
      if (other.Flag2.Length != 0) {
        Flag2 = other.Flag2;
      }
      if (other.Flag2Color.Length != 0) {
        Flag2Color = other.Flag2Color;
      }
      if (other.LastTotalFans != 0) {
        LastTotalFans = other.LastTotalFans;
      }
      if (other.Nation.Length != 0) {
        Nation = other.Nation;
      }
      if (other.JoinSwitch != 0) {
        JoinSwitch = other.JoinSwitch;
      }
      if (other.JoinCondition != 0) {
        JoinCondition = other.JoinCondition;
      }
      if (other.MemberCount != 0) {
        MemberCount = other.MemberCount;
      }
      if (other.NoticeBoard.Length != 0) {
        NoticeBoard = other.NoticeBoard;
      }
      if (other.CreationTime != 0L) {
        CreationTime = other.CreationTime;
      }
      if (other.ChangeNameRemainTime != 0L) {
        ChangeNameRemainTime = other.ChangeNameRemainTime;
      }
      if (other.TotalFans != 0) {
        TotalFans = other.TotalFans;
      }
      if (other.ClubMatchGroupId != 0) {
        ClubMatchGroupId = other.ClubMatchGroupId;
      }
      if (other.LastPlace != 0) {
        LastPlace = other.LastPlace;
      }
      if (other.ClubMatchGroupPlace != 0) {
        ClubMatchGroupPlace = other.ClubMatchGroupPlace;
      }
      if (other.MemberMaxCount != 0) {
        MemberMaxCount = other.MemberMaxCount;
      }
      if (other.ClubMatchFans != 0) {
        ClubMatchFans = other.ClubMatchFans;
      }
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input or of the current length-limited
    /// submessage, and assigns each known field as it arrives; when a field appears more than once,
    /// the last value read wins.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags with an unknown field number, or a known number with an unexpected wire type,
            // land here; their data is read past and dropped, so a later WriteTo does not include
            // it.
            input.SkipLastField();
            break;
          case 8: {
            ClubId = input.ReadUInt32();
            break;
          }
          case 18: {
            ClubName = input.ReadString();
            break;
          }
          case 26: {
            Flag1 = input.ReadString();
            break;
          }
          case 34: {
            Flag1Color = input.ReadString();
            break;
          }
          case 42: {
            Flag2 = input.ReadString();
            break;
          }
          case 50: {
            Flag2Color = input.ReadString();
            break;
          }
          case 56: {
            LastTotalFans = input.ReadInt32();
            break;
          }
          case 66: {
            Nation = input.ReadString();
            break;
          }
          case 72: {
            // Assigns the backing field directly with a plain cast, so an int that JoinSwitch does
            // not name is kept as it is rather than rejected.
            joinSwitch_ = (global::Pk2Proto.JoinSwitch) input.ReadEnum();
            break;
          }
          case 80: {
            JoinCondition = input.ReadInt32();
            break;
          }
          case 88: {
            MemberCount = input.ReadInt32();
            break;
          }
          case 98: {
            NoticeBoard = input.ReadString();
            break;
          }
          case 104: {
            CreationTime = input.ReadInt64();
            break;
          }
          case 112: {
            ChangeNameRemainTime = input.ReadInt64();
            break;
          }
          case 120: {
            TotalFans = input.ReadInt32();
            break;
          }
          // Case 128 matches the tag value decoded from the bytes 128, 1 that WriteTo emits for
          // field 16, because ReadTag returns the whole varint rather than the raw first byte.
          case 128: {
            ClubMatchGroupId = input.ReadInt32();
            break;
          }
          case 136: {
            LastPlace = input.ReadInt32();
            break;
          }
          case 144: {
            ClubMatchGroupPlace = input.ReadInt32();
            break;
          }
          case 152: {
            MemberMaxCount = input.ReadInt32();
            break;
          }
          case 160: {
            ClubMatchFans = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
