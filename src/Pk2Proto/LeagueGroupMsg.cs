/*
 * A protobuf message for one league group: current, previous and highest league levels, fan and
 * placement numbers, a settle countdown, and a list of same-group player records. An instance
 * starts empty and is filled through the setters, through MergeFrom with another instance, or
 * through MergeFrom with a CodedInputStream. WriteTo serializes it, and CalculateSize returns the
 * byte count WriteTo will produce. A scalar field holding zero is never written and never copied
 * by a merge, so zero and absent look the same. The MessageId attribute tags the type with an
 * OPCODE_GAME value.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Pk2Proto {

  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpLeagueGroup)]
  public sealed class LeagueGroupMsg : pb::IMessage<LeagueGroupMsg>
      {
    /// <summary>
    /// One shared parser for all callers, and its factory lambda gives each parse a fresh empty
    /// message to merge into.
    /// </summary>
    private static readonly pb::MessageParser<LeagueGroupMsg> _parser = new pb::MessageParser<LeagueGroupMsg>(() => new LeagueGroupMsg());
    /// <summary>
    /// Tag 58 is field 7 shifted left by three and ORed with wire type 2 (length-delimited), that
    /// is 7*8+2; the codec uses it when it writes and reads each player record.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pk2Proto.LeagueSameOfGroupPlayerData> _repeated_players_codec
        = pb::FieldCodec.ForMessage(58, global::Pk2Proto.LeagueSameOfGroupPlayerData.Parser);

    /// <summary>Field number for the "LeagueLv" field.</summary>
    public const int LeagueLvFieldNumber = 1;
    private uint leagueLv_;

    /// <summary>Field number for the "LastLeagueLv" field.</summary>
    public const int LastLeagueLvFieldNumber = 2;
    private uint lastLeagueLv_;

    /// <summary>Field number for the "LastFans" field.</summary>
    public const int LastFansFieldNumber = 3;
    private int lastFans_;

    /// <summary>Field number for the "LastPlace" field.</summary>
    public const int LastPlaceFieldNumber = 4;
    private int lastPlace_;

    /// <summary>Field number for the "CurrentPlace" field.</summary>
    public const int CurrentPlaceFieldNumber = 5;
    private int currentPlace_;

    /// <summary>Field number for the "RemainSettleTime" field.</summary>
    public const int RemainSettleTimeFieldNumber = 6;
    private int remainSettleTime_;

    /// <summary>Field number for the "Players" field.</summary>
    public const int PlayersFieldNumber = 7;
    /// <summary>
    /// Readonly and created at construction, so Players is never null; callers add and remove
    /// entries in place because the property has no setter.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pk2Proto.LeagueSameOfGroupPlayerData> players_ = new pbc::RepeatedField<global::Pk2Proto.LeagueSameOfGroupPlayerData>();

    /// <summary>Field number for the "LastLoginPlace" field.</summary>
    public const int LastLoginPlaceFieldNumber = 8;
    private int lastLoginPlace_;

    /// <summary>Field number for the "MaxLeagueLv" field.</summary>
    public const int MaxLeagueLvFieldNumber = 11;
    /// <summary>
    /// Field number 11 follows 8, so its tag in WriteTo and MergeFrom is 11*8+0 = 88.
    /// </summary>
    private uint maxLeagueLv_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueGroupMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueGroupMsg(LeagueGroupMsg other) : this() {
      leagueLv_ = other.leagueLv_;
      lastLeagueLv_ = other.lastLeagueLv_;
      lastFans_ = other.lastFans_;
      lastPlace_ = other.lastPlace_;
      currentPlace_ = other.currentPlace_;
      remainSettleTime_ = other.remainSettleTime_;
      // Cloning the list keeps the copy from sharing one RepeatedField with the source, so adding
      // to one list doesn't change the other.
      players_ = other.players_.Clone();
      lastLoginPlace_ = other.lastLoginPlace_;
      maxLeagueLv_ = other.maxLeagueLv_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LeagueGroupMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The index 186 selects this message's descriptor by its position in the reflection data's
      // message list.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[186]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeagueGroupMsg Clone() {
      return new LeagueGroupMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint LeagueLv {
      get { return leagueLv_; }
      set {
        leagueLv_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint LastLeagueLv {
      get { return lastLeagueLv_; }
      set {
        lastLeagueLv_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastFans {
      get { return lastFans_; }
      set {
        lastFans_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastPlace {
      get { return lastPlace_; }
      set {
        lastPlace_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentPlace {
      get { return currentPlace_; }
      set {
        currentPlace_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RemainSettleTime {
      get { return remainSettleTime_; }
      set {
        remainSettleTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pk2Proto.LeagueSameOfGroupPlayerData> Players {
      get { return players_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastLoginPlace {
      get { return lastLoginPlace_; }
      set {
        lastLoginPlace_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MaxLeagueLv {
      get { return maxLeagueLv_; }
      set {
        maxLeagueLv_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LeagueGroupMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LeagueGroupMsg other) {
      // A null argument, including one produced by the failed cast in Equals(object), compares
      // unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (LeagueLv != other.LeagueLv) return false;
      if (LastLeagueLv != other.LastLeagueLv) return false;
      if (LastFans != other.LastFans) return false;
      if (LastPlace != other.LastPlace) return false;
      if (CurrentPlace != other.CurrentPlace) return false;
      if (RemainSettleTime != other.RemainSettleTime) return false;
      // The repeated field compares its elements pairwise and in order, so the same players in a
      // different order are unequal.
      if(!players_.Equals(other.players_)) return false;
      if (LastLoginPlace != other.LastLoginPlace) return false;
      if (MaxLeagueLv != other.MaxLeagueLv) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Zero fields are skipped, which leaves an empty message with the hash 1 XORed with the
      // empty list's hash; equal messages still get equal hashes because Equals compares the same
      // fields.
      int hash = 1;
      if (LeagueLv != 0) hash ^= LeagueLv.GetHashCode();
      if (LastLeagueLv != 0) hash ^= LastLeagueLv.GetHashCode();
      if (LastFans != 0) hash ^= LastFans.GetHashCode();
      if (LastPlace != 0) hash ^= LastPlace.GetHashCode();
      if (CurrentPlace != 0) hash ^= CurrentPlace.GetHashCode();
      if (RemainSettleTime != 0) hash ^= RemainSettleTime.GetHashCode();
      hash ^= players_.GetHashCode();
      if (LastLoginPlace != 0) hash ^= LastLoginPlace.GetHashCode();
      if (MaxLeagueLv != 0) hash ^= MaxLeagueLv.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON diagnostic form, where default-valued fields are left out.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each raw tag is field number times 8 plus wire type 0 (varint), for example 8 for field 1
      // and 16 for field 2.
      if (LeagueLv != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(LeagueLv);
      }
      if (LastLeagueLv != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(LastLeagueLv);
      }
      // Int32 fields are plain varints, not zigzag, so a negative value costs ten bytes. LastFans
      // = -1 writes 1 tag byte plus 10 bytes, while LastFans = 300 writes 1 plus 2.
      if (LastFans != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(LastFans);
      }
      if (LastPlace != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(LastPlace);
      }
      if (CurrentPlace != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(CurrentPlace);
      }
      if (RemainSettleTime != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(RemainSettleTime);
      }
      // The list writes each element as tag 58, a length prefix, and the element bytes, and it
      // writes nothing when empty. This call sits between fields 6 and 8, so fields go out in
      // number order.
      players_.WriteTo(output, _repeated_players_codec);
      if (LastLoginPlace != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(LastLoginPlace);
      }
      if (MaxLeagueLv != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(MaxLeagueLv);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (LeagueLv != 0) {
        // Every tag here is below 128, so each tag takes one byte, which is the 1 added before the
        // value's varint size.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LeagueLv);
      }
      if (LastLeagueLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LastLeagueLv);
      }
      if (LastFans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastFans);
      }
      if (LastPlace != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastPlace);
      }
      if (CurrentPlace != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentPlace);
      }
      if (RemainSettleTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RemainSettleTime);
      }
      // The codec counts each element's tag, length prefix and body. This has to match WriteTo
      // exactly, or callers that size a buffer first will get a different byte count from what is
      // written.
      size += players_.CalculateSize(_repeated_players_codec);
      if (LastLoginPlace != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastLoginPlace);
      }
      if (MaxLeagueLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MaxLeagueLv);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LeagueGroupMsg other) {
      // A null source leaves this message unchanged rather than throwing.
      if (other == null) {
        return;
      }
      // Only nonzero values from the source overwrite. A source with LeagueLv 0 can't reset a
      // current LeagueLv of 5 to zero.
      if (other.LeagueLv != 0) {
        LeagueLv = other.LeagueLv;
      }
      if (other.LastLeagueLv != 0) {
        LastLeagueLv = other.LastLeagueLv;
      }
      if (other.LastFans != 0) {
        LastFans = other.LastFans;
      }
      if (other.LastPlace != 0) {
        LastPlace = other.LastPlace;
      }
      if (other.CurrentPlace != 0) {
        CurrentPlace = other.CurrentPlace;
      }
      if (other.RemainSettleTime != 0) {
        RemainSettleTime = other.RemainSettleTime;
      }
      // Players are appended, not replaced. Merging a source with 3 players into a message with 2
      // leaves 5.
      players_.Add(other.players_);
      if (other.LastLoginPlace != 0) {
        LastLoginPlace = other.LastLoginPlace;
      }
      if (other.MaxLeagueLv != 0) {
        MaxLeagueLv = other.MaxLeagueLv;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each pass reads one field.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // An unrecognized tag has its value skipped and is not kept, so writing the message
          // again drops it.
          default:
            input.SkipLastField();
            break;
          case 8: {
            // If a field appears more than once in the input, the last value read wins, because
            // each case simply assigns.
            LeagueLv = input.ReadUInt32();
            break;
          }
          case 16: {
            LastLeagueLv = input.ReadUInt32();
            break;
          }
          case 24: {
            LastFans = input.ReadInt32();
            break;
          }
          case 32: {
            LastPlace = input.ReadInt32();
            break;
          }
          case 40: {
            CurrentPlace = input.ReadInt32();
            break;
          }
          case 48: {
            RemainSettleTime = input.ReadInt32();
            break;
          }
          // Each occurrence of tag 58 adds records through the codec, so players spread across the
          // stream accumulate in the order read.
          case 58: {
            players_.AddEntriesFrom(input, _repeated_players_codec);
            break;
          }
          case 64: {
            LastLoginPlace = input.ReadInt32();
            break;
          }
          case 88: {
            // Tag 88 is field 11 as a varint, the one field number out of sequence with the
            // others.
            MaxLeagueLv = input.ReadUInt32();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
