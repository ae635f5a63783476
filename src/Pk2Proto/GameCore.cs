/*
 * Defines three protocol buffer message types, each of which writes its fields to a
 * CodedOutputStream, parses them back from a CodedInputStream, and supports deep cloning, merging
 * and value equality. Serialization goes through CalculateSize and WriteTo in field-number order.
 * Both skip scalars that hold zero or false and nested messages that are null, so default values
 * never reach the wire. Parsing reads tags until the stream returns 0, sends each known tag to its
 * field and skips the rest. StartShootingMsg embeds a RoundData and a MsgVector3 and carries a
 * MessageId attribute with an opcode.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using echoserver.Attributes;
#pragma warning disable 1591, 0612, 3021, 8981
namespace Pk2Proto {

#region Messages
/// <summary>
/// A message of three floats (Speed, RotSpeed, Strength) and a float list (Direction), written as
/// protobuf fields 1 to 4.
/// </summary>
public sealed class SShootingParams : pb::IMessage<SShootingParams>, pb::IMessage
    , global::System.IEquatable<SShootingParams>, pb::IDeepCloneable<SShootingParams> {
    /// <summary>
    /// The shared parser's factory creates an empty instance, which MergeFrom(CodedInputStream)
    /// then fills, so all parsing of this type ends up in the MergeFrom below.
    /// </summary>
    private static readonly pb::MessageParser<SShootingParams> _parser = new pb::MessageParser<SShootingParams>(() => new SShootingParams());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SShootingParams() {
    }

    /// <summary>
    /// Copy constructor used by Clone. The floats copy by value, and the Direction list is cloned,
    /// so the copy and the source never share one RepeatedField and editing one leaves the other
    /// unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SShootingParams(SShootingParams other) : this() {
      speed_ = other.speed_;
      direction_ = other.direction_.Clone();
      rotSpeed_ = other.rotSpeed_;
      strength_ = other.strength_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SShootingParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 into the message types of the GameCoreReflection descriptor. The three types here
      // use indices 1, 2 and 3, so each index must match the position of its message in that
      // descriptor.
      get { return global::Pk2Proto.GameCoreReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SShootingParams Clone() {
      return new SShootingParams(this);
    }

    /// <summary>Field number for the "speed" field.</summary>
    public const int SpeedFieldNumber = 1;
    private float speed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Speed {
      get { return speed_; }
      set {
        speed_ = value;
      }
    }

    /// <summary>Field number for the "direction" field.</summary>
    public const int DirectionFieldNumber = 2;
    /// <summary>
    /// The codec uses tag 18, which is field 2 with wire type 2 (length-delimited), so the list is
    /// written packed: one tag, a length, then 4 bytes per float. For example, three floats take 1
    /// tag byte + 1 length byte + 12 = 14 bytes.
    /// </summary>
    private static readonly pb::FieldCodec<float> _repeated_direction_codec
        = pb::FieldCodec.ForFloat(18);
    /// <summary>
    /// Readonly and never null; the property has no setter, so callers change the contents with Add
    /// or Clear rather than replacing the list.
    /// </summary>
    private readonly pbc::RepeatedField<float> direction_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Direction {
      get { return direction_; }
    }

    /// <summary>Field number for the "rotSpeed" field.</summary>
    public const int RotSpeedFieldNumber = 3;
    private float rotSpeed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float RotSpeed {
      get { return rotSpeed_; }
      set {
        rotSpeed_ = value;
      }
    }

    /// <summary>Field number for the "strength" field.</summary>
    public const int StrengthFieldNumber = 4;
    private float strength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Strength {
      get { return strength_; }
      set {
        strength_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SShootingParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SShootingParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order; the list is compared element by element through
      // RepeatedField.Equals.
      if (Speed != other.Speed) return false;
      if(!direction_.Equals(other.direction_)) return false;
      if (RotSpeed != other.RotSpeed) return false;
      if (Strength != other.Strength) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Scalars at their default are left out of the hash, which matches how WriteTo omits them.
      // The lists are always mixed in, even when empty.
      if (Speed != 0F) hash ^= Speed.GetHashCode();
      hash ^= direction_.GetHashCode();
      if (RotSpeed != 0F) hash ^= RotSpeed.GetHashCode();
      if (Strength != 0F) hash ^= Strength.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 13 is field 1 with wire type 5 (fixed 32-bit), so Speed is written as one tag byte
      // followed by four bytes. A zero Speed writes nothing.
      if (Speed != 0F) {
        output.WriteRawTag(13);
        output.WriteFloat(Speed);
      }
      // Writes nothing when Direction is empty; otherwise it writes a single packed record.
      direction_.WriteTo(output, _repeated_direction_codec);
      if (RotSpeed != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(RotSpeed);
      }
      if (Strength != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(Strength);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Speed != 0F) {
        // One tag byte plus four bytes for the fixed32 float. This must match what WriteTo emits.
        // Example: Speed 2.5, RotSpeed 1, Strength 0 and an empty Direction give 5 + 5 = 10 bytes.
        size += 1 + 4;
      }
      size += direction_.CalculateSize(_repeated_direction_codec);
      if (RotSpeed != 0F) {
        size += 1 + 4;
      }
      if (Strength != 0F) {
        size += 1 + 4;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SShootingParams other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Merge rule: nonzero scalars in other overwrite this one. A zero in other never clears a
      // value already set here, so merging Speed 0 into Speed 3 leaves 3.
      if (other.Speed != 0F) {
        Speed = other.Speed;
      }
      // List entries are appended, not replaced: merging Direction [1,2] into [0] gives [0,1,2].
      direction_.Add(other.direction_);
      if (other.RotSpeed != 0F) {
        RotSpeed = other.RotSpeed;
      }
      if (other.Strength != 0F) {
        Strength = other.Strength;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Scalars overwrite on each
      // occurrence, so if field 1 appears twice the last Speed wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped, including a known field number sent with a wire type not
          // listed below, so input with extra fields still parses.
          default:
            input.SkipLastField();
            break;
          case 13: {
            Speed = input.ReadFloat();
            break;
          }
          // Both the packed form (18) and the unpacked fixed32 form (21, field 2 with wire type 5)
          // are accepted; AddEntriesFrom reads either layout and appends.
          case 18:
          case 21: {
            direction_.AddEntriesFrom(input, _repeated_direction_codec);
            break;
          }
          case 29: {
            RotSpeed = input.ReadFloat();
            break;
          }
          case 37: {
            Strength = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

/// <summary>
/// A message of three float lists (Velocity, Direction, Touch), a flag and an unsigned delay, as
/// fields 1 to 5. It follows the same serialize, merge and equality pattern as SShootingParams.
/// </summary>
public sealed class SGKeepingParams : pb::IMessage<SGKeepingParams>, pb::IMessage
    , global::System.IEquatable<SGKeepingParams>, pb::IDeepCloneable<SGKeepingParams> {
    private static readonly pb::MessageParser<SGKeepingParams> _parser = new pb::MessageParser<SGKeepingParams>(() => new SGKeepingParams());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SGKeepingParams() {
    }

    /// <summary>
    /// Each of the three lists is cloned on its own; IsShortJump and Delay copy by value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SGKeepingParams(SGKeepingParams other) : this() {
      velocity_ = other.velocity_.Clone();
      direction_ = other.direction_.Clone();
      touch_ = other.touch_.Clone();
      isShortJump_ = other.isShortJump_;
      delay_ = other.delay_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SGKeepingParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameCoreReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SGKeepingParams Clone() {
      return new SGKeepingParams(this);
    }

    /// <summary>Field number for the "velocity" field.</summary>
    public const int VelocityFieldNumber = 1;
    /// <summary>
    /// Tags 10, 18 and 26 are fields 1, 2 and 3 with the length-delimited wire type, so every float
    /// list is written packed.
    /// </summary>
    private static readonly pb::FieldCodec<float> _repeated_velocity_codec
        = pb::FieldCodec.ForFloat(10);
    private readonly pbc::RepeatedField<float> velocity_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Velocity {
      get { return velocity_; }
    }

    /// <summary>Field number for the "direction" field.</summary>
    public const int DirectionFieldNumber = 2;
    private static readonly pb::FieldCodec<float> _repeated_direction_codec
        = pb::FieldCodec.ForFloat(18);
    private readonly pbc::RepeatedField<float> direction_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Direction {
      get { return direction_; }
    }

    /// <summary>Field number for the "touch" field.</summary>
    public const int TouchFieldNumber = 3;
    private static readonly pb::FieldCodec<float> _repeated_touch_codec
        = pb::FieldCodec.ForFloat(26);
    private readonly pbc::RepeatedField<float> touch_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Touch {
      get { return touch_; }
    }

    /// <summary>Field number for the "isShortJump" field.</summary>
    public const int IsShortJumpFieldNumber = 4;
    private bool isShortJump_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsShortJump {
      get { return isShortJump_; }
      set {
        isShortJump_ = value;
      }
    }

    /// <summary>Field number for the "delay" field.</summary>
    public const int DelayFieldNumber = 5;
    /// <summary>
    /// Written as a varint under tag 40 (field 5, wire type 0). Its encoded length grows with the
    /// value, unlike the fixed four bytes of the floats.
    /// </summary>
    private uint delay_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Delay {
      get { return delay_; }
      set {
        delay_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SGKeepingParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SGKeepingParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!velocity_.Equals(other.velocity_)) return false;
      if(!direction_.Equals(other.direction_)) return false;
      if(!touch_.Equals(other.touch_)) return false;
      if (IsShortJump != other.IsShortJump) return false;
      if (Delay != other.Delay) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The lists are always mixed into the hash, even when empty, while the flag and delay are
      // mixed in only when not at their default.
      hash ^= velocity_.GetHashCode();
      hash ^= direction_.GetHashCode();
      hash ^= touch_.GetHashCode();
      if (IsShortJump != false) hash ^= IsShortJump.GetHashCode();
      if (Delay != 0) hash ^= Delay.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      velocity_.WriteTo(output, _repeated_velocity_codec);
      direction_.WriteTo(output, _repeated_direction_codec);
      touch_.WriteTo(output, _repeated_touch_codec);
      // Tag 32 is field 4 as a varint. A true bool is one byte, which is why CalculateSize adds 1
      // + 1.
      if (IsShortJump != false) {
        output.WriteRawTag(32);
        output.WriteBool(IsShortJump);
      }
      if (Delay != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(Delay);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += velocity_.CalculateSize(_repeated_velocity_codec);
      size += direction_.CalculateSize(_repeated_direction_codec);
      size += touch_.CalculateSize(_repeated_touch_codec);
      if (IsShortJump != false) {
        size += 1 + 1;
      }
      if (Delay != 0) {
        // The varint length depends on the value. For example, Delay 300 needs two varint bytes,
        // so this field adds 1 + 2 = 3 bytes; Delay 100 adds 1 + 1.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Delay);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SGKeepingParams other) {
      if (other == null) {
        return;
      }
      // All three lists are appended. IsShortJump can only be switched on by a merge and never
      // off, because a false in other is skipped.
      velocity_.Add(other.velocity_);
      direction_.Add(other.direction_);
      touch_.Add(other.touch_);
      if (other.IsShortJump != false) {
        IsShortJump = other.IsShortJump;
      }
      if (other.Delay != 0) {
        Delay = other.Delay;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Each list accepts its packed tag (10, 18, 26) and its unpacked fixed32 tag (13, 21,
          // 29).
          case 10:
          case 13: {
            velocity_.AddEntriesFrom(input, _repeated_velocity_codec);
            break;
          }
          case 18:
          case 21: {
            direction_.AddEntriesFrom(input, _repeated_direction_codec);
            break;
          }
          case 26:
          case 29: {
            touch_.AddEntriesFrom(input, _repeated_touch_codec);
            break;
          }
          case 32: {
            IsShortJump = input.ReadBool();
            break;
          }
          case 40: {
            Delay = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

/// <summary>
/// MessageId ties this class to the OPCODE_GAME.OpStartShooting opcode. The message holds two ints,
/// an int list, a flag and two optional nested messages, as fields 1 to 6.
/// </summary>
[echoserver.Attributes.MessageId(OPCODE_GAME.OpStartShooting)]
public sealed class StartShootingMsg : pb::IMessage<StartShootingMsg>, pb::IMessage
    , global::System.IEquatable<StartShootingMsg>, pb::IDeepCloneable<StartShootingMsg> {
    private static readonly pb::MessageParser<StartShootingMsg> _parser = new pb::MessageParser<StartShootingMsg>(() => new StartShootingMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StartShootingMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StartShootingMsg(StartShootingMsg other) : this() {
      // Nested messages are cloned only when present, so null stays null and the copy owns its own
      // RoundData and MsgVector3.
      shooterPos_ = other.shooterPos_;
      rseed_ = other.rseed_;
      myAtts_ = other.myAtts_.Clone();
      haveRobotData_ = other.haveRobotData_;
      OppRobotData = other.oppRobotData_ != null ? other.OppRobotData.Clone() : null;
      MyWindDir = other.myWindDir_ != null ? other.MyWindDir.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<StartShootingMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pk2Proto.GameCoreReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StartShootingMsg Clone() {
      return new StartShootingMsg(this);
    }

    /// <summary>Field number for the "shooterPos" field.</summary>
    public const int ShooterPosFieldNumber = 1;
    /// <summary>
    /// Written as a varint under tag 8. ComputeInt32Size sign-extends, so a negative ShooterPos
    /// takes ten bytes on the wire, whereas small positive values take one.
    /// </summary>
    private int shooterPos_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ShooterPos {
      get { return shooterPos_; }
      set {
        shooterPos_ = value;
      }
    }

    /// <summary>Field number for the "rseed" field.</summary>
    public const int RseedFieldNumber = 2;
    private int rseed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Rseed {
      get { return rseed_; }
      set {
        rseed_ = value;
      }
    }

    /// <summary>Field number for the "myAtts" field.</summary>
    public const int MyAttsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 length-delimited, so MyAtts is written as packed varints, and each entry's
    /// size depends on its value.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_myAtts_codec
        = pb::FieldCodec.ForInt32(26);
    private readonly pbc::RepeatedField<int> myAtts_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> MyAtts {
      get { return myAtts_; }
    }

    /// <summary>Field number for the "haveRobotData" field.</summary>
    public const int HaveRobotDataFieldNumber = 4;
    private bool haveRobotData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HaveRobotData {
      get { return haveRobotData_; }
      set {
        haveRobotData_ = value;
      }
    }

    /// <summary>Field number for the "oppRobotData" field.</summary>
    public const int OppRobotDataFieldNumber = 5;
    /// <summary>
    /// Null means absent. WriteTo, CalculateSize, GetHashCode and MergeFrom all check this backing
    /// field before using it.
    /// </summary>
    private RoundData oppRobotData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RoundData OppRobotData {
      get { return oppRobotData_; }
      set {
        oppRobotData_ = value;
      }
    }

    /// <summary>Field number for the "myWindDir" field.</summary>
    public const int MyWindDirFieldNumber = 6;
    private MsgVector3 myWindDir_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MsgVector3 MyWindDir {
      get { return myWindDir_; }
      set {
        myWindDir_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as StartShootingMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(StartShootingMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ShooterPos != other.ShooterPos) return false;
      if (Rseed != other.Rseed) return false;
      if(!myAtts_.Equals(other.myAtts_)) return false;
      if (HaveRobotData != other.HaveRobotData) return false;
      // object.Equals treats two nulls as equal and null against non-null as unequal; otherwise it
      // defers to the nested type's own Equals.
      if (!object.Equals(OppRobotData, other.OppRobotData)) return false;
      if (!object.Equals(MyWindDir, other.MyWindDir)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ShooterPos != 0) hash ^= ShooterPos.GetHashCode();
      if (Rseed != 0) hash ^= Rseed.GetHashCode();
      hash ^= myAtts_.GetHashCode();
      if (HaveRobotData != false) hash ^= HaveRobotData.GetHashCode();
      // An absent nested message adds nothing to the hash, so a null message and one that was
      // never set hash the same.
      if (oppRobotData_ != null) hash ^= OppRobotData.GetHashCode();
      if (myWindDir_ != null) hash ^= MyWindDir.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ShooterPos != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ShooterPos);
      }
      if (Rseed != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Rseed);
      }
      myAtts_.WriteTo(output, _repeated_myAtts_codec);
      if (HaveRobotData != false) {
        output.WriteRawTag(32);
        output.WriteBool(HaveRobotData);
      }
      // Tag 42 is field 5 length-delimited. WriteMessage writes the nested length and then its
      // body, so the nested type's CalculateSize must agree with its WriteTo.
      if (oppRobotData_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(OppRobotData);
      }
      if (myWindDir_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(MyWindDir);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ShooterPos != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ShooterPos);
      }
      if (Rseed != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rseed);
      }
      size += myAtts_.CalculateSize(_repeated_myAtts_codec);
      if (HaveRobotData != false) {
        size += 1 + 1;
      }
      if (oppRobotData_ != null) {
        // One tag byte plus ComputeMessageSize, which counts the length prefix and the body. For
        // example, a 15-byte nested body adds 1 + 1 + 15 = 17 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OppRobotData);
      }
      if (myWindDir_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MyWindDir);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(StartShootingMsg other) {
      if (other == null) {
        return;
      }
      if (other.ShooterPos != 0) {
        ShooterPos = other.ShooterPos;
      }
      if (other.Rseed != 0) {
        Rseed = other.Rseed;
      }
      myAtts_.Add(other.myAtts_);
      if (other.HaveRobotData != false) {
        HaveRobotData = other.HaveRobotData;
      }
      // The nested message is merged field by field, not replaced. An instance is created first if
      // absent so the merge has a target, and a merge never resets it to null.
      if (other.oppRobotData_ != null) {
        if (oppRobotData_ == null) {
          oppRobotData_ = new global::Pk2Proto.RoundData();
        }
        OppRobotData.MergeFrom(other.OppRobotData);
      }
      if (other.myWindDir_ != null) {
        if (myWindDir_ == null) {
          myWindDir_ = new global::Pk2Proto.MsgVector3();
        }
        MyWindDir.MergeFrom(other.MyWindDir);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ShooterPos = input.ReadInt32();
            break;
          }
          case 16: {
            Rseed = input.ReadInt32();
            break;
          }
          // Accepts both the unpacked varint form (24) and the packed form (26) of field 3.
          case 24:
          case 26: {
            myAtts_.AddEntriesFrom(input, _repeated_myAtts_codec);
            break;
          }
          case 32: {
            HaveRobotData = input.ReadBool();
            break;
          }
          // If field 5 appears more than once, each occurrence is read into the same existing
          // instance, so later data merges into it rather than replacing it.
          case 42: {
            if (oppRobotData_ == null) {
              oppRobotData_ = new global::Pk2Proto.RoundData();
            }
            input.ReadMessage(oppRobotData_);
            break;
          }
          // Same pattern for MyWindDir under tag 50 (field 6 length-delimited): the instance is
          // created on first sight and reused afterwards.
          case 50: {
            if (myWindDir_ == null) {
              myWindDir_ = new global::Pk2Proto.MsgVector3();
            }
            input.ReadMessage(myWindDir_);
            break;
          }
        }
      }
    }

  }

#endregion

}
