/*
 * Keeps the client's view of the player's gear and receives every message about it from the
 * server: equipment with ranks and fragments, costume parts with expiry times, base appearances
 * such as skin, hair and eyes, jerseys, and jersey numbers. On connect or account switch it loads
 * the cached config bundle from persistent storage and asks the server for config with the stored
 * version. The config sections that come back, or the cached copy, fill lookup dictionaries, and
 * OpEquipAllData then applies owned state, sets inited and rebuilds the player model. Public
 * request methods send messages, and the matching handlers apply the replies, send ClientInnerMsg
 * notifications and recompute the summed attributes. Appearance arrays indexed by (int)Part are
 * filled in priority order: costume first, then equipment, jerseys and base appearance, and each
 * pass only fills slots still empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Google.Protobuf;
using PK2;
using Pk2Proto;
/// <summary>
/// Lazily created singleton that receives routed game messages through ReciveMessage; all state is
/// instance state except the static config and inited.
/// </summary>
public class EquipManager : IGameMessageReceiver
{
    /// <summary>
    /// 保存配置用的临时变量
    /// </summary>
    private EquipConfigsToB tempConfigs;

    /// <summary>
    /// Created in the constructor, so it stays null until Instance is first read; FillConfig copies
    /// the fragment-to-coin rates into it.
    /// </summary>
    public static Config config { get; private set; }

    /// <summary>
    /// Set true only at the start of HandleAllEquipDataMsg. GetEquipmentWithPart,
    /// GetMyPlayerAppearances, GetAppearance, GetCostume, GetJerseyRecord and GetUsingJerseyId
    /// return null, 0 or nothing while it is false.
    /// </summary>
    public static bool inited = false;

    //构造
    private EquipManager ()
    {
        // The constructor is private; Instance is the only way to create the object, and it does
        // so once.
        config = new Config ();
    }

    /// <summary>
    /// 获取策划配置
    /// </summary>
    public class Config
    {
        //每种品质的碎片换算出来的Coin数
        public int common_frag2coin;
        public int rare_frag2coin;
        public int epic_frag2coin;
        public int costume_frag2coin;
        public int appearance_frag2coin;
    }

    /// <summary>
    /// 所有装备的清单
    /// </summary>
    public List<Equipment> equipments { get; private set; }

    /// <summary>
    /// Maps equip id to its per-rank attribute list. Lookups use index rank-1, and rank 0 also uses
    /// index 0. Rebuilt from scratch on each FillEquipConfig.
    /// </summary>
    private Dictionary<uint, List<EquipUpAttr>> equipAttrDic = new Dictionary<uint, List<EquipUpAttr>> (256);

    /// <summary>
    /// Accumulator reused by FinalAttributes. The finalAttr property hands out this same object, so
    /// holders of it see every later recomputation.
    /// </summary>
    private EquipUpAttr _finalAttr = new EquipUpAttr ();

    /// <summary>
    /// 升级装备
    /// </summary>
    public void UpgradeEquip (uint equip_id)
    {
        uint oldCoin = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount;
        // Attributes for the current rank supply the fragment cost sent to the server. equip_id
        // must be a configured equipment, because GetEquipAttribute returns null for unknown ids
        // and attr.cardCost is then read from null.
        EquipUpAttr attr = GetEquipAttribute (equip_id);
        UpgradeEquipMsg msg = new UpgradeEquipMsg ()
        {
            EquipId = equip_id,
            CostFragmentCount = attr.cardCost,
        };
        // Only the request goes out here; rank and fragments change when HandleUpgradeEquipMsg
        // gets the reply.
        Singleton<Game>.Instance.SendExternalMsg (msg);
    }
    /// <summary>
    /// Applies a successful upgrade reply locally: rank goes up by one, and the fragment count
    /// drops by the reported cost. On reaching maxRank the count is zeroed instead. For example,
    /// rank 2 with maxRank 5 and 30 fragments at cost 10 becomes rank 3 with 20 fragments, while
    /// rank 4 becomes rank 5 with 0. A failed reply changes nothing.
    /// </summary>
    private void HandleUpgradeEquipMsg (IMessage msg)
    {
        UpgradeEquipMsg replyMessage = msg as UpgradeEquipMsg;
        if (!replyMessage.Failed)
        {
            Equipment equip = GetEquipment (replyMessage.EquipId);
            // The rank is incremented locally rather than taken from the reply, so it relies on
            // one reply per upgrade request.
            equip.rank++;
            if (equip.rank != equip.maxRank)
            {
                equip.fragmentCount -= replyMessage.CostFragmentCount;
            }
            else
            {
                equip.fragmentCount = 0;
            }
            ClientInnerMsg innerMsg = new ClientInnerMsg (OPCODE_GAME.MsgEquipUpgrade);
            innerMsg.Put (EquipInnerMsg.EquipId.ToString (), (int)equip.id);
            Singleton<MessageDispatcher>.Instance.DispatchMessage (innerMsg);
            // Recomputed because GetEquipAttribute now indexes a different rank entry for this
            // equipment.
            FinalAttributes();
        }
    }

    /// <summary>
    /// Collects the dye hue of every owned equipment flagged dyeChanged into one SetDyeHueMsg.
    /// Nothing is sent when no item is flagged. The flags are left set here and are reset only by
    /// HandleAllEquipDataMsg.
    /// </summary>
    public void CheckEquipDyeHueChanged ()
    {
        SetDyeHueMsg dyeHueMsg = null;
        for (int i = 0; i < equipments.Count; i++)
        {
            if (equipments[i].alreadyHave && equipments[i].dyeChanged)
            {
                if (dyeHueMsg == null)
                {
                    dyeHueMsg = new SetDyeHueMsg ();
                }
                dyeHueMsg.Dyehues.Add (new EquipDyeHue ()
                {
                    DyeHue = equipments[i].DyeHue,
                    EquipId = equipments[i].id
                })
                ;
            }
        }
        if (dyeHueMsg != null)
        {
            Singleton<Game>.Instance.SendExternalMsg (dyeHueMsg);
        }
    }

    /// <summary>
    /// 更换装备
    /// </summary>
    public void ReplaceEquip (uint equip_id, uint replaced_id = 0)
    {
        //如果没有指定被替换的装备id，则寻找一个与当前部位相同的替换掉
        if (replaced_id == 0)
        {
            // When replaced_id is 0, an unknown source id or an empty slot for its part ends the
            // call without sending anything. GetEquipmentWithPart also returns null before inited.
            Equipment reinforced = GetEquipment (equip_id);
            if (reinforced == null)
            {
                return;
            }
            Equipment replaced = GetEquipmentWithPart (reinforced.part);
            if (replaced == null)
            {
                return;
            }
            replaced_id = replaced.id;
        }
        ReplaceEquipMsg msg = new ReplaceEquipMsg ()
        {
            SourceEquipId = equip_id,
            ReplacedEquipId = replaced_id,
        };
        // Local isEquiping flags are changed only when the reply reaches HandleReplaceEquipMsg.
        Singleton<Game>.Instance.SendExternalMsg (msg);
    }
    /// <summary>
    /// On success, marks the source equipped and the replaced item unequipped, and notifies
    /// listeners with both ids. It then rebuilds the player model so the new piece shows, and
    /// recomputes attributes. Both ids in the reply must resolve through GetEquipment, or the flag
    /// assignment reads from null.
    /// </summary>
    private void HandleReplaceEquipMsg (IMessage msg)
    {
        ReplaceEquipMsg replyMsg = msg as ReplaceEquipMsg;
        if (!replyMsg.Failed)
        {
            Equipment source = GetEquipment (replyMsg.SourceEquipId);
            Equipment replaced = GetEquipment (replyMsg.ReplacedEquipId);
            source.isEquiping = true;
            replaced.isEquiping = false;
            ClientInnerMsg innerMsg = new ClientInnerMsg (OPCODE_GAME.MsgEquipReplace);
            innerMsg.Put (EquipInnerMsg.SourceId.ToString (), (int)source.id);
            innerMsg.Put (EquipInnerMsg.ReplacedId.ToString (), (int)replaced.id);
            Singleton<MessageDispatcher>.Instance.DispatchMessage (innerMsg);
            EntityGenerator.Instance.MyPlayerRebuild (true);
            FinalAttributes();
        }
    }

    private void HandleAllEquipDataMsg (IMessage msg)
    {
        // Set before the data is applied. Later handlers and getters that check inited treat the
        // manager as loaded from this point.
        inited = true;
        ownedBaseAppearances.Clear ();
        AllEquipDataMsg replyMsg = msg as AllEquipDataMsg;
        var ownerEquips = replyMsg.OwnedEquips;
        var baseAppearance = replyMsg.UsingBaseAppearance;
        var ownerApps = replyMsg.OwnedBaseAppearance;

        // Copies the server's chosen base appearance ids into the shared usingBaseAppearance
        // object in place.
        usingBaseAppearance.copyFromProto (baseAppearance);
        for (int i = 0; i < ownerEquips.Count; i++)
        {
            // Reply entries match against equipments built by FillEquipConfig, so the config must
            // arrive first. Ids missing from the config are skipped.
            Equipment equiping = equipments.Find (o => o.id == ownerEquips[i].EquipId);
            if (equiping == null)
            {
                continue;
            }

            equiping.DyeHue = ownerEquips[i].DyeHue;
            // Cleared so CheckEquipDyeHueChanged does not resend hues that the server just
            // supplied.
            equiping.dyeChanged = false;
            equiping.isEquiping = ownerEquips[i].IsEquiping;
            equiping.rank = ownerEquips[i].Rank;
            equiping.fragmentCount = ownerEquips[i].FragmentCount;
        }

        ownedBaseAppearances.Clear ();
        int len = ownerApps.Count;
        // Registers the base appearance prefab pool with a preload count of half the owned
        // appearances, using integer division; 7 owned gives 3, and 1 gives 0.
        Singleton<PK2.ObjectPool>.Instance.RegisterType (PoolType.BaseAppearancePrefab, appearancePrefab, len / 2);
        for (int i = 0; i < len; i++)
        {
            ownedBaseAppearances.Add (ownerApps[i]);
        }
        // Attributes are computed before MsgEquipManagerInited goes out, so listeners that read
        // finalAttr see current values.
        FinalAttributes();
        ClientInnerMsg innermsg = new ClientInnerMsg (OPCODE_GAME.MsgEquipManagerInited);
        Singleton<MessageDispatcher>.Instance.DispatchMessage (innermsg);
    }

    /// <summary>
    /// Updates rank and fragment count for each reported equipment and adds a tip for newly gained
    /// ones. Every id must be configured, since GetEquipment's result is used without a null check.
    /// Attributes are not recomputed here.
    /// </summary>
    private void HandleGainEquipFragment (IMessage msg)
    {
        GainEquipFragMsg readMsg = msg as GainEquipFragMsg;
        for (int i = 0; i < readMsg.Equips.Count; i++)
        {
            uint equipId = readMsg.Equips[i].EquipId;

            Equipment equip = GetEquipment (equipId);
            //提示玩家
            if (readMsg.Equips[i].IsNew)
            {
                Tips.Instance.AddNewEquipId (equipId);
            }
            equip.rank = readMsg.Equips[i].Rank;
            equip.fragmentCount = readMsg.Equips[i].FragmentCount;
        }
    }

    #region 【IGameMessageReceiver接口】 消息派发
    /// <summary>
    /// Routes each opcode to its handler. Config opcodes drive the cache and version handshake; the
    /// rest update equipment, costume, appearance, jersey and number state.
    /// </summary>
    public void ReciveMessage (IMessage message)
    {
        OPCODE_GAME code = message.OpCode ();
        switch (code)
        {
            case OPCODE_GAME.OpRequestEquipConfig:
                RequestEquipConfig requsetConfigMsg = message as RequestEquipConfig;
                // The server reports a config version. If it equals the stored one, the cached
                // sections are replayed through SendConfigs. Otherwise needSaveConfig is raised,
                // so the config messages that follow are written into tempConfigs and saved.
                if (requsetConfigMsg.Version == Archive.GetEquipConfigVersion ())
                {
                    SendConfigs ();
                }
                else
                {
                    needSaveConfig = true;
                }
                // The stored version is updated in both branches, so the next connect sends the
                // server's latest version.
                Archive.SetEquipConfigVersion (requsetConfigMsg.Version);
                break;
            case OPCODE_GAME.OpEquipConfigMsg:
                EquipConfigsMsg replyMsg = message as EquipConfigsMsg;
                FillConfig (replyMsg);
                break;
            case OPCODE_GAME.OpGetEquipedCostume:     //接收当前正在穿着的套装
                EquipedCostume equipedCostume = message as EquipedCostume;
                // The received message is copied and the zero part ids are removed. Iterating
                // backwards keeps RemoveAt from skipping elements: [5, 0, 0, 7] becomes [5, 7].
                equipedCostumePartIds = new EquipedCostume (equipedCostume);
                for (int i = equipedCostumePartIds.PartIds.Count - 1; i >= 0; --i)
                {
                    if (equipedCostumePartIds.PartIds[i] == 0)
                    {
                        equipedCostumePartIds.PartIds.RemoveAt (i);
                    }
                }
                break;
            case OPCODE_GAME.OpEquipAllData:
                // After owned data is applied, the player model is re-enabled and rebuilt for the
                // stored gender. The head portrait is re-captured and the idle clip is set. The
                // ball model is rebuilt from the Ball base appearance currently in use.
                HandleAllEquipDataMsg (message);
                Player.GetMyPlayer ().GetModel ().gameObject.SetActive (true);
                Player.GetMyPlayer ().ChangeModel (EntityGenerator.Instance.MyPlayer (Singleton<DataCenter>.Instance.male, true), false);
                HeadSculpture.Instance.CaptureMyPlayerHead ();
                Player.GetMyPlayer ().SetAnimationClip (AnimationId.IdelMale1, true, -1, null, true);
                Ball.GetBall ().ChangeModel (EntityGenerator.Instance.BuildBall (GetUsingBaseAppearance (Part.Ball)), true);
                break;
            case OPCODE_GAME.OpEquipUpgrade:
                HandleUpgradeEquipMsg (message);
                break;
            case OPCODE_GAME.OpEquipReplace:
                HandleReplaceEquipMsg (message);
                break;
            case OPCODE_GAME.OpCostumesRecordMsg:
                ReceiveCostumeData (message as CostumeRecords);
                break;
            case OPCODE_GAME.OpEquipGainFragment:
                HandleGainEquipFragment (message);
                break;
            case OPCODE_GAME.OpBaseAppearanceReplace:
                HandleReplaceBaseAppearanceMsg (message);
                break;
            case OPCODE_GAME.OpGainBaseAppearance:
                HandleGainBaseAppearanceMsg (message);
                break;
            case OPCODE_GAME.OpGainItem:
                // This opcode is not processed by this receiver and throws if it is routed here.
                throw new Exception ("not handle OPCODE_GAME.OpGainItem");
            case OPCODE_GAME.OpMyUsingAppearance:
                HandleMyUsingAppearance (message);
                break;
            case OPCODE_GAME.OpGainCostumePart:
                HandleGainCostumeFrag (message as GainCostumeFragMsg);
                break;
            case OPCODE_GAME.OpReplaceCostume:
                HandlerCostumeMsg (message as ReplaceCostume);
                break;
            case OPCODE_GAME.OpCostumeShopValidTime:
                HandleShopCostumeValidTime (message as ShopCostumeValidTime);
                break;
            case OPCODE_GAME.OpJerseyRecords:
                HandleJerseyRecordsMsg (message as JerseyRecordsMsg);
                break;
            case OPCODE_GAME.OpReplaceJersey:
                HandleReplaceJersey (message as ReplaceJersey);
                break;
            case OPCODE_GAME.OpJerseyDataConfig:
                FillJerseyConfig (message as JerseyBaseDataConfig);
                break;
            case OPCODE_GAME.OpAppearanceConfig:
                FillAppearancesConfig (message as AppearanceConfig);
                break;
            case OPCODE_GAME.OpGainJersey:
                HandleGainJerseyMsg (message as GainJerseyMsg);
                break;
            case OPCODE_GAME.OpTakeDownJerseyNumber:
                HandleTakeDownNumberMsg (message as TakeDownJerseyNumber);
                break;
            case OPCODE_GAME.OpCombineJerseyNumber:
                HandleCombineJerseyMsg (message as CombineJerseyNumber);
                break;
            case OPCODE_GAME.OpPrintJerseyNumber:
                HandlePrintNumberMsg (message as PrintJerseyNumber);
                break;
            case OPCODE_GAME.OpJerseyNumberConfig:
                FillJerseyNumberConfig (message as JerseyNumberConfig);
                break;
            case OPCODE_GAME.OpJerseyNumberRecord:
                HandleJerseyNumberRecordsMsg (message as JerseyNumberRecordsMsg);
                break;
            case OPCODE_GAME.OpGainJerseyNumber:
                HandleGainJerseyNumberMsg (message as GainJerseyNumberMsg);
                break;
            case OPCODE_GAME.OpCostumeRenewalFeeAll:
                HandleCostumeRenewalFeeAll (message as CostumeRenewalFeeAllMsg);
                break;
            case OPCODE_GAME.MsgBeforeSwitchAccount:
            case OPCODE_GAME.MsgGameServerConnectSucess:
                // Both opcodes start the config handshake; an account switch also clears pending
                // tips first.
                if (code == OPCODE_GAME.MsgBeforeSwitchAccount)
                {
                    Tips.Instance.Clear ();
                }

                bool force = false;
                if (File.Exists (configPath))
                {
                    // A cached bundle is read whole and parsed. Malformed bytes make ParseFrom
                    // throw out of ReciveMessage.
                    byte[] _contentByte = File.ReadAllBytes (configPath);
                    tempConfigs = EquipConfigsToB.Parser.ParseFrom (_contentByte);
                }
                else
                {
                    // With no cache, the request asks for a forced send, and needSaveConfig makes
                    // the coming sections be stored. An empty bundle is created only if none
                    // exists yet, so the Fill methods have somewhere to assign sections.
                    needSaveConfig = true;
                    force = true;
                    if (tempConfigs == null)
                    {
                        tempConfigs = new EquipConfigsToB ();
                    }
                }

                RequestEquipConfig msg = new RequestEquipConfig ();
                msg.Force = force;
                // The stored version is sent as well; the server answers with
                // OpRequestEquipConfig, which the case above handles.
                msg.Version = Archive.GetEquipConfigVersion ();
                Singleton<Game>.Instance.SendExternalMsg (msg);
                break;
        }
    }
    #endregion

    /// <summary>
    /// Replays the cached sections through the same Fill methods used for live messages, in this
    /// order: equipment, appearances, jerseys, numbers.
    /// </summary>
    private void SendConfigs ()
    {
        FillConfig (tempConfigs.Equips);
        FillAppearancesConfig (tempConfigs.Appearances);
        FillJerseyConfig (tempConfigs.Jerseys);
        FillJerseyNumberConfig (tempConfigs.Numbers);
    }

    /// <summary>
    /// Stores and saves the equipment section first when needSaveConfig is set; SaveConfigs also
    /// clears the flag. It then rebuilds equipment, costume and base appearance tables and copies
    /// the five conversion rates.
    /// </summary>
    private void FillConfig (EquipConfigsMsg configsMsg)
    {
        if (needSaveConfig)
        {
            // This is the only place that writes the cache. Sections assigned before this call are
            // included in the write, and sections arriving after it find needSaveConfig already
            // cleared.
            tempConfigs.Equips = configsMsg;
            SaveConfigs ();
        }
        FillEquipConfig (configsMsg);
        FillCostumeConfig (configsMsg);
        FillBaseAppearancesConfig (configsMsg);
        config.epic_frag2coin = configsMsg.EpicFrag2Coin;
        config.costume_frag2coin = configsMsg.CostumeFrag2Coin;
        config.appearance_frag2coin = configsMsg.AppearanceFrag2Coin;
        config.common_frag2coin = configsMsg.CommonFrag2Coin;
        config.rare_frag2coin = configsMsg.RareFrag2Coin;
    }

    /// <summary>
    /// Replaces equipments with new objects built from config, which discards owned rank, fragment
    /// and equip flags, so owned data must be applied afterwards. It then rebuilds the
    /// per-equipment attribute table.
    /// </summary>
    private void FillEquipConfig (EquipConfigsMsg configsMsg)
    {
        var data = configsMsg.EquipDatas;
        equipments = new List<Equipment> (64);
        GameObject iconPrefab = ResourceManager.Instance.Load<GameObject> ("UIPrefab/ViewComponet/Equipment/VC_Equip");
        for (int i = 0; i < data.Count; i++)
        {
            Equipment equip = new Equipment ()
            {
                id = data[i].EquipId,
                name = data[i].Name,
                part = (Part)data[i].Part,
                rarity = (Rarity)data[i].Rarity,
                icon = data[i].Icon,
                stadiumLv = data[i].StadiumLv,
                sortValue = data[i].SortValue,
                appearanceId = data[i].AppearancId,
            };
            equipments.Add (equip);
        }

        #region //AttrConfig台历属性
        //清空
        equipAttrDic.Clear ();
        var attrConfig = configsMsg.AttributeConfig;
        // Each config entry becomes one list in config order, and lookups index that list by
        // rank-1, so list position is what ties an entry to a rank. A repeated EquipId makes
        // Dictionary.Add throw.
        for (int i = 0; i < attrConfig.Count; i++)
        {
            EquipAtrributeConfig config = attrConfig[i];
            List<EquipUpAttr> list = new List<EquipUpAttr> (4);
            for (int j = 0; j < config.EquipAttribute.Count; j++)
            {
                EquipAttribute attribute = config.EquipAttribute[j];
                EquipUpAttr eAttr = new EquipUpAttr ()
                {
                    equipId = attribute.EquipId,
                    power = attribute.Power,
                    reaction = attribute.Reaction,
                    accuracy = attribute.Accuracy,
                    cardCost = attribute.CardCost,
                    coinCost = attribute.CoinCost,
                    elevation = attribute.Elevation,
                    endurance = attribute.Endurance,
                    diving = attribute.Diving,
                    leftCurl = attribute.LeftCurl,
                    initialPassion = attribute.InitialPassion,
                    ballHolding = attribute.BallHolding,
                    sideStep = attribute.SideStep,
                    speedChart = attribute.SpeedChart,
                    passionIncrease = attribute.PassionIncrease,
                    rank = attribute.Rank,
                    rightCurl = attribute.RightCurl

                };
                list.Add (eAttr);
            }
            equipAttrDic.Add (config.EquipId, list);
        }
        #endregion
    }

    /// <summary>
    /// Merges appearance definitions by id. Existing ids are overwritten and the dictionary is
    /// never cleared, so ids from earlier configs stay available.
    /// </summary>
    private void FillAppearancesConfig (AppearanceConfig config)
    {
        if (needSaveConfig)
        {
            // Captured for the cache only while needSaveConfig is still true.
            tempConfigs.Appearances = config;
        }

        var data = config.Appearancs;
        for (int i = 0; i < data.Count; i++)
        {
            Appearance appreance = new Appearance ();
            appreance.CopyFromProto (data[i]);
            if (partAppearanceDic.ContainsKey (appreance.id))
            {
                partAppearanceDic[appreance.id] = appreance;
                continue;
            }
            partAppearanceDic.Add (appreance.id, appreance);
        }
    }

    /// <summary>
    /// 获取装备对象
    /// </summary>
    public Equipment GetEquipment (uint id)
    {
        // Linear search returning null for unknown ids. equipments is null until FillEquipConfig
        // first runs, so this needs config to have been loaded.
        return equipments.Find (o => o.id == id);
    }

    /// <summary>
    /// 获取已装备的装备
    /// </summary>
    public List<Equipment> GetIsEquipingEquips ()
    {
        // Returns a new list on each call, so callers such as GetAfterReplacedEquipAttr may add
        // and remove entries without touching equipments.
        return equipments.FindAll (o => o.isEquiping);
    }

    /// <summary>
    /// 获取对应部位正在装备的装备
    /// </summary>
    public Equipment GetEquipmentWithPart (Part part)
    {
        if (!inited)
        {
            return null;
        }

        {
            // The first equipped item with that part in config order, or null.
            return equipments.Find (o => o.isEquiping && o.part == part);
        }
    }

    /// <summary>
    /// 返回当前玩家的装备搭配
    /// 数组的引用将被传递，可保证Appearance不会创建
    /// hues 的赋值不用做清空操作，因为hue对应part，之前有赋值。
    /// </summary>
    public void GetMyPlayerAppearances (Appearance[] appearances, float[] hues)
    {
        // Before init, both arrays are left as the caller passed them.
        if (!inited)
        {
            return;
        }
        // Costume parts go in first. GetEquipedCostumesData returns null when nothing is worn, and
        // GetCostumeCombinedAppearances then returns at once.
        List<CostumePartData> datas = GetEquipedCostumesData ();
        GetCostumeCombinedAppearances (datas, appearances);

        //在套装之后装备，防止被套装的没有item的部位覆盖
        CollectEquipedEquipAppearances (appearances, hues);
        // Each later pass only fills parts that are still empty, so costume beats equipment,
        // equipment beats jersey, and base appearance fills the rest.
        CollectEquipedJerseyAppearances (appearances, hues);
        CollectEquipedBaseAppAppearances (appearances);
    }

    /// <summary>
    /// Writes the appearance and dye hue of each equipped item into its part slot, unless
    /// AppearanceHelper.FindIndex already finds an entry with that part. A missing appearanceId in
    /// partAppearanceDic makes the indexer throw.
    /// </summary>
    private void CollectEquipedEquipAppearances (Appearance[] appearances, float[] hues)
    {
        for (int i = 0; i < equipments.Count; i++)
        {
            Equipment equip = equipments[i];
            if (!equip.isEquiping)
            {
                continue;
            }

            int index = AppearanceHelper.FindIndex (appearances, o => o.part == equip.part);
            if (index != -1)
            {
                continue;
            }
            appearances[(int)equip.part] = partAppearanceDic[equip.appearanceId];
            hues[(int)equip.part] = equip.DyeHue;
        }
    }

    /// <summary>
    /// 获得游戏内玩家的Appearance搭配
    /// </summary>
    public void GetPlayerAppearances (float[] hues, EquipedCostume equipedCostume, List<EquipingData> isEquipingDatas, UsingBaseAppearance baseAppearance, List<JerseyRecord> jerseys, bool male, Appearance[] appearances)
    {
        // Builds another player's look from supplied data rather than local state. The priority
        // order is costume, then equipped items, with the first entry per part winning, then
        // jerseys, then base appearance for the remaining face and body parts.
        GetEquipedCostumeAppearances (equipedCostume,appearances);
        for (int i = 0; i < isEquipingDatas.Count; i++)
        {
            uint equipId = isEquipingDatas[i].id;
            Equipment equip = GetEquipment (equipId);
            // Equip ids unknown to the local config are skipped.
            if (equip == null)
            {
                continue;
            }

            Appearance app = GetAppearance (equip.appearanceId);
            if (appearances[(int)equip.part] != null)
            {
                continue;
            }
            appearances[(int)equip.part] = app;
            hues[(int)equip.part] = isEquipingDatas[i].dyeHue;
        }

        for (int i = 0; i < jerseys.Count; i++)
        {
            uint jerseyId = jerseys[i].JerseyId;
            // Each jersey id must exist in JerseyBaseDataDic, which throws otherwise.
            // GetAppearance returns null before inited, and app.part then reads from null.
            Appearance app = GetAppearance (GetJerseyAppearanceId (jerseyId));
            if (appearances[(int)app.part] != null)
            {
                continue;
            }
            appearances[(int)app.part] = app;
        }

        var usingBa = baseAppearance;
        if (usingBa == null)
        {
            // A null baseAppearance is replaced by a fresh UsingBaseAppearance, so every required
            // part below falls through to whatever ids it starts with and to random picks.
            usingBa = new UsingBaseAppearance ();
        }
        Appearance appe = null;
        if (appearances[(int)Part.Eyes] == null)
        {
            // TryGetValue sets appe to null on a miss, so a value left from an earlier block never
            // carries into this one.
            partAppearanceDic.TryGetValue (usingBa.eyes_num, out appe);
            if (appe == null)
            {
                // Required parts fall back to a random gender-filtered pick and throw if that also
                // misses.
                partAppearanceDic.TryGetValue (GetRandomBaseAppearanceWithPart (male, Part.Eyes), out appe);
                if (appe == null)
                {
                    throw new Exception ("eyes null");
                }
            }
            appearances[(int)Part.Eyes] = appe;
        }
        if (appearances[(int)Part.SkinColor] == null)
        {
            partAppearanceDic.TryGetValue (usingBa.skinColor_num, out appe);
            if (appe == null)
            {
                partAppearanceDic.TryGetValue (GetRandomBaseAppearanceWithPart (male, Part.SkinColor), out appe);
                if (appe == null)
                {
                    throw new Exception ("SkinColor null");
                }
            }
            appearances[(int)Part.SkinColor] = appe;
        }

        // A hair slot already taken, for example by a costume, blocks the base hair here and the
        // base eye decoration below.
        bool headDecorateFree = appearances[(int)Part.HairDecorate] != null;
        if (!headDecorateFree)
        {
            partAppearanceDic.TryGetValue (usingBa.hair_num, out appe);
            if (appe == null)
            {
                partAppearanceDic.TryGetValue (GetRandomBaseAppearanceWithPart (male, Part.HairDecorate), out appe);
                if (appe == null)
                {
                    throw new Exception ("HairDecorate null");
                }
            }
            appearances[(int)Part.HairDecorate] = appe;
        }

        if (appearances[(int)Part.Mouth] == null)
        {
            partAppearanceDic.TryGetValue (usingBa.mouth_num, out appe);
            if (appe == null)
            {
                partAppearanceDic.TryGetValue (GetRandomBaseAppearanceWithPart (male, Part.Mouth), out appe);
                if (appe == null)
                {
                    throw new Exception ("Mouth null");
                }
            }
            appearances[(int)Part.Mouth] = appe;
        }
        // Beard, eye decoration and face tattoo are optional and left empty when the id is not
        // found.
        if (appearances[(int)Part.Beard] == null)
        {
            partAppearanceDic.TryGetValue (usingBa.beard_num, out appe);
            if (appe != null)
            {
                appearances[(int)Part.Beard] = appe;
            }
        }
        if (appearances[(int)Part.EyesDecorate] == null && !headDecorateFree)
        {
            partAppearanceDic.TryGetValue (usingBa.eyesDecorate_num, out appe);
            if (appe != null)
            {
                appearances[(int)Part.EyesDecorate] = appe;
            }
        }

        if (appearances[(int)Part.FaceTattoo] == null)
        {
            partAppearanceDic.TryGetValue (usingBa.face_tattoo_num, out appe);
            if (appe != null)
            {
                appearances[(int)Part.FaceTattoo] = appe;
            }
        }
    }

    /// <summary>
    /// 获得游戏内玩家的Appearance搭配
    /// </summary>
    public Appearance[] GetPlayerAppearances (float[] hues, EquipedCostume equipedCostume, List<EquipingData> isEquipingDatas, UsingBaseAppearance baseAppearance, List<JerseyRecord> jerseys, bool male)
    {
        // Same selection as the overload above but allocates its own 17-slot array, so every
        // (int)Part used must be below 17. The two overloads hold matching logic, and a change to
        // one has to be repeated in the other.
        Appearance[] appearances = new Appearance[17];
        GetEquipedCostumeAppearances (equipedCostume, appearances);
        for (int i = 0; i < isEquipingDatas.Count; i++)
        {
            uint equipId = isEquipingDatas[i].id;
            Equipment equip = GetEquipment (equipId);
            if (equip == null)
            {
                continue;
            }

            Appearance app = GetAppearance (equip.appearanceId);
            if (appearances[(int)equip.part] != null)
            {
                continue;
            }
            appearances[(int)equip.part] = app;
            hues[(int)equip.part] = isEquipingDatas[i].dyeHue;
        }

        for (int i = 0; i < jerseys.Count; i++)
        {
            uint jerseyId = jerseys[i].JerseyId;
            Appearance app = GetAppearance (GetJerseyAppearanceId (jerseyId));
            if (appearances[(int)app.part] != null)
            {
                continue;
            }
            appearances[(int)app.part] = app;
        }

        var usingBa = baseAppearance;
        if (usingBa == null)
        {
            usingBa = new UsingBaseAppearance ();
        }
        Appearance appe = null;
        if (appearances[(int)Part.Eyes] == null)
        {
            partAppearanceDic.TryGetValue (usingBa.eyes_num, out appe);
            if (appe == null)
            {
                partAppearanceDic.TryGetValue (GetRandomBaseAppearanceWithPart (male, Part.Eyes), out appe);
                if (appe == null)
                {
                    throw new Exception ("eyes null");
                }
            }
            appearances[(int)Part.Eyes] = appe;
        }
        if (appearances[(int)Part.SkinColor] == null)
        {
            partAppearanceDic.TryGetValue (usingBa.skinColor_num, out appe);
            if (appe == null)
            {
                partAppearanceDic.TryGetValue (GetRandomBaseAppearanceWithPart (male, Part.SkinColor), out appe);
                if (appe == null)
                {
                    throw new Exception ("SkinColor null");
                }
            }
            appearances[(int)Part.SkinColor] = appe;
        }

        bool headDecorateFree = appearances[(int)Part.HairDecorate] != null;
        if (!headDecorateFree)
        {
            partAppearanceDic.TryGetValue (usingBa.hair_num, out appe);
            if (appe == null)
            {
                partAppearanceDic.TryGetValue (GetRandomBaseAppearanceWithPart (male, Part.HairDecorate), out appe);
                if (appe == null)
                {
                    throw new Exception ("HairDecorate null");
                }
            }
            appearances[(int)Part.HairDecorate] = appe;
        }

        if (appearances[(int)Part.Mouth] == null)
        {
            partAppearanceDic.TryGetValue (usingBa.mouth_num, out appe);
            if (appe == null)
            {
                partAppearanceDic.TryGetValue (GetRandomBaseAppearanceWithPart (male, Part.Mouth), out appe);
                if (appe == null)
                {
                    throw new Exception ("Mouth null");
                }
            }
            appearances[(int)Part.Mouth] = appe;
        }
        if (appearances[(int)Part.Beard] == null)
        {
            partAppearanceDic.TryGetValue (usingBa.beard_num, out appe);
            if (appe != null)
            {
                appearances[(int)Part.Beard] = appe;
            }
        }
        if (appearances[(int)Part.EyesDecorate] == null && !headDecorateFree)
        {
            partAppearanceDic.TryGetValue (usingBa.eyesDecorate_num, out appe);
            if (appe != null)
            {
                appearances[(int)Part.EyesDecorate] = appe;
            }
        }

        if (appearances[(int)Part.FaceTattoo] == null)
        {
            partAppearanceDic.TryGetValue (usingBa.face_tattoo_num, out appe);
            if (appe != null)
            {
                appearances[(int)Part.FaceTattoo] = appe;
            }
        }
        return appearances;
    }

    /// <summary>
    /// 获取对应装备到当前等级的属性
    /// 目前实现方式是一开始会读取升级台历，以进阶一次后的属性作为升级1级的属性
    /// </summary>
    public EquipUpAttr GetEquipAttribute (uint equip_id)
    {
        // Rank 0 and rank 1 both read index 0, and rank r of 1 or more reads index r-1; rank 3
        // reads entry 2. An unknown equipment returns null, while a configured equipment missing
        // from equipAttrDic throws KeyNotFoundException.
        Equipment equip = GetEquipment (equip_id);
        if (equip == null)
        {
            return null;
        }

        int rank = equip.rank;
        if (rank == 0)
        {
            return equipAttrDic[equip_id] [rank];
        }
        rank--;
        return equipAttrDic[equip_id] [rank];
    }

    /// <summary>
    /// 获得装备满级时候的属性
    /// </summary>
    public EquipUpAttr GetMaxLvAttribute (uint equip_id)
    {
        // Reads the last rank entry, index maxRank-1; maxRank 5 reads entry 4. The id must be
        // configured, since GetEquipment's result is used directly.
        int maxRank = GetEquipment (equip_id).maxRank;
        return equipAttrDic[equip_id] [maxRank - 1];
    }

    /// <summary>
    /// 计算能力总和/5 = total
    /// </summary>
    public static float GetTotalAttr (FinalAttr attribute)
    {
        float returnValue;
        // The sum is held in a float, so the division is not truncated: 50+40+30+20+12 = 152 gives
        // 30.4.
        float _power = attribute.Power +
            attribute.Accuracy +
            attribute.LeftCurl +
            attribute.BallHolding +
            attribute.InitialPassion;
        returnValue = _power / 5;
        return returnValue;
    }

    /// <summary>
    /// 获取对应装备到等级为rank级的属性
    /// 目前实现方式是一开始会读取升级台历，以进阶一次后的属性作为升级1级的属性
    /// </summary>
    public EquipUpAttr GetEquipAttribute (uint equip_id, int rank)
    {
        // Clamps rank into 0..maxRank and then shifts ranks of 1 or more down by one. With maxRank
        // 5, rank 9 reads entry 4, rank 3 reads entry 2, and rank -2 or 0 reads entry 0.
        int maxRank = GetEquipment (equip_id).maxRank;
        if (rank > maxRank)
        {
            rank = maxRank;
        }
        else if (rank <= 0)
        {
            rank = 0;
        }
        if (rank >= 1)
        {
            rank--;
        }
        return equipAttrDic[equip_id] [rank];
    }

    /// <summary>
    /// 获取最终属性
    /// 必须在穿着服装的信息被接收到以后再调用，否则结果不准确
    /// </summary>
    public void FinalAttributes ()
    {
        // Rebuilds the shared total in place. The equipped non-costume items are summed first,
        // then costume stats and set bonus, then jersey numbers. Numbers go last because a
        // percentage number multiplies the running total, so it scales everything added before it.
        _finalAttr.SetZero ();

        List<Equipment> equips = GetIsEquipingEquips ();
        for (int i = 0; i < equips.Count; i++)
        {
            
            // The costume slot contributes through CalcCostumeAttributes instead of the rank
            // table.
            if(equips[i].part == Part.Costume)
            {
                continue;
            }
            _finalAttr.Add (GetEquipAttribute (equips[i].id));
        }
        CalcCostumeAttributes (_finalAttr);
        CalcNumberAttributes (_finalAttr);
    }

    /// <summary>
    /// Previews totals as if the given equipment replaced whatever is equipped in its part, without
    /// changing any state. It works on the list copy from GetIsEquipingEquips. Costume and number
    /// bonuses are added as currently worn.
    /// </summary>
    public EquipUpAttr GetAfterReplacedEquipAttr (uint id)
    {
        EquipUpAttr attr = new EquipUpAttr ();
        attr.SetZero ();

        List<Equipment> equips = GetIsEquipingEquips ();
        Equipment replaceEquip = equipments.Find (o => o.id == id);

        // When nothing is equipped in that part, Find returns null, Remove(null) removes nothing,
        // and the candidate is simply added. An id not in equipments leaves replaceEquip null, and
        // the lambda then reads from null.
        Equipment replaced = equips.Find (o => o.part == replaceEquip.part);
        equips.Remove (replaced);
        equips.Add (replaceEquip);

        for (int i = 0; i < equips.Count; i++)
        {
            
            if(equips[i].part == Part.Costume)
            {
                continue;
            }
            attr.Add (GetEquipAttribute (equips[i].id));
        }
        CalcCostumeAttributes (attr);
        CalcNumberAttributes (attr);
        return attr;
    }

    /// <summary>
    /// 返回替换套装件后的属性
    /// </summary>
    /// <param name="partId"></param>
    /// <returns></returns>
    public EquipUpAttr GetAfterReplacedCostumePartAttr (uint partId)
    {
        // Previews totals with the given costume part swapped in: equipment totals as now, costume
        // totals from CalcAfterReplaceCostumePart, then numbers last for the same percentage
        // ordering reason as FinalAttributes.
        EquipUpAttr attr = new EquipUpAttr ();
        attr.SetZero ();

        List<Equipment> equips = GetIsEquipingEquips ();

        for (int i = 0; i < equips.Count; i++)
        {

            if(equips[i].part == Part.Costume)
            {
                continue;
            }
            attr.Add (GetEquipAttribute (equips[i].id));
        }

        CalcAfterReplaceCostumePart (attr, partId);
        CalcNumberAttributes (attr);
        return attr;
    }

    /// <summary>
    /// 获取当前最终属性
    /// </summary>
    public EquipUpAttr finalAttr
    {
        get
        {
            // The live accumulator, not a copy; it changes whenever FinalAttributes runs.
            return _finalAttr;
        }
    }

    private static EquipManager instance;
    public static EquipManager Instance
    {
        get
        {
            // Created on first read, with no locking.
            if (instance == null)
            {
                instance = new EquipManager ();
            }
            return instance;
        }
    }
    public void Init ()
    {

    }

    /// <summary>
    /// 保存到本地config文件路径
    /// </summary>
    private static readonly string configPath = UnityEngine.Application.persistentDataPath + "/" + "ec" + ".cf";
    /// <summary>
    /// 保存到本地config文件
    /// </summary>
    private void SaveConfigs ()
    {
        // Serializes the whole bundle and overwrites any previous cache, then clears
        // needSaveConfig so later sections in the same session are not written.
        byte[] bytes = tempConfigs.ToByteArray ();
        File.WriteAllBytes (configPath, bytes);
        needSaveConfig = false;
    }

    /// <summary>
    /// 是否需要将此次协议信息保存到本地
    /// </summary>
    private bool needSaveConfig;

    /// <summary>
    /// 默认球ID
    /// </summary>
    private const uint defaultBallId = 1101;

    /// <summary>
    /// 默认手套ID
    /// </summary>
    private const uint defaultGlovesId = 1301;

    public uint GetDefaultBallId ()
    {
        return defaultBallId;
    }

    public uint GetDefaultGlovesId ()
    {
        return defaultGlovesId;
    }
    #region 获取随机装备
    /// <summary>
    /// new 一个有4个元素（足球衣，短裤，护腕作，球鞋）的EquipingData列表，为每个元素赋予一个id为各部位列表的随机值，dyeHue=0f、rank=1u
    /// </summary>
    /// <param name="equipingDatas">Equiping datas.</param>
    public void GetRandomEquips (List<EquipingData> equipingDatas)
    {
        // Chooses one random configured shorts, jersey, armband and boots entry whose stadiumLv
        // does not exceed the player's MaxStaNum, at rank 1 with hue 0, in that order.
        // Random.Range with int arguments excludes the upper bound, so indices run from 0 to
        // Count-1. An empty candidate list makes the indexing throw.
        if (equipingDatas == null)
        {
            equipingDatas = new List<EquipingData> (4);
        }

        equipingDatas.Clear ();
        int stadiumLv = Singleton<DataCenter>.Instance.MaxStaNum;

        List<Equipment> shortses = equipments.FindAll (o => o.stadiumLv <= stadiumLv && o.part == Part.Shorts);
        List<Equipment> jerseys = equipments.FindAll (o => o.stadiumLv <= stadiumLv && o.part == Part.Jersey);
        List<Equipment> armbands = equipments.FindAll (o => o.stadiumLv <= stadiumLv && o.part == Part.Armband);
        List<Equipment> boots = equipments.FindAll (o => o.stadiumLv <= stadiumLv && o.part == Part.Boots);
#pragma warning disable
        equipingDatas.Add (new EquipingData ()
        {
            id = shortses[UnityEngine.Random.Range (0, shortses.Count)].id,
            rank = 1u,
            dyeHue = 0f
        });
        equipingDatas.Add (new EquipingData ()
        {
            id = jerseys[UnityEngine.Random.Range (0, jerseys.Count)].id,
            rank = 1u,
            dyeHue = 0f
        });
        equipingDatas.Add (new EquipingData ()
        {
            id = armbands[UnityEngine.Random.Range (0, armbands.Count)].id,
            rank = 1u,
            dyeHue = 0f
        });
        equipingDatas.Add (new EquipingData ()
        {
            id = boots[UnityEngine.Random.Range (0, boots.Count)].id,
            rank = 1u,
            dyeHue = 0f
        });
#pragma warning restore
    }
    #endregion
    /// <summary>
    /// 获取该部位所有Id
    /// </summary>
    /// <param name="part">Part.</param>
    public List<uint> GetEquipIdsWithPart (Part part)
    {
        // Covers every configured equipment of that part, owned or not, in config order.
        List<uint> returnIds = new List<uint> (32);
        foreach (var item in equipments)
        {
            if (item.part == part)
            {
                returnIds.Add (item.id);
            }
        }
        return returnIds;
    }

    private GameObject _appearancePrefab;
    public const string VC_APPEARANCE_PREFAB_NAME = "UIPrefab/ViewComponet/Equipment/VC_BaseAppearance";

    private GameObject appearancePrefab
    {
        get
        {
            // Loaded on first use and cached. Unity's overloaded null check also triggers a reload
            // if the cached object has been destroyed.
            if (_appearancePrefab == null)
            {
                _appearancePrefab = ResourceManager.Instance.Load<GameObject> (VC_APPEARANCE_PREFAB_NAME);
            }
            return _appearancePrefab;
        }
    }

    #region 基础外貌

    /// <summary>
    /// 国籍面板改为沿用服务器服务器的协议
    /// </summary>
    private List<OwnedBaseAppearance> ownedBaseAppearances = new List<OwnedBaseAppearance> (32);

    /// <summary>
    /// 玩家当前使用的各个部件的外貌
    /// </summary>
    /// <value></value>
    public UsingBaseAppearance UsingBaseAppearance
    {
        get
        {
            // Returns the live object, which copyFromProto and setNum mutate in place.
            return usingBaseAppearance;
        }
    }

    /// <summary>
    /// 更换基础外貌
    /// </summary>
    /// <param name="id"></param>
    public void ReplaceBaseAppearance (uint id)
    {
        // GetBaseAppearance throws for ids not in config. A default appearance is always
        // requested. Any other id is requested only when GetOwnedAppearanceFrag returns -1; an id
        // with no owned record returns 0, so no message is sent for it.
        BaseAppearance baseAppearance = GetBaseAppearance (id);
        if (!baseAppearance.IsDefault)
        {
            int frag = GetOwnedAppearanceFrag (id);
            if (frag != -1)
            {
                return;
            }
        }
        ReplaceBaseAppearanceMsg msg = new ReplaceBaseAppearanceMsg ()
        {
            ReplacedId = id,
            Part = (uint)baseAppearance.Part
        };
        Singleton<Game>.Instance.SendExternalMsg (msg);
    }

    /// <summary>
    /// On success, records the new id for the reported part and notifies listeners. Body parts
    /// rebuild the player model, while the ball rebuilds only the ball model. A failed reply
    /// changes nothing.
    /// </summary>
    private void HandleReplaceBaseAppearanceMsg (IMessage msg)
    {
        ReplaceBaseAppearanceMsg replyMsg = msg as ReplaceBaseAppearanceMsg;
        if (!replyMsg.Failed)
        {
            usingBaseAppearance.setNum ((Part)replyMsg.Part, replyMsg.ReplacedId);
            ClientInnerMsg innerMsg = new ClientInnerMsg (OPCODE_GAME.MsgAppearanceReplace);
            innerMsg.Put (EquipInnerMsg.AppearanceId.ToString (), (int)replyMsg.ReplacedId);
            Singleton<MessageDispatcher>.Instance.DispatchMessage (innerMsg);
            //球的模型不可随时更改 。 如果当前姿势没有更改 。 球球没有抓上去 。 点更改装备时候没有把球球拿上了 。
            if (replyMsg.Part != (uint)Part.Ball)
            {
                EntityGenerator.Instance.MyPlayerChangedBaseAppearanceNoCostume (replyMsg.ReplacedId);
            }
            else
            {
                Ball.GetBall ().ChangeModel (EntityGenerator.Instance.BuildBall (replyMsg.ReplacedId), false);
            }
        }
        else
        {
            //没有这个外貌
        }
    }

    /// <summary>
    /// Upserts owned records by AppearanceId. An existing record is removed and the new one
    /// appended, so updated entries move to the end. A tip is added for entries flagged new in both
    /// cases.
    /// </summary>
    private void HandleGainBaseAppearanceMsg (IMessage msg)
    {
        GainBaseAppearanceMsg readMsg = msg as GainBaseAppearanceMsg;
        for (int i = 0; i < readMsg.Appearances.Count; i++)
        {
            var rMsg = readMsg.Appearances[i];
            OwnedBaseAppearance oldMsg = ownedBaseAppearances.Find (o => o.AppearanceId == rMsg.AppearanceId);
            if (oldMsg == null)
            {
                ownedBaseAppearances.Add (rMsg);
                //提示玩家
                if (rMsg.IsNew)
                {
                    Tips.Instance.AddNewBA (rMsg.AppearanceId);
                }
            }
            else
            {
                if (rMsg.IsNew)
                {
                    Tips.Instance.AddNewBA (rMsg.AppearanceId);
                }
                ownedBaseAppearances.Remove (oldMsg);
                ownedBaseAppearances.Add (rMsg);
            }
        }
    }
    #endregion

    /// <summary>
    /// 装配服装的部位肯定会有外貌，如果没有，这里可以用基础外貌填充
    /// </summary>
    private void CollectEquipedBaseAppAppearances (Appearance[] partAppearances)
    {
        // Computed before the loop, so a hair appearance added by this loop does not suppress the
        // eye decoration; only hair already placed by costume or equipment does.
        int index = AppearanceHelper.FindIndex (partAppearances, o => o.part == Part.HairDecorate);

        //7 - 13 ; hair之后
        for (int i = (int)Part.SkinColor; i <= (int)Part.FaceTattoo; i++)
        {
            if (!Enum.IsDefined (typeof (Part), i))
            {
                continue;
            }
            Part part = (Part)i;
            int dest = AppearanceHelper.FindIndex (partAppearances, o => o.part == part);
            if (dest != -1)
            {
                continue;
            }

            //有hair时候会让眼部的时候询问
            if (part == Part.EyesDecorate && index != -1)
            {
                continue;
            }

            uint id = GetUsingBaseAppearance (part);
            //如果没有装备就用当前使用的外貌
            BaseAppearance item = GetBaseAppearance (id);
            partAppearances[(int)part] = partAppearanceDic[item.AppearanceId];
        }
    }

    /// <summary>
    /// Replaces the in-use base appearance with the server's copy, then rebuilds the player model
    /// and restarts the idle animation so the change shows.
    /// </summary>
    private void HandleMyUsingAppearance (IMessage message)
    {
        Pk2Proto.UsingBaseAppearance ba = message as Pk2Proto.UsingBaseAppearance;
        usingBaseAppearance.copyFromProto (ba);

        Player.GetMyPlayer ().ChangeModel (EntityGenerator.Instance.MyPlayer (Singleton<DataCenter>.Instance.male, true), false);
        Player.GetMyPlayer ().SetAnimationClip (AnimationId.IdelMale1, true, -1, null, true);
    }

    /// <summary>
    /// 获取对应ID的装备
    /// </summary>
    public Appearance GetAppearance (uint id)
    {
        // Returns null before init or for ids not in partAppearanceDic.
        if (!inited)
        {
            return null;
        }

        if (partAppearanceDic.ContainsKey (id))
        {
            return partAppearanceDic[id];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 获取每个部位玩家拥有的BaseAppearance
    /// </summary>
    /// <returns>The owned base appearances.</returns>
    public Dictionary<Part, List<BaseAppearance>> GetOwnedBaseAppearances ()
    {
        // Creates COUNT+1 empty lists for consecutive Part values starting at SkinColor; with
        // COUNT 7 that is SkinColor through SkinColor+7. Default entries whose Gender differs from
        // the value computed from DataCenter.male are added first. Owned entries follow, skipping
        // a BaseAppearanceId already present. A base appearance whose Part falls outside that
        // range makes returnDict[...] throw.
        Dictionary<Part, List<BaseAppearance>> returnDict = new Dictionary<Part, List<BaseAppearance>> ();

        //足球，护腕 衣服，短裤，球鞋，手套 不用,的是从 7 - 14  从皮肤开始
        for (int i = 0; i < BaseAppearancePartHelper.COUNT + 1; i++)
        {
            Part part = (Part)(i + (int)Part.SkinColor);
            returnDict.Add (part, new List<BaseAppearance> ());
        }

        Pk2Proto.Appearance.Types.Gender gender = Singleton<DataCenter>.Instance.male ? Pk2Proto.Appearance.Types.Gender.Male : Pk2Proto.Appearance.Types.Gender.Female;
        //加入所有默认的Appearace
        foreach (var item in baseAppearanceDic)
        {
            if (item.Value != null && item.Value.IsDefault && item.Value.Gender != gender)
            {
                returnDict[item.Value.Part].Add (item.Value);
            }
        }
        for (int i = 0; i < ownedBaseAppearances.Count; i++)
        {
            BaseAppearance appearance = null;
            baseAppearanceDic.TryGetValue (ownedBaseAppearances[i].AppearanceId, out appearance);
            if (appearance != null)
            {
                List<BaseAppearance> list = returnDict[appearance.Part];
                if (list.FindIndex (o => o.BaseAppearanceId == appearance.BaseAppearanceId) == -1)
                {
                    list.Add (appearance);
                }
            }
        }
        return returnDict;
    }
    /// <summary>
    /// 获得对应ID的BaseAppearance
    /// </summary>
    /// <returns>The base appearance.</returns>
    /// <param name="id">Identifier.</param>
    public BaseAppearance GetBaseAppearance (uint id)
    {
        // The indexer throws KeyNotFoundException for unknown ids.
        return baseAppearanceDic[id];
    }

    public uint GetUsingBaseAppearance (Part part)
    {
        return usingBaseAppearance.getNum (part);
    }

    public bool IsUsingAppearance (uint id)
    {
        BaseAppearance ba = GetBaseAppearance (id);
        // True when the id is the one currently in use for its own part.
        return usingBaseAppearance.getNum (ba.Part) == id ? true : false;
    }

    /// <summary>
    /// 获得玩家拥有数量
    /// </summary>
    /// <returns>The frag.</returns>
    /// <param name="id">Identifier.</param>
    public int GetOwnedAppearanceFrag (uint id)
    {
        // 0 when the id is not owned; otherwise the stored FragCount.
        OwnedBaseAppearance baseAppearance = ownedBaseAppearances.Find (o => o.AppearanceId == id);
        return baseAppearance == null ? 0 : baseAppearance.FragCount;
    }

    /// <summary>
    /// Collects base appearance ids of the given part whose Gender differs from the computed value
    /// and returns one at random. When none match, ids is empty and ids[0] throws.
    /// </summary>
    public uint GetRandomBaseAppearanceWithPart (bool male, Part part)
    {

        Pk2Proto.Appearance.Types.Gender gender = male ? Pk2Proto.Appearance.Types.Gender.Male : Pk2Proto.Appearance.Types.Gender.Female;
        UsingBaseAppearance aperance = new UsingBaseAppearance ();

        List<uint> ids = new List<uint> ();

        //加入所有默认的Appearace
        foreach (var item in baseAppearanceDic)
        {
            if (item.Value.Gender != gender)
            {
                if (part == item.Value.Part)
                {
                    ids.Add (item.Key);
                }
            }
        }
        int random = UnityEngine.Random.Range (0, ids.Count);
        return ids[random];
    }

    /// <summary>
    /// 获取随机BaseApperance
    /// </summary>
    public UsingBaseAppearance GetRandomBaseAppearance (bool male)
    {
        // Sorts every base appearance whose Gender differs from the computed value into per-part
        // buckets, then picks one id per face and body part.
        Pk2Proto.Appearance.Types.Gender gender = male ? Pk2Proto.Appearance.Types.Gender.Male : Pk2Proto.Appearance.Types.Gender.Female;
        UsingBaseAppearance aperance = new UsingBaseAppearance ();

        List<uint> skinColors = new List<uint> ();
        List<uint> hairs = new List<uint> ();
        List<uint> eyes = new List<uint> ();
        List<uint> mouths = new List<uint> ();
        List<uint> faceTattoos = new List<uint> ();
        List<uint> beards = new List<uint> ();
        List<uint> eyesDecorates = new List<uint> ();
        List<uint> balls = new List<uint> ();
        List<uint> gloves = new List<uint> ();

        //加入所有默认的Appearace
        foreach (var item in baseAppearanceDic)
        {
            if (item.Value.Gender != gender)
            {
                switch (item.Value.Part)
                {
                    //0
                    case Part.SkinColor:
                        skinColors.Add (item.Key);
                        break;
                    //2
                    case Part.HairDecorate:
                        hairs.Add (item.Key);
                        break;
                    //4
                    case Part.Eyes:
                        eyes.Add (item.Key);
                        break;
                    //6
                    case Part.Mouth:
                        mouths.Add (item.Key);
                        break;
                    case Part.FaceTattoo:
                        faceTattoos.Add (item.Key);
                        break;
                    //5,
                    case Part.Beard:
                        beards.Add (item.Key);
                        break;
                    //3
                    case Part.EyesDecorate:
                        eyesDecorates.Add (item.Key);
                        break;
                    //1
                    case Part.Ball:
                        balls.Add (item.Key);
                        break;
                    //7
                    case Part.Gloves:
                        gloves.Add (item.Key);
                        break;
                }
            }
        }

        // Each pick uses an index from 0 to Count-1. An empty bucket for any of the seven assigned
        // parts makes the indexing throw.
        int random = UnityEngine.Random.Range (0, skinColors.Count);
        aperance.skinColor_num = skinColors[random];
        random = UnityEngine.Random.Range (0, hairs.Count);
        aperance.hair_num = hairs[random];
        random = UnityEngine.Random.Range (0, eyes.Count);
        aperance.eyes_num = eyes[random];
        random = UnityEngine.Random.Range (0, mouths.Count);
        aperance.mouth_num = mouths[random];
        random = UnityEngine.Random.Range (0, faceTattoos.Count);
        aperance.face_tattoo_num = faceTattoos[random];
        random = UnityEngine.Random.Range (0, beards.Count);
        aperance.beard_num = beards[random];
        random = UnityEngine.Random.Range (0, eyesDecorates.Count);
        aperance.eyesDecorate_num = eyesDecorates[random];

        Debug.LogError (aperance);
        return aperance;
    }

    /// <summary>
    /// 填充基本外貌数据
    /// </summary>
    /// <param name="configsMsg"></param>
    private void FillBaseAppearancesConfig (EquipConfigsMsg configsMsg)
    {
        // Cleared and rebuilt on each config; a repeated BaseAppearanceId makes Add throw.
        baseAppearanceDic.Clear ();
        //Part
        var baConfig = configsMsg.BaseAppearance;
        for (int i = 0; i < baConfig.Count; i++)
        {
            baseAppearanceDic.Add (baConfig[i].BaseAppearanceId, baConfig[i]);
        }
    }

    /// <summary>
    /// Appearance id to definition, filled only by FillAppearancesConfig and never cleared.
    /// </summary>
    Dictionary<uint, Appearance> partAppearanceDic = new Dictionary<uint, Appearance> (256);

    /// <summary>
    /// 所有基础外貌清单
    /// </summary>
    Dictionary<uint, BaseAppearance> baseAppearanceDic = new Dictionary<uint, BaseAppearance> (64);

    //使用中的基础外貌
    UsingBaseAppearance usingBaseAppearance = new UsingBaseAppearance ();

    #region 原来的套装系统

    /// <summary>
    /// 玩家拥有的所有套装部件的信息
    /// </summary>
    /// <value>The costume part datas.</value>
    public List<CostumePartData> costumePartDatas { get; private set; }

    /// <summary>
    /// 玩家正穿在身上的套装部件编码
    /// </summary>
    /// <value>The equiped costume part identifiers.</value>
    public EquipedCostume equipedCostumePartIds { get; private set; }

    /// <summary>
    /// 所有配置中的套装信息
    /// </summary>
    private Dictionary<uint, Costume> costumeDic = new Dictionary<uint, Costume> (64);

    /// <summary>
    /// 玩家身上穿的是不是一套完整的套装
    /// 仅供即时聊天界面显示
    /// 其他地方请调用infoAboutMyEquips
    /// </summary>
    public uint checkEquipedCostumeIsEntire ()
    {
        // Takes the costume of the first worn part and checks the entries of that costume's Parts
        // list from index 1 onward against the worn ids. It returns the costume id when each is
        // found, otherwise 0. For example, worn ids 12301 and 12302 on a costume listing 12301,
        // 12302 return 60123.
        if (equipedCostumePartIds.PartIds.Count == 0)
        {
            return 0;
        }

        uint costumeId = PartToCostumeId (equipedCostumePartIds.PartIds[0]);
        if (!costumeDic.ContainsKey (costumeId))
        {
            return 0;
        }

        Costume tempCtml = costumeDic[costumeId];
        for (int i = 1; i < tempCtml.Parts.Count; i++)
        {
            uint partId = tempCtml.Parts[i].PartId;
            int j = 0;
            for (; j < equipedCostumePartIds.PartIds.Count; j++)
            {
                if (equipedCostumePartIds.PartIds[j] == partId)
                {
                    break;
                }
            }
            if (j == equipedCostumePartIds.PartIds.Count)
            {
                return 0;
            }
        }
        return costumeId;
    }

    /// <summary>
    ///  具体操作套装部件Message
    /// </summary>
    /// <param name="replaceCostumeMsg"></param>
    private void HandlerCostumeMsg (ReplaceCostume replaceCostumeMsg)
    {
        // Finds the worn slot whose body part matches the target part. An unequip reply removes
        // that slot. An equip reply overwrites it, or appends when no slot matched (i equals
        // Count). An unequip reply must match a worn part, because RemoveAt(Count) throws.
        if (replaceCostumeMsg != null)
        {
            if (replaceCostumeMsg.Succeeded)
            {
                CostumePart toCostumePart = GetCostumePart (replaceCostumeMsg.ToId);
                int i = 0;
                for (; i < equipedCostumePartIds.PartIds.Count; i++)
                {
                    CostumePart part = GetCostumePart (equipedCostumePartIds.PartIds[i]);
                    if (toCostumePart.Part == part.Part)
                    {
                        break;
                    }
                }
                if (replaceCostumeMsg.Unequip)
                {
                    //服务器没有删除掉
                    equipedCostumePartIds.PartIds.RemoveAt (i);
                }
                else
                {
                    if (i != equipedCostumePartIds.PartIds.Count)
                    {
                        equipedCostumePartIds.PartIds[i] = replaceCostumeMsg.ToId;
                    }
                    else
                    {
                        equipedCostumePartIds.PartIds.Add (replaceCostumeMsg.ToId);
                    }
                }
            }
        }
    }

    private void HandleShopCostumeValidTime (ShopCostumeValidTime msg)
    {
        // The part must already have a local record, since GetCostumePartData's result is used
        // without a null check.
        CostumePartData data = GetCostumePartData (msg.PartId);
        data.EndTime = msg.EndTime;
        ClientInnerMsg innerMsg = new ClientInnerMsg (OPCODE_GAME.MsgCostumeEndTimeChanged);
        Singleton<MessageDispatcher>.Instance.DispatchMessage (innerMsg);
    }

    /// <summary>
    /// 向服务器发送消息
    /// </summary>
    /// <param name="partId"></param>
    public void ShopCostumeValidTime (uint partId)
    {
        ShopCostumeValidTime msg = new ShopCostumeValidTime ();
        msg.PartId = partId;
        Singleton<Game>.Instance.SendExternalMsg (msg);
    }

    /// <summary>
    /// 根据是否卸下（true 卸下，false 穿戴） 发送消息
    /// </summary>
    /// <param name="partId"></param>
    /// <param name="unequip"></param>
    public void ReplaceCostumePart (uint partId, bool unequip)
    {
        ReplaceCostume msg = new ReplaceCostume ();
        msg.ToId = partId;
        msg.Unequip = unequip;
        Singleton<Game>.Instance.SendExternalMsg (msg);
    }

    /// <summary>
    /// 响应整装返回消息
    /// </summary>
    /// <param name="gainCostumeFragMsg"></param>
    private void HandleGainCostumeFrag (GainCostumeFragMsg gainCostumeFragMsg)
    {
        // Upserts costume part records by PartId with copies built from the reply; updated entries
        // move to the end. A tip is added for parts flagged new. costumePartDatas must already
        // exist, which requires a prior CostumeRecords message.
        for (int i = 0; i < gainCostumeFragMsg.PartFrag.Count; i++)
        {
            CostumePartFrag tmpPartFrag = gainCostumeFragMsg.PartFrag[i];
            CostumePartData tmpCostumeData = tmpPartFrag.CostumeData;
            if (tmpPartFrag.IsNew)
            {
                Tips.Instance.AddNewCostumePartId (tmpPartFrag.PartId);
            }
            int j = costumePartDatas.FindIndex (o => o.PartId == tmpCostumeData.PartId);
            // costumePartDatas被服务器清0过
            if (j == -1)
            {
                costumePartDatas.Add (new CostumePartData (tmpCostumeData));
            }
            else
            {
                costumePartDatas.RemoveAt (j);
                costumePartDatas.Add (new CostumePartData (tmpCostumeData));
            }
        }
    }

    /// <summary>
    /// 初始化costumePartDatas
    /// </summary>
    /// <param name="records"></param>
    private void ReceiveCostumeData (CostumeRecords records)
    {
        // Reuses the list when it exists and drops records with part id 0.
        if (costumePartDatas != null)
        {
            costumePartDatas.Clear ();
        }
        else
        {
            costumePartDatas = new List<CostumePartData> ();
        }
        for (int i = 0; i < records.Costumes.Count; i++)
        {
            if (records.Costumes[i].PartId == 0)
            {
                continue;
            }
            costumePartDatas.Add (new CostumePartData (records.Costumes[i]));
        }
    }

    /// <summary>
    /// 根据配置中的costumeId获取改costumeId对应的costume对象
    /// </summary>
    /// <returns>The costume.</returns>
    /// <param name="costumeId">Costume identifier.</param>
    public Costume GetCostume (uint costumeId)
    {
        // Null before init or for unknown costume ids.
        if (!inited)
        {
            return null;
        }
        if (costumeDic.ContainsKey (costumeId))
        {
            return costumeDic[costumeId];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 复制costumeDic中找有套装ID到list，若返回值list为空，则表示没有获取到costume数据
    /// </summary>
    /// <returns>The costume identifiers.</returns>
    public void GetCostumeIds (List<uint> ids)
    {
        // Leaves ids unchanged when no costumes are configured; otherwise clears it and adds each
        // costume's id in dictionary enumeration order.
        if (costumeDic == null || costumeDic.Count == 0)
        {
            return;
        }
        if (ids == null)
        {
            ids = new List<uint> ();
        }

        ids.Clear ();
        foreach (KeyValuePair<uint, Costume> item in costumeDic)
        {
            ids.Add (item.Value.CostumeId);
        }
    }

    /// <summary>
    /// 玩家装备的套装部件列表
    /// </summary>
    /// <value>The equiped costumes part.</value>
    public List<CostumePartData> GetEquipedCostumesData ()
    {
        // Null when nothing is worn. Otherwise the owned records whose PartId is worn, in
        // costumePartDatas order; worn ids without a record are left out.
        if (equipedCostumePartIds.PartIds == null || equipedCostumePartIds.PartIds.Count == 0)
        {
            return null;
        }
        else
        {
            return costumePartDatas.FindAll (o =>
            {
                for (int i = 0; i < equipedCostumePartIds.PartIds.Count; i++)
                {
                    if (o.PartId == equipedCostumePartIds.PartIds[i])
                    {
                        return true;
                    }
                }
                return false;
            });
        }
    }

    /// <summary>
    /// 获取该partId的套装部件是否已装备
    /// </summary>
    /// <returns><c>true</c>, if costume part was equiped, <c>false</c> otherwise.</returns>
    /// <param name="partId">Part identifier.</param>
    public bool EquipedCostumePart (uint partId)
    {
        // Returns false before any worn-costume message has arrived.
        if (equipedCostumePartIds == null)
        {
            return false;
        }
        foreach (uint item in equipedCostumePartIds.PartIds)
        {
            if (item == partId)
            {
                return true;
            }
        }
        return false;
    }

    public CostumePartData GetCostumePartData (uint partId)
    {
        return costumePartDatas.Find (o => o.PartId == partId);
    }

    /// <summary>
    /// 获取该CostumeId的套装中对应的Part的套装部件编码
    /// </summary>
    /// <returns>The costume part.</returns>
    /// <param name="costumeId">Costume identifier.</param>
    /// <param name="part">Part.</param>
    public CostumePart GetCostumePart (uint id, Part part)
    {
        // The costume id must be configured, or the indexer throws. Returns null when the costume
        // has no part for that body part.
        Costume costume = costumeDic[id];
        for (int i = 0; i < costume.Parts.Count; i++)
        {
            if (costume.Parts[i].Part == part)
            {
                return costume.Parts[i];
            }
        }

        //无此部件
        return null;
    }

    /// <summary>
    /// 根据部件编码获取部件信息
    /// </summary>
    /// <returns>The costume part.</returns>
    /// <param name="partId">Part identifier.</param>
    public CostumePart GetCostumePart (uint partId)
    {
        // A part id whose derived costume is unknown, or which the costume does not list, returns
        // null.
        uint costumeId = PartToCostumeId (partId);
        if (!costumeDic.ContainsKey (costumeId))
        {
            return null;
        }
        Costume costume = costumeDic[costumeId];

        for (int i = 0; i < costume.Parts.Count; i++)
        {
            if (costume.Parts[i].PartId == partId)
            {
                return costume.Parts[i];
            }
        }

        //无此部件
        return null;
    }

    /// <summary>
    /// 根据部件Id获取套装Id
    /// </summary>
    public static uint PartToCostumeId (uint partId)
    {
        // Integer division drops the last two digits: part 12345 gives 123 + 60000 = 60123, and
        // parts 12300 to 12399 all map to 60123.
        uint costumeId = (partId / 100) + 60000;
        return costumeId;
    }

    /// <summary>
    /// 将用costumeData中的外观Id对应的外观填充进appearances数组对应外观部位处
    /// 注意修改的内容取决于三个要素，装饰，部件数据，外观数据
    /// </summary>
    /// <param name="costumeData">Costume data.</param>
    /// <param name="appearances">Appearances.</param>
    public void GetCostumeCombinedAppearance (CostumePartData costumeData, Appearance[] appearances)
    {
        // A null record or an unconfigured part leaves the array unchanged.
        if (costumeData == null)
        {
            return;
        }
        CostumePart costumePart = GetCostumePart (costumeData.PartId);
        if (costumePart == null)
        {
            return;
        }
        // Only a combined part whose EndTime is still after the current UTC time is drawn; expired
        // or uncombined parts leave the slot for later passes.
        if (costumeData.Combined && costumeData.EndTime > TimeHelper.utcNow)
        {
            appearances[((int)costumePart.Part)] = GetAppearance (costumePart.AppearanceId);
        }

        int index = -1;
        // When any hair appearance is present, the eye-decoration slot gets a placeholder
        // Appearance with only its part set. Later passes see the slot as filled and put nothing
        // there.
        if ((index = AppearanceHelper.FindIndex (appearances, o => o.part == Part.HairDecorate)) != -1)
        {
            appearances[(int)Part.EyesDecorate] = new Appearance
            {
                part = Part.EyesDecorate
            };
        }
    }

    /// <summary>
    /// 获取套装部件数量和有效套装部件数量
    /// </summary>
    /// <param name="costumeId">Costume identifier.</param>
    /// <param name="partNumber">Part number.</param>
    /// <param name="validNumber">Valid number.</param>
    public void GetCostumeValidNumber (uint costumeId, ref int partNumber, ref int validNumber)
    {
        // An unknown costume leaves both ref values unchanged. Otherwise partNumber is the
        // configured part count, and validNumber counts parts that have a record whose EndTime is
        // not yet past, whether or not they are combined. For example, 4 parts with records for 3,
        // one of them expired, give 4 and 2.
        if (costumeDic.ContainsKey (costumeId))
        {
            Costume costume = costumeDic[costumeId];
            partNumber = costume.Parts.Count;
            long nowTime = TimeHelper.utcNow;
            validNumber = 0;
            foreach (var item in costume.Parts)
            {
                CostumePartData data = GetCostumePartData (item.PartId);
                if (data == null)
                {
                    continue;
                }
                if (nowTime > data.EndTime)
                {
                    continue;
                }
                ++validNumber;
            }
        }
    }

    /// <summary>
    /// 将用costumeDatas中的外观Id对应的外观填充进appearances数组对应外观部位处
    /// 注意修改的内容取决于三个要素，装饰，部件数据，外观数据
    /// </summary>
    /// <param name="costumeData">Costume data.</param>
    /// <param name="appearances">Appearances.</param>
    public void GetCostumeCombinedAppearances (List<CostumePartData> costumeDatas, Appearance[] appearances)
    {
        // The hair check is repeated after all parts, covering a hair slot filled before this
        // call.
        if (costumeDatas == null)
        {
            return;
        }
        for (int i = 0; i < costumeDatas.Count; i++)
        {

            GetCostumeCombinedAppearance (costumeDatas[i], appearances);
        }
        int index = -1;
        if ((index = AppearanceHelper.FindIndex (appearances, o => o.part == Part.HairDecorate)) != -1)
        {
            appearances[(int)Part.EyesDecorate] = new Appearance
            {
                part = Part.EyesDecorate
            };
        }
    }

    /// <summary>
    /// 根据外观Id填充指定的套装外貌,将用指定套装外观Id对应的外观填充进appearances数组对应外貌部位处
    /// 注意修改的内容取决于三个要素，装饰，部件数据，外观数据
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="appearances">Appearances.</param>
    public void GetCostumeAppearances (uint id, Appearance[] appearances)
    {
        // Fills every configured part of the costume regardless of ownership, which suits
        // previews; an unknown costume id makes the indexer throw.
        Costume costum = costumeDic[id];
        for (int i = 0; i < costum.Parts.Count; i++)
        {
            CostumePart part = costum.Parts[i];
            appearances[(int)part.Part] = GetAppearance (GetCostumePart (costum.CostumeId, part.Part).AppearanceId);
        }
        int index = -1;
        if ((index = AppearanceHelper.FindIndex (appearances, o => o.part == Part.HairDecorate)) != -1)
        {
            appearances[(int)Part.EyesDecorate] = new Appearance
            {
                part = Part.EyesDecorate
            };
        }
    }

    /// <summary>
    /// 判断该套装部件是否已经被使用
    /// </summary>
    /// <returns><c>true</c>, if part equiped<c>false</c> otherwise.</returns>
    /// <param name="part">Part.</param>
    public bool CostumePartEquiped (uint costumePartId)
    {
        // Requires equipedCostumePartIds to be set.
        for (int i = 0; i < equipedCostumePartIds.PartIds.Count; i++)
        {
            if (costumePartId == equipedCostumePartIds.PartIds[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断该套装中是否有某件套装已被使用
    /// </summary>
    /// <returns><c>true</c>, if part equiped<c>false</c> otherwise.</returns>
    /// <param name="part">Part.</param>
    public bool CostumeHaveEqupedPart (uint costumeId)
    {
        // True when any worn part id maps to this costume through PartToCostumeId.
        for (int i = 0; i < equipedCostumePartIds.PartIds.Count; i++)
        {
            uint costumePartId = equipedCostumePartIds.PartIds[i];
            if (costumeId == PartToCostumeId (costumePartId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断套装中的所有部件是否都已经被组装
    /// </summary>
    /// <returns><c>true</c>, if all parts combined<c>false</c> otherwise.</returns>
    /// <param name="costumeId">Costume identifier.</param>
    public bool CostumeAllPartsCombined (uint costumeId)
    {
        // False for unknown costumes or when any part lacks a record or is uncombined; expiry is
        // not considered.
        Costume costume = null;
        if (!costumeDic.TryGetValue (costumeId, out costume))
        {
            return false;
        }
        long nowTime = TimeHelper.utcNow;
        for (int i = 0; i < costume.Parts.Count; i++)
        {
            CostumePart costumePart = costume.Parts[i];
            CostumePartData data = GetCostumePartData (costumePart.PartId);
            if (data == null)
            {
                return false;
            }
            if (!data.Combined)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 感觉是统计当前key的碎片数
    /// </summary>
    /// <param name="costumeId"></param>
    /// <param name="collectedNumber"></param>
    /// <param name="totleNumber"></param>
    public void CostumeCollectedNum (uint costumeId, ref int collectedNumber, ref int totleNumber)
    {
        // Each part adds its CardsCost to the total. A combined part counts in full, an uncombined
        // one counts its FragCount, and an unowned one counts nothing. Costs 10 and 20, with the
        // first combined and the second holding 5 fragments, give 15 of 30. The costume id must be
        // configured.
        Costume costume = costumeDic[costumeId];
        collectedNumber = 0;
        totleNumber = 0;
        for (int i = 0; i < costume.Parts.Count; i++)
        {
            CostumePart costumePart = costume.Parts[i];
            totleNumber += costumePart.CardsCost;
            CostumePartData data = GetCostumePartData (costumePart.PartId);
            if (data == null)
            {
                continue;
            }
            collectedNumber += (data.Combined == true ? costumePart.CardsCost : data.FragCount);
        }
    }

    /// <summary>
    /// 判断这个套装里是否没有一件套装被收集到
    /// </summary>
    /// <returns><c>true</c>, if no part was, <c>false</c> otherwise.</returns>
    public bool CostumeNoPart (uint costumeId)
    {
        // True for unknown costumes or when no part has a record.
        Costume costume = null;
        if (!costumeDic.TryGetValue (costumeId, out costume))
        {
            return true;
        }
        long nowTime = TimeHelper.utcNow;
        for (int i = 0; i < costume.Parts.Count; i++)
        {
            CostumePart costumePart = costume.Parts[i];

            CostumePartData data = GetCostumePartData (costumePart.PartId);
            if (data != null)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 判断该套装中是否存在已经过期的套装
    /// </summary>
    /// <returns><c>true</c>, if have invalid part was caned, <c>false</c> otherwise.</returns>
    /// <param name="costumeId">Costume identifier.</param>
    public bool CostumeHaveInvalidPart (uint costumeId)
    {
        // True when any combined part's EndTime is already past.
        Costume costume = null;
        if (!costumeDic.TryGetValue (costumeId, out costume))
        {
            return false;
        }
        long nowTime = TimeHelper.utcNow;
        for (int i = 0; i < costume.Parts.Count; i++)
        {
            CostumePart costumePart = costume.Parts[i];
            CostumePartData data = GetCostumePartData (costumePart.PartId);
            if (data == null)
            {
                continue;
            }
            if (data.EndTime < nowTime && data.Combined)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 根据找套装中对应的Part,来获取玩家装备的套装部件的外观
    /// </summary>
    /// <returns>The equiped costume combined appearance.</returns>
    /// <param name="part">Part.</param>
    public Appearance GetEquipedCostumeCombinedAppearance (Part part)
    {
        // Returns the first worn part for that body part that is combined and unexpired, or null.
        long nowTime = TimeHelper.utcNow;
        for (int i = 0; i < equipedCostumePartIds.PartIds.Count; i++)
        {
            uint partId = equipedCostumePartIds.PartIds[i];
            CostumePart costumePart = GetCostumePart (partId);
            CostumePartData data = GetCostumePartData (partId);
            if (data == null || costumePart == null)
            {
                continue;
            }
            if (costumePart.Part != part)
            {
                continue;
            }
            if (!data.Combined || nowTime > data.EndTime)
            {
                continue;
            }
            return GetAppearance (costumePart.AppearanceId);
        }
        return null;
    }

    /// <summary>
    /// 通过该套装部件Id拿到该部件外观对象
    /// </summary>
    /// <returns>The costume part appearance.</returns>
    /// <param name="partId">Part identifier.</param>
    public Appearance GetCostumePartAppearance (uint partId)
    {
        CostumePart part = GetCostumePart (partId);
        if (part == null)
        {
            return null;
        }
        return GetAppearance (part.AppearanceId);
    }

    /// <summary>
    /// 判断套装Part是否包含Part部件
    /// </summary>
    /// <returns><c>true</c>, if combined part was costumed, <c>false</c> otherwise.</returns>
    /// <param name="equipedCostume">Equiped costume.</param>
    /// <param name="part">Part.</param>
    public bool CostumeCombinedPart (EquipedCostume equipedCostume, Part part)
    {
        // Works on a supplied worn set, such as another player's, and checks only the body part,
        // not ownership or expiry.
        for (int i = 0; i < equipedCostume.PartIds.Count; i++)
        {
            CostumePart costumePart = GetCostumePart (equipedCostume.PartIds[i]);
            if (costumePart == null)
            {
                continue;
            }
            if (costumePart.Part == part)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取改套装Part包含Part部件资源
    /// </summary>
    /// <returns>The combined part appearance.</returns>
    /// <param name="equipedCostume">Equiped costume.</param>
    /// <param name="part">Part.</param>
    public Appearance CostumeCombinedPartAppearance (EquipedCostume equipedCostume, Part part)
    {
        for (int i = 0; i < equipedCostume.PartIds.Count; i++)
        {
            CostumePart costumePart = GetCostumePart (equipedCostume.PartIds[i]);
            if (costumePart == null)
            {
                continue;
            }
            if (costumePart.Part == part)
            {
                return GetAppearance (costumePart.AppearanceId);
            }
        }
        return null;
    }

    /// <summary>
    /// 返回换上该Part部件的套装的属性
    /// </summary>
    /// <returns>The costume attribute.</returns>
    /// <param name="partId">Part identifier.</param>
    public EquipUpAttr GetCostumeAttribute (uint partId)
    {
        // A fresh total holding only this part's stat.
        EquipUpAttr attr = new EquipUpAttr ();
        AddCostumePartAttr (attr, GetCostumePart (partId));
        return attr;
    }

    /// <summary>
    /// Maps the part's StatComment text to fields; "All" adds the value to five fields and
    /// unrecognised text adds nothing. The value is cast to int before adding.
    /// </summary>
    private void AddCostumePartAttr (EquipUpAttr attr, CostumePart costumePart)
    {
        switch (costumePart.StatComment)
        {
            case "Power":
                attr.power += (int)costumePart.StatValue;
                break;
            case "Accuracy":
                attr.accuracy += (int)costumePart.StatValue;
                break;
            case "Curl":
                attr.leftCurl += (int)costumePart.StatValue;
                break;
            case "Defense":
                attr.ballHolding += (int)costumePart.StatValue;
                break;
            case "Agility":
                attr.initialPassion += (int)costumePart.StatValue;
                break;
            case "All":
                attr.power += (int)costumePart.StatValue;
                attr.accuracy += (int)costumePart.StatValue;
                attr.leftCurl += (int)costumePart.StatValue;
                attr.ballHolding += (int)costumePart.StatValue;
                attr.initialPassion += (int)costumePart.StatValue;
                break;
        }
    }

    /// <summary>
    /// 计算套装属性
    /// </summary>
    /// <param name="attr">Attr.</param>
    private void CalcCostumeAttributes (EquipUpAttr attr)
    {
        // Adds each worn part's stat unless its EndTime is past; parts lacking config or record
        // are skipped. The set's Attributes effects are added only when every worn part maps to
        // the first part's costume and the worn count equals the costume's part count. That bonus
        // check does not look at expiry.
        if (equipedCostumePartIds.PartIds == null || equipedCostumePartIds.PartIds.Count == 0)
        {
            return;
        }
        long nowTime = TimeHelper.utcNow;
        uint costumeId = PartToCostumeId (equipedCostumePartIds.PartIds[0]);
        // Costume ids are compared across worn parts: 12301 and 12302 both give 60123 and keep
        // theSame true, while 12301 and 12401 set it false.
        bool theSame = true;
        for (int i = 0; i < equipedCostumePartIds.PartIds.Count; i++)
        {
            uint partId = equipedCostumePartIds.PartIds[i];
            uint tempCostumeId = PartToCostumeId (partId);
            if (theSame && costumeId != tempCostumeId)
            {
                theSame = false;
            }
            CostumePart costumePart = GetCostumePart (partId);
            CostumePartData costumeData = GetCostumePartData (partId);
            if (costumePart != null && costumeData != null)
            {
                if (costumeData.EndTime < nowTime)
                {
                    continue;
                }
                AddCostumePartAttr (attr, costumePart);
            }
        }

        Costume costume = GetCostume (costumeId);
        if (theSame && costume.Parts.Count == equipedCostumePartIds.PartIds.Count)
        {
            for (int i = 0; i < costume.Effects.Count; i++)
            {
                if (costume.Effects[i].CostumeEffect_ == ECostumeEffect.Attributes)
                {
                    attr.Add (costume.Effects[i].EffectValue);
                }
            }
        }
    }

    /// <summary>
    /// 计算替换Part后属性
    /// </summary>
    /// <param name="attr">Attr.</param>
    /// <param name="partId">Part identifier.</param>
    public void CalcAfterReplaceCostumePart (EquipUpAttr attr, uint partId)
    {
        // Previews totals with the given part swapped in. The candidate's costume id is the
        // reference for the set check. Each worn part on the same body part as the candidate is
        // replaced by the candidate's config and record, and expiry still skips past-due parts.
        // The set bonus needs every worn part in the candidate's costume and the worn count to
        // equal that costume's part count.
        if (equipedCostumePartIds.PartIds == null || equipedCostumePartIds.PartIds.Count == 0)
        {
            return;
        }
        long nowTime = TimeHelper.utcNow;

        CostumePart costumePart = GetCostumePart (partId);
        CostumePartData costumeData = GetCostumePartData (partId);
        uint costumeId = PartToCostumeId (partId);
        bool theSame = true;

        for (int i = 0; i < equipedCostumePartIds.PartIds.Count; i++)
        {
            uint tempPartId = equipedCostumePartIds.PartIds[i];
            uint tempCostumeId = PartToCostumeId (tempPartId);
            if (theSame && costumeId != tempCostumeId)
            {
                theSame = false;
            }
            CostumePartData tempCostumeData = GetCostumePartData (tempPartId);
            CostumePart tempCostumePart = GetCostumePart (tempPartId);
            if (tempCostumePart == null)
            {
                continue;
            }

            if (tempCostumePart.Part == costumePart.Part)
            {
                tempCostumePart = costumePart;
                tempCostumeData = costumeData;
            }

            if (tempCostumePart != null && tempCostumeData != null)
            {
                if (tempCostumeData.EndTime < nowTime)
                {
                    continue;
                }
                AddCostumePartAttr (attr, tempCostumePart);
            }
        }

        Costume tempCostume = GetCostume (costumeId);
        if (theSame && equipedCostumePartIds.PartIds.Count == tempCostume.Parts.Count)
        {
            for (int i = 0; i < tempCostume.Effects.Count; i++)
            {
                if (tempCostume.Effects[i].CostumeEffect_ == ECostumeEffect.Attributes)
                {
                    attr.Add (tempCostume.Effects[i].EffectValue);
                }
            }
        }
    }
    #endregion 

    #region 替换的套装系统
    /// <summary>
    /// 把为装备的部位的外貌
    /// </summary>
    /// <param name="partAppearances"></param>
    private void GetEquipedCostumeAppearances (EquipedCostume equipedCostume, Appearance[] appearances)
    {
        // Fills slots from another player's worn part ids, skipping 0. Later ids for the same body
        // part overwrite earlier ones. An id that does not resolve to an appearance makes
        // tempAppearance.part read from null.
        if (equipedCostume == null)
        {
            return;
        }
        for (int i = 0; i < equipedCostume.PartIds.Count; i++)
        {
            uint partId = equipedCostume.PartIds[i];
            if (partId == 0)
            {
                continue;
            }
            Appearance tempAppearance = GetCostumePartAppearance (partId);
            appearances[(int)tempAppearance.part] = tempAppearance;
        }
    }

    /// <summary>
    /// 填充套装配置
    /// </summary>
    /// <param name="configsMsg"></param>
    private void FillCostumeConfig (EquipConfigsMsg configsMsg)
    {

        // Rebuilt on each config; duplicate costume ids make Add throw.
        costumeDic.Clear();
        var costumes = configsMsg.Costumes;
        for (int i = 0; i < costumes.Count; i++)
        {
            // Keeps the largest Parts count seen. The field is never reset, so the maximum
            // persists across config reloads.
            MaxCostumePartCount = MaxCostumePartCount > costumes[i].Parts.Count ? MaxCostumePartCount : costumes[i].Parts.Count;
            costumeDic.Add (costumes[i].CostumeId, costumes[i]);
        }
    }

    /// <summary>
    /// Largest part count of any configured costume, maintained by FillCostumeConfig.
    /// </summary>
    public int MaxCostumePartCount;
    public enum CostumeState
    {
        /// <summary>
        /// 啥都没有或者都是有效期内的
        /// </summary>
        None = 0,
        /// <summary>
        /// 有一个或者多个失效了，但是至少还有一个同key的套装可以提供额外属性
        /// </summary>
        OnePassDue = 1,
        /// <summary>
        /// 有1个或者是个，分属多个key
        /// </summary>
        MultiPassDue = 2,
        /// <summary>
        /// 有1个或者多个，分属同一个key
        /// </summary>
        MultiPassDueAndTheSame = 3,
    }
    /// <summary>
    /// 判断套装失效状态
    /// 0,啥都没有或者都是有效期内的
    /// 1，有一个或者多个失效了，但是至少还有一个同key的套装可以提供额外属性
    /// 2，有1个或者是个，分属多个key
    /// 3，有1个或者多个，分属同一个key
    /// </summary>
    public CostumeState GetCostumeState (ref uint costumeId)
    {
        // Scans combined records whose EndTime is past. The first one gives OnePassDue. Another
        // from the same costume gives MultiPassDueAndTheSame, and one from a different costume
        // returns MultiPassDue at once. costumeId is set to the costume of the latest expired
        // record examined; no expired records leave it unchanged and return None.
        long nowTime = TimeHelper.utcNow;
        CostumeState state = CostumeState.None;
        CostumePartData tmpData = null;
        //已经过期的
        for (int i = 0; i < costumePartDatas.Count; i++)
        {
            CostumePartData tmpTot = costumePartDatas[i];
            if (!tmpTot.Combined)
            {
                continue;
            }
            if (tmpTot.EndTime < nowTime)
            {
                costumeId = GetCostume (PartToCostumeId (tmpTot.PartId)).CostumeId;
                if (tmpData != null)
                {
                    if (PartToCostumeId (tmpTot.PartId) !=
                        PartToCostumeId (tmpData.PartId))
                    {
                        return CostumeState.MultiPassDue;
                    }
                    else
                    {
                        state = CostumeState.MultiPassDueAndTheSame;
                    }
                }
                else
                {
                    state = CostumeState.OnePassDue;
                    tmpData = tmpTot;
                }
            }
        }
        return state;
    }

    /// <summary>
    /// 计算指定套装所有失效续费所需钻石和失效部分数量
    /// </summary>
    /// <returns></returns>
    public int CalcAllPassDueRenewalFeeCost (ref int costumeCount, uint costumeId)
    {
        // Sums RenewalFee over this costume's combined, expired records and counts them; two such
        // parts with fees 30 and 50 give 80 and a count of 2.
        long nowTime = TimeHelper.utcNow;
        int totalDiamond = 0;
        costumeCount = 0;
        //已经过期的
        for (int i = 0; i < costumePartDatas.Count; i++)
        {
            CostumePartData tmpData = costumePartDatas[i];
            if (PartToCostumeId (tmpData.PartId) != costumeId)
            {
                continue;
            }
            if (!tmpData.Combined)
            {
                continue;
            }
            if (tmpData.EndTime < nowTime)
            {
                costumeCount++;
                totalDiamond += GetCostumePart (tmpData.PartId).RenewalFee;
            }
        }
        return totalDiamond;
    }

    /// <summary>
    /// 整装续费
    /// </summary>
    public void CostumeRenewalFeeAll (uint costumeId)
    {
        CostumeRenewalFeeAllMsg msg = new CostumeRenewalFeeAllMsg ()
        {
            CostumeId = costumeId
        };
        Singleton<Game>.Instance.SendExternalMsg (msg);
    }

    /// <summary>
    /// Replaces local records by PartId with the reply's objects; parts not held locally are
    /// ignored. One MsgCostumeEndTimeChanged goes out after all updates, and only when the reply
    /// has parts.
    /// </summary>
    private void HandleCostumeRenewalFeeAll (CostumeRenewalFeeAllMsg costumeRenewalFeeAllMsg)
    {
        if (costumeRenewalFeeAllMsg != null && costumeRenewalFeeAllMsg.Parts != null && costumeRenewalFeeAllMsg.Parts.Count > 0)
        {
            for (int i = 0; i < costumeRenewalFeeAllMsg.Parts.Count; i++)
            {
                CostumePartData tmpPart = costumeRenewalFeeAllMsg.Parts[i];
                int index = costumePartDatas.FindIndex (o => o.PartId == tmpPart.PartId);
                if (index == -1)
                {
                    continue;
                }
                costumePartDatas[index] = tmpPart;
            }
            ClientInnerMsg innerMsg = new ClientInnerMsg (OPCODE_GAME.MsgCostumeEndTimeChanged);
            Singleton<MessageDispatcher>.Instance.DispatchMessage (innerMsg);
        }
    }
    #endregion

    #region 球衣系统
    /// <summary>
    /// 所有球衣配置
    /// </summary>
    /// <value></value>
    public Dictionary<uint, JerseyBaseData> JerseyBaseDataDic { get; private set; }

    /// <summary>
    /// 玩家拥有的所有球衣
    /// </summary>
    /// <value></value>
    public List<JerseyRecord> JerseyRecords { get; private set; }

    /// <summary>
    /// 替换球衣
    /// </summary>
    /// <param name="record"></param>
    public void ReplaceJersey (JerseyRecord record)
    {
        // Flags change locally before the request is sent, and listeners get both ids at once. An
        // equipped record for the same part must exist, because oldRecord is used without a null
        // check.
        JerseyBaseData baseData = JerseyHelper.GetBaseData (record);
        JerseyRecord oldRecord = JerseyRecords.Find (o => o.Equiped && GetJerseyBaseData (o.JerseyId).Part == baseData.Part);
        oldRecord.Equiped = false;
        record.Equiped = true;

        ReplaceJersey msg = new ReplaceJersey ()
        {
            TargetId = record.JerseyId
        };
        Singleton<Game>.Instance.SendExternalMsg (msg);

        ClientInnerMsg innerMsg = new ClientInnerMsg (OPCODE_GAME.MsgJerseyChanged);
        innerMsg.Put ("ids", new uint[] { oldRecord.JerseyId, record.JerseyId });
        Singleton<MessageDispatcher>.Instance.DispatchMessage (innerMsg);
    }
    /// <summary>
    /// The target is marked equipped and the source unequipped if present; the target must exist
    /// locally.
    /// </summary>
    private void HandleReplaceJersey (ReplaceJersey replaceJersey)
    {
        if (replaceJersey != null)
        {
            JerseyRecord source = JerseyRecords.Find (o => o.JerseyId == replaceJersey.SourceId);
            if (source != null)
            {
                source.Equiped = false;
            }

            JerseyRecord targe = JerseyRecords.Find (o => o.JerseyId == replaceJersey.TargetId);
            targe.Equiped = true;
        }
    }

    /// <summary>
    /// Replaces the list content with the server's records; a null message leaves it as is.
    /// </summary>
    private void HandleJerseyRecordsMsg (JerseyRecordsMsg jerseyRecordsMsg)
    {
        if (jerseyRecordsMsg != null)
        {
            if (JerseyRecords == null)
            {
                JerseyRecords = new List<JerseyRecord> ();
            }
            JerseyRecords.Clear ();
            for (int i = 0; i < jerseyRecordsMsg.Jerseys.Count; i++)
            {
                JerseyRecords.Add (jerseyRecordsMsg.Jerseys[i]);
            }
        }
    }

    /// <summary>
    /// 填充alleqdata
    /// </summary>
    private void FillJerseyConfig (JerseyBaseDataConfig configsMsg)
    {
        // The section is captured for the cache only while needSaveConfig is still true. Each
        // config rebuilds the dictionary, and id 0 or a duplicate id throws.
        if (needSaveConfig)
        {
            tempConfigs.Jerseys = configsMsg;
        }

        if (JerseyBaseDataDic == null)
        {
            JerseyBaseDataDic = new Dictionary<uint, JerseyBaseData> (32);
        }
        JerseyBaseDataDic.Clear ();
        var jerseyBaseDatas = configsMsg.JerseyBaseData;
        for (int i = 0; i < jerseyBaseDatas.Count; i++)
        {
            JerseyBaseData data = jerseyBaseDatas[i];
            if (data.Id == 0)
            {
                throw new Exception ("dd");
            }
            JerseyBaseDataDic.Add (data.Id, data);
        }
    }

    public JerseyBaseData GetJerseyBaseData (uint id)
    {
        return JerseyBaseDataDic[id];
    }

    /// <summary>
    /// Only Jersey and Shorts buckets exist, so a record whose base data has any other part, or
    /// whose id is not configured, throws.
    /// </summary>
    public Dictionary<Part, List<JerseyRecord>> GetOwnedJerseys ()
    {
        Dictionary<Part, List<JerseyRecord>> returnDict = new Dictionary<Part, List<JerseyRecord>> ();
        returnDict.Add (Part.Jersey, new List<JerseyRecord> ());
        returnDict.Add (Part.Shorts, new List<JerseyRecord> ());
        for (int i = 0; i < JerseyRecords.Count; i++)
        {
            JerseyBaseData baseData = JerseyBaseDataDic[JerseyRecords[i].JerseyId];
            List<JerseyRecord> list = returnDict[baseData.Part];
            list.Add (JerseyRecords[i]);
        }
        return returnDict;
    }

    public JerseyRecord GetJerseyRecord (uint id)
    {
        if (!inited)
        {
            return null;
        }
        JerseyRecord record = JerseyRecords.Find (o => o.JerseyId == id);
        return record;
    }

    /// <summary>
    /// A FragCount of -1 is what marks a jersey as combined here.
    /// </summary>
    public bool JerseyCombined (uint id)
    {
        JerseyRecord record = JerseyRecords.Find (o => o.JerseyId == id);
        return record != null && record.FragCount == -1;
    }

    private uint GetJerseyAppearanceId (uint id)
    {
        return JerseyBaseDataDic[id].AppearanceId;
    }

    /// <summary>
    /// Places each equipped jersey's appearance in an empty part slot and resets that part's hue to
    /// 0.
    /// </summary>
    private void CollectEquipedJerseyAppearances (Appearance[] appearances, float[] hues)
    {
        for (int i = 0; i < JerseyRecords.Count; i++)
        {
            JerseyRecord record = JerseyRecords[i];
            if (!record.Equiped)
            {
                continue;
            }

            var jersey = JerseyBaseDataDic[record.JerseyId];
            int index = AppearanceHelper.FindIndex (appearances, o => o.part == jersey.Part);
            if (index != -1)
            {
                continue;
            }
            appearances[(int)jersey.Part] = partAppearanceDic[jersey.AppearanceId];
            hues[(int)jersey.Part] = 0;
        }
    }

    public bool IsUsingJersey (uint id)
    {
        JerseyRecord record = JerseyRecords.Find (o => o.JerseyId == id);
        return record != null && record.Equiped;
    }

    /// <summary>
    /// 如果为0，则说明没有获取到当前球衣
    /// </summary>
    /// <param name="part"></param>
    /// <returns></returns>
    public uint GetUsingJerseyId (Part part)
    {
        // 0 before init or when nothing of that part is equipped.
        if (!inited)
        {
            return 0;
        }

        JerseyRecord record = JerseyRecords.Find (o => o.Equiped && JerseyBaseDataDic[o.JerseyId].Part == part);
        return (uint)(record == null ? 0 : record.JerseyId);
    }

    /// <summary>
    /// Builds candidate records for all configured jerseys and shorts with NumberId 0 and replaces
    /// the list with one random jersey followed by one random shorts. Either candidate list being
    /// empty makes the indexing throw.
    /// </summary>
    public void RandomJersey (List<JerseyRecord> jerseys)
    {
        List<JerseyRecord> shortses = new List<JerseyRecord> ();
        List<JerseyRecord> jerseyts = new List<JerseyRecord> ();

        foreach (var item in JerseyBaseDataDic)
        {
            switch (item.Value.Part)
            {
                case Part.Jersey:
                    jerseyts.Add (new JerseyRecord ()
                    {
                        JerseyId = item.Value.Id,
                        NumberId = 0
                    });
                    break;
                case Part.Shorts:
                    shortses.Add (new JerseyRecord ()
                    {
                        JerseyId = item.Value.Id,
                        NumberId = 0
                    });
                    break;
            }
        }
        jerseys.Clear ();
        jerseys.Add (jerseyts[UnityEngine.Random.Range (0, jerseyts.Count)]);
        jerseys.Add (shortses[UnityEngine.Random.Range (0, shortses.Count)]);
    }

    /// <summary>
    /// Upserts by JerseyId; updated records move to the end, and tips are added for new ones.
    /// </summary>
    private void HandleGainJerseyMsg (GainJerseyMsg gainJerseyMsg)
    {
        for (int i = 0; i < gainJerseyMsg.Jerseys.Count; i++)
        {
            JerseyRecord nMsg = gainJerseyMsg.Jerseys[i];
            JerseyRecord oldMsg = JerseyRecords.Find (o => o.JerseyId == nMsg.JerseyId);
            if (oldMsg == null)
            {
                JerseyRecords.Add (nMsg);
                if (nMsg.IsNew)
                {
                    Tips.Instance.AddNewJersey (nMsg.JerseyId);
                }
            }
            else
            {
                if (nMsg.IsNew)
                {
                    Tips.Instance.AddNewJersey (nMsg.JerseyId);
                }
                JerseyRecords.Remove (oldMsg);
                JerseyRecords.Add (nMsg);
            }
        }
    }

    /// <summary>
    /// 获取该部位已合成的球衣
    /// </summary>
    /// <param name="part"></param>
    /// <returns></returns>
    public List<JerseyRecord> GetJerseys (Part part)
    {
        // Only combined jerseys of the given part, in record order.
        List<JerseyRecord> returnList = new List<JerseyRecord> ();
        for (int i = 0; i < JerseyRecords.Count; i++)
        {
            if (!JerseyHelper.Combined (JerseyRecords[i]))
            {
                continue;
            }

            var jData = GetJerseyBaseData (JerseyRecords[i].JerseyId);
            if (jData.Part != part)
            {
                continue;
            }
            returnList.Add (JerseyRecords[i]);
        }
        return returnList;
    }

    /// <summary>
    /// 获取该部位所有球衣Id
    /// </summary>
    /// <returns></returns>
    public List<uint> GetJerseyIdsWithPart (Part part)
    {
        // Sorting puts combined ids first and orders each group by descending id; ids 3, 5, 7 with
        // only 3 combined sort to 3, 7, 5.
        List<uint> returnIds = new List<uint> (32);
        foreach (KeyValuePair<uint, JerseyBaseData> item in JerseyBaseDataDic)
        {
            if (item.Value.Part == part)
            {
                returnIds.Add (item.Key);
            }
        }
        returnIds.Sort ((uint o1, uint o2) =>
        {
            if ((Instance.JerseyCombined (o2) && Instance.JerseyCombined (o1)) ||
        (!Instance.JerseyCombined (o2) && !Instance.JerseyCombined (o1)))
            {
                return o2.CompareTo (o1);
            }
            else if (Instance.JerseyCombined (o1))
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
        return returnIds;
    }
    #endregion

    #region 球衣号码系统
    /// <summary>
    /// 所有球衣号码配置
    /// </summary>
    /// <value></value>
    public Dictionary<uint, JerseyNumberBaseData> JerseyNumberBaseDataDic { get; private set; }
    /// <summary>
    /// 玩家拥有的所有球衣号码
    /// </summary>
    /// <value></value>
    public List<JerseyNumberRecord> NumberRecords { get; private set; }

    /// <summary>
    /// 合成号码
    /// </summary>
    /// <param name="numberId"></param>
    public void CombineNumber (uint numberId)
    {
        // Sends only when the local count already covers CardsCost.
        if (!CanCombineNumber (numberId))
        {
            return;
        }
        CombineJerseyNumber msg = new CombineJerseyNumber ()
        {
            NumberId = numberId
        };
        Singleton<Game>.Instance.SendExternalMsg (msg);
    }
    /// <summary>
    /// Requires a record for the number; GetJerseyNumberRecord returns null otherwise and
    /// record.NumberId reads from null.
    /// </summary>
    private bool CanCombineNumber (uint numberId)
    {
        var record = GetJerseyNumberRecord (numberId);
        var numberConfig = JerseyNumberBaseDataDic[record.NumberId];
        return record.Count >= numberConfig.CardsCost;
    }
    /// <summary>
    /// On success the source record is replaced, the target record is upserted, and a tip and a
    /// change notice with both ids go out. Otherwise only the source record is refreshed and
    /// announced. The source number must already be in NumberRecords, since index -1 would be used
    /// directly.
    /// </summary>
    private void HandleCombineJerseyMsg (CombineJerseyNumber msg)
    {
        //解析完成全部列表
        if (msg != null && msg.Succeeded)
        {
            int index = NumberRecords.FindIndex (o => o.NumberId == msg.SourceRecord.NumberId);
            NumberRecords[index] = msg.SourceRecord;
            int index2 = NumberRecords.FindIndex (o => o.NumberId == msg.TargetRecord.NumberId);
            if (index2 != -1)
            {
                NumberRecords[index2] = msg.TargetRecord;
            }
            else
            {
                NumberRecords.Add (msg.TargetRecord);
            }
            Tips.Instance.AddNewNumber (msg.TargetRecord.NumberId);

            ClientInnerMsg innerMsg = new ClientInnerMsg (OPCODE_GAME.MsgJerseyNumberChanged);
            innerMsg.Put ("ids", new uint[] { msg.SourceRecord.NumberId, msg.TargetRecord.NumberId });
            Singleton<MessageDispatcher>.Instance.DispatchMessage (innerMsg);
        }
        else
        {
            int index = NumberRecords.FindIndex (o => o.NumberId == msg.SourceRecord.NumberId);
            NumberRecords[index] = msg.SourceRecord;

            ClientInnerMsg innerMsg = new ClientInnerMsg (OPCODE_GAME.MsgJerseyNumberChanged);
            innerMsg.Put ("ids", new uint[] { msg.SourceRecord.NumberId });
            Singleton<MessageDispatcher>.Instance.DispatchMessage (innerMsg);
        }
    }

    /// <summary>
    /// 打印号码
    /// </summary>
    /// <param name="jerseyId"></param>
    /// <param name="numberId"></param>
    public void PrintNumber (uint jerseyId, uint numberId)
    {
        // Sends only for an owned jersey without a number, where NumberId 0 means none. Local
        // state changes only when the reply arrives.
        if (!CanPrintNumber (jerseyId, numberId))
        {
            return;
        }
        PrintJerseyNumber msg = new PrintJerseyNumber ()
        {
            JerseyId = jerseyId,
            NumberId = numberId
        };
        Singleton<Game>.Instance.SendExternalMsg (msg);
    }
    private bool CanPrintNumber (uint jerseyId, uint numberId)
    {
        JerseyRecord jersey = JerseyRecords.Find (o => o.JerseyId == jerseyId);
        if (jersey == null || jersey.NumberId != 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// On success, upserts the number record, sets the jersey's number, sends number and jersey
    /// change notices, and rebuilds the player model so the print shows. An unknown jersey id
    /// throws.
    /// </summary>
    private void HandlePrintNumberMsg (PrintJerseyNumber msg)
    {
        if (msg != null && msg.Succeeded)
        {
            int index = NumberRecords.FindIndex (o => o.NumberId == msg.NumberId);
            if (index == -1)
            {
                NumberRecords.Add (msg.Record);
            }
            else
            {
                NumberRecords[index] = msg.Record;
            }

            JerseyRecord jersey = JerseyRecords.Find (o => o.JerseyId == msg.JerseyId);
            if (jersey == null)
            {
                throw new Exception ("HandleTakeDownNumberMsg Error");
            }
            jersey.NumberId = msg.NumberId;

            ClientInnerMsg numberInnerMsg = new ClientInnerMsg (OPCODE_GAME.MsgJerseyNumberChanged);
            numberInnerMsg.Put ("ids", new uint[] { msg.NumberId });
            Singleton<MessageDispatcher>.Instance.DispatchMessage (numberInnerMsg);

            ClientInnerMsg jerseyInnerMsg = new ClientInnerMsg (OPCODE_GAME.MsgJerseyChanged);
            jerseyInnerMsg.Put ("ids", new uint[] { msg.JerseyId });
            Singleton<MessageDispatcher>.Instance.DispatchMessage (jerseyInnerMsg);

            EntityGenerator.Instance.MyPlayerRebuild (true);
        }
    }

    /// <summary>
    /// 卸下指定号码
    /// </summary>
    /// <param name="jerseyId"></param>
    public void TakeDownNumber (uint jerseyId)
    {
        // Unlike PrintNumber, the jersey's number is cleared locally before the request is sent.
        if (!CanTakeDownNumber (jerseyId))
        {
            return;
        }
        var record = JerseyRecords.Find (o => o.JerseyId == jerseyId);
        record.NumberId = 0;

        TakeDownJerseyNumber msg = new TakeDownJerseyNumber ()
        {
            JerseyId = jerseyId
        };
        Singleton<Game>.Instance.SendExternalMsg (msg);
    }
    /// <summary>
    /// Needs a numbered jersey and enough diamonds for that number's RemoveCost, compared as long.
    /// </summary>
    private bool CanTakeDownNumber (uint jerseyId)
    {
        JerseyRecord jersey = JerseyRecords.Find (o => o.JerseyId == jerseyId);
        if (jersey == null || jersey.NumberId == 0)
        {
            return false;
        }
        JerseyNumberBaseData baseNumber = JerseyNumberBaseDataDic[jersey.NumberId];
        if (baseNumber.RemoveCost > (long)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// On success, upserts the returned number record, clears the jersey's number and sends number
    /// and jersey change notices. It then rebuilds the player model. An unknown jersey id throws.
    /// </summary>
    private void HandleTakeDownNumberMsg (TakeDownJerseyNumber msg)
    {
        if (msg != null && msg.Succeeded)
        {
            int index = NumberRecords.FindIndex (o => o.NumberId == msg.NumberId);
            if (index == -1)
            {
                NumberRecords.Add (msg.Record);
            }
            else
            {
                NumberRecords[index] = msg.Record;
            }

            JerseyRecord jersey = JerseyRecords.Find (o => o.JerseyId == msg.JerseyId);
            if (jersey == null)
            {
                throw new Exception ("HandleTakeDownNumberMsg Error");
            }
            jersey.NumberId = 0;

            ClientInnerMsg numberInnerMsg = new ClientInnerMsg (OPCODE_GAME.MsgJerseyNumberChanged);
            numberInnerMsg.Put ("ids", new uint[] { msg.NumberId });
            Singleton<MessageDispatcher>.Instance.DispatchMessage (numberInnerMsg);

            ClientInnerMsg jerseyInnerMsg = new ClientInnerMsg (OPCODE_GAME.MsgJerseyChanged);
            jerseyInnerMsg.Put ("ids", new uint[] { msg.JerseyId });
            Singleton<MessageDispatcher>.Instance.DispatchMessage (jerseyInnerMsg);

            EntityGenerator.Instance.MyPlayerRebuild (true);
        }
    }

    private void HandleJerseyNumberRecordsMsg (JerseyNumberRecordsMsg jerseyNumberRecordsMsg)
    {
        // The rank list is reset to 1 through 6 here, so ranks added by an earlier
        // FillJerseyNumberConfig are dropped; the config must follow this message to extend the
        // list.
        ranks.Clear ();
        ranks.AddRange (new int[] { 1, 2, 3, 4, 5, 6 });
        if (NumberRecords == null)
        {
            NumberRecords = new List<JerseyNumberRecord> ();
        }
        if (jerseyNumberRecordsMsg != null)
        {
            NumberRecords.Clear ();
            for (int i = 0; i < jerseyNumberRecordsMsg.JerseyNumbers.Count; i++)
            {
                NumberRecords.Add (jerseyNumberRecordsMsg.JerseyNumbers[i]);
            }
        }
    }

    /// <summary>
    /// 填充alleqdata
    /// </summary>
    private void FillJerseyNumberConfig (JerseyNumberConfig configsMsg)
    {
        // The section is captured for the cache only while needSaveConfig is true. The dictionary
        // is rebuilt, and duplicate NumberIds throw.
        if (needSaveConfig)
        {
            tempConfigs.Numbers = configsMsg;
        }

        if (JerseyNumberBaseDataDic == null)
        {
            JerseyNumberBaseDataDic = new Dictionary<uint, JerseyNumberBaseData> (128);
        }
        JerseyNumberBaseDataDic.Clear ();
        var jerseyNumber = configsMsg.JerseyNumbers;
        foreach (var number in jerseyNumber)
        {
            JerseyNumberBaseDataDic.Add (number.NumberId, number);
            // Entries with Number 0 are kept in the dictionary but do not add to the rank list.
            if (number.Number != 0)
            {
                //稀有度列表
                if (ranks.FindIndex (o => o == number.Rank) == -1)
                {
                    ranks.Add (number.Rank);
                }
            }
        }
        // The jersey prefab pool is registered with no preloaded instances on every config fill.
        Singleton<PK2.ObjectPool>.Instance.RegisterType (PoolType.JerseyPrefab, ResourceManager.Instance.Load<GameObject> ("UIPrefab/ViewComponet/Equipment/VC_Jersey"), 0);
    }

    public JerseyNumberBaseData GetNumberBaseData (uint id)
    {
        return JerseyNumberBaseDataDic[id];
    }

    /// <summary>
    /// Returns the first match in dictionary enumeration order, which is not sorted, or null.
    /// </summary>
    public JerseyNumberBaseData GetNumberBaseDataFirst (uint rarity)
    {
        foreach (KeyValuePair<uint, JerseyNumberBaseData> item in JerseyNumberBaseDataDic)
        {
            if (item.Value.Rank == rarity)
            {
                return item.Value;
            }
        }
        return null;
    }

    public JerseyNumberRecord GetJerseyNumberRecord (uint numberId)
    {
        JerseyNumberRecord record = NumberRecords.Find (o => o.NumberId == numberId);
        return record;
    }

    private void HandleGainJerseyNumberMsg (GainJerseyNumberMsg gainNumberMsg)
    {
        for (int i = 0; i < gainNumberMsg.Numbers.Count; i++)
        {
            JerseyNumberRecord nMsg = gainNumberMsg.Numbers[i];
            JerseyNumberRecord oldMsg = NumberRecords.Find (o => o.NumberId == nMsg.NumberId);
            if (oldMsg == null)
            {
                NumberRecords.Add (nMsg);
            }
            else
            {
                NumberRecords.Remove (oldMsg);
                NumberRecords.Add (nMsg);
            }
            Tips.Instance.AddNewNumber (nMsg.NumberId);
        }
        ClientInnerMsg innerMsg = new ClientInnerMsg (OPCODE_GAME.MsgJerseyNumberChanged);
        innerMsg.Put ("ids", new uint[] { });
        Singleton<MessageDispatcher>.Instance.DispatchMessage (innerMsg);
    }

    /// <summary>
    /// Applies the equipped jersey's number and then the shorts' number, each on top of the other.
    /// With power 100 and two 10% numbers, power goes to 110 and then 121.
    /// </summary>
    private void CalcNumberAttributes (EquipUpAttr equipUpAttr)
    {
        uint jerseyId = GetUsingJerseyId (Part.Jersey);
        JerseyRecord jerseyRecord = GetJerseyRecord (jerseyId);
        if (jerseyRecord != null && jerseyRecord.NumberId != 0)
        {
            JerseyNumberBaseData number_data = GetNumberBaseData (jerseyRecord.NumberId);
            AddJerseyNumberAttr (equipUpAttr, number_data);
        }
        uint shortsId = GetUsingJerseyId (Part.Shorts);
        JerseyRecord shortsRecord = GetJerseyRecord (shortsId);
        if (shortsRecord != null && shortsRecord.NumberId != 0)
        {
            JerseyNumberBaseData number_data = GetNumberBaseData (shortsRecord.NumberId);
            AddJerseyNumberAttr (equipUpAttr, number_data);
        }
    }

    /// <summary>
    /// Rank 5 numbers apply StatValue to eight fields. Other ranks apply it to the fields chosen by
    /// StatType1 and StatType2, and when both pick the same stat it is applied twice. Percentage
    /// mode multiplies by 1+StatValue and truncates: power 95 with 0.1 gives 104.5 and then 104.
    /// Additive mode adds, so 95 plus 3 gives 98.
    /// </summary>
    private void AddJerseyNumberAttr (EquipUpAttr p0, JerseyNumberBaseData number_data)
    {
        if (((int)number_data.Rank) == 5)
        {
            p0.power = (int)(number_data.IsAddPercentage ? (p0.power * (1.0f + number_data.StatValue)) : (p0.power + number_data.StatValue));
            p0.reaction = (int)(number_data.IsAddPercentage ? (p0.reaction * (1.0f + number_data.StatValue)) : (p0.reaction + number_data.StatValue));
            p0.leftCurl = (int)(number_data.IsAddPercentage ? (p0.leftCurl * (1.0f + number_data.StatValue)) : (p0.leftCurl + number_data.StatValue));
            p0.elevation = (int)(number_data.IsAddPercentage ? (p0.elevation * (1.0f + number_data.StatValue)) : (p0.elevation + number_data.StatValue));
            p0.diving = (int)(number_data.IsAddPercentage ? (p0.diving * (1.0f + number_data.StatValue)) : (p0.diving + number_data.StatValue));
            p0.accuracy = (int)(number_data.IsAddPercentage ? (p0.accuracy * (1.0f + number_data.StatValue)) : (p0.accuracy + number_data.StatValue));
            p0.ballHolding = (int)(number_data.IsAddPercentage ? (p0.ballHolding * (1.0f + number_data.StatValue)) : (p0.ballHolding + number_data.StatValue));
            p0.initialPassion = (int)(number_data.IsAddPercentage ? (p0.initialPassion * (1.0f + number_data.StatValue)) : (p0.initialPassion + number_data.StatValue));
        }
        else
        {
            switch (number_data.StatType1)
            {
                case ((int)Pk2Proto.EJerseyNumberStat.Power):
                    p0.power = (int)(number_data.IsAddPercentage ? (p0.power * (1.0f + number_data.StatValue)) : (p0.power + number_data.StatValue));
                    break;
                case ((int)Pk2Proto.EJerseyNumberStat.Accuracy):
                    p0.accuracy = (int)(number_data.IsAddPercentage ? (p0.accuracy * (1.0f + number_data.StatValue)) : (p0.accuracy + number_data.StatValue));
                    break;
                case ((int)Pk2Proto.EJerseyNumberStat.Curl):
                    p0.leftCurl = (int)(number_data.IsAddPercentage ? (p0.leftCurl * (1.0f + number_data.StatValue)) : (p0.leftCurl + number_data.StatValue));
                    break;
                case ((int)Pk2Proto.EJerseyNumberStat.Clearance):
                    p0.ballHolding = (int)(number_data.IsAddPercentage ? (p0.ballHolding * (1.0f + number_data.StatValue)) : (p0.ballHolding + number_data.StatValue));
                    break;
                case ((int)Pk2Proto.EJerseyNumberStat.Agility):
                    p0.initialPassion = (int)(number_data.IsAddPercentage ? (p0.initialPassion * (1.0f + number_data.StatValue)) : (p0.initialPassion + number_data.StatValue));
                    break;
            }

            switch (number_data.StatType2)
            {
                case ((int)Pk2Proto.EJerseyNumberStat.Power):
                    p0.power = (int)(number_data.IsAddPercentage ? (p0.power * (1.0f + number_data.StatValue)) : (p0.power + number_data.StatValue));
                    break;
                case ((int)Pk2Proto.EJerseyNumberStat.Accuracy):
                    p0.accuracy = (int)(number_data.IsAddPercentage ? (p0.accuracy * (1.0f + number_data.StatValue)) : (p0.accuracy + number_data.StatValue));
                    break;
                case ((int)Pk2Proto.EJerseyNumberStat.Curl):
                    p0.leftCurl = (int)(number_data.IsAddPercentage ? (p0.leftCurl * (1.0f + number_data.StatValue)) : (p0.leftCurl + number_data.StatValue));
                    break;
                case ((int)Pk2Proto.EJerseyNumberStat.Clearance):
                    p0.ballHolding = (int)(number_data.IsAddPercentage ? (p0.ballHolding * (1.0f + number_data.StatValue)) : (p0.ballHolding + number_data.StatValue));
                    break;
                case ((int)Pk2Proto.EJerseyNumberStat.Agility):
                    p0.initialPassion = (int)(number_data.IsAddPercentage ? (p0.initialPassion * (1.0f + number_data.StatValue)) : (p0.initialPassion + number_data.StatValue));
                    break;
            }
        }
    }
    #endregion

    #region 号码机选项卡信息

    /// <summary>
    /// Rank list for the number machine tabs, reset by HandleJerseyNumberRecordsMsg and extended by
    /// FillJerseyNumberConfig.
    /// </summary>
    private List<int> ranks = new List<int> (8);

    /// <summary>
    /// 号码机稀有度列表
    /// </summary>
    /// <returns></returns>
    public List<int> GetNumberRanks ()
    {
        // The live list, not a copy.
        return ranks;
    }

    public uint GetUsingNumberId (Part part)
    {
        // 0 when no jersey of that part is equipped or the manager is not inited.
        uint jerseyId = GetUsingJerseyId (part);
        JerseyRecord record = GetJerseyRecord (jerseyId);
        if (record == null)
        {
            return 0;
        }
        return record.NumberId;

    }
    /// <summary>
    /// Records with a count of 0 or less are left out.
    /// </summary>
    public List<JerseyNumberRecord> GetNumberWithRarity (int rarity)
    {
        List<JerseyNumberRecord> returnList = new List<JerseyNumberRecord> ();
        for (int i = 0; i < NumberRecords.Count; i++)
        {
            JerseyNumberRecord record = NumberRecords[i];
            if (record.Count <= 0)
            {
                continue;
            }
            JerseyNumberBaseData base_data = GetNumberBaseData (record.NumberId);
            if (base_data.Rank == rarity)
            {
                returnList.Add (record);
            }
        }
        return returnList;
    }

    public List<JerseyNumberRecord> GetNumberListWithNumber (int number)
    {
        List<JerseyNumberRecord> returnList = new List<JerseyNumberRecord> ();
        for (int i = 0; i < NumberRecords.Count; i++)
        {
            JerseyNumberRecord record = NumberRecords[i];
            if (record.Count <= 0)
            {
                continue;
            }
            JerseyNumberBaseData base_data = GetNumberBaseData (record.NumberId);
            if (base_data.Number == number)
            {
                returnList.Add (record);
            }
        }
        return returnList;
    }

    public List<JerseyNumberRecord> GetNumbers ()
    {
        return NumberRecords;
    }

    /// <summary>
    /// 直接获取数量
    /// </summary>
    public int GetNumberCountWithRarity (int numberRarity)
    {
        // Sums the counts of records whose base data has this rank; counts 2 and 3 at rank 4 give
        // 5.
        int total = 0;
        for (int i = 0; i < NumberRecords.Count; i++)
        {
            if (NumberRecords[i].Count == 0)
            {
                continue;
            }
            var base_data = GetNumberBaseData (NumberRecords[i].NumberId);
            if (base_data.Rank == numberRarity)
            {
                total += NumberRecords[i].Count;
            }
        }
        return total;
    }
    public int GetNumberCount ()
    {
        int total = 0;
        for (int i = 0; i < NumberRecords.Count; i++)
        {
            total += NumberRecords[i].Count;
        }
        return total;
    }

    public int GetUsingNumber ()
    {
        // Returns the Number of the first equipped jersey carrying a number, in record order, or
        // -1 when none does.
        for (int i = 0; i < JerseyRecords.Count; i++)
        {
            if (JerseyRecords[i].Equiped && JerseyRecords[i].NumberId != 0)
            {
                return GetNumberBaseData (JerseyRecords[i].NumberId).Number;
            }
        }
        return -1;
    }
    #endregion
}
