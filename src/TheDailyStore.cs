/*
 * Daily store panel. It shows or hides itself when StoreView switches sections, ticks a countdown
 * into its refresh-time label once per second while enabled, and sends purchase and refresh
 * requests. The countdown runs through RefreshHandler: ShowTime joins it in OnEnable and leaves it
 * in OnDisable or when RemainTime reaches zero, and Update calls it only while it is non-null.
 */
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 每日商店
/// </summary>
public class TheDailyStore : MonoBehaviour, IStoreView
{
    private StoreView storeViewScript;
    public const string SHOPPING_ITEM_PATH = "UIPrefab/Viewcomponet/VC_ShoppingItem";
    private RectTransform content;
    private List<ShoppingItem> shopItemlist;
    GameObject PrefabShoppingItem;

    private StorePart part;
    Text RefreshTime;
    bool Inited;
    long LastTime;
    long RefreshTimeNumber;
    long RemainTime;
    TimerHandler RefreshHandler;
    void Awake()
    {
        // Takes the first active StoreView in the scene; BuyGemHandler redraws through it.
        storeViewScript = FindObjectOfType<StoreView>();
        RefreshTime = transform.FindChildRecursive("RefreshTime").GetComponent<Text>();
    }

    void OnEnable()
    {
        System.DateTime teb = System.DateTime.UtcNow;
        RefreshHandler += ShowTime;
    }

    public void SetParams(StorePart part, long LastTime, long refreshtime)
    {
        this.part = part;
        this.LastTime = LastTime;
        RefreshTimeNumber = refreshtime;
        System.DateTime teb = System.DateTime.UtcNow;
    }

    void ShowTime(long time)
    {
        string timeStr;
        // 86400 seconds is one day. A day or more is shown with days and hours, and anything less
        // with days, hours and minutes.
        if (time >= 86400)
        {
            timeStr = TimeHelper.getDayAndHourStr(time);
        }
        else
        {
            timeStr = TimeHelper.getDayHourMinuteStr(time);
        }
        RefreshTime.text = timeStr;
    }

    public void BuyEquip(uint id, int cost)
    {
        // Purchases are refused once the countdown has run out or when the player has fewer
        // diamonds than the cost. The reply reaches StoreView under OpBuyEquip.
        if (RemainTime <= 0)
            return;
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond < cost)
            return;

        Pk2Proto.BuyEquip msg = new Pk2Proto.BuyEquip();
        msg.Id = id;
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

    public void OnOtherShow(StorePart part)
    {
        if (this.part == part)
        {
            transform.gameObject.SetActive(true);
        }
        else
        {

            transform.gameObject.SetActive(false);
        }
    }

    float timeTeb = 0;
    void Update()
    {
        if (RefreshHandler != null)
        {
            timeTeb += Time.deltaTime;
            // Each tick subtracts one second but keeps the remainder, so ticks stay on one-second
            // steps. The label shows RemainTime before it is decremented.
            if (timeTeb >= 1)
            {
                RefreshHandler(RemainTime);//秒为单位刷新
                RemainTime--;
                timeTeb -= 1.0f;

                if (RemainTime <= 0)
                {
                    RefreshHandler -= ShowTime;
                }
            }
        }

    }

    void OnDisable()
    {
        RefreshHandler -= ShowTime;
    }

    void BuyGemHandler()
    {
        storeViewScript.ShowShoppingItem(StorePart.GemStore);
    }

    void RefreshStoreHandler()
    {
        // An empty DailyStore message is sent as the request; a DailyStore arriving under
        // OpDailyStore replaces the data in StoreView.
        DailyStore msg = new DailyStore();
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

    void CloseHandler()
    {
    }
}
