/*
 * Links animation events to callbacks through a shared integer id. AnimationEventInfo stores an
 * animator, clip name, trigger time in seconds and callback, and takes a unique id from a static
 * counter. AnimationRelay holds one such record and, when AnimationCallBack receives an int,
 * forwards the record to its CallBack only if the int equals that id. Records compare and hash by
 * that id alone.
 */
using UnityEngine;
using System;
using Debug = UnityEngine.Debug;

/// <summary>
/// 动画播放的回调触发
/// </summary>
public class AnimationRelay : MonoBehaviour
{

    public Action<AnimationEventInfo> CallBack;

    public AnimationEventInfo animationInfo;

    bool IsSucessCallBack = false;

    /// <summary>
    /// The parameter is the integer carried by the animation event and is compared with the stored
    /// record's id.
    /// </summary>
    public void AnimationCallBack(int para)
    {
        if (para != animationInfo.EventHash)
        {
            //不是运行起来的动画
            return;
        }
        if (null != CallBack)
        {
            CallBack(animationInfo);
            // Set only after a callback actually ran; a matching id with no callback leaves it
            // false.
            IsSucessCallBack = true;
        }

    }

    public void OnDestroy()
    {
        if (!IsSucessCallBack)
        {
        }
    }
}
public class AnimationEventInfo {
    /// <summary>
    /// 根据时间点来创建
    /// </summary>
    public AnimationEventInfo (Animator animator, string clipName, float time, Action<AnimationEventInfo> callBack)
    {
        // The static counter starts at 1 and is incremented before use, so the first id issued is
        // 2. Both constructors draw from the same counter.
        Index++;
        this.EventHash = Index;
        Animator = animator;
        this.clipName = clipName;
        Time = time;
        CallBack = callBack;
    }
    /// <summary>
    /// 根据百分比来创建
    /// </summary>
    public AnimationEventInfo (Animator animator, float normalizedTime, string clipName, Action<AnimationEventInfo> callBack)
    {
        Index++;
        this.EventHash = Index;
        Animator = animator;
        this.clipName = clipName;
        if (AnimationManager.Instance.GetClip(Animator, clipName) == null)
        {
            UnityEngine.Debug.LogError(Animator.gameObject.name + "'animator dont have clip:" + clipName);
        }
        // Converts the fraction into seconds: a 2-second clip with normalizedTime 0.25 gives 0.5,
        // and 1.5 is clamped to 1, giving 2.
        Time = AnimationManager.Instance.GetClip(Animator, clipName).length * Mathf.Clamp01(normalizedTime);
        CallBack = callBack;

    }

    static private int Index = 1;
    /// <summary>
    /// 动画事件的唯一标识
    /// </summary>
    public int EventHash { get; set; }
    public Animator Animator { get; set; }
    public string clipName { get; set; }
    public float Time { get; set; }
    public Action<AnimationEventInfo> CallBack { get; set; }

    public string StackTrace { get; set; }


    /// <summary>
    /// Two records are equal when their ids match, whatever their animator, clip or time.
    /// GetHashCode returns the same id, which keeps hashing consistent with equality.
    /// </summary>
    public override bool Equals(object obj)
    {
        AnimationEventInfo eventInfo = obj as AnimationEventInfo;
        if (eventInfo == null)
        {
            return false;
        }
        else
        {
            return EventHash == eventInfo.EventHash;
        }
    }

    public override int GetHashCode()
    {
        return EventHash;
    }
}
