/*
 * Holds an invite fight's phase and two unsigned scores as a protobuf message, and reads and
 * writes it in the protobuf wire format. WriteTo and CalculateSize test the same three conditions,
 * so the size reported matches the bytes written. Any field at its zero default is left off the
 * wire, so an all-default message encodes to zero bytes. Decoding goes through
 * MergeFrom(CodedInputStream), which reads tags until the stream returns 0. Equals, GetHashCode,
 * the copy constructor and MergeFrom(other) all cover the same three fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  public sealed class IniviteFightGameState : pb::IMessage<IniviteFightGameState> {
    /// <summary>
    /// One shared parser for the type; its factory supplies a new empty instance for each parse,
    /// and the input is merged into that instance.
    /// </summary>
    private static readonly pb::MessageParser<IniviteFightGameState> _parser = new pb::MessageParser<IniviteFightGameState>(() => new IniviteFightGameState());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<IniviteFightGameState> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this type by its position, 195, in GameReflection.Descriptor.MessageTypes, so the
      // number has to match where the message sits in that list.
      get { return GameReflection.Descriptor.MessageTypes[195]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Field number for the "fightPhase" field.</summary>
    public const int FightPhaseFieldNumber = 1;
    /// <summary>
    /// Zero is both the default and the value that is never serialized, so a phase of 0 and an
    /// absent phase cannot be told apart after a round trip.
    /// </summary>
    private global::Pk2Proto.InviteFightPhase fightPhase_ = 0;

    /// <summary>Field number for the "inviterScore" field.</summary>
    public const int InviterScoreFieldNumber = 2;
    private uint inviterScore_;

    /// <summary>Field number for the "responserScore" field.</summary>
    public const int ResponserScoreFieldNumber = 3;
    private uint responserScore_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IniviteFightGameState() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IniviteFightGameState(IniviteFightGameState other) : this() {
      // All three fields are value types, so the copy shares nothing with the source and later
      // changes to either one do not affect the other.
      fightPhase_ = other.fightPhase_;
      inviterScore_ = other.inviterScore_;
      responserScore_ = other.responserScore_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IniviteFightGameState Clone() {
      return new IniviteFightGameState(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.InviteFightPhase FightPhase {
      get { return fightPhase_; }
      set {
        fightPhase_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint InviterScore {
      get { return inviterScore_; }
      set {
        inviterScore_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ResponserScore {
      get { return responserScore_; }
      set {
        responserScore_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as IniviteFightGameState);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(IniviteFightGameState other) {
      // A null argument is never equal; the same reference is equal without comparing any fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (FightPhase != other.FightPhase) return false;
      if (InviterScore != other.InviterScore) return false;
      if (ResponserScore != other.ResponserScore) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero-valued fields are skipped, so a default message hashes to 1; with only InviterScore
      // set to 5, the hash is 1 ^ 5 = 4, because a uint hashes to its own value.
      if (FightPhase != 0) hash ^= FightPhase.GetHashCode();
      if (InviterScore != 0) hash ^= InviterScore.GetHashCode();
      if (ResponserScore != 0) hash ^= ResponserScore.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (FightPhase != 0) {
        // Each tag is the field number shifted left three bits, ORed with wire type 0 (varint):
        // field 1 gives 8, field 2 gives 16, field 3 gives 24.
        output.WriteRawTag(8);
        output.WriteEnum((int) FightPhase);
      }
      if (InviterScore != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(InviterScore);
      }
      if (ResponserScore != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(ResponserScore);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (FightPhase != 0) {
        // Field numbers 1 to 15 have one-byte tags, so each present field costs 1 byte plus its
        // varint length.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FightPhase);
      }
      if (InviterScore != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(InviterScore);
      }
      if (ResponserScore != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ResponserScore);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(IniviteFightGameState other) {
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite, so merging can set a field but can never clear it back to
      // zero.
      if (other.FightPhase != 0) {
        FightPhase = other.FightPhase;
      }
      if (other.InviterScore != 0) {
        InviterScore = other.InviterScore;
      }
      if (other.ResponserScore != 0) {
        ResponserScore = other.ResponserScore;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags this type does not know are skipped and not kept, so re-serializing the message
            // drops them.
            input.SkipLastField();
            break;
          case 8: {
            // The raw int is cast and stored straight into the backing field, so a number that
            // names no InviteFightPhase member is kept as it is.
            fightPhase_ = (global::Pk2Proto.InviteFightPhase) input.ReadEnum();
            break;
          }
          case 16: {
            InviterScore = input.ReadUInt32();
            break;
          }
          case 24: {
            ResponserScore = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
