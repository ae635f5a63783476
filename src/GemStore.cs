/*
 * A gem store tab. Intial only forwards to the base class, and OnOtherShow activates the object
 * when the selected part equals the one stored by SetParams.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemStore : ViewComponetBase,IStoreView
{
    RectTransform content;
    // Use this for initialization

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
    }
    StorePart part;
    public void SetParams(StorePart part)
    {
        this.part = part;
    }

    public void OnOtherShow(StorePart part)
    {
        if (this.part == part)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
