/*
 * Activity view component whose Intial only passes its parameters to the base class.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using Google.Protobuf;
using DG.Tweening;

public class VC_Activity : ViewComponetBase
{
    public VC_Activity() { }

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
    }
}
