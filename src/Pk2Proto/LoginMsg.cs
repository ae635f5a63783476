/*
 * Defines the login message that the game protocol serialises with Google.Protobuf, carrying
 * account identity, device and push details, and a login state and error code. The class holds one
 * private field per protobuf field. Public properties guard those fields, and WriteTo,
 * CalculateSize and the two MergeFrom overloads turn them into wire bytes and back. Parser builds
 * an empty instance and fills it through MergeFrom(CodedInputStream), so that overload is the only
 * decoding path. Every field follows proto3 rules: a value equal to its default is never written,
 * is skipped in hashing and is never copied by MergeFrom(LoginMsg).
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Pk2Proto {

  /// <summary>
  /// The MessageId attribute pairs this message type with the OpLogin value of OPCODE_GAME.
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpLogin)]
  public sealed class LoginMsg : pb::IMessage<LoginMsg>, pb::IMessage, global::System.IEquatable<LoginMsg>, pb::IDeepCloneable<LoginMsg> {
    /// <summary>
    /// The factory passed here yields a blank LoginMsg with every field at its default. The parser
    /// then feeds the incoming bytes to MergeFrom(CodedInputStream) on that blank instance.
    /// </summary>
    private static readonly pb::MessageParser<LoginMsg> _parser = new pb::MessageParser<LoginMsg>(() => new LoginMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LoginMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects the second message type in GameReflection's descriptor list, so this index
      // must stay in step with the order in which messages are declared there.
      get { return GameReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LoginMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LoginMsg(LoginMsg other) : this() {
      type_ = other.type_;
      state_ = other.state_;
      id_ = other.id_;
      lang_ = other.lang_;
      name_ = other.name_;
      nickname_ = other.nickname_;
      gender_ = other.gender_;
      headIcon_ = other.headIcon_;
      error_ = other.error_;
      idKey_ = other.idKey_;
      deviceToken_ = other.deviceToken_;
      savedUUID_ = other.savedUUID_;
      deviceType_ = other.deviceType_;
      pushToken_ = other.pushToken_;
      pushPlatform_ = other.pushPlatform_;
      pushTimezone_ = other.pushTimezone_;
      isNewUser_ = other.isNewUser_;
      shootVersion_ = other.shootVersion_;
      gamecenterId_ = other.gamecenterId_;
      googlegamesId_ = other.googlegamesId_;
      isAutoSwitchAccount_ = other.isAutoSwitchAccount_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LoginMsg Clone() {
      return new LoginMsg(this);
    }

    /// <summary>
    /// Each field-number constant matches the tag used in WriteTo and MergeFrom. The tag is the
    /// field number shifted left by three, ORed with the wire type, so field 1 as a
    /// length-delimited string (wire type 2) gives 1 &lt;&lt; 3 | 2 = 10.
    /// </summary>
    public const int TypeFieldNumber = 1;
    /// <summary>
    /// String fields start as the empty string rather than null, which lets the Length checks in
    /// WriteTo, CalculateSize and GetHashCode run without null guards.
    /// </summary>
    private string type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Type {
      get { return type_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so string properties can never hold
        // null. Clearing a field means assigning "" instead.
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int StateFieldNumber = 2;
    /// <summary>
    /// An enum field defaults to its zero value, which counts as unset and is left out of the
    /// encoded output.
    /// </summary>
    private E_LOGIN_STATES state_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public E_LOGIN_STATES State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    public const int IdFieldNumber = 3;
    private uint id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public const int LangFieldNumber = 4;
    private string lang_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Lang {
      get { return lang_; }
      set {
        lang_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int NameFieldNumber = 5;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int NicknameFieldNumber = 6;
    private string nickname_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nickname {
      get { return nickname_; }
      set {
        nickname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int GenderFieldNumber = 7;
    private string gender_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Gender {
      get { return gender_; }
      set {
        gender_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int HeadIconFieldNumber = 8;
    private string headIcon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HeadIcon {
      get { return headIcon_; }
      set {
        headIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ErrorFieldNumber = 9;
    private E_LOGIN_ERROR error_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public E_LOGIN_ERROR Error {
      get { return error_; }
      set {
        error_ = value;
      }
    }

    public const int IdKeyFieldNumber = 10;
    /// <summary>
    /// Starts as ByteString.Empty so IdKey.Length is always readable. A replacement must also be
    /// non-null because of the setter check.
    /// </summary>
    private pb::ByteString idKey_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString IdKey {
      get { return idKey_; }
      set {
        idKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int DeviceTokenFieldNumber = 11;
    private string deviceToken_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DeviceToken {
      get { return deviceToken_; }
      set {
        deviceToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int SavedUUIDFieldNumber = 12;
    private string savedUUID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SavedUUID {
      get { return savedUUID_; }
      set {
        savedUUID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int DeviceTypeFieldNumber = 13;
    private string deviceType_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DeviceType {
      get { return deviceType_; }
      set {
        deviceType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int PushTokenFieldNumber = 14;
    private string pushToken_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PushToken {
      get { return pushToken_; }
      set {
        pushToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int PushPlatformFieldNumber = 15;
    private string pushPlatform_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PushPlatform {
      get { return pushPlatform_; }
      set {
        pushPlatform_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int PushTimezoneFieldNumber = 16;
    /// <summary>
    /// PushTimezone is unsigned, so any offset it represents has to be encoded by the caller into a
    /// non-negative number.
    /// </summary>
    private uint pushTimezone_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint PushTimezone {
      get { return pushTimezone_; }
      set {
        pushTimezone_ = value;
      }
    }

    public const int IsNewUserFieldNumber = 17;
    private bool isNewUser_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsNewUser {
      get { return isNewUser_; }
      set {
        isNewUser_ = value;
      }
    }

    public const int ShootVersionFieldNumber = 18;
    private uint shootVersion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ShootVersion {
      get { return shootVersion_; }
      set {
        shootVersion_ = value;
      }
    }

    public const int GamecenterIdFieldNumber = 19;
    private string gamecenterId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GamecenterId {
      get { return gamecenterId_; }
      set {
        gamecenterId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int GooglegamesIdFieldNumber = 20;
    private string googlegamesId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GooglegamesId {
      get { return googlegamesId_; }
      set {
        googlegamesId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int IsAutoSwitchAccountFieldNumber = 21;
    private bool isAutoSwitchAccount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsAutoSwitchAccount {
      get { return isAutoSwitchAccount_; }
      set {
        isAutoSwitchAccount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any object that is not a LoginMsg, and the typed overload then
      // returns false.
      return Equals(other as LoginMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LoginMsg other) {
      // A null argument is never equal. The reference check that follows short-circuits comparing
      // an instance with itself.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      if (State != other.State) return false;
      if (Id != other.Id) return false;
      if (Lang != other.Lang) return false;
      if (Name != other.Name) return false;
      if (Nickname != other.Nickname) return false;
      if (Gender != other.Gender) return false;
      if (HeadIcon != other.HeadIcon) return false;
      if (Error != other.Error) return false;
      // ByteString overloads != to compare contents, so two keys with the same bytes count as
      // equal even when they are different objects.
      if (IdKey != other.IdKey) return false;
      if (DeviceToken != other.DeviceToken) return false;
      if (SavedUUID != other.SavedUUID) return false;
      if (DeviceType != other.DeviceType) return false;
      if (PushToken != other.PushToken) return false;
      if (PushPlatform != other.PushPlatform) return false;
      if (PushTimezone != other.PushTimezone) return false;
      if (IsNewUser != other.IsNewUser) return false;
      if (ShootVersion != other.ShootVersion) return false;
      if (GamecenterId != other.GamecenterId) return false;
      if (GooglegamesId != other.GooglegamesId) return false;
      if (IsAutoSwitchAccount != other.IsAutoSwitchAccount) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default. Defaults add
      // nothing, so a fresh message hashes to 1 and equal messages always give equal hashes, as
      // Equals requires.
      int hash = 1;
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (State != 0) hash ^= State.GetHashCode();
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Lang.Length != 0) hash ^= Lang.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Nickname.Length != 0) hash ^= Nickname.GetHashCode();
      if (Gender.Length != 0) hash ^= Gender.GetHashCode();
      if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
      if (Error != 0) hash ^= Error.GetHashCode();
      if (IdKey.Length != 0) hash ^= IdKey.GetHashCode();
      if (DeviceToken.Length != 0) hash ^= DeviceToken.GetHashCode();
      if (SavedUUID.Length != 0) hash ^= SavedUUID.GetHashCode();
      if (DeviceType.Length != 0) hash ^= DeviceType.GetHashCode();
      if (PushToken.Length != 0) hash ^= PushToken.GetHashCode();
      if (PushPlatform.Length != 0) hash ^= PushPlatform.GetHashCode();
      if (PushTimezone != 0) hash ^= PushTimezone.GetHashCode();
      if (IsNewUser != false) hash ^= IsNewUser.GetHashCode();
      if (ShootVersion != 0) hash ^= ShootVersion.GetHashCode();
      if (GamecenterId.Length != 0) hash ^= GamecenterId.GetHashCode();
      if (GooglegamesId.Length != 0) hash ^= GooglegamesId.GetHashCode();
      if (IsAutoSwitchAccount != false) hash ^= IsAutoSwitchAccount.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as diagnostic JSON through the library's formatter, meant for logs and
      // debugging, not for the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields at their default are not written at all. A reader that finds no tag for a field
      // leaves it at the same default, so the round trip loses nothing.
      if (Type.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      // Enums go out as their integer value, cast to int both for the zero test and for WriteEnum.
      if ((int) State != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) State);
      }
      if (Id != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(Id);
      }
      if (Lang.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Lang);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Name);
      }
      if (Nickname.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Nickname);
      }
      if (Gender.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Gender);
      }
      if (HeadIcon.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(HeadIcon);
      }
      if ((int) Error != 0) {
        output.WriteRawTag(72);
        output.WriteEnum((int) Error);
      }
      if (IdKey.Length != 0) {
        output.WriteRawTag(82);
        output.WriteBytes(IdKey);
      }
      if (DeviceToken.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(DeviceToken);
      }
      if (SavedUUID.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(SavedUUID);
      }
      if (DeviceType.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(DeviceType);
      }
      if (PushToken.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(PushToken);
      }
      if (PushPlatform.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(PushPlatform);
      }
      if (PushTimezone != 0) {
        // Fields 16 to 21 need a two-byte varint tag. For field 16 as a varint, (16 << 3) | 0 =
        // 128 is written as 0x80 then 0x01.
        output.WriteRawTag(128, 1);
        output.WriteUInt32(PushTimezone);
      }
      if (IsNewUser != false) {
        output.WriteRawTag(136, 1);
        output.WriteBool(IsNewUser);
      }
      if (ShootVersion != 0) {
        output.WriteRawTag(144, 1);
        output.WriteUInt32(ShootVersion);
      }
      if (GamecenterId.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(GamecenterId);
      }
      if (GooglegamesId.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(GooglegamesId);
      }
      if (IsAutoSwitchAccount != false) {
        output.WriteRawTag(168, 1);
        output.WriteBool(IsAutoSwitchAccount);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must stay in step with WriteTo field by field, because callers that size a buffer or a
      // length prefix from this result expect exactly this many bytes to be written.
      int size = 0;
      if (Type.Length != 0) {
        // One byte covers the tag of fields 1 to 15. ComputeStringSize adds the length prefix to
        // the UTF-8 byte count, so Type = "en" costs 1 + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if ((int) State != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) State);
      }
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Lang.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Lang);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Nickname.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nickname);
      }
      if (Gender.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Gender);
      }
      if (HeadIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HeadIcon);
      }
      if ((int) Error != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Error);
      }
      if (IdKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(IdKey);
      }
      if (DeviceToken.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceToken);
      }
      if (SavedUUID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SavedUUID);
      }
      if (DeviceType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceType);
      }
      if (PushToken.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PushToken);
      }
      if (PushPlatform.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PushPlatform);
      }
      if (PushTimezone != 0) {
        // A two-byte tag plus the varint value. PushTimezone = 300 needs two varint bytes, giving
        // 2 + 2 = 4.
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(PushTimezone);
      }
      if (IsNewUser != false) {
        // A true bool always encodes as a single varint byte after its two-byte tag, so the size
        // is fixed at 3.
        size += 2 + 1;
      }
      if (ShootVersion != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ShootVersion);
      }
      if (GamecenterId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(GamecenterId);
      }
      if (GooglegamesId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(GooglegamesId);
      }
      if (IsAutoSwitchAccount != false) {
        size += 2 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LoginMsg other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values in other overwrite this instance. Merging therefore cannot reset a
      // field back to "", 0 or false, and fields that other leaves unset keep their current
      // values.
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.State != (E_LOGIN_STATES) 0) {
        State = other.State;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Lang.Length != 0) {
        Lang = other.Lang;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Nickname.Length != 0) {
        Nickname = other.Nickname;
      }
      if (other.Gender.Length != 0) {
        Gender = other.Gender;
      }
      if (other.HeadIcon.Length != 0) {
        HeadIcon = other.HeadIcon;
      }
      if (other.Error != (E_LOGIN_ERROR) 0) {
        Error = other.Error;
      }
      if (other.IdKey.Length != 0) {
        IdKey = other.IdKey;
      }
      if (other.DeviceToken.Length != 0) {
        DeviceToken = other.DeviceToken;
      }
      if (other.SavedUUID.Length != 0) {
        SavedUUID = other.SavedUUID;
      }
      if (other.DeviceType.Length != 0) {
        DeviceType = other.DeviceType;
      }
      if (other.PushToken.Length != 0) {
        PushToken = other.PushToken;
      }
      if (other.PushPlatform.Length != 0) {
        PushPlatform = other.PushPlatform;
      }
      if (other.PushTimezone != 0) {
        PushTimezone = other.PushTimezone;
      }
      if (other.IsNewUser != false) {
        IsNewUser = other.IsNewUser;
      }
      if (other.ShootVersion != 0) {
        ShootVersion = other.ShootVersion;
      }
      if (other.GamecenterId.Length != 0) {
        GamecenterId = other.GamecenterId;
      }
      if (other.GooglegamesId.Length != 0) {
        GooglegamesId = other.GooglegamesId;
      }
      if (other.IsAutoSwitchAccount != false) {
        IsAutoSwitchAccount = other.IsAutoSwitchAccount;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input is exhausted, which ends the loop. If a field appears
      // more than once, the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // A tag that matches no known field, or a known field with an unexpected wire type, is
            // skipped. Its data is not stored anywhere, so re-serialising drops it.
            input.SkipLastField();
            break;
          case 10: {
            Type = input.ReadString();
            break;
          }
          case 16: {
            // Enum values are cast straight from the wire integer into the private field, so a
            // number with no named member in E_LOGIN_STATES is kept as its raw value.
            state_ = (E_LOGIN_STATES) input.ReadEnum();
            break;
          }
          case 24: {
            Id = input.ReadUInt32();
            break;
          }
          case 34: {
            Lang = input.ReadString();
            break;
          }
          case 42: {
            Name = input.ReadString();
            break;
          }
          case 50: {
            Nickname = input.ReadString();
            break;
          }
          case 58: {
            Gender = input.ReadString();
            break;
          }
          case 66: {
            HeadIcon = input.ReadString();
            break;
          }
          case 72: {
            error_ = (E_LOGIN_ERROR) input.ReadEnum();
            break;
          }
          case 82: {
            IdKey = input.ReadBytes();
            break;
          }
          case 90: {
            DeviceToken = input.ReadString();
            break;
          }
          case 98: {
            SavedUUID = input.ReadString();
            break;
          }
          case 106: {
            DeviceType = input.ReadString();
            break;
          }
          case 114: {
            PushToken = input.ReadString();
            break;
          }
          case 122: {
            PushPlatform = input.ReadString();
            break;
          }
          // The decoded tag for field 16 is the single number 128, even though it occupies two
          // bytes on the wire.
          case 128: {
            PushTimezone = input.ReadUInt32();
            break;
          }
          case 136: {
            IsNewUser = input.ReadBool();
            break;
          }
          case 144: {
            ShootVersion = input.ReadUInt32();
            break;
          }
          case 154: {
            GamecenterId = input.ReadString();
            break;
          }
          case 162: {
            GooglegamesId = input.ReadString();
            break;
          }
          // Field 21 with wire type 0 gives (21 << 3) = 168. ReadBool treats any non-zero varint
          // as true.
          case 168: {
            IsAutoSwitchAccount = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}
