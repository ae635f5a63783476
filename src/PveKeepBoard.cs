/*
 * Heads-up board for the goalkeeping PVE modes, reading PveKeepingSever's config. It builds one
 * marker per required win and shows either a remaining-round counter (Regular and Special) or a
 * time bar (LimitLess). On each inner MsgShootingResult it lowers the counter and recolours the
 * markers from currentWin. Set-up runs once per match and is redone when currentRound is 0.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PveKeepBoard : WidgetBase
{
    private Transform regulerMode;          //普通生存模式
    private Transform limitlessMode;        //无限挑战模式
    private Text totalNumText;              //总局数
    private Text totalTimeText;             //总时间
    private Image baZiGridBg;               //棋盘背景
    private Transform baZiGrid;             //棋盘格子
    private Image maskImage;                //时间条图片
    private PVEKeepConfig pveShootConfig;   //守门配置
    /// <summary>
    /// Marker i stands for win i+1; the list holds desWinNumber markers after set-up.
    /// </summary>
    private List<GameObject> deskeepImageList = new List<GameObject>();     //用来存放每局胜利失败的列表
    private bool IsInitial = false;         //用来控制，只能初始化一次
    private GameObject desShootImageOrigin; //格子里面的资源图片
    private int totalGameNum;               //总的比赛数
    private Tween tweener;
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        if (Game.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_KEEPING)
        {
            return;
        }

        //如果是第一局,进行某些赋值的处理
        if (PveKeepingSever.Instance.PveBaseConfig.currentRound == 0)
        {
            //防止每次进入时，生成两份格子
            if (deskeepImageList.Count != 0)
            {
                // Markers from an earlier match are destroyed and the list emptied; IsInitial is
                // reset just after, so the set-up below rebuilds them.
                deskeepImageList.ForEach(s =>
                {
                    UnityEngine.Object.Destroy(s.gameObject);
                });
                deskeepImageList.Clear();
            }

            this.IsInitial = false;
            if (this.tweener != null)
            {
                // Pausing the old fill tween keeps it from driving the mask alongside the new one.
                this.tweener.Pause<Tween>();
            }
        }


        if (IsInitial == false)
        {
            this.regulerMode = base.transform.FindChildRecursive("RegulerMode");
            this.limitlessMode = base.transform.FindChildRecursive("LimitlessMode");

            this.totalNumText = base.transform.FindChildRecursive("TotalNumText").GetComponent<Text>();
            this.totalTimeText = base.transform.FindChildRecursive("TotalTimeText").GetComponent<Text>();
            this.baZiGridBg = base.transform.FindChildRecursive("BaZiGridBg").GetComponent<Image>();
            this.baZiGrid = base.transform.FindChildRecursive("BaZiGrid");
            this.maskImage = base.transform.FindChildRecursive("MaskImage").GetComponent<Image>();

            this.desShootImageOrigin = ResourceManager.Instance.Load<GameObject>("GamePlay/DesKeepImage");


            pveShootConfig = PveKeepingSever.Instance.PveBaseConfig;
            // A local copy of the round total that is counted down on each result for the X label.
            this.totalGameNum = pveShootConfig.totalNumber;
            this.baZiGridBg.gameObject.SetActive(true);
            // The grid background is made active but its image is hidden; only Special mode shows
            // it.
            this.baZiGridBg.enabled = false;
            //根据配置切换显示的模式
            if (this.pveShootConfig.keepMode == KeepMode.Regular || this.pveShootConfig.keepMode == KeepMode.Special)
            {
                this.regulerMode.gameObject.SetActive(true);
                this.limitlessMode.gameObject.SetActive(false);
                // Shows the round total in X form, for example "X10".
                this.totalNumText.text = "X" + this.pveShootConfig.totalNumber;
            }
            if (this.pveShootConfig.keepMode == KeepMode.LimitLess)
            {
                this.regulerMode.gameObject.SetActive(false);
                this.limitlessMode.gameObject.SetActive(true);
                this.totalTimeText.text = this.pveShootConfig.totalGameTime + "s";
                this.maskImage.fillAmount = 0;
                // Linear fill from 0 to 1 over totalGameTime seconds, following the one-second
                // timer that PveKeepingSever starts only in this mode.
                tweener = maskImage.DOFillAmount(1, this.pveShootConfig.totalGameTime).SetEase(Ease.Linear);
            }

            for (int i = 0; i < this.pveShootConfig.desWinNumber; i++)
            {
                // One marker per required win; with desWinNumber 0 the grid stays empty.
                GameObject obj = GameObject.Instantiate(desShootImageOrigin);
                obj.transform.SetParent(baZiGrid);
                obj.transform.localScale = Vector3.one;
                obj.transform.ResetZ();
                this.deskeepImageList.Add(obj);

            }

            if (this.pveShootConfig.keepMode == KeepMode.Special)
            {
                this.baZiGridBg.enabled = true;
            }
            IsInitial = true;
        }

    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);

        OPCODE_GAME msgType = message.OpCode();

        switch (msgType)
        {
            case OPCODE_GAME.MsgShootingResult:
                {
                    if (Game.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_KEEPING)
                    {
                        return;
                    }
                    // The count drops before it is shown, so starting from 10 the first result
                    // reads "X9"; it drops in every mode, even where the regular layout is hidden.
                    this.totalNumText.text = "X" + (--this.totalGameNum);
                    // Zero wins (including Special mode after a goal clears the streak) turns
                    // every marker white; otherwise marker currentWin-1 turns green, so currentWin
                    // 3 lights the third. Earlier green markers stay green, and the server ends
                    // the match when currentWin reaches desWinNumber, so the highest index used is
                    // desWinNumber-1.
                    if (this.pveShootConfig.currentWin == 0)
                    {

                        this.deskeepImageList.ForEach(s =>
                        {
                            s.GetComponent<Image>().color = Color.white;
                        });
                    }
                    else
                    {
                        this.deskeepImageList[this.pveShootConfig.currentWin - 1].GetComponent<Image>().color = Color.green;
                    }

                }
                break;
        }

    }

}
