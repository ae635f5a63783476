/*
 * Shows the club leaderboard in a scrolling list and keeps a pinned copy of the player's own club
 * row at the top or bottom edge while that row is out of view. OnEnable finds the scroll
 * components and the two pinned rows, hides both, and starts the generation coroutine.
 * ReciveMessage stores the leaderboard message in a static property and starts the same coroutine.
 * The coroutine fills the list once per instance and loads both pinned rows with the player's
 * club. After that, OnRenderUpdate compares the ranks of the head and tail cells with myRankIndex
 * on each render update to choose which pinned row to show, and OnLeave stops the coroutines it
 * started.
 */
using System.Collections;
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine.UI;
using DG.Tweening;
using SGF;
using UnityEngine;
using SGF.Unity;

public class VC_ClubRanking : ViewComponetBase
{
    private Transform myTopInfo;
    private Transform myBottomInfo;
    private ScrollRect scorllRect;
    /// <summary>
    /// Holds every coroutine started through MonoHelper so that OnLeave can stop them.
    /// </summary>
    private List<Coroutine> coroutineList = new List<Coroutine>();
    public static VC_ClubRanking Instance;
    private ScrollRectEx srex;
    /// <summary>
    /// Set by the first generation pass that finds a leaderboard message, so the cells are filled
    /// at most once per instance.
    /// </summary>
    private bool haveGenerate;

    /// <summary>
    /// The player's club rank from the leaderboard message; a negative value disables both the
    /// pinned rows and the visibility logic.
    /// </summary>
    public int myRankIndex { get; private set; }
    public override void Intial(params object[] paras)
    {
        Instance = this;

        // The parameters are not forwarded to the base initialiser.
        base.Intial();
    }

    private void OnEnable()
    {
        scorllRect = GetComponentInChildren<ScrollRect>();
        srex = scorllRect.GetComponent<ScrollRectEx>();

        Debug.Log("request club ranking data~~~");

        myTopInfo = transform.FindChildRecursive("TopMyClub");
        myBottomInfo = transform.FindChildRecursive("BottomMyClub");

        // Both pinned rows start hidden until OnRenderUpdate decides which one applies.
        myTopInfo.gameObject.SetActive(false);
        myBottomInfo.gameObject.SetActive(false);

        // Because clubLeaderBoardMsg is static, a message stored before this enable can already be
        // used here.
        var coroutine = MonoHelper.StartCoroutine(GenerateAllCells());
        coroutineList.Add(coroutine);
    }

    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();

        // It does nothing until the scroll extension exists and the rank is not negative.
        if (srex == null || myRankIndex < 0)
        {
            return;
        }
        // When the cell parent has a single child, the pinned rows are left unchanged.
        if (srex.CellParent.childCount == 1)
        {
            return;
        }

        // Head and tail are the first and last cells the scroll extension holds; their rank values
        // are compared with myRankIndex.
        var topCell = srex.Cells.GetHead().transform.GetComponent<VC_ClubInfo>();
        var bottomCell = srex.Cells.GetTail().transform.GetComponent<VC_ClubInfo>();

        // The player's row is the head cell, so the top copy shows only while the pinned top row
        // sits lower than that cell. The activeSelf checks skip SetActive calls when the state
        // already matches.
        if (topCell.rank == myRankIndex)
        {
            if (myTopInfo.transform.position.y < topCell.transform.position.y)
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
            return;
        }
        else if (topCell.rank > myRankIndex)
        {
            if (myTopInfo.gameObject.activeSelf && !myBottomInfo.gameObject.activeSelf)
            {
                return;
            }
            myTopInfo.gameObject.SetActive(true);
            myBottomInfo.gameObject.SetActive(false);
            return;
        }
        else if (bottomCell.rank == myRankIndex)
        {
            // The player's row is the tail cell, so both copies hide while the pinned bottom row
            // is lower than the cell; otherwise the bottom copy shows.
            if (myBottomInfo.transform.position.y < bottomCell.transform.position.y)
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
            return;
        }
        else if (bottomCell.rank > myRankIndex)
        {
            if (!myTopInfo.gameObject.activeSelf && !myBottomInfo.gameObject.activeSelf)
            {
                return;
            }
            myBottomInfo.gameObject.SetActive(false);
            myTopInfo.gameObject.SetActive(false);
            return;
        }
        else if (bottomCell.rank < myRankIndex)
        {
            if (!myTopInfo.gameObject.activeSelf && myBottomInfo.gameObject.activeSelf)
            {
                return;
            }
            myBottomInfo.gameObject.SetActive(true);
            myTopInfo.gameObject.SetActive(false);
            return;
        }
        else if (topCell.rank < myRankIndex)
        {
            if (!myTopInfo.gameObject.activeSelf && !myBottomInfo.gameObject.activeSelf)
            {
                return;
            }
            myTopInfo.gameObject.SetActive(false);
            myBottomInfo.gameObject.SetActive(false);
            return;
        }
    }

    public static ClubLeaderBoardMsg clubLeaderBoardMsg { get; private set; }

    public override void ReciveMessage(global::Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);

        var opcode = message.OpCode();
        switch (opcode)
        {
            case OPCODE_GAME.OpClubLeaderboard:
                clubLeaderBoardMsg = message as ClubLeaderBoardMsg;
                if (clubLeaderBoardMsg != null)
                {
                    Coroutine coroutine = MonoHelper.StartCoroutine(GenerateAllCells());
                    coroutineList.Add(coroutine);
                }
                break;
        }
    }

    /// <summary>
    /// Both callers start this routine, and the one-frame wait plus the haveGenerate flag make sure
    /// only the first pass with a message fills the list.
    /// </summary>
    private IEnumerator GenerateAllCells()
    {
        yield return null;

        if (haveGenerate == true)
        {
            yield break;
        }
        if (clubLeaderBoardMsg == null)
        {
            yield break;
        }
        if (haveGenerate == true)
        {
            yield break;
        }

        haveGenerate = true;
        myRankIndex = clubLeaderBoardMsg.MyRank;
        // The scroll extension is given only the row count, not the row data.
        srex.FillCells(clubLeaderBoardMsg.AllClubsRanks.Count);

        SetMyCell(clubLeaderBoardMsg.MyClubLeaderboardInfo);
    }

    private void SetMyCell(ClubRecord cellMsg)
    {
        // The loading window is closed even when there is no own-club record to show.
        ViewManager.Instance.CloseWindow("Win_CircleLoading");

        if (cellMsg == null || myRankIndex < 0)
        {
            return;
        }

        // Both pinned rows get the same rank and record, so whichever one is visible matches.
        var topCell = myTopInfo.GetComponent<VC_ClubInfo>();
        topCell.SetClubInfo(myRankIndex, cellMsg);

        var bottomCell = myBottomInfo.GetComponent<VC_ClubInfo>();
        bottomCell.SetClubInfo(myRankIndex, cellMsg);
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Each recorded coroutine is stopped through the same MonoHelper that started it.
        foreach (var coroutine in coroutineList)
        {
            if (coroutine != null)
            {
                MonoHelper.StopCoroutine(coroutine);
            }
        }
    }
}
