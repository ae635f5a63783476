/*
 * Wraps VC_Shoot4Guide for a fixed tutorial round. Intial subscribes handlers that overwrite the
 * shot and keeper parameters with fixed values, then adds VC_Shoot4Guide with "Round3" so it uses
 * its curve-shot text and animation; OnLeave removes both handlers.
 */
using UnityEngine;
using DG.Tweening;
using Google.Protobuf;
using Pk2Proto;

public class VC_Shoot4GuideRound3 : ViewComponetGuideBase
{

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        ball.shooted += OnBallShooted;
        Player.GetKeeper().OnKeeping += OnGkeeping;
        // The added guide runs its own prompt and hand animation, while this component only
        // overrides parameters.
        Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_Shoot4Guide>(null, "Round3");
    }
    //写一下 守门员扑到不扑到的的参数
    private void OnGkeeping(SGKeepingParams keepPara)
    {
        keepPara.Velocity[0] = 0.000000f;
        keepPara.Velocity[1] = 0.3123576f;
        keepPara.Velocity[2] = 0.3123576f;
        keepPara.Direction[0] = 0.000000f;
        keepPara.Direction[1] = 144.80045f;
        keepPara.Direction[2] = 61.09722f;
        keepPara.Touch[0] = 220.0000f;
        keepPara.Touch[1] = -92.82698f;
        keepPara.Delay = 0;
        keepPara.IsShortJump = false;
    }

    private void OnBallShooted(SShootingParams sp)
    {
        sp.Speed = 0.9136627f;
        sp.Direction[0] = 0.9099352f;
        sp.Direction[1] = 0.16155247f;
        sp.Direction[2] = 0.38199317f;
        sp.RotSpeed = 200.66515f;
    }

    protected override GuideType GetGuideType()
    {
        return GuideType.ShootGuideRound3;
    }

    public override bool NeedInitial
    {
        get
        {
            base.Intial();
            // Set up only when exactly two round results are recorded and the local player is the
            // shooter.
            return Singleton<Game>.Instance.GetMyRoundResult().Count == 2 && myPlayer.IsShooter;
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ball.shooted -= OnBallShooted;
        Player.GetKeeper().OnKeeping -= OnGkeeping;
    }
}
