/*
 * Handles a click on the remove-ads card, which clears the Animator flag. After a completed
 * recharge it removes the first gem pack and marks removal as chosen. It then reports removal to
 * the server and destroys the card, with no gift window.
 */
using UnityEngine;
using Pk2Proto;
using UnityEngine.UI;

public class RemoveAdsCard : MonoBehaviour {
    GameObject mGameObject;
	void Start () {
        // Both buttononclick and AnimationBackToStart use this cached object, so they rely on
        // Start having run.
        mGameObject = gameObject;
        gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            buttononclick();
        });
    }
	

	void Update () {
		
	}
    public void buttononclick() {
        // The flag is cleared on every click, whether or not the player has recharged.
        mGameObject.GetComponent<Animator>().SetBool("animblock", false);
        if (StoreManager.Instance.HaveRecharge)
        {
            Debug.Log("111");
            StoreManager.Instance.gemStoreData.GemPacks.RemoveAt(0);
            StoreManager.Instance.removeadschoice = true;
            RemoveAdsReward remSetting = new RemoveAdsReward();
            remSetting.Playerid = DataCenter.Instance.MyPlayerMsg.BasicData.Id;
            remSetting.Removeadscard = true;
            Game.Instance.SendExternalMsg(remSetting);
            Object.Destroy(mGameObject);
        }
    }
    //动画返回函数
    public void AnimationBackToStart() {
        mGameObject.gameObject.GetComponent<Animator>().SetBool("animblock", true);
        Debug.Log("2222");
    }
}
