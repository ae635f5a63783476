/*
 * Carries a three-float coordinate (X, Y, Z) as a protocol buffers message tied to a game opcode
 * through the MessageId attribute. Values are set through the plain properties and serialized by
 * WriteTo, with CalculateSize giving the matching byte count. They are read back by
 * MergeFrom(CodedInputStream), usually reached through the static Parser. Zero is the default for
 * every coordinate: it is left off the wire, skipped in hashing, and never copied by the
 * message-to-message merge, so a receiver cannot tell an explicit 0 from an absent field.
 */
using echoserver.Attributes;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System.Diagnostics;
using Google.Protobuf.WellKnownTypes;
namespace Pk2Proto {
  [MessageId(OPCODE_GAME.OpChangeRobotTarget)]
  public sealed class ChangeRobotTarget : IMessage<ChangeRobotTarget> {
    /// <summary>
    /// Shared parser; its factory hands back a fresh empty instance that parsing then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly MessageParser<ChangeRobotTarget> _parser = new MessageParser<ChangeRobotTarget>(() => new ChangeRobotTarget());
    [DebuggerNonUserCodeAttribute]
    public ChangeRobotTarget() {
    }
    [DebuggerNonUserCodeAttribute]
    public ChangeRobotTarget(ChangeRobotTarget other) : this() {
      x_ = other.x_;
      y_ = other.y_;
      z_ = other.z_;
    }

    [DebuggerNonUserCodeAttribute]
    public static MessageParser<ChangeRobotTarget> Parser { get { return _parser; } }

    [DebuggerNonUserCodeAttribute]
    public static MessageDescriptor Descriptor {
      get { return GameReflection.Descriptor.MessageTypes[252]; }
    }

    [DebuggerNonUserCodeAttribute]
    MessageDescriptor IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCodeAttribute]
    public ChangeRobotTarget Clone() {
      return new ChangeRobotTarget(this);
    }

    /// <summary>Field number for the "x" field.</summary>
    public const int XFieldNumber = 1;
    private float x_;
    [DebuggerNonUserCodeAttribute]
    public float X {
      get { return x_; }
      set {
        x_ = value;
      }
    }

    /// <summary>Field number for the "y" field.</summary>
    public const int YFieldNumber = 2;
    private float y_;
    [DebuggerNonUserCodeAttribute]
    public float Y {
      get { return y_; }
      set {
        y_ = value;
      }
    }

    /// <summary>Field number for the "z" field.</summary>
    public const int ZFieldNumber = 3;
    private float z_;
    [DebuggerNonUserCodeAttribute]
    public float Z {
      get { return z_; }
      set {
        z_ = value;
      }
    }

    [DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ChangeRobotTarget);
    }

    [DebuggerNonUserCodeAttribute]
    public bool Equals(ChangeRobotTarget other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (X != other.X) return false;
      if (Y != other.Y) return false;
      if (Z != other.Z) return false;
      return true;
    }

    [DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-zero coordinates, so a field at its default adds nothing;
      // XOR ignores order, so X=1, Y=2 and X=2, Y=1 hash the same.
      int hash = 1;
      if (X != 0F) hash ^= X.GetHashCode();
      if (Y != 0F) hash ^= Y.GetHashCode();
      if (Z != 0F) hash ^= Z.GetHashCode();
      return hash;
    }

    [DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCodeAttribute]
    public void WriteTo(CodedOutputStream output) {
      // Each tag is (field number << 3) | 5, the fixed32 wire type, giving 13, 21 and 29 for
      // fields 1, 2 and 3. A -0.0 value compares equal to 0F, so it is dropped too and reads back
      // as +0.
      if (X != 0F) {
        output.WriteRawTag(13);
        output.WriteFloat(X);
      }
      if (Y != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Y);
      }
      if (Z != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(Z);
      }
    }

    [DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (X != 0F) {
        // One tag byte plus four fixed bytes per non-zero float, so X=1.5, Y=0, Z=2 gives 10; the
        // conditions must stay identical to those in WriteTo so the size matches the bytes
        // written.
        size += 1 + 4;
      }
      if (Y != 0F) {
        size += 1 + 4;
      }
      if (Z != 0F) {
        size += 1 + 4;
      }
      return size;
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(ChangeRobotTarget other) {
      // A null source leaves this instance unchanged; otherwise only non-zero coordinates
      // overwrite, so a merge can never reset a value back to zero.
      if (other == null) {
        return;
      }
      if (other.X != 0F) {
        X = other.X;
      }
      if (other.Y != 0F) {
        Y = other.Y;
      }
      if (other.Z != 0F) {
        Z = other.Z;
      }
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Unknown tags are skipped
      // and not kept, so re-serializing drops them, and a repeated tag simply overwrites the
      // earlier value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 13: {
            X = input.ReadFloat();
            break;
          }
          case 21: {
            Y = input.ReadFloat();
            break;
          }
          case 29: {
            Z = input.ReadFloat();
            break;
          }
        }
      }
    }

  }
}
