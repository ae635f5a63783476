/*
 * Base for widgets. Actived reads and sets the game object's own active flag, and OnReOpen is an
 * empty hook that subclasses may override.
 */
using UnityEngine;

public class WidgetBase : ViewComponetBase
{
    public WidgetBase() { }

    public override bool Actived
    {
        get
        {
            return this.gameObject.activeSelf;
        }
        set
        {
            if (value)
            {
                this.gameObject.SetActive(true);
                // Activating moves the parent to the last sibling, so the widget's container is
                // drawn above its siblings.
                this.transform.parent.SetAsLastSibling();
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
    }

    public virtual void OnReOpen()
    {

    }
}
