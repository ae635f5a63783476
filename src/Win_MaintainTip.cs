/*
 * Opens a maintenance notice whose first argument, cast to string, fills the direct child named
 * Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Win_MaintainTip : UIWindowBase
{

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        var messageText = transform.FindNextLayerChild("Text").GetComponent<Text>();
        messageText.text = (string)paras[0];
    }
}
