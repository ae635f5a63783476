/*
 * Shows the player's own club from the club message kept in DataCenter. OnOpen finds the name text
 * and member container, then ShowClub clears the container and adds the club panel, one row per
 * member numbered from 1, and the invitation row last. A club update message runs ShowClub again,
 * and a player-detail reply opens the member window.
 */
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's own club in the club view: the club's panel (VC_ClubFirstItem), a row per member
/// (VC_ClubSecondItem) and the invitation row (VC_ClubThirdItem), built again when the club data
/// changes. A tapped member's details open the member window.
/// </summary>
public class Win_MyClubPart : UIWindowBase
{
    private Text clubNameText;
    private Transform memberContent;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        clubNameText = transform.FindChildRecursive("ClubNameText").GetComponent<Text>();
        memberContent = transform.FindChildRecursive("MemberContent");
        ShowClub();
    }

    private void ShowClub()
    {
        MyClubDataMsg myClub = Singleton<DataCenter>.Instance.myClubDataMsg;
        // With no club data held, or a message without a club, ShowClub returns early and leaves
        // the earlier list as it was.
        if (myClub == null || myClub.Club == null)
        {
            return;
        }
        // Destroy only takes effect at the end of the frame, so the old rows are still children
        // while the new ones are added after them.
        for (int i = memberContent.childCount - 1; i >= 0; i--)
        {
            Destroy(memberContent.GetChild(i).gameObject);
        }
        clubNameText.text = myClub.Club.ClubName;
        VC_ClubFirstItem first = Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_ClubFirstItem>(memberContent);
        first.SetClubInfo(myClub.Club);
        for (int i = 0; i < myClub.Members.Count; i++)
        {
            VC_ClubSecondItem member = Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_ClubSecondItem>(memberContent);
            member.SetClubMemberInfo(myClub.Members[i], i + 1);
        }
        Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_ClubThirdItem>(memberContent);
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgMyClub:
                ShowClub();
                break;
            case OPCODE_GAME.OpPlayerDetailtedInfo:
                // While the member window is open, further detail replies are dropped rather than
                // shown in it.
                if (!Singleton<ViewManager>.Instance.IsWindowOpen("Club/Win_ClubMemberInfo"))
                {
                    Singleton<ViewManager>.Instance.OpenWindow("Club/Win_ClubMemberInfo", false, message as PlayerDetailedInfoMsg);
                }
                break;
        }
    }

    public override bool EnabledBlock
    {
        get
        {
            return false;
        }
    }
}
