/*
 * Scales and darkens one stadium card by its horizontal distance from the screen centre, as seen
 * through the UI camera. Initial reads the card's numeric ID from its ID label and caches screen
 * anchors and components. After that, each Update frame measures the card's screen position. While
 * the card is near the centre, it selects the stadium, shows its page in VC_StadiumView and sets
 * up the enter button. Otherwise RevertToNormalState hides that page and disables the button.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 主页舞台界面中舞台图片滚动大小缩放组件
/// </summary>
public class VC_StadimAnimation : MonoBase
{
    Vector2 screenCenter, left, right;
    Camera uicamrea;

    Text id;
    int index;

    Button enterBtn;
    Text enterText;
    Text unlockTipText;

    Image maskImage;
    Image locks;

    bool initial = false;

    public static int StadiumId = 0;
    Animator lockAnimator;

    public void Initial()
    {
        // On a repeat call only the ID label is read again, so a card whose label changes gets its
        // new index; int.Parse throws if the label is not a whole number.
        if (initial)
        {
            id = transform.FindChildRecursive("ID").GetComponent<Text>();
            index = int.Parse(id.text);
            return;
        }
        id = transform.FindChildRecursive("ID").GetComponent<Text>();
        enterBtn = transform.FindChildRecursive("StadiumEnterButton").GetComponent<Button>();

        screenCenter = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // The left and right anchors sit at one sixth and five sixths of the screen width. On a
        // 1200-pixel screen they are at x = 200 and x = 1000, with the centre at 600.
        left = new Vector2(Screen.width / 6f, Screen.height / 2f);
        right = new Vector2(Screen.width * 5f / 6f, Screen.height / 2f);
        maskImage = transform.FindChildRecursive("MaskImage").GetComponent<Image>();
        maskImage.gameObject.SetActive(true);
        locks = transform.FindChildRecursive("Lock").GetComponent<Image>();
        lockAnimator = locks.GetComponent<Animator>();
        uicamrea = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);

        index = int.Parse(id.text);
        initial = true;
    }

    void Update()
    {
        if (!initial)
        {
            return;
        }

        Vector3 screenPos = uicamrea.WorldToScreenPoint(transform.position);

        // The card counts as centred between the midpoints of the anchors and the centre, which is
        // x from 400 to 800 on a 1200-pixel screen.
        if (screenPos.x > (left.x + screenCenter.x) / 2f && screenPos.x < (right.x + screenCenter.x) / 2f)
        {
            if (index != 0)
            {
                StadiumId = index;
                // The index is 1-based: card 3 turns on pageAllList[2]. Index 0 never selects a
                // stadium.
                VC_StadiumView.pageAllList[index - 1].gameObject.SetActive(true);
                {
                    // Cards at or above VC_StadiumView.max show the lock, and their button only
                    // replays the lock animation; lower cards get the normal button animation.
                    if (index >= VC_StadiumView.max)
                    {

                        enterBtn.enabled = true;
                        enterBtn.GetComponent<ButtonAnimation>().enabled = false;
                        locks.gameObject.SetActive(true);
                        enterBtn.onClick.RemoveAllListeners();
                        enterBtn.onClick.AddListener(PlayAnimation);
                    }
                    else
                    {
                        enterBtn.enabled = true;
                        enterBtn.GetComponent<ButtonAnimation>().enabled = true;
                    }
                }
            }
        }
        else
        {
            RevertToNormalState();
        }
        float sacle = 0f;

        if (screenPos.x > screenCenter.x)
        {
            // sacle is 0 at the centre and 1 at an anchor. For example, x = 800 on a 1200-pixel
            // screen gives (800 - 600) / 400 = 0.5, so the scale is 0.9 and the mask alpha is
            // 0.25.
            sacle = ((screenPos.x - screenCenter.x) / (right.x - screenCenter.x));
        }
        else
        {
            sacle = ((screenCenter.x - screenPos.x) / (screenCenter.x - left.x));
        }

        transform.localScale = Vector3.one * (1f - sacle * 0.2f);
        float s = 1f * (1f - sacle * .5f);
        maskImage.color = new Color(0f, 0f, 0f, 1f - s);
        int q = Screen.width / 7;
        // Cards left of one seventh of the width or beyond the right edge get a fixed mask alpha
        // in place of the computed one.
        if (screenPos.x < q || screenPos.x > Screen.width) maskImage.color = new Color(0, 0, 0, 0.52156865f);
    }

    private void PlayAnimation()
    {
        // The lock animation always restarts from its first frame on layer 0.
        lockAnimator.Play("StadiumLockAnimation", 0, 0);
    }

    void RevertToNormalState()
    {
        // The card's page and button are only touched when they are currently active.
        if (index != 0 && VC_StadiumView.pageAllList[index - 1].gameObject.activeSelf)
        {
            VC_StadiumView.pageAllList[index - 1].gameObject.SetActive(false);
        }
        if (enterBtn.gameObject.activeSelf)
        {
            enterBtn.GetComponent<ButtonAnimation>().enabled = false;
            enterBtn.enabled = false;
        }
    }
}
