/*
 * Mechanism kinds stored as consecutive int codes 401 to 416; casting any number outside that
 * range yields an unnamed value.
 */
using UnityEngine;

public enum MechanismType : int
{
    MUpdateSelfData = 401,
    MUpdateOPPData = 402,
    MAddObstacle = 403,
    MAddEffect = 404,
    MChangeModelProperties = 405,
    MThrowItem = 406,
    MScreenEffect = 407,
    MPlayAnimation = 408,
    MIgnoreCollider = 409,
    MPlaysound = 410,
    MTimeScale = 411,
    MChangeBallAcc = 412,
    MStopEffect = 413,
    MTimeLimit = 414,
    MDistanceDelegate = 415,
    MChangePlayerModleTexture = 416,
}
