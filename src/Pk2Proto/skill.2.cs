/*
 * Defines the protobuf message that carries a groove position and a success flag, plus two
 * field-less classes that exist only to carry a MessageId attribute naming a game opcode.
 * UnlockGrooveMsg follows proto3 rules: zero and false are defaults, so they are left out of the
 * wire form, the size count and merges. WriteTo, CalculateSize and the stream MergeFrom must agree
 * on the same tags, 8 for field 1 and 24 for field 3.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

#region Messages
[echoserver.Attributes.MessageId(global::OPCODE_GAME.OpUnlockGroove)]
public sealed class UnlockGrooveMsg : pb::IMessage<UnlockGrooveMsg> {
  /// <summary>
  /// A single shared parser that builds each decoded message from a fresh empty instance.
  /// </summary>
  private static readonly pb::MessageParser<UnlockGrooveMsg> _parser = new pb::MessageParser<UnlockGrooveMsg>(() => new UnlockGrooveMsg());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<UnlockGrooveMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 14 must match this message's position in the skill proto's reflection descriptor.
    get { return global::Pk2Proto.SkillReflection.Descriptor.MessageTypes[14]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public UnlockGrooveMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public UnlockGrooveMsg(UnlockGrooveMsg other) : this() {
    // Both fields are value types, so the clone shares no state with the source.
    groovePos_ = other.groovePos_;
    succeeded_ = other.succeeded_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public UnlockGrooveMsg Clone() {
    return new UnlockGrooveMsg(this);
  }

  /// <summary>Field number for the "groovePos" field.</summary>
  public const int GroovePosFieldNumber = 1;
  private uint groovePos_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint GroovePos {
    get { return groovePos_; }
    set {
      groovePos_ = value;
    }
  }

  /// <summary>Field number for the "succeeded" field.</summary>
  public const int SucceededFieldNumber = 3;
  private bool succeeded_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Succeeded {
    get { return succeeded_; }
    set {
      succeeded_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as UnlockGrooveMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(UnlockGrooveMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (GroovePos != other.GroovePos) return false;
    if (Succeeded != other.Succeeded) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Default values are left out of the hash, so an empty message hashes to 1.
    if (GroovePos != 0) hash ^= GroovePos.GetHashCode();
    if (Succeeded != false) hash ^= Succeeded.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (GroovePos != 0) {
      // Tag 8 is field 1 with the varint wire type, since (1 << 3) | 0 = 8.
      output.WriteRawTag(8);
      output.WriteUInt32(GroovePos);
    }
    if (Succeeded != false) {
      // Tag 24 is field 3 with the varint wire type, since (3 << 3) | 0 = 24.
      output.WriteRawTag(24);
      output.WriteBool(Succeeded);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (GroovePos != 0) {
      // One byte for the tag plus the varint length. For example, GroovePos 300 takes 2 varint
      // bytes, giving 3 in total.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(GroovePos);
    }
    if (Succeeded != false) {
      // One tag byte plus one byte for the bool.
      size += 1 + 1;
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(UnlockGrooveMsg other) {
    if (other == null) {
      return;
    }
    // A zero or false in the other message cannot clear a value that is already set here.
    if (other.GroovePos != 0) {
      GroovePos = other.GroovePos;
    }
    if (other.Succeeded != false) {
      Succeeded = other.Succeeded;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags are skipped. This class keeps no unknown-field set, so those fields are
          // lost when the message is written back.
          input.SkipLastField();
          break;
        case 8: {
          GroovePos = input.ReadUInt32();
          break;
        }
        case 24: {
          Succeeded = input.ReadBool();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Has no fields or serialization code, so only the opcode in its attribute identifies it.
/// </summary>
[echoserver.Attributes.MessageId(global::OPCODE_GAME.MsgPlayCloseAni)]
public class PlayCloseAni {
}

[echoserver.Attributes.MessageId(global::OPCODE_GAME.OpStartWatchVedio)]
public class Watch {
}

#endregion

}

#endregion Designer generated code
