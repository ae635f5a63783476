using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Common base of the shooting views with a swinging aim arrow, through which the shooting
/// guides drive whichever of them the fight view holds.
/// </summary>
public abstract class VC_Shooting : VC_Fight
{
    public abstract float LeftAngle { get; set; }
    public abstract float RightAngle { get; set; }
    public abstract bool CanOverSpeed { get; set; }
    public abstract bool NeedCountDown { get; set; }

    public abstract void SetCurrentArrowAngle(float angle, MoveDirection moveDirection);
    public abstract Vector3 GetArrowRotation();
    public abstract void PauseRotateArrow();
    public abstract KeyValuePair<Vector3, RaycastHit?> TouchHolyBall(PointerEventData pointData, EffectID parType = EffectID.ContactPoint);
}
