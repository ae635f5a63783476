/*
 * Base popup that records whether it is showing and switches its own object, plus the owning
 * ChestsInfoShow and that object's parent, on or off.
 */
using UnityEngine;

public class BaseChestInfoShow : MonoBehaviour
{
    public ChestsInfoShow chestInfoShow;

    protected bool showing;

    public virtual void Close()
    {
        showing = false;
        gameObject.SetActive(false);
    }

    public virtual void Show()
    {
        showing = true;
        chestInfoShow.transform.parent.gameObject.SetActive(true);
        chestInfoShow.gameObject.SetActive(true);
        gameObject.SetActive(true);
    }
}
