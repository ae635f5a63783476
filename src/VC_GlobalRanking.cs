/*
 * Shows the global leaderboard. Once a leaderboard message is available, it requests head images
 * for every entry, waits behind a loading window, fills the ScrollRectEx with one cell per entry
 * and fills two pinned copies of the player's own row. The message is held in a static property,
 * so the list can be built either when the component is enabled or when an OpLeaderboard message
 * arrives, whichever finds the data first. Each render update compares the ranks of the scroll
 * view's head and tail cells with myRankIndex to show the top pin, the bottom pin or neither.
 */
using SGF.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VC_GlobalRanking : ViewComponetBase
{
    Transform myTopInfo;
    Transform myBottomInfo;
    ScrollRect  scorllRect;
    /// <summary>
    /// Coroutines started through MonoHelper are collected here so OnLeave can stop them.
    /// </summary>
    List<Coroutine> coroutineList = new List<Coroutine>();
    List<Timer> timers = new List<Timer>(); 
    ScrollRectEx srex;

    public uint myRankIndex { get; private set; }
    public static VC_GlobalRanking Instance { get; private set; }
    public override void Intial(params object[] paras)
    {
        base.Intial();
    }

    void OnEnable()
    {
        Instance = this;
        Debug.Log("request global ranking data~~~");
        myTopInfo = transform.FindChildRecursive("TopMyPlayer");
        myBottomInfo = transform.FindChildRecursive("BottomMyPlayer");
        scorllRect = GetComponentInChildren<ScrollRect>();
        myTopInfo.gameObject.SetActive(false);
        myBottomInfo.gameObject.SetActive(false);
        Coroutine coroutine =  MonoHelper.StartCoroutine(GenerateAllCells());
        coroutineList.Add(coroutine);
    }
    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();
        if (srex == null)
        {
            return;
        }
        // No comparison is made while CellParent holds exactly one child.
        if (srex.CellParent.childCount == 1)
        {
            return;
        }
        VC_PlayerInfo cellMsgInfoHead = srex.Cells.GetHead().transform.GetComponent<VC_PlayerInfo>();
        VC_PlayerInfo cellMsgInfoTail = srex.Cells.GetTail().transform.GetComponent<VC_PlayerInfo>();

        // Each branch returns early when the pins already have the wanted state, so SetActive is
        // called only on a change. If the player's own row is the head cell, the top pin shows
        // only while it lies below that cell; otherwise both pins are hidden.
        if (cellMsgInfoHead.rank == myRankIndex)
        {
            if (myTopInfo.transform.position.y < cellMsgInfoHead.transform.position.y)
            {
                if (myTopInfo.gameObject.activeSelf && !myBottomInfo.gameObject.activeSelf)
                {
                    return;
                }
                myTopInfo.gameObject.SetActive(true);
                myBottomInfo.gameObject.SetActive(false);
            }
            else
            {
                if (!myTopInfo.gameObject.activeSelf && !myBottomInfo.gameObject.activeSelf)
                {
                    return;
                }
                myTopInfo.gameObject.SetActive(false);
                myBottomInfo.gameObject.SetActive(false);
            }
           
        }
        else if(cellMsgInfoHead.rank > myRankIndex)
        {
            if (myTopInfo.gameObject.activeSelf && !myBottomInfo.gameObject.activeSelf)
            {
                return;
            }
            myTopInfo.gameObject.SetActive(true);
            myBottomInfo.gameObject.SetActive(false);
        }
        else if (cellMsgInfoTail.rank == myRankIndex)
        {
            if (myBottomInfo.transform.position.y  < cellMsgInfoTail.transform.position.y)
            {
                if (!myTopInfo.gameObject.activeSelf && !myBottomInfo.gameObject.activeSelf)
                {
                    return;
                }
                myBottomInfo.gameObject.SetActive(false);
                myTopInfo.gameObject.SetActive(false);
            }
            else
            {
                if (!myTopInfo.gameObject.activeSelf && myBottomInfo.gameObject.activeSelf)
                {
                    return;
                }
                myBottomInfo.gameObject.SetActive(true);
                myTopInfo.gameObject.SetActive(false);
            }
        }
        else if (cellMsgInfoTail.rank > myRankIndex)
        {
            if (!myTopInfo.gameObject.activeSelf && !myBottomInfo.gameObject.activeSelf)
            {
                return;
            }
            myBottomInfo.gameObject.SetActive(false);
            myTopInfo.gameObject.SetActive(false);
        }
        else if (cellMsgInfoTail.rank < myRankIndex)
        {
            if (!myTopInfo.gameObject.activeSelf && myBottomInfo.gameObject.activeSelf)
            {
                return;
            }
            myBottomInfo.gameObject.SetActive(true);
            myTopInfo.gameObject.SetActive(false);
        }
        else if (cellMsgInfoHead.rank < myRankIndex)
        {
            if (!myTopInfo.gameObject.activeSelf && !myBottomInfo.gameObject.activeSelf)
            {
                return;
            }
            myTopInfo.gameObject.SetActive(false);
            myBottomInfo.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Static, so the last leaderboard message outlives this component and is read by any later
    /// instance when it is enabled.
    /// </summary>
    public static Pk2Proto.LeaderBoardMsg leaderBoardMsg { get; private set; }
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpLeaderboard:
                leaderBoardMsg = message as Pk2Proto.LeaderBoardMsg;
                if (leaderBoardMsg != null)
                {
                    Coroutine coroutine = MonoHelper.StartCoroutine(GenerateAllCells());
                    coroutineList.Add(coroutine);
                    
                }
                break;
        }
    }

    /// <summary>
    /// Set once a build starts. Later calls to GenerateAllCells then exit at once, so OnEnable and
    /// the message handler build the list at most once per instance.
    /// </summary>
    bool haveGenerate;
    IEnumerator GenerateAllCells()
    {
        if (haveGenerate)
        {
            yield break;
        }
        if (leaderBoardMsg == null)
        {
            yield break;
        }
        if (haveGenerate)
        {
            yield break;
        }
        haveGenerate = true;

        int length = leaderBoardMsg.LeaderboardInfo.Count;
        for (int i = 0; i < length; i++)
        {
            Pk2Proto.LeaderBoardCell cellMsg = leaderBoardMsg.LeaderboardInfo[i];
            HeadSculpture.Instance.RequestHeadSculpture(cellMsg.Appearances);
        }

        Singleton<ViewManager>.Instance.OpenWindow("Win_CircleLoading", false);

        float totalTime = 0.0f;

        // The wait ends when HeadSculpture.Instance.LEqual70 becomes true or after 5 seconds of
        // summed Time.deltaTime, so the list still appears if images are pending.
        while (!HeadSculpture.Instance.LEqual70 && totalTime < 5)
        {
            totalTime += Time.deltaTime;
            yield return null;
        }
        Singleton<ViewManager>.Instance.CloseWindow("Win_CircleLoading");




        scorllRect.enabled = true;
        srex = GetComponent<ScrollRectEx>();
        srex.FillCells(leaderBoardMsg.LeaderboardInfo.Count);
        // myRankIndex must be set before SetMyCell, which passes it to both pinned rows and which
        // OnRenderUpdate compares against.
        myRankIndex = leaderBoardMsg.MyLeaderboardInfo.Rank;
        SetMyCell(leaderBoardMsg.MyLeaderboardInfo);
    }
    /// <summary>
    /// Appearances is cleared on the shared message before either row is filled, and only the top
    /// row's head is marked MySculpture. The bottom pin starts visible when the rank exceeds 6
    /// (rank 7, for example), and OnRenderUpdate adjusts both pins from then on.
    /// </summary>
    void SetMyCell(Pk2Proto.LeaderBoardCell cellMsg)
    {
        VC_PlayerInfo playerInfo = myTopInfo.GetComponent<VC_PlayerInfo>();
        VC_HeadSculpture component = playerInfo.GetComponentInChildren<VC_HeadSculpture>(true);
        component.Init();
        cellMsg.Appearances = null;
        playerInfo.SetPlayerInfo(myRankIndex, cellMsg);
        component.headSculptureType = VC_HeadSculpture.HeadSculptureTye.MySculpture;

        playerInfo = myBottomInfo.GetComponent<VC_PlayerInfo>();
        component = playerInfo.GetComponentInChildren<VC_HeadSculpture>(true);
        component.Init();
        playerInfo.SetPlayerInfo(myRankIndex, cellMsg);
        if (cellMsg.Rank > 6)
        {
            myBottomInfo.gameObject.SetActive(true);
        }

        Singleton<ViewManager>.Instance.CloseWindow("Win_CircleLoading");

    }

    /// <summary>
    /// Clears the static Instance, stops every tracked coroutine and cancels the listed timers.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        Instance = null;
        foreach (Coroutine coroutine in coroutineList)
        {
            if (coroutine != null)
            {
                MonoHelper.StopCoroutine(coroutine);
            }
        }
        foreach (var VARIABLE in timers)
        {
            Timer.Cancel(VARIABLE);
        }
    }
}
