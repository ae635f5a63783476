/*
 * Shows the progress of the PVE shooting game. Intial builds the view from the config held by
 * PveShootingSever, and ReciveMessage updates it on each MsgShootingResult. When currentRound is
 * 0, Intial treats the call as a new game: it destroys the old markers and redoes the setup. On
 * any other call it keeps what it already built, so re-entering mid-game keeps the current
 * markers. ReciveMessage colours the markers from the config's currentWin, which PveShootingSever
 * updates before it dispatches that message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Pk2Proto;
using Google.Protobuf;


public class PveShootBoard : WidgetBase
{
    Transform regulerMode;

    Transform limitlessMode;

    Text totalNumText;

    Text totalTimeText;
    Image baZiGridBg;

    Transform baZiGrid;

    Image maskImage;

    GameObject desShootImageOrigin;

    /// <summary>
    /// One marker per required win, parented under baZiGrid. They persist across Intial calls until
    /// a round-0 reset destroys them.
    /// </summary>
    List<GameObject> desShootImageList = new List<GameObject>();

    PVEShootConfig pveShootConfig;

    /// <summary>
    /// Guards the one-time child lookup and marker creation. It is cleared only by the round-0
    /// branch in Intial.
    /// </summary>
    bool IsInitial = false;

    /// <summary>
    /// Shots left, shown as "X&lt;n&gt;". It starts at totalNumber and drops by one on each
    /// shooting result.
    /// </summary>
    int totalGameNum;

    /// <summary>
    /// Kept so the next round-0 Intial can pause the previous game's limitless fill tween.
    /// </summary>
    Tween tweener;
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);

        // Every other game type returns here, so none of the fields below are set.
        if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_SHOOTING)
            return;

        // Round 0 means a fresh game. Clearing IsInitial forces the setup block below to run again
        // with the new config.
        if (Singleton<PveShootingSever>.Instance.PveBaseConfig.currentRound == 0)
        {
            if (desShootImageList.Count != 0)
            {
                desShootImageList.ForEach(s => { Destroy(s.gameObject); });
                desShootImageList.Clear();
            }
            IsInitial = false;
            if (tweener != null)
                tweener.Pause();
        }

        if (!IsInitial)
        {
            regulerMode = transform.FindChildRecursive("RegulerMode");

            limitlessMode = transform.FindChildRecursive("LimitlessMode");

            totalNumText = transform.FindChildRecursive("TotalNumText").GetComponent<Text>();

            totalTimeText = transform.FindChildRecursive("TotalTimeText").GetComponent<Text>();

            baZiGridBg = transform.FindChildRecursive("BaZiGridBg").GetComponent<Image>();

            baZiGrid = transform.FindChildRecursive("BaZiGrid");

            maskImage = transform.FindChildRecursive("MaskImage").GetComponent<Image>();

            desShootImageOrigin = ResourceManager.Instance.Load<GameObject>("GamePlay/DesShootImage");

            pveShootConfig = Singleton<PveShootingSever>.Instance.PveBaseConfig;

            totalGameNum = pveShootConfig.totalNumber;

            // The background object is activated but its Image is disabled. Only Special mode
            // turns the Image on, further down.
            baZiGridBg.gameObject.SetActive(true);
            baZiGridBg.enabled = false;

            if (pveShootConfig.shootMode == ShootMode.Regular || pveShootConfig.shootMode == ShootMode.Special)
            {
                regulerMode.gameObject.SetActive(true);
                limitlessMode.gameObject.SetActive(false);

                // For example, a totalNumber of 5 shows "X5".
                totalNumText.text = "X" + pveShootConfig.totalNumber;
            }
            else if (pveShootConfig.shootMode == ShootMode.LimitLess)
            {
                regulerMode.gameObject.SetActive(false);
                limitlessMode.gameObject.SetActive(true);

                totalTimeText.text = pveShootConfig.totalGameTime + "s";
                maskImage.fillAmount = 0;

                // The mask fills linearly from 0 to 1 over totalGameTime seconds. With 60 s, it
                // gains 1/60 of its fill each second.
                tweener = maskImage.DOFillAmount(1, pveShootConfig.totalGameTime).SetEase(Ease.Linear);
            }



            // Markers start in their prefab colour and turn green as wins accrue in ReciveMessage.
            for (int i = 0; i < pveShootConfig.desWinNumber; i++)
            {
                GameObject obj = Instantiate(desShootImageOrigin);
                obj.transform.SetParent(baZiGrid);
                obj.transform.localScale = Vector3.one;
                obj.transform.ResetZ();

                desShootImageList.Add(obj);
            }

            if (pveShootConfig.shootMode == ShootMode.Special)
            {
                baZiGridBg.enabled = true;
            }

            IsInitial = true;
        }
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        OPCODE_GAME code = message.OpCode();

        switch (code)
        {
            case OPCODE_GAME.MsgShootingResult:
                if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_SHOOTING)
                    return;
                // Pre-decrement: with totalNumber 5, the first result shows "X4". The text is also
                // written in limitless mode, where its parent is hidden.
                totalNumText.text = "X" + (--totalGameNum);
                // currentWin returns to 0 after a miss in Special mode, so all markers go back to
                // white. Otherwise the marker at index currentWin-1 turns green; the third win
                // colours index 2.
                if (pveShootConfig.currentWin == 0)
                {
                    desShootImageList.ForEach(s => { s.GetComponent<Image>().color = Color.white; });
                }
                else
                {
                    desShootImageList[pveShootConfig.currentWin - 1].GetComponent<Image>().color = Color.green;
                }
                break;
        }
    }
}
