/*
 * Shows the target-mode board during a PVE target game. In regular mode it shows the remaining
 * shot count; in limitless mode it shows the total time and a mask that fills over that time. In
 * both it shows one marker per goal needed to win. Intial rebuilds the board only when the
 * server's current round is 0 and otherwise keeps the existing state. ReciveMessage updates the
 * count and marks hit targets after each shooting result, and both methods do nothing outside the
 * target game type.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Pk2Proto;
using DG.Tweening;

public class PveBaziBoard : WidgetBase
{

    Transform regulerMode;
    Transform limitlessMode;

    Text totalNumText;
    Text totalTimeText;
    Image maskImage;
    Transform baZiGrid;

    GameObject desBaZiImageOrigin;


    /// <summary>
    /// Markers in creation order; index points at the next one to turn green and returns to 0 only
    /// on a round-0 reset.
    /// </summary>
    List<GameObject> desBaziImageList = new List<GameObject>();

    bool IsInitial;

    int index;
    PVETargetConfig pveTargetConfig;
    int totalGameNum;
    Tween tweener;

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_TARGET)
        {
            return;
        }
        // Round 0 means a new game: old markers are destroyed, the cursor and build flag are reset
        // and any running fill tween is killed, so the block below builds the board again.
        if (Singleton<PveTargetSever>.Instance.PveBaseConfig.currentRound == 0)
        {
            if (desBaziImageList.Count != 0)
            {
                desBaziImageList.ForEach(s => Destroy(s.gameObject));
                desBaziImageList.Clear();
            }
            index = 0;
            IsInitial = false;
            if (tweener != null)
            {
                tweener.Kill();
            }
        }

        if (!IsInitial)
        {
            pveTargetConfig = Singleton<PveTargetSever>.Instance.PveBaseConfig;
            totalGameNum = pveTargetConfig.totalNumber;
            desBaZiImageOrigin = ResourceManager.Instance.Load<GameObject>("GamePlay/DesBaZiImage");

            regulerMode = CoordinateSysExt.FindChildRecursive(transform, "RegulerMode", false);
            limitlessMode = CoordinateSysExt.FindChildRecursive(transform, "LimitlessMode", false);
            totalNumText = CoordinateSysExt.FindChildRecursive(transform, "TotalNumText", false).GetComponent<Text>();
            totalTimeText = CoordinateSysExt.FindChildRecursive(transform, "TotalTimeText", false).GetComponent<Text>();
            maskImage = CoordinateSysExt.FindChildRecursive(transform, "MaskImage", false).GetComponent<Image>();
            baZiGrid = CoordinateSysExt.FindChildRecursive(transform, "BaZiGrid", false);

            if (pveTargetConfig.targetMode == TargetMode.Regular)
            {
                regulerMode.gameObject.SetActive(true);
                limitlessMode.gameObject.SetActive(false);
                totalNumText.text = "X" + pveTargetConfig.totalNumber;
            }
            else
            {
                regulerMode.gameObject.SetActive(false);
                limitlessMode.gameObject.SetActive(true);
                totalTimeText.text = pveTargetConfig.totalGameTime + "s";
                maskImage.fillAmount = 0;
                // The mask fills linearly from 0 to 1 across totalGameTime seconds, for example
                // 300 s for configs built by TargetFun.
                tweener = maskImage.DOFillAmount(1, pveTargetConfig.totalGameTime).SetEase(Ease.Linear);
            }


            // One marker per desWinNumber, so a value of 3 gives three markers. Local scale is
            // reset to 1 after parenting so that the grid's scale does not resize them.
            for (int i = 0; i < pveTargetConfig.desWinNumber; i++)
            {
                GameObject desObj = Instantiate(desBaZiImageOrigin);
                desObj.transform.SetParent(baZiGrid);
                desObj.transform.localScale = Vector3.one;
                desObj.transform.ResetZ();
                desBaziImageList.Add(desObj);
            }
            IsInitial = true;
        }
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        if (message.OpCode() != OPCODE_GAME.MsgShootingResult)
        {
            return;
        }
        if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_TARGET)
        {
            return;
        }

        // The decrement happens first, so with totalNumber 5 the first result shows X4. Each
        // collided trigger whose name contains col_bazi turns the next marker green.
        totalNumText.text = "X" + (--totalGameNum);
        List<string> names = Ball.GetBall().GetAllCollideTrigger();
        foreach (var item in names)
        {
            if (item.Contains("col_bazi"))
            {
                desBaziImageList[index++].GetComponent<Image>().color = Color.green;
            }
        }
    }
}
