/*
 * Carries the data for an invite fight, including inviter and responder identity, names, icons,
 * clubs, nations, a result flag, an error code, an optional IniviteFightGameState and optional
 * appearance data, as one protobuf message. Serialization has the same shape as
 * IniviteFightGameState: WriteTo and CalculateSize skip every field at its default, meaning 0,
 * false, an empty string or a null nested message, and both must give the same byte count. The
 * nested messages are handled by reference: the copy constructor clones them, MergeFrom merges
 * into them and creates them when missing, and a null reference means the field is absent. Field
 * numbers 16 to 19 need two-byte tags, which is why their size terms start with 2.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// Tags the class with the OpInviteFight value of OPCODE_GAME through echoserver's MessageId
  /// attribute; besides the protobuf message interface, the class also declares IHaveSendTime.
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpInviteFight)]
  public sealed class InviteFightMsg : pb::IMessage<InviteFightMsg>, IHaveSendTime {
    private static readonly pb::MessageParser<InviteFightMsg> _parser = new pb::MessageParser<InviteFightMsg>(() => new InviteFightMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<InviteFightMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 194 in GameReflection.Descriptor.MessageTypes; it must stay in step with that
      // list, just as IniviteFightGameState uses 195.
      get { return GameReflection.Descriptor.MessageTypes[194]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Field number for the "inviterId" field.</summary>
    public const int InviterIdFieldNumber = 1;
    private uint inviterId_;

    /// <summary>Field number for the "inviterHeadIcon" field.</summary>
    public const int InviterHeadIconFieldNumber = 2;
    /// <summary>
    /// String fields start as empty strings and their setters reject null, so every Length check
    /// below can assume a non-null value.
    /// </summary>
    private string inviterHeadIcon_ = "";

    /// <summary>Field number for the "inviterName" field.</summary>
    public const int InviterNameFieldNumber = 3;
    private string inviterName_ = "";

    /// <summary>Field number for the "sendTime" field.</summary>
    public const int SendTimeFieldNumber = 4;
    /// <summary>
    /// Written as an int64 varint; a negative value always takes the full ten bytes on the wire.
    /// </summary>
    private long sendTime_;

    /// <summary>Field number for the "sucess" field.</summary>
    public const int SucessFieldNumber = 5;
    private bool sucess_;

    /// <summary>Field number for the "messageId" field.</summary>
    public const int MessageIdFieldNumber = 6;
    private string messageId_ = "";

    /// <summary>Field number for the "inviterLeagueLv" field.</summary>
    public const int InviterLeagueLvFieldNumber = 7;
    private uint inviterLeagueLv_;

    /// <summary>Field number for the "inviteFightGameState" field.</summary>
    public const int InviteFightGameStateFieldNumber = 8;
    /// <summary>
    /// Null means the field is absent. An empty but non-null instance is still written, as tag 66
    /// followed by a zero length, so null and empty differ on the wire.
    /// </summary>
    private global::Pk2Proto.IniviteFightGameState inviteFightGameState_;

    /// <summary>Field number for the "responseUserId" field.</summary>
    public const int ResponseUserIdFieldNumber = 9;
    private uint responseUserId_;

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 10;
    /// <summary>
    /// Zero is the default and is never written, in the same way as the scalar fields.
    /// </summary>
    private global::Pk2Proto.InviteFightError error_ = 0;

    /// <summary>Field number for the "responerFans" field.</summary>
    public const int ResponerFansFieldNumber = 11;
    private uint responerFans_;

    /// <summary>Field number for the "responerName" field.</summary>
    public const int ResponerNameFieldNumber = 12;
    private string responerName_ = "";

    /// <summary>Field number for the "responerHeadIcon" field.</summary>
    public const int ResponerHeadIconFieldNumber = 13;
    private string responerHeadIcon_ = "";

    /// <summary>Field number for the "inviterClubName" field.</summary>
    public const int InviterClubNameFieldNumber = 14;
    private string inviterClubName_ = "";

    /// <summary>Field number for the "responerClubName" field.</summary>
    public const int ResponerClubNameFieldNumber = 15;
    private string responerClubName_ = "";

    /// <summary>Field number for the "isClubFight" field.</summary>
    public const int IsClubFightFieldNumber = 16;
    private bool isClubFight_;

    /// <summary>Field number for the "inviterNation" field.</summary>
    public const int InviterNationFieldNumber = 17;
    private string inviterNation_ = "";

    /// <summary>Field number for the "responerNation" field.</summary>
    public const int ResponerNationFieldNumber = 18;
    private string responerNation_ = "";

    /// <summary>Field number for the "appearances" field.</summary>
    public const int AppearancesFieldNumber = 19;
    /// <summary>
    /// Field 19; as with the game state, null means absent and any non-null instance is serialized,
    /// even an empty one.
    /// </summary>
    private global::Pk2Proto.EquipedAppearanceData appearances_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InviteFightMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InviteFightMsg(InviteFightMsg other) : this() {
      inviterId_ = other.inviterId_;
      inviterHeadIcon_ = other.inviterHeadIcon_;
      inviterName_ = other.inviterName_;
      sendTime_ = other.sendTime_;
      sucess_ = other.sucess_;
      messageId_ = other.messageId_;
      inviterLeagueLv_ = other.inviterLeagueLv_;
      // Nested messages are cloned rather than shared, so changing the copy's game state or
      // appearances leaves the source alone. Strings are shared, which is harmless because they
      // are immutable.
      InviteFightGameState = other.inviteFightGameState_ != null ? other.InviteFightGameState.Clone() : null;
      responseUserId_ = other.responseUserId_;
      error_ = other.error_;
      responerFans_ = other.responerFans_;
      responerName_ = other.responerName_;
      responerHeadIcon_ = other.responerHeadIcon_;
      inviterClubName_ = other.inviterClubName_;
      responerClubName_ = other.responerClubName_;
      isClubFight_ = other.isClubFight_;
      inviterNation_ = other.inviterNation_;
      responerNation_ = other.responerNation_;
      // Goes through the Appearances property and calls Clone on the source object, so the copy
      // does not hold the same reference.
      Appearances = other.appearances_ != null ? other.Appearances.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InviteFightMsg Clone() {
      return new InviteFightMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint InviterId {
      get { return inviterId_; }
      set {
        inviterId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string InviterHeadIcon {
      get { return inviterHeadIcon_; }
      set {
        // ProtoPreconditions.CheckNotNull throws ArgumentNullException for null, which upholds the
        // non-null rule for string fields; to clear a string, assign an empty string.
        inviterHeadIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string InviterName {
      get { return inviterName_; }
      set {
        inviterName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long SendTime {
      get { return sendTime_; }
      set {
        sendTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Sucess {
      get { return sucess_; }
      set {
        sucess_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MessageId {
      get { return messageId_; }
      set {
        messageId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint InviterLeagueLv {
      get { return inviterLeagueLv_; }
      set {
        inviterLeagueLv_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.IniviteFightGameState InviteFightGameState {
      get { return inviteFightGameState_; }
      set {
        // Unlike the string setters, this accepts null, and assigning null removes the field from
        // the next serialization.
        inviteFightGameState_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ResponseUserId {
      get { return responseUserId_; }
      set {
        responseUserId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.InviteFightError Error {
      get { return error_; }
      set {
        error_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ResponerFans {
      get { return responerFans_; }
      set {
        responerFans_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ResponerName {
      get { return responerName_; }
      set {
        responerName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ResponerHeadIcon {
      get { return responerHeadIcon_; }
      set {
        responerHeadIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string InviterClubName {
      get { return inviterClubName_; }
      set {
        inviterClubName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ResponerClubName {
      get { return responerClubName_; }
      set {
        responerClubName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsClubFight {
      get { return isClubFight_; }
      set {
        isClubFight_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string InviterNation {
      get { return inviterNation_; }
      set {
        inviterNation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ResponerNation {
      get { return responerNation_; }
      set {
        responerNation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.EquipedAppearanceData Appearances {
      get { return appearances_; }
      set {
        appearances_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as InviteFightMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(InviteFightMsg other) {
      // A null argument is never equal; the same reference is equal without any field comparisons.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (InviterId != other.InviterId) return false;
      if (InviterHeadIcon != other.InviterHeadIcon) return false;
      if (InviterName != other.InviterName) return false;
      if (SendTime != other.SendTime) return false;
      if (Sucess != other.Sucess) return false;
      if (MessageId != other.MessageId) return false;
      if (InviterLeagueLv != other.InviterLeagueLv) return false;
      // object.Equals is used so that a null on either side is handled; when both are non-null it
      // defers to the nested type's own Equals.
      if (!object.Equals(InviteFightGameState, other.InviteFightGameState)) return false;
      if (ResponseUserId != other.ResponseUserId) return false;
      if (Error != other.Error) return false;
      if (ResponerFans != other.ResponerFans) return false;
      if (ResponerName != other.ResponerName) return false;
      if (ResponerHeadIcon != other.ResponerHeadIcon) return false;
      if (InviterClubName != other.InviterClubName) return false;
      if (ResponerClubName != other.ResponerClubName) return false;
      if (IsClubFight != other.IsClubFight) return false;
      if (InviterNation != other.InviterNation) return false;
      if (ResponerNation != other.ResponerNation) return false;
      if (!object.Equals(Appearances, other.Appearances)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field, so a default message hashes to
      // 1 and equal messages give equal hashes.
      int hash = 1;
      if (InviterId != 0) hash ^= InviterId.GetHashCode();
      // An empty string adds nothing, so a field that is unset and a field set to an empty string
      // give the same hash, just as Equals treats them as the same.
      if (InviterHeadIcon.Length != 0) hash ^= InviterHeadIcon.GetHashCode();
      if (InviterName.Length != 0) hash ^= InviterName.GetHashCode();
      if (SendTime != 0L) hash ^= SendTime.GetHashCode();
      if (Sucess != false) hash ^= Sucess.GetHashCode();
      if (MessageId.Length != 0) hash ^= MessageId.GetHashCode();
      if (InviterLeagueLv != 0) hash ^= InviterLeagueLv.GetHashCode();
      // The nested message adds its own hash whenever it is non-null, even when it is empty, which
      // matches Equals telling null apart from an empty instance.
      if (inviteFightGameState_ != null) hash ^= InviteFightGameState.GetHashCode();
      if (ResponseUserId != 0) hash ^= ResponseUserId.GetHashCode();
      if (Error != 0) hash ^= Error.GetHashCode();
      if (ResponerFans != 0) hash ^= ResponerFans.GetHashCode();
      if (ResponerName.Length != 0) hash ^= ResponerName.GetHashCode();
      if (ResponerHeadIcon.Length != 0) hash ^= ResponerHeadIcon.GetHashCode();
      if (InviterClubName.Length != 0) hash ^= InviterClubName.GetHashCode();
      if (ResponerClubName.Length != 0) hash ^= ResponerClubName.GetHashCode();
      if (IsClubFight != false) hash ^= IsClubFight.GetHashCode();
      if (InviterNation.Length != 0) hash ^= InviterNation.GetHashCode();
      if (ResponerNation.Length != 0) hash ^= ResponerNation.GetHashCode();
      if (appearances_ != null) hash ^= Appearances.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (InviterId != 0) {
        // Tag 8 is field 1 shifted left three bits with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteUInt32(InviterId);
      }
      if (InviterHeadIcon.Length != 0) {
        // Tag 18 is field 2 with wire type 2 (length-delimited), the wire type used for every
        // string and nested message here: 26, 50, 98, 106, 114 and 122 follow the same pattern.
        output.WriteRawTag(18);
        output.WriteString(InviterHeadIcon);
      }
      if (InviterName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(InviterName);
      }
      if (SendTime != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(SendTime);
      }
      if (Sucess != false) {
        output.WriteRawTag(40);
        output.WriteBool(Sucess);
      }
      if (MessageId.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(MessageId);
      }
      if (InviterLeagueLv != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(InviterLeagueLv);
      }
      if (inviteFightGameState_ != null) {
        // Tag 66 is field 8 with wire type 2; WriteMessage writes the nested message's length
        // before its bytes.
        output.WriteRawTag(66);
        output.WriteMessage(InviteFightGameState);
      }
      if (ResponseUserId != 0) {
        output.WriteRawTag(72);
        output.WriteUInt32(ResponseUserId);
      }
      if (Error != 0) {
        output.WriteRawTag(80);
        output.WriteEnum((int) Error);
      }
      if (ResponerFans != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(ResponerFans);
      }
      if (ResponerName.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(ResponerName);
      }
      if (ResponerHeadIcon.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(ResponerHeadIcon);
      }
      if (InviterClubName.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(InviterClubName);
      }
      if (ResponerClubName.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(ResponerClubName);
      }
      if (IsClubFight != false) {
        // Field 16 with wire type 0 gives 128, which needs two varint bytes, 128 then 1. This is
        // the first tag here longer than one byte.
        output.WriteRawTag(128, 1);
        output.WriteBool(IsClubFight);
      }
      if (InviterNation.Length != 0) {
        // Field 17 with wire type 2 gives 138, encoded as 138, 1; field 18 gives 146 and field 19
        // gives 154 in the same way.
        output.WriteRawTag(138, 1);
        output.WriteString(InviterNation);
      }
      if (ResponerNation.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(ResponerNation);
      }
      if (appearances_ != null) {
        // Appearances is length-prefixed like the game state, but it needs a two-byte tag because
        // its field number is 19.
        output.WriteRawTag(154, 1);
        output.WriteMessage(Appearances);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each term must follow the matching write condition in WriteTo, because any mismatch gives
      // a size that differs from the bytes actually written.
      int size = 0;
      if (InviterId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(InviterId);
      }
      if (InviterHeadIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(InviterHeadIcon);
      }
      if (InviterName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(InviterName);
      }
      if (SendTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SendTime);
      }
      if (Sucess != false) {
        // A bool is always one varint byte, so a true value costs exactly 1 tag byte plus 1 value
        // byte.
        size += 1 + 1;
      }
      if (MessageId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MessageId);
      }
      if (InviterLeagueLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(InviterLeagueLv);
      }
      if (inviteFightGameState_ != null) {
        // ComputeMessageSize counts the nested length prefix as well as the body, matching what
        // WriteMessage emits.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(InviteFightGameState);
      }
      if (ResponseUserId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ResponseUserId);
      }
      if (Error != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Error);
      }
      if (ResponerFans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ResponerFans);
      }
      if (ResponerName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ResponerName);
      }
      if (ResponerHeadIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ResponerHeadIcon);
      }
      if (InviterClubName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(InviterClubName);
      }
      if (ResponerClubName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ResponerClubName);
      }
      if (IsClubFight != false) {
        // Field 16's two-byte tag plus one byte for the bool gives 3.
        size += 2 + 1;
      }
      if (InviterNation.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(InviterNation);
      }
      if (ResponerNation.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ResponerNation);
      }
      if (appearances_ != null) {
        // A two-byte tag plus the nested size with its length prefix; for an empty non-null
        // Appearances this is 2 + 1 = 3.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Appearances);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(InviteFightMsg other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Scalars and strings overwrite only when the source holds a non-default value, so a merge
      // can set fields but never reset them to 0, false or an empty string.
      if (other.InviterId != 0) {
        InviterId = other.InviterId;
      }
      if (other.InviterHeadIcon.Length != 0) {
        InviterHeadIcon = other.InviterHeadIcon;
      }
      if (other.InviterName.Length != 0) {
        InviterName = other.InviterName;
      }
      if (other.SendTime != 0L) {
        SendTime = other.SendTime;
      }
      if (other.Sucess != false) {
        Sucess = other.Sucess;
      }
      if (other.MessageId.Length != 0) {
        MessageId = other.MessageId;
      }
      if (other.InviterLeagueLv != 0) {
        InviterLeagueLv = other.InviterLeagueLv;
      }
      // Nested messages are merged field by field rather than replaced. A missing target is first
      // created empty, so the values from both sides are combined.
      if (other.inviteFightGameState_ != null) {
        if (inviteFightGameState_ == null) {
          inviteFightGameState_ = new global::Pk2Proto.IniviteFightGameState();
        }
        InviteFightGameState.MergeFrom(other.InviteFightGameState);
      }
      if (other.ResponseUserId != 0) {
        ResponseUserId = other.ResponseUserId;
      }
      if (other.Error != 0) {
        Error = other.Error;
      }
      if (other.ResponerFans != 0) {
        ResponerFans = other.ResponerFans;
      }
      if (other.ResponerName.Length != 0) {
        ResponerName = other.ResponerName;
      }
      if (other.ResponerHeadIcon.Length != 0) {
        ResponerHeadIcon = other.ResponerHeadIcon;
      }
      if (other.InviterClubName.Length != 0) {
        InviterClubName = other.InviterClubName;
      }
      if (other.ResponerClubName.Length != 0) {
        ResponerClubName = other.ResponerClubName;
      }
      if (other.IsClubFight != false) {
        IsClubFight = other.IsClubFight;
      }
      if (other.InviterNation.Length != 0) {
        InviterNation = other.InviterNation;
      }
      if (other.ResponerNation.Length != 0) {
        ResponerNation = other.ResponerNation;
      }
      if (other.appearances_ != null) {
        if (appearances_ == null) {
          appearances_ = new global::Pk2Proto.EquipedAppearanceData();
        }
        Appearances.MergeFrom(other.Appearances);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input or the current length limit runs out, and that ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped and discarded, so they do not survive a decode and re-encode.
          default:
            input.SkipLastField();
            break;
          case 8: {
            InviterId = input.ReadUInt32();
            break;
          }
          case 18: {
            InviterHeadIcon = input.ReadString();
            break;
          }
          case 26: {
            InviterName = input.ReadString();
            break;
          }
          case 32: {
            SendTime = input.ReadInt64();
            break;
          }
          case 40: {
            Sucess = input.ReadBool();
            break;
          }
          case 50: {
            MessageId = input.ReadString();
            break;
          }
          case 56: {
            InviterLeagueLv = input.ReadUInt32();
            break;
          }
          case 66: {
            // If field 8 appears more than once, each occurrence is merged into the same instance
            // instead of replacing the earlier one, and the existing instance is reused when this
            // method merges into a message that already has one.
            if (inviteFightGameState_ == null) {
              inviteFightGameState_ = new global::Pk2Proto.IniviteFightGameState();
            }
            input.ReadMessage(inviteFightGameState_);
            break;
          }
          case 72: {
            ResponseUserId = input.ReadUInt32();
            break;
          }
          case 80: {
            // Stored directly in the backing field without a range check, so an unknown error
            // number is kept as a raw enum value.
            error_ = (global::Pk2Proto.InviteFightError) input.ReadEnum();
            break;
          }
          case 88: {
            ResponerFans = input.ReadUInt32();
            break;
          }
          case 98: {
            ResponerName = input.ReadString();
            break;
          }
          case 106: {
            ResponerHeadIcon = input.ReadString();
            break;
          }
          case 114: {
            InviterClubName = input.ReadString();
            break;
          }
          case 122: {
            ResponerClubName = input.ReadString();
            break;
          }
          // ReadTag returns the whole decoded varint tag, so field 16 arrives as 128, not as the
          // two separate bytes written by WriteTo.
          case 128: {
            IsClubFight = input.ReadBool();
            break;
          }
          case 138: {
            InviterNation = input.ReadString();
            break;
          }
          case 146: {
            ResponerNation = input.ReadString();
            break;
          }
          case 154: {
            // Repeated or pre-existing appearances data is merged into one instance, using the
            // same rule as the game state above.
            if (appearances_ == null) {
              appearances_ = new global::Pk2Proto.EquipedAppearanceData();
            }
            input.ReadMessage(appearances_);
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
