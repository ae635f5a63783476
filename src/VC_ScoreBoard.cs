/*
 * Keeps a match scoreboard view in step with game state: the two player names, the two running
 * scores, a five-slot win/lose strip for each side and the home/visit backgrounds. Intial looks up
 * the UI elements once, guarded by cacheFlag, and then fills every part from the Player profiles
 * and the Game singleton. ReciveMessage updates the same widgets as round results, home/visit
 * status and profiles arrive. RefreshResultUI reads the round-result lists from Game, so Game must
 * be updated before it is called.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Google.Protobuf;

public class VC_ScoreBoard : ViewComponetBase
{
    Sprite winBg;
    Sprite loseBg;

    protected Text myCenterScore;
    protected Text oppCenterScore;

    Text myUserName;
    Text oppUserName;

    /// <summary>
    /// Each pair is one round slot: the Image shows the win or lose symbol and the Text shows the
    /// round number. The list is filled in child order under the MyScore "Rounds" node, and
    /// RefreshResultUI indexes slots 0 to 4, so that node needs at least five children.
    /// </summary>
    private List<KeyValuePair<Image, Text>> myScoreBoard = new List<KeyValuePair<Image, Text>>();
    /// <summary>
    /// Holds the opponent's round slots, built and indexed the same way as myScoreBoard.
    /// </summary>
    private List<KeyValuePair<Image, Text>> oppSocreBoard = new List<KeyValuePair<Image, Text>>();

    private Image myBg;
    private Image oppBg;
    private Sprite homeBg;
    private Sprite visitBg;
    private Button flashBtn;
    private Button RaiseButton;

    private uint stake = 0;
    private uint RaiseStake = 0;
    private int count;

    private bool canRaise = false;


    public void SetMyName(string name)
    {
        myUserName.text = name;
    }

    public void SetOppName(string name)
    {
        oppUserName.text = name;
    }

    /// <summary>
    /// Set at the end of the first Intial so that later calls skip the lookups. Without it, the two
    /// slot lists would gain a duplicate set of entries on every call, because they are only ever
    /// appended to.
    /// </summary>
    bool cacheFlag;

    public override void Intial(params object[] paras)
    {
        base.Intial();

        if (!cacheFlag)
        {
            myBg = transform.FindChildRecursive("MyBg").GetComponent<Image>();
            oppBg = transform.FindChildRecursive("OppBg").GetComponent<Image>();
            homeBg = SpritePool.Instance.GetSprite("UI/Match/Board_Score_home");
            visitBg = SpritePool.Instance.GetSprite("UI/Match/Board_Score_visit");

            winBg = SpritePool.Instance.GetSprite("UI/Match/Symbol_Scorewin");
            loseBg = SpritePool.Instance.GetSprite("UI/Match/Symbol_Scorelose");

            myUserName = transform.FindChildRecursive("MyUserName").GetComponent<Text>();
            oppUserName = transform.FindChildRecursive("OppUserName").GetComponent<Text>();

            var myScoreBoardParent = transform.FindChildRecursive("MyScore");
            var oppScoreBoardParent = transform.FindChildRecursive("OppScore");

            var myScoreBoardRoot = myScoreBoardParent.FindChildRecursive("Rounds");
            var oppScoreBoardRoot = oppScoreBoardParent.FindChildRecursive("Rounds");

            myCenterScore = transform.FindChildRecursive("MyCenterScore").GetComponent<Text>();
            oppCenterScore = transform.FindChildRecursive("OppCenterScore").GetComponent<Text>();

            for (int i = 0; i < myScoreBoardRoot.transform.childCount; i++)
            {
                var child = myScoreBoardRoot.transform.GetChild(i);

                // The true argument includes inactive children, so a slot whose symbol is
                // currently hidden is still found.
                var image = child.GetComponentInChildren<Image>(true);
                var text = child.GetComponentInChildren<Text>(true);

                myScoreBoard.Add(new KeyValuePair<Image, Text>(image, text));
            }

            for (int i = 0; i < oppScoreBoardRoot.transform.childCount; i++)
            {
                var child = oppScoreBoardRoot.transform.GetChild(i);

                var image = child.GetComponentInChildren<Image>(true);
                var text = child.GetComponentInChildren<Text>(true);

                oppSocreBoard.Add(new KeyValuePair<Image, Text>(image, text));
            }
        }

        // Names and scores sit outside the cached block, so they are refreshed on every Intial. A
        // profile without BasicData falls back to the localized TXT_00225 text.
        Pk2Proto.LoadProfileMsg needProfile = Player.GetMyPlayer().Profile;
        Pk2Proto.LoadProfileMsg OppProfile = Player.GetOppPlayer().Profile;

        if (needProfile.BasicData != null)
        {
            myUserName.text = needProfile.BasicData.Nickname;
        }
        else
        {
            myUserName.text = (string)TextManager.Instance["TXT_00225"];
        }

        if (OppProfile.BasicData != null)
        {
            oppUserName.text = OppProfile.BasicData.Nickname;
        }
        else
        {
            oppUserName.text = (string)TextManager.Instance["TXT_00225"];
        }

        myCenterScore.text = Game.Instance.MyScore.ToString();
        oppCenterScore.text = Game.Instance.OppScore.ToString();

        RefreshResultUI();
        RefeshHomeOrVisit();

        cacheFlag = true;
    }

    /// <summary>
    /// On the home side, both backgrounds keep their normal orientation. Otherwise the two sprites
    /// swap and both images turn 180 degrees about Y, which mirrors them horizontally.
    /// </summary>
    void RefeshHomeOrVisit()
    {
        if (DataCenter.Instance.IsHome)
        {
            myBg.sprite = homeBg;
            oppBg.sprite = visitBg;

            myBg.transform.localRotation = Quaternion.identity;
            oppBg.transform.localRotation = Quaternion.identity;
        }
        else
        {
            myBg.sprite = visitBg;
            myBg.transform.localRotation = Quaternion.Euler(0, 180, 0);

            oppBg.sprite = homeBg;
            oppBg.transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
    }

    /// <summary>
    /// Shows a page of up to five rounds per side: the last full page when the count is a multiple
    /// of five, otherwise the page holding the unfinished group. For example, 7 results give begin
    /// 6 and length 2, so slots 0 and 1 show rounds 6 and 7, and slots 2 to 4 are hidden but
    /// labelled 8 to 10. 10 results give begin Clamp(6,1,10)=6 and length 5.
    /// </summary>
    public void RefreshResultUI()
    {
        var myResult = Game.Instance.GetMyRoundResult();

        int begin = 1;
        int length = 0;

        // With zero results, Clamp lifts -4 to 1 and length stays 0, so all five slots are hidden
        // and labelled 1 to 5.
        if (myResult.Count % 5 == 0)
        {
            begin = Mathf.Clamp(myResult.Count - 4, 1, myResult.Count);

            if (myResult.Count <= 5)
            {
                length = myResult.Count;
            }
            else
            {
                length = 5;
            }
        }
        else
        {
            begin = myResult.Count / 5 * 5 + 1;
            length = myResult.Count % 5;
        }

        for (int i = 0; i < length; i++)
        {
            int index = begin + i;

            // Round numbers are 1-based while the result list is 0-based, hence index - 1.
            bool isWin = myResult[(index - 1)];

            myScoreBoard[i].Key.gameObject.SetActive(true);
            myScoreBoard[i].Key.sprite = isWin ? winBg : loseBg;
            myScoreBoard[i].Value.text = index.ToString();
        }

        // Empty slots still get their upcoming round number, so the strip always reads as five
        // consecutive rounds.
        for (int i = length; i < 5; i++)
        {
            int index = begin + i;

            myScoreBoard[i].Key.gameObject.SetActive(false);
            myScoreBoard[i].Value.text = index.ToString();
        }

        // Uses the same paging as above, computed separately because the two sides can have
        // different result counts.
        var oppResult = Game.Instance.GetOppRoundResult();

        int begin_1 = 1;
        int length_1 = 0;

        if (oppResult.Count % 5 == 0)
        {
            begin_1 = Mathf.Clamp(oppResult.Count - 4, 1, oppResult.Count);

            if (oppResult.Count <= 5)
            {
                length_1 = oppResult.Count;
            }
            else
            {
                length_1 = 5;
            }
        }
        else
        {
            begin_1 = oppResult.Count / 5 * 5 + 1;
            length_1 = oppResult.Count % 5;
        }

        for (int i = 0; i < length_1; i++)
        {
            int index = begin_1 + i;

            bool isWin = oppResult[(index - 1)];

            oppSocreBoard[i].Key.gameObject.SetActive(true);
            oppSocreBoard[i].Key.sprite = isWin ? winBg : loseBg;
            oppSocreBoard[i].Value.text = index.ToString();
        }

        for (int i = length_1; i < 5; i++)
        {
            int index = begin_1 + i;

            oppSocreBoard[i].Key.gameObject.SetActive(false);
            oppSocreBoard[i].Value.text = index.ToString();
        }
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpRoundFinished:
                {
                    var Msg = message as Pk2Proto.RoundFinishedMsg;

                    // The server's totals replace the cached scores both in the labels and in
                    // Game, so a later Intial shows them.
                    myCenterScore.text = Msg.RoundRet.MyScore.ToString();
                    oppCenterScore.text = Msg.RoundRet.OppScore.ToString();

                    Game.Instance.MyScore = Msg.RoundRet.MyScore;
                    Game.Instance.OppScore = Msg.RoundRet.OppScore;
                    Player me = (Player)EntityManager.Instance.GetEntity(Pk2Proto.Etype.MyPlayer);
                    // The round's goal flag goes to whichever side was shooting, and this happens
                    // before RefreshResultUI runs so that the new result appears in the strip.
                    if (me.IsShooting)
                    {
                        Game.Instance.SetMyCurRoundGoal(Msg.RoundRet.IsGoal);
                    }
                    else
                    {
                        Game.Instance.SetOppCurRoundGoal(Msg.RoundRet.IsGoal);
                    }

                    RefreshResultUI();
                }
                break;
            case OPCODE_GAME.MsgGetHomeOrVisit:
                RefeshHomeOrVisit();
                break;
            // Unlike Intial, a missing BasicData here leaves the current name unchanged instead of
            // falling back.
            case OPCODE_GAME.MsgRecievePlayerprofile:
                {
                    Pk2Proto.LoadProfileMsg needProfile = Player.GetMyPlayer().Profile;
                    Pk2Proto.LoadProfileMsg OppProfile = Player.GetOppPlayer().Profile;

                    if (needProfile.BasicData != null)
                    {
                        SetMyName(needProfile.BasicData.Nickname);
                    }

                    if (OppProfile.BasicData != null)
                    {
                        SetOppName(OppProfile.BasicData.Nickname);
                    }
                }
                break;
            default:
                break;
        }
    }
}
