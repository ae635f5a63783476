/*
 * Holds one message with an unsigned number id, a success flag, a signed count and two nested
 * JerseyNumberRecord values, and converts it to and from the protobuf binary format. WriteTo and
 * CalculateSize walk the same five fields in field-number order, and both skip any field left at
 * zero, false or null, so the size reported matches the bytes written. Reading goes through the
 * static Parser, which builds an empty instance and fills it with MergeFrom on a stream. MergeFrom
 * on another instance combines values the same way, with nested records merged into existing ones
 * rather than replaced.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  #region Messages
  /// <summary>
  /// 湊合號碼
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpCombineJerseyNumber)]
  public sealed class CombineJerseyNumber : pb::IMessage<CombineJerseyNumber> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CombineJerseyNumber() {
    }

    /// <summary>
    /// Copies the three scalars directly and clones each nested record, so editing a record on the
    /// copy leaves the source untouched; a null record stays null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CombineJerseyNumber(CombineJerseyNumber other) : this() {
      numberId_ = other.numberId_;
      succeeded_ = other.succeeded_;
      numberCount_ = other.numberCount_;
      SourceRecord = other.sourceRecord_ != null ? other.SourceRecord.Clone() : null;
      TargetRecord = other.targetRecord_ != null ? other.TargetRecord.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CombineJerseyNumber> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is fetched by position 60 in GameReflection's message list, so this index
      // has to stay in step with that list.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[60]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CombineJerseyNumber Clone() {
      return new CombineJerseyNumber(this);
    }

    /// <summary>Field number for the "numberId" field.</summary>
    public const int NumberIdFieldNumber = 1;
    private uint numberId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NumberId {
      get { return numberId_; }
      set {
        numberId_ = value;
      }
    }

    /// <summary>Field number for the "succeeded" field.</summary>
    public const int SucceededFieldNumber = 2;
    private bool succeeded_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    /// <summary>Field number for the "numberCount" field.</summary>
    public const int NumberCountFieldNumber = 3;
    private int numberCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NumberCount {
      get { return numberCount_; }
      set {
        numberCount_ = value;
      }
    }

    /// <summary>Field number for the "sourceRecord" field.</summary>
    public const int SourceRecordFieldNumber = 4;
    private global::Pk2Proto.JerseyNumberRecord sourceRecord_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.JerseyNumberRecord SourceRecord {
      get { return sourceRecord_; }
      set {
        sourceRecord_ = value;
      }
    }

    /// <summary>Field number for the "targetRecord" field.</summary>
    public const int TargetRecordFieldNumber = 5;
    private global::Pk2Proto.JerseyNumberRecord targetRecord_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.JerseyNumberRecord TargetRecord {
      get { return targetRecord_; }
      set {
        targetRecord_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CombineJerseyNumber);
    }

    /// <summary>
    /// Reference checks short-circuit first. Nested records are compared with object.Equals, so two
    /// null records count as equal, and a null record against a present one counts as unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CombineJerseyNumber other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (NumberId != other.NumberId) return false;
      if (Succeeded != other.Succeeded) return false;
      if (NumberCount != other.NumberCount) return false;
      if (!object.Equals(SourceRecord, other.SourceRecord)) return false;
      if (!object.Equals(TargetRecord, other.TargetRecord)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that is not at its default, so a message with
    /// every field at default hashes to 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (NumberId != 0) hash ^= NumberId.GetHashCode();
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      if (NumberCount != 0) hash ^= NumberCount.GetHashCode();
      if (sourceRecord_ != null) hash ^= SourceRecord.GetHashCode();
      if (targetRecord_ != null) hash ^= TargetRecord.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Each raw tag is the field number shifted left three bits, plus the wire type. So 8, 16 and
    /// 24 are fields 1 to 3 as varints, while 34 (4 &lt;&lt; 3 | 2) and 42 (5 &lt;&lt; 3 | 2) mark
    /// the records as length-delimited. A default message writes no bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (NumberId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(NumberId);
      }
      if (Succeeded != false) {
        output.WriteRawTag(16);
        output.WriteBool(Succeeded);
      }
      if (NumberCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(NumberCount);
      }
      if (sourceRecord_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(SourceRecord);
      }
      if (targetRecord_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(TargetRecord);
      }
    }

    /// <summary>
    /// Has to agree with WriteTo field for field, because the size is used as the length prefix
    /// when this message is nested. Each present field costs one tag byte plus its value. Example:
    /// NumberId 300 takes 1 + 2 = 3 bytes, and a negative NumberCount takes 1 + 10, since int32
    /// negatives are sign-extended to a ten-byte varint.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (NumberId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NumberId);
      }
      if (Succeeded != false) {
        // One byte for tag 16 and one byte for the bool value.
        size += 1 + 1;
      }
      if (NumberCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberCount);
      }
      if (sourceRecord_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SourceRecord);
      }
      if (targetRecord_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TargetRecord);
      }
      return size;
    }

    /// <summary>
    /// Takes only non-default values from other, so merging can never reset a field here to 0 or
    /// false; a null other is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CombineJerseyNumber other) {
      if (other == null) {
        return;
      }
      if (other.NumberId != 0) {
        NumberId = other.NumberId;
      }
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
      if (other.NumberCount != 0) {
        NumberCount = other.NumberCount;
      }
      // An absent record is first created empty, and then other's record is merged into it. An
      // existing record keeps any of its fields that other's record leaves at default.
      if (other.sourceRecord_ != null) {
        if (sourceRecord_ == null) {
          sourceRecord_ = new global::Pk2Proto.JerseyNumberRecord();
        }
        SourceRecord.MergeFrom(other.SourceRecord);
      }
      if (other.targetRecord_ != null) {
        if (targetRecord_ == null) {
          targetRecord_ = new global::Pk2Proto.JerseyNumberRecord();
        }
        TargetRecord.MergeFrom(other.TargetRecord);
      }
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. Unknown tags are skipped and not
    /// kept, so they are gone if the message is written out again. A scalar that appears twice
    /// keeps the later value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            NumberId = input.ReadUInt32();
            break;
          }
          case 16: {
            Succeeded = input.ReadBool();
            break;
          }
          case 24: {
            NumberCount = input.ReadInt32();
            break;
          }
          // A second occurrence of field 4 merges into the record already read instead of
          // replacing it.
          case 34: {
            if (sourceRecord_ == null) {
              sourceRecord_ = new global::Pk2Proto.JerseyNumberRecord();
            }
            input.ReadMessage(sourceRecord_);
            break;
          }
          case 42: {
            if (targetRecord_ == null) {
              targetRecord_ = new global::Pk2Proto.JerseyNumberRecord();
            }
            input.ReadMessage(targetRecord_);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Shared parser whose factory gives each parse a fresh, empty instance.
    /// </summary>
    private static readonly pb::MessageParser<CombineJerseyNumber> _parser = new pb::MessageParser<CombineJerseyNumber>(() => new CombineJerseyNumber());
  }

  #endregion


}

#endregion Designer generated code
