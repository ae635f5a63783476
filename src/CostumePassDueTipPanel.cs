/*
 * Shows a costume tip based on EquipManager's costume state, at most once while the static tiped
 * flag stays set. If the tip was already shown or the state is None, the window closes itself as
 * soon as it opens. The confirm button dispatches an open-equipment message, closes the tip, and
 * switches to the player show view with the state and costume id.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class CostumePassDueTipPanel : UIWindowBase
{
    private Button closeButton;
    private Text descText;

    private Button confimButton;
    private Text confimText;

    private bool inited;

    public CostumePassDueTipPanel()
    {

    }

    private void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;

        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(() =>
        {
            ViewManager.Instance.CloseWindow("Equipment/CosutmePassDueTipWindow");
        });

        descText = transform.FindChildRecursive("DescText").GetComponent<Text>();

        confimButton = transform.FindChildRecursive("Button").GetComponent<Button>();
        confimText = confimButton.GetComponentInChildren<Text>();

    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Init();
        Show();
    }

    private void Show()
    {
        uint costumeId = 0;
        // GetCostumeState fills costumeId through ref, and the confirm closure below captures both
        // values.
        EquipManager.CostumeState state = EquipManager.Instance.GetCostumeState(ref costumeId);

        if (tiped || state == EquipManager.CostumeState.None)
        {
            ViewManager.Instance.CloseWindow("Equipment/CosutmePassDueTipWindow");
        }
        else
        {
            // Set before the texts are filled, so any later opening closes at once; nothing in
            // this class resets it.
            tiped = true;

            confimText.text = (string)TextManager.Instance["TXT_00356"];
            descText.text = (string)TextManager.Instance["TXT_00958"];
            confimButton.onClick.RemoveAllListeners();
            confimButton.onClick.AddListener(() =>
            {
                ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgOpenEquipView);
                MessageDispatcher.Instance.DispatchMessage(msg);
                ViewManager.Instance.CloseWindow("Equipment/CosutmePassDueTipWindow");
                 // The view receives "CostumePassDue" as its mode followed by the state and
                 // costume id, in that order.
                 ViewManager.Instance.SwitchView("Equipment/PlayerShowView", "CostumePassDue", state, costumeId);
            });
        }
        
    }

    public static bool tiped = false;
}
