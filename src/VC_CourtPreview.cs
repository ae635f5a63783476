/*
 * Stages the pre-match stadium preview. In guide games it hides the scoreboard, resets the ball,
 * starts stadium music, and gives the shooter and keeper roles by the home flag. It then plays two
 * preview camera clips in a chain: the first clip's completion event starts the second. The second
 * clip's completion removes both events and sends PlayerIntroFinishedMsg. With useFixupdateMode,
 * the Animator is disabled and advanced by hand each fixed update using PK2.Time.DeltaTimeS.
 */
using Pk2Proto;
using UnityEngine;

public class VC_CourtPreview : ViewComponetBase
{
    private GameObject scoreBoard;
    private Animator previewCameraAnimator;
    private AnimationEventInfo preview1Info;
    private AnimationEventInfo preview2Info;

    /// <summary>
    /// When true, the camera Animator runs only through the manual Update in OnFixedUpdate, stepped
    /// by the game's own delta time.
    /// </summary>
    private bool useFixupdateMode = true;

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);

        // Found by its clone name. If no such object exists it is null, and the hiding step is
        // skipped.
        scoreBoard = GameObject.Find("ScoreBoard(Clone)");
        if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_GUID && scoreBoard != null)
        {
            scoreBoard.gameObject.SetActive(false);
        }
        Singleton<Game>.Instance.BallPosIndex = 3;
        ball.ResetPosAndState(false);

        Singleton<SoundsManger>.Instance.Play(SoundID.Bg_Stadium, true, true);

        Transform view = Singleton<ViewManager>.Instance.GetWidget("ScoreBoard");

        // At home the local player shoots and the opponent keeps. Away the roles swap, and each
        // side gets the reset matching its role.
        if (Singleton<DataCenter>.Instance.IsHome)
        {
            myPlayer.DummyType = Dummys.DummyType.DummyShoot3;
            oppPlayer.DummyType = Dummys.DummyType.DummyGK;
            myPlayer.IsKeeper = false;
            oppPlayer.IsKeeper = true;
            myPlayer.ResetShooter();
            oppPlayer.ResetKeeper();
        }
        else
        {
            myPlayer.DummyType = Dummys.DummyType.DummyGK;
            oppPlayer.DummyType = Dummys.DummyType.DummyShoot3;
            myPlayer.IsKeeper = true;
            oppPlayer.IsKeeper = false;
            oppPlayer.ResetShooter();
            myPlayer.ResetKeeper();
        }

        CameraManager.Instance.SwitchCamera(CameraManager.CameraType.PreviewCamera);

        Camera camera = CameraManager.Instance.GetCamera(CameraManager.CameraType.PreviewCamera);
        previewCameraAnimator = camera.GetComponent<Animator>();
        if (useFixupdateMode)
        {
            previewCameraAnimator.enabled = false;
        }
        else
        {
            previewCameraAnimator.enabled = true;
        }
        // Registers the first clip's event before playing it, so OnPreview1Complete can chain the
        // second clip.
        preview1Info = new AnimationEventInfo(previewCameraAnimator, 1.0f, "StadiumPreview1", OnPreview1Complete);
        AnimationManager.Instance.AddAnimationEvent(preview1Info);
        previewCameraAnimator.Play("StadiumPreview1");
    }

    void OnPreview1Complete(AnimationEventInfo obj)
    {
        preview2Info = new AnimationEventInfo(previewCameraAnimator, 1.0f, "StadiumPreview2", OnPreview2Complete);
        AnimationManager.Instance.AddAnimationEvent(preview2Info);
        previewCameraAnimator.Play("StadiumPreview2");
    }

    void OnPreview2Complete(AnimationEventInfo obj)
    {
        // Both events are removed only here, after the second clip completes.
        AnimationManager.Instance.RemoveAnimationEvent(preview1Info);
        AnimationManager.Instance.RemoveAnimationEvent(preview2Info);
        PlayerIntroFinishedMsg playerIntroFinishedMsg = new PlayerIntroFinishedMsg();
        Singleton<Game>.Instance.SendExternalMsg(playerIntroFinishedMsg);
    }

    public override void OnFixedUpdate()
    {
        if (useFixupdateMode)
        {
            previewCameraAnimator.Update(PK2.Time.DeltaTimeS);
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Leaving during a guide game opens the guide start widget.
        if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_GUID)
        {
            Singleton<ViewManager>.Instance.ShowWidget("GW_GuidStart");
        }
    }
}
