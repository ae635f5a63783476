/*
 * Holds one skill entry as a protocol buffer message made of a numeric id, an optional nested
 * SkillData and a list of SkillEnhancement messages. Parser creates empty instances and fills them
 * through MergeFrom(CodedInputStream), which dispatches on wire tags. WriteTo emits the same tags
 * in field-number order, and CalculateSize must count exactly the bytes WriteTo writes. The copy
 * constructor clones the nested message and the list, so a Clone shares no mutable state with its
 * source.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  public sealed class Skill : pb::IMessage<Skill> {

    /// <summary>
    /// Assigned only by the field initializer and the copy constructor, so it is never null;
    /// callers change it through Enhancements.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.SkillEnhancement> enhancements_ = new pbc::RepeatedField<global::Pk2Proto.SkillEnhancement>();

    /// <summary>Field number for the "skill_id" field.</summary>
    public const int SkillIdFieldNumber = 1;
    /// <summary>
    /// Zero is the default and counts as unset: WriteTo, CalculateSize, GetHashCode and MergeFrom
    /// all skip it.
    /// </summary>
    private uint skillId_;

    /// <summary>Field number for the "skill_data" field.</summary>
    public const int SkillDataFieldNumber = 2;
    /// <summary>
    /// Null means the nested message is absent; every method here checks for null before using it.
    /// </summary>
    private global::Pk2Proto.SkillData skillData_;

    /// <summary>Field number for the "enhancements" field.</summary>
    public const int EnhancementsFieldNumber = 3;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Skill() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Skill(Skill other) : this() {
      skillId_ = other.skillId_;
      // The nested message is cloned, so editing the copy's SkillData cannot change the source.
      SkillData = other.skillData_ != null ? other.SkillData.Clone() : null;
      enhancements_ = other.enhancements_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Skill> Parser {
      get { return _parser; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor at position 4 in the message list of
      // SkillReflection.Descriptor.
      get { return global::Pk2Proto.SkillReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Skill Clone() {
      return new Skill(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SkillId {
      get { return skillId_; }
      set {
        skillId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.SkillData SkillData {
      get { return skillData_; }
      set {
        // There is no null check, so assigning null clears the nested message and WriteTo then
        // omits field 2.
        skillData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.SkillEnhancement> Enhancements {
      // Getter only: the list is edited in place and never replaced.
      get { return enhancements_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Skill);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Skill other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SkillId != other.SkillId) return false;
      // object.Equals returns true when both sides are null and false when only one is; otherwise
      // it defers to SkillData.Equals, which compares field by field.
      if (!object.Equals(SkillData, other.SkillData)) return false;
      if(!enhancements_.Equals(other.enhancements_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each present field, so equal messages hash alike and a zero id
      // adds nothing, as in WriteTo.
      int hash = 1;
      if (SkillId != 0) hash ^= SkillId.GetHashCode();
      if (skillData_ != null) hash ^= SkillData.GetHashCode();
      hash ^= enhancements_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (SkillId != 0) {
        // Tag 8 is field 1 with wire type 0 (varint): (1 << 3) | 0.
        output.WriteRawTag(8);
        output.WriteUInt32(SkillId);
      }
      if (skillData_ != null) {
        // Tag 18 is field 2, length-delimited: (2 << 3) | 2. WriteMessage writes the nested
        // message's length before its bytes.
        output.WriteRawTag(18);
        output.WriteMessage(SkillData);
      }
      // The codec writes tag 26 before each enhancement; an empty list writes nothing.
      enhancements_.WriteTo(output, _repeated_enhancements_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (SkillId != 0) {
        // One tag byte plus the varint size of the value; for example, an id of 300 takes 2 varint
        // bytes, so 3 bytes in all.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SkillId);
      }
      if (skillData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SkillData);
      }
      size += enhancements_.CalculateSize(_repeated_enhancements_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Skill other) {
      if (other == null) {
        return;
      }
      if (other.SkillId != 0) {
        SkillId = other.SkillId;
      }
      if (other.skillData_ != null) {
        // Merges into the existing nested message instead of replacing it, so fields that are
        // unset in other keep their current values.
        if (skillData_ == null) {
          skillData_ = new global::Pk2Proto.SkillData();
        }
        SkillData.MergeFrom(other.SkillData);
      }
      // Appends instead of replacing, so merging the same source twice duplicates its
      // enhancements.
      enhancements_.Add(other.enhancements_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and not stored, so re-serializing drops them.
            input.SkipLastField();
            break;
          case 8: {
            SkillId = input.ReadUInt32();
            break;
          }
          case 18: {
            // A repeated field 2 in the input merges into the same nested message instead of
            // starting a new one.
            if (skillData_ == null) {
              skillData_ = new global::Pk2Proto.SkillData();
            }
            input.ReadMessage(skillData_);
            break;
          }
          case 26: {
            // Tag 26 is field 3, length-delimited; each occurrence adds one SkillEnhancement.
            enhancements_.AddEntriesFrom(input, _repeated_enhancements_codec);
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<Skill> _parser = new pb::MessageParser<Skill>(() => new Skill());
    /// <summary>
    /// Ties tag 26 to SkillEnhancement.Parser. WriteTo, CalculateSize and MergeFrom all use this
    /// codec, so writing and reading agree.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.SkillEnhancement> _repeated_enhancements_codec
        = pb::FieldCodec.ForMessage(26, global::Pk2Proto.SkillEnhancement.Parser);

  }

}

#endregion Designer generated code
