using Pk2Proto;
using UnityEngine;
public class Ball : Entity
{
    public override Etype GetEntityType()
    {
        return Etype.Ball;
    }
    public static Ball GetBall()
    {
        return (Ball)EntityManager.Instance.GetEntity(Etype.Ball);
    }
}
