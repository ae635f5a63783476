/*
 * Sends the player to the equipment show view in two ways: when the attached Button is clicked, or
 * when a touch that began over a UI element is released away from any UI while no windows are
 * open. Both paths need EquipManager to be initialised and switched to be false. They then
 * dispatch MsgOpenEquipView before asking ViewManager to switch to the view. OnDisable clears both
 * flags.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GotoAppearanceView : MonoBehaviour
{
    Button appearanceButton;
    private bool switched;
    private bool touched;

    private void Awake()
    {
        appearanceButton = GetComponent<Button>();
        appearanceButton.onClick.AddListener(() =>
        {
            if (switched)
                return;

            if (EquipManager.inited)
            {
                ClientInnerMsg msg = new ClientInnerMsg((int)OPCODE_GAME.MsgOpenEquipView);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);

                Singleton<ViewManager>.Instance.SwitchView("Equipment/PlayerShowView", 2);
            }
        });
    }

    private void OnDisable()
    {
        switched = false;
        touched = false;
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            if(EventSystem.current.IsPointerOverGameObject())
            {
                touched = true;
            }
        }
        else if(Input.GetMouseButtonUp(0))
        {
            if (touched)
            {
                // If a window is open at release, touched stays set, so a later release made while
                // no windows are open can still trigger the switch.
                if (Singleton<ViewManager>.Instance.windowsCount == 0)
                {
                    touched = false;
                    if (!EventSystem.current.IsPointerOverGameObject())
                    {
                        Debug.Log("no point");
                        if (EquipManager.inited && !switched)
                        {
                            Debug.Log("switched");
                            ClientInnerMsg msg = new ClientInnerMsg((int)OPCODE_GAME.MsgOpenEquipView);
                            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);

                            Singleton<ViewManager>.Instance.SwitchView("Equipment/PlayerShowView", 2);
                        }
                    }
                }
            }
        }
    }
}
