/*
 * Carries an equip replacement as a protobuf message with three scalar fields: a source equip id,
 * a replaced equip id and a failed flag. Each field follows the rule that zero or false means
 * unset. WriteTo and CalculateSize omit such values, GetHashCode leaves them out, and
 * MergeFrom(other) never copies them. Parsing assigns each field directly, so when a tag repeats
 * the last value wins.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  ///替换装备
  ///</summary>
  [echoserver.Attributes.MessageId(OPCODE_GAME.OpEquipReplace)]
  public sealed class ReplaceEquipMsg : pb::IMessage<ReplaceEquipMsg> {
    /// <summary>
    /// Shared parser that creates an empty instance and merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<ReplaceEquipMsg> _parser = new pb::MessageParser<ReplaceEquipMsg>(() => new ReplaceEquipMsg());
    public static pb::MessageParser<ReplaceEquipMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 35 in the reflection class's message list, which depends on declaration order.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[35]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ReplaceEquipMsg() {
    }

    public ReplaceEquipMsg(ReplaceEquipMsg other) : this() {
      // All fields are value types, so plain assignment gives an independent copy.
      sourceEquipId_ = other.sourceEquipId_;
      replacedEquipId_ = other.replacedEquipId_;
      failed_ = other.failed_;
    }

    public ReplaceEquipMsg Clone() {
      return new ReplaceEquipMsg(this);
    }

    /// <summary>Field number for the "SourceEquipId" field.</summary>
    public const int SourceEquipIdFieldNumber = 1;
    /// <summary>
    /// 0 doubles as "not set", because nothing on the wire can tell an explicit 0 apart from an
    /// absent field.
    /// </summary>
    private uint sourceEquipId_;
    public uint SourceEquipId {
      get { return sourceEquipId_; }
      set {
        sourceEquipId_ = value;
      }
    }

    /// <summary>Field number for the "ReplacedEquipId" field.</summary>
    public const int ReplacedEquipIdFieldNumber = 2;
    private uint replacedEquipId_;
    public uint ReplacedEquipId {
      get { return replacedEquipId_; }
      set {
        replacedEquipId_ = value;
      }
    }

    /// <summary>Field number for the "Failed" field.</summary>
    public const int FailedFieldNumber = 3;
    private bool failed_;
    public bool Failed {
      get { return failed_; }
      set {
        failed_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ReplaceEquipMsg);
    }

    public bool Equals(ReplaceEquipMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares plain values, so an unset field and an explicit 0 are equal.
      if (SourceEquipId != other.SourceEquipId) return false;
      if (ReplacedEquipId != other.ReplacedEquipId) return false;
      if (Failed != other.Failed) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Zero or false fields are skipped, so a default message hashes to 1.
      if (SourceEquipId != 0) hash ^= SourceEquipId.GetHashCode();
      if (ReplacedEquipId != 0) hash ^= ReplacedEquipId.GetHashCode();
      if (Failed != false) hash ^= Failed.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Tags 8, 16 and 24 are fields 1, 2 and 3 with wire type 0 (varint). Zero values are not
      // written, so a default message serializes to no bytes.
      if (SourceEquipId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(SourceEquipId);
      }
      if (ReplacedEquipId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(ReplacedEquipId);
      }
      if (Failed != false) {
        output.WriteRawTag(24);
        output.WriteBool(Failed);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (SourceEquipId != 0) {
        // One tag byte plus the varint length. For example, an id of 300 needs 2 varint bytes,
        // giving 3, while 127 needs 1, giving 2.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SourceEquipId);
      }
      if (ReplacedEquipId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ReplacedEquipId);
      }
      if (Failed != false) {
        // A true bool is one tag byte plus one value byte.
        size += 1 + 1;
      }
      return size;
    }

    public void MergeFrom(ReplaceEquipMsg other) {
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite, so merging can set a field but never clear it back to 0 or
      // false.
      if (other.SourceEquipId != 0) {
        SourceEquipId = other.SourceEquipId;
      }
      if (other.ReplacedEquipId != 0) {
        ReplacedEquipId = other.ReplacedEquipId;
      }
      if (other.Failed != false) {
        Failed = other.Failed;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // Plain assignment, so if tag 8 appears twice the second value replaces the first.
            SourceEquipId = input.ReadUInt32();
            break;
          }
          case 16: {
            ReplacedEquipId = input.ReadUInt32();
            break;
          }
          case 24: {
            // Any non-zero varint decodes as true.
            Failed = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
