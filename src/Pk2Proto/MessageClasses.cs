/*
 * Defines four protobuf message types that carry chest counters and timers, chest-opening
 * requests, and chest-opening results, each implementing IMessage so the Google.Protobuf runtime
 * can parse, write, compare and copy it. Every class follows the same pattern: a static parser
 * creates a fresh instance, MergeFrom(CodedInputStream) fills fields from wire tags, WriteTo emits
 * only non-default fields in field-number order, and CalculateSize returns exactly the byte count
 * WriteTo will produce. Each class carries a MessageId opcode attribute and reads its descriptor
 * from a fixed index in GameReflection's message list, so both must stay in step with the schema.
 * All fields are value types, so copies never share state.
 */
using echoserver;
using echoserver.Attributes;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// 상자 개봉 횟수를 기록한 프로토
  /// </summary>
  [MessageId(OPCODE_GAME.OpChestRecord)]
  public sealed class ChestRecordMsg : pb::IMessage<ChestRecordMsg> {
    /// <summary>
    /// The parser calls this factory for each parse, so every parsed message starts from all-zero
    /// fields before MergeFrom(CodedInputStream) fills it.
    /// </summary>
    private static readonly pb::MessageParser<ChestRecordMsg> _parser = new pb::MessageParser<ChestRecordMsg>(() => new ChestRecordMsg());
    /// <summary>사전 광고 개봉 상자 개수</summary>
    public const int FreeOpenedCountFieldNumber = 1;
    /// <summary>
    /// Zero is both the default and the "not sent" value: a count of 0 is never written to the
    /// wire, so the receiver cannot tell 0 from absent.
    /// </summary>
    private int freeOpenedCount_;
    /// <summary>광고 상자 마지막 개봉 시간</summary>
    public const int FreeLastTimeFieldNumber = 2;
    /// <summary>
    /// Stored as long and written with WriteInt64, so this and the other long fields accept the
    /// full 64-bit range. The code does not fix a time unit.
    /// </summary>
    private long freeLastTime_;
    /// <summary>보유중인 광고 상자 개수</summary>
    public const int FreeOwnedCountFieldNumber = 3;
    private int freeOwnedCount_;
    /// <summary>rank 상자 guide_id</summary>
    public const int LeagueGoalDiffCountFieldNumber = 4;
    private int leagueGoalDiffCount_;
    /// <summary>rank 상자 다음 개봉 시간</summary>
    public const int LeagueNextTimeFieldNumber = 5;
    private long leagueNextTime_;
    /// <summary>rank 상자 오늘 획득 가능 개수</summary>
    public const int LeagueTodayCanGainedCountFieldNumber = 6;
    private int leagueTodayCanGainedCount_;
    /// <summary>자동으로 땅에 나타나는 상자 개봉 횟수 (처음 게임 시작 시 및 맵 이동 시 현재 맵에 소환된 상자 총 개수)</summary>
    public const int GuideOpenedCountFieldNumber = 7;
    private int guideOpenedCount_;
    /// <summary>서버에도 CHEST_GAIN_LIMIT_COUNT 제한을 둔다.</summary>
    public const int GainedCountFieldNumber = 8;
    private int gainedCount_;
    /// <summary>league 상자 내가 보유중</summary>
    public const int LeagueOwnedCountFieldNumber = 9;
    private int leagueOwnedCount_;
    /// <summary>광고 상자 owned count 리셋하기 위한 시간</summary>
    public const int NextResetFreeTimeFieldNumber = 10;
    /// <summary>
    /// This is the highest field number in the message (10). All ten numbers are at most 15, so
    /// each tag fits in one byte, which is why CalculateSize adds 1 per field.
    /// </summary>
    private long nextResetFreeTime_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChestRecordMsg() { }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChestRecordMsg(ChestRecordMsg other) : this() {
      freeOpenedCount_ = other.freeOpenedCount_;
      freeLastTime_ = other.freeLastTime_;
      freeOwnedCount_ = other.freeOwnedCount_;
      leagueGoalDiffCount_ = other.leagueGoalDiffCount_;
      leagueNextTime_ = other.leagueNextTime_;
      leagueTodayCanGainedCount_ = other.leagueTodayCanGainedCount_;
      guideOpenedCount_ = other.guideOpenedCount_;
      gainedCount_ = other.gainedCount_;
      leagueOwnedCount_ = other.leagueOwnedCount_;
      nextResetFreeTime_ = other.nextResetFreeTime_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ChestRecordMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 84 is this type's position in the reflection descriptor's message list. If messages
      // are reordered in the schema, this index must move with it, or reflection and JSON
      // formatting will describe the wrong type.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[84]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChestRecordMsg Clone() {
      // Clone is a full independent copy because every field is a value type; changing the clone
      // never affects this instance.
      return new ChestRecordMsg(this);
    }

    /// <summary>사전 광고 개봉 상자 개수</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FreeOpenedCount {
      // The setters do no validation. Negative counts are accepted and are legal on the wire, but
      // a negative int32 is sign-extended and costs 10 bytes as a varint.
      get { return freeOpenedCount_; }
      set {
        freeOpenedCount_ = value;
      }
    }

    /// <summary>광고 상자 마지막 개봉 시간</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long FreeLastTime {
      get { return freeLastTime_; }
      set {
        freeLastTime_ = value;
      }
    }

    /// <summary>보유중인 광고 상자 개수</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FreeOwnedCount {
      get { return freeOwnedCount_; }
      set {
        freeOwnedCount_ = value;
      }
    }

    /// <summary>rank 상자 guide_id</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LeagueGoalDiffCount {
      get { return leagueGoalDiffCount_; }
      set {
        leagueGoalDiffCount_ = value;
      }
    }

    /// <summary>rank 상자 다음 개봉 시간</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LeagueNextTime {
      get { return leagueNextTime_; }
      set {
        leagueNextTime_ = value;
      }
    }

    /// <summary>rank 상자 오늘 획득 가능 개수</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LeagueTodayCanGainedCount {
      get { return leagueTodayCanGainedCount_; }
      set {
        leagueTodayCanGainedCount_ = value;
      }
    }

    /// <summary>자동으로 땅에 나타나는 상자 개봉 횟수 (처음 게임 시작 시 및 맵 이동 시 현재 맵에 소환된 상자 총 개수)</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GuideOpenedCount {
      get { return guideOpenedCount_; }
      set {
        guideOpenedCount_ = value;
      }
    }

    /// <summary>서버에도 CHEST_GAIN_LIMIT_COUNT 제한을 둔다.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GainedCount {
      get { return gainedCount_; }
      set {
        gainedCount_ = value;
      }
    }

    /// <summary>league 상자 내가 보유중</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LeagueOwnedCount {
      get { return leagueOwnedCount_; }
      set {
        leagueOwnedCount_ = value;
      }
    }

    /// <summary>광고 상자 owned count 리셋하기 위한 시간</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long NextResetFreeTime {
      get { return nextResetFreeTime_; }
      set {
        nextResetFreeTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The 'as' cast turns a non-ChestRecordMsg argument into null, which the typed overload
      // answers with false.
      return Equals(other as ChestRecordMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ChestRecordMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The reference check is a shortcut; the field-by-field comparison below would also return
      // true for the same instance.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality is value equality over all ten fields. Two messages built separately with the
      // same counts compare equal.
      if (FreeOpenedCount != other.FreeOpenedCount) return false;
      if (FreeLastTime != other.FreeLastTime) return false;
      if (FreeOwnedCount != other.FreeOwnedCount) return false;
      if (LeagueGoalDiffCount != other.LeagueGoalDiffCount) return false;
      if (LeagueNextTime != other.LeagueNextTime) return false;
      if (LeagueTodayCanGainedCount != other.LeagueTodayCanGainedCount) return false;
      if (GuideOpenedCount != other.GuideOpenedCount) return false;
      if (GainedCount != other.GainedCount) return false;
      if (LeagueOwnedCount != other.LeagueOwnedCount) return false;
      if (NextResetFreeTime != other.NextResetFreeTime) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-zero field. Zero fields are skipped,
      // matching their absence on the wire, so equal messages always hash equal. XOR also means
      // two fields with the same hash cancel out, which only affects distribution, not
      // correctness.
      int hash = 1;
      if (FreeOpenedCount != 0) hash ^= FreeOpenedCount.GetHashCode();
      if (FreeLastTime != 0L) hash ^= FreeLastTime.GetHashCode();
      if (FreeOwnedCount != 0) hash ^= FreeOwnedCount.GetHashCode();
      if (LeagueGoalDiffCount != 0) hash ^= LeagueGoalDiffCount.GetHashCode();
      if (LeagueNextTime != 0L) hash ^= LeagueNextTime.GetHashCode();
      if (LeagueTodayCanGainedCount != 0) hash ^= LeagueTodayCanGainedCount.GetHashCode();
      if (GuideOpenedCount != 0) hash ^= GuideOpenedCount.GetHashCode();
      if (GainedCount != 0) hash ^= GainedCount.GetHashCode();
      if (LeagueOwnedCount != 0) hash ^= LeagueOwnedCount.GetHashCode();
      if (NextResetFreeTime != 0L) hash ^= NextResetFreeTime.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON diagnostic form; fields still at zero are left out of it.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 shifted left by three bits with wire type 0 (varint): (1 << 3) | 0 = 8.
      // Each later field follows the same rule, so field 2 uses 16, field 3 uses 24, and so on.
      if (FreeOpenedCount != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(FreeOpenedCount);
      }
      // Fields are written in ascending field-number order. Readers do not require this order, but
      // keeping it makes the output stable for equal messages.
      if (FreeLastTime != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(FreeLastTime);
      }
      if (FreeOwnedCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(FreeOwnedCount);
      }
      if (LeagueGoalDiffCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(LeagueGoalDiffCount);
      }
      if (LeagueNextTime != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(LeagueNextTime);
      }
      if (LeagueTodayCanGainedCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(LeagueTodayCanGainedCount);
      }
      if (GuideOpenedCount != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(GuideOpenedCount);
      }
      if (GainedCount != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(GainedCount);
      }
      if (LeagueOwnedCount != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(LeagueOwnedCount);
      }
      // Tag 80 = (10 << 3) | 0, the varint tag for field 10.
      if (NextResetFreeTime != 0L) {
        output.WriteRawTag(80);
        output.WriteInt64(NextResetFreeTime);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must stay in exact agreement with WriteTo: same conditions and same encodings, or a buffer
      // sized from this value will be too small or too large.
      int size = 0;
      if (FreeOpenedCount != 0) {
        // One byte for the tag plus the varint length of the value. For example, FreeOpenedCount =
        // 300 needs a 2-byte varint, so this adds 3; a value of 5 adds 2.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FreeOpenedCount);
      }
      if (FreeLastTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(FreeLastTime);
      }
      if (FreeOwnedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FreeOwnedCount);
      }
      if (LeagueGoalDiffCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LeagueGoalDiffCount);
      }
      if (LeagueNextTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LeagueNextTime);
      }
      if (LeagueTodayCanGainedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LeagueTodayCanGainedCount);
      }
      if (GuideOpenedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GuideOpenedCount);
      }
      if (GainedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GainedCount);
      }
      if (LeagueOwnedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LeagueOwnedCount);
      }
      if (NextResetFreeTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(NextResetFreeTime);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ChestRecordMsg other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Merge copies only non-zero fields from the other message. A merge therefore cannot reset a
      // field to zero: if this has FreeOwnedCount = 4 and other has 0, the result keeps 4.
      if (other.FreeOpenedCount != 0) {
        FreeOpenedCount = other.FreeOpenedCount;
      }
      if (other.FreeLastTime != 0L) {
        FreeLastTime = other.FreeLastTime;
      }
      if (other.FreeOwnedCount != 0) {
        FreeOwnedCount = other.FreeOwnedCount;
      }
      if (other.LeagueGoalDiffCount != 0) {
        LeagueGoalDiffCount = other.LeagueGoalDiffCount;
      }
      if (other.LeagueNextTime != 0L) {
        LeagueNextTime = other.LeagueNextTime;
      }
      if (other.LeagueTodayCanGainedCount != 0) {
        LeagueTodayCanGainedCount = other.LeagueTodayCanGainedCount;
      }
      if (other.GuideOpenedCount != 0) {
        GuideOpenedCount = other.GuideOpenedCount;
      }
      if (other.GainedCount != 0) {
        GainedCount = other.GainedCount;
      }
      if (other.LeagueOwnedCount != 0) {
        LeagueOwnedCount = other.LeagueOwnedCount;
      }
      if (other.NextResetFreeTime != 0L) {
        NextResetFreeTime = other.NextResetFreeTime;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Whatever fields already
      // held before the call are kept unless the input overwrites them.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped and discarded; this class keeps no unknown-field set, so
          // fields from a newer schema vanish on a read-and-rewrite round trip. A known field sent
          // with the wrong wire type has a different tag value and also lands here.
          default:
            input.SkipLastField();
            break;
          // If the same field appears more than once in the input, each read overwrites the last,
          // so the final occurrence wins.
          case 8: {
            FreeOpenedCount = input.ReadInt32();
            break;
          }
          case 16: {
            FreeLastTime = input.ReadInt64();
            break;
          }
          case 24: {
            FreeOwnedCount = input.ReadInt32();
            break;
          }
          case 32: {
            LeagueGoalDiffCount = input.ReadInt32();
            break;
          }
          case 40: {
            LeagueNextTime = input.ReadInt64();
            break;
          }
          case 48: {
            LeagueTodayCanGainedCount = input.ReadInt32();
            break;
          }
          case 56: {
            GuideOpenedCount = input.ReadInt32();
            break;
          }
          case 64: {
            GainedCount = input.ReadInt32();
            break;
          }
          case 72: {
            LeagueOwnedCount = input.ReadInt32();
            break;
          }
          // Case 80 pairs with the field-10 tag in WriteTo; changing one without the other breaks
          // round-tripping of NextResetFreeTime.
          case 80: {
            NextResetFreeTime = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 상자 개봉 시도
  /// </summary>
  [MessageId(OPCODE_GAME.OpChestUnlock)]
  public sealed class UnlockChestMsg : pb::IMessage<UnlockChestMsg> {
    /// <summary>
    /// Same parser pattern as the other messages: each parse starts from a new zeroed instance.
    /// </summary>
    private static readonly pb::MessageParser<UnlockChestMsg> _parser = new pb::MessageParser<UnlockChestMsg>(() => new UnlockChestMsg());
    /// <summary>개봉 시도하는 chest_id</summary>
    public const int ChestIdFieldNumber = 1;
    /// <summary>
    /// Unsigned, so it is written with WriteUInt32 and never sign-extended. A chest id of 0 is
    /// indistinguishable from "no id sent".
    /// </summary>
    private uint chestId_;
    /// <summary>개봉 시도하는 상자에 해당하는 위치</summary>
    public const int PosFieldNumber = 2;
    /// <summary>
    /// A position of 0 is not written, so the receiver sees it as the default 0. The value still
    /// reads back correctly, but it is never explicitly present on the wire.
    /// </summary>
    private int pos_;
    /// <summary>서버로부터 개봉 결과를 클라이언트에게 바로 알려주는 필드. 광고 실패/성공 알려주기 위함.
    /// S->C</summary>
    public const int SucceededFieldNumber = 3;
    /// <summary>
    /// A false result is never written; a receiver sees false both when the sender set false and
    /// when the field was left out.
    /// </summary>
    private bool succeeded_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UnlockChestMsg() { }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UnlockChestMsg(UnlockChestMsg other) : this() {
      chestId_ = other.chestId_;
      pos_ = other.pos_;
      succeeded_ = other.succeeded_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UnlockChestMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 85 in the reflection descriptor list; it must match this message's position in the
      // schema.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[85]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UnlockChestMsg Clone() {
      return new UnlockChestMsg(this);
    }

    /// <summary>개봉 시도하는 chest_id</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ChestId {
      get { return chestId_; }
      set {
        chestId_ = value;
      }
    }

    /// <summary>개봉 시도하는 상자에 해당하는 위치</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    /// <summary>서버로부터 개봉 결과를 클라이언트에게 바로 알려주는 필드. 광고 실패/성공 알려주기 위함.
    /// S->C</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UnlockChestMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UnlockChestMsg other) {
      // Passing null returns false instead of throwing.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all three fields, so a request echoed back with Succeeded set is not equal to the
      // original request.
      if (ChestId != other.ChestId) return false;
      if (Pos != other.Pos) return false;
      if (Succeeded != other.Succeeded) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // ChestId is compared against 0 as an unsigned value; any non-zero id contributes its hash.
      if (ChestId != 0) hash ^= ChestId.GetHashCode();
      if (Pos != 0) hash ^= Pos.GetHashCode();
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 marks field 1 as a varint, the encoding shared by uint32 and int32.
      if (ChestId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(ChestId);
      }
      if (Pos != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Pos);
      }
      // Tag 24 = (3 << 3) | 0. Only a true value is written, so a true result adds two bytes and a
      // false one adds nothing.
      if (Succeeded != false) {
        output.WriteRawTag(24);
        output.WriteBool(Succeeded);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ChestId != 0) {
        // For example, ChestId = 200 needs a 2-byte varint, so this adds 3 bytes in total.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ChestId);
      }
      if (Pos != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pos);
      }
      if (Succeeded != false) {
        // A bool is one tag byte plus one value byte, so no size computation is needed.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UnlockChestMsg other) {
      if (other == null) {
        return;
      }
      // Only a non-zero ChestId overwrites the current one; merging a message with id 0 keeps the
      // existing id.
      if (other.ChestId != 0) {
        ChestId = other.ChestId;
      }
      if (other.Pos != 0) {
        Pos = other.Pos;
      }
      // Merge can turn Succeeded on but never off, because a false value in the other message is
      // skipped.
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown or mismatched tags are skipped and dropped, as in the other messages.
          default:
            input.SkipLastField();
            break;
          case 8: {
            ChestId = input.ReadUInt32();
            break;
          }
          case 16: {
            Pos = input.ReadInt32();
            break;
          }
          // ReadBool treats any non-zero varint as true.
          case 24: {
            Succeeded = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 상자 개봉 결과
  /// </summary>
  [MessageId(OPCODE_GAME.OpChestUnlocked)]
  public sealed class UnlockedChestMsg : pb::IMessage<UnlockedChestMsg> {
    /// <summary>
    /// The static parser is shared by all callers; it holds only the factory, so it carries no
    /// per-message state.
    /// </summary>
    private static readonly pb::MessageParser<UnlockedChestMsg> _parser = new pb::MessageParser<UnlockedChestMsg>(() => new UnlockedChestMsg());
    /// <summary>개봉 시도한 상자 위치</summary>
    public const int PosFieldNumber = 1;
    /// <summary>
    /// Holds the position of the chest the result refers to. Zero is not written, so it reads back
    /// as the default.
    /// </summary>
    private int pos_;
    /// <summary>개봉 성공 여부</summary>
    public const int SucceededFieldNumber = 2;
    /// <summary>
    /// Result flag. False is the default and is never written, so a result with only a false flag
    /// and position 0 encodes to zero bytes.
    /// </summary>
    private bool succeeded_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UnlockedChestMsg() { }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UnlockedChestMsg(UnlockedChestMsg other) : this() {
      pos_ = other.pos_;
      succeeded_ = other.succeeded_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UnlockedChestMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 86 in the reflection descriptor list; it must move if the schema order changes.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[86]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UnlockedChestMsg Clone() {
      return new UnlockedChestMsg(this);
    }

    /// <summary>개봉 시도한 상자 위치</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    /// <summary>개봉 성공 여부</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UnlockedChestMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UnlockedChestMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both fields take part in equality, so two results for the same position with different
      // outcomes are not equal.
      if (Pos != other.Pos) return false;
      if (Succeeded != other.Succeeded) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero fields are skipped in the hash as on the wire, so an empty message hashes to 1.
      if (Pos != 0) hash ^= Pos.GetHashCode();
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 as a varint. A negative position is legal but is sign-extended to a
      // 10-byte varint.
      if (Pos != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Pos);
      }
      if (Succeeded != false) {
        // Tag 16 = (2 << 3) | 0, the varint tag for field 2; the bool value follows as a single
        // byte.
        output.WriteRawTag(16);
        output.WriteBool(Succeeded);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Pos != 0) {
        // For Pos = -1 this adds 1 + 10 = 11 bytes, because negative int32 values are encoded as
        // 64-bit varints.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pos);
      }
      if (Succeeded != false) {
        // One tag byte plus one value byte for a true flag.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UnlockedChestMsg other) {
      if (other == null) {
        return;
      }
      // Merging cannot clear Pos back to 0, because a zero value in the other message is skipped.
      if (other.Pos != 0) {
        Pos = other.Pos;
      }
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input; each known tag overwrites the
      // current field value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Skipped fields are discarded, so data for field numbers this class does not define
            // is lost.
            input.SkipLastField();
            break;
          case 8: {
            Pos = input.ReadInt32();
            break;
          }
          case 16: {
            Succeeded = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 상자에 즉시 개봉
  /// </summary>
  [MessageId(OPCODE_GAME.OpRightAwayUnlock)]
  public sealed class RightAwayUnlockMsg : pb::IMessage<RightAwayUnlockMsg> {
    /// <summary>
    /// Each parse through this parser starts from a new, zeroed instance.
    /// </summary>
    private static readonly pb::MessageParser<RightAwayUnlockMsg> _parser = new pb::MessageParser<RightAwayUnlockMsg>(() => new RightAwayUnlockMsg());
    /// <summary>개봉 시도하는 상자의 위치</summary>
    public const int PosFieldNumber = 1;
    /// <summary>
    /// Position of the chest to open at once; 0 is treated like any other default and is left off
    /// the wire.
    /// </summary>
    private int pos_;
    /// <summary>
    /// Field 2 is a bool; it uses the same wire layout as the result flag in UnlockedChestMsg.
    /// </summary>
    public const int SucceededFieldNumber = 2;
    private bool succeeded_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RightAwayUnlockMsg() { }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RightAwayUnlockMsg(RightAwayUnlockMsg other) : this() {
      pos_ = other.pos_;
      succeeded_ = other.succeeded_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RightAwayUnlockMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 87 in the reflection descriptor list; it must match this message's position in the
      // schema.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[87]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RightAwayUnlockMsg Clone() {
      // Returns an independent copy, since both fields are value types.
      return new RightAwayUnlockMsg(this);
    }

    /// <summary>개봉 시도하는 상자의 위치</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    /// <summary>
    /// Only a true value is written. A receiver that gets no field 2 reads false, with no way to
    /// tell false from absent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Succeeded {
      get { return succeeded_; }
      set {
        succeeded_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null or differently typed argument becomes null through the cast and compares false.
      return Equals(other as RightAwayUnlockMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RightAwayUnlockMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality needs both the position and the flag to match.
      if (Pos != other.Pos) return false;
      if (Succeeded != other.Succeeded) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty message (Pos 0, flag false) hashes to 1, the starting value.
      if (Pos != 0) hash ^= Pos.GetHashCode();
      if (Succeeded != false) hash ^= Succeeded.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 marks field 1 as a varint; Pos is skipped entirely when it is 0.
      if (Pos != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Pos);
      }
      // Tag 16 marks field 2; it is emitted only when the flag is true.
      if (Succeeded != false) {
        output.WriteRawTag(16);
        output.WriteBool(Succeeded);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Same sizing rule as WriteTo: one tag byte plus the varint length of Pos, which is 10 bytes
      // for any negative value.
      if (Pos != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pos);
      }
      if (Succeeded != false) {
        // A true flag costs exactly two bytes: one for the tag and one for the value.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RightAwayUnlockMsg other) {
      if (other == null) {
        return;
      }
      // Only non-zero positions and true flags are carried over, so merging never resets this
      // message to defaults.
      if (other.Pos != 0) {
        Pos = other.Pos;
      }
      if (other.Succeeded != false) {
        Succeeded = other.Succeeded;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // Dispatches on the full tag value, which combines field number and wire type. A field
        // sent with an unexpected wire type therefore falls to the default branch.
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Pos = input.ReadInt32();
            break;
          }
          // Case 16 pairs with the field-2 tag in WriteTo; both must change together if the field
          // number changes.
          case 16: {
            Succeeded = input.ReadBool();
            break;
          }
        }
      }
    }

  }
}
