/*
 * Client-side singleton for chest data and requests to the server. Request methods build protobuf
 * messages and send them through Game.Instance. Replies come back through ReciveMessage, which
 * picks a handler by opcode. The handlers write into the ChestRecord and the static config values,
 * keep the red-tip count up to date, and pass state changes to the attached ChestPanel. Lookup
 * methods scan the config chest list and return defaults until both the config and the record
 * replies have arrived. Update runs a one-second tick once the record has arrived, driving the
 * panel's countdowns and requesting the daily free-chest reset.
 */
using UnityEngine;
using Google.Protobuf.Collections;

public class ChestPosRecord
{
    public int number;
    public uint id;
    public Pk2Proto.ChestState state;
    public long lastUnlockTime;
    public int lv;
    public float remainTime;
}
public delegate void OnChestStateUpdate(uint id, long spareTime);

/// <summary>
/// Player counters copied from server replies; the handlers below overwrite individual fields as
/// messages arrive.
/// </summary>
public class ChestRecord
{
    //Free
    public int free_opened_count;//当天免费开过的箱子
    public long free_last_time;
    public int free_owner_count;

    //League
    public int league_goal_diff_count;
    public long league_next_time;

    //Guide
    public int guide_gained_count;

    public int gained_count;

    public int league_owned_count;
    public int league_today_can_gained_count;

    public long next_reset_free_time;
}

public class ChestManager : IGameMessageReceiver
{
    /// <summary>
    /// These flags are static, so they are shared process-wide. Inited needs both of them, and
    /// tickStarted gates Update.
    /// </summary>
    private static bool configLoaded = false;
    private static bool playerChestDataLoaded = false;
    private static bool tickStarted = false;

    /// <summary>
    /// Seconds accumulated since the last one-second tick.
    /// </summary>
    private float lastTime = 0f;

    private Pk2Proto.ChestAndConfigMsg configs;
    /// <summary>
    /// Number of free plus league chests owned, recomputed from chestRecord by several handlers,
    /// decremented on opens, and set to -1 by SetResTipChestInvaild.
    /// </summary>
    private int redTipChest = 0;
    private ChestRecord _chestRecord = new ChestRecord();
    public static int owner_free_max_count { get; private set; }
    public static long next_reset_free_time { get; private set; }
    public static int free_max_count { get; private set; }
    public static int league_goal_diff_cost { get; private set; }
    public static float rightaway_cost_coefficient { get; private set; }

    public bool haveFirstGuide { get; private set; }
    public ChestRecord chestRecord
    {
        get { return _chestRecord; }
        private set { _chestRecord = value; }
    }

    public int RedTipChest
    {
        get { return redTipChest; }
        private set { redTipChest = value; }
    }
    public static bool Inited
    {
        get
        {
            return configLoaded && playerChestDataLoaded;
        }
    }
    public const int POS_COUNT = 4;

    public const string DEFAULT_ICON = "";
    public const string ICON_PATH = "UI/Icons/";
    public const string MODEL_PATH = "";

    ChestPanel _chestPanel;
    public ChestPanel chestPanel
    {
        get { return _chestPanel; }
        set { _chestPanel = value; }
    }

    public OpenChestShow contentShow;


    /// <summary>
    /// Private, so the only instance is the one built on first access to Instance, and that first
    /// access also sends the record request.
    /// </summary>
    private ChestManager()
    {
        Pk2Proto.ChestRecordMsg req = new Pk2Proto.ChestRecordMsg();
        Game.Instance.SendExternalMsg(req);
        chestRecord = new ChestRecord();
    }

    //向服务器请求获取一个箱子
    public void GainChest(uint id)
    {
        Pk2Proto.GainChestMsg msg = new Pk2Proto.GainChestMsg();
        msg.Id = id;
        Game.Instance.SendExternalMsg(msg);
    }

    //向服务器请求了一个箱子的内容
    public void OpenChest(uint id, int pos = -1)
    {
        Pk2Proto.OpenChestMsg req = new Pk2Proto.OpenChestMsg();
        // pos -1 means a chest opened by id rather than from a slot; Id is set only in that case
        // and only when nonzero. Pos is always sent, so OpenChest(freeId) sends Id=freeId with
        // Pos=-1, and OpenChest(0, 2) sends only Pos=2.
        if (pos == -1)
        {
            if (id != 0)
                req.Id = id;
        }
        req.Pos = pos;
        Game.Instance.SendExternalMsg(req);
    }

    //向服务器请求解锁一个箱子
    public void UnlockChest(int pos)
    {
        Pk2Proto.UnlockChestMsg req = new Pk2Proto.UnlockChestMsg();
        req.Pos = pos;
        Game.Instance.SendExternalMsg(req);
    }

    //客户端箱子解锁完毕，向服务器上报状态
    public void UnlockedChest(int pos)
    {
        // Only slots 0 to POS_COUNT-1 (0..3) are reported; anything else is dropped without
        // sending.
        if (pos >= POS_COUNT || pos < 0)
            return;
        Pk2Proto.UnlockedChestMsg req = new Pk2Proto.UnlockedChestMsg();
        req.Pos = pos;
        Game.Instance.SendExternalMsg(req);
    }

    //向服务器请求消耗水晶立即开箱
    public void RightAwayUnlockChest(int pos)
    {
        Pk2Proto.RightAwayUnlockMsg req = new Pk2Proto.RightAwayUnlockMsg();
        req.Pos = pos;
        Game.Instance.SendExternalMsg(req);
    }

    //向服务器请求箱子相关记录
    public void RequestChestRecord()
    {
        Pk2Proto.ChestRecordMsg req = new Pk2Proto.ChestRecordMsg();
        Game.Instance.SendExternalMsg(req);
    }


    #region Message Receiver
    public void ReciveMessage(Google.Protobuf.IMessage message)
    {
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpChestAndConfigs:
                // The loaded flag is set before the handler runs. MsgChestInited is dispatched
                // after each record reply, whether or not the config reply has arrived yet.
                configLoaded = true;
                HandleChestAndConfigsMsg(message);
                break;
            case OPCODE_GAME.OpChestRecord:
                playerChestDataLoaded = true;
                HandleChestRecordMsg(message);
                tickStarted = true;
                {
                    Pk2Proto.ClientInnerMsg clientInnerMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgChestInited);
                    MessageDispatcher.Instance.DispatchMessage(clientInnerMsg);
                }
                break;
            case OPCODE_GAME.OpChestGain:
                HandleChestGainMsg(message);    
                break;
            case OPCODE_GAME.OpChestOpen:
                HandleChestOpenMsg(message);
                break;
            case OPCODE_GAME.OpChestUnlock:
                //no longer in use
                break;
            case OPCODE_GAME.OpResetMsg:
                HandleResetMsg(message);
                break;
            case OPCODE_GAME.OpRightAwayUnlock:
                //no longer in use
                break;
            case OPCODE_GAME.OpGainGoalDiff:
                HandleGainLeagueBall(message);
                break;
            case OPCODE_GAME.OpChestUnlocked:   //no longer in use
                break;
        }
    }

    /// <summary>
    /// Copies the league counters from the reply, refreshes the league chest on the panel, and
    /// recomputes the red-tip count.
    /// </summary>
    private void HandleGainLeagueBall(Google.Protobuf.IMessage message)
    {
        Pk2Proto.GainGoalDiffMsg msg = message as Pk2Proto.GainGoalDiffMsg;
        chestRecord.league_goal_diff_count = msg.GoalDiffCount;
        chestRecord.league_next_time = msg.NextTime;
        chestRecord.league_owned_count = msg.OwnedCount;
        chestRecord.league_today_can_gained_count = msg.TodayCanGainedCount;

        OnStateUpdate(getLeagueId());
	    RedTipChest = chestRecord.free_owner_count + chestRecord.league_owned_count;
    }

    private void HandleResetMsg(Google.Protobuf.IMessage message)
    {
        Pk2Proto.ResetMsg msg = message as Pk2Proto.ResetMsg;
        // Only free-chest resets are handled. The server's reset time replaces the value that
        // Update advanced ahead of time, in both the static field and the record.
        if (msg.Type == Pk2Proto.ResetMsg.Types.Type.FreeChest)
        {
            chestRecord.free_opened_count = 0;

            next_reset_free_time = (long)msg.ResetTime;
            chestRecord.next_reset_free_time = (long)msg.ResetTime;

            if (chestPanel != null)
            {
                chestPanel.onStateUpdate(getFreeId(), TimeHelper.utcNow);
            }
        }
    }

    private void HandleChestOpenMsg(Google.Protobuf.IMessage message)
    {
        string msgTips = string.Empty;
        Pk2Proto.OpenChestMsg msg = message as Pk2Proto.OpenChestMsg;
        if (msg.Succeeded)
        {
            // Slot chests (pos 0..3) change no counters here. League and free opens each use up
            // one owned chest, and free opens also count toward today's opens. Every successful
            // open refreshes the panel for that id.
            if (0 <= msg.Pos && msg.Pos < POS_COUNT)
            {
            }
            else if (msg.Id == getLeagueId())
            {
                _chestRecord.league_owned_count--;
                redTipChest--;
            }
            else if (msg.Id == getFreeId())
            {
                _chestRecord.free_opened_count++;
                _chestRecord.free_owner_count--;
                redTipChest--;
            }
            else if (msg.Id == GetIdByType(Pk2Proto.ChestType.Guide))
            {
            }
            OnStateUpdate(msg.Id);
        }
    }

    /// <summary>
    /// Returns the first config chest of the given type, or 0 if there is none. There is no Inited
    /// check, so configs must already have arrived.
    /// </summary>
    uint GetIdByType(Pk2Proto.ChestType type)
    {
        for (int i = 0; i < this.configs.Chest.Count; ++i)
        {
            if (configs.Chest[i].Type == type)
            {
                return configs.Chest[i].Id;
            }
        }
        return 0;
    }

    private void HandleChestGainMsg(Google.Protobuf.IMessage message)
    {
        Pk2Proto.GainChestMsg msg = message as Pk2Proto.GainChestMsg;
        if (msg.Succeeded)
        {
            Pk2Proto.ChestType type = GetChestType(msg.Id);

            // Slot gains need no bookkeeping here. Free gains take the server's counts and
            // recompute the red-tip count. League gains only refresh the panel.
            if (0 <= msg.Pos && msg.Pos < POS_COUNT)
            {
            }
            else if (type == Pk2Proto.ChestType.Free)
            {
                chestRecord.free_last_time = msg.FreeLastTime;
                chestRecord.free_owner_count = msg.FreeOwnedCount;
                chestRecord.free_opened_count = msg.FreeOpenedCount;
                OnStateUpdate(getFreeId());
	            RedTipChest = chestRecord.free_owner_count+chestRecord.league_owned_count;
            }
            else if (type == Pk2Proto.ChestType.League)//消耗集齐条ball获得聯盟宝箱
            {
                OnStateUpdate(msg.Id);
            }

        }
    }

    //处理一些游戏内数据信息，初始化
    private void HandleChestRecordMsg(Google.Protobuf.IMessage message)
    {
        // Full overwrite of the record from the server. The reset time is mirrored into the static
        // field that Update compares against.
        Pk2Proto.ChestRecordMsg msg = message as Pk2Proto.ChestRecordMsg;

        chestRecord.free_last_time = msg.FreeLastTime;
        chestRecord.free_opened_count = msg.FreeOpenedCount;
        chestRecord.free_owner_count = msg.FreeOwnedCount;
        chestRecord.guide_gained_count = msg.GuideOpenedCount;
        chestRecord.league_goal_diff_count = msg.LeagueGoalDiffCount;
        chestRecord.league_next_time = msg.LeagueNextTime;
        chestRecord.league_owned_count = msg.LeagueOwnedCount;
        chestRecord.league_today_can_gained_count = msg.LeagueTodayCanGainedCount;
        chestRecord.gained_count = msg.GainedCount;

        chestRecord.next_reset_free_time = msg.NextResetFreeTime;

        next_reset_free_time = chestRecord.next_reset_free_time;

	    RedTipChest = chestRecord.free_owner_count + chestRecord.league_owned_count;
    }

    //加载宝箱相关的配置信息
    private void HandleChestAndConfigsMsg(Google.Protobuf.IMessage message)
    {
        // Keeps the whole message for the lookups below and copies the scalar limits into static
        // properties.
        configs = message as Pk2Proto.ChestAndConfigMsg;
        free_max_count = configs.Config.FreeMaxCount;
        owner_free_max_count = configs.Config.OwnedFreeMaxCount;
        league_goal_diff_cost = configs.Config.LeagueGoalDiffCost;
        rightaway_cost_coefficient = configs.Config.RightawayCostCoefficient;
    }

    /// <summary>
    /// Strips the level from the combined id and then finds the type as GetChestType does, with
    /// Normal as the fallback.
    /// </summary>
    public Pk2Proto.ChestType GetChestTypeFromLvId(uint lvid)
    {
        if (!Inited)
            return Pk2Proto.ChestType.Normal;
        uint id = getChestIdFromLvId(lvid);
        for (int i = 0; i < configs.Chest.Count; i++)
        {
            if (configs.Chest[i].Id == id)
                return configs.Chest[i].Type;
        }
        return Pk2Proto.ChestType.Normal;
    }

    /// <summary>
    /// Each lookup below takes the first config chest with a matching id and falls back to a fixed
    /// default when not inited or not found.
    /// </summary>
    public Pk2Proto.ChestType GetChestType(uint id)
    {
        if (!Inited)
            return Pk2Proto.ChestType.Normal;
        for (int i = 0; i < configs.Chest.Count; i++)
        {
            if (configs.Chest[i].Id == id)
                return configs.Chest[i].Type;
        }
        return Pk2Proto.ChestType.Normal;
    }

    public Pk2Proto.ChestQuality GetChestQuality(uint id)
    {
        if (!Inited)
            return Pk2Proto.ChestQuality.Green;
        for (int i = 0; i < configs.Chest.Count; i++)
        {
            if (configs.Chest[i].Id == id)
                return configs.Chest[i].Quality;
        }
        return Pk2Proto.ChestQuality.Green;
    }

    public long getUnlockTime(uint id)
    {
        if (!Inited)
            return 0;
        for (int i = 0; i < configs.Chest.Count; i++)
        {
            if (configs.Chest[i].Id == id)
                return configs.Chest[i].UnlockTime;
        }
        return 0;
    }

    public string getChestName(uint id)
    {
        if (!Inited)
            return string.Empty;

        string strName = string.Empty;

        for (int i = 0; i < configs.Chest.Count; i++)
        {
            if (configs.Chest[i].Id == id)
            {
                strName = configs.Chest[i].Name;
                break;
            }
        }

        // The config Name is used as a text key, and the localized text is returned.
        return (string)TextManager.Instance[strName];
    }

    //获取免费箱子的id
    public uint getFreeId()
    {
        if (!Inited)
            return 0;
        uint id = 0;
        for (int i = 0; i < configs.Chest.Count; i++)
        {
            if (configs.Chest[i].Type == Pk2Proto.ChestType.Free)
            {
                id = configs.Chest[i].Id;
                break;
            }
        }
        return id;
    }

    //获取联盟箱子的id
    public uint getLeagueId()
    {
        if (!Inited)
            return 0;
        uint id = 0;
        for (int i = 0; i < configs.Chest.Count; i++)
        {
            if (configs.Chest[i].Type == Pk2Proto.ChestType.League)
            {
                id = configs.Chest[i].Id;
                break;
            }
        }
        return id;
    }

    public static int getChestLvFromLvId(uint lvid)
    {
        // A combined id is chest id * 100 + level, e.g. 1203 gives level 3.
        return (int)lvid % 100;
    }

    public static uint getChestIdFromLvId(uint lvid)
    {
        // Same encoding: 1203 - 3 = 1200, divided by 100 gives chest id 12.
        return (lvid - lvid % 100) / 100;
    }

    public string GetIconFromLvId(uint lvid)
    {
        string icon = getIcon(getChestIdFromLvId(lvid));
        return icon;
    }

    public string getIcon(uint id)
    {
        if (!Inited)
            return string.Empty;
        string strPath = ICON_PATH;
        for (int i = 0; i < configs.Chest.Count; i++)
        {
            if (configs.Chest[i].Id == id)
            {
                strPath += configs.Chest[i].Icon;
                break;
            }
        }
        // If the id is not found, the bare ICON_PATH folder is returned.
        return strPath;
    }

    public int getCardNum(uint id, int lv = -1)
    {
        if (!Inited)
            return 0;
        // A negative level means the player's current MaxStaNum from DataCenter.
        if (lv < 0)
        {
            lv = DataCenter.Instance.MaxStaNum;
        }

        for (int i = 0; i < configs.Chest.Count; i++)
        {
            if (configs.Chest[i].Id == id)
            {
                RepeatedField<Pk2Proto.ChestDrop> drops = configs.Chest[i].Drops;
                for (int j = 0; j < drops.Count; j++)
                {
                    if (drops[j].Level == lv)
                    {
                        return drops[j].CardCount;
                    }
                }
            }
        }
        return 0;
    }

    public int getRareGarenteeNum(uint id, int lv)
    {
        if (!Inited)
            return 0;
        for (int i = 0; i < configs.Chest.Count; i++)
        {
            if (configs.Chest[i].Id == id)
            {
                RepeatedField<Pk2Proto.ChestDrop> drops = configs.Chest[i].Drops;
                for (int j = 0; j < drops.Count; j++)
                {
                    if (lv == drops[j].Level)
                    {
                        return drops[j].RareGarentee;
                    }
                }
            }
        }
        return 0;
    }

    public int getEpicGarenteeNum(uint id, int lv)
    {
        if (!Inited)
            return 0;
        for (int i = 0; i < configs.Chest.Count; i++)
        {
            if (configs.Chest[i].Id == id)
            {
                RepeatedField<Pk2Proto.ChestDrop> drops = configs.Chest[i].Drops;
                for (int j = 0; j < drops.Count; j++)
                {
                    if (lv == drops[j].Level)
                    {
                        return drops[j].EpicGarentee;
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Same drop lookup as getCardNum, but without the default-level substitution.
    /// </summary>
    public int getChestCardTotalCount(uint id, int lv)
    {
        if (Inited == false)
            return 0;
        for (int i = 0; i < configs.Chest.Count; ++i)
        {
            if (configs.Chest[i].Id == id)
            {
                RepeatedField<Pk2Proto.ChestDrop> drops = configs.Chest[i].Drops;
                for (int j = 0; j < drops.Count; ++j)
                {
                    if (lv == drops[j].Level)
                    {
                        return drops[j].CardCount;
                    }
                }
            }
        }
        return 0;
    }

    // ---------------Ticker机制-----------------

    static ChestManager instance;
    public static ChestManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ChestManager();
            }
            return instance;
        }
    }

    public void Init()
    {
    }

    public void Update(float delteTime)
    {
        if (!tickStarted)
            return;

        // The counter resets to 0 instead of subtracting 1, so any leftover is dropped: 1.3 s of
        // accumulated time starts the next second from 0.
        lastTime += delteTime;
        if (lastTime >= 1f)
        {
            lastTime = 0f;

            long utcTime = TimeHelper.utcNow;

            if(chestPanel != null)
            {
                chestPanel.OnSecondTick(utcTime);
            }

            //请求重置免费箱子
            if (utcTime > next_reset_free_time)
            {
                // The reset time is moved forward one day before sending, so the request is not
                // repeated every second while waiting for the reply. If the client is several days
                // behind, one request goes out per tick until the time catches up.
                next_reset_free_time += 24 * 3600;

                Pk2Proto.ResetMsg req = new Pk2Proto.ResetMsg();
                req.Type = Pk2Proto.ResetMsg.Types.Type.FreeChest;

                Game.Instance.SendExternalMsg(req);
            }
        }

    }

    /// <summary>
    /// Forwards the chest id and the current UTC time to the panel; does nothing when no panel is
    /// attached.
    /// </summary>
    void OnStateUpdate(uint id)
    {
        long utcTime = TimeHelper.utcNow;
        if (chestPanel != null)
        {
            chestPanel.onStateUpdate(id, utcTime);
        }
    }
    #endregion

    public uint getNormalChestIdRandom()
    {
        Pk2Proto.ChestQuality color = Pk2Proto.ChestQuality.NoQuality;
        // Range(0, 100) returns 0..99, giving Blue for 0-74 (75%), Green for 75-95 (21%), Purple
        // for 96-97 (2%) and Gold for 98-99 (2%).
        int rate = UnityEngine.Random.Range(0, 100);
        if (rate < 75)
        {
            color = Pk2Proto.ChestQuality.Blue;
        }
        else if (rate < 96)
        {
            color = Pk2Proto.ChestQuality.Green;
        }
        else if (rate < 98)
        {
            color = Pk2Proto.ChestQuality.Purple;
        }
        else
        {
            color = Pk2Proto.ChestQuality.Gold;
        }
        uint id=0;
        for (int i = 0; i < configs.Chest.Count; ++i)
        {
            // Picks the first chest whose type has numeric value 0 and whose quality matches; the
            // method returns 0 when none match. It has no Inited check.
            if (configs.Chest[i].Type == 0 && configs.Chest[i].Quality == color)
            {
                id = configs.Chest[i].Id;
                break;
            }
        }

        return id;
    }

    public void SetResTipChestInvaild()
    {
        // Writes the field directly. The next handler that recomputes RedTipChest from the record
        // replaces the -1.
        redTipChest = -1;
    }
}
