/// <summary>
/// The stat a jersey number raises, by the game's own names; values are those of
/// Pk2Proto.EJerseyNumberStat that the number data carries.
/// </summary>
public enum NumberAttrType
{
    Power = (int)Pk2Proto.EJerseyNumberStat.Power,
    Accuracy = (int)Pk2Proto.EJerseyNumberStat.Accuracy,
    ShootOrLeftCurl = (int)Pk2Proto.EJerseyNumberStat.Curl,
    Control = (int)Pk2Proto.EJerseyNumberStat.Clearance,
    InitialPassion = (int)Pk2Proto.EJerseyNumberStat.Agility,
}
