/*
 * Holds four int32 fields, Id, Count, FreeTimes and OtherFreeTimes, as a protocol buffers message
 * tied to a game opcode. Fields start at 0, and a field still at 0 is not serialized, not hashed
 * and not copied by MergeFrom(PlayerChipInfo), so a receiver sees 0 and absent alike. WriteTo
 * emits fields in field-number order, while MergeFrom(CodedInputStream) accepts them in any order
 * and lets a later duplicate win. Clone gives an independent copy because every field is a value
 * type.
 */
using echoserver.Attributes;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System.Diagnostics;
using System;
using Google.Protobuf.WellKnownTypes;
namespace Pk2Proto {
  [MessageId(OPCODE_GAME.OpPlayerChipInfo)]
  public sealed class PlayerChipInfo : IMessage<PlayerChipInfo> {
    /// <summary>
    /// Shared parser whose factory supplies an empty instance for parsing to fill.
    /// </summary>
    private static readonly MessageParser<PlayerChipInfo> _parser = new MessageParser<PlayerChipInfo>(() => new PlayerChipInfo());
    [DebuggerNonUserCodeAttribute]
    public PlayerChipInfo() {
    }
    [DebuggerNonUserCodeAttribute]
    public PlayerChipInfo(PlayerChipInfo other) : this() {
      // Copies the backing fields straight across; with only ints there is nothing deeper to
      // clone.
      id_ = other.id_;
      count_ = other.count_;
      freeTimes_ = other.freeTimes_;
      otherFreeTimes_ = other.otherFreeTimes_;
    }

    [DebuggerNonUserCodeAttribute]
    public static MessageParser<PlayerChipInfo> Parser { get { return _parser; } }

    [DebuggerNonUserCodeAttribute]
    public static MessageDescriptor Descriptor {
      get { return GameReflection.Descriptor.MessageTypes[251]; }
    }

    [DebuggerNonUserCodeAttribute]
    MessageDescriptor IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCodeAttribute]
    public PlayerChipInfo Clone() {
      return new PlayerChipInfo(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private int id_;
    [DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 2;
    private int count_;
    [DebuggerNonUserCodeAttribute]
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "free_times" field.</summary>
    public const int FreeTimesFieldNumber = 3;
    private int freeTimes_;
    [DebuggerNonUserCodeAttribute]
    public int FreeTimes {
      get { return freeTimes_; }
      set {
        freeTimes_ = value;
      }
    }

    /// <summary>Field number for the "other_free_times" field.</summary>
    public const int OtherFreeTimesFieldNumber = 4;
    private int otherFreeTimes_;
    [DebuggerNonUserCodeAttribute]
    public int OtherFreeTimes {
      get { return otherFreeTimes_; }
      set {
        otherFreeTimes_ = value;
      }
    }

    [DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerChipInfo);
    }

    [DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerChipInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Count != other.Count) return false;
      if (FreeTimes != other.FreeTimes) return false;
      if (OtherFreeTimes != other.OtherFreeTimes) return false;
      return true;
    }

    [DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Seeded with 1 and XORed with each non-zero field's hash; an int hashes to its own value,
      // so Id=5, Count=3 gives 1^5^3 = 7.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (FreeTimes != 0) hash ^= FreeTimes.GetHashCode();
      if (OtherFreeTimes != 0) hash ^= OtherFreeTimes.GetHashCode();
      return hash;
    }

    [DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCodeAttribute]
    public void WriteTo(CodedOutputStream output) {
      if (Id != 0) {
        // Tags 8, 16, 24 and 32 are fields 1 to 4 with the varint wire type 0.
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Count != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
      if (FreeTimes != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(FreeTimes);
      }
      if (OtherFreeTimes != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(OtherFreeTimes);
      }
    }

    [DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        // One tag byte plus the varint size: 1 to 127 take 1 byte, 128 to 16383 take 2, and
        // negatives take 10, so Count=200 gives 3.
        size += 1 + CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Count != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(Count);
      }
      if (FreeTimes != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(FreeTimes);
      }
      if (OtherFreeTimes != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(OtherFreeTimes);
      }
      return size;
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerChipInfo other) {
      // A null source is ignored, and zero fields in the source leave the matching fields here
      // untouched.
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.FreeTimes != 0) {
        FreeTimes = other.FreeTimes;
      }
      if (other.OtherFreeTimes != 0) {
        OtherFreeTimes = other.OtherFreeTimes;
      }
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0; any tag outside the four known ones is skipped without
      // being stored, so it is lost on re-serialization.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            Count = input.ReadInt32();
            break;
          }
          case 24: {
            FreeTimes = input.ReadInt32();
            break;
          }
          case 32: {
            OtherFreeTimes = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
}
