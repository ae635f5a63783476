/*
 * Sets up the store's remove-ads entry. SetParams loads its sprites and texts, uses the end button
 * sprite after a recharge, and attaches a click handler. For a player who has recharged, a click
 * drops the first gem pack, marks removal as chosen, shows a 30-diamond gift window, reports
 * removal to the server and destroys the entry.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using System.Collections.Generic;


public class RemoveAds : MonoBehaviour {

    const string ADS_BG_PATH = "UI/Store/block_ad";
    const string BUTTON_BG_FIRST = "UI/Common/Button02";
    const string BUTTON_BG_END = "UI/Common/button_dailyreward";
    bool inited = false;


    Image bg_image;
    Image Button_Image;
    Button m_button;
    Text titleNameText;
    Text geticonText;



    int a;


    void Start () {
		
	}
	void Update () {
		
	}
    /// <summary>
    /// This looks up the child images, texts and the button by name on each call from SetParams.
    /// </summary>
    void Init() {
        if (!inited) {
            bg_image = transform.FindChildRecursive("bg").GetComponent<Image>();
            Button_Image = transform.FindChildRecursive("GetbuttonIcon").GetComponent<Image>();
            m_button = transform.GetComponent<Button>();
            titleNameText = transform.FindChildRecursive("gettext").GetComponent<Text>();
            geticonText = transform.FindChildRecursive("titlename").GetComponent<Text>();
        }    
    } 
    public void SetParams() {

        Init();
        bg_image.sprite = ResourceManager.Instance.Load<Sprite>(ADS_BG_PATH);
        Button_Image.sprite = ResourceManager.Instance.Load<Sprite>(BUTTON_BG_FIRST);
        // A completed recharge or tempfirstrecharge swaps the sprite, but the click handler below
        // checks HaveRecharge alone.
        if (StoreManager.Instance.HaveRecharge || StoreManager.Instance.tempfirstrecharge)
        {
            a = 1;
            Button_Image.sprite = ResourceManager.Instance.Load<Sprite>(BUTTON_BG_END);
        } 
        titleNameText.text = Singleton<TextManager>.Instance["TXT_00172"];
        geticonText.text = Singleton<TextManager>.Instance["TXT_01054"];
        m_button.onClick.AddListener(() => {
        transform.GetComponent<Animator>().SetBool("animblock", false);
           if (StoreManager.Instance.HaveRecharge)
           {
            // This expects the remove-ads pack to be first in GemPacks, and the list must be
            // non-empty.
            StoreManager.Instance.gemStoreData.GemPacks.RemoveAt(0);
            StoreManager.Instance.removeadschoice = true;
            List<VC_GiftItem> list = new List<VC_GiftItem>()
                    {
                        new VC_GiftItem(ECSIndexHelper.Instance.GetDiamondGlobalId(), 30, ECSIndexes.Types.IndexType.Diamond)
                    };
                    Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, list, null);
                    RemoveAdsReward remSetting = new RemoveAdsReward();
                    remSetting.Playerid = DataCenter.Instance.MyPlayerMsg.BasicData.Id;
                    remSetting.Removeadscard = true;
                    Game.Instance.SendExternalMsg(remSetting);
                    Object.Destroy(gameObject);
           }
       
        });
    }
    //动画返回函数
    public void AnimationBackToStart() {
        // This only sets the Animator flag back to true; the click handler clears it.
        gameObject.GetComponent<Animator>().SetBool("animblock", true);
        Debug.Log("2222");
    }
}
