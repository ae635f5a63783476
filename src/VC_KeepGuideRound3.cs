/*
 * Runs the keeping tutorial in its third-round form, with the shot, dive and hand mirrored, and
 * asks for it only when the local player is not shooting and exactly two round results exist.
 */
using UnityEngine;
using UnityEngine.UI;
using PK2;
using Pk2Proto;
using Google.Protobuf;

public class VC_KeepGuideRound3 : VC_KeepGuide
{
    protected override GuideType GetGuideType()
    {
        return GuideType.KeepGuideRound3;
    }
    public override void Intial(params object[] paras)
    {
        // Must be set before base.Intial, because the base reads it while building the shot.
        isRound3 = true;
        base.Intial(paras);
    }
    public override bool NeedInitial
    {
        get
        {
            myPlayer = Player.GetMyPlayer();
            if (myPlayer.IsShooting)
            {
                return false;
            }
            // Only exactly two recorded results qualify; one or three results return false.
            if (Singleton<Game>.Instance.GetMyRoundResult().Count == 2)
            {
                return true;
            }
            return false;
        }
    }
}
