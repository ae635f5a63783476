/*
 * A confirm window for a mail with an attachment. OnOpen expects paras[0] as the mail id and
 * paras[1] as an Action<int> callback. The delete and get buttons each act on the mail, set op to
 * 1 and close. OnClose then hands op to the callback, so any other way of closing reports 0.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;


public class VC_ToolTipAttachment : UIWindowBase
{

    private Button deleteAttachmentBtn;         //删除附件消息提示
    private Button getAttachmentBtn;          //保存领取附件按钮

    private Text attachmentText;
    private Text deleteText;
    private Text savegetAttachmentText;
    private uint emailId;

    /// <summary>
    /// 0为关闭
    /// 1为删除或保存
    /// </summary>
    private int op;
    System.Action<int> onFinishAction;

    private void Init()
    {
        // The cbl flag keeps the lookups and listeners from being set up again when the window
        // reopens.
        if (cbl)
        {
            return;
        }

        cbl = true;

        deleteAttachmentBtn = transform.FindChildRecursive("deleteAttachmentBtn").GetComponent<Button>();
        attachmentText = transform.FindChildRecursive("toolTipAttachmentText").GetComponent<Text>();
        savegetAttachmentText = transform.FindChildRecursive("savegetAttachmentText").GetComponent<Text>();
        getAttachmentBtn = transform.FindChildRecursive("getAttachmentBtn").GetComponent<Button>();
        deleteAttachmentBtn.onClick.RemoveAllListeners();
        deleteAttachmentBtn.onClick.AddListener(OnDeletTooltipAttachmentClick);
        getAttachmentBtn.onClick.RemoveAllListeners();
        getAttachmentBtn.onClick.AddListener(OnGetAttachmentClick);
        deleteText = transform.FindChildRecursive("deleteText").GetComponent<Text>();
    }


    private void OnDeletTooltipAttachmentClick()
    {
        EmailManager.Instance.DeleteEmail(emailId);
        // op is set before CloseWindow so the value is already in place when OnClose reports it.
        op = 1;
        CloseWindow();
    }
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Init();
        // paras[0] must be a boxed uint exactly, since unboxing a boxed int as uint throws. Also,
        // if paras[1] is not an Action<int>, the as cast yields null.
        this.Show((uint)paras[0], paras[1] as System.Action<int>);
    }
    private void Show(uint emailId, System.Action<int> onFinishAction)
    {
        // op is reset on every open, so a reused window reports 0 unless a button is pressed this
        // time.
        op = 0;
        this.emailId = emailId;
        this.onFinishAction = onFinishAction;
        string deletText = (string)TextManager.Instance["TXT_00171"];
        deleteText.text = "" + deletText;
        string getText = (string)TextManager.Instance["TXT_00172"];
        savegetAttachmentText.text = "" + getText;
        string findAttachmentText = (string)TextManager.Instance["TXT_00176"];
        attachmentText.text = "" + findAttachmentText;
    }

    public override void OnClose()
    {
        base.OnClose();
        // If the callback is null, as after a failed cast in OnOpen, this call throws a
        // NullReferenceException.
        onFinishAction.Invoke(op);

    }


    private void OnGetAttachmentClick()
    {
        EmailManager.Instance.GetAttachment(emailId);
        op = 1;
        CloseWindow();
    }
}
