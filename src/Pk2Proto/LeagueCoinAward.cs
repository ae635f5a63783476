/*
 * Holds a two-field message and converts it to and from the protobuf wire format: a 64-bit
 * LastSettleTime and a 32-bit NextSettleRemainTime. WriteTo emits only the fields that are not
 * zero, and CalculateSize counts exactly those bytes. Parser reads them back through
 * MergeFrom(CodedInputStream). On the wire, a field set to 0 and a field that was never set look
 * the same. Clone, Equals and GetHashCode all work on the same two values.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Pk2Proto {

    /// <summary>
    /// Attaches the opcode value OPCODE_GAME.OpLeageCoinAward to this message type.
    /// </summary>
    [echoserver.Attributes.MessageId(OPCODE_GAME.OpLeageCoinAward)]
  public sealed class LeagueCoinAward : pb::IMessage<LeagueCoinAward> {
    /// <summary>
    /// Shared parser whose factory gives each parse a fresh, empty instance to merge the input
    /// into.
    /// </summary>
    private static readonly pb::MessageParser<LeagueCoinAward> _parser = new pb::MessageParser<LeagueCoinAward>(() => new LeagueCoinAward());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueCoinAward() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueCoinAward(LeagueCoinAward other) : this() {
      lastSettleTime_ = other.lastSettleTime_;
      nextSettleRemainTime_ = other.nextSettleRemainTime_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LeagueCoinAward> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 180 is this message's position in the file descriptor's message list, so it must
      // match that list for reflection and JSON output to describe this type.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[180]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueCoinAward Clone() {
      return new LeagueCoinAward(this);
    }

    /// <summary>Field number for the "lastSettleTime" field.</summary>
    public const int LastSettleTimeFieldNumber = 1;
    private long lastSettleTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastSettleTime {
      get { return lastSettleTime_; }
      set {
        lastSettleTime_ = value;
      }
    }

    /// <summary>Field number for the "nextSettleRemainTime" field.</summary>
    public const int NextSettleRemainTimeFieldNumber = 2;
    private int nextSettleRemainTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NextSettleRemainTime {
      get { return nextSettleRemainTime_; }
      set {
        nextSettleRemainTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LeagueCoinAward);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LeagueCoinAward other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (LastSettleTime != other.LastSettleTime) return false;
      if (NextSettleRemainTime != other.NextSettleRemainTime) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Starts at 1 and XORs in only non-zero fields, so two equal messages hash alike whether a
      // field was set to 0 or never set.
      if (LastSettleTime != 0L) hash ^= LastSettleTime.GetHashCode();
      if (NextSettleRemainTime != 0) hash ^= NextSettleRemainTime.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (LastSettleTime != 0L) {
        // Tag 8 is (1 << 3) | 0, field 1 as a varint. A negative value is sign-extended and takes
        // ten bytes.
        output.WriteRawTag(8);
        output.WriteInt64(LastSettleTime);
      }
      if (NextSettleRemainTime != 0) {
        // Tag 16 is (2 << 3) | 0, field 2 as a varint.
        output.WriteRawTag(16);
        output.WriteInt32(NextSettleRemainTime);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must count the same bytes WriteTo emits. For example, LastSettleTime 300 is the two-byte
      // varint AC 02, giving 1 + 2 = 3. NextSettleRemainTime 5 adds 1 + 1, for 5 in all.
      int size = 0;
      if (LastSettleTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastSettleTime);
      }
      if (NextSettleRemainTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NextSettleRemainTime);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LeagueCoinAward other) {
      if (other == null) {
        return;
      }
      // Zero in other counts as unset, so a merge never clears a field back to 0; only non-zero
      // values overwrite.
      if (other.LastSettleTime != 0L) {
        LastSettleTime = other.LastSettleTime;
      }
      if (other.NextSettleRemainTime != 0) {
        NextSettleRemainTime = other.NextSettleRemainTime;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. If a field appears twice, its
      // last value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped and not stored, so writing the message again drops them.
            input.SkipLastField();
            break;
          case 8: {
            LastSettleTime = input.ReadInt64();
            break;
          }
          case 16: {
            NextSettleRemainTime = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}
#endregion Designer generated code
