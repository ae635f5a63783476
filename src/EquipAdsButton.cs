/*
 * Binds the equip ad button each time it is enabled. A click plays a rewarded ad through
 * AdsManager, and on success requests the equip reward from the server. The button hides itself
 * when the slot has no views left.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipAdsButton : MonoBehaviour
{
    private Button playButton;
    private Text descText;

    private void OnEnable()
    {
        Show();
    }

    public void Show()
    {
        playButton = transform.GetComponent<Button>();
        // Listeners are cleared first so that repeated enables do not stack click handlers.
        playButton.onClick.RemoveAllListeners();
        playButton.onClick.AddListener(() =>
        {
            Singleton<AdsManager>.Instance.WatchVideo(() =>
            {
                Singleton<AdsManager>.Instance.RequestAdsReward(AdsManager.EquipAdsId);
            }, null, null);
        });

        descText = transform.FindChildRecursive("DescText").GetComponent<Text>();
        if (Singleton<AdsManager>.Instance.GetAdsRemainCount(AdsManager.EquipAdsId) > 0)
        {
            playButton.interactable = true;
            descText.text = Singleton<TextManager>.Instance["TXT_01009"];
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
