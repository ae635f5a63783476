/*
 * Plays the end-of-round sequence after a kick. Intial releases the ball from any keeper hold,
 * moves both players to finish dummies, switches to the freedom camera and starts the
 * PlayCameraAniamtion coroutine. The coroutine decides from the last recorded result whether the
 * local player won the kick, plays a camera state and renders a close-up into a render texture. It
 * also picks random win or lose animations for both players and then schedules the
 * ready-for-next-turn message. OnLeave closes the close-up cameras and stops the goal fireworks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VC_RoundResult : ViewComponetBase
{
	/// <summary>
	/// Queues a logic-tick task with a Duration of 3500. Its body sends ReadyForNextTurnMsg to the
	/// external side and also dispatches the same instance locally.
	/// </summary>
	private void GoToNextTurn()
	{
		Singleton<LogicTickTaskManager>.Instance.AddTask(new LogicFrameTask
		{
			Duration = 3500u,
			Task = delegate
			{
				
                Pk2Proto.ReadyForNextTurnMsg clientMsg = new Pk2Proto.ReadyForNextTurnMsg();
                Singleton<Game>.Instance.SendExternalMsg(clientMsg);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(clientMsg);
			}
		});
	}
	private Transform shootingResult;
	private Player keeper;
	private Player shooter;
	private Transform keepingResult;
	private Camera freedomCamera;
	private Animator freedomCameraAnimator;
	/// <summary>
	/// Holds the result of ReleaseFromHoldingState, which Intial uses to decide whether to report a
	/// held-ball task.
	/// </summary>
	private bool haveHoldingBall;
    private RenderTexture cameraTexture;
    public override void Intial(params object[] paras)
	{
		base.Intial();

		keeper = GetKeeper();
		shooter = GetShooter();
        haveHoldingBall = ball.ReleaseFromHoldingState();
        // The task report is sent only when a held ball was released and the local player is the
        // keeper, with a count of 1.
        if (haveHoldingBall && keeper.IsMyPlayer())
        {
            Pk2Proto.TaskOnCompleting taskOnCompleting = new Pk2Proto.TaskOnCompleting();
            taskOnCompleting.Count = 1;
            taskOnCompleting.OnCompletingTask = Pk2Proto.TaskType.DefancHdldBall;
            Singleton<Game>.Instance.SendExternalMsg(taskOnCompleting);
        }
		shooter.SetTransparent(1f);
		shooter.DummyType = Dummys.DummyType.DummyStFinished00;
		keeper.DummyType = Dummys.DummyType.DummyGKFineshed00;
		keeper.ResetKeeper();
		shooter.ResetShooter();
		CameraManager.Instance.SwitchCamera(new CameraManager.CameraType[]
		{
			CameraManager.CameraType.FreedomCamera
		});
		freedomCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.FreedomCamera);
		// The camera object is switched off and on again, so its components go through disable and
		// enable.
		freedomCamera.gameObject.SetActive(false);
        freedomCamera.gameObject.SetActive(true);
		// Loading cameraTexture after StartCoroutine still works, because the coroutine runs only
		// up to its first yield here and reads the texture a frame later.
		base.StartCoroutine(PlayCameraAniamtion());
        cameraTexture=ResourceManager.Instance.Load<RenderTexture>("SecondCamera");
	}
	private IEnumerator PlayCameraAniamtion()
	{
		// Waits one frame before reading the camera's Animator and the round results.
		yield return null;
		Singleton<JudgmentController>.Instance.Hide();
		freedomCameraAnimator = freedomCamera.GetComponent<Animator>();
		freedomCameraAnimator.Play("DefaultState");
		List<bool> myResult = Singleton<Game>.Instance.GetMyRoundResult();
		List<bool> oppResult = Singleton<Game>.Instance.GetOppRoundResult();
		bool myWin = false;
		if (myPlayer.IsShooting)
		{
			myWin = myResult[myResult.Count - 1];
		}
		else
		{
			myWin = !oppResult[oppResult.Count - 1];
		}
		Pk2Proto.ClientInnerMsg playRoundMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgPlayRoundAnimation);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(playRoundMsg);
		// The camera plays StFinish when the shooter scored and GkFinish when the keeper saved.
		// The close-up camera that renders into cameraTexture always belongs to the player who
		// lost the kick.
		if (myPlayer.IsShooting)
		{
			if (myWin)
			{
				freedomCameraAnimator.Play(CameraManager.FreedomCameraState.StFinish.ToString());
				CameraManager.Instance.OpenCamera(CameraManager.CameraType.OppPlayerCamera);
				Camera oppCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.OppPlayerCamera);
				oppCamera.targetTexture = cameraTexture;
			}
			else
			{
				freedomCameraAnimator.Play(CameraManager.FreedomCameraState.GkFinish.ToString());
				CameraManager.Instance.OpenCamera(CameraManager.CameraType.MyPlayerCamera);
				Camera myCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.MyPlayerCamera);
				myCamera.targetTexture = cameraTexture;
			}
		}
		else if (myWin)
		{
			freedomCameraAnimator.Play(CameraManager.FreedomCameraState.GkFinish.ToString());
			CameraManager.Instance.OpenCamera(CameraManager.CameraType.OppPlayerCamera);
			Camera oppCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.OppPlayerCamera);
			oppCamera.targetTexture = cameraTexture;
		}
		else
		{
			freedomCameraAnimator.Play(CameraManager.FreedomCameraState.StFinish.ToString());
			CameraManager.Instance.OpenCamera(CameraManager.CameraType.MyPlayerCamera);
			Camera myCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.MyPlayerCamera);
			myCamera.targetTexture = cameraTexture;
		}
		if (myPlayer.IsShooting)
		{
			if (myWin)
			{
				if (Singleton<DataCenter>.Instance.male)
				{
					// Random.Range with ints excludes the upper bound, so this picks StRoundWin01
					// to 07. A female shooter instead gets StFemaleRoundWin00, 02 or 04 half the
					// time, and otherwise StRoundWin05 to 07.
					AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("StRoundWin0", UnityEngine.Random.Range(1, 8)));
					myPlayer.SetAnimationClip(animationId, true, -1f, null, true);
				}
				else if (UnityEngine.Random.Range(0, 2) == 1)
				{
					List<int> indexes = new List<int> { 0, 2, 4 };
					AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("StFemaleRoundWin0", CoordinateSysExt.RandomGet<int>(indexes)));
					myPlayer.SetAnimationClip(animationId, true, -1f, null, true);
				}
				else
				{
					AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("StRoundWin0", UnityEngine.Random.Range(5, 8)));
					myPlayer.SetAnimationClip(animationId, true, -1f, null, true);
				}
			}
			else
			{
				// Losing picks PlayerRoundLose01 to 04.
				AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("PlayerRoundLose0", UnityEngine.Random.Range(1, 5)));
				myPlayer.SetAnimationClip(animationId, true, -1f, null, true);
			}
		}
		else if (myWin)
		{
			if (Singleton<DataCenter>.Instance.male)
			{
				// A winning male keeper gets GkRoundWin01 to 03; a female keeper gets
				// StFemaleRoundWin01 or 03.
				AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("GkRoundWin0", UnityEngine.Random.Range(1, 4)));
				myPlayer.SetAnimationClip(animationId, true, -1f, null, true);
			}
			else
			{
				List<int> indexes = new List<int> { 1, 3 };
				int index = CoordinateSysExt.RandomGet<int>(indexes);
				AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("StFemaleRoundWin0", index.ToString()));
				myPlayer.SetAnimationClip(animationId, true, -1f, null, true);
			}
		}
		else
		{
			AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("PlayerRoundLose0", UnityEngine.Random.Range(1, 5)));
			myPlayer.SetAnimationClip(animationId, true, -1f, null, true);
		}
		// The opponent's animation mirrors the local one, using !myWin as its win flag and
		// OppIsMale for its variant.
		if (oppPlayer.IsShooting)
		{
			if (!myWin)
			{
				if (Singleton<DataCenter>.Instance.OppIsMale)
				{
					AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("StRoundWin0", UnityEngine.Random.Range(1, 8)));
					oppPlayer.SetAnimationClip(animationId, true, -1f, null, true);
				}
				else if (UnityEngine.Random.Range(0, 2) == 1)
				{
					List<int> indexes = new List<int> { 0, 2, 4 };
					AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("StFemaleRoundWin0", CoordinateSysExt.RandomGet<int>(indexes)));
					oppPlayer.SetAnimationClip(animationId, true, -1f, null, true);
				}
				else
				{
					AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("StRoundWin0", UnityEngine.Random.Range(5, 8)));
					oppPlayer.SetAnimationClip(animationId, true, -1f, null, true);
				}
			}
			else
			{
				AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("PlayerRoundLose0", UnityEngine.Random.Range(1, 5)));
				oppPlayer.SetAnimationClip(animationId, true, -1f, null, true);
			}
		}
		else if (!myWin)
		{
			if (Singleton<DataCenter>.Instance.OppIsMale)
			{
				AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("GkRoundWin0", UnityEngine.Random.Range(1, 4)));
				oppPlayer.SetAnimationClip(animationId, true, -1f, null, true);
			}
			else
			{
				List<int> indexes = new List<int> { 1, 3 };
				int index = CoordinateSysExt.RandomGet<int>(indexes);
				AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("StFemaleRoundWin0", index.ToString()));
				oppPlayer.SetAnimationClip(animationId, true, -1f, null, true);
			}
		}
		else
		{
			AnimationId animationId = (AnimationId)Enum.Parse(typeof(AnimationId), string.Concat("PlayerRoundLose0", UnityEngine.Random.Range(1, 5)));
			oppPlayer.SetAnimationClip(animationId, true, -1f, null, true);
		}
		// The next turn is scheduled only after both players' animations have started.
		GoToNextTurn();
	}
	public override void OnFixedUpdate()
	{
		// Only the keeper's own OnFixedUpdate runs here; the shooter is advanced only through its
		// state machine.
		keeper.OnFixedUpdate();
		ball.OnFixedUpdate();
		keeper.StateMachine.OnFixedUpdate();
		shooter.StateMachine.OnFixedUpdate();
	}
	public override void OnLeave()
	{
		base.OnLeave();
        // The ball is reset first, before the close-up cameras are closed.
        ball.ResetBallState();
        // Both close-up cameras are closed and their target textures cleared here.
        CameraManager.Instance.CloseCamera(CameraManager.CameraType.OppPlayerCamera);
        Camera cm2 = CameraManager.Instance.GetCamera(CameraManager.CameraType.OppPlayerCamera);
        cm2.targetTexture=null;
        CameraManager.Instance.CloseCamera(CameraManager.CameraType.MyPlayerCamera);
        Camera cm1 = CameraManager.Instance.GetCamera(CameraManager.CameraType.MyPlayerCamera);
        cm1.targetTexture=null;

        // Every grandchild of the firework dummy is deactivated and its particle system stopped.
        // Each grandchild must carry a ParticleSystem, because the GetComponent result is used
        // without a null check.
        Transform Dummy_fireworkTransform=Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Dummy_GoalFireWork);
    foreach(Transform child in  Dummy_fireworkTransform) {
        foreach(Transform c in child){
        c.gameObject.SetActive(false);
        var ps=c.GetComponent<ParticleSystem>();
        ps.Stop();
        }
    }
	}
}
