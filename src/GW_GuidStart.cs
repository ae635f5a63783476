/*
 * Shows the star scoring in the tutorial. Intial takes the slots StartBack1 to StartBack7 and
 * hides child 0 (red) and child 1 (green) of each. A MsgShowStart message carries Success and a
 * 1-based Index: on failure the green child shows for 1.5 seconds, and on success the red child
 * stays visible while the slot's Animator replays TutorialStar from the start.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Google.Protobuf;
using Pk2Proto;

public class GW_GuidStart : WidgetBase
{
    /// <summary>
    /// Only the red list is cleared in Intial, so another call adds seven more green entries; Index
    /// lookups still reach the first seven.
    /// </summary>
    private List<Transform> redCrosstList = new List<Transform>();
    private List<Transform> greenCrossList = new List<Transform>();
    public override void Intial(params object[] paras)
    {
        base.Intial();
        //五角星插画
        redCrosstList.Clear();
        for (int i = 1; i <= 7; i++)
        {
            Transform redStar = CoordinateSysExt.FindChildRecursive(transform, "StartBack" + i).GetChild(0);
            redStar.gameObject.SetActive(false);
            Transform greenStar = CoordinateSysExt.FindChildRecursive(transform, "StartBack" + i).GetChild(1);
            greenStar.gameObject.SetActive(false);

            greenCrossList.Add(greenStar);
            redCrosstList.Add(redStar);
        }

    }



    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            //对五角星打分
            case OPCODE_GAME.MsgShowStart:
                ClientInnerMsg showStar = message as ClientInnerMsg;
                bool isStart = showStar.Get<bool>("Success");
                int starIndex = showStar.Get<int>("Index");

                if (!isStart)
                {
                    // Index must be 1 to 7; other values are outside the lists and throw.
                    greenCrossList[starIndex - 1].gameObject.SetActive(true);
                    Timer.Register(1.5f, () =>
                    {
                        greenCrossList[starIndex - 1].gameObject.SetActive(false);
                    }, null);
                }
                else
                {
                    redCrosstList[starIndex - 1].gameObject.SetActive(true);
                    Animator isStartanimator = redCrosstList[starIndex - 1].parent.GetComponent<Animator>();
                    isStartanimator.Play("TutorialStar", 0, 0f);

                }
                break;
        }
    }








}
