/*
 * Runs the post-match result screen: it shows a win or lose banner, poses both player models with
 * victory and defeat animations and fireworks, and then reacts to the server's result message by
 * storing new fan counts in DataCenter and animating both fan numbers from their old values to the
 * new ones. Intial must run first, because it captures the pre-match fan baselines and UI
 * references that AnimateText and the two counting coroutines read. Every delayed step is a Timer
 * or coroutine recorded in allTimers or coroutines, and OnLeave and OnDisable cancel them so
 * nothing fires after the screen goes away. After the fan animation, a delayed timer opens the
 * Win_Lose window; an enter-match message spends one energy point on screen and switches to the
 * match view.
 */
using Pk2Proto;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using FyberPlugin;
using DG.Tweening;

class VC_Result : ViewComponetBase {
	Camera myPlayerCamera;
	Camera oppPlayerCamera;
	Transform leftImage;
	Transform rightImage;
	Vector3 fireworkStartPos;
    Transform myTrophy;
	Transform oppTrophy;
    Text myFansFlowText;
    Text oppFansFlowText;
    Text myFansText;
	Text oppFansText;
	Transform congrationGo;
	/// <summary>
	/// Fan count shown before the result; Intial sets it, and the counting coroutines step it
	/// toward the stored new value, so it holds fractions between steps.
	/// </summary>
	float beforeMyPlayerFans;
	float beforeOppPlayerFans;
	Image myFansImage;
	Image oppFansImage;
	bool gainedRes;
	bool myWin;
	bool chestOk;
	uint chestId;

    public static bool isWinner;

	GameObject coinAniOri;
    GameObject coinAni;

	/// <summary>
	/// Nullable so the first Intial can record the Flow label's resting position; later entries
	/// restore it there, because AnimateText's DOMoveY tweens leave the label displaced.
	/// </summary>
	Vector3? myFansFlowTextPos;
	Vector3? oppFansFlowTextPos;

    Animator textWinAnimator;
    Animator textLoseAnimator;
    SpriteRenderer text_Win_part1;
    SpriteRenderer text_Win_part2;

	/// <summary>
	/// Every Timer and Coroutine started here is recorded so that OnLeave and OnDisable can cancel
	/// them together.
	/// </summary>
	List<Timer> allTimers = new List<Timer>();
	List<Coroutine> coroutines = new List<Coroutine>();

    int CoinCount;

	/// <summary>
	/// Captures UI references and baseline fan counts, sets up the energy widgets, and starts the
	/// banner coroutine; result messages handled in ReciveMessage depend on the fields set here.
	/// </summary>
	public override void Intial(params System.Object [] paras) {
		base.Intial();
        
        Singleton<JudgmentController>.Instance.Hide();
        // Moves the tutorial state forward one step when the match ends in either of these two
        // guide levels.
        if (Archive.GetGuidLevel() == GuidLevel.UsingSkill) {
            Archive.SetGuidLevel(GuidLevel.UsingSkillOver);
        }
        if (Archive.GetGuidLevel() == GuidLevel.FirsMatch) {
            Archive.SetGuidLevel(GuidLevel.ShowCartas);
        }

        // Each of these three checks is independent, so a win can report more than one completion
        // task if several of the ball conditions hold.
        if (Singleton<Game>.Instance.WinGame && ball.IsOnlyDropBallInMarth())
        {
            TaskOnCompleting task = new TaskOnCompleting();
            task.Count = 1;
            task.OnCompletingTask = TaskType.WinOnlyDropBall;
            Singleton<Game>.Instance.SendExternalMsg(task);
        }

        if (Singleton<Game>.Instance.WinGame && ball.IsOnlyCurveBallInMarth())
        {
            TaskOnCompleting task = new TaskOnCompleting();
            task.Count = 1;
            task.OnCompletingTask = TaskType.WinOnlyCurveBall;
            Singleton<Game>.Instance.SendExternalMsg(task);
        }

        if (Singleton<Game>.Instance.WinGame && ball.IsOnlyStraightBallInMarth())
        {
            TaskOnCompleting task = new TaskOnCompleting();
            task.Count = 1;
            task.OnCompletingTask = TaskType.WinOnlyStraightBall;
            Singleton<Game>.Instance.SendExternalMsg(task);
        }

        gameObject.SetActive(true);

		// A fresh coin animation is instantiated under the score board on each entry; OnLeave
		// destroys it so copies do not pile up.
		coinAniOri = ResourceManager.Instance.Load<GameObject>("UIPrefab/Views/GameCore/CoinAni");
        coinAni = GameObject.Instantiate(coinAniOri) as GameObject;
        coinAni.transform.SetParent (ViewComponetBase.canvas.transform.FindChildRecursive ("ScoreBoard(Clone)").transform, false);
        coinAni.transform.localScale = Vector3.one;
        coinAni.transform.ResetZ();
        
        myPlayer.ResetModel();
        oppPlayer.ResetModel();
		if( Timer.Contains("Chant") )
			Timer.Cancel(Timer.GetTimerByName("Chant"));
        
        if(Singleton<Game>.Instance.IsBeginner)
			Singleton<Game>.Instance.HavePlayOnce = true;
        transform.FindChildRecursive("Result").gameObject.SetActive(true);

        textWinAnimator = transform.FindChildRecursive("Text_Win").GetComponent<Animator>();
        textLoseAnimator = transform.FindChildRecursive("Text_Lose").GetComponent<Animator>();

        text_Win_part1 = transform.FindChildRecursive("Text_Win_part1").GetComponent<SpriteRenderer>();
        text_Win_part2 = transform.FindChildRecursive("Text_Win_part2").GetComponent<SpriteRenderer>();

		congrationGo = transform.Find("Congration");
		congrationGo.gameObject.SetActive(false);
		bonusTime = ViewComponetBase.canvas.transform.FindChildRecursive("BonusTime").transform;
		bonusTime.FindChildRecursive("BonusTimeText01").GetComponent<Text>().text = Singleton<TextManager>.Instance["TXT_00670"];
		bonusTime.FindChildRecursive("BonusTimeText02").GetComponent<Text>().text = Singleton<TextManager>.Instance["TXT_00671"];
		bonusTime.gameObject.SetActive(false);
		myFansImage = ScoreBoard.Instance.transform.Find ("MyScore/myFans/MyFansImage").GetComponent<Image>();
		oppFansImage = ScoreBoard.Instance.transform.Find ("OppScore/oppFans/OppFansImage").GetComponent<Image>();

        myFansText = ScoreBoard.Instance.transform.Find ("MyScore/myFans/MyFansText").GetComponent<Text>();
		oppFansText = ScoreBoard.Instance.transform.Find ("OppScore/oppFans/OppFansText").GetComponent<Text>();
        myFansText.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans.ToString ();
        oppFansText.text = Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans.ToString ();
		// Baselines are taken before any result message replaces Fans in DataCenter; AnimateText's
		// deltas are new stored value minus these.
		beforeMyPlayerFans = (int)Singleton<DataCenter> .Instance.MyPlayerMsg.BasicData.Fans;
		beforeOppPlayerFans = (int)Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans;
		myPlayerCamera = CameraManager.Instance.GetCamera (CameraManager.CameraType.MyPlayerCamera);

        oppPlayerCamera = CameraManager.Instance.GetCamera (CameraManager.CameraType.OppPlayerCamera);
		leftImage = transform.FindChildRecursive("MyPlayerBg");
		rightImage = transform.FindChildRecursive("OppPlayerBg");
        myFansFlowText = myFansText.transform.parent.Find("Flow").GetComponent<Text>();
        oppFansFlowText = oppFansText.transform.parent.Find("Flow").GetComponent<Text>();

        // Congratulations starts by yielding one frame, so none of its body runs before the rest
        // of Intial has assigned the fields it uses.
        coroutines.Add(StartCoroutine(Congratulations()));

		EntityGenerator.Instance.SetDefaultHander (true);
		EntityGenerator.Instance.SetDefaultHander (false);

        myFansFlowText.gameObject.SetActive(true);
        oppFansFlowText.gameObject.SetActive(true);

        if (myFansFlowTextPos == null)
            myFansFlowTextPos = myFansFlowText.transform.position;
        else
            myFansFlowText.transform.position = myFansFlowTextPos.Value;

        if (oppFansFlowTextPos == null)
            oppFansFlowTextPos = oppFansFlowText.transform.position;
        else
            oppFansFlowText.transform.position = oppFansFlowTextPos.Value;

        health = transform.FindChildRecursive("Health");
        healthPoint = transform.FindChildRecursive("HealthPoint").GetComponent<Text>();
        healthPoint.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy.ToString();
        energySlider = transform.FindChildRecursive("EnergySlider").GetComponent<Slider>();
        // Energy is cast to float so the slider gets a 0 to 1 fraction instead of an integer
        // quotient.
        energySlider.value = (float)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy / Singleton<DataCenter>.Instance.myTotalHealthPoint;
        healthPointAni = transform.FindChildRecursive("HealthPointAni");
        healthPointAni.gameObject.SetActive(false);
        health.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the result banner, waits two seconds, moves both models to their presentation dummies,
	/// plays win and lose clips, and finally launches the fireworks at the winner.
	/// </summary>
	IEnumerator Congratulations() {
		yield return null;

		if (Singleton<Game>.Instance.WinGame) {
            Singleton<SoundsManger>.Instance.Play(SoundID.GameWin, false);
            textLoseAnimator.gameObject.SetActive(false);

            // Banner choice: more than 7 entries in the opponent's round results gives the Edgeout
            // art; otherwise a margin of at least 3 (for example 5 to 2) gives Overwhelming plus a
            // colour-bar effect; anything else gives the plain Win art.
            if (Singleton<Game>.Instance.GetOppRoundResult().Count > 7)
            {
                text_Win_part1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/Text_Edgeout");
                text_Win_part2.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/Text_Edgeout");
            }
            else if (Singleton<Game>.Instance.MyScore - Singleton<Game>.Instance.OppScore >= 3)
            {
                Transform color_bar_pos = CoordinateSysExt.FindChildRecursive(transform, "color_bar_pos");

                // The effect is placed 0.2 units lower in z than the anchor.
                Vector3 startPost = new UnityEngine.Vector3(color_bar_pos.position.x, color_bar_pos.position.y, color_bar_pos.position.z - 0.2f);
                Effects.Instance.Play(EffectID.equip_up_color_bar, startPost, 1f, default(Quaternion), true);

                text_Win_part1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/Text_Overwhelming");
                text_Win_part2.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/Text_Overwhelming");
            }
            else {
                text_Win_part1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/Text_Win");
                text_Win_part2.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/Text_Win");
            }
            textWinAnimator.gameObject.SetActive(true);
            textWinAnimator.Play("text_win");

            // Round results are cleared only after the banner check above has read their count.
            Singleton<Game>.Instance.ClearRoundResult();
        }
        else {
            Singleton<SoundsManger>.Instance.Play(SoundID.GameLose, false);
            textLoseAnimator.gameObject.SetActive(true);
            textWinAnimator.gameObject.SetActive(false);
            textLoseAnimator.Play("text_lose");

            Singleton<Game>.Instance.ClearRoundResult();
		}

		yield return new WaitForSeconds (2f);
        Singleton<SoundsManger>.Instance.Play(SoundID.Match_Over, false);
		congrationGo.gameObject.SetActive (true);
		Transform dummyChallengePlayer = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Player3Pos,null);
        myPlayer.SetPosition(CoordinateSysExt.GetPosition(dummyChallengePlayer));
		myPlayer.GetModel().transform.forward = dummyChallengePlayer.forward;

		Transform dummyPlayer2 = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Player4Pos,null);
        oppPlayer.SetPosition(CoordinateSysExt.GetPosition(dummyPlayer2));
		oppPlayer.GetModel().transform.forward = dummyPlayer2.forward;
		CameraManager.Instance.SwitchCamera (CameraManager.CameraType.MatchCamera);
        leftImage.gameObject.SetActive (false);
		rightImage.gameObject.SetActive (false);
		Transform fireworkParent = null;
        
        if (Singleton<Game>.Instance.WinGame) {
            myPlayer.SetAnimationClip (AnimationId.PlayerGameWin01, true, -1, null, true);
			// When the one-shot win clip's length has elapsed, MyWinComplete switches to the
			// looping win clip; the losing side keeps its lose clip.
			Timer t1 = Timer.Register (AnimationManager.Instance.GetClipLength (myPlayer.Animator, AnimationId.PlayerGameWin01), MyWinComplete);
			allTimers.Add (t1);
			oppPlayer.SetAnimationClip (AnimationId.PlayerGameLose01, true, -1, null, true);
			fireworkParent = myPlayer.transform;
        }
        else {
            myPlayer.SetAnimationClip (AnimationId.PlayerGameLose01, true, -1, null, true);
            oppPlayer.SetAnimationClip (AnimationId.PlayerGameWin01, true, -1, null, true);
			Timer t2 = Timer.Register (AnimationManager.Instance.GetClipLength (oppPlayer.Animator, AnimationId.PlayerGameWin01), OppWinComplete);
			allTimers.Add (t2);
			fireworkParent = oppPlayer.transform;
        }
		// Firework origin is copied from the winner's position at this moment; Congratulate
		// scatters bursts around it.
		fireworkStartPos = new Vector3 (fireworkParent.transform.position.x, fireworkParent.transform.position.y, fireworkParent.transform.position.z);
		coroutines.Add(StartCoroutine(Congratulate ()));
    }

	void OppWinComplete() {
		oppPlayer.SetAnimationClip (AnimationId.PlayerGameWinLoop, true, -1, null, true);
	}

	void MyWinComplete() {
		myPlayer.SetAnimationClip (AnimationId.PlayerGameWinLoop, true, -1, null, true);
	}

	/// <summary>
	/// Pressing N switches my model to the looping win clip and M replays the one-shot win clip,
	/// checked each render update.
	/// </summary>
	public override void OnRenderUpdate ()
	{
		base.OnRenderUpdate ();
        
        if (Input.GetKeyDown(KeyCode.N))
        {
            myPlayer.SetAnimationClip(AnimationId.PlayerGameWinLoop, true, -1, null, true);
        }
		
        if (Input.GetKeyDown(KeyCode.M))
        {
            myPlayer.SetAnimationClip(AnimationId.PlayerGameWin01, true, -1, null, true);
        }
	}

	/// <summary>
	/// Counts my fan label toward the stored value: one step per myBreakTime, moving 1 when the gap
	/// is at most 100, else gap/100. For a gap of 250 that is 2.5 per 0.04 s, about 100 steps in 4
	/// s; for a gap of 20 it is 1 per 0.2 s. It stops once the stored value is reached or passed,
	/// writing the exact number.
	/// </summary>
	IEnumerator MyFansTextAni(bool isWin)
	{
		while (isPlayerTextAni)
		{
			yield return new WaitForSeconds(myBreakTime);

            if (Mathf.Abs(myFansLerp) <= 100)
            {
                if(isWin) beforeMyPlayerFans += 1;
                else beforeMyPlayerFans -= 1;
            }
            else 
            {
				if(isWin) beforeMyPlayerFans += (Mathf.Abs(myFansLerp) / 100);
				else beforeMyPlayerFans -= (Mathf.Abs(myFansLerp) / 100);
            }

			// The stop test uses the sign of myFansLerp: a positive gap stops at or above the
			// target, a zero or negative one at or below it.
			if(myFansLerp > 0) {
				if(beforeMyPlayerFans >= (int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans) {
					myFansText.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans.ToString();
					break;
				}
			}
			else {
				if(beforeMyPlayerFans <= (int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans) {
					myFansText.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans.ToString();
					break;
				}
			}

			// Shows the truncated running value; only the final write above shows the exact stored
			// figure.
			myFansText.text = ((int)beforeMyPlayerFans).ToString();
		}
	}

	/// <summary>
	/// Same stepping as MyFansTextAni, applied to the opponent's label with oppFansLerp and
	/// oppBreakTime.
	/// </summary>
	IEnumerator OppFansTextAni(bool isWin)
	{
		while (isPlayerTextAni)
		{
			yield return new WaitForSeconds(oppBreakTime);

			if (Mathf.Abs(oppFansLerp) <= 100)
            {
                if(isWin) beforeOppPlayerFans += 1;
                else beforeOppPlayerFans -= 1;
            }
            else 
            {
				if(isWin) beforeOppPlayerFans += (Mathf.Abs(oppFansLerp) / 100);
				else beforeOppPlayerFans -= (Mathf.Abs(oppFansLerp) / 100);
            }

			if(oppFansLerp > 0) {
				if(beforeOppPlayerFans >= (int)Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans) {
					oppFansText.text = Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans.ToString();
					break;
				}
			}
			else {
				if(beforeOppPlayerFans <= (int)Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans) {
					oppFansText.text = Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans.ToString();
					break;
				}
			}

			oppFansText.text = ((int)beforeOppPlayerFans).ToString();
		}
	}

	/// <summary>
	/// Set by AnimateText and read by the counting coroutines: the total change in fans, and the
	/// delay between steps.
	/// </summary>
	float myFansLerp = 0;
	float oppFansLerp = 0;
	float myBreakTime = 0;
	float oppBreakTime = 0;
	bool isPlayerTextAni = false;

	/// <summary>
	/// Starts the fan-change presentation: it computes each side's gap and step delay, starts
	/// counting coroutines for non-zero gaps, and slides and fades the "+N"/"-N" Flow labels over
	/// aniTime seconds. The winner's label moves from its down marker to just below the score and,
	/// when done, writes the final value and calls FansImgEnd; the loser's label moves from the
	/// score toward its marker.
	/// </summary>
	void AnimateText(int myFlow, int oppFlow)
	{
		float aniTime = 4;

        myFansLerp = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans - beforeMyPlayerFans;
        oppFansLerp = Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans - beforeOppPlayerFans;

        // Step delay aims at a 4 s total: a gap of 8 gives 0.5 s per step; any gap over 100 uses
        // 0.04 s, with larger steps in MyFansTextAni. A zero gap leaves the previous delay, but no
        // coroutine is started for it.
        if (Mathf.Abs(myFansLerp) <= 100)
        {
            if (myFansLerp != 0)
            {
                myBreakTime = aniTime / Mathf.Abs(myFansLerp);
            }
        }
        else 
        {
            myBreakTime = aniTime / 100;
        }

        if (Mathf.Abs(oppFansLerp) <= 100)
        {
            if (oppFansLerp != 0)
            {
                oppBreakTime = aniTime / Mathf.Abs(oppFansLerp);
            }
        }
        else
        {
            oppBreakTime = aniTime / 100;
        }

		// IsPlay drives the score-board Animators for the duration; FansImgEnd clears it when the
		// winner's tween completes or on leave.
		myFansImage.GetComponent<Animator> ().SetBool ("IsPlay", true);
		oppFansImage.GetComponent<Animator> ().SetBool ("IsPlay", true);
		myFansText.GetComponent<Animator> ().SetBool ("IsPlay", true);
		oppFansText.GetComponent<Animator> ().SetBool ("IsPlay", true);

        Transform myFansUp = myFansText.transform.parent.Find("MyDownPos");
        Transform oppFansDown = oppFansFlowText.transform.parent.Find("OppDownPos");

        myFansFlowText.gameObject.SetActive(true);
        oppFansFlowText.gameObject.SetActive(true);

        isPlayerTextAni = true;

		// Labels fade in over 0.5 s from the transparent colour that OnLeave leaves them in; the
		// child Image snaps to opaque.
		myFansFlowText.DOColor (new Color (1, 1, 1, 1), 0.5f);
		myFansFlowText.GetComponentInChildren<Image> ().DOColor (new Color (1, 1, 1, 1), 0f);
		oppFansFlowText.DOColor (new Color (1, 1, 1, 1), 0.5f);
		oppFansFlowText.GetComponentInChildren<Image> ().DOColor (new Color (1, 1, 1, 1), 0f);

        if (Singleton<Game>.Instance.WinGame)
        {
			if(myFansLerp != 0)
			{
				coroutines.Add(StartCoroutine(MyFansTextAni(true)));
			}
			if(oppFansLerp != 0)
			{
				coroutines.Add(StartCoroutine(OppFansTextAni(false)));
			}

            // Positive changes get an explicit plus; zero and negative values print as is, for
            // example "0" or "-12".
            myFansFlowText.text = myFlow > 0 ? "+" + myFlow : myFlow.ToString();
            oppFansFlowText.text = oppFlow > 0 ? "+" + oppFlow : oppFlow.ToString();

            myFansFlowText.transform.position = myFansUp.transform.position;
            myFansFlowText.transform.DOMoveY(myFansText.transform.position.y - 0.16f, aniTime, false).OnComplete(() => { myFansText.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans.ToString(); FansImgEnd(); });

			oppFansFlowText.transform.position = oppFansText.transform.position;
            oppFansFlowText.transform.DOMoveY(oppFansDown.transform.position.y + 0.16f, aniTime, false).OnComplete(() => { oppFansText.text = Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans.ToString();});

            // After 2 s the labels fade out over aniTime minus 2 seconds (2 s), so they are gone
            // when the 4 s move ends.
            Timer t3 = Timer.Register(2f,() =>{
                myFansFlowText.DOColor(new Color(1, 1, 1, 0), aniTime - 2);
                myFansFlowText.GetComponentInChildren<Image>().DOColor(new Color(1, 1, 1, 0), 0.5f);
				oppFansFlowText.DOColor(new Color(1, 1, 1, 0), aniTime - 2);
				oppFansFlowText.GetComponentInChildren<Image>().DOColor(new Color(1, 1, 1, 0), 0.5f);
			});
			allTimers.Add (t3);
        }
        else 
        {
			if(myFansLerp != 0)
			{
				coroutines.Add(StartCoroutine(MyFansTextAni(false)));
			}
			if(oppFansLerp != 0)
			{
				coroutines.Add(StartCoroutine(OppFansTextAni(true)));
			}

            myFansFlowText.text = myFlow > 0 ? "+" + myFlow : myFlow.ToString();
            oppFansFlowText.text = oppFlow > 0 ? "+" + oppFlow : oppFlow.ToString();

            myFansFlowText.gameObject.SetActive(true);
            oppFansFlowText.gameObject.SetActive(true);

            oppFansFlowText.transform.position = oppFansDown.transform.position;
            oppFansFlowText.transform.DOMoveY(oppFansText.transform.position.y - 0.16f, aniTime, false).OnComplete(() => { oppFansText.text = Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans.ToString(); FansImgEnd(); });

            myFansFlowText.transform.position = myFansText.transform.position;
            myFansFlowText.transform.DOMoveY(myFansUp.transform.position.y + 0.16f, aniTime, false).OnComplete(() => { myFansText.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans.ToString();});
            // On a loss the fade starts at 4 s instead of 2 s, so the labels stay visible until
            // about 6 s.
            Timer t4 = Timer.Register (4f, () => {
				myFansFlowText.DOColor (new Color (1, 1, 1, 0), aniTime - 2);
				myFansFlowText.GetComponentInChildren<Image> ().DOColor (new Color (1, 1, 1, 0), 0.5f);
				oppFansFlowText.DOColor (new Color (1, 1, 1, 0), aniTime - 2);
				oppFansFlowText.GetComponentInChildren<Image> ().DOColor (new Color (1, 1, 1, 0), 0.5f);
			});
			allTimers.Add (t4);
        }
    }

	/// <summary>
	/// Returns the score-board Animators to idle; OnLeave also calls it in case the tween that
	/// would call it never completed.
	/// </summary>
	void FansImgEnd() {
		myFansImage.GetComponent<Animator> ().SetBool ("IsPlay", false);
		oppFansImage.GetComponent<Animator> ().SetBool ("IsPlay", false);

		myFansText.GetComponent<Animator> ().SetBool ("IsPlay", false);
		oppFansText.GetComponent<Animator> ().SetBool ("IsPlay", false);
    }

    /// <summary>
    /// Handles the result messages (win or loss), energy changes and the request to enter the next
    /// match; each delayed action is recorded in allTimers.
    /// </summary>
    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        var opcode = message.OpCode();
        switch (opcode)
        {
            case OPCODE_GAME.OpYouWin:

				// moveAds is static, so a recharge seen on one win keeps skipping ads in later
				// results as well.
				if (StoreManager.Instance.HaveRecharge) {
					moveAds = true;
				}

				WatchVideoAds(moveAds);

				VC_CoinAni.youWin = true;

				Singleton<ProfilerManager>.Instance.RequestMyPlayerData(new []{ PLAYER_DATA.PpCoin });
                // Winner's fans come from the message; a robot opponent's loss is computed locally
                // from pre-match fans, and a human opponent's comes from the message.
                var msg = message as YouWinMsg;
                Singleton<DataCenter>.Instance.ballCount = msg.GdCount;

                int myPrefans = (int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans;
                int myNowFans = (int)msg.WinerFans;
                Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans = msg.WinerFans;

				int oppPrefans = (int)Singleton<DataCenter> .Instance.OppPlayerMsg.BasicData.Fans;
                var oppNowFans = 0;
                if (Player.GetOppPlayer().Profile.BasicData.IsRobot)
                {
					// Arguments are from the robot's point of view: its own pre-match fans first,
					// then mine, with false meaning it lost.
					oppNowFans = oppPrefans + CalFansByMatchResult (false, oppPrefans, myPrefans);
                }
                else 
                {
                    oppNowFans = (int)msg.LoserFans;

                }

                // The result is clamped at zero before it is cast to uint, so a large computed
                // loss cannot wrap into a huge fan count.
                if(oppNowFans < 0)
                {
                    oppNowFans = 0;
                }

                Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans = (uint)oppNowFans;
				// AnimateText waits 1 s so that the banner and poses lead; the deltas are new
				// minus pre-match fans as computed here.
				Timer t5 = Timer.Register (1.0f, () => {
					AnimateText (myNowFans - myPrefans, oppNowFans - oppPrefans);
				});
				allTimers.Add (t5);
				// Win_Lose timing: 3.5 s with full data during the match-guide tutorial; 6.5 s
				// with zeroed data after a stadium animation, an invite fight, or an energy
				// shortage; otherwise 6.5 s with the fan change, awards and league points.
				if (!GameConfigurations.Instance.GetMyConfig<bool> ("SkipBeginerTutorial")&&Archive.GetGuidLevel() == GuidLevel.MatchGuide) {
					Timer t6 = Timer.Register(3.5f,()=>{ 
						Singleton<ViewManager>.Instance.OpenWindow ("Game/Win_Lose",true,myNowFans - myPrefans,Singleton<DataCenter>.Instance.awards,msg.WinnerLeaguePoints);
					});
					allTimers.Add (t6);
				}
                else if (VC_Match.isPlayStadiumIdAni || Singleton<Game>.Instance.IsInviteFight)
                {
					Timer t7 = Timer.Register(6.5f,()=>{
						Singleton<ViewManager>.Instance.OpenWindow ("Game/Win_Lose",true,0,0,0);
					});
					allTimers.Add (t7);
                }
                else if (Win_Energy.isEnergyNotEnough)
                {
					Timer t8 = Timer.Register(6.5f,()=>{
						Singleton<ViewManager>.Instance.OpenWindow ("Game/Win_Lose",true,0,0,0);
					});
					allTimers.Add (t8);
                }
				else 
				{
					Timer t9 = Timer.Register(6.5f,()=>{ 
						Singleton<ViewManager>.Instance.OpenWindow ("Game/Win_Lose",true,myNowFans - myPrefans,Singleton<DataCenter>.Instance.awards,msg.WinnerLeaguePoints);
					});
					allTimers.Add (t9);
				}
				
				// Either condition, stadium other than 1 or not the first day, allows the grading
				// window to open if it has not opened yet.
				if(Singleton<DataCenter>.Instance.enterStadiumId != 1 && !GradingSystemManager.Instance.IsOpened)
				{
					GradingSystemManager.Instance.canOpen = true;
				}

				if(GradingSystemManager.Instance.IsFirstDay == false && !GradingSystemManager.Instance.IsOpened)
				{
					GradingSystemManager.Instance.canOpen = true;
				}

                break;
            case OPCODE_GAME.OpYouLost:

				VC_CoinAni.youLose = true;

				Debug.Log ("lostgame");

				// Unlike the win path, this does not check for a recharge first; moveAds keeps
				// whatever value it already has.
				WatchVideoAds(moveAds);

				Debug.Log ("回合结束" + count + "广告开启状态" + moveAds + "高频广告开启" + frequentAds);
				
				Singleton<ProfilerManager>.Instance.RequestMyPlayerData(new[] { PLAYER_DATA.PpCoin });
                var losemsg = message as YouLoseMsg;
                var myprefans = (int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans;
                var mynowFans = (int)losemsg.LoserFans;
                Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans = losemsg.LoserFans;

				var oppprefans = (int)Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans;
                var oppnowFans = 0;
                if (Player.GetOppPlayer().Profile.BasicData.IsRobot)
                {
					// The robot's win is computed with true, using its own pre-match fans against
					// mine; a human's new total comes from the message.
					oppnowFans = oppprefans + CalFansByMatchResult(true, oppprefans, myprefans);
                }
                else 
                {
                    oppnowFans = (int)losemsg.WinerFans;
                }
                if(oppnowFans < 0)
                {
                    oppnowFans = 0;
                }
                
                Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Fans = (uint)oppnowFans;
				Timer t10 = Timer.Register (1.0f, () => {
					AnimateText (mynowFans - myprefans, oppnowFans - oppprefans);
				});
				allTimers.Add (t10);
                var myLostFans = mynowFans - myprefans;
                // The coin change shown for a loss is the stadium entry fee, negated.
                var myLostCoin = - Singleton<DataCenter>.Instance.enterFee;
				Timer t11 = Timer.Register(6.5f,()=>{ 
					Singleton<ViewManager>.Instance.OpenWindow ("Game/Win_Lose",true,myLostFans,myLostCoin,losemsg.LoserLeaguePoints);
				});
				allTimers.Add (t11);
                break;
            case OPCODE_GAME.MsgMyPlayerDateChanged:
                var cmsg = (message as ClientInnerMsg);
                var p = cmsg.Get<List<PLAYER_DATA>>("propties");
                // Only reacts when energy is among the changed properties; the label still shows
                // the previous value, so comparing the two detects a gain and plays the stamina
                // sound.
                if(p != null && p.Contains(PLAYER_DATA.PpEnergy))
                {
                        uint boforeEnergy = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy;
                        uint textEnergy = uint.Parse(healthPoint.text);
                    if(boforeEnergy > textEnergy)
                        Singleton<SoundsManger>.Instance.Play(SoundID.Staminaup, false);
                    energySlider.value = (float)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy / Singleton<DataCenter>.Instance.myTotalHealthPoint;
                    healthPoint.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy.ToString();
                }

                break;
            // Shows the one-energy spend animation, then after 1 s sends the stadium request and
            // switches to the match view.
            case OPCODE_GAME.MsgEnterMatch:
                PlayHealthPointAni();
                Timer t12 = Timer.Register(1.0f, () => {
                    var m = new Pk2Proto.HandleStadiumsMsg();
                    m.StadiumId = (uint)Singleton<DataCenter>.Instance.enterStadiumId;
                    Singleton<Game>.Instance.SendExternalMsg(m);
                    Singleton<ViewManager>.Instance.SwitchView("GameCore/MatchView", "Back3DCamera");
                });
				allTimers.Add (t12);
                break;
        }
    }
    
    /// <summary>
    /// Does nothing without the ads flag or when moveads is true. New users play an ad on every
    /// third call, because count is static and survives between matches; other users play one on
    /// every call.
    /// </summary>
    public void WatchVideoAds(bool moveads)
    {
		if (!Archive.GetIsHaveADS()) {
			return;
		}

			if(!moveads) {
				if (Singleton<DataCenter>.Instance.MyLoginMsg.IsNewUser) {
					frequentAds = false;
				} else {
					frequentAds = true;
				}
				if (!frequentAds) {
					count++;
				} else if (frequentAds) {
					Singleton<AdsManager>.Instance.WatchVideoAds(10f);
				}
			
				if (count == 3) {
					Singleton<AdsManager>.Instance.WatchVideoAds(10f);
					count = 0;
				}
			}
    }

	/// <summary>
	/// Fan change for a robot opponent at the entered stadium (ids are 1-based, hence the minus
	/// one). w is +1.5 when the other side has more fans, otherwise -1.5. A win gives FansWinNum +
	/// w·sqrt(|diff|), clamped to 1..2·FansWinNum: with FansWinNum 20, 100 against 200 gives
	/// 20+15=35. A loss gives (-FansWinNum + w·sqrt)/WinLossRatio, clamped to -2·FansWinNum..-1:
	/// with ratio 2, 200 against 100 gives (-20-15)/2=-17.5, truncated to -17.
	/// </summary>
	int CalFansByMatchResult(bool result, int myfans, int oppFnas)
	{
		var stadium = Singleton<DataCenter>.Instance.AllStadiumsData.Stadiums [Singleton<DataCenter>.Instance.enterStadiumId - 1];
		var ratio = stadium.WinLossRatio;
		var w = 0.0f;
		if (oppFnas > myfans) {
			w = 1.5f;
		} else {
			w = -1.5f;
		}

		if (result) {
			var fans = (int)((int)stadium.FansWinNum + w * Mathf.Sqrt (Mathf.Abs (myfans - oppFnas)));
		    fans = (int)Mathf.Clamp (fans, 1, stadium.FansWinNum * 2);
			return fans;
		} else {
			int lostFans = (int)((-(int)stadium.FansWinNum + w * Mathf.Sqrt (Mathf.Abs (oppFnas - myfans))) / ratio);
			if (lostFans < -stadium.FansWinNum * 2) {
				lostFans = -(int)stadium.FansWinNum * 2;
			}
			if (lostFans > -1) {
				lostFans = -1;
			}
			return lostFans;
		}
	}

	/// <summary>
	/// Restores the shared score board and scene to their pre-result state, then cancels all
	/// recorded timers and coroutines.
	/// </summary>
	public override void OnLeave() {
		base.OnLeave();
		if (coinAni != null)
            GameObject.Destroy(coinAni.gameObject);

		bonusTime.gameObject.SetActive(false);
        Singleton<Game>.Instance.myWindDirection = Vector3.zero;
        FansImgEnd();

        // Clears the opponent's profile data that the result handlers read, so the next match must
        // supply new data.
        oppPlayer.Profile.BasicData = null;
        myFansFlowText.gameObject.SetActive(false);
        oppFansFlowText.gameObject.SetActive(false);
        
		// Labels are left fully transparent so the next AnimateText fades them in from alpha 0.
		myFansFlowText.color = new Color (1, 1, 1, 0);
		myFansFlowText.GetComponentInChildren<Image> (true).color = new Color (1, 1, 1, 0);
		oppFansFlowText.color = new Color (1, 1, 1, 0);
		oppFansFlowText.GetComponentInChildren<Image> (true).color = new Color (1, 1, 1, 0);

		// Scales are reset because the IsPlay animations may have stopped mid-pulse.
		myFansText.transform.localScale = new Vector3 (1, 1, 1);
		oppFansText.transform.localScale = new Vector3 (1, 1, 1);

		myFansImage.transform.localScale = new Vector3 (1, 1, 1);
		oppFansImage.transform.localScale = new Vector3 (1, 1, 1);

		Transform dummyChallengePlayer = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.ChallengePlayer,null);
		Singleton<ViewManager>.Instance.CloseWidget ("GW_Emotion");
		myPlayer.SetPosition(CoordinateSysExt.GetPosition(dummyChallengePlayer));
		myPlayer.SetRotation(Quaternion.identity);
		foreach (var t in allTimers) {
			if (t != null)
				t.Cancel ();
		}
		foreach (var c in coroutines) {
			if (c != null)
				StopCoroutine (c);
		}
	}
	/// <summary>
	/// Plays 8 firework bursts 0.5 s apart at random offsets above and in front of
	/// fireworkStartPos; the static haveBack flag cuts the sequence short and is reset when it is
	/// read.
	/// </summary>
	IEnumerator Congratulate() {
        for (int i = 0; i < 8; i++)
        {
			if (haveBack) {
				haveBack = false;
				yield break;
			}
            var randomPos = new Vector3(fireworkStartPos.x + UnityEngine.Random.Range(-1.8f, 1.8f), fireworkStartPos.y + UnityEngine.Random.Range(1.5f, 1.8f), fireworkStartPos.z + UnityEngine.Random.Range(1f, 1.5f));
            Effects.Instance.Play(EffectID.Fireworks, randomPos, 1f, default(Quaternion), false);
            yield return new WaitForSeconds(0.5f);
        }
    }

	/// <summary>
	/// Also runs when the object is disabled without OnLeave; it stops the Overwhelming colour-bar
	/// effect and cancels the same timers and coroutines.
	/// </summary>
	public void OnDisable ()
	{
		Effects.Instance.Stop(EffectID.equip_up_color_bar);

		foreach (var t in allTimers) {
			if (t != null)
				t.Cancel ();
		}
		foreach (var c in coroutines) {
			if (c != null)
				StopCoroutine (c);
		}
	}

    Transform healthPointAni;
    public Text healthPoint;
    public Slider energySlider;
    public Transform health;
	/// <summary>
	/// Static, so it holds the BonusTime transform found by the most recent Intial, shared by every
	/// instance.
	/// </summary>
	public static Transform bonusTime = null;

    /// <summary>
    /// Shows current energy, then after 0.5 s tweens the slider over 1 s toward one point less. The
    /// label shows one less when energy is at least 1 and otherwise stays at the unchanged value.
    /// The floating marker rises 120 local units in 0.8 s and then hides.
    /// </summary>
    public void PlayHealthPointAni()
    {
        healthPointAni.gameObject.SetActive(true);
        energySlider.gameObject.SetActive(true);
        energySlider.value = (float)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy / Singleton<DataCenter>.Instance.myTotalHealthPoint;
        healthPoint.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy.ToString();
		Timer t1 = Timer.Register (0.5f, () => {
			energySlider.DOValue ((float)(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy - 1) / Singleton<DataCenter>.Instance.myTotalHealthPoint, 1);
			if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy >= 1) {
				healthPoint.text = (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy - 1).ToString ();
			} else {
				healthPoint.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy.ToString ();
			}
		});
		allTimers.Add (t1);
		healthPointAni.DOLocalMoveY(healthPointAni.localPosition.y + 120, 0.8f).OnComplete(() => { healthPointAni.gameObject.SetActive(false); });
    }
	/// <summary>
	/// These statics persist across instances and matches: haveBack stops the fireworks, moveAds
	/// skips ads, and count tracks calls between ads for new users.
	/// </summary>
	public static bool haveBack = false;
	public static bool moveAds = false;
	public bool frequentAds = true;
	static int count = 0;
}
