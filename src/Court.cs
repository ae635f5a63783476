/*
 * Court entity that holds the wind vector and gives a display wind value and the penalty mark
 * position.
 */
using Pk2Proto;
using System;
using UnityEngine;
public class Court : Entity
{
    public Court()
    {
    }
    public override Etype GetEntityType()
    {
        return Etype.Court;
    }

   
    public Vector3 WinDir { get; set; }
    
    public float GetDisplayWind()
    {
        Vector3 unWind = new Vector3(WinDir.x, 0, WinDir.z);
        // The vertical part is dropped and the rest divided by 10: WinDir (30, 5, 40) gives (3, 0,
        // 4), displayed as 5.
        return (unWind / 10f).magnitude;
    }
    public static Court GetCourt()
    {
       return (Court) EntityManager.Instance.GetEntity(Pk2Proto.Etype.Court);
    }
    internal Vector3 GetPenaltyMarkPos()
    {
        // Enum.Parse throws if no DummyType member matches the built name.
        Dummys.DummyType dummyType = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType), "DummyBall" + Singleton<Game>.Instance.BallPosIndex);
        return CoordinateSysExt.GetPosition(Singleton<Dummys>.Instance.GetDummyTransform(dummyType, null));
    }
}
