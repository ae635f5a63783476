/*
 * Shows a small purchase prompt in one of two modes, chosen by the first OnOpen argument. The
 * equipment mode states how many fragments are still missing and routes to the chest store. The
 * coin mode routes to the gem-and-coin store. Init caches the child widgets once, and each mode
 * rewrites the texts and replaces the buy button's listener, so only the latest mode's action
 * runs.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BuyEquipWindow : UIWindowBase
{
    private bool inited = false;
    private Button closeButton;
    private Button buyButton;

    private Text descText;
    private Text buyText;
    private uint equipId;

    public BuyEquipWindow()
    {
    }

    protected override void OnInit()
    {
        base.OnInit();
        Init();
    }

    private void Init()
    {
        // The guard keeps the close listener from being added a second time if Init runs again.
        if (inited)
        {
            return;
        }
        inited = true;
        closeButton = base.transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);
        buyButton = base.transform.FindChildRecursive("BuyButton").GetComponent<Button>();
        buyText = buyButton.GetComponentInChildren<Text>();
        descText = base.transform.FindChildRecursive("DescText").GetComponent<Text>();
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        // paras[0] must be the mode string, and "ShowBuyEquip" also needs a uint equipment id in
        // paras[1]. Any other string leaves the window's content as it was.
        if ((string)paras[0] == "ShowBuyEquip")
        {
            ShowBuyEquip((uint)paras[1]);
        }
        else if ((string)paras[0] == "ShowBuyCoin")
        {
            ShowBuyCoin();
        }

    }

    private void ShowBuyEquip(uint equipId)
    {
        gameObject.SetActive(true);
        this.equipId = equipId;

        Equipment equipment = EquipManager.Instance.GetEquipment(equipId);

        // The shown count is the upgrade card cost minus the owned fragments; for example, a cost
        // of 50 with 30 fragments shows 20.
        descText.text = string.Format((string)TextManager.Instance["TXT_01025"], equipment.GetUpCardCost() - equipment.fragmentCount);
        buyText.text = (string)TextManager.Instance["TXT_00132"];

        transform.SetAsLastSibling();

        // Clearing first stops listeners from an earlier opening from stacking up on the button.
        buyButton.onClick.RemoveAllListeners();
        buyButton.onClick.AddListener(() =>
        {
            CloseWindow();

            // Epic equipment opens the chest store on item 30201, and every other rarity uses
            // 30301.
            int itemId = (equipment.rarity == Rarity.EPIC) ? 30201 : 30301;
            ViewManager.Instance.OpenView("Store/NewStoreView", StorePart.ChestStore, true, itemId);
        });

    }

    private void ShowBuyCoin()
    {
        descText.text = (string)TextManager.Instance["TXT_00175"];
        buyText.text = (string)TextManager.Instance["TXT_00132"];

        transform.SetAsLastSibling();

        buyButton.onClick.RemoveAllListeners();
        buyButton.onClick.AddListener(() =>
        {
            CloseWindow();
            ViewManager.Instance.OpenView("Store/NewStoreView", StorePart.GemAndCoinStore, true);
        });
    }
}
