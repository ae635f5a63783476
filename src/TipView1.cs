/*
 * Configures a reusable store confirm dialog for two cases: a go-buy-gem prompt and a refresh
 * prompt. Awake caches the texts, the buttons and the scene's StoreView, and the close button only
 * hides the dialog. SetParams fills the texts for the given type and rebinds the confirm button.
 * When pressed, it runs a non-null handler, updates the store menu for the given part, and then
 * hides the dialog.
 */
using Pk2Proto;
using System;
using UnityEngine;
using UnityEngine.UI;

public class TipView1 : MonoBehaviour
{
    private StoreView storeView;
    private Text Title;
    private Text Tip;
    private Button Sure;
    private Text ButtonText;
    private Button Close;
    private void Awake()
    {
        storeView = FindObjectOfType<StoreView>();
        Title = transform.FindChildRecursive("Title").GetComponent<Text>();
        Tip = transform.FindChildRecursive("Tip").GetComponent<Text>();
        Sure = transform.FindChildRecursive("ConfirmBtn").GetComponent<Button>();
        ButtonText = Sure.transform.FindChildRecursive("Text").GetComponent<Text>();
        Close = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        Close.onClick.AddListener(() => { transform.gameObject.SetActive(false); });
    }

    public void SetParams(TipType type, StorePart part, Action handler)
    {
        switch (type)
        {
            case TipType.GoBuyGem:
                // The gem prompt has no title and Refresh turns it back on, because the same
                // instance can be reused for either type.
                Title.gameObject.SetActive(false);
                Tip.text = TextManager.Instance["TXT_00286"];
                ButtonText.text = TextManager.Instance["TXT_00289"];
                break;
            case TipType.Refresh:
                Title.gameObject.SetActive(true);
                Title.text = TextManager.Instance["TXT_00287"];
                Tip.text = TextManager.Instance["TXT_00288"];
                ButtonText.text = TextManager.Instance["TXT_00290"];
                break;
        }
        // Clearing first stops a reused dialog from also firing the handlers bound by earlier
        // SetParams calls.
        Sure.onClick.RemoveAllListeners();
        Sure.onClick.AddListener(() =>
        {
            switch (type)
            {
                case TipType.GoBuyGem:
                    if (handler!=null)
                    { 
                    handler();
                        storeView.UpdataMenu(part);
                    }
                    transform.gameObject.SetActive(false);
                    break;
                case TipType.Refresh:
                    if (handler != null)
                    {
                        handler();
                        storeView.UpdataMenu(part);
                    }
                    transform.gameObject.SetActive(false);
                    break;
            }
        });
    }
}
