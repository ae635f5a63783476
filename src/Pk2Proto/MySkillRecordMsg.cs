/*
 * Carries a list of skills and a list of grooves as one protobuf message, tied to the OpMySkills
 * opcode through the MessageId attribute. Both lists are RepeatedField collections exposed only by
 * reference, with no setter, so callers add or clear entries in place rather than replacing the
 * list. Writing emits every skill entry and then every groove entry, each as a length-delimited
 * submessage. Parsing appends entries in the order they arrive.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Pk2Proto {
    [echoserver.Attributes.MessageId(OPCODE_GAME.OpMySkills)]
    public sealed class MySkillRecordMsg : pb::IMessage<MySkillRecordMsg> {
        private static readonly pb::MessageParser<MySkillRecordMsg> _parser = new pb::MessageParser<MySkillRecordMsg>(() => new MySkillRecordMsg());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MySkillRecordMsg() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MySkillRecordMsg(MySkillRecordMsg other) : this() {
          // Clone on a RepeatedField of messages also clones each element, so the copy shares no
          // SkillInfo or SkillGroove objects with the source.
          skills_ = other.skills_.Clone();
          grooves_ = other.grooves_.Clone();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<MySkillRecordMsg> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::Pk2Proto.SkillReflection.Descriptor.MessageTypes[6]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MySkillRecordMsg Clone() {
          return new MySkillRecordMsg(this);
        }

        /// <summary>Field number for the "skills" field.</summary>
        public const int SkillsFieldNumber = 1;
        private static readonly pb::FieldCodec<global::Pk2Proto.SkillInfo> _repeated_skills_codec
            = pb::FieldCodec.ForMessage(10, global::Pk2Proto.SkillInfo.Parser);
        private readonly pbc::RepeatedField<global::Pk2Proto.SkillInfo> skills_ = new pbc::RepeatedField<global::Pk2Proto.SkillInfo>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<global::Pk2Proto.SkillInfo> Skills {
          get { return skills_; }
        }

        /// <summary>Field number for the "grooves" field.</summary>
        public const int GroovesFieldNumber = 2;
        private static readonly pb::FieldCodec<global::Pk2Proto.SkillGroove> _repeated_grooves_codec
            = pb::FieldCodec.ForMessage(18, global::Pk2Proto.SkillGroove.Parser);
        private readonly pbc::RepeatedField<global::Pk2Proto.SkillGroove> grooves_ = new pbc::RepeatedField<global::Pk2Proto.SkillGroove>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<global::Pk2Proto.SkillGroove> Grooves {
          get { return grooves_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as MySkillRecordMsg);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(MySkillRecordMsg other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // List equality compares elements one by one in order, so the same entries in a
          // different order compare unequal.
          if(!skills_.Equals(other.skills_)) return false;
          if(!grooves_.Equals(other.grooves_)) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          hash ^= skills_.GetHashCode();
          hash ^= grooves_.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          // Each element is written with its own tag and length prefix; an empty list writes
          // nothing.
          skills_.WriteTo(output, _repeated_skills_codec);
          grooves_.WriteTo(output, _repeated_grooves_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          // Must count exactly what WriteTo emits, because length prefixes around this message
          // come from it. For each element that is one tag byte, the length varint and the
          // element's own size.
          size += skills_.CalculateSize(_repeated_skills_codec);
          size += grooves_.CalculateSize(_repeated_grooves_codec);
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(MySkillRecordMsg other) {
          if (other == null) {
            return;
          }
          // Appends the other message's entries after the existing ones, so merging the same
          // record twice duplicates every entry.
          skills_.Add(other.skills_);
          grooves_.Add(other.grooves_);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Unknown fields are skipped and not retained.
              input.SkipLastField();
              break;
            case 10: {
              // Each tag-10 occurrence holds one SkillInfo, which AddEntriesFrom parses and
              // appends; entries therefore accumulate across repeated MergeFrom calls.
              skills_.AddEntriesFrom(input, _repeated_skills_codec);
              break;
            }
            case 18: {
              grooves_.AddEntriesFrom(input, _repeated_grooves_codec);
              break;
            }
          }
          }
        }

    }
}
