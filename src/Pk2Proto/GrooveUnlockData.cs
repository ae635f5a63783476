/*
 * Holds three int32 values (groove position, stadium level and coin cost) as a protobuf message
 * and converts it to and from the binary wire format. Serialization runs through CalculateSize and
 * WriteTo, which must agree on which fields they emit. Each of them skips a field that is zero, so
 * a zero value and an absent value read back identically. Parsing goes through the static Parser
 * or MergeFrom(CodedInputStream), which set fields on an existing instance, so a clean read needs
 * a fresh instance.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Pk2Proto {
    public sealed class GrooveUnlockData : pb::IMessage<GrooveUnlockData> {
        /// <summary>
        /// Shared parser whose factory creates an empty instance for each parse; the Parser
        /// property hands this one object out.
        /// </summary>
        private static readonly pb::MessageParser<GrooveUnlockData> _parser = new pb::MessageParser<GrooveUnlockData>(() => new GrooveUnlockData());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GrooveUnlockData() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GrooveUnlockData(GrooveUnlockData other) : this() {
          // All three fields are value types, so copying them one by one gives a fully independent
          // clone.
          groovePos_ = other.groovePos_;
          stadiumLv_ = other.stadiumLv_;
          coinCost_ = other.coinCost_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<GrooveUnlockData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Index 7 must match this message's position among the message types in the reflection
          // descriptor. Otherwise reflection and the JSON text from ToString describe the wrong
          // type.
          get { return global::Pk2Proto.SkillReflection.Descriptor.MessageTypes[7]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GrooveUnlockData Clone() {
          return new GrooveUnlockData(this);
        }

        /// <summary>Field number for the "groove_pos" field.</summary>
        public const int GroovePosFieldNumber = 1;
        private int groovePos_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int GroovePos {
          get { return groovePos_; }
          set {
            groovePos_ = value;
          }
        }

        /// <summary>Field number for the "stadium_lv" field.</summary>
        public const int StadiumLvFieldNumber = 2;
        private int stadiumLv_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int StadiumLv {
          get { return stadiumLv_; }
          set {
            stadiumLv_ = value;
          }
        }

        /// <summary>Field number for the "coin_cost" field.</summary>
        public const int CoinCostFieldNumber = 3;
        private int coinCost_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CoinCost {
          get { return coinCost_; }
          set {
            coinCost_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as GrooveUnlockData);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(GrooveUnlockData other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (GroovePos != other.GroovePos) return false;
          if (StadiumLv != other.StadiumLv) return false;
          if (CoinCost != other.CoinCost) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          // XOR starting from 1 and skipping zero fields, so an all-default instance hashes to 1
          // and equal messages hash equally. Different field combinations can still collide.
          int hash = 1;
          if (GroovePos != 0) hash ^= GroovePos.GetHashCode();
          if (StadiumLv != 0) hash ^= StadiumLv.GetHashCode();
          if (CoinCost != 0) hash ^= CoinCost.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          if (GroovePos != 0) {
            // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint); 16 and 24
            // below follow the same rule for fields 2 and 3.
            output.WriteRawTag(8);
            output.WriteInt32(GroovePos);
          }
          if (StadiumLv != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(StadiumLv);
          }
          if (CoinCost != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(CoinCost);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (GroovePos != 0) {
            // One tag byte plus the varint length. A value of 300 costs 1 + 2 = 3 bytes, while any
            // negative value takes 10 varint bytes because int32 is sign-extended to 64 bits.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GroovePos);
          }
          if (StadiumLv != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(StadiumLv);
          }
          if (CoinCost != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(CoinCost);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(GrooveUnlockData other) {
          if (other == null) {
            return;
          }
          // Only non-zero values overwrite, so merging can never reset a field back to zero.
          if (other.GroovePos != 0) {
            GroovePos = other.GroovePos;
          }
          if (other.StadiumLv != 0) {
            StadiumLv = other.StadiumLv;
          }
          if (other.CoinCost != 0) {
            CoinCost = other.CoinCost;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // ReadTag returns 0 at the end of input, which ends the loop; a field seen more than
          // once keeps its last value.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Unrecognised tags are skipped and dropped, not stored, so re-serializing loses
              // them.
              input.SkipLastField();
              break;
            case 8: {
              GroovePos = input.ReadInt32();
              break;
            }
            case 16: {
              StadiumLv = input.ReadInt32();
              break;
            }
            case 24: {
              CoinCost = input.ReadInt32();
              break;
            }
          }
          }
        }

    }
}
