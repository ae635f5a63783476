/*
 * Confirms an action on a club member and sends the matching request when confirmed. OnOpen stores
 * the message, member state, user id and name from paras and binds the buttons. ClickFun maps the
 * stored state to a kick or job-position message, then closes this window and the member info
 * window.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Win_SecondConfirmWindow : UIWindowBase
{
    private Text secConfirmText;
    private Text confirmBtnText;
    private Text cancleBtnText;
    private Button confirmBtn;
    private Button cancleBtn;
    private MemberState memberState;
    private int userId = 0;
    private string userName = null;
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        string secMsg = string.Empty;
        // With an empty paras the message stays empty and the state, id and name keep their
        // earlier values; otherwise all four entries must be present.
        if (paras.Length > 0)
        {
            secMsg = paras[0].ToString();
            memberState = (MemberState)paras[1];
            // The id is parsed from its string form, so any paras[2] whose ToString yields an
            // integer works.
            userId = int.Parse(paras[2].ToString());
            userName = paras[3].ToString();
        }
        secConfirmText = transform.FindChildRecursive("SecConfirmText").GetComponent <Text>();
        confirmBtnText = transform.FindChildRecursive("ConfirmBtnText").GetComponent <Text>();
        cancleBtnText = transform.FindChildRecursive("CancleBtnText").GetComponent <Text>();
        confirmBtn = transform.FindChildRecursive("ConfirmBtn").GetComponent <Button>();
        cancleBtn = transform.FindChildRecursive("CancleBtn").GetComponent <Button>();
        secConfirmText.text = secMsg;
        confirmBtnText.text = Singleton <TextManager>.Instance["TXT_00173"];
        cancleBtnText.text = Singleton <TextManager>.Instance["TXT_00357"];
        cancleBtn.onClick.AddListener(delegate
        {
                Singleton <ViewManager>.Instance.CloseWindow("Club/Win_SecondConfirmWindow");
        }
        );        
        confirmBtn.onClick.AddListener(ClickFun);
    }
    public void ClickFun()
    {
        // Fire sends a kick request; Degradation, Update and Transfer send a job change to
        // NormalMember, ViceCdr and Cdr; any other state sends nothing but still closes both
        // windows.
        switch (memberState)
        {
            case MemberState.Fire:
                Pk2Proto.KickOutClubMemberMsg kickClubMemberMsg = new Pk2Proto.KickOutClubMemberMsg();
                kickClubMemberMsg.UserId = (uint)userId;
                kickClubMemberMsg.SysMsg = new Pk2Proto.ClubChatSysMsg();
                kickClubMemberMsg.SysMsg.TargetName = userName;
                Singleton <Game>.Instance.SendExternalMsg(kickClubMemberMsg);
            break;
            case MemberState.Degradation:
                SendChangeJobPosMsg(Pk2Proto.ClubJobPos.NormalMember);
            break;
            case MemberState.Update:
                SendChangeJobPosMsg(Pk2Proto.ClubJobPos.ViceCdr);
            break;
            case MemberState.Transfer:
                SendChangeJobPosMsg(Pk2Proto.ClubJobPos.Cdr);
            break;
        }
        Singleton <ViewManager>.Instance.CloseWindow("Club/Win_SecondConfirmWindow");
        Singleton <ViewManager>.Instance.CloseWindow("Club/Win_ClubMemberInfo") ;
    }
    /// <summary>
    /// Like the kick request, each job change carries the id cast to uint and a ClubChatSysMsg
    /// whose TargetName is the stored user name.
    /// </summary>
    public void SendChangeJobPosMsg(Pk2Proto.ClubJobPos pos)
    {
        Pk2Proto.ClubChangeJobPos changeJobPosMsg = new Pk2Proto.ClubChangeJobPos();
        changeJobPosMsg.JobPos = pos;
        changeJobPosMsg.UserId = (uint)userId;
        changeJobPosMsg.SysMsg = new Pk2Proto.ClubChatSysMsg();
        changeJobPosMsg.SysMsg.TargetName = userName;
        Singleton <Game>.Instance.SendExternalMsg(changeJobPosMsg);
    }
}
