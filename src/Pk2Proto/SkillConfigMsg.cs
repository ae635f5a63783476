/*
 * Carries a skill configuration as a protocol buffer message with two repeated nested fields: a
 * list of Skill entries and a list of GrooveUnlockData entries. The MessageId attribute tags the
 * type with OPCODE_GAME.OpSkillConfigMsg. Reading, writing and size calculation all go through the
 * two static codecs, which pair tag 10 with Skill.Parser and tag 18 with GrooveUnlockData.Parser,
 * so the three stay in step. The message has no scalar fields, so one with empty lists serializes
 * to zero bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpSkillConfigMsg)]
  public sealed class SkillConfigMsg : pb::IMessage<SkillConfigMsg> {

    /// <summary>
    /// Never null; callers fill it through Skills and never replace it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.Skill> skills_ = new pbc::RepeatedField<global::Pk2Proto.Skill>();
    /// <summary>Field number for the "Skills" field.</summary>
    public const int SkillsFieldNumber = 1;

    private readonly pbc::RepeatedField<global::Pk2Proto.GrooveUnlockData> grooveUnlockData_ = new pbc::RepeatedField<global::Pk2Proto.GrooveUnlockData>();
    /// <summary>Field number for the "groove_unlock_data" field.</summary>
    public const int GrooveUnlockDataFieldNumber = 2;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SkillConfigMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SkillConfigMsg(SkillConfigMsg other) : this() {
      // Both lists are cloned, so the copy and the source can be edited independently.
      skills_ = other.skills_.Clone();
      grooveUnlockData_ = other.grooveUnlockData_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SkillConfigMsg> Parser {
      get { return _parser; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor at position 2 in the message list of
      // SkillReflection.Descriptor.
      get { return global::Pk2Proto.SkillReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SkillConfigMsg Clone() {
      return new SkillConfigMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.Skill> Skills {
      get { return skills_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.GrooveUnlockData> GrooveUnlockData {
      get { return grooveUnlockData_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SkillConfigMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SkillConfigMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField.Equals compares the count and then each element in order, so the same skills
      // in a different order are not equal.
      if(!skills_.Equals(other.skills_)) return false;
      if(!grooveUnlockData_.Equals(other.grooveUnlockData_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // XORs both list hashes onto a start of 1; the lists hash by content, so equal messages give
      // equal hashes.
      hash ^= skills_.GetHashCode();
      hash ^= grooveUnlockData_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Skills are written before groove data, and each element gets its own tag and length
      // prefix.
      skills_.WriteTo(output, _repeated_skills_codec);
      grooveUnlockData_.WriteTo(output, _repeated_grooveUnlockData_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each list's size covers a tag byte, a length prefix and the element bytes for every entry,
      // using the same codecs as WriteTo.
      size += skills_.CalculateSize(_repeated_skills_codec);
      size += grooveUnlockData_.CalculateSize(_repeated_grooveUnlockData_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SkillConfigMsg other) {
      if (other == null) {
        return;
      }
      // Appends other's entries after the existing ones; nothing is replaced or de-duplicated.
      skills_.Add(other.skills_);
      grooveUnlockData_.Add(other.grooveUnlockData_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of input.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown fields are skipped and discarded.
            input.SkipLastField();
            break;
          case 10: {
            // Tag 10 is field 1, length-delimited: (1 << 3) | 2. Each occurrence adds one Skill
            // read by Skill.Parser.
            skills_.AddEntriesFrom(input, _repeated_skills_codec);
            break;
          }
          case 18: {
            // Tag 18 is field 2, length-delimited: (2 << 3) | 2. Each occurrence adds one
            // GrooveUnlockData.
            grooveUnlockData_.AddEntriesFrom(input, _repeated_grooveUnlockData_codec);
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<SkillConfigMsg> _parser = new pb::MessageParser<SkillConfigMsg>(() => new SkillConfigMsg());
    /// <summary>
    /// Reading, writing and sizing share these static codecs, so each field's wire tag is the same
    /// on both sides.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.Skill> _repeated_skills_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.Skill.Parser);
    private static readonly pb::FieldCodec<global::Pk2Proto.GrooveUnlockData> _repeated_grooveUnlockData_codec
        = pb::FieldCodec.ForMessage(18, global::Pk2Proto.GrooveUnlockData.Parser);

  }

}

#endregion Designer generated code
