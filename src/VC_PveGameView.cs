/*
 * Sets up a PVE round. It shows the PVE boards, lets WidgetManager keep only the one for the
 * current game type and hides the fan objects. Ball, players, goal and camera are then placed for
 * shooting or for keeping, depending on the config's game mode. Stadium data is requested if none
 * is loaded, and the game receives a start-shooting or start-keeping message with the config's
 * ball index and wind, followed by a message that moves to the fight view.
 */
using System;
using Pk2Proto;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class VC_PveGameView : ViewComponetBase
{
    #region Controller

    public override void Intial(params object[] paras)
    {
        // The base is called without paras; paras[0] must be a PVEBaseConfig, or the cast below
        // throws.
        base.Intial();
        Singleton<ViewManager>.Instance.ShowWidget("PveKeepBoard");
        Singleton<ViewManager>.Instance.ShowWidget("PveShootBoard");
        Singleton<ViewManager>.Instance.ShowWidget("ScoreBoard");
        Singleton<ViewManager>.Instance.ShowWidget("PveBaziBoard");
        Singleton<ViewManager>.Instance.ShowWidget("PveIntegralBoard");
        // Runs after all five widgets are shown, because SetAllBoard finds them by their (Clone)
        // names.
        Singleton<WidgetManager>.Instance.SetAllBoard();

        CoordinateSysExt.FindChildRecursive(canvas.transform, "myFans").gameObject.SetActive(false);
        CoordinateSysExt.FindChildRecursive(canvas.transform, "oppFans").gameObject.SetActive(false);
        var pveBaseConfig = (PVEBaseConfig) paras[0];

        // GameMode is stored before the branch below, which reads it back.
        Singleton<Game>.Instance.GameMode = pveBaseConfig.gameMode;
        Singleton<FrameManager>.Instance.Reset();
        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            // Dummy names are built from BallPosIndex, e.g. index 2 gives DummyBall2; Enum.Parse
            // throws if no such member exists.
            ball.DummyType = (Dummys.DummyType) Enum.Parse(typeof (Dummys.DummyType), "DummyBall" + Singleton<Game>.Instance.BallPosIndex);
            ball.ResetBallState();

            // Shooting: my player shoots and the opponent keeps, seen through the shoot camera
            // with the net back shown.
            myPlayer.IsKeeper = false;
            myPlayer.DummyType = (Dummys.DummyType) Enum.Parse(typeof (Dummys.DummyType), "DummyShoot" + Singleton<Game>.Instance.BallPosIndex);
            CameraManager.Instance.ShootCameraDummyType = (Dummys.DummyType) Enum.Parse(typeof (Dummys.DummyType), "DummyShootCamera" + Singleton<Game>.Instance.BallPosIndex);
            CameraManager.Instance.ResetCameraState(CameraManager.CameraType.ShootCamera);
            goal.SetTransparent(1);

            myPlayer.ResetShooter();
            myPlayer.SetTransparent(1);
            oppPlayer.IsKeeper = true;
            oppPlayer.DummyType = Dummys.DummyType.DummyGK;
            oppPlayer.ResetKeeper();
            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.ShootCamera);
            Goal.GetGoal().ShowNetBack();
        }
        else
        {
            ball.DummyType = (Dummys.DummyType) Enum.Parse(typeof (Dummys.DummyType), "DummyBall" + Singleton<Game>.Instance.BallPosIndex);
            ball.ResetBallState();
            goal.SetTransparent(0);
            // Keeping swaps the roles: the opponent shoots from the GK-side dummy and my player
            // keeps, under the keeper camera with the net back hidden.
            oppPlayer.IsKeeper = false;
            oppPlayer.DummyType = (Dummys.DummyType) Enum.Parse(typeof (Dummys.DummyType), "DummyShootGkSide" + Singleton<Game>.Instance.BallPosIndex);
            oppPlayer.ResetShooter();
            myPlayer.IsKeeper = true;
            myPlayer.DummyType = Dummys.DummyType.DummyGK;
            myPlayer.ResetKeeper();
            CameraManager.Instance.ResetCameraState(CameraManager.CameraType.KeeperCamera);
            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.KeeperCamera);
            Goal.GetGoal().HideNetBack();
        }
        
        
        ball.transform.Find("Arrows").gameObject.SetActive(false);
        myPlayer.SetTransparent(1);
        oppPlayer.SetTransparent(1);

        // Stadium data is requested only when none is loaded yet.
        if (Singleton<DataCenter>.Instance.AllStadiumsData == null)
        {
            var loadStadiumsMsg = new LoadStadiumsMsg();
            Singleton<Game>.Instance.SendExternalMsg(loadStadiumsMsg);
        }

        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            // The start message goes straight to Game.ReciveMessage rather than out through
            // SendExternalMsg; the wind vector is copied component by component into a MsgVector3.
            var shootMsg = new StartShootingMsg();
            shootMsg.ShooterPos = pveBaseConfig.BallIndex;
            shootMsg.MyWindDir = new MsgVector3()
            {
                X = pveBaseConfig.wind.x,
                Y = pveBaseConfig.wind.y,
                Z = pveBaseConfig.wind.z,
            };
            Singleton<Game>.Instance.ReciveMessage(shootMsg);
        }
        else
        {
            var keepMsg = new StartKeepingMsg();
            keepMsg.ShooterPos = pveBaseConfig.BallIndex;
            keepMsg.MyWindDir = new MsgVector3()
            {
                X = pveBaseConfig.wind.x,
                Y = pveBaseConfig.wind.y,
                Z = pveBaseConfig.wind.z,
            };
            Singleton<Game>.Instance.ReciveMessage(keepMsg);
        }

        // Sent after the start message to move on to the fight view.
        var clientInnerMsg = new ClientInnerMsg(OPCODE_GAME.MsgGotoFightView);
        Singleton<Game>.Instance.ReciveMessage(clientInnerMsg);
    }

    #endregion
}
