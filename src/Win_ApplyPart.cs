/*
 * Lists the pending requests to join the club. When the window opens it reads the request list
 * cached in DataCenter and adds one VC_ApplyPlayer row per request. Server replies arrive through
 * ReciveMessage: a failed pass removes that user's request from the cached list and shows a hint
 * window, and a detailed-info reply opens the member info window. Closing the window sends a newly
 * built AllJoinClubRequestsMsg through Game.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class Win_ApplyPart :  UIWindowBase
{
    private Text applyTitleText;
    private Transform applyContent;

    private bool isLoad;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        applyContent = transform.FindChildRecursive("ApplyContent");
        applyTitleText = transform.FindChildRecursive("ApplyTitleText").GetComponent<Text>();
        // The title comes from TextManager by its localized text key.
        applyTitleText.text = TextManager.Instance["TXT_00373"];
        LoadApplayPlayer(DataCenter.Instance.allJoinClubRequestsMsg);
    }

    public void LoadApplayPlayer(AllJoinClubRequestsMsg msg)
    {
        if (msg != null && msg.Requests != null)
        {
            for (int i = 0; i < msg.Requests.Count; i++)
            {
                // Null entries are skipped, so there can be fewer rows than Requests.Count.
                if (msg.Requests[i] != null)
                {
                    VC_ApplyPlayer vc = ViewManager.Instance.AddVCInCurrentView<VC_ApplyPlayer>(applyContent);
                    vc.SetApplyerInfo(msg.Requests[i]);
                }
            }
        }
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);

        if (message.OpCode() == OPCODE_GAME.OpPassJoinClub)
        {
            JoinClubPassMsg msg = message as JoinClubPassMsg;
            if (!msg.Succeeded)
            {
                for (int i = 0; i < DataCenter.Instance.allJoinClubRequestsMsg.Requests.Count; i++)
                {
                    if (msg.UserId == DataCenter.Instance.allJoinClubRequestsMsg.Requests[i].UserId)
                    {                        
                        // This edits the shared list in DataCenter, not the rows on screen.
                        DataCenter.Instance.allJoinClubRequestsMsg.Requests.Remove(DataCenter.Instance.allJoinClubRequestsMsg.Requests[i]);
                    }
                }
                ViewManager.Instance.OpenWindow("Club/Win_Hint", false, TextManager.Instance["TXT_00390"]);
            }
        }

        if (message.OpCode() == OPCODE_GAME.OpPlayerDetailtedInfo)
        {
            PlayerDetailedInfoMsg msg = message as PlayerDetailedInfoMsg;
            //防止先点击同意 再点击查看信息之情况
            if (!ViewManager.Instance.IsWindowOpen("Club/Win_ClubMemberInfo"))
            {
                ViewManager.Instance.OpenWindow("Club/Win_ClubMemberInfo", false, msg, true);
            }
        }
    }

    public override void OnClose()
    {
        base.OnClose();

        AllJoinClubRequestsMsg msg = new AllJoinClubRequestsMsg();
        // The message is sent with default field values, since nothing is set on it before
        // sending.
        Game.Instance.SendExternalMsg(msg);
    }

    //不能屏蔽 防止拉下视图屏蔽
    public override bool EnabledBlock
    {
        get
        {
            return false;
        }
    }

    //屏蔽返回键
    public override bool EscKeyBack
    {
        get
        {
            // Reading this property has a side effect: it switches to the main view first, then
            // returns false.
            ViewManager.Instance.SwitchView("Main/MainView");
            return false;
        }
    }
}
