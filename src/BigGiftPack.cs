/*
 * A store tab for gift packs that shows or hides itself by comparing the selected store part with
 * its own. Init finds its tip text, page text and left and right buttons by child name, and loads
 * the gift item prefab from the resource path.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BigGiftPack : ViewComponetBase, IStoreView
{
  /// <summary>
  /// Resource path that Init loads the gift item prefab from.
  /// </summary>
  public const string VC_GIFT_ITEM_PATH = "UIPrefab/ViewComponet/Store/VC_GiftItem";
    private StorePart part;
    private Text tip;
    private Text pageText;
    private Button leftBtn;
    private Button rightBtn;
    private void Init()
    {
        tip = transform.FindChildRecursive("Tip").GetComponent<Text>();
        pageText = transform.FindChildRecursive("PageText").GetComponent<Text>();
        leftBtn = transform.FindChildRecursive("LeftBtn").GetComponent<Button>(); ;
        rightBtn = transform.FindChildRecursive("RightBtn").GetComponent<Button>(); ;

        giftItemPrefab =ResourceManager.Instance.Load<GameObject>(VC_GIFT_ITEM_PATH);
  }


    List<BigGiftPack> bigGiftPack;

    GameObject giftItemPrefab;

    public void SetParams(StorePart part)
    {
        this.part = part;
    }

    public void OnOtherShow(StorePart part)
    {
        if (this.part == part)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

}
