/// <summary>
/// Ball outcome; Unknow is 0, so default values read as Unknow.
/// </summary>
public enum BallResult
{
    Unknow,
    Goal,
    Fail,
}
