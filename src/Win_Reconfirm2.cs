/*
 * Confirmation dialog for a refresh that costs diamonds, opened when it is not the player's daily
 * first refresh. It shows diamondNeed as the price. Confirm compares that price with the player's
 * diamond count: too few closes this dialog and opens the gem and coin shop, otherwise ChangeTask
 * is sent with a loading window. Like the plain dialog, it closes itself and the loading window on
 * the OpChangeTask reply.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class Win_Reconfirm2 : UIWindowBase
{
    private int diamondNeed = 10;   //刷新需要10个钻石
    private Text titleText;
    private Text diamondText;
    private Button ensureButton;
    private Button closeButton;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        int taskIndex = 0;
        string taskTitle = null;
        if (paras.Length > 0)
        {
            taskTitle = paras[0].ToString();
            taskIndex = int.Parse(paras[1].ToString());
        }
        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        diamondText = transform.FindChildRecursive("DiamondText").GetComponent<Text>();
        ensureButton = transform.FindChildRecursive("EnsureButton").GetComponent<Button>();
        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();

        titleText.text = string.Format((string)TextManager.Instance[TipTextType.TXT_00889], taskTitle);
        diamondText.text = diamondNeed.ToString();

        closeButton.onClick.AddListener(() =>
        {
            ViewManager.Instance.CloseWindow("TaskReward/Win_Reconfirm2");
        });

        ensureButton.onClick.AddListener(() =>
        {
            // The check is against the client's cached player data, and no diamonds are deducted
            // here. With a price of 10, a balance of 9 goes to the shop and 10 sends the request.
            if(DataCenter.Instance.MyPlayerMsg.BasicData.Diamond < diamondNeed)
            {
                ViewManager.Instance.CloseWindow("TaskReward/Win_Reconfirm2");
                ViewManager.Instance.OpenWindow("Club/Win_SkipShop",false,TextManager.Instance[TipTextType.TXT_00099], StorePart.GemAndCoinStore,true);
            }
            else
            {
                ChangeTask msg = new ChangeTask();
                msg.ChangedIndex = taskIndex;
                Game.Instance.SendExternalMsg(msg);
                //开启等待操作界面
                ViewManager.Instance.OpenWindow("Win_CircleLoading", false);
            }
        });
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpChangeTask:
                ViewManager.Instance.CloseWindow("Win_CircleLoading");
                CloseWindow();
                break;
        }
    }
}
