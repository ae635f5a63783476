/*
 * Defines two protocol buffer message types: IpToCountryMsg holds a repeated list of
 * IpAndCountryData entries, each carrying two unsigned 32-bit values and two strings.
 * IpToCountryReflection builds one shared file descriptor in its static constructor, and each
 * message's Descriptor property indexes into it by position. Writing goes through WriteTo and
 * CalculateSize, and reading goes through the static Parser and MergeFrom(CodedInputStream). The
 * outer message hands each list entry to the inner type's parser through a field codec. Fields
 * holding their default value are neither written nor counted, so they read back as defaults.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>Holder for reflection information generated from IpToCountry.proto</summary>
  public static class IpToCountryReflection {

    #region Descriptor
    /// <summary>File descriptor for IpToCountry.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static IpToCountryReflection() {
      // The Base64 text is the serialized descriptor and is passed unchanged to FromGeneratedCode,
      // so it must be edited only together with the message classes below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChFJcFRvQ291bnRyeS5wcm90bxIIcGsycHJvdG8iRgoOSXBUb0NvdW50cnlN",
            "c2cSNAoQSXBBbmRDb3VudHJ5SW5mbxgBIAMoCzIaLnBrMnByb3RvLklwQW5k",
            "Q291bnRyeURhdGEiZQoQSXBBbmRDb3VudHJ5RGF0YRITCgtsYXN0U3RhcnRJ",
            "UBgBIAEoDRIRCglsYXN0RW5kSVAYAiABKA0SFQoNY29udGluZW50TmFtZRgD",
            "IAEoCRISCgpuYXRpb25OYW1lGAQgASgJQgJIA2IGcHJvdG8z"));
      // The empty array means the descriptor has no dependencies. The order of the type entries
      // fixes the MessageTypes indexes used below: 0 for IpToCountryMsg and 1 for
      // IpAndCountryData. Each name array must list that class's properties in field-number order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.IpToCountryMsg), global::Pk2Proto.IpToCountryMsg.Parser, new[]{ "IpAndCountryInfo" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.IpAndCountryData), global::Pk2Proto.IpAndCountryData.Parser, new[]{ "LastStartIP", "LastEndIP", "ContinentName", "NationName" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class IpToCountryMsg : pb::IMessage<IpToCountryMsg> {
    /// <summary>
    /// A single parser instance is shared by all callers. Its factory gives every parse a fresh,
    /// empty message to merge into.
    /// </summary>
    private static readonly pb::MessageParser<IpToCountryMsg> _parser = new pb::MessageParser<IpToCountryMsg>(() => new IpToCountryMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IpToCountryMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IpToCountryMsg(IpToCountryMsg other) : this() {
      // Cloning the list gives the copy its own RepeatedField, so adding to or removing from one
      // message's list leaves the other's unchanged.
      ipAndCountryInfo_ = other.ipAndCountryInfo_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<IpToCountryMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.IpToCountryReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IpToCountryMsg Clone() {
      return new IpToCountryMsg(this);
    }

    public const int IpAndCountryInfoFieldNumber = 1;
    /// <summary>
    /// The codec's tag 10 is field number 1 with wire type 2 (length-delimited): (1 &lt;&lt; 3) | 2
    /// = 10. It must agree with the case 10 label in MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.IpAndCountryData> _repeated_ipAndCountryInfo_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.IpAndCountryData.Parser);
    /// <summary>
    /// The list is readonly and created eagerly, so IpAndCountryInfo never returns null. Callers
    /// change its contents rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.IpAndCountryData> ipAndCountryInfo_ = new pbc::RepeatedField<global::Pk2Proto.IpAndCountryData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.IpAndCountryData> IpAndCountryInfo {
      get { return ipAndCountryInfo_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as IpToCountryMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(IpToCountryMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the lists element by element in order, so the same entries
      // in a different order make the messages unequal.
      if(!ipAndCountryInfo_.Equals(other.ipAndCountryInfo_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starting from 1 and XOR-ing in the list's hash means two messages with equal lists hash
      // the same, keeping GetHashCode consistent with Equals.
      int hash = 1;
      hash ^= ipAndCountryInfo_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      ipAndCountryInfo_.WriteTo(output, _repeated_ipAndCountryInfo_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // The codec's size counts, for each entry, one tag byte, a length prefix and the entry's own
      // CalculateSize. An empty list adds nothing.
      size += ipAndCountryInfo_.CalculateSize(_repeated_ipAndCountryInfo_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(IpToCountryMsg other) {
      if (other == null) {
        return;
      }
      // Entries are appended rather than matched, so merging a message into itself, or merging the
      // same data twice, keeps duplicate entries.
      ipAndCountryInfo_.Add(other.ipAndCountryInfo_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A message with no fields
      // therefore parses to an empty list.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognized tags are skipped and their data is dropped, so re-serializing a parsed
            // message writes only field 1.
            input.SkipLastField();
            break;
          case 10: {
            // Each occurrence of tag 10 adds entries parsed by IpAndCountryData.Parser, so entries
            // spread across the stream all land in the one list in read order.
            ipAndCountryInfo_.AddEntriesFrom(input, _repeated_ipAndCountryInfo_codec);
            break;
          }
        }
      }
    }

  }

  public sealed class IpAndCountryData : pb::IMessage<IpAndCountryData> {
    private static readonly pb::MessageParser<IpAndCountryData> _parser = new pb::MessageParser<IpAndCountryData>(() => new IpAndCountryData());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IpAndCountryData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IpAndCountryData(IpAndCountryData other) : this() {
      // Only uints and strings are copied, and strings are immutable, so the copy shares no
      // changeable state with the source.
      lastStartIP_ = other.lastStartIP_;
      lastEndIP_ = other.lastEndIP_;
      continentName_ = other.continentName_;
      nationName_ = other.nationName_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<IpAndCountryData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 is valid only while this type stays second in the GeneratedClrTypeInfo array of
      // the static constructor.
      get { return global::Pk2Proto.IpToCountryReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IpAndCountryData Clone() {
      return new IpAndCountryData(this);
    }

    public const int LastStartIPFieldNumber = 1;
    private uint lastStartIP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint LastStartIP {
      get { return lastStartIP_; }
      set {
        lastStartIP_ = value;
      }
    }

    public const int LastEndIPFieldNumber = 2;
    private uint lastEndIP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint LastEndIP {
      get { return lastEndIP_; }
      set {
        lastEndIP_ = value;
      }
    }

    public const int ContinentNameFieldNumber = 3;
    private string continentName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ContinentName {
      get { return continentName_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so the field is always a string and
        // Length can be read without null checks. An empty string is the "unset" value.
        continentName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int NationNameFieldNumber = 4;
    private string nationName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NationName {
      get { return nationName_; }
      set {
        nationName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as IpAndCountryData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(IpAndCountryData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (LastStartIP != other.LastStartIP) return false;
      if (LastEndIP != other.LastEndIP) return false;
      // String != compares ordinally and case-sensitively, so names differing only in case are
      // unequal.
      if (ContinentName != other.ContinentName) return false;
      if (NationName != other.NationName) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero and empty fields are left out of the hash. An all-default instance hashes to 1, the
      // same as a fresh one, which Equals also treats as equal.
      if (LastStartIP != 0) hash ^= LastStartIP.GetHashCode();
      if (LastEndIP != 0) hash ^= LastEndIP.GetHashCode();
      if (ContinentName.Length != 0) hash ^= ContinentName.GetHashCode();
      if (NationName.Length != 0) hash ^= NationName.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags follow (field << 3) | wire type: 8 and 16 are fields 1 and 2 as varints, while 26 and
      // 34 are fields 3 and 4 length-delimited. Zero values are not written at all.
      if (LastStartIP != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(LastStartIP);
      }
      if (LastEndIP != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(LastEndIP);
      }
      if (ContinentName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ContinentName);
      }
      if (NationName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(NationName);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (LastStartIP != 0) {
        // The 1 is the single tag byte. For example, LastStartIP = 300 encodes as a 2-byte varint,
        // adding 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LastStartIP);
      }
      if (LastEndIP != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LastEndIP);
      }
      if (ContinentName.Length != 0) {
        // ComputeStringSize includes the length prefix: "Asia" is 1 prefix byte plus 4 UTF-8
        // bytes, so this adds 1 + 5 = 6.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ContinentName);
      }
      if (NationName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NationName);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(IpAndCountryData other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite this instance. A source holding 0 or "" cannot clear a
      // field already set here.
      if (other.LastStartIP != 0) {
        LastStartIP = other.LastStartIP;
      }
      if (other.LastEndIP != 0) {
        LastEndIP = other.LastEndIP;
      }
      if (other.ContinentName.Length != 0) {
        ContinentName = other.ContinentName;
      }
      if (other.NationName.Length != 0) {
        NationName = other.NationName;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown fields are discarded rather than kept, so data for other field numbers is
            // lost on a round trip.
            input.SkipLastField();
            break;
          case 8: {
            // A repeated tag overwrites the previous value, so the last occurrence in the stream
            // wins.
            LastStartIP = input.ReadUInt32();
            break;
          }
          case 16: {
            LastEndIP = input.ReadUInt32();
            break;
          }
          case 26: {
            // ReadString decodes UTF-8 and assigns through the property, so the non-null rule of
            // the setter also holds for parsed input.
            ContinentName = input.ReadString();
            break;
          }
          case 34: {
            NationName = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
