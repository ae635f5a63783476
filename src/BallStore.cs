/*
 * A store tab that shows itself only when the selected store part matches the part it was given
 * through SetParams, and hides for any other part.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallStore : MonoBehaviour,IStoreView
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
