using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The club view of a player without a club: the joinable clubs that DataCenter keeps from the
/// last NextCanJoinClubsMsg, one VC_ClubItem each, and the way to create a club. Once the player's
/// own club arrives (a join or an accepted request), the club view opens.
/// </summary>
public class VC_JoinClubView : ViewComponetBase
{
    private Transform clubContent;
    private Button createClubButton;
    private Button backButton;

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        clubContent = transform.FindChildRecursive("ClubContent");
        createClubButton = transform.FindChildRecursive("CreateClubButton").GetComponent<Button>();
        createClubButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.SwitchView("Club/CreatClubView");
        });
        backButton = transform.FindChildRecursive("BackButton").GetComponent<Button>();
        backButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
        });
        NextCanJoinClubsMsg clubs = Singleton<DataCenter>.Instance.nextCanJoinClubsMsg;
        if (clubs != null)
        {
            for (int i = 0; i < clubs.Clubs.Count; i++)
            {
                VC_ClubItem item = Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_ClubItem>(clubContent);
                item.setClubInfo(clubs.Clubs[i]);
            }
        }
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        if (message.OpCode() == OPCODE_GAME.MsgMyClub)
        {
            ClubState state = Singleton<DataCenter>.Instance.myClubDataMsg.State;
            if (state == ClubState.FirstJoin || state == ClubState.HaveClub)
            {
                Singleton<ViewManager>.Instance.SwitchView("Club/ClubView", false);
            }
        }
    }
}
