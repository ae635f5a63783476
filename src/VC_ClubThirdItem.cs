/*
 * A club panel item whose invite button opens the world chat window, passing the player's club
 * details so an invite can be posted there.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using SGF;

public class VC_ClubThirdItem : ViewComponetBase
{
    private Button inviteButton;
    private Text  inviteText;

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);

        inviteButton = transform.FindChildRecursive("InviteButton").GetComponent<Button>();
        inviteText = transform.FindChildRecursive("InviteText").GetComponent<Text>();
        inviteText.text = Singleton<TextManager>.Instance["TXT_00426"];

        // The club fields are read from DataCenter when the button is clicked, so later changes to
        // the name, flags or nation are included. The order of the array elements matters to the
        // chat window.
        inviteButton.onClick.AddListener(() =>
        {
            ViewManager.Instance.OpenWindow("Chat/Win_Chat", false, new object[]{ChatType.World,
            Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName,
            Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubId,
            Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1,
            Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2,
            Singleton<DataCenter>.Instance.myClubDataMsg.Club.Nation,
            Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1Color,
            Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2Color,});
        });
    }

}
