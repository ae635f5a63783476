/*
 * Holds a groove position, two skill ids (shoot and keep) as uint32, and a GrooveState enum as one
 * protobuf message. Equals, GetHashCode, WriteTo, CalculateSize and both MergeFrom overloads all
 * handle the four fields in the same way. Each of them treats zero ids and the Locked state as the
 * default, so those values are never written to the wire and never overwrite anything during a
 * merge. A parsed instance therefore cannot tell an explicit Locked or 0 apart from a missing
 * field.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Pk2Proto {
    public sealed class SkillGroove : pb::IMessage<SkillGroove> {
        /// <summary>
        /// The factory yields an instance in the default state (zero ids, Locked), which parsing
        /// then fills in.
        /// </summary>
        private static readonly pb::MessageParser<SkillGroove> _parser = new pb::MessageParser<SkillGroove>(() => new SkillGroove());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SkillGroove() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SkillGroove(SkillGroove other) : this() {
          // Plain field copies are enough here, because every field is a value type.
          groovePos_ = other.groovePos_;
          shootSkillId_ = other.shootSkillId_;
          keepSkillId_ = other.keepSkillId_;
          grooveState_ = other.grooveState_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<SkillGroove> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Index 8 must match this message's place in the reflection descriptor's list of message
          // types.
          get { return global::Pk2Proto.SkillReflection.Descriptor.MessageTypes[8]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SkillGroove Clone() {
          return new SkillGroove(this);
        }

        /// <summary>Field number for the "groove_pos" field.</summary>
        public const int GroovePosFieldNumber = 1;
        private uint groovePos_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint GroovePos {
          get { return groovePos_; }
          set {
            groovePos_ = value;
          }
        }

        /// <summary>Field number for the "shoot_skill_id" field.</summary>
        public const int ShootSkillIdFieldNumber = 2;
        private uint shootSkillId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint ShootSkillId {
          get { return shootSkillId_; }
          set {
            shootSkillId_ = value;
          }
        }

        /// <summary>Field number for the "keep_skill_id" field.</summary>
        public const int KeepSkillIdFieldNumber = 3;
        private uint keepSkillId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint KeepSkillId {
          get { return keepSkillId_; }
          set {
            keepSkillId_ = value;
          }
        }

        /// <summary>Field number for the "groove_state" field.</summary>
        public const int GrooveStateFieldNumber = 4;
        /// <summary>
        /// Starts at Locked, the value every other member treats as the default, so a new groove
        /// reads as locked until it is set.
        /// </summary>
        private global::Pk2Proto.GrooveState grooveState_ = global::Pk2Proto.GrooveState.Locked;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Pk2Proto.GrooveState GrooveState {
          get { return grooveState_; }
          set {
            grooveState_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as SkillGroove);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(SkillGroove other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (GroovePos != other.GroovePos) return false;
          if (ShootSkillId != other.ShootSkillId) return false;
          if (KeepSkillId != other.KeepSkillId) return false;
          if (GrooveState != other.GrooveState) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          if (GroovePos != 0) hash ^= GroovePos.GetHashCode();
          if (ShootSkillId != 0) hash ^= ShootSkillId.GetHashCode();
          if (KeepSkillId != 0) hash ^= KeepSkillId.GetHashCode();
          // GetHashCode on an enum hashes its underlying number; Locked is skipped like the zero
          // fields, so default values add nothing to the hash.
          if (GrooveState != global::Pk2Proto.GrooveState.Locked) hash ^= GrooveState.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          if (GroovePos != 0) {
            // Tags 8, 16, 24 and 32 are field numbers 1 to 4 shifted left three bits with wire
            // type 0, since uint32 and enum values are both varints.
            output.WriteRawTag(8);
            output.WriteUInt32(GroovePos);
          }
          if (ShootSkillId != 0) {
            output.WriteRawTag(16);
            output.WriteUInt32(ShootSkillId);
          }
          if (KeepSkillId != 0) {
            output.WriteRawTag(24);
            output.WriteUInt32(KeepSkillId);
          }
          if (GrooveState != global::Pk2Proto.GrooveState.Locked) {
            output.WriteRawTag(32);
            // The enum is written as its int value, so renumbering GrooveState members changes the
            // wire data other readers see.
            output.WriteEnum((int) GrooveState);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (GroovePos != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(GroovePos);
          }
          if (ShootSkillId != 0) {
            // A tag byte plus the varint: a ShootSkillId of 150 takes 1 + 2 = 3 bytes, and no
            // uint32 needs more than 5 varint bytes.
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ShootSkillId);
          }
          if (KeepSkillId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(KeepSkillId);
          }
          if (GrooveState != global::Pk2Proto.GrooveState.Locked) {
            // A negative enum value would take 10 bytes here, because it is encoded like an int32.
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) GrooveState);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(SkillGroove other) {
          if (other == null) {
            return;
          }
          if (other.GroovePos != 0) {
            GroovePos = other.GroovePos;
          }
          if (other.ShootSkillId != 0) {
            ShootSkillId = other.ShootSkillId;
          }
          if (other.KeepSkillId != 0) {
            KeepSkillId = other.KeepSkillId;
          }
          // Merging never sets the state back to Locked, because Locked in the source is treated
          // as not set.
          if (other.GrooveState != global::Pk2Proto.GrooveState.Locked) {
            GrooveState = other.GrooveState;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // The loop ends when ReadTag returns 0 at the end of input; repeated tags overwrite, so
          // the last occurrence wins.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Skipped fields are discarded rather than kept.
              input.SkipLastField();
              break;
            case 8: {
              GroovePos = input.ReadUInt32();
              break;
            }
            case 16: {
              ShootSkillId = input.ReadUInt32();
              break;
            }
            case 24: {
              KeepSkillId = input.ReadUInt32();
              break;
            }
            case 32: {
              // Stores the raw number without checking that it names a GrooveState member, so a
              // value with no matching member is kept and written back unchanged.
              grooveState_ = (global::Pk2Proto.GrooveState) input.ReadEnum();
              break;
            }
          }
          }
        }

    }
}
