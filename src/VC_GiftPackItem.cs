/*
 * Runs one time-limited gift pack card in the store. OnEnable loads the three gift prefabs once
 * and re-finds the widgets and rebinds buy on every enable. SetParams copies the pack data, builds
 * the chest and equipment rows only on its first call, sets the button from the counts and starts
 * the countdown. When the time runs out, the card hides itself and leaves the shared list. If the
 * list becomes empty, the store falls back to the daily tab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class VC_GiftPackItem : MonoBehaviour, IUpdate
{
    /// <summary>
    /// Delegate that receives the remaining time. While it is null, Update skips the countdown
    /// entirely.
    /// </summary>
    TimerHandler timeSpan;
    const string VC_CHEST_GIFT_PATH = "UIPrefab/ViewComponet/Store/VC_ChestGiftItem";
    const string VC_GEMGIFT_PATH = "UIPrefab/ViewComponet/Store/VC_GemGiftItem";
    const string VC_EQUIP_GIFT_PATH = "UIPrefab/ViewComponet/Store/VC_EquipGiftItem";
    Text endTimetText;
    Text cost;
    Button buyBtn;
    Transform content;  
    public uint id;
    int price;
    public int BoughtCount;
    public int MaxCount;
    long endTime;
    long RemainTime;
    private StoreView storeViewScript;
    private GameObject ChestGiftItemPrefab;
    private GameObject EquipGiftItemPrefab;
    private GameObject GemGiftItemPrefab;
    /// <summary>
    /// List shared with the caller of SetParams; each card removes itself from it when it expires.
    /// </summary>
    private List<VC_GiftPackItem> GiftList;
    /// <summary>
    /// Guards the one-time row building and the initial bought count taken from the server data.
    /// </summary>
    bool Inited = false;

    float timeTeb = 0;

    void OnEnable()
    {
        storeViewScript = FindObjectOfType<StoreView>();

        if (ChestGiftItemPrefab == null)
        {
            ChestGiftItemPrefab = ResourceManager.Instance.Load<GameObject>(VC_CHEST_GIFT_PATH);
        }

        if (EquipGiftItemPrefab == null)
        {
            EquipGiftItemPrefab = ResourceManager.Instance.Load<GameObject>(VC_EQUIP_GIFT_PATH);
        }

        if (GemGiftItemPrefab == null)
        {
            GemGiftItemPrefab = ResourceManager.Instance.Load<GameObject>(VC_GEMGIFT_PATH);
        }

        endTimetText = transform.FindChildRecursive("TimerText").GetComponent<Text>();
        buyBtn = transform.FindChildRecursive("BuyBtn").GetComponent<Button>();
        cost = buyBtn.transform.FindChildRecursive("Text").GetComponent<Text>();
        // Removing the old listeners first keeps repeated enables from stacking duplicate buy
        // handlers.
        buyBtn.onClick.RemoveAllListeners();
        buyBtn.onClick.AddListener(() => {
            if (BoughtCount <= MaxCount)
            {
                ASShopGiftBagMsg msg = new ASShopGiftBagMsg();
                msg.GiftBagId = id;
                msg.Count = 1;
                // The count is raised and the button locked before any reply arrives, so one press
                // sends a single request. A later SetParams can unlock the button again if
                // MaxCount is still above BoughtCount.
                BoughtCount++;
                Game.Instance.SendExternalMsg(msg);
                buyBtn.interactable = false;
            }
        });
        content = transform.FindChildRecursive("Content");
    }

    public void SetParams(GiftBag data, List<VC_GiftPackItem> dataGiftPackItems)
    {
        id = data.Id;
        price = data.Price;
        MaxCount = data.MaxCount;
        GiftList = dataGiftPackItems;
        endTime = data.EndTime;
        // Remaining time, which Update counts down by one for each elapsed second.
        RemainTime = data.EndTime - TimeHelper.utcNow;
        timeSpan += ShowTime;
        if (!Inited)
        {
            Inited = true;

            BoughtCount = data.ShopedCount;
            if (MaxCount > BoughtCount)
            {
                buyBtn.interactable = true;
                cost.text = TextManager.Instance["TXT_00282"];
            }
            else
            {
                buyBtn.interactable = false;
                cost.text = TextManager.Instance["TXT_00281"];
            }
            if (data.GiftChests != null && data.GiftChests.Count != 0)
            {
                for(int i = 0; i < data.GiftChests.Count; i++)
                {
                    GameObject ChestGiftItemObj = Instantiate(ChestGiftItemPrefab, content);
                    VC_ChestGiftItem script = ChestGiftItemObj.GetComponent<VC_ChestGiftItem>();
                    script.SetParams(data.GiftChests[i]);
                }
            }

            if (data.GiftEquips != null && data.GiftEquips.Count != 0)
            {
                for (int i = 0; i < data.GiftEquips.Count; i++)
                {
                    GameObject EquipGiftItemObj = Instantiate(EquipGiftItemPrefab, content);
                    VC_EquipGiftItem script = EquipGiftItemObj.GetComponent<VC_EquipGiftItem>();
                    script.SetParams(data.GiftEquips[i]);
                }
            }
        }

        // Recomputed on every call so that later data keeps the button in step with the counts.
        // For example, with MaxCount 3 and BoughtCount 3 the button locks and shows TXT_00281.
        if (MaxCount > BoughtCount)
        {
            buyBtn.interactable = true;
            cost.text = TextManager.Instance["TXT_00282"];
        }
        else
        {
            buyBtn.interactable = false;
            cost.text = TextManager.Instance["TXT_00281"];
        }
    }

    public void Updata(uint id)
    {
        buyBtn.interactable = false;
        // Locks the button and uses a fixed purchased label instead of a TextManager string.
        cost.text = "已购买";
    }

    private void ShowTime(long time)
    {
        string timeString;
        // 86400 is one day in seconds. For example, 90000 uses the day-and-hour format, while 3600
        // uses the day-hour-minute format.
        if (time >= 86400)
        {
            timeString = TimeHelper.getDayAndHourStr(time);
        }
        else
        {
            timeString = TimeHelper.getDayHourMinuteStr(time);
        }
        endTimetText.text = timeString;
    }

    void Update()
    {
        if (timeSpan != null)
        {
            timeTeb += Time.deltaTime;
            // Subtracting 1 instead of resetting to 0 keeps the leftover fraction, so a
            // 1.25-second frame carries 0.25 into the next tick.
            if (timeTeb >= 1)
            {
                timeSpan(RemainTime);
                RemainTime--;
                timeTeb -= 1;
                if (RemainTime<=0)
                {
                    timeSpan -= ShowTime;

                    gameObject.SetActive(false);
                    //礼包=时间到移除
                    for (int i=GiftList.Count-1;i>=0;i--)
                    {
                        // Walking the list backwards lets RemoveAt drop matches without skipping
                        // the entry that shifts into the freed slot.
                        if(GiftList[i].id== id)
                        {
                            GiftList.RemoveAt(i);
                        }
                    }
                    if (GiftList.Count==0)
                    {
                        //清除礼包数据
                        StoreManager.Instance.activityStoreData.GiftBags.Clear();

                        // With no packs left, the view switches to the daily store tab and
                        // refreshes.
                        storeViewScript.CurrentPart = StorePart.DailyStore;
                        storeViewScript.ShowShoppingItem(StorePart.DailyStore);
                        storeViewScript.RefreshStore();
                    }
                }
            }

        }
    }

    void OnDisable()
    {
        // Detaching here stops the countdown while the card is hidden. A re-enabled card counts
        // down again only after SetParams adds ShowTime back.
        timeSpan -= ShowTime;
    }
}
