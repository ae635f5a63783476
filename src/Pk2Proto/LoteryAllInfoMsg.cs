/*
 * Bundles two LoteryInfo sub-messages, OridinaryLotery and GemLotery, into one protocol buffers
 * message tied to a game opcode. Either slot may be null, meaning absent: a null slot is not
 * written, not sized and not hashed. Serialization nests each present sub-message as a
 * length-delimited field. Parsing and message-to-message merging both fill the existing
 * sub-message in place, creating an empty one first when the slot is null. Clone deep-copies both
 * slots through LoteryInfo.Clone, so the copy can be changed without touching the source.
 */
using echoserver.Attributes;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System.Diagnostics;
using System;
using Google.Protobuf.WellKnownTypes;
namespace Pk2Proto {
  [MessageId(OPCODE_GAME.OpLoteryAllInfoMsg)]
  public sealed class LoteryAllInfoMsg : IMessage<LoteryAllInfoMsg> {
    private static readonly MessageParser<LoteryAllInfoMsg> _parser = new MessageParser<LoteryAllInfoMsg>(() => new LoteryAllInfoMsg());
    [DebuggerNonUserCodeAttribute]
    public LoteryAllInfoMsg() {
    }
    [DebuggerNonUserCodeAttribute]
    public LoteryAllInfoMsg(LoteryAllInfoMsg other) : this() {
      // Null slots stay null; present ones are cloned rather than shared, which is what makes
      // Clone deep.
      OridinaryLotery = other.oridinaryLotery_ != null ? other.OridinaryLotery.Clone() : null;
      GemLotery = other.gemLotery_ != null ? other.GemLotery.Clone() : null;
    }

    [DebuggerNonUserCodeAttribute]
    public static MessageParser<LoteryAllInfoMsg> Parser { get { return _parser; } }

    [DebuggerNonUserCodeAttribute]
    public static MessageDescriptor Descriptor {
      get { return GameReflection.Descriptor.MessageTypes[249]; }
    }

    [DebuggerNonUserCodeAttribute]
    MessageDescriptor IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCodeAttribute]
    public LoteryAllInfoMsg Clone() {
      return new LoteryAllInfoMsg(this);
    }

    /// <summary>Field number for the "oridinaryLotery" field.</summary>
    public const int OridinaryLoteryFieldNumber = 1;
    private LoteryInfo oridinaryLotery_;
    [DebuggerNonUserCodeAttribute]
    public LoteryInfo OridinaryLotery {
      // Returns the stored instance itself, so changes made through it change this message; the
      // setter stores the reference as given, null included.
      get { return oridinaryLotery_; }
      set {
        oridinaryLotery_ = value;
      }
    }

    /// <summary>Field number for the "gemLotery" field.</summary>
    public const int GemLoteryFieldNumber = 2;
    private LoteryInfo gemLotery_;
    [DebuggerNonUserCodeAttribute]
    public LoteryInfo GemLotery {
      get { return gemLotery_; }
      set {
        gemLotery_ = value;
      }
    }

    [DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LoteryAllInfoMsg);
    }

    [DebuggerNonUserCodeAttribute]
    public bool Equals(LoteryAllInfoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and a null against a present sub-message as
      // unequal, and otherwise defers to LoteryInfo's own Equals.
      if (!object.Equals(OridinaryLotery, other.OridinaryLotery)) return false;
      if (!object.Equals(GemLotery, other.GemLotery)) return false;
      return true;
    }

    [DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (oridinaryLotery_ != null) hash ^= OridinaryLotery.GetHashCode();
      if (gemLotery_ != null) hash ^= GemLotery.GetHashCode();
      return hash;
    }

    [DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCodeAttribute]
    public void WriteTo(CodedOutputStream output) {
      if (oridinaryLotery_ != null) {
        // Tags 10 and 18 are fields 1 and 2 with wire type 2 (length-delimited); WriteMessage
        // writes the sub-message's length before its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(OridinaryLotery);
      }
      if (gemLotery_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(GemLotery);
      }
    }

    [DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (oridinaryLotery_ != null) {
        // ComputeMessageSize covers both the length prefix and the body, so each present slot adds
        // just one tag byte on top; a LoteryInfo whose own size is 0 still costs 2 bytes here.
        size += 1 + CodedOutputStream.ComputeMessageSize(OridinaryLotery);
      }
      if (gemLotery_ != null) {
        size += 1 + CodedOutputStream.ComputeMessageSize(GemLotery);
      }
      return size;
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(LoteryAllInfoMsg other) {
      if (other == null) {
        return;
      }
      if (other.oridinaryLotery_ != null) {
        // A missing slot first gets an empty LoteryInfo and then LoteryInfo.MergeFrom folds the
        // source into it, so this message keeps its own instance instead of taking the source's
        // reference.
        if (oridinaryLotery_ == null) {
          oridinaryLotery_ = new LoteryInfo();
        }
        OridinaryLotery.MergeFrom(other.OridinaryLotery);
      }
      if (other.gemLotery_ != null) {
        if (gemLotery_ == null) {
          gemLotery_ = new LoteryInfo();
        }
        GemLotery.MergeFrom(other.GemLotery);
      }
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // ReadMessage reads into the existing instance, so if field 1 appears twice on the
            // wire the second occurrence is merged into the first rather than replacing it.
            if (oridinaryLotery_ == null) {
              oridinaryLotery_ = new LoteryInfo();
            }
            input.ReadMessage(oridinaryLotery_);
            break;
          }
          case 18: {
            if (gemLotery_ == null) {
              gemLotery_ = new LoteryInfo();
            }
            input.ReadMessage(gemLotery_);
            break;
          }
        }
      }
    }

  }
}
