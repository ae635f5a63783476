/*
 * A window that Escape cannot close and that opens without any animation.
 */
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;


public sealed class EmptyBlockWindow : UIWindowBase
{
    public override bool EscKeyBack
    {
        get
        {
            return false;
        }
    }

    public override bool NeedAnimation()
    {
        return false;
    }
}
