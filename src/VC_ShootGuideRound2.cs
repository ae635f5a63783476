/*
 * A guided second shooting round. It applies only when the local player is the shooter and has
 * exactly one recorded round result. It turns off the countdown on each shooting component found
 * in the view and shows a text prompt. When the prompt is dismissed, it turns the countdowns back
 * on, and if the VC_Shooting6 variant is present it adds a further guide component to the current
 * view.
 */
using UnityEngine;
using Pk2Proto;

public class VC_ShootGuideRound2 : ViewComponetGuideBase
{
    private VC_Shooting shoot1 = null;
    private VC_Shooting2 shoot2 = null;
    private VC_Shooting6 shoot6 = null;
    protected override GuideType GetGuideType()
    {
        return GuideType.ShootGuideRound2;
    }

    public override bool NeedInitial
    {
        get
        {
            base.Intial();
            // A count of one means a single earlier round has finished, so this guide triggers on
            // the second round.
            return Singleton<Game>.Instance.GetMyRoundResult().Count == 1 && myPlayer.IsShooter;
        }
    }

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        shoot1 = this.GetComponetInView<VC_Shooting>();
        shoot2 = this.GetComponetInView<VC_Shooting2>();
        shoot6 = this.GetComponetInView<VC_Shooting6>();
        if (shoot1 != null)
        {
            shoot1.NeedCountDown = false;
        }
        if (shoot2 != null)
        {
            shoot2.NeedCountDown = false;
        }
        if (shoot6 != null)
        {
            shoot6.NeedCountDown = false;
        }
        PromptBox.Show(string.Empty, (string[])Singleton<TextManager>.Instance["TXT_00014"], HintTryShootBall);     
    }

    void HintTryShootBall()
    {
        if (shoot1 != null)
        {
            shoot1.NeedCountDown = true;
        }
        if (shoot2 != null)
        {
            shoot2.NeedCountDown = true;
        }
        // Unlike the other two, shoot6 keeps its countdown off here, and the added guide component
        // is given "Round2" as its argument.
        if (shoot6 != null)
        {
            Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_Shoot6Guide>(null, "Round2");      
        }
    }
}
