/*
 * Shows another club passed as the first open parameter. OnOpen hooks the close button and sets
 * the club name, then adds the club panel and one row per member numbered from 1, with no
 * invitation row and no later updates.
 */
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Another club, from an OtherClubDataMsg: the club's panel (VC_ClubFirstItem) and a row per
/// member (VC_ClubSecondItem).
/// </summary>
public class Win_OtherClubPart : UIWindowBase
{
    private Text clubNameText;
    private Transform memberContent;
    private Button closeButton;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        clubNameText = transform.FindChildRecursive("ClubNameText").GetComponent<Text>();
        memberContent = transform.FindChildRecursive("MemberContent");
        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.CloseWindow("Club/Win_OtherClubPart");
        });
        // The first parameter must be an OtherClubDataMsg with its club set; another type throws
        // on the cast, and a missing club throws on the next line.
        OtherClubDataMsg club = (OtherClubDataMsg)paras[0];
        clubNameText.text = club.Club.ClubName;
        VC_ClubFirstItem first = Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_ClubFirstItem>(memberContent);
        first.SetClubInfo(club.Club);
        for (int i = 0; i < club.Members.Count; i++)
        {
            VC_ClubSecondItem member = Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_ClubSecondItem>(memberContent);
            member.SetClubMemberInfo(club.Members[i], i + 1);
        }
    }
}
