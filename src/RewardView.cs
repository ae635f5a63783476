/*
 * A reward popup for store purchases. ShowReward picks a builder by store part. Each builder
 * instantiates one reward prefab per granted item under the content area and records it in
 * ItemList so that confirm can destroy it. Gem and coin amounts are looked up by pack id in
 * StoreManager data. A treasure box also stores its chest list and sets HaveChest, so confirm
 * opens the chests in turn through OpenChest.
 */
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RewardView : MonoBehaviour
{
    const string REWORD_PREFAB = "UIPrefab/ViewComponet/Store/StoreRewardPrefab";


    Button ConfirmBtn;
    Text ConfirmText;
    Text titleText;
    RectTransform content;

    /// <summary>
    /// Instantiated reward entries. Confirm clears them so the next reward starts from an empty
    /// content area.
    /// </summary>
    List<GameObject> ItemList = new List<GameObject>();
    List<ChestContent> ChestList = new List<ChestContent>();

    GameObject RewardPrefab;

    private GameObject chestShowPanelPrefab;

    bool HaveChest = false;
    /// <summary>
    /// Index of the next chest to open. Confirm resets it to 0, and it is advanced after each
    /// window request.
    /// </summary>
    int curChestCount = 0;

    // Use this for initialization

    private void Awake()
    {
        ConfirmBtn = transform.FindChildRecursive("GetAttachmentBtn").GetComponent<Button>();
        // On confirm the reward entries are destroyed. If chests were bought, they open one after
        // another through OpenChest. The panel always hides at the end.
        ConfirmBtn.onClick.AddListener(delegate ()
        {
            ItemList.ForEach(g => Destroy(g));
            ItemList.Clear();
            if (HaveChest)
            {
                curChestCount = 0;
                OpenChest();
            }
            else
            {
                transform.gameObject.SetActive(false);
            }
            foreach (var item in ItemList)
            {
                Destroy(item);
            }
            ItemList.Clear();
            HaveChest = false;
            gameObject.SetActive(false);

        });
        // The confirm label, title and content area are found by child name, so the prefab must
        // keep these names.
        ConfirmText = ConfirmBtn.gameObject.transform.FindChildRecursive("Text").GetComponent<Text>();
        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        content = transform.FindChildRecursive("RewardContent") as RectTransform;
        RewardPrefab = ResourceManager.Instance.Load<GameObject>(REWORD_PREFAB);
      
    }

    /// <summary>
    /// Daily, ball and gloves purchases each show a single equipment entry. Only the item store
    /// uses count and only the treasure box uses chestList; any unlisted part shows nothing.
    /// </summary>
    public void ShowReward(StorePart part,uint id,List<ChestContent> chestList,int count)
    {
        switch (part)
        {
            case StorePart.DailyStore:
                ShowEquipReward(id);
                break;
            case StorePart.BallStore:
                ShowEquipReward(id);
                break;
            case StorePart.GlovesStore:
                ShowEquipReward(id);
                break;
            case StorePart.GoldStore:
                ShowGoldReward(id);
             
                break;
            case StorePart.GemStore:
                ShowGemReward(id);
               
                break;
            case StorePart.TreasureBox:
                ShowTreasureBox(id, chestList);
                break;
            case StorePart.ItemStore:
                showItemReward(id, count);
                break;
            case StorePart.GemAndCoinStore:
                showGemOrCoinReward(id);
                break;
            default:
                break;
        }
    }

    private void showGemOrCoinReward(uint id)
    {
        // Every pack with a matching id adds an entry. Iscash selects a diamond entry for its
        // amount; otherwise the amount shows as coins.
        var coinList = StoreManager.Instance.gemStoreData.GemPacks.Where(data => data.Id == id);
        foreach (var item in coinList)
        {
            if (!item.Iscash)
            {
                var reward = GameObject.Instantiate(RewardPrefab, content);
                ItemList.Add(reward);
                reward.GetComponent<GetAttacnmentPrefab>().ShowCoin1(item.Amount);
            }else
            {
                var reward = GameObject.Instantiate(RewardPrefab, content);
                ItemList.Add(reward);
                reward.GetComponent<GetAttacnmentPrefab>().ShowDiamond1(item.Amount);
            }
        }
    }

    public void showItemReward(uint id,int count =1)
    {
        var reward = GameObject.Instantiate(RewardPrefab, content);
        ItemList.Add(reward);
        reward.GetComponent<GetAttacnmentPrefab>().ShowSkillItem1(id,true,count);
    }

    private void ShowTreasureBox(uint id,List<ChestContent> chestList)
    {
        foreach (var item in chestList)
        {
            var reward = GameObject.Instantiate(RewardPrefab, content);
            ItemList.Add(reward);
            // The level shown is the level id with its last two digits dropped. For example, 1203
            // gives (1203 - 3) / 100 = 12.
            reward.GetComponent<GetAttacnmentPrefab>().ShowChest1(id, (item.ChestLvId-item.ChestLvId%100)/100);
        }
        // This keeps a reference to the caller's list, not a copy, and OpenChest later clears that
        // list.
        ChestList = chestList;
        HaveChest = true;
    }

    private void ShowGemReward(uint id)
    {
        var diamondList = StoreManager.Instance.diamondStoreData.DiamondPacksData.Where(data=>data.DiamondPackId ==id);
        foreach (var item in diamondList)
        {
            var reward = GameObject.Instantiate(RewardPrefab, content);
            ItemList.Add(reward);
            reward.GetComponent<GetAttacnmentPrefab>().ShowDiamond1(item.DiamondCount);
        }
    }

    private void ShowGoldReward(uint id)
    {
        var coinList = StoreManager.Instance.coinStoreData.CoinPacksData.Where(data=>data.CoinPackId==id);
        foreach (var item in coinList)
        {
            var reward = GameObject.Instantiate(RewardPrefab, content);
            ItemList.Add(reward);
            reward.GetComponent<GetAttacnmentPrefab>().ShowCoin1(item.CoinCount);
        }
    }


    /// <summary>
    /// Adds a coin entry with the given count directly, without a pack lookup.
    /// </summary>
    public void ShowDiscountCoinPack(int count)
    {
        var reward = GameObject.Instantiate(RewardPrefab, content);
        ItemList.Add(reward);
        reward.GetComponent<GetAttacnmentPrefab>().ShowCoin1(count);
    }

    void ShowBigGiftReward(uint id,List<ChestContent> chestList)
    {

    }

    public void ShowEquipReward(uint id,int count=1)
    {
        var reward = GameObject.Instantiate(RewardPrefab, content);
        ItemList.Add(reward);
        reward.GetComponent<GetAttacnmentPrefab>().ShowEquip1(id, true, count);
    }

    private void OpenChest()
    {
        // Reads the chest at curChestCount, so ChestList needs an entry at that index.
        // ChestManager derives the chest id from the entry's level id.
        var chestId = ChestManager.getChestIdFromLvId((System.UInt32)ChestList[curChestCount].ChestLvId);
        
        // If the window invokes the callback after this call has returned, curChestCount already
        // points past the chest just shown. With 2 chests: chest 0 opens and the index becomes 1;
        // the callback opens chest 1 and the index becomes 2; the next callback finds 2 > 2 false,
        // hides the panel and clears the list.
        Singleton<ViewManager>.Instance.OpenWindow("Chest/OpenChestShow",false, chestId, ChestList[curChestCount],new System.Action(() => {
            if (ChestList.Count>curChestCount)
            {
                OpenChest();
            }else
            {
                transform.gameObject.SetActive(false);
                ChestList.Clear();
            }
        }));
        // The index advances after the request so the callback's bound check and the next read
        // both use the following index.
        curChestCount++;
    }

    private void OnDisable()
    {
    }
}
