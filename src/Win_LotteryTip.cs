/*
 * Popup shown over the lottery turntable when a draw cannot proceed or a video tip is needed. It
 * initializes lazily on the first SetParams or WatchVideoTip call. It then finds the turntable by
 * tag and caches its text and button widgets. Each action it wires hides the popup and resets the
 * turntable round.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Win_LotteryTip : MonoBehaviour
{
    private Text tipText;
    private Text btnText;
    private Button sureButton;
    private Button closeButton;
    private bool isInited = false;

    TurntableController myController;

    private void Intail()
    {
        isInited = true;
        // Needs a GameObject tagged "Turntable" at first use; the reference is kept afterwards.
        myController = GameObject.FindGameObjectWithTag("Turntable").GetComponent<TurntableController>();
        Transform tipTextTransform = CoordinateSysExt.FindChildRecursive(transform, "TipText");
        tipText = tipTextTransform.GetComponent<Text>();

        Transform sureButtonTransform = CoordinateSysExt.FindChildRecursive(transform, "SureButton");
        sureButton = sureButtonTransform.GetComponent<Button>();
        Transform btnTextTransform = CoordinateSysExt.FindChildRecursive(sureButton.transform, "Text");
        btnText = btnTextTransform.GetComponent<Text>();

        Transform closeButtonTransform = CoordinateSysExt.FindChildRecursive(transform, "CloseButton");
        closeButton = closeButtonTransform.GetComponent<Button>();
    }

    public void SetParams(LotteryType type,Action funcAction = null)
    {
        if (!isInited)
            Intail();
        if (type == LotteryType.Daimond)
        {
            tipText.text = Singleton<TextManager>.Instance["TXT_00099"];//钻石不足，请先购买钻石
            btnText.text = Singleton<TextManager>.Instance["TXT_00132"]; // "去充值";
            sureButton.onClick.RemoveAllListeners();
            // The diamond action also hides the turntable, sets GotoStoreView, opens the store and
            // then runs the optional callback.
            sureButton.onClick.AddListener(() =>
            {
                gameObject.SetActive(false);
                myController.RoundReset();
                myController.gameObject.SetActive(false);
                LotteryManager.Instance.GotoStoreView = true;
                Singleton<ViewManager>.Instance.OpenView("Store/NewStoreView",StorePart.GemAndCoinStore,false);
                if(funcAction != null)
                {
                    funcAction();
                }
            });
        }
        // For any type other than Daimond or Ordinary, the text and sure-button action stay as set
        // by the previous call.
        if (type == LotteryType.Ordinary)
        {
            tipText.text = Singleton<TextManager>.Instance["TXT_01016"];//芯片不足100无法抽奖
            btnText.text = Singleton<TextManager>.Instance["TXT_00356"];//"去竞技场";
            sureButton.onClick.RemoveAllListeners();
            sureButton.onClick.AddListener(() =>
            {
                gameObject.SetActive(false);
                myController.RoundReset();
            });
        }

        closeButton.onClick.AddListener(() => {
            gameObject.SetActive(false);
            myController.RoundReset();
        });
    }

    /// <summary>
    /// Shows the given text and leaves the button label unchanged. Both buttons are rewired to
    /// dismiss the popup and reset the round.
    /// </summary>
    public void WatchVideoTip(string showText)
    {
        if (!isInited)
            Intail();
        tipText.text = showText;
        sureButton.onClick.RemoveAllListeners();
        sureButton.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
            myController.RoundReset();
        });
        closeButton.onClick.RemoveAllListeners();
        closeButton.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
            myController.RoundReset();
        });

    }
}
