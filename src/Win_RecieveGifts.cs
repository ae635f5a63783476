/*
 * Lists received gifts in a grid sized by how many there are and runs an optional callback when OK
 * is pressed. The static setleftPos flag moves the background to LeftPos for the next open only.
 * On close it dispatches guide-step messages where the guide level matches, and in every case it
 * sends MsgPlayCloseAni, which Win_Cartas handles by closing itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Pk2Proto;

public class Win_RecieveGifts : UIWindowBase
{
    private Text titleText;
    private Transform content;
    private Button OKButton;
    private Text OKText;
    private GameObject letterGift;
    /// <summary>
    /// Callback taken from paras[1]; it runs after this window closes on OK.
    /// </summary>
    private Action clickFun;
    private Transform leftPos;
    /// <summary>
    /// One-shot flag set from outside and cleared after use, so only the next open is moved.
    /// </summary>
    public static bool setleftPos = false;

    private RectTransform bgTransform;

    private GridLayoutGroup grid;
    private float fourWith = 1300;
    private float fourHight = 600;
    private float fiveWith = 1000;

    private float fiveHight = 850;

    private float threeWith = 1000;

    private float threeHight = 600;
    public Win_RecieveGifts()
    {
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Singleton<SoundsManger>.Instance.Play(SoundID.Unlockability, false);
        leftPos = transform.FindChildRecursive("LeftPos");
        if (setleftPos)
        {
            transform.FindChildRecursive("BG").position = leftPos.position;
            setleftPos = false;
        }
        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        content = transform.FindChildRecursive("Content");
        OKButton = transform.FindChildRecursive("OKButton").GetComponent<Button>();
        OKText = transform.FindChildRecursive("OKText").GetComponent<Text>();
        titleText.text = TextManager.Instance["TXT_00528"];

        OKText.text = TextManager.Instance["TXT_00116"];

        letterGift = transform.FindChildRecursive("LetterGift").gameObject;
        bgTransform = transform.FindChildRecursive("BG").GetComponent<RectTransform>();
        grid = transform.FindChildRecursive("Content").GetComponent<GridLayoutGroup>();
        // paras[0] must be the gift list; paras[1] is read whenever paras is non-empty, so callers
        // pass at least two entries, with null meaning no callback.
        if (paras.Length > 0)
        {
            List<VC_GiftItem> giftItemList = (List<VC_GiftItem>)paras[0];
            // Counts 1 to 3 use 1000x600 with 3 columns, 4 uses 1300x600 with 4 columns, and 5 to
            // 6 use 1000x850 with 3 columns. So 5 gifts lay out as rows of 3 and 2; other counts
            // keep the prefab's size and column count.
            switch (giftItemList.Count)
            {
                case 1:
                case 2:
                case 3:
                    bgTransform.sizeDelta = new Vector2(threeWith, threeHight);
                    grid.constraintCount = 3;
                    break;
                case 4:
                    bgTransform.sizeDelta = new Vector2(fourWith, fourHight);
                    grid.constraintCount = 4;
                    break;
                case 5:
                case 6:
                    bgTransform.sizeDelta = new Vector2(fiveWith, fiveHight);
                    grid.constraintCount = 3;
                    break;
            }
            for (int i = 0; i < giftItemList.Count; i++)
            {
                GameObject item = GameObject.Instantiate(letterGift);
                item.transform.SetParent(content);
                item.transform.localScale = Vector3.one;
                // Z is zeroed so the clones sit in the canvas plane after reparenting.
                item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
                item.GetComponent<CartasGift>().Intial();
                item.GetComponent<CartasGift>().SetCartasGiftInfo(giftItemList[i]);
            }
            if (paras[1] != null)
            {
                clickFun = (Action)paras[1];
            }
        }

        letterGift.gameObject.SetActive(false);

        // Clearing first keeps reopened windows from stacking several OK handlers.
        OKButton.onClick.RemoveAllListeners();
        OKButton.onClick.AddListener((() =>
        {
            // The window closes before the callback runs; from Win_Cartas, that callback opens the
            // next chest window.
            Singleton<ViewManager>.Instance.CloseWindow("Cartas/Win_RecieveGifts");
            if (clickFun != null)
            {
                clickFun();
            }
        }));
    }
    public override void OnClose()
    {
        base.OnClose();
        if (Archive.GetGuidLevel() == GuidLevel.RecieveCartasSkill)
        {
            Pk2Proto.ClientInnerMsg message = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgResieveCartasSkill);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(message);
        }
        if (Archive.GetGuidLevel() == GuidLevel.CartasDiamod)
        {
            Pk2Proto.ClientInnerMsg message = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgCartasDiamond);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(message);
        }
        Pk2Proto.ClientInnerMsg message1 = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgPlayCloseAni);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(message1);
    }
}
