/*
 * Carries one club's data in a protobuf message: a uint club id, an optional nested ClubRecord, a
 * repeated list of ClubMemberRecord entries and a uint version. The nested record and each member
 * are written as length-delimited submessages, so their own sizes feed into this message's size,
 * and their parsers run inside MergeFrom(CodedInputStream). Scalar fields are skipped at zero,
 * while Club counts as present whenever it is non-null and Members is written one element at a
 * time.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// Links the class to OPCODE_GAME.OpOtherClubData through the MessageId attribute from
  /// echoserver.
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpOtherClubData)]
  public sealed class OtherClubDataMsg : pb::IMessage<OtherClubDataMsg> {
    private static readonly pb::MessageParser<OtherClubDataMsg> _parser = new pb::MessageParser<OtherClubDataMsg>(() => new OtherClubDataMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<OtherClubDataMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 7 in ClubReflection's message list, one before ClubRecord at 8.
      get { return global::Pk2Proto.ClubReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OtherClubDataMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OtherClubDataMsg(OtherClubDataMsg other) : this() {
      clubId_ = other.clubId_;
      // Club is cloned rather than shared, so changing the copy's nested record leaves the source
      // untouched; a null Club stays null.
      Club = other.club_ != null ? other.Club.Clone() : null;
      // Members gets its own RepeatedField through Clone, so adding to or removing from one list
      // does not affect the other.
      members_ = other.members_.Clone();
      version_ = other.version_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OtherClubDataMsg Clone() {
      return new OtherClubDataMsg(this);
    }
    
    /// <summary>Field number for the "ClubId" field.</summary>
    public const int ClubIdFieldNumber = 1;
    private uint clubId_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ClubId {
      get { return clubId_; }
      set {
        clubId_ = value;
      }
    }

    /// <summary>Field number for the "Club" field.</summary>
    public const int ClubFieldNumber = 2;
    private global::Pk2Proto.ClubRecord club_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.ClubRecord Club {
      get { return club_; }
      set {
        club_ = value;
      }
    }

    /// <summary>Field number for the "Members" field.</summary>
    public const int MembersFieldNumber = 3;
    /// <summary>
    /// Encodes each member under tag 26, (3 &lt;&lt; 3) | 2, as a length-delimited submessage and
    /// decodes it with ClubMemberRecord.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.ClubMemberRecord> _repeated_members_codec
        = pb::FieldCodec.ForMessage(26, global::Pk2Proto.ClubMemberRecord.Parser);
    /// <summary>
    /// Readonly and created with the object, so Members is never null; callers change the list's
    /// contents, never the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.ClubMemberRecord> members_ = new pbc::RepeatedField<global::Pk2Proto.ClubMemberRecord>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.ClubMemberRecord> Members {
      get { return members_; }
    }

    /// <summary>Field number for the "Version" field.</summary>
    public const int VersionFieldNumber = 4;
    private uint version_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as OtherClubDataMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(OtherClubDataMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ClubId != other.ClubId) return false;
      // object.Equals returns true when both Club values are null and otherwise calls ClubRecord's
      // field-by-field Equals.
      if (!object.Equals(Club, other.Club)) return false;
      // RepeatedField equality compares counts and then elements in order, so the same members in
      // a different order are unequal.
      if(!members_.Equals(other.members_)) return false;
      if (Version != other.Version) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ClubId != 0) hash ^= ClubId.GetHashCode();
      if (club_ != null) hash ^= Club.GetHashCode();
      // Mixed in even when the list is empty, unlike the optional fields around it.
      hash ^= members_.GetHashCode();
      if (Version != 0) hash ^= Version.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ClubId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(ClubId);
      }
      // Written whenever Club is non-null, even if all its fields are defaults; an empty
      // ClubRecord still costs 2 bytes, tag 18 and a zero length.
      if (club_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Club);
      }
      // Writes nothing for an empty list; otherwise writes one tag-26 entry per member, in list
      // order.
      members_.WriteTo(output, _repeated_members_codec);
      if (Version != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(Version);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ClubId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ClubId);
      }
      if (club_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Club);
      }
      size += members_.CalculateSize(_repeated_members_codec);
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Version);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(OtherClubDataMsg other) {
      if (other == null) {
        return;
      }
      if (other.ClubId != 0) {
        ClubId = other.ClubId;
      }
      if (other.club_ != null) {
        // Creates an empty target first so that other's values are merged into it field by field
        // rather than by taking other's reference.
        if (club_ == null) {
          Club = new global::Pk2Proto.ClubRecord();
        }
        Club.MergeFrom(other.Club);
      }
      // Appends other's members after the existing ones, so merging the same message twice
      // duplicates every member.
      members_.Add(other.members_);
      if (other.Version != 0) {
        Version = other.Version;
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
            ClubId = input.ReadUInt32();
            break;
          }
          case 18: {
            if (club_ == null) {
              Club = new global::Pk2Proto.ClubRecord();
            }
            // Reads a length-prefixed submessage into the existing Club, so a second occurrence of
            // field 2 merges into the first instead of replacing it.
            input.ReadMessage(Club);
            break;
          }
          case 26: {
            // Appends one member for each tag-26 occurrence, keeping their order.
            members_.AddEntriesFrom(input, _repeated_members_codec);
            break;
          }
          case 32: {
            Version = input.ReadUInt32();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
