/*
 * Four member states, numbered implicitly from Fire (0) to Transfer (3).
 */
using UnityEngine;

public enum MemberState
{
    Fire,
    Degradation,
    Update,
    Transfer,
}
