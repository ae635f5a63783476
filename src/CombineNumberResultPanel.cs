/*
 * Shows the outcome of combining jersey numbers after waiting for the server reply. OnOpen runs
 * Init once to cache widgets, then Show resets the panel to a spinning waiting state and starts
 * WaitCombineResult. That coroutine keeps an EmptyBlockWindow open and polls the msg field each
 * frame until ReciveMessage stores a CombineJerseyNumber reply. On success it plays a merge
 * animation with three copies of the source number, then after a timer swaps in the resulting
 * number and allows closing or jumping to the numbers list. On failure it shows a failed panel.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Collections;
using Google.Protobuf;

public class CombineNumberResultPanel : UIWindowBase
{
    private bool inited = false;
    private Image waitingImage;
    private Button closeButton;
    private Button jumpButton;
    private Image rarityImage;
    private Image numberImage;
    private Image newTipImage;
    private Text attrText;

    private Transform number01;
    private Image rarityImage01;
    private Image numberImage01;
    private Image newTipImage01;
    private Transform number02;
    private Image rarityImage02;
    private Image numberImage02;
    private Image newTipImage02;

    private Transform Bg01;
    private Transform Bg02;
    private Transform Lights;
    private Text SuccessText;

    private Animator Animator;

    private Transform failedRoot;
    private Text failedText;

    public CombineNumberResultPanel()
    {
    }

    private void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        // The root object's own Button closes the window, and Show keeps it non-interactable until
        // a result is displayed.
        closeButton = GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);

        waitingImage = transform.FindChildRecursive("WaitingImage").GetComponent<Image>();

        jumpButton = transform.FindChildRecursive("VC_Number").GetComponent<Button>();
        rarityImage = jumpButton.transform.FindChildRecursive("NumberRarityImage").GetComponent<Image>();
        numberImage = jumpButton.transform.FindChildRecursive("NumberIcon").GetComponent<Image>();
        newTipImage = jumpButton.transform.FindChildRecursive("NewImage").GetComponent<Image>();

        attrText = transform.FindChildRecursive("AttrText").GetComponent<Text>();

        number01 = transform.FindChildRecursive("VC_Number02");
        rarityImage01 = number01.FindChildRecursive("NumberRarityImage").GetComponent<Image>();
        numberImage01 = number01.FindChildRecursive("NumberIcon").GetComponent<Image>();
        newTipImage01 = number01.FindChildRecursive("NewImage").GetComponent<Image>();

        number02 = transform.FindChildRecursive("VC_Number03");
        rarityImage02 = number02.FindChildRecursive("NumberRarityImage").GetComponent<Image>();
        numberImage02 = number02.FindChildRecursive("NumberIcon").GetComponent<Image>();
        newTipImage02 = number02.FindChildRecursive("NewImage").GetComponent<Image>();

        Bg01 = transform.FindNextLayerChild("Bg01");
        Bg02 = transform.FindNextLayerChild("Bg02");
        Lights = transform.FindNextLayerChild("Lights");
        SuccessText = transform.FindNextLayerChild("SuccessText").GetComponent<Text>();

        Animator = GetComponent<Animator>();

        failedRoot = transform.FindChildRecursive("FailedPanel");
        failedText = failedRoot.FindChildRecursive("FailedText").GetComponent<Text>();
        Button failedCloseButton = failedRoot.FindChildRecursive("Button").GetComponent<Button>();
        failedCloseButton.onClick.AddListener(CloseWindow);
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Init();
        Show();
    }

    bool receivedResult;
    private void Show()
    {
        receivedResult = false;
        // Clearing msg is required so that a reply from an earlier opening does not end the wait
        // loop at once.
        msg = null;
        waitingImage.gameObject.SetActive(true);
        jumpButton.gameObject.SetActive(false);
        failedRoot.gameObject.SetActive(false);
        // Closing stays blocked until a branch in WaitCombineResult re-enables it, so the panel
        // can't be dismissed while waiting.
        closeButton.interactable = false;
        number01.gameObject.SetActive(false);
        number02.gameObject.SetActive(false);
        Bg01.gameObject.SetActive(false);
        Bg02.gameObject.SetActive(false);
        Lights.gameObject.SetActive(false);
        SuccessText.gameObject.SetActive(false);

        StartCoroutine(WaitCombineResult());
    }

    IEnumerator WaitCombineResult()
    {
        // OpBlock
        ViewManager.Instance.OpenWindow("EmptyBlockWindow");

        // Polls once per frame with no timeout, so the block window stays open until a
        // CombineJerseyNumber reply arrives.
        while (msg == null)
        {
            yield return null;
            continue;
        }

        // UnBlock
        ViewManager.Instance.CloseWindow("EmptyBlockWindow");

        waitingImage.gameObject.SetActive(false);
        if (msg.Succeeded)
        {
            jumpButton.gameObject.SetActive(true);
            number01.gameObject.SetActive(true);
            number02.gameObject.SetActive(true);
            Bg01.gameObject.SetActive(true);
            Bg02.gameObject.SetActive(true);
            Lights.gameObject.SetActive(true);
            SuccessText.gameObject.SetActive(true);

            // Plays "Merge" on layer 0 from normalized time 0, so it replays from the start on
            // every opening.
            Animator.Play("Merge", 0, 0);

            // During the merge, all three slots show the source number msg.NumberId.
            JerseyNumberBaseData baseNumber = EquipManager.Instance.GetNumberBaseData(msg.NumberId);
            numberImage.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(baseNumber));
            rarityImage.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(baseNumber));
            numberImage01.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(baseNumber));
            rarityImage01.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(baseNumber));
            numberImage02.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(baseNumber));
            rarityImage02.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(baseNumber));

            // After 1.767 seconds, the two extra slots are hidden and the main slot switches to
            // the resulting number in msg.TargetRecord. Only at this point does the close button
            // become usable.
            Timer.Register(1.767f, () =>
            {
                number01.gameObject.SetActive(false);
                number02.gameObject.SetActive(false);
                JerseyNumberBaseData number = EquipManager.Instance.GetNumberBaseData(msg.TargetRecord.NumberId);
                numberImage.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(number));
                rarityImage.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(number));

                Animator.Play("fade", 0, 0);
                attrText.text = NumberHelper.GetNumberAttr(number);
                newTipImage.gameObject.SetActive(true);

                closeButton.interactable = true;
                jumpButton.onClick.RemoveAllListeners();
                // The jump opens NumbersShowWindow with the rank of the new number, which is
                // looked up again by its id.
                jumpButton.onClick.AddListener(() =>
                {
                    CloseWindow();
                    ViewManager.Instance.OpenWindow("Equipment/NumbersShowWindow", false, EquipManager.Instance.GetNumberBaseData(number.NumberId).Rank);
                });
            });
        }
        else
        {
            // On failure no number slots are shown, only the failed panel, whose button also
            // closes the window.
            failedRoot.gameObject.SetActive(true);
            failedText.text = (string)TextManager.Instance["TXT_00944"];
            closeButton.interactable = true;
        }       
    }

    private void Update()
    {
        // Spins the waiting icon at 500 degrees per second around the z axis, and the negative
        // sign makes it turn clockwise on screen.
        waitingImage.rectTransform.Rotate(Vector3.forward, Time.deltaTime * -500);
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpCombineJerseyNumber:
                // The as cast leaves msg null for a reply of another type, which keeps the wait
                // loop running.
                msg = message as CombineJerseyNumber;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shared between ReciveMessage and the coroutine, where null means no reply has arrived yet.
    /// </summary>
    CombineJerseyNumber msg;
}
