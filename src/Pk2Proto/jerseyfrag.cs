/*
 * Defines three protobuf message types: JerseyFrag, JerseyNumberFrag and CostumePartFrag. Each
 * holds a fragment record as a few integer counters, a "new" flag and one nested record message.
 * Each type follows the same cycle: the static Parser creates an empty instance, and
 * MergeFrom(CodedInputStream) fills it tag by tag. CalculateSize and WriteTo must agree byte for
 * byte when the message is encoded. Equals and GetHashCode compare field values, not references.
 * In every type, scalar fields left at 0 or false are neither written, hashed nor merged, so such
 * a default cannot be told apart from an absent field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// 獲得したユニフォームの欠片
  /// </summary>
  public sealed class JerseyFrag : pb::IMessage<JerseyFrag> {
    /// <summary>
    /// The shared parser builds each parsed message from a fresh, empty JerseyFrag and then merges
    /// the input into it, so every field starts at its default before reading.
    /// </summary>
    private static readonly pb::MessageParser<JerseyFrag> _parser = new pb::MessageParser<JerseyFrag>(() => new JerseyFrag());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyFrag()
    {
    }

    /// <summary>
    /// Copy constructor used by Clone. Scalars are copied by value, and the nested Jersey record is
    /// cloned rather than shared, so changing the copy's record leaves the source untouched.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyFrag(JerseyFrag other) : this() {
      jerseyId_ = other.jerseyId_;
      lastFragCount_ = other.lastFragCount_;
      fragCount_ = other.fragCount_;
      frag2CoinCount_ = other.frag2CoinCount_;
      totalCoinCount_ = other.totalCoinCount_;
      lastCoinCount_ = other.lastCoinCount_;
      isNew_ = other.isNew_;
      version_ = other.version_;
      // This goes through the property setters. A null source record stays null instead of
      // becoming an empty record, which keeps the field absent when written.
      Jersey = other.jersey_ != null ? other.Jersey.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<JerseyFrag> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 93 selects this message's entry in the descriptor's ordered MessageTypes list, so it
      // must stay in step with that list. JerseyNumberFrag and CostumePartFrag use the next two
      // positions.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[93]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyFrag Clone() {
      // Deep copy through the copy constructor; the result compares Equal to the source until
      // either one is changed.
      return new JerseyFrag(this);
    }

    /// <summary>Field number for the "jerseyId" field.</summary>
    public const int JerseyIdFieldNumber = 1;
    /// <summary>
    /// Unsigned field 1. It is encoded as a plain varint, so the largest value, 4294967295, takes
    /// five bytes.
    /// </summary>
    private uint jerseyId_;
    /// <summary>
    /// ユニフォームマスタID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint JerseyId {
      get { return jerseyId_; }
      set {
        jerseyId_ = value;
      }
    }

    /// <summary>Field number for the "lastFragCount" field.</summary>
    public const int LastFragCountFieldNumber = 2;
    private int lastFragCount_;
    /// <summary>
    /// 前回欠片数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastFragCount {
      get { return lastFragCount_; }
      set {
        lastFragCount_ = value;
      }
    }

    /// <summary>Field number for the "fragCount" field.</summary>
    public const int FragCountFieldNumber = 3;
    private int fragCount_;
    /// <summary>
    /// 欠片数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FragCount {
      get { return fragCount_; }
      set {
        fragCount_ = value;
      }
    }

    /// <summary>Field number for the "frag2CoinCount" field.</summary>
    public const int Frag2CoinCountFieldNumber = 4;
    private int frag2CoinCount_;
    /// <summary>
    /// 欠片コイン交換数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Frag2CoinCount {
      get { return frag2CoinCount_; }
      set {
        frag2CoinCount_ = value;
      }
    }

    /// <summary>Field number for the "totalCoinCount" field.</summary>
    public const int TotalCoinCountFieldNumber = 5;
    private int totalCoinCount_;
    /// <summary>
    /// 欠片合計コイン消費数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TotalCoinCount {
      get { return totalCoinCount_; }
      set {
        totalCoinCount_ = value;
      }
    }

    /// <summary>Field number for the "lastCoinCount" field.</summary>
    public const int LastCoinCountFieldNumber = 6;
    private int lastCoinCount_;
    /// <summary>
    /// 前回欠片コイン交換数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastCoinCount {
      get { return lastCoinCount_; }
      set {
        lastCoinCount_ = value;
      }
    }

    /// <summary>Field number for the "isNew" field.</summary>
    public const int IsNewFieldNumber = 7;
    private bool isNew_;
    /// <summary>
    /// 新規獲得ユニフォーム
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsNew {
      get { return isNew_; }
      set {
        isNew_ = value;
      }
    }

    /// <summary>Field number for the "version" field.</summary>
    public const int VersionFieldNumber = 8;
    private int version_;
    /// <summary>
    /// バージョン
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    /// <summary>Field number for the "jersey" field.</summary>
    public const int JerseyFieldNumber = 9;
    /// <summary>
    /// Null means the nested record is absent. The null checks in Equals, GetHashCode, WriteTo,
    /// CalculateSize and both MergeFrom overloads all rest on this.
    /// </summary>
    private global::Pk2Proto.JerseyRecord jersey_;
    /// <summary>
    /// ユニフォームレコード
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.JerseyRecord Jersey {
      get { return jersey_; }
      set {
        jersey_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as JerseyFrag);
    }

    /// <summary>
    /// Checks null and then the same reference, and then compares fields in declaration order,
    /// stopping at the first difference. A JerseyFrag is never equal to null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(JerseyFrag other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (JerseyId != other.JerseyId) return false;
      if (LastFragCount != other.LastFragCount) return false;
      if (FragCount != other.FragCount) return false;
      if (Frag2CoinCount != other.Frag2CoinCount) return false;
      if (TotalCoinCount != other.TotalCoinCount) return false;
      if (LastCoinCount != other.LastCoinCount) return false;
      if (IsNew != other.IsNew) return false;
      if (Version != other.Version) return false;
      // object.Equals treats two null records as equal and one null as unequal. Only when both are
      // set does it call the record's own Equals.
      if (!object.Equals(Jersey, other.Jersey)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. For example, JerseyId 5 and
      // FragCount 3 give 1^5=4, then 4^3=7. A message whose only set field is IsNew hashes to
      // 1^1=0, because true hashes to 1.
      int hash = 1;
      if (JerseyId != 0) hash ^= JerseyId.GetHashCode();
      if (LastFragCount != 0) hash ^= LastFragCount.GetHashCode();
      if (FragCount != 0) hash ^= FragCount.GetHashCode();
      if (Frag2CoinCount != 0) hash ^= Frag2CoinCount.GetHashCode();
      if (TotalCoinCount != 0) hash ^= TotalCoinCount.GetHashCode();
      if (LastCoinCount != 0) hash ^= LastCoinCount.GetHashCode();
      if (IsNew != false) hash ^= IsNew.GetHashCode();
      if (Version != 0) hash ^= Version.GetHashCode();
      if (jersey_ != null) hash ^= Jersey.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in field-number order and omits any scalar equal to 0 or false. An all-default
    /// message therefore writes zero bytes, and CalculateSize returns 0 for it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (JerseyId != 0) {
        // Each tag byte is the field number shifted left by three, ORed with the wire type. Field
        // 1 as a varint (type 0) gives 1<<3|0 = 8. Fields 2 to 8 follow the same rule, as 16, 24,
        // … 64.
        output.WriteRawTag(8);
        output.WriteUInt32(JerseyId);
      }
      if (LastFragCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(LastFragCount);
      }
      if (FragCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(FragCount);
      }
      if (Frag2CoinCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Frag2CoinCount);
      }
      if (TotalCoinCount != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(TotalCoinCount);
      }
      if (LastCoinCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(LastCoinCount);
      }
      // Only true is written, as the single byte 1 after tag 56. That is why CalculateSize counts
      // exactly 1 + 1 bytes for it.
      if (IsNew != false) {
        output.WriteRawTag(56);
        output.WriteBool(IsNew);
      }
      if (Version != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Version);
      }
      if (jersey_ != null) {
        // Field 9 with the length-delimited wire type 2 gives 9<<3|2 = 74. WriteMessage writes the
        // record's length prefix and then its bytes.
        output.WriteRawTag(74);
        output.WriteMessage(Jersey);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Adds one tag byte plus the varint length of each non-default field. This total must match
      // what WriteTo emits; nested lengths are computed before writing.
      int size = 0;
      if (JerseyId != 0) {
        // For example, JerseyId 300 needs a 2-byte varint, so this adds 3. A negative int32 field
        // elsewhere is sign-extended to a 10-byte varint, so it adds 11.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(JerseyId);
      }
      if (LastFragCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastFragCount);
      }
      if (FragCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FragCount);
      }
      if (Frag2CoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Frag2CoinCount);
      }
      if (TotalCoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalCoinCount);
      }
      if (LastCoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastCoinCount);
      }
      if (IsNew != false) {
        // One tag byte plus one value byte. A false IsNew is skipped entirely.
        size += 1 + 1;
      }
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Version);
      }
      if (jersey_ != null) {
        // ComputeMessageSize includes the record's own length prefix. So a record whose body is 5
        // bytes adds 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Jersey);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(JerseyFrag other) {
      if (other == null) {
        return;
      }
      if (other.JerseyId != 0) {
        JerseyId = other.JerseyId;
      }
      if (other.LastFragCount != 0) {
        LastFragCount = other.LastFragCount;
      }
      if (other.FragCount != 0) {
        FragCount = other.FragCount;
      }
      if (other.Frag2CoinCount != 0) {
        Frag2CoinCount = other.Frag2CoinCount;
      }
      if (other.TotalCoinCount != 0) {
        TotalCoinCount = other.TotalCoinCount;
      }
      if (other.LastCoinCount != 0) {
        LastCoinCount = other.LastCoinCount;
      }
      if (other.IsNew != false) {
        IsNew = other.IsNew;
      }
      if (other.Version != 0) {
        Version = other.Version;
      }
      // A present record is merged field by field into the existing one instead of replacing it.
      // If none exists, an empty record is created first, so the other message's record object is
      // never shared.
      if (other.jersey_ != null) {
        if (jersey_ == null) {
          jersey_ = new global::Pk2Proto.JerseyRecord();
        }
        Jersey.MergeFrom(other.Jersey);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads tags until ReadTag returns 0, which marks the end of the input or of the current
      // nested length. A later occurrence of a scalar tag overwrites an earlier one, so the last
      // value wins.
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
        switch(tag) {
          default:
            // Any tag not listed is skipped using its wire type, so fields this type does not
            // define are dropped rather than causing an error.
            input.SkipLastField();
            break;
          // The case values are the same tag bytes that WriteTo emits: field number times 8 plus
          // wire type.
          case 8:
            {
              JerseyId = input.ReadUInt32();
              break;
            }
          case 16:
            {
              LastFragCount = input.ReadInt32();
              break;
            }
          case 24:
            {
              FragCount = input.ReadInt32();
              break;
            }
          case 32:
            {
              Frag2CoinCount = input.ReadInt32();
              break;
            }
          case 40:
            {
              TotalCoinCount = input.ReadInt32();
              break;
            }
          case 48:
            {
              LastCoinCount = input.ReadInt32();
              break;
            }
          case 56:
            {
              IsNew = input.ReadBool();
              break;
            }
          case 64:
            {
              Version = input.ReadInt32();
              break;
            }
          case 74:
            {
              // Creates the record only on first sight. A repeated tag 74 then merges into the
              // same record instead of replacing it, matching MergeFrom(JerseyFrag).
              if (jersey_ == null) {
                jersey_ = new global::Pk2Proto.JerseyRecord();
              }
              // ReadMessage reads the length prefix and limits reading to that many bytes while
              // the record parses itself.
              input.ReadMessage(jersey_);
              break;
            }
        }
      }
    }
  }
  
  /// <summary>
  /// 獲得した背番号の欠片
  /// </summary>
  public sealed class JerseyNumberFrag : pb::IMessage<JerseyNumberFrag> {
    /// <summary>
    /// Parser for JerseyNumberFrag; like JerseyFrag's, it merges input into a fresh default
    /// instance.
    /// </summary>
    private static readonly pb::MessageParser<JerseyNumberFrag> _parser = new pb::MessageParser<JerseyNumberFrag>(() => new JerseyNumberFrag());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyNumberFrag()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyNumberFrag(JerseyNumberFrag other) : this() {
      // Scalar fields are copied directly, bypassing the setters, which only assign.
      numberId_ = other.numberId_;
      lastCount_ = other.lastCount_;
      count_ = other.count_;
      totalCoinCount_ = other.totalCoinCount_;
      lastCoinCount_ = other.lastCoinCount_;
      isNew_ = other.isNew_;
      version_ = other.version_;
      // Clones the nested number record so the copy and the source share no mutable record; a null
      // record stays null.
      NumberRecord = other.numberRecord_ != null ? other.NumberRecord.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<JerseyNumberFrag> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 94 in the same MessageTypes list, directly after JerseyFrag's entry.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[94]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JerseyNumberFrag Clone() {
      return new JerseyNumberFrag(this);
    }

    /// <summary>Field number for the "numberId" field.</summary>
    public const int NumberIdFieldNumber = 1;
    private uint numberId_;
    /// <summary>
    /// 背番号マスタID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NumberId {
      get { return numberId_; }
      set {
        numberId_ = value;
      }
    }

    /// <summary>Field number for the "lastCount" field.</summary>
    public const int LastCountFieldNumber = 2;
    private int lastCount_;
    /// <summary>
    /// 前回数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastCount {
      get { return lastCount_; }
      set {
        lastCount_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 3;
    private int count_;
    /// <summary>
    /// 欠片数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "totalCoinCount" field.</summary>
    public const int TotalCoinCountFieldNumber = 5;
    /// <summary>
    /// Field number 5 follows Count's field 3, so this type declares no field 4. Its tag is 40
    /// rather than 32.
    /// </summary>
    private int totalCoinCount_;
    /// <summary>
    /// 欠片合計コイン消費数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TotalCoinCount {
      get { return totalCoinCount_; }
      set {
        totalCoinCount_ = value;
      }
    }

    /// <summary>Field number for the "lastCoinCount" field.</summary>
    public const int LastCoinCountFieldNumber = 6;
    private int lastCoinCount_;
    /// <summary>
    /// 前回欠片コイン交換数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastCoinCount {
      get { return lastCoinCount_; }
      set {
        lastCoinCount_ = value;
      }
    }

    /// <summary>Field number for the "isNew" field.</summary>
    public const int IsNewFieldNumber = 7;
    private bool isNew_;
    /// <summary>
    /// 新規獲得背番号
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsNew {
      get { return isNew_; }
      set {
        isNew_ = value;
      }
    }

    /// <summary>Field number for the "version" field.</summary>
    public const int VersionFieldNumber = 8;
    private int version_;
    /// <summary>
    /// バージョン
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    /// <summary>Field number for the "numberRecord" field.</summary>
    public const int NumberRecordFieldNumber = 9;
    private global::Pk2Proto.JerseyNumberRecord numberRecord_;
    /// <summary>
    /// 背番号レコード
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.JerseyNumberRecord NumberRecord {
      get { return numberRecord_; }
      set {
        numberRecord_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as JerseyNumberFrag);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(JerseyNumberFrag other) {
      // Same early exits as JerseyFrag.Equals: null is unequal, the same reference is equal, and
      // then fields are compared in order.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (NumberId != other.NumberId) return false;
      if (LastCount != other.LastCount) return false;
      if (Count != other.Count) return false;
      if (TotalCoinCount != other.TotalCoinCount) return false;
      if (LastCoinCount != other.LastCoinCount) return false;
      if (IsNew != other.IsNew) return false;
      if (Version != other.Version) return false;
      if (!object.Equals(NumberRecord, other.NumberRecord)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The same XOR scheme as JerseyFrag, seeded with 1 and skipping default fields. Equal
      // messages therefore always produce equal hashes.
      int hash = 1;
      if (NumberId != 0) hash ^= NumberId.GetHashCode();
      if (LastCount != 0) hash ^= LastCount.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (TotalCoinCount != 0) hash ^= TotalCoinCount.GetHashCode();
      if (LastCoinCount != 0) hash ^= LastCoinCount.GetHashCode();
      if (IsNew != false) hash ^= IsNew.GetHashCode();
      if (Version != 0) hash ^= Version.GetHashCode();
      if (numberRecord_ != null) hash ^= NumberRecord.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Written in ascending field order. No tag 32 is ever produced, because no field 4 is
      // declared.
      if (NumberId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(NumberId);
      }
      if (LastCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(LastCount);
      }
      if (Count != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Count);
      }
      if (TotalCoinCount != 0) {
        // Field 5 as a varint gives 5<<3 = 40.
        output.WriteRawTag(40);
        output.WriteInt32(TotalCoinCount);
      }
      if (LastCoinCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(LastCoinCount);
      }
      if (IsNew != false) {
        output.WriteRawTag(56);
        output.WriteBool(IsNew);
      }
      if (Version != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Version);
      }
      if (numberRecord_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(NumberRecord);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo field for field. Each present scalar costs one tag byte plus its varint
      // length, and a present IsNew costs exactly 2 bytes.
      int size = 0;
      if (NumberId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NumberId);
      }
      if (LastCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastCount);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (TotalCoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalCoinCount);
      }
      if (LastCoinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastCoinCount);
      }
      if (IsNew != false) {
        size += 1 + 1;
      }
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Version);
      }
      if (numberRecord_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NumberRecord);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(JerseyNumberFrag other) {
      if (other == null) {
        return;
      }
      if (other.NumberId != 0) {
        NumberId = other.NumberId;
      }
      if (other.LastCount != 0) {
        LastCount = other.LastCount;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.TotalCoinCount != 0) {
        TotalCoinCount = other.TotalCoinCount;
      }
      if (other.LastCoinCount != 0) {
        LastCoinCount = other.LastCoinCount;
      }
      if (other.IsNew != false) {
        IsNew = other.IsNew;
      }
      if (other.Version != 0) {
        Version = other.Version;
      }
      if (other.numberRecord_ != null) {
        // Lazily creates the local record so that merging a message into a fresh instance still
        // copies the nested record.
        if (numberRecord_ == null) {
          numberRecord_ = new global::Pk2Proto.JerseyNumberRecord();
        }
        NumberRecord.MergeFrom(other.NumberRecord);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads until ReadTag returns 0. Known tags set their field, and all others are skipped.
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
        switch(tag) {
          // An incoming tag 32 (field 4) also lands here and is skipped, since this type has no
          // case for it.
          default:
            input.SkipLastField();
            break;
          case 8:
            {
              NumberId = input.ReadUInt32();
              break;
            }
          case 16:
            {
              LastCount = input.ReadInt32();
              break;
            }
          case 24:
            {
              Count = input.ReadInt32();
              break;
            }
          // Tag 40 decodes TotalCoinCount, consistent with its field number 5.
          case 40:
            {
              TotalCoinCount = input.ReadInt32();
              break;
            }
          case 48:
            {
              LastCoinCount = input.ReadInt32();
              break;
            }
          case 56:
            {
              IsNew = input.ReadBool();
              break;
            }
          case 64:
            {
              Version = input.ReadInt32();
              break;
            }
          case 74:
            {
              // A repeated tag 74 merges into the record already read, instead of starting a new
              // one.
              if (numberRecord_ == null) {
                numberRecord_ = new global::Pk2Proto.JerseyNumberRecord();
              }
              input.ReadMessage(numberRecord_);
              break;
            }
        }
      }
    }
  }
  
  /// <summary>
  /// 獲得した衣装の部分
  /// </summary>
  public sealed class CostumePartFrag : pb::IMessage<CostumePartFrag> {
    /// <summary>
    /// Parser for CostumePartFrag; it starts from a default instance whose Part is the enum value
    /// 0.
    /// </summary>
    private static readonly pb::MessageParser<CostumePartFrag> _parser = new pb::MessageParser<CostumePartFrag>(() => new CostumePartFrag());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumePartFrag()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumePartFrag(CostumePartFrag other) : this() {
      // Part is an enum value type, so assigning it copies the value.
      partId_ = other.partId_;
      part_ = other.part_;
      lastFragCount_ = other.lastFragCount_;
      fragCount_ = other.fragCount_;
      frag2Time_ = other.frag2Time_;
      isNew_ = other.isNew_;
      // Deep-copies the costume part data; null stays null.
      CostumeData = other.costumeData_ != null ? other.CostumeData.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CostumePartFrag> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 95 in the MessageTypes list, after JerseyNumberFrag at 94.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[95]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CostumePartFrag Clone() {
      return new CostumePartFrag(this);
    }

    /// <summary>Field number for the "partId" field.</summary>
    public const int PartIdFieldNumber = 1;
    private uint partId_;
    /// <summary>
    /// 部位ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint PartId {
      get { return partId_; }
      set {
        partId_ = value;
      }
    }

    /// <summary>Field number for the "part" field.</summary>
    public const int PartFieldNumber = 2;
    /// <summary>
    /// The enum field starts at its 0 value, which is also the value that WriteTo, CalculateSize,
    /// GetHashCode and MergeFrom treat as absent.
    /// </summary>
    private global::Pk2Proto.Part part_ = 0;
    /// <summary>
    /// 部位
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.Part Part {
      get { return part_; }
      set {
        part_ = value;
      }
    }

    /// <summary>Field number for the "lastFragCount" field.</summary>
    public const int LastFragCountFieldNumber = 3;
    private int lastFragCount_;
    /// <summary>
    /// 前個数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastFragCount {
      get { return lastFragCount_; }
      set {
        lastFragCount_ = value;
      }
    }

    /// <summary>Field number for the "fragCount" field.</summary>
    public const int FragCountFieldNumber = 4;
    private int fragCount_;
    /// <summary>
    /// 欠片数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FragCount {
      get { return fragCount_; }
      set {
        fragCount_ = value;
      }
    }

    /// <summary>Field number for the "frag2Time" field.</summary>
    public const int Frag2TimeFieldNumber = 5;
    private int frag2Time_;
    /// <summary>
    /// 欠片交換回数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Frag2Time {
      get { return frag2Time_; }
      set {
        frag2Time_ = value;
      }
    }

    /// <summary>Field number for the "isNew" field.</summary>
    public const int IsNewFieldNumber = 8;
    /// <summary>
    /// Field number 8 follows Frag2Time's 5, so fields 6 and 7 are not declared. The tag is
    /// 8&lt;&lt;3 = 64.
    /// </summary>
    private bool isNew_;
    /// <summary>
    /// 新規獲得
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsNew {
      get { return isNew_; }
      set {
        isNew_ = value;
      }
    }

    /// <summary>Field number for the "costumeData" field.</summary>
    public const int CostumeDataFieldNumber = 9;
    private global::Pk2Proto.CostumePartData costumeData_;
    /// <summary>
    /// 衣装の部位データ
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.CostumePartData CostumeData {
      get { return costumeData_; }
      set {
        costumeData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CostumePartFrag);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CostumePartFrag other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PartId != other.PartId) return false;
      if (Part != other.Part) return false;
      if (LastFragCount != other.LastFragCount) return false;
      if (FragCount != other.FragCount) return false;
      if (Frag2Time != other.Frag2Time) return false;
      if (IsNew != other.IsNew) return false;
      if (!object.Equals(CostumeData, other.CostumeData)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Part is included only when it is not the 0 enum value. Its hash comes from the enum's
      // GetHashCode.
      int hash = 1;
      if (PartId != 0) hash ^= PartId.GetHashCode();
      if (Part != 0) hash ^= Part.GetHashCode();
      if (LastFragCount != 0) hash ^= LastFragCount.GetHashCode();
      if (FragCount != 0) hash ^= FragCount.GetHashCode();
      if (Frag2Time != 0) hash ^= Frag2Time.GetHashCode();
      if (IsNew != false) hash ^= IsNew.GetHashCode();
      if (costumeData_ != null) hash ^= CostumeData.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PartId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(PartId);
      }
      if (Part != 0) {
        output.WriteRawTag(16);
        // The enum is written as its underlying int in a varint, so values outside the named
        // members are written unchanged.
        output.WriteEnum((int) Part);
      }
      if (LastFragCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(LastFragCount);
      }
      if (FragCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(FragCount);
      }
      if (Frag2Time != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Frag2Time);
      }
      if (IsNew != false) {
        // IsNew is written with tag 64, not 56, because its field number here is 8.
        output.WriteRawTag(64);
        output.WriteBool(IsNew);
      }
      if (costumeData_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(CostumeData);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PartId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PartId);
      }
      if (Part != 0) {
        // ComputeEnumSize sizes the enum's int the same way as an int32 varint, matching the
        // WriteEnum call in WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Part);
      }
      if (LastFragCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastFragCount);
      }
      if (FragCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FragCount);
      }
      if (Frag2Time != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Frag2Time);
      }
      if (IsNew != false) {
        size += 1 + 1;
      }
      if (costumeData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CostumeData);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CostumePartFrag other) {
      if (other == null) {
        return;
      }
      if (other.PartId != 0) {
        PartId = other.PartId;
      }
      // A 0 Part in the other message is treated as unset, so merging cannot reset Part to 0.
      if (other.Part != 0) {
        Part = other.Part;
      }
      if (other.LastFragCount != 0) {
        LastFragCount = other.LastFragCount;
      }
      if (other.FragCount != 0) {
        FragCount = other.FragCount;
      }
      if (other.Frag2Time != 0) {
        Frag2Time = other.Frag2Time;
      }
      if (other.IsNew != false) {
        IsNew = other.IsNew;
      }
      if (other.costumeData_ != null) {
        if (costumeData_ == null) {
          costumeData_ = new global::Pk2Proto.CostumePartData();
        }
        CostumeData.MergeFrom(other.CostumeData);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8:
            {
              PartId = input.ReadUInt32();
              break;
            }
          case 16:
            {
              // Casting the read int to Part keeps any number, even one the enum does not name.
              // Writing it back therefore writes that same number.
              part_ = (global::Pk2Proto.Part) input.ReadEnum();
              break;
            }
          case 24:
            {
              LastFragCount = input.ReadInt32();
              break;
            }
          case 32:
            {
              FragCount = input.ReadInt32();
              break;
            }
          case 40:
            {
              Frag2Time = input.ReadInt32();
              break;
            }
          // Tag 64 is IsNew; incoming tags 48 and 56 (fields 6 and 7) fall to the default case and
          // are skipped.
          case 64:
            {
              IsNew = input.ReadBool();
              break;
            }
          case 74:
            {
              // Creates the part data on its first occurrence, so repeated tag 74 entries merge
              // into one object.
              if (costumeData_ == null) {
                costumeData_ = new global::Pk2Proto.CostumePartData();
              }
              input.ReadMessage(costumeData_);
              break;
            }
        }
      }
    }
  }
  
}

#endregion Designer generated code
