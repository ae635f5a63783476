/*
 * Finds the five PVE widget boards by their instantiated names and hides them all. Unless the
 * current view is the PVE result view, it then shows the one board that matches the game type.
 * SetAllBoard calls Initial itself, so every call looks the boards up again.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;


public class WidgetManager : Singleton<WidgetManager>
{
    private GameObject scoreBoard;
    private GameObject pveBaziBoard;
    private GameObject pveInteGralBoard;
    private GameObject pveShootBoard;
    private GameObject pveKeepBoard;
		
    /// <summary>
    /// GameObject.Find returns only active objects, so a board that is already hidden comes back
    /// null here and is skipped by the null checks below.
    /// </summary>
    public void Initial()
    {
        scoreBoard = GameObject.Find("ScoreBoard(Clone)");
        pveBaziBoard = GameObject.Find("PveBaziBoard(Clone)");
        pveInteGralBoard = GameObject.Find("PveIntegralBoard(Clone)");
        pveShootBoard = GameObject.Find("PveShootBoard(Clone)");
        pveKeepBoard = GameObject.Find("PveKeepBoard(Clone)");
    }

    public void SetAllBoard()
    {
        Initial();
        if (scoreBoard != null)
        {
            scoreBoard.gameObject.SetActive(false);
        }
        if (pveInteGralBoard != null)
        {
            pveInteGralBoard.gameObject.SetActive(false);
        }
        if (pveKeepBoard != null)
        {
            pveKeepBoard.gameObject.SetActive(false);
        }
        if (pveShootBoard != null)
        {
            pveShootBoard.gameObject.SetActive(false);
        }
        if (pveBaziBoard != null)
        {
            pveBaziBoard.gameObject.SetActive(false);
        }
        // The board for the current type is used without a null check, so it must have been found
        // above; game types without a case show no board.
        if (Singleton<ViewManager>.Instance.CurrentViewID != "PVE/PveResultView")
        {
            switch (Singleton<Game>.Instance.GameType)
            {
                case GAME_TYPE.GAME_PVE_MODE_FIGHT:
                    scoreBoard.gameObject.SetActive(true);
                    break;
                case GAME_TYPE.GAME_PVE_MODE_INTEGRAL:
                    pveInteGralBoard.gameObject.SetActive(true);
                    break;
                case GAME_TYPE.GAME_PVE_MODE_KEEPING:
                    pveKeepBoard.gameObject.SetActive(true);
                    break;
                case GAME_TYPE.GAME_PVE_MODE_SHOOTING:
                    pveShootBoard.gameObject.SetActive(true);
                    break;
                case GAME_TYPE.GAME_PVE_MODE_TARGET:
                    pveBaziBoard.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        }
    }
}
