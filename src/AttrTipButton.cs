/*
 * When the button on this object is clicked, it opens the equipment attribute tip window through
 * ViewManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 装备属性详细信息按钮
/// </summary>
public class AttrTipButton : MonoBehaviour {

    private Button tipButton;
    private static UnityAction ata;

    void Awake()
    {
        tipButton = transform.GetComponent<Button>();
        // The listener is added in Awake, so each instance registers it once.
        tipButton.onClick.AddListener(() =>
                {
                    ViewManager.Instance.OpenWindow("Equipment/AttrTipWindow");
                });
    }
}
