/*
 * Wraps a list of JerseyBaseData messages as protobuf field 1 and reads and writes it in the
 * protobuf binary format. A parse starts at the static Parser, which makes an empty instance and
 * fills it through MergeFrom(CodedInputStream). CalculateSize reports the byte count that WriteTo
 * emits for the same list. That single list is the whole state, and it drives equality, hashing,
 * cloning and merging, so element order matters to all of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

    [echoserver.Attributes.MessageId(OPCODE_GAME.OpJerseyDataConfig)]
    public sealed class JerseyBaseDataConfig : pb::IMessage<JerseyBaseDataConfig> {
        /// <summary>
        /// The shared parser builds a new empty message for every parse, so two parsed messages
        /// never hold the same list.
        /// </summary>
        private static readonly pb::MessageParser<JerseyBaseDataConfig> _parser = new pb::MessageParser<JerseyBaseDataConfig>(() => new JerseyBaseDataConfig());

        // Field numbers for the message
        public const int JerseyBaseDataFieldNumber = 1;
        /// <summary>
        /// The tag for field 1 with length-delimited wire type 2 is 1&lt;&lt;3 | 2 = 10, which is
        /// the same value the case in MergeFrom(CodedInputStream) checks.
        /// </summary>
        private static readonly pb::FieldCodec<global::Pk2Proto.JerseyBaseData> _repeated_jerseyBaseData_codec
            = pb::FieldCodec.ForMessage(10, global::Pk2Proto.JerseyBaseData.Parser);
        private readonly pbc::RepeatedField<global::Pk2Proto.JerseyBaseData> jerseyBaseData_ = new pbc::RepeatedField<global::Pk2Proto.JerseyBaseData>();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public JerseyBaseDataConfig() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public JerseyBaseDataConfig(JerseyBaseDataConfig other) : this() {
            // Cloning the list means later edits to either message's entries list do not show up
            // in the other.
            jerseyBaseData_ = other.jerseyBaseData_.Clone();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<JerseyBaseDataConfig> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Returns the entry at this type's position in the generated reflection descriptor's
            // message list.
            get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[31]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public JerseyBaseDataConfig Clone() {
            return new JerseyBaseDataConfig(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Pk2Proto.JerseyBaseData> JerseyBaseData {
            // The property is read-only. The list is edited in place through the returned
            // reference and is never null.
            get { return jerseyBaseData_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as JerseyBaseDataConfig);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(JerseyBaseDataConfig other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Elements are compared pairwise in order, so equal contents in a different order do
            // not match.
            if(!jerseyBaseData_.Equals(other.jerseyBaseData_)) return false;
            return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            // The seed of 1 is XORed with the list hash, so equal lists give equal hashes, as
            // Equals requires.
            hash ^= jerseyBaseData_.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
            // One tag-10 record is written per element, and nothing is written for an empty list.
            jerseyBaseData_.WriteTo(output, _repeated_jerseyBaseData_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            size += jerseyBaseData_.CalculateSize(_repeated_jerseyBaseData_codec);
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(JerseyBaseDataConfig other) {
            if (other == null) {
                return;
            }
            // Entries from other are appended after the existing ones, and duplicates are kept.
            jerseyBaseData_.Add(other.jerseyBaseData_);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // The loop runs until ReadTag returns 0 at the end of the input.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Tags other than 10 are skipped and not stored, so they are gone if the
                        // message is written out again.
                        input.SkipLastField();
                        break;
                    case 10: {
                        // Every tag-10 occurrence parses one length-delimited JerseyBaseData and
                        // appends it.
                        jerseyBaseData_.AddEntriesFrom(input, _repeated_jerseyBaseData_codec);
                        break;
                    }
                }
            }
        }

    }

    #endregion

}

#pragma warning restore 1591, 0612, 3021
