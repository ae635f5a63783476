/*
 * Runs a local goalkeeping practice loop. Setup puts the local player in goal and the opponent in
 * the shooter role behind the keeper camera. After that, each frame turns a mouse drag into a
 * recorded gesture that drives the keeper's dive. The R and P keys restart the shot, and P also
 * cycles the ball type. OnFixedUpdate forwards physics steps to both players.
 */
using System;
using System.Collections.Generic;
using static Dummys;
using Pk2Proto;
using UnityEngine;

public class LocalLoopKeeping : VC_Fight
{
	private Camera keeperCamera;
	private bool slide;
	/// <summary>
	/// Screen-space mouse positions collected between press and release; the list is cleared on
	/// each new press.
	/// </summary>
	private List<Vector2> gesture = new List<Vector2>(); 
	private int index;

	public override void Intial(params object[] paras)
	{
		base.Intial();
		ball.LastShootTime = Tool.GetFrameTime();
		keeperCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.KeeperCamera);
		CameraManager.Instance.SwitchCamera(CameraManager.CameraType.KeeperCamera);
		CameraManager.Instance.receiveKeeperJump = false;
		ViewComponetBase.canvas.enabled = false;
		ball.DummyType = DummyType.DummyBall1;
		ball.ResetBallState();
		myPlayer.IsKeeper = true;
		myPlayer.DummyType = DummyType.DummyGK;
		myPlayer.ResetKeeper();
		oppPlayer.IsKeeper = false;
		oppPlayer.DummyType = DummyType.DummyShoot1;
		oppPlayer.ResetShooter();
		myPlayer.StateMachine.StartPlayerStateMachine();
	}
	
	void Update()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			slide = true;
			gesture.Clear();
		}

		if (UnityEngine.Input.GetMouseButtonUp(0))
		{
			slide = false;
			ball.LastShootTime = Tool.GetFrameTime();
			myPlayer.DiveByTouch(gesture);
		}
		
		// Points are sampled once per frame while the button is held, so the number of points in a
		// gesture depends on the frame rate.
		if(slide)
		{
			gesture.Add(new Vector2(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y));
			ShowFingerTrail(Player.TrailRenderer, keeperCamera);
		}

		if (UnityEngine.Input.GetKeyDown(KeyCode.R))
		{
			myPlayer.ResetKeeper();
			oppPlayer.ResetShooter();
			ball.ResetBallState();
			ball.LastShootTime = Tool.GetFrameTime();
			myPlayer.StateMachine.StartPlayerStateMachine();
		}

		if (UnityEngine.Input.GetKeyDown(KeyCode.P))
		{
			// index++ % 5 + 1 cycles DummyBall1 through DummyBall5. Index 0 gives DummyBall1,
			// index 4 gives DummyBall5, and index 5 wraps back to DummyBall1.
			ball.DummyType = (DummyType)Enum.Parse(typeof(DummyType), "DummyBall" + (index++ % 5 + 1));
			ball.ResetBallState();
			myPlayer.ResetKeeper();
			oppPlayer.ResetShooter();
			ball.LastShootTime = Tool.GetFrameTime();
			myPlayer.StateMachine.StartPlayerStateMachine();
			// Replays the last recorded gesture, so the keeper repeats the previous dive against
			// the newly chosen ball.
			myPlayer.DiveByTouch(gesture);
		}
	}

	public override void OnFixedUpdate()
	{
		myPlayer.OnFixedUpdate();
		myPlayer.StateMachine.OnFixedUpdate();
		oppPlayer.OnFixedUpdate();
	}

	public override void OnLeave()
	{
		base.OnLeave();
		// Stops the keeper state machine that Intial started and that R and P restart.
		myPlayer.StateMachine.Stop();
	}
}
