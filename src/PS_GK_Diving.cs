/*
 * Drives the keeper's dive as three substates in sequence. Entry starts takeoff with the caller's
 * parameters and announces the jump. Each fixed update advances takeoff to fly, and fly to
 * landing, once the current substate reports completed. Landing has no successor, so the dive
 * stays there until the parent state leaves.
 */
using System.Collections.Generic;


public class PS_GK_Diving : PlayerState
{

    private List<PlayerStateEnum> subStates = new List<PlayerStateEnum>()
    {
        PlayerStateEnum.PST_GK_DivingTakeoff,
        PlayerStateEnum.PST_GK_DivingFly,
        PlayerStateEnum.PST_GK_DivingLanding
    };

    public override PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.PST_GK_Diving;
    }

    public override List<PlayerStateEnum> GetSubStates()
    {
        return subStates;
    }

    public override void OnEnter(StateMachieParas parars)
    {
        base.OnEnter(parars);
        Pk2Proto.SGKeepingParams dp = parars.Get<Pk2Proto.SGKeepingParams>("params");
        // Only takeoff receives the entry parameters; later substates are requested without any.
        RequestSubstate(PlayerStateEnum.PST_GK_DivingTakeoff, parars);
        Pk2Proto.ClientInnerMsg kjm = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgKeeperJumped);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(kjm);
    }

    public override void OnFixedUpdate()
    {
        // The base call updates the active substate first, so a completion set during this step is
        // seen on the same tick.
        base.OnFixedUpdate();
        if (currentSubState == null) return;
        switch (currentSubState.GetPlayerStateEnum())
        {
            case PlayerStateEnum.PST_GK_DivingTakeoff:
                {
                    if (currentSubState.CurrentStateProgress == StateProgress.completed)
                    {
                        RequestSubstate(PlayerStateEnum.PST_GK_DivingFly);
                    }
                    break;
                }
            case PlayerStateEnum.PST_GK_DivingFly:
                {
                    if (currentSubState.CurrentStateProgress == StateProgress.completed)
                    {
                        RequestSubstate(PlayerStateEnum.PST_GK_DivingLanding);
                    }
                    break;
                }
        }
    }

}
