/*
 * StateMachieParas is a string-keyed bag of values passed into state entry. StateMachineManager
 * builds one instance of each player state and keeps one current top-level state. It shares a
 * single enum-to-state map with all of them so they can request each other as substates. External
 * code starts it with StartPlayerStateMachine, which resets all states and enters the keeping or
 * shooting state by the owner's role. Messages and fixed and render updates then go to that state,
 * which passes them on to its substate.
 */
using UnityEngine;
using System.Collections.Generic;
using Google.Protobuf;

public class StateMachieParas
{
    private Dictionary<string, object> paras = new Dictionary<string, object>();
    public void Set(string key, object para)
    {
        // Set overwrites an existing key, so the last value stored wins.
        if (paras.ContainsKey(key))
        {
            paras[key] = para;
        }
        else
        {
            paras.Add(key, para);
        }
    }
    public T Get<T>(string key)
    {
        if (paras.ContainsKey(key))
        {
            // A missing key or a failed cast both give default(T); for example a stored int read
            // with Get<bool> fails to unbox and returns false.
            try
            {
                return (T)paras[key];
            }
            catch
            {
                return default(T);
            }
        }
        return default(T);
    }
}

public class StateMachineManager : MonoBase {
	private List<PlayerState> playerStates;
	public PlayerState currentState;
	private Dictionary<PlayerStateEnum, PlayerState> psEnumToState = new Dictionary<PlayerStateEnum, PlayerState> ();
	private Animator playerAnimator;
	/// <summary>
	/// Controller of player
	/// </summary>
	public Player OwnerPlayer
	{
		get;
		set;
	}

	void Start()
	{
		Initial();
	}
	public void Initial()
	{
		psEnumToState.Clear ();
		OwnerPlayer = GetComponent<Player>();
		playerAnimator = OwnerPlayer.Animator;
        // Versions 6 and 7 use PST_ST_Shoot for the shoot substate; any other version uses
        // PST_ST_Shoot1, which registers under the same enum.
        if (Archive.GetShootVersion() == 6 || Archive.GetShootVersion() == 7) {
            playerStates = new List<PlayerState>(){
                new PS_Shooting(),
                new PST_ST_Ready(),
                new PST_ST_WaitCmd(),
                new PST_ST_Shoot(),
                new PS_GKeeping(),
                new PS_GK_Ready(),
                new PS_GK_Diving(),
                new PST_GK_DivingTakeoff(),
                new PST_GK_DivingFly(),
                new PST_GK_DivingLanding()
            };
        }
        else {
            playerStates = new List<PlayerState>(){
                new PS_Shooting(),
                new PST_ST_Ready(),
                new PST_ST_WaitCmd(),
                new PST_ST_Shoot1(),
                new PS_GKeeping(),
                new PS_GK_Ready(),
                new PS_GK_Diving(),
                new PST_GK_DivingTakeoff(),
                new PST_GK_DivingFly(),
                new PST_GK_DivingLanding()
            };
        }
		foreach (PlayerState pState in playerStates) {
			pState.SetAnimator(playerAnimator);
			pState.StateMachineManager=this;
			if (pState.StateEnumToState == null) {
				pState.StateEnumToState = new Dictionary<PlayerStateEnum, PlayerState>();
			}
			// Add throws if two states report the same enum, so each list must hold one state per
			// enum.
			psEnumToState.Add (pState.GetPlayerStateEnum (), pState);

		}
		foreach (PlayerState pState in playerStates) {
			// All states end up sharing this one map, which RequestSubstate uses to find sibling
			// states.
			pState.StateEnumToState = psEnumToState;
		}
	}

	/// <summary>
	/// Get <see cref="PlayerState"/> by stateEnum
	/// </summary>
	/// <param name="stateEnum"></param>
	/// <returns></returns>
	public PlayerState GetPlayerState(PlayerStateEnum stateEnum)
	{
		if(psEnumToState.ContainsKey(stateEnum))
		{
			return psEnumToState[stateEnum];
		}
		else {
			return null;
		}
	}

	public void Stop()
	{
		if(currentState!=null)
		{
			currentState.OnExit();
		}
		currentState = null;
	}
    /// <summary>
    /// Start state machine game loop.
    /// 暴露给外部调用的接口，启动角色状态机
    /// </summary>
    /// <param name="paras"></param>
    public void StartPlayerStateMachine(StateMachieParas paras=null)
    {
        ResetStateMachineState();
        if (OwnerPlayer.IsKeeper)
        {
            RequestState(PlayerStateEnum.PST_GKeeping, paras);
        }
        else
        {
            RequestState(PlayerStateEnum.PST_Shooting, paras);
        }
    }

	/// <summary>
	/// request a state
	/// </summary>
	/// <param name="playStateEnum">play state enum</param>
	/// <param name="paras">some params</param>
	public void RequestState(PlayerStateEnum playStateEnum, StateMachieParas paras = null){
		// An unknown enum is ignored and the current state stays active.
		if(psEnumToState.ContainsKey(playStateEnum))
		{
			if(currentState!=null)
			{
				currentState.OnExit();
			}
			PlayerState pState = psEnumToState [playStateEnum];
			// The new state becomes current before OnEnter runs, so code reading currentState
			// during entry already sees it.
			currentState = pState;
			pState.OnEnter (paras);
		}
	}
	
	public void ResetStateMachineState(bool gotoReady = true)
	{
        if (currentState != null)
        {
            currentState.OnExit();
        }
		// Before Initial has run there are no states, so it returns here with currentState left as
		// it was.
		if (playerStates == null) {
			return;
		}

		foreach (PlayerState pState in playerStates) {
			// All states go back to inactive. OnEnter sets a state active again, and NeedUpdate is
			// true only while a state is active.
			pState.CurrentStateProgress = PlayerState.StateProgress.inactive;
		}
        OwnerPlayer.AnimToStart();
        if (gotoReady)
        {
            if (OwnerPlayer.IsKeeper)
            {
                OwnerPlayer.SetAnimationClip(AnimationId.GkReady, true);
            }
            else
            {
                OwnerPlayer.SetAnimationClip(AnimationId.ShooterReady, true);
            }
        }
        currentState =null;
    }

    /// <summary>
    /// Deliver massage to <see cref="PlayerState.OnMessage(IMessage)"/>
    /// </summary>
    /// <param name="msg"></param>
    public void RecevieMessage(IMessage msg)
    {
        if (currentState == null)
        {
            return;
        }
        currentState.OnMessage(msg);

    }

    public override void OnFixedUpdate()
    {
        if(currentState==null)
        {
            return;
        }
        currentState.OnFixedUpdate();
    }

    public override void OnRenderUpdate()
    {
        if (currentState == null)
        {
            return;
        }
        currentState.OnRenderUpdate();
    }

    /// <summary>
    /// Get currently animation progress
    /// </summary>
    /// <returns></returns>
    public float GetAnimationPercent()
    {
        // normalizedTime goes past 1 once a clip has played through, for example 2.4 on a looping
        // clip, which clamps to 1.
        float percent = playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime;
        return Mathf.Clamp01(percent);
    }
}
