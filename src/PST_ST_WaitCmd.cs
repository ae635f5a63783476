using Pk2Proto;
/// <summary>
/// <see cref="PlayerStateEnum.PST_ST_WaitCmd"/>
/// Shooter's waiting state.
/// After shooter come to ready state, wait for shoot command.
/// </summary>
public class PST_ST_WaitCmd:PlayerState {
    /// <summary>
    /// Goes back to the ready clip and tells listeners the shooter is waiting for a shoot command.
    /// </summary>
    public override void OnEnter(StateMachieParas parars)
    {
        base.OnEnter(parars);
        Player.SetAnimationClip(AnimationId.ShooterReady, true);
        ShooterWaitingMsg swm = new ShooterWaitingMsg();
        Singleton<MessageDispatcher>.Instance.DispatchMessage(swm);
    }
    public override PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.PST_ST_WaitCmd;
    }
}
