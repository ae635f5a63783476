/*
 * An entity whose only behaviour is reporting its type as Etype.Votex.
 */
using Pk2Proto;

/// <summary>
/// 球迷漩涡类
/// </summary>
public class Vortex : Entity
{
    public Vortex()
    {
    }

    public override Pk2Proto.Etype GetEntityType()
    {
        return Etype.Votex;
    }
}
