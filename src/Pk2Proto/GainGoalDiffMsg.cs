/*
 * A protobuf message holding five 32-bit counters and one 64-bit value, with its own equality,
 * hashing, size calculation, serialization and parsing over Google.Protobuf streams. A field that
 * equals zero is treated as absent: WriteTo leaves it out, CalculateSize counts nothing for it,
 * and GetHashCode and MergeFrom(GainGoalDiffMsg) ignore it. These four must stay in step whenever
 * a field is added or changed. Parsing goes through the shared Parser, which builds an empty
 * instance and fills it with MergeFrom(CodedInputStream). The setters do no range checking, so any
 * int or long value is stored as given.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  [global::echoserver.Attributes.MessageId(global::OPCODE_GAME.OpGainGoalDiff)]
  public sealed class GainGoalDiffMsg : pb::IMessage<GainGoalDiffMsg> {
    /// <summary>
    /// The factory returns a new instance for every parse, so the one static parser carries no
    /// state from one message to the next.
    /// </summary>
    private static readonly pb::MessageParser<GainGoalDiffMsg> _parser = new pb::MessageParser<GainGoalDiffMsg>(() => new GainGoalDiffMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GainGoalDiffMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GainGoalDiffMsg(GainGoalDiffMsg other) : this() {
      gainedBallCount_ = other.gainedBallCount_;
      stadiumLv_ = other.stadiumLv_;
      goalDiffCount_ = other.goalDiffCount_;
      ownedCount_ = other.ownedCount_;
      todayCanGainedCount_ = other.todayCanGainedCount_;
      nextTime_ = other.nextTime_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GainGoalDiffMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by its position in the generated file's message list, so this
      // index must match the order of that list.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[90]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GainGoalDiffMsg Clone() {
      return new GainGoalDiffMsg(this);
    }

    /// <summary>Field number for the "gained_ball_count" field.</summary>
    public const int GainedBallCountFieldNumber = 1;
    private int gainedBallCount_;
    /// <summary>
    /// 공 100개 얻었으면 값이 100
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GainedBallCount {
      get { return gainedBallCount_; }
      set {
        gainedBallCount_ = value;
      }
    }

    /// <summary>Field number for the "stadium_lv" field.</summary>
    public const int StadiumLvFieldNumber = 2;
    private int stadiumLv_;
    /// <summary>
    /// 현재 구단 레벨
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StadiumLv {
      get { return stadiumLv_; }
      set {
        stadiumLv_ = value;
      }
    }

    /// <summary>Field number for the "goal_diff_count" field.</summary>
    public const int GoalDiffCountFieldNumber = 3;
    private int goalDiffCount_;
    /// <summary>
    /// 현재 골득실 수
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GoalDiffCount {
      get { return goalDiffCount_; }
      set {
        goalDiffCount_ = value;
      }
    }

    /// <summary>Field number for the "owned_count" field.</summary>
    public const int OwnedCountFieldNumber = 4;
    private int ownedCount_;
    /// <summary>
    /// 현재 소유한 갯수
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int OwnedCount {
      get { return ownedCount_; }
      set {
        ownedCount_ = value;
      }
    }

    /// <summary>Field number for the "today_can_gained_count" field.</summary>
    public const int TodayCanGainedCountFieldNumber = 5;
    private int todayCanGainedCount_;
    /// <summary>
    /// 오늘 획득 가능한 갯수
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TodayCanGainedCount {
      get { return todayCanGainedCount_; }
      set {
        todayCanGainedCount_ = value;
      }
    }

    /// <summary>Field number for the "next_time" field.</summary>
    public const int NextTimeFieldNumber = 6;
    private long nextTime_;
    /// <summary>
    /// 다음 획득 가능 시간
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long NextTime {
      get { return nextTime_; }
      set {
        nextTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // An argument that is not a GainGoalDiffMsg becomes null through the as cast, so it compares
      // unequal.
      return Equals(other as GainGoalDiffMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GainGoalDiffMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GainedBallCount != other.GainedBallCount) return false;
      if (StadiumLv != other.StadiumLv) return false;
      if (GoalDiffCount != other.GoalDiffCount) return false;
      if (OwnedCount != other.OwnedCount) return false;
      if (TodayCanGainedCount != other.TodayCanGainedCount) return false;
      if (NextTime != other.NextTime) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in only nonzero fields, so a message with every field zero
      // hashes to 1. Equals compares exactly these six values, so two instances it calls equal
      // always get the same hash.
      int hash = 1;
      if (GainedBallCount != 0) hash ^= GainedBallCount.GetHashCode();
      if (StadiumLv != 0) hash ^= StadiumLv.GetHashCode();
      if (GoalDiffCount != 0) hash ^= GoalDiffCount.GetHashCode();
      if (OwnedCount != 0) hash ^= OwnedCount.GetHashCode();
      if (TodayCanGainedCount != 0) hash ^= TodayCanGainedCount.GetHashCode();
      if (NextTime != 0L) hash ^= NextTime.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag is the field number shifted left by three, with wire type 0 (varint) in the low
      // three bits. Field 1 gives 8 and field 6 gives 48. Zero fields are skipped, so a message
      // left at its defaults writes no bytes.
      if (GainedBallCount != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(GainedBallCount);
      }
      if (StadiumLv != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(StadiumLv);
      }
      if (GoalDiffCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(GoalDiffCount);
      }
      if (OwnedCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(OwnedCount);
      }
      if (TodayCanGainedCount != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(TodayCanGainedCount);
      }
      if (NextTime != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(NextTime);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GainedBallCount != 0) {
        // Each present field costs one tag byte plus the length of its varint. For example,
        // GainedBallCount = 100 gives 1 + 1 = 2 bytes. A negative int32 is sign-extended to 64
        // bits and takes 10 varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GainedBallCount);
      }
      if (StadiumLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StadiumLv);
      }
      if (GoalDiffCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoalDiffCount);
      }
      if (OwnedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OwnedCount);
      }
      if (TodayCanGainedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayCanGainedCount);
      }
      if (NextTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(NextTime);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GainGoalDiffMsg other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only nonzero values overwrite, so a merge can never reset a field to zero. A value already
      // set here survives a merge from a message where that field is zero.
      if (other.GainedBallCount != 0) {
        GainedBallCount = other.GainedBallCount;
      }
      if (other.StadiumLv != 0) {
        StadiumLv = other.StadiumLv;
      }
      if (other.GoalDiffCount != 0) {
        GoalDiffCount = other.GoalDiffCount;
      }
      if (other.OwnedCount != 0) {
        OwnedCount = other.OwnedCount;
      }
      if (other.TodayCanGainedCount != 0) {
        TodayCanGainedCount = other.TodayCanGainedCount;
      }
      if (other.NextTime != 0L) {
        NextTime = other.NextTime;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If the same tag appears
      // twice, the later value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags for other field numbers, or for these fields with a different wire type, are
            // skipped rather than rejected. Such data is dropped, not kept on the message.
            input.SkipLastField();
            break;
          case 8: {
            GainedBallCount = input.ReadInt32();
            break;
          }
          case 16: {
            StadiumLv = input.ReadInt32();
            break;
          }
          case 24: {
            GoalDiffCount = input.ReadInt32();
            break;
          }
          case 32: {
            OwnedCount = input.ReadInt32();
            break;
          }
          case 40: {
            TodayCanGainedCount = input.ReadInt32();
            break;
          }
          case 48: {
            // Read as an int64 varint to match WriteInt64 and ComputeInt64Size.
            NextTime = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

}
