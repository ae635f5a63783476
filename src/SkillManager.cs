/*
 * Loads skill definitions from three spreadsheets: skills, effect instances and enhancement rows.
 * It builds one Skill object per skill row, with mechanism groups taken from effect-instance ids,
 * and tracks which skills are active during a match. It also keeps the server-driven state of the
 * player's skill grooves and owned skills. Initial reads the tables and triggers the one-time load
 * (FindSkill, then LoadSkillGrowthData), which must run before any lookup. Game messages arrive
 * through ReciveMessage: opponent skill uses are activated, round and connection events revert and
 * clear active skills, and server replies update local copies before an inner message is
 * dispatched to listeners. OnFixedUpdate ticks every active skill each physics step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Data;
using Pk2Proto;
using DG.Tweening;
using PK2;

/// <summary>
/// 管理所有技能并维护技能栏
/// </summary>
public class SkillManager : Singleton<SkillManager>, IGameMessageReceiver, IFixedUpdate
{

    /// <summary>
    /// Template skills, one per non-blank table row; the first activation of an id reuses this
    /// shared instance rather than a copy.
    /// </summary>
    public List<Skill> allSkills = new List<Skill>();
    /// <summary>
    /// Skills active right now, in the order they were used; the same id can appear twice when a
    /// second instance was built by GetARawSkill.
    /// </summary>
    public List<Skill> currentSkills = new List<Skill>();
    /// <summary>
    /// Static, so the spreadsheet load happens once per process; nothing in this class sets it back
    /// to false.
    /// </summary>
    public static bool loaded = false;
    /// <summary>
    /// Parent object created by Initial; each call to Initial creates another one.
    /// </summary>
    public static GameObject SkillRootGo;

    /// <summary>
    /// 存储在一局比赛中使用过的技能(注意：每一局比赛都会清除技能)
    /// </summary>
    private List<int> currentRoundHaveUseSkills = new List<int>();

    /// <summary>
    /// Resource paths handed to ReadExcel.GameReadExcel; each table's row 0 holds headers and data
    /// starts at row 1.
    /// </summary>
    private static string skillPath = "DataDesign/Skill";
    private static string skillEffectInstPath = "DataDesign/Skill_EffectInst";
    private static string skillEnhancementPath = "DataDesign/Skill_Enhancement";
    /// <summary>
    /// Skill table; FindSkill and GetARawSkill locate columns by the header names in its row 0.
    /// </summary>
    public DataSet skillData;
    System.Data.DataSet skillEffectInstData;

    /// <summary>
    /// Growth table read by position: column 0 id, column 2 level, columns 3 to 11 become param1 to
    /// param9.
    /// </summary>
    public DataSet skillEnhancementData;
    public List<SkillGrowthData> skillGrowthDatas;
    /// <summary>
    /// Built lazily by GetGrowthData from skillGrowthDatas as id -&gt; level -&gt; row; built once,
    /// so rows added to the list later are not seen.
    /// </summary>
    private Dictionary<int, Dictionary<int, SkillGrowthData>> skillGrowthDatasDic;
    /// <summary>
    /// Built lazily by GetSkillById from allSkills; skill ids must be unique because Dictionary.Add
    /// throws on a repeat.
    /// </summary>
    private Dictionary<int, Skill> idToSkillDic;

    private GameObject skillItemPrefab;
    private GameObject skillGroovePrefab;
    private GameObject noSkillGroovePrefab;
    private GameObject notUnlockGroovePrefab;
    /// <summary>
    /// Null until the first OpSkillConfigMsg, so every query over it needs LoadSkillConfig to have
    /// run first.
    /// </summary>
    private List<Pk2Proto.Skill> skillConfigs;//从服务器传过来的数据
    public bool inited = false;
    /// <summary>
    /// Fixed number of groove slots; LegalGroove and both groove arrays use it as their bound.
    /// </summary>
    public const int GrooveCount = 3;
    /// <summary>
    /// Filled by index from the server config message; more than GrooveCount entries in that
    /// message would overflow this array.
    /// </summary>
    private GrooveUnlockData[] grooveUnlockDatas = new GrooveUnlockData[GrooveCount];

    /// <summary>
    /// Sentinel returned by OnGroove and GetNoSkillPos when no slot matches; it is outside the
    /// legal range 0..GrooveCount-1.
    /// </summary>
    public const uint grooveNoSkill = 255;
    /// <summary>
    /// Indexed by groove position; entries stay null until a MySkillRecordMsg lists that position.
    /// </summary>
    private Pk2Proto.SkillGroove[] grooves = new Pk2Proto.SkillGroove[GrooveCount];
    private List<Pk2Proto.SkillInfo> mySkillInfos;

    //道具技能
    private Skill myItemSKill;
    private Skill oppItemSkill;

    /// <summary>
    /// Mechanism templates by effect-instance id, filled on first lookup by FillAllMechisms; skills
    /// receive deep copies, never these objects.
    /// </summary>
    private Dictionary<int, MechanismBase> Mt2MechaismMap = new Dictionary<int, MechanismBase>();

    /// <summary>
    /// Maps a turn type to its localized label; any value other than the three listed yields an
    /// empty string.
    /// </summary>
    public string getTurnTypeStr(SkillType type)
    {
        switch (type)
        {
            case SkillType.ShootSkill:
                return Singleton<TextManager>.Instance["TXT_00220"];
            case SkillType.KeepSkill:
                return Singleton<TextManager>.Instance["TXT_00221"];
            case SkillType.CommonSkill:
                return Singleton<TextManager>.Instance["TXT_00222"];
        }

        return string.Empty;
    }

    /// <summary>
    /// Must run before any other loading method because FindSkill, LoadSkillGrowthData and
    /// FillAllMechisms read the DataSets assigned here.
    /// </summary>
    public void Initial()
    {
        skillData = ReadExcel.GameReadExcel(skillPath);
        skillEffectInstData = ReadExcel.GameReadExcel(skillEffectInstPath);
        skillEnhancementData = ReadExcel.GameReadExcel(skillEnhancementPath);
        SkillRootGo = new GameObject("Skill");

        // Loads skills and growth data unless the static flag shows a previous load.
        CheckData();
    }

    /// <summary>
    /// 加载技能信息
    /// </summary>
    private void CheckData()
    {
        // Guard used by the public lookups so they work even if Initial's load was skipped,
        // provided the DataSets are already set.
        if (!loaded)
        {
            LoadAllSkillsFromExcel();
        }
    }


    /// <summary>
    /// 判断使用技能
    /// </summary>
    /// <param name="skillName"></param>
    /// <returns></returns>
    public bool IsUsingSkill(SkillName skillName)
    {
        // Short-circuits the empty case; otherwise true when any active skill has the enum's
        // integer id.
        if (currentSkills.Count == 0)
        {
            return false;
        }

        return currentSkills.Any(s => s.SkillID == (int)skillName);
    }

    /// <summary>
    /// 发送技能使用消息
    /// </summary>
    /// <param name="groovePos"></param>
    public void SendUseSkillMsg(int groovePos)
    {
        // Only sends the request; local state changes when the server's reply comes back through
        // ReciveMessage.
        var msg = new UseSkillMsg();
        msg.GroovePos = groovePos;
        Game.Instance.SendExternalMsg(msg);
    }

    /// <summary>
    /// 使用技能
    /// </summary>
    /// <param name="ID">技能ID</param>
    /// <param name="level">技能等级</param>
    /// <returns></returns>
    public Skill UseAbility(int ID, int level, SkillUser skillUser = SkillUser.MyPlayer)
    {
        // Finds the template with this id in allSkills, stamps the level on it and activates
        // either the template or a fresh copy; returns null when the id is unknown or the skill is
        // skipped during rewind.
        CheckData();
        foreach (var s in allSkills)
        {
            if (s.SkillID == ID)
            {
                // The level is written to the template before the rewind check, so even a skipped
                // skill keeps the new level.
                s.SkillLevel = level;
                // During a rewind that has a full replay, the three skills listed in
                // IsRewindDontNeedSkill are not re-applied; the loop goes on and, with unique ids,
                // ends returning null.
                if (FrameManager.Instance.IsRewind
                    && FrameManager.Instance.HaveFullReplay
                    && IsRewindDontNeedSkill(s.SkillID))
                {
                    continue;
                }

                // If an instance of this id is already active, reusing the template would share
                // its state, so a separate Skill is built from the table and activated alongside
                // it.
                if (currentSkills.Any((ss) => ss.SkillID == ID))
                {
                    // This duplicate path does not record the id in currentRoundHaveUseSkills.
                    Skill skill = GetARawSkill(ID);
                    this.currentSkills.Add(skill);
                    skill.SkillUser = skillUser;
                    skill.SkillLevel = level;
                    skill.UseSkill();
                    return skill;
                }
                else
                {
                    // First activation uses the shared template itself and records the id for the
                    // round, but only when the local player used it.
                    currentSkills.Add(s);
                    s.SkillUser = skillUser;
                    s.UseSkill();

                    if (!currentRoundHaveUseSkills.Contains(s.SkillID) && skillUser == SkillUser.MyPlayer)
                    {
                        currentRoundHaveUseSkills.Add(s.SkillID);
                    }
                    return s;
                }

            }
        }
        return null;
    }

    /// <summary>
    /// Shakes the shoot camera in shooting mode and the keeper camera otherwise, for 0.2 seconds
    /// with strength 0.2 and vibrato 10, then shows a banner with the skill name.
    /// </summary>
    void ShakeCamera(Skill s)
    {
        if (Game.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            var camera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);
            camera.transform.DOShakePosition(0.2f, 0.2f, 10);
        }
        else
        {
            var camera = CameraManager.Instance.GetCamera(CameraManager.CameraType.KeeperCamera);
            camera.transform.DOShakePosition(0.2f, 0.2f, 10);
        }

        // The banner is instantiated under the main canvas; every Text child gets the skill name,
        // and the object is destroyed one second later whether or not the animation has finished.
        var windowPrefab = ResourceManager.Instance.Load<GameObject>("GamePlay/SkillNameAni");
        var windowGo = GameObject.Instantiate(windowPrefab, ViewManager.MainCanvas);
        var texts = windowGo.GetComponentsInChildren<Text>();
        foreach (var t in texts)
        {
            t.text = s.SkillName;
        }
        windowGo.GetComponent<Animator>().Play("SkillNameAni");
        GameObject.Destroy(windowGo, 1);
    }

    //这些技能不需要回放
    bool IsRewindDontNeedSkill(int skillId)
    {
        // Returns true only for these three skills; UseAbility uses it to skip them during a
        // replayed rewind.
        if (skillId == (int)SkillName.ToughSkill
            || skillId == (int)SkillName.PracticedSkill
            || skillId == (int)SkillName.KarateBoardSkill)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 从表格中读取所有技能属性
    /// </summary>
    public void LoadAllSkillsFromExcel()
    {
        // Skills must be built before growth data; the flag is set last, so a throw during loading
        // leaves loaded false and a later CheckData retries.
        Singleton<SkillManager>.Instance.FindSkill();
        LoadSkillGrowthData();
        loaded = true;
    }

    /// <summary>
    /// 获取技能成长属性
    /// </summary>
    /// <param name="skillId"></param>
    /// <param name="skillLevel"></param>
    /// <returns></returns>
    public SkillGrowthData GetGrowthData(int skillId, int skillLevel)
    {
        // Builds the nested dictionary on first call, then looks up the pair. Example: rows
        // (101,1) and (101,2) give dic[101] with keys 1 and 2; GetGrowthData(101,3) returns null.
        CheckData();
        if (skillGrowthDatasDic == null)
        {
            skillGrowthDatasDic = new Dictionary<int, Dictionary<int,SkillGrowthData>>();
            foreach(var skill in skillGrowthDatas)
            {
                if (skillGrowthDatasDic.ContainsKey(skill.id))
                {
                    // A repeated (id, level) pair in the table makes Dictionary.Add throw here.
                    skillGrowthDatasDic[skill.id].Add(skill.level, skill);
                }
                else
                {
                    skillGrowthDatasDic.Add(skill.id, new Dictionary<int, SkillGrowthData>());
                    skillGrowthDatasDic[skill.id].Add(skill.level, skill);
                }
            }
        }

        if (skillGrowthDatasDic.ContainsKey(skillId)
            && skillGrowthDatasDic[skillId].ContainsKey(skillLevel))
        {
            return skillGrowthDatasDic[skillId][skillLevel];
        }
        return null;
    }

    private void LoadSkillGrowthData()
    {
        // Rebuilt from scratch on each call; row 0 is skipped as the header row.
        skillGrowthDatas = new List<SkillGrowthData>();

        DataTable dt = skillEnhancementData.Tables[0];
        for (int i = 1; i < dt.Rows.Count; i++)
        {
            SkillGrowthData skillData = new SkillGrowthData();
            // An empty id cell makes int.Parse throw; rows with id 0 or with an empty level cell
            // are skipped instead.
            int id = int.Parse(dt.Rows[i][0].ToString());
            if (id == 0) continue;

            string levelStr = dt.Rows[i][2].ToString();
            if (string.IsNullOrEmpty(levelStr))
            {
                continue;
            }

            int level = int.Parse(levelStr);
            var param1 = dt.Rows[i][3].ToString();
            var param2 = dt.Rows[i][4].ToString();
            var param3 = dt.Rows[i][5].ToString();
            var param4 = dt.Rows[i][6].ToString();
            var param5 = dt.Rows[i][7].ToString();
            var param6 = dt.Rows[i][8].ToString();
            var param7 = dt.Rows[i][9].ToString();
            var param8 = dt.Rows[i][10].ToString();
            var param9 = dt.Rows[i][11].ToString();

            skillData.id = id;
            skillData.level = level;
            skillData.param1 = param1;
            skillData.param2 = param2;
            skillData.param3 = param3;
            skillData.param4 = param4;
            skillData.param5 = param5;
            skillData.param6 = param6;
            skillData.param7 = param7;
            skillData.param8 = param8;
            skillData.param9 = param9;
            skillGrowthDatas.Add(skillData);
        }
    }

    /// <summary>
    /// 通过IDO(N)查找技能
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Skill GetSkillById(int id)
    {
        // Returns the shared template (not a copy) for the id, or null when no row has that id.
        CheckData();
        if (idToSkillDic == null)
        {
            // Built from allSkills on first use; CheckData above ensures allSkills has been filled
            // before this runs.
            idToSkillDic = new Dictionary<int, Skill>();
            foreach (var s in allSkills)
            {
                idToSkillDic.Add(s.SkillID, s);
            }
        }

        Skill s1;
        idToSkillDic.TryGetValue(id, out s1);
        return s1;
    }

    /// <summary>
    /// Shorthand for GetSkillById, so manager[id] returns the template or null.
    /// </summary>
    public Skill this[int id]
    {
        get
        {
            return GetSkillById(id);
        }
    }

    /// <summary>
    /// Routes game and server messages: each active skill sees the message first, then the manager
    /// handles it by opcode.
    /// </summary>
    public void ReciveMessage(Google.Protobuf.IMessage message)
    {
        if (currentSkills != null)
        {
            // Forwarding happens before the switch, so on round-end opcodes the active skills
            // receive the message before ReleaseSkill reverts them.
            this.currentSkills.ForEach(v =>
            {
                v.ReciveMessage(message);
            });
        }

        switch (message.OpCode())
        {
            case OPCODE_GAME.OpUseSkill:
                UseSkillMsg useSkillMsg = message as UseSkillMsg;
                // Only the opponent's uses are applied here; id 0 is ignored, and messages
                // carrying the local player's id return early.
                if (useSkillMsg.SkillId == 0) return;//技能为0则不处理，道具技能需要对方发给我这个消息时进来这里

                //发过来对方道具技能，要判断Robot对拿球方发来的技能不应用
                if (Player.GetOppPlayer().Profile.BasicData.IsRobot && Ball.GetBall().BallState != default(BallState))
                    return;

                // Compares against the local player's id, so this path only activates skills for
                // the other player.
                if (useSkillMsg.PlayerId == (long)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id)
                {
                    return;
                }
                UseAbility(useSkillMsg.SkillId, useSkillMsg.SkillLevel, SkillUser.OppPlayer);

                var effectNameMsg = new EmojiMsg();
                effectNameMsg.Emoji = EmojiType.EffectPowerKick;
               
                // The effect message is stamped for the next frame, and it is delivered only when
                // not rewinding.
                effectNameMsg.FrameId = FrameManager.Instance.FrameId + 1;

                //只有不是回放时，播放特效动画
                if (!FrameManager.Instance.IsRewind)
                {
                    Effects.Instance.Play(EffectID.Effect_StartSkill, Player.GetOppPlayer().transform.position);
                    effectNameMsg.UserId = Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Id;
                    Singleton<Game>.Instance.ReciveMessage(effectNameMsg);
                }

                break;
            case OPCODE_GAME.MsgReleaseSkill:
                ReleaseSkill();
                break;
            // Round results clear the per-round record, revert all active skills and restore the
            // configuration.
            case OPCODE_GAME.OpYouWin:
            case OPCODE_GAME.OpYouLost:
            case OPCODE_GAME.MsgShootingResult:
                currentRoundHaveUseSkills.Clear();
                ReleaseSkill();
                GameConfigurations.Instance.RevertMyConfigToGlobal();
                GameConfigurations.Instance.RevertMyConfigToGlobal();
                break;
            case OPCODE_GAME.MsgUseItem:
                ApplyAllUseItems();
                break;
            // Connection changes, round animations and opponent cancel also reset the round record
            // and revert active skills, without the configuration restore.
            case OPCODE_GAME.MsgGameServerConnectSucess:
            case OPCODE_GAME.MsgConnected:
            case OPCODE_GAME.MsgDisconnected:
            case OPCODE_GAME.MsgConnectShutdown:
            case OPCODE_GAME.MsgPlayRoundAnimation:
            case OPCODE_GAME.OpOppcancelgame:
                currentRoundHaveUseSkills.Clear();
                ReleaseSkill();
                break;
            case OPCODE_GAME.OpSkillConfigMsg:
                var skillConfigMsg = message as SkillConfigMsg;
                LoadSkillConfig(skillConfigMsg);
                break;
            case OPCODE_GAME.OpMySkills:
                var mySkillRecordMsg = message as MySkillRecordMsg;
                LoadMySkillRecord(mySkillRecordMsg);
                break;
            case OPCODE_GAME.OpChangeSkillGroove:
                HandleChangeSkillGroove(message as ChangeSkillGrooveMsg);
                break;
            case OPCODE_GAME.OpReviseSkillInfo:
                HandleReviseSkillInfo(message as ReviseSkillInfoMsg);
                break;
            case OPCODE_GAME.OpUpgradeSkill:
                HandleUpgradeSkill(message as UpgradeSkillMsg);
                break;
            case OPCODE_GAME.OpAcquireSkills:
                HandleAcquireSkills(message as AcquireSkillsMsg);
                break;
            case OPCODE_GAME.OpUnlockGroove:
                HandleUnlockGrooveMsg(message as UnlockGrooveMsg);
                break;
            // Local visual feedback only: reads skill_id from the inner message and plays the
            // shake, banner and default effect for that skill.
            case OPCODE_GAME.MsgRequestUseSkill://技能特效
                var skillMsg = message as ClientInnerMsg;
                uint skillId = skillMsg.Get<uint>("skill_id");
                ShowUserEffect(skillId);
                break;
        }
    }

    /// <summary>
    /// Uses the template from allSkills; it shakes the camera and shows the name banner before
    /// applying the skill's default use effect.
    /// </summary>
    public void ShowUserEffect(uint skillId)
    {
        var skill = GetSkillById((int)skillId);

        ShakeCamera(skill);

        skill.ApplyDefaultUseSkillEffect();
    }

    /// <summary>
    /// Replaces the cached server skill list, sorts it, copies groove unlock data and registers the
    /// skill item pool; sets inited only after all of that succeeds.
    /// </summary>
    private void LoadSkillConfig(SkillConfigMsg msg)
    {
        if (skillConfigs == null)
        {
            skillConfigs = new List<Pk2Proto.Skill>();
        }

        skillConfigs.Clear();
        for (int i = 0; i < msg.Skills.Count; i++)
        {
            skillConfigs.Add(msg.Skills[i]);
        }

        // Sorts by StadiumLv ascending, and by SkillId descending when levels are equal. The
        // comparer returns 0 only when both keys are equal.
        skillConfigs.Sort((o1, o2) =>
        {
            if (o1.SkillData.StadiumLv > o2.SkillData.StadiumLv) return 1;
            if (o1.SkillData.StadiumLv == o2.SkillData.StadiumLv)
            {
                if (o1.SkillId > o2.SkillId) return -1;
                if (o1.SkillId == o2.SkillId) return 0;
                return 1;
            }
            return -1;
        });

        // Copied by index into a fixed array of GrooveCount, so the message must carry at most
        // three entries.
        for (int i = 0; i < msg.GrooveUnlockData.Count; i++)
        {
            grooveUnlockDatas[i] = msg.GrooveUnlockData[i];
        }
        // Pool registration needs the sorted list already in place, since it counts shoot and
        // common skills.
        CacheSkillItem();
        inited = true;
    }

    /// <summary>
    /// Returns the skills whose stadium level does not exceed the player's current maximum, keeping
    /// the sort order.
    /// </summary>
    public List<Pk2Proto.Skill> GetSkillConfigs()
    {
        return skillConfigs.FindAll(o=>o.SkillData.StadiumLv <= Singleton<DataCenter>.Instance.MaxStaNum);
    }

    /// <summary>
    /// Linear search by id; returns null when the server list has no such skill.
    /// </summary>
    public Pk2Proto.Skill GetServerSkill(uint skillId)
    {
        return skillConfigs.Find(o => o.SkillId == skillId);
    }

    /// <summary>
    /// Replaces the owned-skill list and overwrites grooves by each entry's GroovePos; positions
    /// missing from the message keep their previous entry.
    /// </summary>
    private void LoadMySkillRecord(MySkillRecordMsg msg)
    {
        if (mySkillInfos == null)
        {
            mySkillInfos = new List<Pk2Proto.SkillInfo>();
        }

        mySkillInfos.Clear();
        for (int i = 0; i < msg.Skills.Count; i++)
        {
            mySkillInfos.Add(msg.Skills[i]);
        }

        // A GroovePos of GrooveCount or more would fall outside the grooves array.
        for (int i = 0; i < msg.Grooves.Count; i++)
        {
            grooves[msg.Grooves[i].GroovePos] = msg.Grooves[i];
        }

        //派发消息
        var mg = new ClientInnerMsg(OPCODE_GAME.MsgSkillInited);
        // Listeners are notified before the groove prefabs are registered with the pool.
        Singleton<MessageDispatcher>.Instance.DispatchMessage(mg);

        cacheGrooves();
    }

    /// <summary>
    /// Returns the stored GroovePos of the first groove whose slot of the given type holds skillId;
    /// any type other than KeepGroove checks the shoot slot. Because empty slots hold 0, passing 0
    /// finds the first empty slot.
    /// </summary>
    public uint OnGroove(uint skillId, GrooveType type)
    {
        for (int i = 0; i < grooves.Length; i++)
        {
            if (type == GrooveType.KeepGroove)
            {
                if (grooves[i].KeepSkillId == skillId)
                {
                    return grooves[i].GroovePos;
                }
            }
            else if (grooves[i].ShootSkillId == skillId)
            {
                return grooves[i].GroovePos;
            }
        }

        return grooveNoSkill;
    }

    /// <summary>
    /// Looks up unlock data by its GroovePos field rather than by index; returns null when nothing
    /// matches.
    /// </summary>
    public GrooveUnlockData GetUnlockGrooveData(uint groovePos)
    {
        for (int i = 0; i < grooveUnlockDatas.Length; i++)
        {
            if (grooveUnlockDatas[i].GroovePos == groovePos)
            {
                return grooveUnlockDatas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Common skills appear in both this list and GetKeepSkills.
    /// </summary>
    public List<Pk2Proto.Skill> GetShootSkills()
    {
        return skillConfigs.FindAll(o => o.SkillData.TurnType == SkillType.CommonSkill || o.SkillData.TurnType == SkillType.ShootSkill);
    }

    public List<Pk2Proto.Skill> GetKeepSkills()
    {
        return skillConfigs.FindAll(o => o.SkillData.TurnType == SkillType.CommonSkill || o.SkillData.TurnType == SkillType.KeepSkill);
    }

    /// <summary>
    /// Counts only opened grooves with a non-zero keep skill; null grooves are skipped.
    /// </summary>
    public int GetEquipedKeepSkillCount()
    {
        int equipCount = 0;
        for (int i = 0; i < grooves.Length; i++)
        {
            if (grooves[i] == null) continue;
            if (grooves[i].KeepSkillId != 0 && grooves[i].GrooveState == GrooveState.Opened)
                ++equipCount;
        }
        return equipCount;
    }
    /// <summary>
    /// Same count for the shoot slot: non-zero id in an opened groove.
    /// </summary>
    public int GetEquipedShootSkillCount()
    {
        int equipCount = 0;
        for (int i = 0; i < grooves.Length; i++)
        {
            if (grooves[i] == null) continue;
            if (grooves[i].ShootSkillId != 0 && grooves[i].GrooveState == GrooveState.Opened)
                ++equipCount;
        }
        return equipCount;
    }

    /// <summary>
    /// Returns the live array, so changes made by the caller alter this manager's groove state.
    /// </summary>
    public SkillGroove[] GetGrooves()
    {
        return grooves;
    }

    /// <summary>
    /// Loads the item prefab once and registers the pool with half the count of shoot and common
    /// skills, using integer division (7 such skills give 3).
    /// </summary>
    private void CacheSkillItem()
    {
        if (skillItemPrefab == null)
        {
            skillItemPrefab =
            ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/VC_SkillItem");
        }
        // The same filter as GetShootSkills, since the item list shows shoot-side skills.
        var count = skillConfigs.Count(o => o.SkillData.TurnType == SkillType.CommonSkill || o.SkillData.TurnType == SkillType.ShootSkill);
        PK2.ObjectPool.Instance.RegisterType(PoolType.SkillItem, skillItemPrefab, count/2);
    }

    /// <summary>
    /// Each prefab is loaded only the first time; the pool types are registered on every skill
    /// record message.
    /// </summary>
    private void cacheGrooves()
    {
        if (skillGroovePrefab == null)
        {
            skillGroovePrefab =
            ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/SkillItem_Groove");
        }
        PK2.ObjectPool.Instance.RegisterType(PoolType.SkillGroove, skillGroovePrefab, 2);
        if (noSkillGroovePrefab == null)
        {
            noSkillGroovePrefab =
            ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/NoSkill_Groove");
        }
        PK2.ObjectPool.Instance.RegisterType(PoolType.NoSkillGroove, noSkillGroovePrefab, 0);

        if (notUnlockGroovePrefab == null)
        {
            notUnlockGroovePrefab =
            ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/NotUnlock_Groove");
        }
        PK2.ObjectPool.Instance.RegisterType(PoolType.NotUnlockGroove, notUnlockGroovePrefab, 0);
    }

    /// <summary>
    /// Returns the owned entry for a skill, or null if the player does not own it; requires a prior
    /// MySkillRecordMsg.
    /// </summary>
    public Pk2Proto.SkillInfo GetSkillInfo(uint skillId)
    {
        return mySkillInfos.Find(o => o.SkillId == skillId);
    }

    /// <summary>
    /// Exact match on stadium level, unlike GetSkillConfigs, which includes all lower levels.
    /// </summary>
    public List<Pk2Proto.Skill> GetSkillWithStadium(int stadiumLv)
    {
        return skillConfigs.FindAll(o => o.SkillData.StadiumLv == stadiumLv);
    }

    /// <summary>
    /// Positions are unsigned, so only the upper bound needs checking: 0, 1 and 2 are legal.
    /// </summary>
    public bool LegalGroove(uint pos)
    {
        return pos < GrooveCount;
    }

    /// <summary>
    /// Scans from position 0 and stops at the first groove that is not opened, so it assumes opened
    /// grooves come first. Example: states Opened, Opened, Locked with shoot ids 12, 0, 0 give 1.
    /// Returns grooveNoSkill when nothing is free.
    /// </summary>
    public uint GetNoSkillPos(GrooveType type)
    {
        for (uint i = 0; i < grooves.Length; i++)
        {
            if (grooves[i].GrooveState != GrooveState.Opened) break;
            if (type == GrooveType.ShootGroove)
            {
                if (grooves[i].ShootSkillId == 0)
                {
                    return i;
                }
            }
            else if (grooves[i].KeepSkillId == 0)
            {
                return i;
            }
        }
        return grooveNoSkill;
    }

    /// <summary>
    /// 添加技能到技能栏
    /// </summary>
    public bool AddSkill2Groove(uint skillId, GrooveType type)
    {
        // Only a request: the local groove changes when the server's ChangeSkillGrooveMsg reply is
        // handled; returns false without sending when no opened slot is empty.
        var noSkillPos = GetNoSkillPos(type);
        if (noSkillPos == grooveNoSkill)
        {
            return false;
        }

        var msg = new ChangeSkillGrooveMsg();
        msg.GroovePos = noSkillPos;
        msg.SkillId = skillId;
        msg.ChangeType = ChangeGrooveType.AddSkill;
        msg.GrooveType = type;
        Game.Instance.SendExternalMsg(msg);
        return true;
    }

    /// <summary>
    /// 将技能从技能栏里移除
    /// </summary>
    public void RemoveSkillFromGroove(uint pos, GrooveType type)
    {
        // No skill id is sent; the server and HandleChangeSkillGroove take the position and type
        // as enough to clear that slot.
        var msg = new ChangeSkillGrooveMsg();
        msg.GroovePos = pos;
        msg.ChangeType = ChangeGrooveType.RemoveSkill;
        msg.GrooveType = type;
        Game.Instance.SendExternalMsg(msg);
    }

    /// <summary>
    /// Applies a confirmed groove change locally and broadcasts it; failed or out-of-range replies
    /// are dropped without notifying anyone.
    /// </summary>
    private void HandleChangeSkillGroove(ChangeSkillGrooveMsg msg)
    {
        if (msg == null)
        {
            return;
        }

        if (!msg.Succeeded)
        {
            return;
        }

        if (!LegalGroove(msg.GroovePos))
        {
            return;
        }
        uint skillId = 0;
        if (msg.GrooveType == GrooveType.ShootGroove)
        {
            // The removed skill's id is read before the slot is zeroed, so listeners learn which
            // skill left; swapping these two lines would always report 0.
            skillId = msg.ChangeType == ChangeGrooveType.AddSkill ? msg.SkillId : grooves[msg.GroovePos].ShootSkillId;
            grooves[msg.GroovePos].ShootSkillId = msg.ChangeType == ChangeGrooveType.AddSkill ? msg.SkillId : 0;
        }
        else if (msg.GrooveType == GrooveType.KeepGroove)
        {
            skillId = msg.ChangeType == ChangeGrooveType.AddSkill ? msg.SkillId : grooves[msg.GroovePos].KeepSkillId;
            grooves[msg.GroovePos].KeepSkillId = msg.ChangeType == ChangeGrooveType.AddSkill ? msg.SkillId : 0;
        }
        //派发消息
        var mg = new ClientInnerMsg(OPCODE_GAME.MsgChangeSkillGroove);
        mg.Put("params", msg);
        mg.Put("skillId", skillId);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(mg);
    }

    /// <summary>
    /// Request only; the level change arrives through HandleUpgradeSkill.
    /// </summary>
    public void UpgradeSkill(uint skillId)
    {
        var msg = new UpgradeSkillMsg();
        msg.SkillId = skillId;
        Game.Instance.SendExternalMsg(msg);
    }

    /// <summary>
    /// Upserts the owned-skill entry with the server's level; a skill not owned yet is added with
    /// OwnedCount 0.
    /// </summary>
    private void HandleUpgradeSkill(UpgradeSkillMsg msg)
    {
        if (msg == null)
        {
            return;
        }
        var skillInfo = GetSkillInfo(msg.SkillId);
        if (skillInfo == null)
        {
            skillInfo = new Pk2Proto.SkillInfo();
            skillInfo.SkillId = msg.SkillId;
            skillInfo.SkillLevel = msg.SkillLevel;
            skillInfo.OwnedCount = 0;
            mySkillInfos.Add(skillInfo);
        }

        skillInfo.SkillLevel = msg.SkillLevel;

        var imsg = new ClientInnerMsg(OPCODE_GAME.MsgUpgradeSkill);
        imsg.Put("params", msg);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(imsg);
    }

    /// <summary>
    /// Updates an existing entry in place, so code holding that SkillInfo sees the new level and
    /// count; otherwise it adds a copy built from the message.
    /// </summary>
    private void HandleReviseSkillInfo(ReviseSkillInfoMsg msg)
    {
        if (msg == null)
        {
            return;
        }
        var skillInfo = GetSkillInfo(msg.SkillInfo.SkillId);
        if (skillInfo == null)
        {
            skillInfo = new Pk2Proto.SkillInfo(msg.SkillInfo);
            mySkillInfos.Add(skillInfo);
        }
        else
        {
            skillInfo.SkillLevel = msg.SkillInfo.SkillLevel;
            skillInfo.OwnedCount = msg.SkillInfo.OwnedCount;
        }

        //派发消息
        var mg = new ClientInnerMsg(OPCODE_GAME.MsgReviseSkillInfo);
        mg.Put("params", msg);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(mg);
    }

    /// <summary>
    /// Merges each acquired skill the same way as a revise; null entries are skipped and an empty
    /// list returns without dispatching anything.
    /// </summary>
    private void HandleAcquireSkills(AcquireSkillsMsg msg)
    {
        if (msg == null)
        {
            return;
        }
        if (msg.SkillInfos == null || msg.SkillInfos.Count == 0)
        {
            return;
        }

        for (int i = 0; i < msg.SkillInfos.Count; i++)
        {
            var skilfInfo = msg.SkillInfos[i];
            if (skilfInfo == null)
            {
                continue;
            }

            var info = GetSkillInfo(skilfInfo.SkillId);
            if (info == null)
            {
                info = new Pk2Proto.SkillInfo(skilfInfo);
                mySkillInfos.Add(info);
            }
            else
            {
                info.SkillLevel = skilfInfo.SkillLevel;
                info.OwnedCount = skilfInfo.OwnedCount;
            }
        }

        //派发消息
        var mg = new ClientInnerMsg(OPCODE_GAME.MsgReviseSkillInfo);
        mg.Put("params", msg);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(mg);
    }

    /// <summary>
    /// Request only; the groove opens locally when a successful reply reaches
    /// HandleUnlockGrooveMsg.
    /// </summary>
    public void UnlockGroove(uint groovePos)
    {
        var msg = new UnlockGrooveMsg();
        msg.GroovePos = groovePos;
        Game.Instance.SendExternalMsg(msg);
    }

    /// <summary>
    /// Opens the groove only for a successful reply with a legal position, and notifies listeners
    /// only in that case.
    /// </summary>
    private void HandleUnlockGrooveMsg(UnlockGrooveMsg msg)
    {
        if (msg.Succeeded)
        {
            if (LegalGroove(msg.GroovePos))
            {
                grooves[msg.GroovePos].GrooveState = GrooveState.Opened;
                //派发消息
                var mg = new ClientInnerMsg(OPCODE_GAME.MsgUnlockGroove);
                mg.Put("params", msg);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(mg);
            }
        }
    }

    /// <summary>
    /// Reverts and removes the item skills, if present, from the active list.
    /// </summary>
    private void ApplyAllUseItems()
    {
        if(myItemSKill!=null)
        {
            myItemSKill.Revert();
            currentSkills.Remove(myItemSKill);
        }
        if(oppItemSkill!=null)
        {
            oppItemSkill.Revert();
            currentSkills.Remove(oppItemSkill);
        }
        Player meplayer = Player.GetMyPlayer();

    }

    //释放技能
    public void ReleaseSkill()
    {
        // Reversing first makes the most recently used skill revert first, so changes stacked by
        // several skills unwind in the reverse of the order they were applied.
        this.currentSkills.Reverse();
        this.currentSkills.ForEach(s =>
        {
            s.Revert();
            
        });
        // After clearing, the templates stay in allSkills and can be activated again by
        // UseAbility.
        this.currentSkills.Clear();
    }

    /// <summary>
    /// Ticks each active skill in order of use; called every fixed step.
    /// </summary>
    public void OnFixedUpdate()
    {
        if(this.currentSkills !=null)
        {
        foreach (var s in currentSkills)
        {
            s.OnFixedUpdate();
        }
        }

    }

    /// <summary>
    /// 通过技能ID返回一个技能对象
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public Skill GetARawSkill(int skillId)
    {
        // Builds a new, unshared Skill for one id by reading its row, with the same parsing as
        // FindSkill; returns null when no row matches.
        int rows = skillData.Tables[0].Rows.Count;
        int idColumn = 0;
        int nameColumn = 0;
        int maxLevelColumn = 0;
        int triggerTypeColumn = 0;
        int turnTypeColumn = 0;
        int iconColumn = 0;
        int qualityColumn = 0;
        int descriptionColumn = 0;
        int passionColumn = 0;
        int effectInstIDColumn = 0;
        int cnNameColumn = 0;



        // Row 0 holds the header names; a header that is missing leaves its column index at 0.
        DataRow column = skillData.Tables[0].Rows[0];
        for (int i = 0; i < column.ItemArray.Length; i++)
        {
            if (column.ItemArray[i].ToString() == "SkillID") { idColumn = i; }
            if (column.ItemArray[i].ToString() == "SkillName") { nameColumn = i; }
            if (column.ItemArray[i].ToString() == "MaxLevel") { maxLevelColumn = i; }
            if (column.ItemArray[i].ToString() == "TriggerType") { triggerTypeColumn = i; }
            if (column.ItemArray[i].ToString() == "TurnType") { turnTypeColumn = i; }
            if (column.ItemArray[i].ToString() == "SkillIcon") { iconColumn = i; }
            if (column.ItemArray[i].ToString() == "Quality") { qualityColumn = i; }
            if (column.ItemArray[i].ToString() == "Description") { descriptionColumn = i; }
            if (column.ItemArray[i].ToString() == "PassionCost") { passionColumn = i; }
            if (column.ItemArray[i].ToString() == "EffectInstID") { effectInstIDColumn = i; }
            if (column.ItemArray[i].ToString() == "CNName") { cnNameColumn = i; }

        }
        var dt = skillData.Tables[0]; ;

        for (int i = 1; i < rows; i++)
        {

            Skill skillOB = new Skill();
            // Rows with a blank id cell are skipped; other rows are parsed only when their id
            // equals skillId.
            if (dt.Rows[i][idColumn].ToString().Trim() != string.Empty)
            {
                int id = int.Parse(dt.Rows[i][idColumn].ToString().Trim());

                if (id != skillId)
                    continue;
                skillOB.SkillID = int.Parse(dt.Rows[i][idColumn].ToString().Trim());
                skillOB.SkillName = dt.Rows[i][nameColumn].ToString().Trim();

                skillOB.MaxLevel = int.Parse(dt.Rows[i][maxLevelColumn].ToString().Trim());
                skillOB.TriggerType = int.Parse(dt.Rows[i][triggerTypeColumn].ToString().Trim());
                skillOB.TurnType = int.Parse(dt.Rows[i][turnTypeColumn].ToString().Trim());
                skillOB.SkillIcon = dt.Rows[i][iconColumn].ToString().Trim();
                skillOB.CName = dt.Rows[i][cnNameColumn].ToString().Trim();
                //质量可能为空
                var qualityString = dt.Rows[i][qualityColumn].ToString().Trim();
                if (string.IsNullOrEmpty(qualityString))
                {
                    skillOB.Quality = 0;
                }
                else
                {
                    skillOB.Quality = int.Parse(qualityString);
                }

                skillOB.Description = dt.Rows[i][descriptionColumn].ToString().Trim();
                //passion可能为空
                var passionString = dt.Rows[i][passionColumn].ToString().Trim();
                if (string.IsNullOrEmpty(passionString))
                {
                    skillOB.PassionCost = 0;
                }
                else
                {
                    skillOB.PassionCost = int.Parse(passionString);
                }

                //parse和添加机制
                string effectInst = dt.Rows[i][effectInstIDColumn].ToString().Trim();
                string[] mechanismString = effectInst.Split('>');
                for (int j = 0; j < mechanismString.Length; j++)
                {
                    MechanismGroup mg = new MechanismGroup();
                    var s = mechanismString[j];
                    // Quotes are removed from the copy used for the comma branch; the single-id
                    // branch below parses the unmodified string.
                    s = s.Replace("\"", string.Empty);
                    if (s.Contains(","))
                    {
                        int[] mechanismArray = s.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
                        foreach (var m in mechanismArray)
                        {
                            // The template's belongedSkill is set to the new skill before the deep
                            // copy is taken; unknown ids are skipped without a message.
                            if (FindMechismByid(m) != null)
                            {
                                FindMechismByid(m).belongedSkill = skillOB;
                                mg.AddMechanism(FindMechismByid(m).DeepCopy());
                            }
                        }
                    }
                    else
                    {
                        // An empty cell splits into one empty string, which is logged and skipped,
                        // so the skill ends up with no groups.
                        if (string.IsNullOrEmpty(mechanismString[j]))
                        {
                            Debug.LogError("mechanism is empty");
                            continue;
                        }
                        int missionID = int.Parse(mechanismString[j]);

                        if (FindMechismByid(missionID) != null)
                        {
                            FindMechismByid(missionID).belongedSkill = skillOB;
                            mg.AddMechanism(FindMechismByid(missionID).DeepCopy());
                        }
                    }
                    // A comma group is added even if none of its ids matched a mechanism.
                    skillOB.MechanismGroups.Add(mg);
                }
                return skillOB;
            }
        }
        skillData.Dispose();
        return null;
    }

    /// <summary>
    /// 创建技能
    /// </summary>
    public void FindSkill()
    {
        // Builds a template for every row with a non-blank id and appends it to the singleton's
        // allSkills; duplicate ids are all added.
        int rows = skillData.Tables[0].Rows.Count;
        int idColumn = 0;
        int nameColumn = 0;
        int maxLevelColumn = 0;
        int triggerTypeColumn = 0;
        int turnTypeColumn = 0;
        int iconColumn = 0;
        int qualityColumn = 0;
        int descriptionColumn = 0;
        int passionColumn = 0;
        int effectInstIDColumn = 0;
        int cnNameColumn = 0;



        DataRow column = skillData.Tables[0].Rows[0];
        for (int i = 0; i < column.ItemArray.Length; i++)
        {
            if (column.ItemArray[i].ToString() == "SkillID") { idColumn = i; }
            if (column.ItemArray[i].ToString() == "SkillName") { nameColumn = i; }
            if (column.ItemArray[i].ToString() == "MaxLevel") { maxLevelColumn = i; }
            if (column.ItemArray[i].ToString() == "TriggerType") { triggerTypeColumn = i; }
            if (column.ItemArray[i].ToString() == "TurnType") { turnTypeColumn = i; }
            if (column.ItemArray[i].ToString() == "SkillIcon") { iconColumn = i; }
            if (column.ItemArray[i].ToString() == "Quality") { qualityColumn = i; }
            if (column.ItemArray[i].ToString() == "Description") { descriptionColumn = i; }
            if (column.ItemArray[i].ToString() == "PassionCost") { passionColumn = i; }
            if (column.ItemArray[i].ToString() == "EffectInstID") { effectInstIDColumn = i; }
            if (column.ItemArray[i].ToString() == "CNName") { cnNameColumn = i; }

        }
        var dt = skillData.Tables[0]; ;

        for (int i = 1; i < rows; i++)
        {

            Skill skillOB = new Skill();
            if (dt.Rows[i][idColumn].ToString().Trim() != string.Empty)
            {

                skillOB.SkillID = int.Parse(dt.Rows[i][idColumn].ToString().Trim());
                skillOB.SkillName = dt.Rows[i][nameColumn].ToString().Trim();

                skillOB.MaxLevel = int.Parse(dt.Rows[i][maxLevelColumn].ToString().Trim());
                skillOB.TriggerType = int.Parse(dt.Rows[i][triggerTypeColumn].ToString().Trim());
                skillOB.TurnType = int.Parse(dt.Rows[i][turnTypeColumn].ToString().Trim());
                skillOB.SkillIcon = dt.Rows[i][iconColumn].ToString().Trim();
                skillOB.CName = dt.Rows[i][cnNameColumn].ToString().Trim();
                //质量可能为空
                var qualityString = dt.Rows[i][qualityColumn].ToString().Trim();
                if (string.IsNullOrEmpty(qualityString))
                {
                    skillOB.Quality = 0;
                }
                else
                {
                    skillOB.Quality = int.Parse(qualityString);
                }

                skillOB.Description = dt.Rows[i][descriptionColumn].ToString().Trim();
                //passion可能为空
                var passionString = dt.Rows[i][passionColumn].ToString().Trim();
                if (string.IsNullOrEmpty(passionString))
                {
                    skillOB.PassionCost = 0;
                }
                else
                {
                    skillOB.PassionCost = int.Parse(passionString);
                }

                //parse和添加机制
                string effectInst = dt.Rows[i][effectInstIDColumn].ToString().Trim();
                // Same EffectInstID format as in GetARawSkill: '>' between groups, ',' within a
                // group.
                string[] mechanismString = effectInst.Split('>');
                for (int j = 0; j < mechanismString.Length; j++)
                {
                    MechanismGroup mg = new MechanismGroup();
                    var s = mechanismString[j];
                    s = s.Replace("\"", string.Empty);
                    if (s.Contains(","))
                    {
                        int[] mechanismArray = s.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
                        foreach (var m in mechanismArray)
                        {
                            // Each mechanism is a deep copy of the shared template, so the
                            // templates in Mt2MechaismMap are never run directly.
                            if (FindMechismByid(m) != null)
                            {
                                FindMechismByid(m).belongedSkill = skillOB;
                                mg.AddMechanism(FindMechismByid(m).DeepCopy());
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(mechanismString[j]))
                        {
                            Debug.LogError("mechanism is empty");
                            continue;
                        }
                        int missionID = int.Parse(mechanismString[j]);

                        if (FindMechismByid(missionID) != null)
                        {
                            FindMechismByid(missionID).belongedSkill = skillOB;
                            mg.AddMechanism(FindMechismByid(missionID).DeepCopy());
                        }
                    }
                    skillOB.MechanismGroups.Add(mg);
                }
                // Adds to the singleton's list rather than to this instance's list.
                Singleton<SkillManager>.Instance.allSkills.Add(skillOB);
            }


        }
        skillData.Dispose();
    }

    /// <summary>
    /// Reads effect instances by position: column 0 id, column 3 numeric type, column 5 trigger
    /// opcode name and column 6 expression. Rows whose type cell is not an integer are skipped.
    /// </summary>
    private void FillAllMechisms()
    {
        int rows = skillEffectInstData.Tables[0].Rows.Count;
        MechanismBase mechanism = null;
        for (int i = 1; i < rows; i++)
        {
            DataTable dt = skillEffectInstData.Tables[0];
            string typeString = dt.Rows[i][3].ToString().Trim();

            string idString = dt.Rows[i][0].ToString().Trim();
            string triggerTypeString = dt.Rows[i][5].ToString().Trim();
            int dismark;
            bool result = int.TryParse(typeString, out dismark);
            if (!result)
            {
                continue;
            }
            MechanismType type = (MechanismType)int.Parse(typeString);
            string expression = dt.Rows[i][6].ToString().Trim();
            // Each known type creates its mechanism subclass; an unknown type is logged.
            switch (type)
            {
                case MechanismType.MUpdateSelfData:
                    MUpdateSelfData msd = new MUpdateSelfData();
                    mechanism = msd;
                    break;

                case MechanismType.MUpdateOPPData:
                    MUpdateOPPData mud = new MUpdateOPPData();
                    mechanism = mud;
                    break;
                case MechanismType.MAddObstacle:
                    MAddObstacle mao = new MAddObstacle();
                    mechanism = mao;
                    break;
                case MechanismType.MAddEffect:
                    MAddEffect3d mae = new MAddEffect3d();
                    mechanism = mae;
                    break;
                case MechanismType.MChangeModelProperties:
                    MChangeModelPropeties mcp = new MChangeModelPropeties();
                    mechanism = mcp;
                    break;
                case MechanismType.MThrowItem:
                    MThrowItem ti = new MThrowItem();
                    mechanism = ti;
                    break;
                case MechanismType.MScreenEffect:
                    MScreenEffect screen = new MScreenEffect();
                    mechanism = screen;
                    break;
                case MechanismType.MPlayAnimation:
                    MPlayAnimation ma = new MPlayAnimation();
                    mechanism = ma;
                    break;
                case MechanismType.MIgnoreCollider:
                    MIgroneCollider mig = new MIgroneCollider();
                    mechanism = mig;
                    break;
                case MechanismType.MPlaysound:
                    MPlaySound ms = new MPlaySound();
                    mechanism = ms;
                    break;
                case MechanismType.MTimeScale:
                    MTimeScale mt = new MTimeScale();
                    mechanism = mt;
                    break;
                case MechanismType.MChangeBallAcc:
                    MChangeBallAcc mc = new MChangeBallAcc();
                    mechanism = mc;
                    break;
                case MechanismType.MStopEffect:
                    MStopEffect3d mstop = new MStopEffect3d();
                    mechanism = mstop;
                    break;
                case MechanismType.MTimeLimit:
                    MTimeLimit mtime = new MTimeLimit();
                    mechanism = mtime;
                    break;
                case MechanismType.MDistanceDelegate:
                    MDistanceDelegate dd = new MDistanceDelegate();
                    mechanism = dd;
                    break;
                case MechanismType.MChangePlayerModleTexture:
                    MChangePlayerModleTexture CPMT = new MChangePlayerModleTexture();
                    mechanism = CPMT;
                    break;
                default:
                    Debug.LogError("cant find mechanism: " + type);
                    break;
            }

                /*结构体赋值*/
            if (mechanism != null)
            {
                mechanism.Expression = expression;
                mechanism.Id = int.Parse(idString);
                // The id is parsed from column 0, and a repeated id in the table makes
                // Dictionary.Add throw.
                Mt2MechaismMap.Add(mechanism.Id, mechanism);
                mechanism.MechiaismType = type;

                //OPCODE_GAME.MsgUseSkill为技能默认触发消息
                if (string.IsNullOrEmpty(triggerTypeString))
                {
                    mechanism.TriggerMsg = OPCODE_GAME.MsgUseSkill;
                }
                else
                {
                    mechanism.TriggerMsg = (OPCODE_GAME)System.Enum.Parse(typeof(OPCODE_GAME), triggerTypeString);
                }
            }


        }
    }

    /// <summary>
    /// Fills the map on first lookup; if the table yields no mechanisms, the fill is retried on
    /// every call. Returns null for unknown ids.
    /// </summary>
    public MechanismBase FindMechismByid(int id)
    {
        if (Mt2MechaismMap.Count == 0)
        {
            FillAllMechisms();
        }
      
        MechanismBase mb=null;
        Mt2MechaismMap.TryGetValue(id,out mb);
        return mb;

    }
    
}
