/*
 * Keeps the client's PvE level configurations and per-level progress, filled and updated from
 * incoming messages. ReciveMessage dispatches by opcode. Configs and level-data messages replace
 * their whole lists, a pass-level message updates or creates one progress entry, and an unlock
 * message adds an entry only if none exists. The two award opcodes are accepted and ignored.
 * PassLevel sends a request out through Game, and the lookups search the lists by level id.
 */
using Google.Protobuf;
using Pk2Proto;
using System.Collections.Generic;
using UnityEngine;

public class PveManager : Singleton<PveManager>, IGameMessageReceiver {
    #region
    /// <summary>
    /// Static, and only ever set here, to true, by a configs message.
    /// </summary>
    public static bool ConfigInited { get; private set; }
    private List<PveLevelConfig> _pveLevelConfigs = new List<PveLevelConfig>(32);
    public List<PveLevelConfig> PveLevelConfigs {
        get {
            return _pveLevelConfigs;
        }
    }

    private List<PveLevelData> _pveLevelDatas = new List<PveLevelData>(16);
    public List<PveLevelData> PveLevelDatas {
        get {
            return _pveLevelDatas;
        }
    }


    public void ReciveMessage(IMessage message) {
        switch (message.OpCode()) {
        case OPCODE_GAME.OpPveLevelConfigs:
            FillConifgs(message as PveLevelConfigsMsg);
            break;
        case OPCODE_GAME.OpPveLevelData:
            FillLevelData(message as PveLevelDataMsg);
            break;
        case OPCODE_GAME.OpPvePassLevel:
            HandlePassLevel(message as PvePassLevelMsg);
            break;
        case OPCODE_GAME.OpPveFirstPassLevelAward:
            break;
        case OPCODE_GAME.OpPvePassLevelAward:
            break;
        case OPCODE_GAME.OpPveLevelUnlocked:
            UnlockLevel(message as PveLevelUnlockedMsg);
            break;

        default:
            break;
        }
    }

    void FillConifgs(PveLevelConfigsMsg msg) {
        ConfigInited = true;
        // Clear followed by AddRange replaces rather than merges, so entries from earlier messages
        // are dropped.
        PveLevelConfigs.Clear();
        PveLevelConfigs.AddRange(msg.Configs);
    }

    void FillLevelData(PveLevelDataMsg msg) {
        // A level-data message likewise discards all progress, including entries added by
        // HandlePassLevel or UnlockLevel.
        PveLevelDatas.Clear();
        PveLevelDatas.AddRange(msg.PveLevels);
    }

    void HandlePassLevel(PvePassLevelMsg msg) {
        // Example: passing level 3 with cup 2 when no entry exists adds one with count 0, then
        // sets LevelId 3, Cup 2 and count 1. A later pass with cup 1 overwrites Cup with 1 and
        // raises the count to 2.
        var index = PveLevelDatas.FindIndex(o => o.LevelId == msg.LevelId);
        PveLevelData data;
        if (index == -1) {
            data = new PveLevelData();
            PveLevelDatas.Add(data);
            data.PassLevelCount = 0;
        }
        else {
            data = PveLevelDatas[index];
        }
        data.LevelId = msg.LevelId;
        data.Cup = msg.Cup;
        data.PassLevelCount++;
    }
    void UnlockLevel(PveLevelUnlockedMsg msg) {
        var index = PveLevelDatas.FindIndex(o => o.LevelId == msg.LevelId);
        // An existing entry is left as it is, so unlocking a level that was already passed keeps
        // its cup and pass count.
        if (index != -1) {
            return;
        }
        PveLevelData data = new PveLevelData() {
            LevelId = msg.LevelId,
            Cup = 0,
            PassLevelCount = 0
        };
        PveLevelDatas.Add(data);
    }
    #endregion

    #region rpc
    public void PassLevel(uint levelId, int cup) {
        var msg = new PvePassLevelMsg();
        msg.LevelId = levelId;
        msg.Cup = cup;
        // Local progress is not changed here. It changes only when a pass-level message arrives in
        // ReciveMessage.
        Game.Instance.SendExternalMsg(msg);
    }

    #endregion

    public PveLevelData GetPveLevelData(uint levelId) {
        // List.Find returns the first entry with this id, or null when there is none.
        var temp = PveLevelDatas.Find(o => o.LevelId == levelId);
        return temp;
    }
    public PveLevelConfig GetPveLevelConfig(uint levelId) {
        var temp = PveLevelConfigs.Find(o => o.LevelId == levelId);
        return temp;
    }

}
