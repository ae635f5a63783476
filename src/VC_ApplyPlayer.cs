/*
 * SetApplyerInfo looks up the child widgets by name through Initial on every call, fills them from
 * a JoinClubRequestMsg and rewires both buttons. Accepting sends JoinClubPassMsg, removes the
 * request from DataCenter's list and destroys this row. The info button only sends
 * PlayerDetailedInfoMsg.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Row of one request to join the club: the applicant's head, name, flag and fans, a button that
/// lets them in and one that asks for their detailed info.
/// </summary>
public class VC_ApplyPlayer : ViewComponetBase
{
    private RawImage playerIcon;
    private Image nation;
    private Text playerNickName;
    private Text fansText;
    private Button agreeButton;
    private Button playerInfoButton;

    private void Initial()
    {
        playerIcon = transform.FindChildRecursive("PlayerIcon").GetComponent<RawImage>();
        nation = transform.FindChildRecursive("Nation").GetComponent<Image>();
        playerNickName = transform.FindChildRecursive("PlayerNickName").GetComponent<Text>();
        fansText = transform.FindChildRecursive("FansCount").GetComponent<Text>();
        agreeButton = transform.FindChildRecursive("AgreeButton").GetComponent<Button>();
        playerInfoButton = transform.FindChildRecursive("PlayerInfoButton").GetComponent<Button>();
    }

    public void SetApplyerInfo(JoinClubRequestMsg request)
    {
        Initial();
        // The head texture is assigned from a SpritePool callback rather than returned directly.
        Singleton<SpritePool>.Instance.SetHeadIcon(t => { playerIcon.texture = t; }, request.HeadIcon, null);
        playerNickName.text = request.UserName;
        fansText.text = request.CurrentFans.ToString();
        string country = CountryInfo.Instance().ShortToLong(request.Nation);
        // When ShortToLong gives null for the nation code, the "other" flag sprite is used.
        nation.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/" + (country ?? "other"));

        // Listeners are cleared first so that binding the row again does not stack callbacks from
        // an earlier request.
        agreeButton.onClick.RemoveAllListeners();
        agreeButton.onClick.AddListener(() =>
        {
            Singleton<Game>.Instance.SendExternalMsg(new JoinClubPassMsg { UserId = request.UserId, Succeeded = true });
            // The request also leaves the shared list, so a rebuilt list does not show this
            // applicant again.
            DataCenter.Instance.allJoinClubRequestsMsg.Requests.Remove(request);
            Destroy(gameObject);
        });
        playerInfoButton.onClick.RemoveAllListeners();
        playerInfoButton.onClick.AddListener(() =>
        {
            Singleton<Game>.Instance.SendExternalMsg(new PlayerDetailedInfoMsg { UserId = request.UserId });
        });
    }
}
