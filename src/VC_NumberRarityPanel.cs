/*
 * Init builds the items once: one button per rarity from 1 to NumberHelper.MaxRank, instantiated
 * from a prefab loaded by path and sized into the grid. Show activates and refreshes the items,
 * and Disable hides them. ReceiveMsg refreshes the visible ones when jersey numbers change or are
 * looked at. Refresh reads the held count from EquipManager and the new-item flag from Tips.
 */
using System.Collections.Generic;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Number tab of the player view: one block per number rarity with the count the player holds;
/// a rarity with none shows a question mark. Tapping a held rarity opens its number list.
/// </summary>
public class VC_NumberRarityPanel : MonoBehaviour
{
    private const string ItemPrefab = "UIPrefab/ViewComponet/Equipment/VC_NumberRarity";

    private readonly List<Transform> items = new List<Transform>();
    private GridLayoutGroup grid;
    private ContentSizeFitter fitter;

    private void Init()
    {
        // The item list doubles as the built flag; if MaxRank is below 1, nothing is built and
        // Init runs again on every call.
        if (items.Count > 0)
            return;
        grid = GetComponent<GridLayoutGroup>();
        fitter = GetComponent<ContentSizeFitter>();
        var prefab = ResourceManager.Instance.Load<GameObject>(ItemPrefab);
        // Grid cells take the prefab's own size, so the layout matches the item art.
        grid.cellSize = (prefab.transform as RectTransform).sizeDelta;
        for (int rarity = 1; rarity <= NumberHelper.MaxRank; rarity++)
        {
            var item = Instantiate(prefab, transform, false).transform;
            // Copied on each pass so that each button's closure keeps its own rarity rather than
            // the shared loop variable.
            int r = rarity;
            item.GetComponent<Button>().onClick.AddListener(() =>
                ViewManager.Instance.OpenWindow(WindowID.Win_NumbersShowWindow, false, r));
            item.gameObject.SetActive(false);
            items.Add(item);
        }
    }

    public void Show()
    {
        Init();
        grid.enabled = true;
        fitter.enabled = true;
        for (int i = 0; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(true);
            // Item i stands for rarity i + 1, the order Init created them in.
            Refresh(items[i], i + 1);
        }
    }

    public void Disable()
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
    }

    public void ReceiveMsg(IMessage message)
    {
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgJerseyNumberChanged:
            case OPCODE_GAME.MsgJerseyNumberLooked:
                for (int i = 0; i < items.Count; i++)
                {
                    // Hidden items are skipped; Show refreshes them when it makes them visible
                    // again.
                    if (items[i].gameObject.activeSelf)
                        Refresh(items[i], i + 1);
                }
                break;
        }
    }

    private static void Refresh(Transform item, int rarity)
    {
        int count = EquipManager.Instance.GetNumberWithRarity(rarity).Count;
        var block = item.FindChildRecursive("RarityImage").GetComponent<Image>();
        var mark = item.FindChildRecursive("QuestionMarkImage").GetComponent<Image>();
        // An empty rarity shows its no-number background instead of its rarity art, with a
        // question mark of that rarity on top.
        block.sprite = ResourceManager.Instance.Load<Sprite>(count > 0 ? NumberHelper.GetRarityImagePath(rarity) : NumberHelper.GetNoNumberBGPath(rarity));
        mark.gameObject.SetActive(count == 0);
        if (count == 0)
            mark.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetQuestionMarkPath(rarity));
        item.FindChildRecursive("CountText").GetComponent<Text>().text = count > 0 ? count.ToString() : string.Empty;
        item.FindChildRecursive("RedTipImage").gameObject.SetActive(Tips.Instance.NumberRarityHasNew(rarity));
        // Empty rarities cannot be tapped, so the number window only opens for rarities the player
        // holds.
        item.GetComponent<Button>().interactable = count > 0;
    }
}
