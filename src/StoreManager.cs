/*
 * Keeps the client's copy of store state and fills it from server messages. ReciveMessage
 * dispatches on the message opcode. The init message fills the store blocks at once through
 * InitAllStoreData, which then sends an OpenStartPack request. Later messages replace single
 * blocks or flags. GetASPack rebuilds the limited-time gift list from the start pack, daily packs
 * and cycling activity packs. RefreshActivityStore raises local bought counts after a purchase
 * before rebuilding that list. OnRenderUpdate, run each frame, counts remaining seconds down and
 * raises the red-dot flags.
 */
using Pk2Proto;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pk2Proto;

public class StoreManager : IGameMessageReceiver, IRenderUpdate
{
    /// <summary>
    /// Stays null until an init or discount message arrives; InitAllStoreData reads LastRefreshTime
    /// from it right after assigning it.
    /// </summary>
    public DiscountStoreMsg discountStoreData;

    public List<Pk2Proto.Skill> itemDatas = new List<Pk2Proto.Skill>();
    public DailyStore dailyStoreData = new DailyStore();
    public NewActivityStoreMSG activityStoreData = new NewActivityStoreMSG();
    public ChestStoreMsg chestStoreData = new ChestStoreMsg();
    public ItemStoreMsg itemStoreData = new ItemStoreMsg();
    public CoinStoreMsg coinStoreData = new CoinStoreMsg();
    public DiamondStoreMsg diamondStoreData = new DiamondStoreMsg();
    public StoreGemMsg gemStoreData = new StoreGemMsg();
    /// <summary>
    /// StartPackData and DailyPack stay null until their own messages arrive, which is why
    /// GetASPack checks both for null before reading them.
    /// </summary>
    public OpenStartPack StartPackData;
    public RefreshDailyPack DailyPack;
    public RefreshActivityPack AS_Cycle_packPData = new RefreshActivityPack();

    private bool discountRedBot_IsShow;
    private bool chestRedBot_IsShow;
    private bool activityRedBot_IsShow;

    /// <summary>
    /// Seconds left before the discount red dot is turned on, seeded from LastRefreshTime and
    /// counted down once per second in OnRenderUpdate.
    /// </summary>
    private long DiscountRemainTime;
    private long ActivityRemainTime;

    /// <summary>
    /// Set only from a FirstRechargeMsg's Sucess flag; other code can read it through HaveRecharge
    /// but cannot write it.
    /// </summary>
    private bool haveRecharge = false;

    public bool removeadschoice = false;

    public bool tempfirstrecharge = false;

    public bool DiscountRedBot_IsShow
    {
        get { return discountRedBot_IsShow; }
        set { discountRedBot_IsShow = value; }
    }

    public bool ChestRedBot_IsShow
    {
        get { return chestRedBot_IsShow; }
        set { chestRedBot_IsShow = value; }
    }

    public bool ActivityRedBot_IsShow
    {
        get { return activityRedBot_IsShow; }
        set { activityRedBot_IsShow = value; }
    }

    public bool HaveRecharge
    {
        get { return haveRecharge; }
        private set { haveRecharge = value; }
    }

    private static StoreManager instance;
    /// <summary>
    /// Created on first access and the same object returned afterwards.
    /// </summary>
    public static StoreManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new StoreManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// 消息接口方法
    /// </summary>
    public void ReciveMessage(Google.Protobuf.IMessage message)
    {
        // Opcodes without a case are ignored. Each handled message replaces the stored object
        // rather than merging into it, so later reads see the newest server copy.
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpInitStore:
                InitAllStoreData(message);
                break;
            case OPCODE_GAME.OpDiscountStoreMsg:
                DiscountStoreMsg _msg = message as DiscountStoreMsg;
                discountStoreData = _msg;
                DiscountRemainTime = discountStoreData.LastRefreshTime;
                break;
            case OPCODE_GAME.OpOpenStartPackMsg:
                OpenStartPack openStartMsg = message as OpenStartPack;
                StartPackData = openStartMsg;
                break;
            case OPCODE_GAME.OpRefreshDailyPackMsg:
                RefreshDailyPack refreshDailyMsg = message as RefreshDailyPack;
                DailyPack = refreshDailyMsg;
                break;
            case OPCODE_GAME.OpFirstRechargeMsg:
                FirstRechargeMsg firstmsg = message as FirstRechargeMsg;
                if (firstmsg.Sucess)
                {
                    HaveRecharge = true;
                }
                else
                {
                    HaveRecharge = false;
                }
                
                break;
            case OPCODE_GAME.OpRefreshAdscard:
                RemoveAdsReward removeadsmsg = message as RemoveAdsReward;
                if (removeadsmsg.Removeadscard)
                {
                    removeadschoice = true;
                }
                else
                {
                    removeadschoice = false;
                }
                break;
        }
    }

    private void InitAllStoreData(Google.Protobuf.IMessage message)
    {
        // Each block takes the reference carried in the init message; coinStoreData and
        // activityStoreData keep their earlier values, and the activity block goes into
        // AS_Cycle_packPData.
        InitStoreMsg init = message as InitStoreMsg;
        dailyStoreData = init.DailyStore;
        AS_Cycle_packPData = init.ActivityStore;
        chestStoreData = init.ChestStoreMsg;
        itemStoreData = init.ItemStoreMsg;
        diamondStoreData = init.DiamondStoreMsg;
        gemStoreData = init.StoreGemMsg;
        discountStoreData = init.StoreDiscountMsg;

        DiscountRemainTime = discountStoreData.LastRefreshTime;
            // The discount red dot is hidden only when each of the three discount types has a
            // bought count of exactly 1; any other count, such as 0 or 2, shows it.
            if (discountStoreData.Type1BoughtCount == 1 && discountStoreData.Type2BoughtCount == 1 &&
                discountStoreData.Type3BoughtCount == 1)
            {
                DiscountRedBot_IsShow = false;
            }
            else
            {
                DiscountRedBot_IsShow = true;
            }

            // An empty OpenStartPack is sent once init data is stored; ReciveMessage keeps any
            // OpenStartPack that arrives under OpOpenStartPackMsg in StartPackData.
            OpenStartPack openLevel = new OpenStartPack();
        Singleton<Game>.Instance.SendExternalMsg(openLevel);
    }

    //  获取限时礼包信息
    public NewActivityStoreMSG GetASPack()
    {
        // activityStoreData is reused as the result, so its GiftBags list is cleared first and
        // every call returns the same object.
        activityStoreData.GiftBags.Clear();
        // The start pack is listed only while the server reported success and its BoughtCount is
        // still 0.
        if (StartPackData != null && StartPackData.Sucess && StartPackData.NewPack !=null&&StartPackData.NewPack.BoughtCount==0)
        {
            activityStoreData.GiftBags.Add(StartPackData.NewPack);
        }

        if (DailyPack != null)
        {
            foreach (var data in DailyPack.DailyPack)
            {
                activityStoreData.GiftBags.Add(data);
            }
        }

        // BoughtCount picks the next pack in each activity's sequence. With BoughtCount 1, the
        // pack at index 1 must exist and not have ended yet, and every pack whose Packid % 100
        // equals 2 is added.
        foreach (var AP in AS_Cycle_packPData.ActivityPacks)
        {
            if (AP.ActivityPack_.Count > AP.BoughtCount && AP.ActivityPack_[(int) AP.BoughtCount].EndTime>TimeHelper.Now)
            {
                activityStoreData.GiftBags.Add(AP.ActivityPack_.Where(o=>o.Packid%100==AP.BoughtCount+1));
            }
        }
        return activityStoreData;
    }

    //  刷新限时礼包信息
    public NewActivityStoreMSG RefreshActivityStore(uint packid)
    {
        // Purchases are routed by pack id: the start pack by exact id, daily packs by packid /
        // 1000 == 20 (ids 20000 to 20999), and anything else by activity id packid / 1000, so
        // packid 31002 raises activity 31.
        if (StartPackData != null && StartPackData.NewPack != null && StartPackData.NewPack.Packid==packid)
        {
            StartPackData.NewPack.BoughtCount++;
        }else if(packid/1000==20)
        {
            for (int i = 0; i < DailyPack.DailyPack.Count; i++)
            {
                if (DailyPack.DailyPack[i].Packid==packid)
                {
                    // Daily packs are marked bought by setting the count to 1 rather than adding
                    // to it.
                    DailyPack.DailyPack[i].BoughtCount = 1;
                }
            }
        }
        else
        {
            var id = packid / 1000;
            for (int i = 0; i < AS_Cycle_packPData.ActivityPacks.Count; i++)
            {
                if (id == AS_Cycle_packPData.ActivityPacks[i].ActivityId)
                {
                    // Raising BoughtCount moves GetASPack on to the next pack of that activity.
                    AS_Cycle_packPData.ActivityPacks[i].BoughtCount++;
                }
            }
        }
        return GetASPack();
    }

    public void BuyItem(Pk2Proto.Skill data, int count)
    {
        // Any nonzero diamond price means a diamond purchase, otherwise the coin balance is
        // checked. The balance is compared with the single-unit price, not price times count, and
        // nothing is sent when it falls short.
        if (data.SkillData.PriceDiamond != 0)
        {
            if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= data.SkillData.PriceDiamond)
            {
                ISShopItemMsg msg = new ISShopItemMsg();
                msg.ItemId = data.SkillId;
                msg.Count = count;
                Singleton<Game>.Instance.SendExternalMsg(msg);
            }
        }
        else
        {
            if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount >= data.SkillData.PriceCoin)
            {
                ISShopItemMsg msg = new ISShopItemMsg();
                msg.ItemId = data.SkillId;
                msg.Count = count;
                Singleton<Game>.Instance.SendExternalMsg(msg);
            }
        }
    }

    /// <summary>
    /// Collects fractional seconds across frames; one whole second is taken off each time a
    /// countdown ticks.
    /// </summary>
    float timeTeb = 0;

    /// <summary>
    /// 渲染钩子方法
    /// </summary>
    public void OnRenderUpdate()
    {
        // Trace: DiscountRemainTime 2 ticks to 1, then to 0, which turns the red dot on. It then
        // ticks to -1, setting the dot on again, after which this block no longer runs.
        if (DiscountRemainTime >= 0)
        {
            timeTeb += Time.deltaTime;
            if (timeTeb >= 1.0f)
            {
                DiscountRemainTime--;
                timeTeb -= 1.0f;
                if (DiscountRemainTime <= 0)
                {
                    DiscountRedBot_IsShow = true;
                }
            }
        }
        // The activity countdown follows the same steps, turns ActivityRedBot_IsShow on at zero or
        // below, and adds to the same timeTeb accumulator.
        if (ActivityRemainTime >= 0)
        {
            timeTeb += Time.deltaTime;
            if (timeTeb >= 1.0f)
            {
                ActivityRemainTime--;
                timeTeb -= 1.0f;
                if (ActivityRemainTime <= 0)
                {
                    ActivityRedBot_IsShow = true;
                }
            }
        }
    }
}
