/*
 * A gold store tab. Intial defers to the base class, and OnOtherShow shows the object for its own
 * store part and hides it for every other part.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldStore : ViewComponetBase, IStoreView
{
    RectTransform content;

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
