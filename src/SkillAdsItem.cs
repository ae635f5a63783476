/*
 * Each time this ad entry is enabled, its play button is set to show a rewarded video and then
 * request the skill-ad reward. The entry shows its text while ad views remain and hides itself
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillAdsItem : MonoBehaviour
{
    Button playButton;
    Text descText;
    void OnEnable()
    {
        playButton = transform.FindChildRecursive("PlayButton", false).GetComponent<Button>();
        // Old listeners are removed first, so enabling the entry again does not stack click
        // handlers.
        playButton.onClick.RemoveAllListeners();
        playButton.onClick.AddListener(() =>
        
        {
            //播放激励广告
            Singleton<AdsManager>.Instance.WatchVideo(() => { Singleton<AdsManager>.Instance.RequestAdsReward(AdsManager.SkillAdsId); }, null, null, 10000L);
        });
        descText = transform.FindChildRecursive("DescText", false).GetComponent<Text>();
        if (Singleton<AdsManager>.Instance.GetAdsRemainCount(AdsManager.SkillAdsId) > 0)
        {
            playButton.interactable = true;
            descText.text = (string)Singleton<TextManager>.Instance["TXT_01006"];
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

}
