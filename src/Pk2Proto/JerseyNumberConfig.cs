/*
 * Carries a list of JerseyNumberBaseData messages in protobuf field 1 and serialises it to and
 * from the protobuf binary format. Incoming bytes pass through the static Parser into an empty
 * instance via MergeFrom(CodedInputStream). Outgoing bytes come from WriteTo, and CalculateSize
 * gives their exact count. The list is the only field, and equality, hashing, cloning and merging
 * all follow its elements in order.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

    [echoserver.Attributes.MessageId(OPCODE_GAME.OpJerseyNumberConfig)]
    public sealed class JerseyNumberConfig : pb::IMessage<JerseyNumberConfig> {
        /// <summary>
        /// Each parse gets its own empty message from the parser's factory, so parsed results do
        /// not share a list.
        /// </summary>
        private static readonly pb::MessageParser<JerseyNumberConfig> _parser = new pb::MessageParser<JerseyNumberConfig>(() => new JerseyNumberConfig());

        // Field numbers for the message
        public const int JerseyNumbersFieldNumber = 1;
        /// <summary>
        /// Field 1 with wire type 2 encodes as tag 1&lt;&lt;3 | 2 = 10, and that value must match
        /// the case label in MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly pb::FieldCodec<global::Pk2Proto.JerseyNumberBaseData> _repeated_jerseyNumbers_codec
            = pb::FieldCodec.ForMessage(10, global::Pk2Proto.JerseyNumberBaseData.Parser);
        private readonly pbc::RepeatedField<global::Pk2Proto.JerseyNumberBaseData> jerseyNumbers_ = new pbc::RepeatedField<global::Pk2Proto.JerseyNumberBaseData>();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public JerseyNumberConfig() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public JerseyNumberConfig(JerseyNumberConfig other) : this() {
            // The list is cloned, so the new message and the source can be edited independently
            // afterwards.
            jerseyNumbers_ = other.jerseyNumbers_.Clone();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<JerseyNumberConfig> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Looks up this type by its position in the generated reflection descriptor's message
            // list.
            get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[32]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public JerseyNumberConfig Clone() {
            return new JerseyNumberConfig(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Pk2Proto.JerseyNumberBaseData> JerseyNumbers {
            // The property has no setter. Callers add, remove or clear entries through the
            // returned list, which always exists.
            get { return jerseyNumbers_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as JerseyNumberConfig);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(JerseyNumberConfig other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // The comparison is element by element in order, so a reordered list makes the
            // messages unequal.
            if(!jerseyNumbers_.Equals(other.jerseyNumbers_)) return false;
            return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            // The list hash is XORed into the seed of 1, which keeps the hash consistent with
            // Equals.
            hash ^= jerseyNumbers_.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
            // Writes one tag-10 record per element, so an empty list produces zero bytes.
            jerseyNumbers_.WriteTo(output, _repeated_jerseyNumbers_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            size += jerseyNumbers_.CalculateSize(_repeated_jerseyNumbers_codec);
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(JerseyNumberConfig other) {
            if (other == null) {
                return;
            }
            // Appends other's entries, so merging the same source repeatedly keeps adding copies.
            jerseyNumbers_.Add(other.jerseyNumbers_);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // A return of 0 from ReadTag marks the end of the input and ends the loop.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Any tag other than 10 is skipped without being stored, and such fields
                        // are lost on re-serialisation.
                        input.SkipLastField();
                        break;
                    case 10: {
                        // Each tag-10 occurrence parses one length-delimited JerseyNumberBaseData
                        // and appends it to the list.
                        jerseyNumbers_.AddEntriesFrom(input, _repeated_jerseyNumbers_codec);
                        break;
                    }
                }
            }
        }

    }

    #endregion

}

#pragma warning restore 1591, 0612, 3021
