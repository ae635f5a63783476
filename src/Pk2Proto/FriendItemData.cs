/*
 * Holds one friend-list entry as a protobuf message with three text fields, a boolean, a fan count
 * and a player id, and encodes and decodes it by hand. WriteTo, CalculateSize and
 * MergeFrom(CodedInputStream) must agree on the same tag bytes. Each tag is the field number
 * shifted left three bits plus the wire type. All three also leave out fields that hold their
 * default value. Equals, GetHashCode and merging from another instance follow the same rule,
 * treating an empty string, false or zero as unset. String setters reject null, so the Length
 * checks throughout need no null test.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// 好友列表信息
  /// </summary>
  public sealed class FriendItemData : pb::IMessage<FriendItemData>
  {
    /// <summary>
    /// The Parser property returns this one shared parser, which builds each instance through the
    /// parameterless constructor before merging input into it.
    /// </summary>
    private static readonly pb::MessageParser<FriendItemData> _parser = new pb::MessageParser<FriendItemData>(() => new FriendItemData());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FriendItemData() {
    }

    /// <summary>
    /// Copies all six fields directly; strings are immutable in .NET, so sharing their references
    /// still gives an independent copy.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FriendItemData(FriendItemData other) : this() {
      headIcon_ = other.headIcon_;
      nickname_ = other.nickname_;
      flag_ = other.flag_;
      nation_ = other.nation_;
      fans_ = other.fans_;
      playerid_ = other.playerid_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FriendItemData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the type up by its position in the game-wide descriptor's message list, so this
      // index has to match where the type sits in that list.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[267]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FriendItemData Clone() {
      return new FriendItemData(this);
    }

    /// <summary>Field number for the "headIcon" field.</summary>
    public const int HeadIconFieldNumber = 1;
    private string headIcon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HeadIcon {
      get { return headIcon_; }
      set {
        // Throws on null, so callers clear a string field by assigning an empty string instead.
        headIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "nickname" field.</summary>
    public const int NicknameFieldNumber = 2;
    private string nickname_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nickname {
      get { return nickname_; }
      set {
        nickname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "flag" field.</summary>
    public const int FlagFieldNumber = 3;
    private bool flag_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Flag {
      get { return flag_; }
      set {
        flag_ = value;
      }
    }

    /// <summary>Field number for the "nation" field.</summary>
    public const int NationFieldNumber = 4;
    private string nation_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nation {
      get { return nation_; }
      set {
        nation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "fans" field.</summary>
    public const int FansFieldNumber = 5;
    private uint fans_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Fans {
      get { return fans_; }
      set {
        fans_ = value;
      }
    }

    /// <summary>Field number for the "Playerid" field.</summary>
    public const int PlayeridFieldNumber = 6;
    private uint playerid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Playerid {
      get { return playerid_; }
      set {
        playerid_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // An argument of any other type becomes null through the as cast and so compares unequal.
      return Equals(other as FriendItemData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FriendItemData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HeadIcon != other.HeadIcon) return false;
      if (Nickname != other.Nickname) return false;
      if (Flag != other.Flag) return false;
      if (Nation != other.Nation) return false;
      if (Fans != other.Fans) return false;
      if (Playerid != other.Playerid) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in only the fields that differ from their default, so two instances
      // that Equals calls equal always hash alike.
      int hash = 1;
      if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
      if (Nickname.Length != 0) hash ^= Nickname.GetHashCode();
      if (Flag != false) hash ^= Flag.GetHashCode();
      if (Nation.Length != 0) hash ^= Nation.GetHashCode();
      if (Fans != 0) hash ^= Fans.GetHashCode();
      if (Playerid != 0) hash ^= Playerid.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is the field number times 8 plus the wire type: HeadIcon gives 1*8+2 = 10
      // for length-delimited text, and Flag gives 3*8+0 = 24 for a varint. Default values are left
      // out of the output entirely.
      if (HeadIcon.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(HeadIcon);
      }
      if (Nickname.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Nickname);
      }
      if (Flag != false) {
        output.WriteRawTag(24);
        output.WriteBool(Flag);
      }
      if (Nation.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Nation);
      }
      if (Fans != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(Fans);
      }
      if (Playerid != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(Playerid);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Every tag here takes a single byte because all field numbers are below 16, which is the
      // leading 1 in each sum. String sizes include their length prefix, and a true bool takes one
      // varint byte.
      int size = 0;
      if (HeadIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HeadIcon);
      }
      if (Nickname.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nickname);
      }
      if (Flag != false) {
        size += 1 + 1;
      }
      if (Nation.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nation);
      }
      if (Fans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Fans);
      }
      if (Playerid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Playerid);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FriendItemData other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging can never reset a field back to empty, false
      // or zero.
      if (other.HeadIcon.Length != 0) {
        HeadIcon = other.HeadIcon;
      }
      if (other.Nickname.Length != 0) {
        Nickname = other.Nickname;
      }
      if (other.Flag != false) {
        Flag = other.Flag;
      }
      if (other.Nation.Length != 0) {
        Nation = other.Nation;
      }
      if (other.Fans != 0) {
        Fans = other.Fans;
      }
      if (other.Playerid != 0) {
        Playerid = other.Playerid;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If a field number appears
      // twice, the later value overwrites the earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags not listed below are skipped and their data dropped. This includes a known
            // field number arriving with a different wire type.
            input.SkipLastField();
            break;
          case 10: {
            HeadIcon = input.ReadString();
            break;
          }
          case 18: {
            Nickname = input.ReadString();
            break;
          }
          case 24: {
            Flag = input.ReadBool();
            break;
          }
          case 34: {
            Nation = input.ReadString();
            break;
          }
          case 40: {
            Fans = input.ReadUInt32();
            break;
          }
          case 48: {
            Playerid = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

}
