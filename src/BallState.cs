/// <summary>
/// Ball states, numbered from Ready at 0 to Release at 4.
/// </summary>
public enum BallState
{
    Ready,
    Flying,
    BeHold,
    Done,
    Release
}
