/*
 * On click, plays the local player's turn-around clip and ignores further clicks until a timer of
 * 29.33 / 10 = 2.933 seconds switches the player back to the idle clip. Disabling resets the click
 * gate and cancels any pending timer.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CharacterFlipButton : MonoBehaviour
{
    private Timer timer;
    private Button button;
    private bool canClick = true;

    private void PlayAnimation()
    {
        Player.GetMyPlayer().SetAnimationClip(AnimationId.ShopTurnAround, true, -1, null, true);
        canClick = false;
        timer = Timer.Register(29.33f / 10f, () =>
        {
            canClick = true;
            Player.GetMyPlayer().SetAnimationClip(AnimationId.IdelMale1, true, -1, null, true);
        });
    }

    private void Awake()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(() =>
        {
            // Clicks made during the turn-around are dropped, not queued.
            if (canClick == false)
            {
                return;
            }
            PlayAnimation();
        });
    }

    private void OnEnable()
    {
        button.enabled = true;
    }

    private void OnDisable()
    {
        canClick = true;
        if (timer != null)
            timer.Cancel();
    }
}
