/*
 * Declares a window with no content of its own that skips open animation and returns false for
 * EnabledBlock and EscKeyBack.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Pk2Proto;

public class Win_Mask : UIWindowBase {
    public override bool NeedAnimation()
    {
        return false;
    }

    public override bool EnabledBlock
    {
        get
        {
            return false;
        }
    }

    public override bool EscKeyBack
    {
        get
        {
            return false;
        }
    }
}
