/*
 * Opens and closes an attribute panel with one button whose label, "Open" or "Close", is the only
 * record of the state. The bg child is visible exactly when the label reads "Close". Closing asks
 * the enclosing GW_ParasArea to refresh, and pressing the A key acts as a click.
 */
using UnityEngine;
using UnityEngine.UI;

public class GW_ShowAttributes : WidgetBase
{
    private Button open;
    private Text buttonText;
    private Transform bg;
    private GW_ParasArea paraArea;
    public GW_ShowAttributes() { }
    public override void Intial(params object[] paras)
    {
        base.Intial();
        open = this.transform.FindChildRecursive("Open").GetComponent<Button>();
        buttonText = open.GetComponentInChildren<Text>(true);
        paraArea = GetComponentInParent<GW_ParasArea>();
        bg = this.transform.FindChildRecursive("bg");
        // The starting bg visibility follows the label the prefab is built with, so label and
        // panel agree before the first click.
        if (buttonText.text == "Open")
        {
            bg.gameObject.SetActive(false);
        }
        else
        {
            bg.gameObject.SetActive(true);
        }
        // Clearing listeners first stops a second Intial from adding OnClick twice, which would
        // toggle twice per click.
        open.onClick.RemoveAllListeners();
        open.onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        if (buttonText.text == "Open")
        {
            bg.gameObject.SetActive(true);
            buttonText.text = "Close";
            // Moving the button to the last sibling draws it above the newly shown bg.
            open.transform.SetAsLastSibling();
        }
        else
        {
            if(paraArea == null)
            {
                paraArea = GetComponentInParent<GW_ParasArea>();
            }
            bg.gameObject.SetActive(false);
            buttonText.text = "Open";
            paraArea.Refresh();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            OnClick();
        }
    }

}
