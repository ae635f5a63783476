/*
 * A chest store tab that shows or hides itself by matching the selected store part, and sends an
 * equipment purchase request when the player has enough diamonds.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class ChestStore1 : ViewComponetBase, IStoreView
{
    RectTransform content;
    public const string ORDINARY_GOOD_PATH = "UIPrefab/Viewcomponet/VC_OrdinaryGood";
    // Use this for initialization
  
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
    }
    StorePart part;
    public void SetParams(StorePart part)
    {
        this.part = part;
    }

    /// <summary>
    /// Only the id goes into the BuyEquip message. The cost is checked here against the diamond
    /// balance, so a cost equal to the balance passes and a shortfall sends nothing.
    /// </summary>
    public void BuyEquip(uint id,int cost)
    {
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= cost)
        {
            Pk2Proto.BuyEquip buyEquip = new Pk2Proto.BuyEquip();
            buyEquip.Id = id;
            Singleton<Game>.Instance.SendExternalMsg(buyEquip);
        }else
        {
            
        }
    }
    public void OnOtherShow(StorePart part)
    {
        if (this.part == part)
        {
            gameObject.SetActive(true);
        }else
        {
            gameObject.SetActive(false);
        }
    }
}
