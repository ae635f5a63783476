/*
 * A gloves store tab that keeps the part given to SetParams and turns itself on only when
 * OnOtherShow receives that same part.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlovesStore : MonoBehaviour,IStoreView
{
    RectTransform content;
    // Use this for initialization
    void Start()
    {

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
