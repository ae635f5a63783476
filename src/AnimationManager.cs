/*
 * Keeps a lookup from AnimationId values to animator clip names, attaches timed callbacks to
 * clips, and drives both players' animators each fixed tick. Callers call Initial once to fill the
 * static name table; GetClip, GetClipLength and AnimationIdToName then read it. AddAnimationEvent
 * and RemoveAnimationEvent must be paired: the first adds an AnimationRelay component and a clip
 * event and records both, and the second finds them again by the same hash and time. OnFixedUpdate
 * advances each animator by the game's delta time scaled by a per-side speed, and only while that
 * side's update flag is set.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using PK2;
using Helpshift;
using DG.Tweening;
using Pk2Proto;
using System;

public class AnimationManager: IFixedUpdate
{
    /// <summary>
    /// Created lazily by Instance, but the constructor is public, so other instances can exist
    /// beside this one and would keep their own registrations.
    /// </summary>
    private static AnimationManager instance;
    private Player myPlayer = null;    
    private Player oppPlayer = null;
    /// <summary>
    /// Each registered info is kept both in this list, which DebugAllEventsInfo filters by
    /// animator, and in the map below, which RemoveAnimationEvent uses to find the relay component
    /// it destroys.
    /// </summary>
    private List<AnimationEventInfo> allCallBackInfos = new List<AnimationEventInfo>();
    private Dictionary<AnimationEventInfo, AnimationRelay> eventToRealy = new Dictionary<AnimationEventInfo, AnimationRelay>();

    /// <summary>
    /// Multipliers on the delta time passed to each player's animator; 1 is normal speed and 0
    /// holds the pose.
    /// </summary>
    private float _mySpeed = 1.0f;
    private float _oppSpeed = 1.0f;

    public AnimationManager()
    {
        this.NeedUpdateMyAnimtion = true;
        this.NeedUpdateOppAnimation = true;
    }

    public static AnimationManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AnimationManager();
            }
            return instance;
        }
    }

    public void Initial()
    {
        MapAnimationId();
    }

    /// <summary>
    /// Maps each AnimationId to its clip name. It is static and filled only by MapAnimationId, so
    /// lookups before that call return an empty name.
    /// </summary>
    private static Dictionary<AnimationId,string> animationNameToId = new Dictionary<AnimationId,string>();

    /// <summary>
    /// A name's position in this list is the AnimationId value it gets, so inserting or reordering
    /// entries shifts every later id. Some names appear twice, which is allowed because only the
    /// index keys must be unique.
    /// </summary>
    public static void MapAnimationId()
    {
        List<string> ids = new List<string>()
        {
            "idle",
            "idle_with_ball",
            "st_ready",
            "st_ready_tired",
            "player_no_medal",
            "st_shoot_tired",
            "st_ready_tired",
            "st_waiting_00",
            "st_waiting_01",
            "st_waiting_02",
            "st_waiting_03",
            "st_waiting_04",
            "st_waiting_05_new",

            "st_shoot_00",
            "shoot_power_low",
            "shoot_power_medium",
            "shoot_power_high",
            "st_shoot_timeup",
            "st_shoot_gkside",
            "st_shoot_gkside_timeup",
            "st_round_win_00_new",
            "st_round_win04",
            "st_round_win_05_new",
            "st_round_win_06",
            "st_round_win_07",
            "st_round_win_08",
            "st_round_win_09",
            "st_round_win03",
            "st_female_round_win00",
            "st_female_round_win01",
            "st_female_round_win02",
            "st_female_round_win03",
            "st_female_round_win04",
            "gk_round_win_02_new",
            "gk_round_win04",
            "gk_round_win_05_new",
            "gk_round_win03",
            "player_round_lose01",
            "player_round_lose02",
            "player_round_lose_03",
            "player_round_lose_04",

            "gk_ready",
            "gk_save_middle",
            "gk_save_middle_Low_NB",
            "gk_save_middle_L_NB",
            "gk_save_middle_R_NB",
            "gk_save_middle_NB",
            "gk_save_middle_WB",
            "gk_takeoff_45",
            "gk_takeoff_90",
            "gk_takeoff_135",
            "gk_flyup_45",
            "gk_flyup_45_NB",
            "gk_flyup_45_WB",
            "gk_flydown_45_NB",
            "gk_flyup_135",
            "gk_flyup_135_NB",
            "gk_flyup_135_WB",
            "gk_flydown_135_NB",
            "gk_fly_90_NB",
            "gk_fly_90_WB",
            "gk_landing_45_NB",
            "gk_landing_below45_NB",
            "gk_landing_45_WB",
            "gk_landing_90_NB",
            "gk_landing_90_WB",
            "gk_landing_135_NB",
            "gk_landing_over135_NB",
            "gk_landing_135_WB",
            "game_lose",
            "game_win",
            "game_win_loop",
            "player_walkinto_fight",
            "player_run_away",
            "player_showup00",
            "player_showup01",
            "player_showup03",
            "player_showup04",
            "player_showup_challenge00_new",
            "player_showup_challenge01_new",
            "cup_over",
            "player_streak",
            "trainning",
            "trainning_succeed",
            "buy_succeed",
            "shop_turn_around",
            "boss_challenge",
            "random_challenge",
            "walk_into_match",
            "idlefemale_1",
            "idle_Shaking shoulders",
            "idlefemale_2",
            "idlemale_2",
            "freekick_wall_wait",
            "freekick_wall_jump",
            "showup_1",
            "showup_2",
            "showup_3",
            "showup_4",
            "showup_5",
            "showup_6",
            "showup_7",
            "gk_move_to_left",
            "gk_move_to_right",
            "player_use_drink",
            "ajust_power",
            "step_in",
            "step_back",
            "step_back_long",
            "step_back_long_inplace",

            "st_shoot_inplace",
            "st_shoot_inplace2",
            "shoot_power_low_inplace",
            "st_shoot_powerMedium_inplace",
            "shoot_power_high_inplace",
            "st_shoot_timeup_inplace",
            "shoot_power_level3_inplace",

            "gk_landing_45_NB_getup",
            "gk_landing_135_NB_getup",
            "gk_landing_below45_NB_getup",
            "gk_landing_over135_NB_getup",
            "gk_save_middle_L_NB_getup",
            "gk_save_middle_R_NB_getup",
            "run",
            "hurt",
            "menu_ball_roll_in",
            "menu_ball_kick_out",
            "lock",
            "incite",
            "tomato_fly",
            "tomato_crack",
            "Fly",
            "Hit",
            "fan_on",
            "menu_ball_roll_in",  
            "menu_ball_kick_out",  
            "player_returns_walk",  
            "player_returns_run",  
            "player_returns_turn around",  
            "tackling",  
            "stopping",
            "idle_with_ball_new",
            "Take 001"
        };

        // Dictionary.Add throws on a key already present, so a second call in the same process
        // fails on id 0.
        int i = 0;
        foreach (var id in ids)
        {
            animationNameToId.Add((AnimationId)i, id);
            i++;
        }
                   
    }

    public string AnimationIdToName(AnimationId id)
    {
        if (animationNameToId.ContainsKey(id))
        {
            return animationNameToId[id];
        }
        return string.Empty;
    }
    
    /// <summary>
    /// Finds the clip by name in the animator's controller and does nothing if there is none, so
    /// unknown names register nothing.
    /// </summary>
    public void AddAnimationEvent(AnimationEventInfo eventInfo)
    {
        AnimationClip[] clips = eventInfo.Animator.runtimeAnimatorController.animationClips;
        // SingleOrDefault throws if the controller has two clips with this name.
        AnimationClip clip = clips.SingleOrDefault(c => c.name.Equals(eventInfo.clipName));

        if(clip == null)
        {           
            return;
        }

        // A new relay is added to the animator's GameObject on every call, so each registered
        // event has its own component.
        AnimationRelay relay = eventInfo.Animator.gameObject.AddComponent<AnimationRelay>();
        relay.CallBack = eventInfo.CallBack;
        relay.animationInfo = eventInfo;

        allCallBackInfos.Add(eventInfo);
        // Dictionary.Add throws if this same info is registered twice, and by then the relay
        // component has already been added.
        eventToRealy.Add(eventInfo, relay);

        AnimationEvent animEvent = new AnimationEvent();
        // Times past the end are clamped to the clip length, e.g. 1.5 on a 1.2 s clip becomes 1.2.
        // The clamped value is written back to the info so RemoveAnimationEvent matches the
        // event's stored time.
        if (eventInfo.Time > clip.length)
        {
            eventInfo.Time = Mathf.Clamp(eventInfo.Time, 0, clip.length);
        }
        animEvent.time = eventInfo.Time;
        animEvent.intParameter = eventInfo.EventHash;
        // Unity calls the method with this name on the components of the animator's GameObject;
        // the hash travels as the event's int parameter.
        animEvent.functionName = "AnimationCallBack";

        clip.AddEvent(animEvent);
    }

    /// <summary>
    /// Undoes AddAnimationEvent for one info: strips the matching clip events, drops the info from
    /// the list and destroys its relay.
    /// </summary>
    public void RemoveAnimationEvent(AnimationEventInfo eventInfo)
    {
        if(eventInfo == null)
        {
            return; 
        }

        AnimationClip[] clips = eventInfo.Animator.runtimeAnimatorController.animationClips;
        AnimationClip clip = clips.SingleOrDefault(c => c.name.Equals(eventInfo.clipName));

        if (clip == null)
        {
            return;
        }

        var allEvents = clip.events.ToList();
        // Matches on both hash and exact time, which works because the time was fixed when the
        // event was added.
        allEvents.RemoveAll(e => e.intParameter.Equals(eventInfo.EventHash) && e.time.Equals(eventInfo.Time));

        clip.events = allEvents.ToArray();

        allCallBackInfos.RemoveAll(e => e.Equals(eventInfo));

        if (eventToRealy.ContainsKey(eventInfo))
        {
            UnityEngine.Object.Destroy(eventToRealy[eventInfo]);//@ComponentDestroy AnimationRelay
            eventToRealy.Remove(eventInfo);
        }
    }



    public AnimationClip GetClip(Animator animator, string clipName)
    {
        AnimationClip[] clips = animator.runtimeAnimatorController.animationClips;
        AnimationClip clip = clips.SingleOrDefault(c => c.name.Equals(clipName));
        return clip;
    }

    /// <summary>
    /// Unknown ids give an empty name from AnimationIdToName, which is then looked up like any
    /// other name.
    /// </summary>
    public AnimationClip GetClip(Animator animator, AnimationId clipId)
    {
        string clipName = AnimationIdToName(clipId);

        AnimationClip[] clips = animator.runtimeAnimatorController.animationClips;
        AnimationClip clip = clips.SingleOrDefault(c => c.name.Equals(clipName));
        return clip;
    }

    /// <summary>
    /// Returns -1 when no clip matches, so callers must check for a negative length.
    /// </summary>
    public float GetClipLength(Animator animator, AnimationId clipId)
    {
        AnimationClip clip = GetClip(animator, clipId);
        if (clip != null)
        {
            return clip.length;
        }
        return -1;
    }

    public void DebugAllEventsInfo(Animator animtor)
    {
        var info = allCallBackInfos.Where(e => e.Animator == animtor).ToList();

        AnimationClip[] clips = animtor.runtimeAnimatorController.animationClips;

        if (clips == null)
            return;

        for (var i = 0; i < clips.Length; i++)
        {
            if (clips[i].events != null && clips[i].events.Length > 0)
            {
                
            }
        }

    }

    /// <summary>
    /// Cleared to stop a side's animator from advancing; ResetState sets both back to true.
    /// </summary>
    public bool NeedUpdateMyAnimtion { get; set; }
    public bool NeedUpdateOppAnimation { get; set; }
    public float mySpeed { get { return _mySpeed; } set { _mySpeed = value; ; } }
    public float oppSpeed { get { return _oppSpeed; } set { _oppSpeed = value; ; } }

    /// <summary>
    /// Both players are fetched lazily and cached. The opponent is not looked up until the local
    /// player exists, and no animator advances until both are found, so early ticks are skipped.
    /// </summary>
    public void OnFixedUpdate()
    {
        if (myPlayer == null)
        {
            myPlayer = Player.GetMyPlayer();
            if (myPlayer == null)
                return;
        }

        if (oppPlayer == null)
        {
            oppPlayer = Player.GetOppPlayer();
            if (oppPlayer == null)
                return;
        }

        if (NeedUpdateMyAnimtion)
        {
            // The scaled step is the tick length times the speed, e.g. a 0.1 s tick at speed 0.5
            // advances 0.05 s.
            myPlayer.UpdateAnimator(PK2.Time.DeltaTimeS * mySpeed);
        }
        if (NeedUpdateOppAnimation)
        {
            oppPlayer.UpdateAnimator(PK2.Time.DeltaTimeS * oppSpeed);
        }
    }

    /// <summary>
    /// Restores the constructor defaults and unit speeds; cached players and registered events are
    /// kept.
    /// </summary>
    public void ResetState()
    {
        NeedUpdateMyAnimtion = true;
        NeedUpdateOppAnimation = true;

        _mySpeed = 1.0f;
        _oppSpeed = 1.0f;
    }

}
