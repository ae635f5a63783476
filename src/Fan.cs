/*
 * An entity whose reported Etype is whatever FanType holds.
 */
using Pk2Proto;

public class Fan : Entity {

    public Etype FanType;

    public override Etype GetEntityType()
    {
        return FanType;
    }

}
