/*
 * Protocol Buffers metadata and one message type, PveLevelConfigsMsg, which holds a repeated list
 * of PveLevelConfig entries under field number 1. PveReflection's static constructor builds a
 * FileDescriptor from an embedded base64 blob. PveLevelConfigsMsg exposes that descriptor through
 * index 0 of its message types. Incoming bytes go through Parser into MergeFrom(CodedInputStream),
 * which appends each config it finds. WriteTo and CalculateSize use one shared codec, so the
 * written bytes and the computed size agree.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>Holder for reflection information generated from pve.proto</summary>
  public static class PveReflection {
    #region Descriptor
    /// <summary>File descriptor for pve.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor, which the runtime runs before the Descriptor getter
    /// can return, so readers never see it unset.
    /// </summary>
    static pbr::FileDescriptor descriptor;

    static PveReflection() {
      // The string is the serialized schema in base64; it must stay byte-for-byte as given,
      // because the descriptor is parsed directly from it.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CglwdmUucHJvdG8SCHBrMnByb3RvIj8KElB2ZUxldmVsQ29uZmlnc01zZxIp",
            "Cgdjb25maWdzGAEgAygLMhgucGsycHJvdG8uUHZlTGV2ZWxDb25maWcihgQK",
            "DlB2ZUxldmVsQ29uZmlnEhAKCGxldmVsX2lkGAEgASgNEhgKEGVudHJ5X3Ns",
            "aXZlcl9jdXAYAiABKA0SFgoOZW50cnlfZ29sZF9jdXAYAyABKA0SIQoFYXdh",
            "cmQYBCADKAsyEi5wazJwcm90by5QdmVBd2FyZBIsChBmaXJzdF9wYXNzX2F3",
            "YXJkGAUgAygLMhIucGsycHJvdG8uUHZlQXdhcmQSDAoEYmFzZRgGIAEoDRIS",
            "Cgptb3ZpbmdfYWltGAcgASgIEhEKCWZpeGVkX2FpbRgIIAEoDRIUCgxtdWx0",
            "aXBsZV9haW0YCSABKA0SEAoIYmlnX2dvYWwYCiABKAISEwoLY29udHJvbF9h",
            "aW0YCyABKA0SEgoKbW9yZV9wb2ludBgMIAEoDRISCgpoaWRlX3BvaW50GA0g",
            "ASgNEhMKC2xpbWl0X3BvaW50GA4gASgNEg8KB2Jvc3NfYWkYDyABKA0SEQoJ",
            "Ym9zc19pdGVtGBAgASgJEhIKCmxpbWl0X2l0ZW0YESABKAkSEwoLU3RhZGl1",
            "bV9OdW0YEiABKA0SDwoHY3ljbG9uZRgTIAEoCRIMCgRzcG90GBQgASgJEhAK",
            "CGphbV9pdGVtGBUgASgJEhMKC3JhbmRvbV9pdGVtGBYgASgJEgwKBGluZm8Y",
            "FyABKAkSDwoHYm9zc19pZBgYIAEoDSIsCghQdmVBd2FyZBIRCglnbG9iYWxf",
            "aWQYASABKA0SDQoFY291bnQYAiABKA0iPAoPUHZlTGV2ZWxEYXRhTXNnEikK",
            "CXB2ZUxldmVscxgBIAMoCzIWLnBrMnByb3RvLlB2ZUxldmVsRGF0YSJHCgxQ",
            "dmVMZXZlbERhdGESEAoIbGV2ZWxfaWQYASABKA0SCwoDY3VwGAIgASgFEhgK",
            "EHBhc3NfbGV2ZWxfY291bnQYAyABKAUiQwoPUHZlUGFzc0xldmVsTXNnEhAK",
            "CGxldmVsX2lkGAEgASgNEgsKA2N1cBgCIAEoBRIRCglzdWNjZXNzZWQYAyAB",
            "KAgiOQoUUHZlUGFzc0xldmVsQXdhcmRNc2cSIQoFYXdhcmQYASADKAsyEi5w",
            "azJwcm90by5QdmVBd2FyZCI+ChlQdmVGaXJzdFBhc3NMZXZlbEF3YXJkTXNn",
            "EiEKBWF3YXJkGAEgAygLMhIucGsycHJvdG8uUHZlQXdhcmQiJwoTUHZlTGV2",
            "ZWxVbmxvY2tlZE1zZxIQCghsZXZlbF9pZBgBIAEoDUICSANiBnByb3RvMw=="));
      // The empty array means the schema depends on no other descriptor files. Each
      // GeneratedClrTypeInfo pairs a CLR type with a message in the schema by position, along with
      // its property names. The nulls mean no oneofs, nested enums or nested types are registered.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PveLevelConfigsMsg), global::Pk2Proto.PveLevelConfigsMsg.Parser, new[]{ "Configs" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PveLevelConfig), global::Pk2Proto.PveLevelConfig.Parser, new[]{ "LevelId", "EntrySliverCup", "EntryGoldCup", "Award", "FirstPassAward", "Base", "MovingAim", "FixedAim", "MultipleAim", "BigGoal", "ControlAim", "MorePoint", "HidePoint", "LimitPoint", "BossAi", "BossItem", "LimitItem", "StadiumNum", "Cyclone", "Spot", "JamItem", "RandomItem", "Info", "BossId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PveAward), global::Pk2Proto.PveAward.Parser, new[]{ "GlobalId", "Count" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PveLevelDataMsg), global::Pk2Proto.PveLevelDataMsg.Parser, new[]{ "PveLevels" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PveLevelData), global::Pk2Proto.PveLevelData.Parser, new[]{ "LevelId", "Cup", "PassLevelCount" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PvePassLevelMsg), global::Pk2Proto.PvePassLevelMsg.Parser, new[]{ "LevelId", "Cup", "Successed" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PvePassLevelAwardMsg), global::Pk2Proto.PvePassLevelAwardMsg.Parser, new[]{ "Award" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PveFirstPassLevelAwardMsg), global::Pk2Proto.PveFirstPassLevelAwardMsg.Parser, new[]{ "Award" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PveLevelUnlockedMsg), global::Pk2Proto.PveLevelUnlockedMsg.Parser, new[]{ "LevelId" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages

  /// <summary>
  /// Tags the class with an opcode value taken from OPCODE_GAME, read through the echoserver
  /// MessageId attribute.
  /// </summary>
  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpPveLevelConfigs)]
  public sealed class PveLevelConfigsMsg : pb::IMessage<PveLevelConfigsMsg> {
    /// <summary>
    /// One shared parser whose factory creates an empty message, which MergeFrom then fills from
    /// the input.
    /// </summary>
    private static readonly pb::MessageParser<PveLevelConfigsMsg> _parser = new pb::MessageParser<PveLevelConfigsMsg>(() => new PveLevelConfigsMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PveLevelConfigsMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 works only because PveLevelConfigsMsg is the first entry in the type-info array in
      // PveReflection. Reordering that array would give this class another message's descriptor.
      get { return global::Pk2Proto.PveReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveLevelConfigsMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveLevelConfigsMsg(PveLevelConfigsMsg other) : this() {
      // Clones the list so the copy and the source never share one RepeatedField instance.
      configs_ = other.configs_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveLevelConfigsMsg Clone() {
      return new PveLevelConfigsMsg(this);
    }

    /// <summary>Field number for the "configs" field.</summary>
    public const int ConfigsFieldNumber = 1;
    /// <summary>
    /// Tag 10 comes from field number 1 and wire type 2 (length-delimited): (1 &lt;&lt; 3) | 2 =
    /// 10. The same codec drives writing, sizing and reading.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.PveLevelConfig> _repeated_configs_codec
        = pb::FieldCodec.ForMessage(10, global::Pk2Proto.PveLevelConfig.Parser);
    /// <summary>
    /// Readonly and created eagerly, so Configs is never null; callers change the contents but
    /// cannot replace the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.PveLevelConfig> configs_ = new pbc::RepeatedField<global::Pk2Proto.PveLevelConfig>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.PveLevelConfig> Configs {
      get { return configs_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PveLevelConfigsMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PveLevelConfigsMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the entries in order, so two messages with the same
      // configs in a different order are not equal.
      if(!configs_.Equals(other.configs_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starting at 1 and XOR-ing in the list hash keeps messages that are Equals on the same
      // hash, since both depend only on configs_.
      int hash = 1;
      hash ^= configs_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON diagnostic form for logging and debugging, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each entry is written as tag 10, a length prefix and then the nested message bytes. An
      // empty list writes nothing at all.
      configs_.WriteTo(output, _repeated_configs_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Sums the tag, length prefix and payload size of each entry. An empty list gives 0, which
      // matches WriteTo emitting no bytes.
      size += configs_.CalculateSize(_repeated_configs_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PveLevelConfigsMsg other) {
      // A null source is ignored rather than treated as an error.
      if (other == null) {
        return;
      }
      // Appends the other message's configs after the existing ones, so merging twice duplicates
      // the entries.
      configs_.Add(other.configs_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped, so fields this class does not know are read past and
            // dropped, not kept for re-serialization.
            input.SkipLastField();
            break;
          case 10: {
            // Each occurrence of tag 10 adds one config. Repeated occurrences spread across the
            // stream all append in the order they are read.
            configs_.AddEntriesFrom(input, _repeated_configs_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
