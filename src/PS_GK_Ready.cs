/*
 * Puts the goalkeeper in its idle pose by playing the looping GkReady clip, then dispatches
 * KeeperResetedMsg.
 */
using Pk2Proto;
using UnityEngine;
/// <summary>
/// Goalkeeper's ready state.
/// </summary>
public class PS_GK_Ready : PlayerState
{
    public override PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.PST_GK_Ready;
    }

    public override void OnEnter(StateMachieParas parars)
    {
        base.OnEnter(parars);
        Player.SetAnimationClip(AnimationId.GkReady, true);
        KeeperResetedMsg krm = new KeeperResetedMsg();
        Singleton<MessageDispatcher>.Instance.DispatchMessage(krm);
    }
}
