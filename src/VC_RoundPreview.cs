/*
 * Sets up the pitch at the start of each round and then hands control to the fight view. Intial
 * places the ball, both players and the active camera from BallPosIndex, depending on whether the
 * local player shoots or keeps. Unless the game type is GAME_GUID, it shows a regular or a
 * decisive round banner. It then switches to GameView6 or GameView7 and posts a fight-view message
 * to Game. OnLeave hides that banner, so it relies on Intial having looked the banner up under the
 * same game-type check.
 */
using System;
using UnityEngine;

public class VC_RoundPreview : ViewComponetBase
{
	private AnimationClip fadeInClip;
	private Transform aniTransfrom;
	private AnimationEventInfo animationEventInfo;
	private RectTransform roundMessage;
	private Animator roundMessageAnimator;
	private UnityEngine.UI.Text topText;
	private UnityEngine.UI.Text bottomText;
	private Transform wing;
	private Transform arrows;
	/// <summary>
	/// Set at the end of the first Intial, so the ball is activated and its Arrows child is looked
	/// up only once; later calls reuse the cached arrows reference.
	/// </summary>
	private bool cacheFlag;
	private Animator shooterCameraAnimator;
	private bool animatorUseFixUpdate = true;
	public override void Intial(params object[] paras)
	{
		base.Intial();
        if (!cacheFlag)
        {
            if (!ball.gameObject.activeSelf)
            {
                ball.gameObject.SetActive(true);
            }
            arrows = ball.transform.Find("Arrows");
        }
        arrows.gameObject.SetActive(false);
        // The round number shown in the banner is the count of my recorded results plus one; for
        // example, with 2 results already recorded, num is 3.
        int num = Singleton<Game>.Instance.GetMyRoundResult().Count + 1;
        if(Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            // Dummy names are built by suffixing BallPosIndex; for example, index 2 gives
            // DummyBall2, DummyShoot2 and DummyShootCamera2. An index with no matching enum member
            // makes Enum.Parse throw an ArgumentException.
            ball.DummyType = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType), string.Concat("DummyBall", Singleton<Game>.Instance.BallPosIndex));
            ball.ResetBallState();
            myPlayer.IsKeeper = false;
            myPlayer.DummyType = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType), string.Concat("DummyShoot", Singleton<Game>.Instance.BallPosIndex));
            CameraManager.Instance.ShootCameraDummyType = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType), string.Concat("DummyShootCamera", Singleton<Game>.Instance.BallPosIndex));
            // The shoot camera is reset to its new dummy before it becomes the only active camera
            // below.
            CameraManager.Instance.ResetCameraState(CameraManager.CameraType.ShootCamera);
            goal.SetTransparent(1f);
            myPlayer.ResetShooter();
            myPlayer.SetTransparent(1f);
            oppPlayer.IsKeeper = true;
            oppPlayer.DummyType = Dummys.DummyType.DummyGK;
            oppPlayer.ResetKeeper();
            
            CameraManager.Instance.SwitchCamera(new CameraManager.CameraType[]
            {
                CameraManager.CameraType.ShootCamera
            });
        }
        else
        {
            // In keeping mode the opponent takes the shooter dummy for the same ball position, the
            // local player stands on DummyGK, and the goal is made fully transparent instead of
            // opaque.
            ball.DummyType = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType), string.Concat("DummyBall", Singleton<Game>.Instance.BallPosIndex));
            ball.ResetBallState();
            goal.SetTransparent(0f);
            oppPlayer.IsKeeper = false;
            oppPlayer.DummyType = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType), string.Concat("DummyShoot", Singleton<Game>.Instance.BallPosIndex));
            oppPlayer.ResetShooter();
            myPlayer.IsKeeper = true;
            myPlayer.DummyType = Dummys.DummyType.DummyGK;
            myPlayer.ResetKeeper();
            CameraManager.Instance.ResetCameraState(CameraManager.CameraType.KeeperCamera);
            CameraManager.Instance.SwitchCamera(new CameraManager.CameraType[]
            {
                CameraManager.CameraType.KeeperCamera
            });
            
        }
        myPlayer.SetTransparent(1f);
        oppPlayer.SetTransparent(1f);
        int myCount = Singleton<Game>.Instance.GetMyRoundResult().Count;
        int oppCount = Singleton<Game>.Instance.GetOppRoundResult().Count;
        // A decisive banner appears once the total of recorded results is at least 10 and odd. For
        // example, 6+5=11 is decisive, while 5+5=10 falls through to the regular banner.
        if (myCount + oppCount >= 10 && (myCount + oppCount) % 2 != 0)
        {
            // GAME_GUID games show no banner at all, so roundMessage and roundMessageAnimator are
            // left unset on a first entry; every later use of them is guarded by the same check.
            if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_GUID)
            {
                roundMessage = base.transform.FindChildRecursive("DecisiveMessage", false).GetComponent<RectTransform>();
                roundMessageAnimator = roundMessage.GetComponent<Animator>();
                topText = roundMessage.Find("Top/Text").GetComponent<UnityEngine.UI.Text>();
                bottomText = roundMessage.Find("Bottom/Text").GetComponent<UnityEngine.UI.Text>();
                wing = roundMessage.Find("Wing");
                wing.gameObject.SetActive(true);
                roundMessage.gameObject.SetActive(true);
                topText.transform.parent.gameObject.SetActive(true);
                topText.text = (string)Singleton<TextManager>.Instance["TXT_00952"];
                bottomText.transform.parent.gameObject.SetActive(true);
                bottomText.text = Player.GetShooter().Profile.BasicData.Nickname + " Shoot";
            }
        }
        else if(Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_GUID)
        {
            // The banner object is looked up again on each call, because the decisive and regular
            // banners are different children that can alternate between rounds.
            roundMessage = base.transform.FindChildRecursive("RoundMessageNew", false).GetComponent<RectTransform>(); 
            roundMessageAnimator = roundMessage.GetComponent<Animator>();
            topText = roundMessage.Find("Top/Text").GetComponent<UnityEngine.UI.Text>();
            bottomText = roundMessage.Find("Bottom/Text").GetComponent<UnityEngine.UI.Text>();
            wing = roundMessage.Find("Wing");
            roundMessage.gameObject.SetActive(true);
            // An even total shows the round number, the shooter's name and the wing; for example,
            // 3+3=6 with num 4. An odd total hides the top line and the wing and shows only the
            // shooter's name.
            if ((myCount + oppCount) % 2 == 0)
            {
                topText.transform.parent.gameObject.SetActive(true);
                bottomText.transform.parent.gameObject.SetActive(true);
                wing.gameObject.SetActive(true);
                topText.text = string.Format((string)Singleton<TextManager>.Instance["TXT_00950"], num);
                bottomText.text = string.Format((string)Singleton<TextManager>.Instance["TXT_00951"], Player.GetShooter().Profile.BasicData.Nickname);
            }
            else
            {
                bottomText.transform.parent.gameObject.SetActive(true);
                topText.transform.parent.gameObject.SetActive(false);
                wing.gameObject.SetActive(false);
                bottomText.text = string.Format((string)Singleton<TextManager>.Instance["TXT_00951"], Player.GetShooter().Profile.BasicData.Nickname);
            }
            
        }
        // The stadium's goal size scales the net's parent in x and y only, with z kept at 1;
        // beginners keep the existing scale.
        if (!Singleton<Game>.Instance.IsBeginner)
		{
			float goalSize = Singleton<DataCenter>.Instance.GetCurrentStadiumInfo().GoalSize;
			goal.SetGoalNetParentScale(new Vector3(goalSize, goalSize, 1f));
		}
        if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_GUID)
        {
            // The animator is enabled here and disabled again in OnLeave.
            roundMessageAnimator.enabled = true;
            roundMessageAnimator.Play("RoundMessageNew");
        }
        // The view switch runs before cacheFlag is set, so anything it triggers still sees the
        // flag as it was on entry.
        GoToFightOrKeepingView();
        cacheFlag = true;

        // Log files are named by the total number of recorded results; for example, 4+3 gives
        // round-7.txt.
        if (Singleton<SimpleLog>.Instance.LogLevel != LogLevel.None)
            Singleton<SimpleLog>.Instance.CreateLog("round-" + (Singleton<Game>.Instance.GetMyRoundResult().Count + Singleton<Game>.Instance.GetOppRoundResult().Count) + ".txt");
        Singleton<JudgmentController>.Instance.Reset();
    }
    public override void OnFixedUpdate()
	{
	}
    private void GoToFightOrKeepingView()
    {
        // A shoot version of 6 selects GameView6; any other value selects GameView7.
        int version = Archive.GetShootVersion();
        if (version == 6)
        {
            Singleton<ViewManager>.Instance.SwitchView("GameCore/GameView6", new object[0]);
        }
        else
        {
            Singleton<ViewManager>.Instance.SwitchView("GameCore/GameView7", new object[0]);
        }
        // The inner message goes straight to Game.ReciveMessage rather than through the
        // MessageDispatcher.
        Pk2Proto.ClientInnerMsg clientInnerMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgGotoFightView);
        Singleton<Game>.Instance.ReciveMessage(clientInnerMsg);
    }
	public override void OnLeave()
	{
		base.OnLeave();
        // Mirrors the guard in Intial, because in GAME_GUID games roundMessage may never have been
        // assigned.
        if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_GUID)
        {
            roundMessage.gameObject.SetActive(false);
            roundMessageAnimator.enabled = false;
        }
		Ball.GetBall().ClearLogBuffer();
	}
}
