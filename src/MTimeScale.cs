/*
 * When triggered, sets PK2.Time.TimeScale from the skill user's TimeScale config, and Revert puts
 * it back to 1.
 */
using Pk2Proto;
using UnityEngine;

public class MTimeScale : MechanismBase
{
    public MTimeScale()
    {
    }
    protected override void Apply()
    {
        base.Apply();
        var timeScale = GetConig<float>("TimeScale");
        PK2.Time.TimeScale = timeScale;
    }

    public override void Revert()
    {
        if (!this.IsOver) return;
        base.Revert();

        PK2.Time.TimeScale = 1;
    }


}
