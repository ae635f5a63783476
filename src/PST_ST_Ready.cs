/*
 * Reports the PST_ST_Ready state id; entering it only runs the base PlayerState entry logic.
 */
using PK2;
using Pk2Proto;
using UnityEngine;

public class PST_ST_Ready : PlayerState
{
    public override PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.PST_ST_Ready;
    }

    public override void OnEnter(StateMachieParas parars)
    {
        base.OnEnter(parars);
    }
}
