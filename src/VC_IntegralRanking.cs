/*
 * Shows the integral ranking. On Start it requests a head image for every entry of
 * DataCenter.IntegralDataList, keeps a loading window open until HeadSculpture.Instance.LEqual70
 * is true or 5 seconds pass, then fills the ScrollRectEx with one cell per entry. A MsgClick inner
 * message carrying an "id" value is turned into a PlayerDetailedInfoMsg for that user and sent
 * through Game.Instance.SendExternalMsg.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Pk2Proto;

public class VC_IntegralRanking : ViewComponetBase
{
    ScrollRectEx integralScrollView;
    void Start()
    {
        integralScrollView = transform.GetComponent<ScrollRectEx>();
        StartCoroutine(StartHeadSculpture());
    }

    IEnumerator StartHeadSculpture()
    {
        int length = Singleton<DataCenter>.Instance.IntegralDataList.Count;
        for (int i = 0; i < length; i++)
        {
            IntegralData cellMsg = Singleton<DataCenter>.Instance.IntegralDataList[i];
            HeadSculpture.Instance.RequestHeadSculpture(cellMsg.Appearances);
        }

        Singleton<ViewManager>.Instance.OpenWindow("Win_CircleLoading", false);

        float totalTime = 0.0f;

        while (!HeadSculpture.Instance.LEqual70 && totalTime < 5)
        {
            totalTime += Time.deltaTime;
            yield return null;
        }
        Singleton<ViewManager>.Instance.CloseWindow("Win_CircleLoading");
     
        // The entry count is read again here, after the wait, so the cell count matches the list
        // as it stands at fill time.
        integralScrollView.FillCells(Singleton<DataCenter>.Instance.IntegralDataList.Count);
 
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);

        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgClick:
                ClientInnerMsg innerMsg = message as ClientInnerMsg;
                int id = innerMsg.Get<int>("id");
                PlayerDetailedInfoMsg msg = new PlayerDetailedInfoMsg();
                msg.UserId = (uint)id;
                Game.Instance.SendExternalMsg(msg);
                break;
        }
    }
}
