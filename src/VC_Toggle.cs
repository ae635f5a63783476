/*
 * Two-image toggle view on ViewComponetBase: Intial finds the NoSeleted and Seleted child images
 * and puts in the inspector sprites when they are set, and the write-only Toggle property
 * activates exactly one of the two. Intial must run before Toggle is set, because the images are
 * only found there.
 */
using UnityEngine;
using UnityEngine.UI;

public class VC_Toggle : ViewComponetBase {

    Image noSeleted;
    Image seleted;

    public Sprite seletedSprite;

    public Sprite noSeltedSprite;

    public override void Intial(params object[] paras)
    {
        base.Intial();

        noSeleted = transform.FindChildRecursive("NoSeleted", false).GetComponent<Image>();
        seleted = transform.FindChildRecursive("Seleted", false).GetComponent<Image>();
        // A null sprite field keeps the sprite the child image already has.
        if(seletedSprite != null)
        {
            seleted.sprite = seletedSprite;
        }
        if(noSeltedSprite != null)
        {
            noSeleted.sprite = noSeltedSprite;
        }
    }

    public bool Toggle
    {
        set
        {
            if (value)
            {
                seleted.gameObject.SetActive(true);
                noSeleted.gameObject.SetActive(false);
            }
            else
            {
                seleted.gameObject.SetActive(false);
                noSeleted.gameObject.SetActive(true);
            }
        }
    }
}
