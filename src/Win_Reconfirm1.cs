/*
 * Confirmation dialog for refreshing one task, opened by VC_Task with the task's title and slot
 * index. Confirm sends ChangeTask for that slot and opens a loading window. When the OpChangeTask
 * reply reaches ReciveMessage, both the loading window and this dialog close. Cancel and close
 * only close the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class Win_Reconfirm1 : UIWindowBase
{
    private Text titleText;
    private Text tipText;
    private Text cancelText;
    private Text ensureText;
    private Button cancleButton;
    private Button ensureButton;
    private Button closeButton;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        int taskIndex = 0;
        string taskTitle = null;
        // Expects the title and then the index, as VC_Task passes them. With no paras, the title
        // is null and the index is 0.
        if (paras.Length > 0)
        {
            taskTitle = paras[0].ToString();
            taskIndex = int.Parse(paras[1].ToString());
        }

        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        tipText = transform.FindChildRecursive("TipText").GetComponent<Text>();
        cancelText = transform.FindChildRecursive("CancelText").GetComponent<Text>();
        ensureText = transform.FindChildRecursive("EnsureText").GetComponent<Text>();
        cancleButton = transform.FindChildRecursive("CancelButton").GetComponent<Button>();
        ensureButton = transform.FindChildRecursive("EnsureButton").GetComponent<Button>();
        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();

        // The title template takes the task title as {0}.
        titleText.text = string.Format((string)TextManager.Instance[TipTextType.TXT_00889], taskTitle);
        tipText.text = TextManager.Instance[TipTextType.TXT_00890];
        cancelText.text = TextManager.Instance[TipTextType.TXT_00357];
        ensureText.text = TextManager.Instance[TipTextType.TXT_00356];

        cancleButton.onClick.AddListener(() =>
        {
            ViewManager.Instance.CloseWindow("TaskReward/Win_Reconfirm1");
        });

        closeButton.onClick.AddListener(() =>
        {
            ViewManager.Instance.CloseWindow("TaskReward/Win_Reconfirm1");
        });

        ensureButton.onClick.AddListener(() =>
        {
            // The window stays open behind the loading window until the server's OpChangeTask
            // reply arrives.
            ChangeTask msg = new ChangeTask();
            msg.ChangedIndex = taskIndex;
            Game.Instance.SendExternalMsg(msg);
            //开启等待操作界面
            ViewManager.Instance.OpenWindow("Win_CircleLoading", false);
        });
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            // The loading window is closed before this dialog, so neither one is left open after
            // the refresh completes.
            case OPCODE_GAME.OpChangeTask:
                ViewManager.Instance.CloseWindow("Win_CircleLoading");
                CloseWindow();
                break;
        }
    }
}
