/*
 * A Google.Protobuf message holding a skill id, a level, a coin cost and a string value, with the
 * copy, equality, hashing, sizing, writing and parsing members that IMessage expects. Output goes
 * through CalculateSize and WriteTo, which both leave out any field still at its default of zero
 * or empty string. Input goes through the static Parser, which builds an empty instance and feeds
 * the bytes to MergeFrom(CodedInputStream). That method dispatches on each field's tag and skips
 * unknown tags. Equals and GetHashCode both cover all four fields, so instances can serve as
 * dictionary keys while unchanged.
 */
namespace Pk2Proto {
    public sealed class SkillEnhancement : global::Google.Protobuf.IMessage<SkillEnhancement> {
        /// <summary>
        /// The factory lambda gives each parse a fresh empty message, so parsed values never leak
        /// between calls.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<SkillEnhancement> _parser = new global::Google.Protobuf.MessageParser<SkillEnhancement>(() => new SkillEnhancement());
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public SkillEnhancement() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public SkillEnhancement(SkillEnhancement other) : this() {
            // All four fields are value types or immutable strings, so this field-by-field copy
            // leaves the clone sharing nothing mutable with the source.
            skillId_ = other.skillId_;
            skillLevel_ = other.skillLevel_;
            coinCost_ = other.coinCost_;
            upgradeValue_ = other.upgradeValue_;
        }
        
        /// <summary>Field number for the "skill_id" field.</summary>
        public const int SkillIdFieldNumber = 1;
        private uint skillId_;
        
        /// <summary>Field number for the "skill_level" field.</summary>
        public const int SkillLevelFieldNumber = 2;
        private int skillLevel_;
        
        /// <summary>Field number for the "coin_cost" field.</summary>
        public const int CoinCostFieldNumber = 3;
        private int coinCost_;
        
        /// <summary>Field number for the "upgrade_value" field.</summary>
        public const int UpgradeValueFieldNumber = 4;
        /// <summary>
        /// Starts as empty rather than null, and the setter rejects null, so every
        /// UpgradeValue.Length check below is safe from a null reference.
        /// </summary>
        private string upgradeValue_ = "";
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static global::Google.Protobuf.MessageParser<SkillEnhancement> Parser { get { return _parser; } }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Index 5 selects the sixth message type in the generated file descriptor.
            get { return global::Pk2Proto.SkillReflection.Descriptor.MessageTypes[5]; }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public SkillEnhancement Clone() {
            return new SkillEnhancement(this);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public uint SkillId {
            get { return skillId_; }
            set {
                skillId_ = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SkillLevel {
            get { return skillLevel_; }
            set {
                skillLevel_ = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CoinCost {
            get { return coinCost_; }
            set {
                coinCost_ = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string UpgradeValue {
            get { return upgradeValue_; }
            set {
                // CheckNotNull throws ArgumentNullException for null, so clearing the field means
                // assigning an empty string.
                upgradeValue_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as SkillEnhancement);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(SkillEnhancement other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (SkillId != other.SkillId) return false;
            if (SkillLevel != other.SkillLevel) return false;
            if (CoinCost != other.CoinCost) return false;
            // The string != operator compares contents ordinally, not references.
            if (UpgradeValue != other.UpgradeValue) return false;
            return true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            // Default fields add nothing to the XOR, so an empty message hashes to 1. Equal
            // messages always give equal hashes.
            int hash = 1;
            if (SkillId != 0) hash ^= SkillId.GetHashCode();
            if (SkillLevel != 0) hash ^= SkillLevel.GetHashCode();
            if (CoinCost != 0) hash ^= CoinCost.GetHashCode();
            if (UpgradeValue.Length != 0) hash ^= UpgradeValue.GetHashCode();
            return hash;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
            // Each tag is the field number shifted left by three, ORed with the wire type: field 1
            // varint gives 8, field 2 gives 16, field 3 gives 24, and field 4 length-delimited
            // gives 4<<3|2 = 34.
            if (SkillId != 0) {
                output.WriteRawTag(8);
                output.WriteUInt32(SkillId);
            }
            if (SkillLevel != 0) {
                output.WriteRawTag(16);
                // A negative int32 is sign-extended and always takes ten varint bytes.
                output.WriteInt32(SkillLevel);
            }
            if (CoinCost != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(CoinCost);
            }
            if (UpgradeValue.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(UpgradeValue);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            if (SkillId != 0) {
                // All four tags are below 128, so each needs one byte. For example, SkillId 300 is
                // a two-byte varint, for three bytes in total.
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeUInt32Size(SkillId);
            }
            if (SkillLevel != 0) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(SkillLevel);
            }
            if (CoinCost != 0) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(CoinCost);
            }
            if (UpgradeValue.Length != 0) {
                // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so "abc" costs
                // 1 + 1 + 3 = 5.
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(UpgradeValue);
            }
            return size;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(SkillEnhancement other) {
            // Merging null leaves this message unchanged rather than throwing.
            if (other == null) {
                return;
            }
            // Only non-default values overwrite, so a merge can never reset a field back to zero
            // or empty.
            if (other.SkillId != 0) {
                SkillId = other.SkillId;
            }
            if (other.SkillLevel != 0) {
                SkillLevel = other.SkillLevel;
            }
            if (other.CoinCost != 0) {
                CoinCost = other.CoinCost;
            }
            if (other.UpgradeValue.Length != 0) {
                UpgradeValue = other.UpgradeValue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        // Skipped unknown fields are not stored, so parsing and then writing drops
                        // them.
                        input.SkipLastField();
                        break;
                    case 8: {
                        // If the same field appears more than once, each read overwrites the last,
                        // so the final occurrence wins.
                        SkillId = input.ReadUInt32();
                        break;
                    }
                    case 16: {
                        SkillLevel = input.ReadInt32();
                        break;
                    }
                    case 24: {
                        CoinCost = input.ReadInt32();
                        break;
                    }
                    case 34: {
                        // ReadString decodes a length-prefixed UTF-8 string and never yields null,
                        // so the setter's null check passes.
                        UpgradeValue = input.ReadString();
                        break;
                    }
                }
            }
        }

    }
}
