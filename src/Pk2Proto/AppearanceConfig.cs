/*
 * Keeps a list of Appearance messages as protobuf field 1 and converts it to and from the protobuf
 * binary wire format. Parsing goes through the static Parser, which builds an empty instance and
 * hands it to MergeFrom(CodedInputStream). WriteTo emits the list, and CalculateSize returns the
 * number of bytes WriteTo will produce. The list is the only state, and equality, hashing, copying
 * and merging all act on it, so each of them depends on both the elements and their order.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

    [echoserver.Attributes.MessageId(OPCODE_GAME.OpAppearanceConfig)]
    public sealed class AppearanceConfig : pb::IMessage<AppearanceConfig> {
        /// <summary>
        /// One parser is shared by the type. Its factory gives every parse a fresh empty message,
        /// so parsed results never share a list.
        /// </summary>
        private static readonly pb::MessageParser<AppearanceConfig> _parser = new pb::MessageParser<AppearanceConfig>(() => new AppearanceConfig());

        // Field numbers for the message
        public const int AppearancsFieldNumber = 1;
        /// <summary>
        /// Tag 10 is field number 1 shifted left three bits plus wire type 2 (length-delimited):
        /// 1&lt;&lt;3 | 2 = 10. It has to match the case label in MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly pb::FieldCodec<global::Pk2Proto.Appearance> _repeated_appearancs_codec
            = pb::FieldCodec.ForMessage(10, global::Pk2Proto.Appearance.Parser);
        private readonly pbc::RepeatedField<global::Pk2Proto.Appearance> appearancs_ = new pbc::RepeatedField<global::Pk2Proto.Appearance>();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public AppearanceConfig() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public AppearanceConfig(AppearanceConfig other) : this() {
            // The list is cloned rather than shared, so adding or removing entries on the copy
            // leaves the source list unchanged.
            appearancs_ = other.appearancs_.Clone();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<AppearanceConfig> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Selects this type's entry by its position in the generated reflection descriptor's
            // message list, so the index must follow that list's order.
            get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[30]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public AppearanceConfig Clone() {
            return new AppearanceConfig(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Pk2Proto.Appearance> Appearancs {
            // There is no setter. Callers change the content through the returned list, which
            // starts empty and is never replaced after construction.
            get { return appearancs_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as AppearanceConfig);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(AppearanceConfig other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // List equality compares elements pairwise in order, so the same appearances in a
            // different order make the messages unequal.
            if(!appearancs_.Equals(other.appearancs_)) return false;
            return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            hash ^= appearancs_.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
            // Each element is written as its own tag-10 record, and an empty list writes no bytes
            // at all.
            appearancs_.WriteTo(output, _repeated_appearancs_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            size += appearancs_.CalculateSize(_repeated_appearancs_codec);
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(AppearanceConfig other) {
            if (other == null) {
                return;
            }
            // Merging appends. If the same source is merged twice, every one of its entries
            // appears twice in this list.
            appearancs_.Add(other.appearancs_);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 once the input is used up, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Tags with no case are skipped and discarded rather than kept, so writing
                        // the message out again loses them.
                        input.SkipLastField();
                        break;
                    case 10: {
                        // Each tag-10 occurrence reads one length-delimited Appearance and adds it
                        // to the end of the list.
                        appearancs_.AddEntriesFrom(input, _repeated_appearancs_codec);
                        break;
                    }
                }
            }
        }

    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
