/*
 * Shows a fight-invite toast that slides into view from just above the top of the first Canvas
 * found. It shows the responder's head icon and a formatted line of text, then sends the inviter's
 * choice back through Game.Instance. ShowFightToast instantiates the prefab under the canvas and
 * sets inviteFightMsg afterwards. That works because Awake runs during Instantiate and never reads
 * the message, while Start, which needs it, runs later. If neither button is clicked within ten
 * seconds after the slide ends, the toast sends a give-up phase. The shared haveClick flag lets
 * only the first of the buttons and the timer send anything.
 */
using DG.Tweening;
using Pk2Proto;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FightToast : MonoBehaviour
{
    private Canvas canvas;
    private RectTransform rect;
    private RectTransform canvasRect;
    private Button giveUpButton;
    private Button startMatchButton;
    private RawImage headIcon;
    private Text toastText;
    private bool haveClick;

    public InviteFightMsg inviteFightMsg;


    public void Awake()
    {
        canvas = FindObjectOfType<Canvas>();
        rect = transform.GetComponent<RectTransform>();
        canvasRect = canvas.GetComponent<RectTransform>();

        giveUpButton = transform.FindChildRecursive("giveUp").GetComponent<Button>();
        startMatchButton = transform.FindChildRecursive("StartMatch").GetComponent<Button>();
        headIcon = transform.FindChildRecursive("headimage").GetComponent<RawImage>();
        toastText = transform.FindChildRecursive("toastText").GetComponent<Text>();
        startMatchButton.onClick.AddListener(StartMatch);
        giveUpButton.onClick.AddListener(GiveUp);

        // With a canvas 1080 high and a toast 200 high, fromY is 540, so the toast starts at 640,
        // fully past the top edge, and tweens to 440, where its top edge sits at 540.
        float fromY = canvasRect.rect.height / 2;

        rect.pivot = new Vector2(0.5f, 0.5f);
        rect.anchoredPosition = new Vector2(0, fromY + rect.rect.height / 2);
        float toY = fromY - rect.rect.height / 2 ;
        // The ten-second wait is chained to the end of the one-second slide, so an unanswered
        // toast lives about eleven seconds.
        rect.DOAnchorPosY(toY, 1).onComplete = WaitTenSecond;
    }

    private void GiveUp()
    {
        if (haveClick)
        {
            return;
        }
        haveClick = true;
        // The phase is written into the shared message object before it is sent, so the same
        // object carries the inviter's answer.
        inviteFightMsg.InviteFightGameState.FightPhase = InviteFightPhase.InviterGiveUp;
        Game.Instance.SendExternalMsg(inviteFightMsg);
        giveUpButton.interactable = false;
        GameObject.Destroy(this.gameObject);
    }

    private void StartMatch()
    {
        if (haveClick)
        {
            return;
        }
        haveClick = true;
        inviteFightMsg.InviteFightGameState.FightPhase = InviteFightPhase.InviterConfirmed;
        Game.Instance.SendExternalMsg(inviteFightMsg);
        startMatchButton.interactable = false;
        GameObject.Destroy(this.gameObject);
    }


    private void Start()
    {
        // The icon arrives through a callback, so the texture may be set after Start has returned.
        SpritePool.Instance.SetHeadIcon(t => { headIcon.texture = t; }, inviteFightMsg.ResponerHeadIcon);
        toastText.text =string.Format( (string)TextManager.Instance["TXT_00513"], inviteFightMsg.ResponerName, inviteFightMsg.ResponerFans);
    }
    public static void ShowFightToast(InviteFightMsg worldFightMsg)
    {
        GameObject toast = ResourceManager.Instance.Load<GameObject>("GamePlay/FightToast");
        Canvas canvas = FindObjectOfType<Canvas>();
        GameObject instObj = Instantiate(toast, canvas.transform);
        instObj.GetComponent<FightToast>().inviteFightMsg = worldFightMsg;
    }

    private void WaitTenSecond()
    {
        StartCoroutine(Wait());
    }

    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(10);
        if (!haveClick) {
            inviteFightMsg.InviteFightGameState.FightPhase = InviteFightPhase.InviterGiveUp;
            Game.Instance.SendExternalMsg(inviteFightMsg);
        }
            
        Destroy(gameObject);
    }

}
