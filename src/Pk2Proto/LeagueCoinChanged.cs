/*
 * Holds a single 32-bit ChangedValue and converts it to and from the protobuf wire format. A value
 * of 0 is never written, so an empty byte stream parses back to ChangedValue 0. Clone, Equals and
 * GetHashCode all depend on that one field.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Pk2Proto {

  public sealed class LeagueCoinChanged : pb::IMessage<LeagueCoinChanged> {
    /// <summary>
    /// Shared parser; each parse starts from a fresh, empty instance and merges the input bytes
    /// into it.
    /// </summary>
    private static readonly pb::MessageParser<LeagueCoinChanged> _parser = new pb::MessageParser<LeagueCoinChanged>(() => new LeagueCoinChanged());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueCoinChanged() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueCoinChanged(LeagueCoinChanged other) : this() {
      changedValue_ = other.changedValue_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LeagueCoinChanged> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 179 is this message's position in the file descriptor's message list and must match
      // it.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[179]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueCoinChanged Clone() {
      return new LeagueCoinChanged(this);
    }

    /// <summary>Field number for the "changedValue" field.</summary>
    public const int ChangedValueFieldNumber = 1;
    private int changedValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ChangedValue {
      get { return changedValue_; }
      set {
        changedValue_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LeagueCoinChanged);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LeagueCoinChanged other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ChangedValue != other.ChangedValue) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // XORs the value into 1 only when it is non-zero, so an unset and a zero-valued message hash
      // the same.
      if (ChangedValue != 0) hash ^= ChangedValue.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ChangedValue != 0) {
        // Tag 8 is (1 << 3) | 0, a varint. Negative values are sign-extended to 64 bits, so -1
        // takes ten bytes, and CalculateSize gives 1 + 10 = 11.
        output.WriteRawTag(8);
        output.WriteInt32(ChangedValue);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ChangedValue != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChangedValue);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LeagueCoinChanged other) {
      // A null other is ignored rather than raising an error.
      if (other == null) {
        return;
      }
      // Only a non-zero value overwrites, so merging a message whose ChangedValue is 0 leaves this
      // one unchanged.
      if (other.ChangedValue != 0) {
        ChangedValue = other.ChangedValue;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop runs until ReadTag returns 0 at the end of input. A repeated tag 8 leaves the
      // last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag, including field 1 sent with a different wire type, is skipped and not
            // stored.
            input.SkipLastField();
            break;
          case 8: {
            ChangedValue = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}
#endregion Designer generated code
