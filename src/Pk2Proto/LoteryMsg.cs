/*
 * Carries a LoteryType enum, the integers Id, Count, SecondId and ShowID, and a Success flag as a
 * protocol buffers message tied to a game opcode. All six fields are scalars, so Clone is a plain
 * field copy and no state is shared between instances. Each field is omitted on the wire when it
 * holds its default (0, false or the enum's zero value), and the same defaults are skipped by
 * GetHashCode and by MergeFrom(LoteryMsg). WriteTo and CalculateSize test identical conditions, so
 * the computed size matches the bytes written.
 */
using echoserver.Attributes;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System.Diagnostics;
using System;
using Google.Protobuf.WellKnownTypes;
namespace Pk2Proto {
  [MessageId(OPCODE_GAME.OpLoteryMsg)]
  public sealed class LoteryMsg : IMessage<LoteryMsg> {
    private static readonly MessageParser<LoteryMsg> _parser = new MessageParser<LoteryMsg>(() => new LoteryMsg());
    [DebuggerNonUserCodeAttribute]
    public LoteryMsg() {
    }
    [DebuggerNonUserCodeAttribute]
    public LoteryMsg(LoteryMsg other) : this() {
      loteryType_ = other.loteryType_;
      id_ = other.id_;
      count_ = other.count_;
      success_ = other.success_;
      secondId_ = other.secondId_;
      showID_ = other.showID_;
    }

    [DebuggerNonUserCodeAttribute]
    public static MessageParser<LoteryMsg> Parser { get { return _parser; } }

    [DebuggerNonUserCodeAttribute]
    public static MessageDescriptor Descriptor {
      get { return GameReflection.Descriptor.MessageTypes[250]; }
    }

    [DebuggerNonUserCodeAttribute]
    MessageDescriptor IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCodeAttribute]
    public LoteryMsg Clone() {
      return new LoteryMsg(this);
    }

    /// <summary>Field number for the "LoteryType" field.</summary>
    public const int LoteryTypeFieldNumber = 1;
    /// <summary>
    /// Holds whatever int the wire supplied, cast to LoteryType, so a number with no named member
    /// is kept and written back out unchanged.
    /// </summary>
    private LoteryType loteryType_;
    [DebuggerNonUserCodeAttribute]
    public LoteryType LoteryType {
      get { return loteryType_; }
      set {
        loteryType_ = value;
      }
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 2;
    private int id_;
    [DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 3;
    private int count_;
    [DebuggerNonUserCodeAttribute]
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "success" field.</summary>
    public const int SuccessFieldNumber = 4;
    private bool success_;
    [DebuggerNonUserCodeAttribute]
    public bool Success {
      get { return success_; }
      set {
        success_ = value;
      }
    }

    /// <summary>Field number for the "second_id" field.</summary>
    public const int SecondIdFieldNumber = 5;
    private int secondId_;
    [DebuggerNonUserCodeAttribute]
    public int SecondId {
      get { return secondId_; }
      set {
        secondId_ = value;
      }
    }

    /// <summary>Field number for the "ShowID" field.</summary>
    public const int ShowIDFieldNumber = 6;
    private int showID_;
    [DebuggerNonUserCodeAttribute]
    public int ShowID {
      get { return showID_; }
      set {
        showID_ = value;
      }
    }

    [DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LoteryMsg);
    }

    [DebuggerNonUserCodeAttribute]
    public bool Equals(LoteryMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all six fields by value; the enum compares by its underlying number.
      if (LoteryType != other.LoteryType) return false;
      if (Id != other.Id) return false;
      if (Count != other.Count) return false;
      if (Success != other.Success) return false;
      if (SecondId != other.SecondId) return false;
      if (ShowID != other.ShowID) return false;
      return true;
    }

    [DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Seeded with 1 and XORed with the hash of each non-default field, so an all-default message
      // hashes to 1, as does every instance equal to it.
      int hash = 1;
      if (LoteryType != 0) hash ^= LoteryType.GetHashCode();
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (Success != false) hash ^= Success.GetHashCode();
      if (SecondId != 0) hash ^= SecondId.GetHashCode();
      if (ShowID != 0) hash ^= ShowID.GetHashCode();
      return hash;
    }

    [DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCodeAttribute]
    public void WriteTo(CodedOutputStream output) {
      if (LoteryType != 0) {
        // Tags are (field number << 3) | 0, the varint wire type, giving 8, 16, 24, 32, 40 and 48
        // for fields 1 to 6; the enum goes out as its int value.
        output.WriteRawTag(8);
        output.WriteEnum((int) LoteryType);
      }
      if (Id != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Id);
      }
      if (Count != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Count);
      }
      if (Success != false) {
        output.WriteRawTag(32);
        output.WriteBool(Success);
      }
      if (SecondId != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(SecondId);
      }
      if (ShowID != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(ShowID);
      }
    }

    [DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (LoteryType != 0) {
        // Each present field costs one tag byte plus its varint length: Id=300 costs 1+2=3 bytes,
        // while a negative int32 is sign-extended to 64 bits and takes 10 bytes, so Id=-1 costs
        // 11.
        size += 1 + CodedOutputStream.ComputeEnumSize((int) LoteryType);
      }
      if (Id != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Count != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(Count);
      }
      if (Success != false) {
        // A true bool is always the single varint byte 1, so its size is fixed at tag plus one.
        size += 1 + 1;
      }
      if (SecondId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(SecondId);
      }
      if (ShowID != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(ShowID);
      }
      return size;
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(LoteryMsg other) {
      if (other == null) {
        return;
      }
      // Only non-default fields overwrite, so a source holding Success=false or Count=0 cannot
      // clear those values here.
      if (other.LoteryType != 0) {
        LoteryType = other.LoteryType;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.Success != false) {
        Success = other.Success;
      }
      if (other.SecondId != 0) {
        SecondId = other.SecondId;
      }
      if (other.ShowID != 0) {
        ShowID = other.ShowID;
      }
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(CodedInputStream input) {
      uint tag;
      // Stops when ReadTag returns 0 at end of input. A field sent with an unexpected wire type
      // yields a tag not listed here (field 2 as length-delimited would be 18), so it falls to
      // default and is skipped and discarded along with unknown fields.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // Assigns the backing field directly; the setter does the same with no extra work, so
            // either form gives the same result.
            loteryType_ = (LoteryType) input.ReadEnum();
            break;
          }
          case 16: {
            Id = input.ReadInt32();
            break;
          }
          case 24: {
            Count = input.ReadInt32();
            break;
          }
          case 32: {
            Success = input.ReadBool();
            break;
          }
          case 40: {
            SecondId = input.ReadInt32();
            break;
          }
          case 48: {
            ShowID = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
}
