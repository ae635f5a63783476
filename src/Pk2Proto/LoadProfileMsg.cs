/*
 * Defines a protobuf message carrying an unsigned state, an optional PlayerData payload and an
 * unsigned data mask, with hand-written wire encoding, sizing, merging, equality and cloning. The
 * public TutorialType field is not part of any of these, so it never reaches the wire and never
 * affects Equals or GetHashCode. The Enumerator region adds a bitmask scheme over PLAYER_DATA
 * values. GenPPBitMask builds a mask, HaveSetData tests it, and SetPlayerData uses the mask to
 * copy chosen PlayerData fields into BasicData while reporting which ones it touched.
 */
using echoserver.Attributes;
using System;
using System.Collections.Generic;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace Pk2Proto {
  /// <summary>
  ///玩家角色信息
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpLoadProfile)]
  public sealed class LoadProfileMsg : pb::IMessage<LoadProfileMsg> {
    /// <summary>
    /// A single shared parser whose factory makes an empty LoadProfileMsg for each parse, which is
    /// then filled from the input.
    /// </summary>
    private static readonly pb::MessageParser<LoadProfileMsg> _parser = new pb::MessageParser<LoadProfileMsg>(() => new LoadProfileMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LoadProfileMsg() {
    }

    /// <summary>
    /// Copy constructor used by Clone. State and DataMask are copied by value. TutorialType is not
    /// copied, so a clone starts with its default.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LoadProfileMsg(LoadProfileMsg other) : this() {
      state_ = other.state_;
      // BasicData is cloned rather than shared, so later edits to the copy's nested PlayerData do
      // not reach the source message.
      BasicData = other.basicData_ != null ? other.BasicData.Clone() : null;
      dataMask_ = other.dataMask_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LoadProfileMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor at index 2 of the generated file descriptor, so that
      // index must match this message's position in the schema.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Returns a copy made through the copy constructor, with the same State, DataMask and
    /// BasicData depth as described there.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LoadProfileMsg Clone() {
      return new LoadProfileMsg(this);
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 1;
    private uint state_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    /// <summary>Field number for the "basicData" field.</summary>
    public const int BasicDataFieldNumber = 2;
    private global::Pk2Proto.PlayerData basicData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.PlayerData BasicData {
      get { return basicData_; }
      set {
        basicData_ = value;
      }
    }

    /// <summary>Field number for the "DataMask" field.</summary>
    public const int DataMaskFieldNumber = 3;
    private uint dataMask_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint DataMask {
      get { return dataMask_; }
      set {
        dataMask_ = value;
      }
    }

    /// <summary>
    /// A plain field outside the protobuf schema. It is not serialized, merged, cloned or compared.
    /// </summary>
    public E_TUTORIAL_TYPE TutorialType;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LoadProfileMsg);
    }

    /// <summary>
    /// Compares the three schema fields. BasicData is compared through object.Equals, so two nulls
    /// match and a null never matches a non-null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LoadProfileMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (State != other.State) return false;
      if (!object.Equals(BasicData, other.BasicData)) return false;
      if (DataMask != other.DataMask) return false;
      return true;
    }

    /// <summary>
    /// XORs the hashes of non-default fields onto a seed of 1, so an all-default message hashes to
    /// 1. This stays consistent with Equals, which also ignores TutorialType.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (State != 0) hash ^= State.GetHashCode();
      if (basicData_ != null) hash ^= BasicData.GetHashCode();
      if (DataMask != 0) hash ^= DataMask.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Proto3 style: fields holding their default (0 or null) are left out entirely, so a reader
    /// cannot tell an explicit zero from an absent field.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (State != 0) {
        // Each tag is (field number << 3) | wire type: 8 is field 1 varint, 20 would not fit, so
        // 18 is field 2 length-delimited, and 24 is field 3 varint.
        output.WriteRawTag(8);
        output.WriteUInt32(State);
      }
      if (basicData_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(BasicData);
      }
      if (DataMask != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(DataMask);
      }
    }

    /// <summary>
    /// Mirrors WriteTo field by field. Each present field costs one tag byte plus its varint or
    /// length-prefixed size, for example State = 300 gives 1 + 2 = 3 bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (State != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(State);
      }
      if (basicData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BasicData);
      }
      if (DataMask != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DataMask);
      }
      return size;
    }

    /// <summary>
    /// Overlays another message onto this one. A null argument is ignored, and non-zero scalars
    /// overwrite the current values while zero leaves them unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LoadProfileMsg other) {
      if (other == null) {
        return;
      }
      if (other.State != 0) {
        State = other.State;
      }
      // The nested message is merged field by field into the existing BasicData instead of
      // replacing it, creating an empty one first if needed.
      if (other.basicData_ != null) {
        if (basicData_ == null) {
          basicData_ = new global::Pk2Proto.PlayerData();
        }
        BasicData.MergeFrom(other.BasicData);
      }
      if (other.DataMask != 0) {
        DataMask = other.DataMask;
      }
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0, which marks the end of input. A field that repeats keeps
    /// its last scalar value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped and discarded, so fields this class does not know about are
          // lost on re-serialization.
          default:
            input.SkipLastField();
            break;
          case 8: {
            State = input.ReadUInt32();
            break;
          }
          case 18: {
            // Repeated occurrences of field 2 merge into the same PlayerData instance, following
            // protobuf's rule for embedded messages.
            if (basicData_ == null) {
              basicData_ = new global::Pk2Proto.PlayerData();
            }
            input.ReadMessage(basicData_);
            break;
          }
          case 24: {
            DataMask = input.ReadUInt32();
            break;
          }
        }
      }
    }

    #region Enumerator
    /// <summary>
    /// ORs in the bit at the enum's numeric value. For example, a member with value 3 sets bit 8,
    /// turning a mask of 0 into 8.
    /// </summary>
    public static void GenPPBitMask(ref uint mask, PLAYER_DATA playerProperty) {
      int ppFlag = 1 << (int)playerProperty;
      mask |= (uint)ppFlag;
    }

    /// <summary>
    /// Tests the bit at the enum's numeric value. With bm = 8, a member with value 3 gives true,
    /// while one with value 4 tests 16 and gives false.
    /// </summary>
    public bool HaveSetData(uint bm, PLAYER_DATA playerProperty) {
      int ppFlag = 1 << (int)playerProperty;
      return ((bm & ppFlag) != 0);
    }

    /// <summary>
    /// 根据掩码位设置PlayerData
    /// </summary>
    public List<PLAYER_DATA> SetPlayerData(PlayerData playerData, uint mask) {
      // Collects the flags this call reports back, in the order the blocks below run.
      List<PLAYER_DATA> ret = new List<PLAYER_DATA>();

      // Creates BasicData on first use so the copies below have a target. A null playerData throws
      // when its Id is read on the next line.
      BasicData = BasicData == null ? new PlayerData() : BasicData;
      // Id is copied on every call whatever the mask says, and it is never added to the returned
      // list.
      BasicData.Id = playerData.Id;
      if (HaveSetData(mask, PLAYER_DATA.PpNickname)) {
        if (BasicData.Nickname != playerData.Nickname) {

          ret.Add(PLAYER_DATA.PpNickname);
        }
        BasicData.Nickname = playerData.Nickname;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpPveEnergy)) {        
        if (BasicData.PveEnergy != playerData.PveEnergy) {
          ret.Add(PLAYER_DATA.PpPveEnergy);
        }
        BasicData.PveEnergy = playerData.PveEnergy;
      }
        
      if (HaveSetData(mask, PLAYER_DATA.PpNation)) {
        if (BasicData.Nation!=playerData.Nation) {
          ret.Add(PLAYER_DATA.PpNation);
        }
        BasicData.Nation = playerData.Nation;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpHeadicon)) {
        if (BasicData.HeadIcon != playerData.HeadIcon) {
          ret.Add(PLAYER_DATA.PpHeadicon);
        }
        BasicData.HeadIcon = playerData.HeadIcon;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpEnergy)) {

        if (BasicData.Energy != playerData.Energy) {
          ret.Add(PLAYER_DATA.PpEnergy);
        }
        BasicData.Energy = playerData.Energy;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpDailyAward)) {
        if (BasicData.DailyAwards != playerData.DailyAwards) {
          ret.Add(PLAYER_DATA.PpDailyAward);
        }
        BasicData.DailyAwards = playerData.DailyAwards;
      }

      // Equipment, costume and jersey blocks copy whenever their bit is set and always report
      // their flag, with no check for change first. The equipment list and jersey list are cleared
      // and refilled rather than merged.
      if (HaveSetData(mask, PLAYER_DATA.PpEquipments)) {
        BasicData.BaseAppearance = playerData.BaseAppearance;
        BasicData.EquipDatas.Clear();
        BasicData.EquipDatas.AddRange(playerData.EquipDatas);
        ret.Add(PLAYER_DATA.PpEquipments);
      }

      if (HaveSetData(mask, PLAYER_DATA.PpEquipedCostume)) {
        BasicData.EquipedCostume = playerData.EquipedCostume;
        ret.Add(PLAYER_DATA.PpEquipedCostume);
      }

      if (HaveSetData(mask, PLAYER_DATA.PpJerseys)) {        
        BasicData.EquipedJersey.Clear();
        BasicData.EquipedJersey.AddRange(playerData.EquipedJersey);
        ret.Add(PLAYER_DATA.PpJerseys);
      }

      if (HaveSetData(mask, PLAYER_DATA.PpFacebookid)) {
        if (BasicData.FacebookId != playerData.FacebookId) {
          ret.Add(PLAYER_DATA.PpFacebookid);
        }
        BasicData.FacebookId = playerData.FacebookId;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpFans)) {
        if (BasicData.Fans != playerData.Fans) {
          ret.Add(PLAYER_DATA.PpFans);
        }
        BasicData.Fans = playerData.Fans;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpIsRobot)) {
        if (BasicData.IsRobot != playerData.IsRobot) {
          ret.Add(PLAYER_DATA.PpIsRobot);
        }
        BasicData.IsRobot = playerData.IsRobot;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpGender)) {
        if (BasicData.Gender != playerData.Gender) {
          ret.Add(PLAYER_DATA.PpGender);
        }
        BasicData.Gender = playerData.Gender;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpCoin)) {
        if (BasicData.CoinCount != playerData.CoinCount) {
          ret.Add(PLAYER_DATA.PpCoin);
        }
        BasicData.CoinCount = playerData.CoinCount;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpDiamond)) {
        if (BasicData.Diamond != playerData.Diamond) {
          ret.Add(PLAYER_DATA.PpDiamond);
        }
        BasicData.Diamond = playerData.Diamond;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpEnergyDaoju)) {
        if (BasicData.EnergyDaoju != playerData.EnergyDaoju) {
          ret.Add(PLAYER_DATA.PpEnergyDaoju);
        }
        BasicData.EnergyDaoju = playerData.EnergyDaoju;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpPingLevel)) {
        // PingLevel is reported, and copied, only when PingLevel or IsOnline differs from the
        // current values.
        if (BasicData.PingLevel != playerData.PingLevel || BasicData.IsOnline != playerData.IsOnline) {
          ret.Add(PLAYER_DATA.PpPingLevel);

          BasicData.PingLevel = playerData.PingLevel;
          BasicData.IsOnline = playerData.IsOnline;
        }
        // IsOnline is copied whenever the bit is set, even when nothing changed and no flag was
        // added.
        BasicData.IsOnline = playerData.IsOnline;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpEnergyRemainTime)) {
        if (BasicData.EnergyRemainTime != playerData.EnergyRemainTime) {
          ret.Add(PLAYER_DATA.PpEnergyRemainTime);
        }
        BasicData.EnergyRemainTime = playerData.EnergyRemainTime;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpLastCartasLevelid)) {
        if (BasicData.LastCartasLevelId != playerData.LastCartasLevelId) {
          ret.Add(PLAYER_DATA.PpLastCartasLevelid);
        }
        BasicData.LastCartasLevelId = playerData.LastCartasLevelId;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpCurrentCartasLevelid)) {
        if (BasicData.CurrentCartaslevelId != playerData.CurrentCartaslevelId) {
          ret.Add(PLAYER_DATA.PpCurrentCartasLevelid);
        }
        BasicData.CurrentCartaslevelId = playerData.CurrentCartaslevelId;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpAttributes)) {
        if (BasicData.Attributes != playerData.Attributes) {
          ret.Add(PLAYER_DATA.PpAttributes);          
        }
        BasicData.Attributes = playerData.Attributes;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpGooglegamesid)) {
        if (BasicData.GooglegamesId != playerData.GooglegamesId) {
          ret.Add(PLAYER_DATA.PpGooglegamesid);
        }
        BasicData.GooglegamesId = playerData.GooglegamesId;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpGamecenterid)) {
        if (BasicData.GamecenterId != playerData.GamecenterId) {
          ret.Add(PLAYER_DATA.PpGamecenterid);
        }
        BasicData.GamecenterId = playerData.GamecenterId;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpNation)) {
        if (BasicData.Nation != playerData.Nation) {
          ret.Add(PLAYER_DATA.PpNation);
        }
        BasicData.Nation = playerData.Nation;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpChangleRemainTimes)) {
        if (BasicData.ChangleRemainTimes != playerData.ChangleRemainTimes) {
          ret.Add(PLAYER_DATA.PpChangleRemainTimes);
        }
        BasicData.ChangleRemainTimes = playerData.ChangleRemainTimes;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpInviteFightTimes)) {
        if (BasicData.InviteFightRemainTimes != playerData.InviteFightRemainTimes) {
          ret.Add(PLAYER_DATA.PpInviteFightTimes);
        }
        BasicData.InviteFightRemainTimes = playerData.InviteFightRemainTimes;
      }

      if (HaveSetData(mask, PLAYER_DATA.PpStaiumLv)) {
        if (BasicData.StadiumLv != playerData.StadiumLv) {
          ret.Add(PLAYER_DATA.PpStaiumLv);
        }
        BasicData.StadiumLv = playerData.StadiumLv;
      }

        // Returns the reported flags. The list is empty when no masked field differed and none of
        // the always-reported bits were set.
        return ret;
    }
    #endregion
  }
}
