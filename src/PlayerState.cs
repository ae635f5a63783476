using Google.Protobuf;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// state machine also has substates
/// </summary>
public class PlayerState : IFixedUpdate, IRenderUpdate
{
    /// <summary>
    /// Map from PlayerState's enum to PlayerState.
    /// </summary>
    public Dictionary<PlayerStateEnum, PlayerState> StateEnumToState;
    /// <summary>
    /// player's animator
    /// </summary>
    protected Animator playAnimator;
    /// <summary>
    /// state's parent controller 
    /// 拥有此状态的player
    /// </summary>
    private Player player;
    /// <summary>
    /// Ball 
    /// </summary>
    private Ball ball;
    /// <summary>
    /// parent
    /// </summary>
    public StateMachineManager StateMachineManager;
    /// <summary>
    /// The currently state of the currentSubState instance / PlayerState instance.
    /// </summary>
    protected PlayerState currentSubState;

    /// <summary>
    /// Progress values as they are set here: OnEnter sets active, OnExit and a machine reset set
    /// inactive.
    /// </summary>
    public enum StateProgress
    {
        /// <summary> not initialized, can't be used yet </summary>
        unoccupied, 
        /// <summary>this state is available to be chosen</summary>
        inactive,      
        /// <summary>this state is being called/advanced</summary>
        active,          
        /// <summary>this state is complete</summary>
        completed,       
        /// <summary>user defined stat
        /// e</summary>
        user_progress    
    }
    /// <summary>
    /// 当前状态
    /// </summary>
    public virtual StateProgress CurrentStateProgress { get; set; }

    public virtual PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.None;
    }

    public void SetAnimator(Animator animator)
    {
        playAnimator = animator;
    }

    /// <summary>
    /// Get goal
    /// </summary>
    /// <returns></returns>
    protected Goal GetGoal()
    {
        Goal goal = (Goal)EntityManager.Instance.GetEntity(Pk2Proto.Etype.Goal);
        return goal;
    }
    /// <summary>
    /// 当前状态机 控制的运动员
    /// </summary>
    protected Player Player
    {
        get { return this.StateMachineManager.OwnerPlayer; }
    }

    /// <summary>
    /// Only an active state asks to be updated.
    /// </summary>
    public virtual bool NeedUpdate()
    {
        if (CurrentStateProgress == StateProgress.active)
        {
            return true;
        }
        return false;
    }

    protected Ball Ball
    {
        get
        {
            // The ball is looked up once and kept; if the lookup returns null it is tried again on
            // the next access.
            return ball == null ? ball = (Ball)EntityManager.Instance.GetEntity(Pk2Proto.Etype.Ball) : ball;
        }
    }

    /// <summary>
    /// The base class only forwards the message to the current substate; overrides must call it to
    /// keep that.
    /// </summary>
    public virtual void OnMessage(IMessage message)
    {
        if(currentSubState!=null)
        {
            currentSubState.OnMessage(message);
        }

    }
    /// <summary>
    /// <see cref="StateMachineManager.currentState"/>
    /// </summary>
    /// <param name="parars"></param>
    public virtual void OnEnter(StateMachieParas parars)
    {
        CurrentStateProgress = StateProgress.active;
    }

    protected AnimationClip CurrentClip
    {
        get
        {
            return AnimationManager.Instance.GetClip(Player.Animator, Player.CurrentAniName);
        }
    }

    public virtual List<PlayerStateEnum> GetSubStates()
    {
        return null;
    }

    /// <summary>
    /// if there's no substate,skip.
    /// </summary>
    public virtual void OnFixedUpdate()
    {
        // A state without substates stops here; subclasses add their own logic after calling base.
        if (GetSubStates() == null || GetSubStates().Count == 0)
        {
            return;
        }
        //if has sub state ,then update

        if(currentSubState!=null)
        {
            currentSubState.OnFixedUpdate();
        }
    }


    public virtual void OnRenderUpdate()
    {
        if (GetSubStates() == null || GetSubStates().Count == 0)
        {
            return;
        }
        //if has sub state ,then update

        if (currentSubState != null)
        {
            currentSubState.OnRenderUpdate();
        }
    }

    /// <summary>
    /// Request player enter a substate.
    /// </summary>
    /// <param name="playerStateEnum">which sub state to enter</param>
    /// <param name="paras">params should be set before substate invokes OnEnter()</param>
    protected void RequestSubstate(PlayerStateEnum playerStateEnum, StateMachieParas paras=null)
    {
        /*exit currentSubState first
         then set currentSubState as the state we want,then call OnEnter()
         */
        if (currentSubState != null)
        {
            // The old substate exits before the new one enters, so two substates are never active
            // together.
            currentSubState.OnExit();
        }
        // Throws KeyNotFoundException if the enum has no registered state.
        PlayerState requestedSubstate =StateEnumToState[playerStateEnum];
        // OnEnter runs before currentSubState is set, so any message or nested request during
        // OnEnter still sees the old substate.
        requestedSubstate.OnEnter(paras);
        currentSubState = requestedSubstate;
    }

    /// <summary>
    /// Exit state.
    /// </summary>
    public virtual void OnExit()
    {
        // Exiting a parent also exits its current substate, but currentSubState keeps pointing at
        // it.
        CurrentStateProgress = StateProgress.inactive;
        if (currentSubState != null)
        {
            currentSubState.OnExit();
        }
    }
} 
