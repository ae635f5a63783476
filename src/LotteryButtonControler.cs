/*
 * Shows one of the gem, ordinary or free lottery buttons, or none, chosen by LotteryType. Child
 * lookups happen on the first SetParams call, and all three buttons start hidden. Each call
 * switches on at most one button. For the free button it also shows the FreeVideo child while
 * LotteryManager reports free draws left.
 */
using UnityEngine;
using DG.Tweening;

public class LotteryButtonControler : MonoBehaviour {

    private Vector3 GemIconPosition = new Vector3(46.6f,18.36f,0);

    private Vector3 OrdinaryIconPosition = new Vector3(46.6f, 18.36f, 0);

    private GameObject GemLotteryButton;

    private GameObject OrdinaryLotteryButton;

    private GameObject FreeLotteryButton;

    private GameObject video;

    bool isInited;

    /// <summary>
    /// Runs its lookups once thanks to isInited, so repeated SetParams calls reuse the cached
    /// objects.
    /// </summary>
    void Intail()
    {
        if (isInited)
            return;
        isInited = true;
        GemLotteryButton = transform.FindChildRecursive("GemLotteryButton").gameObject;
        OrdinaryLotteryButton = transform.FindChildRecursive("OrdinaryLotteryBotton").gameObject;
        FreeLotteryButton = transform.FindChildRecursive("Free").gameObject;
        GemLotteryButton.SetActive(false);
        OrdinaryLotteryButton.SetActive(false);
        FreeLotteryButton.SetActive(false);
        // The video object is not hidden here; only the Free case changes it.
        video = transform.FindChildRecursive("FreeVideo").gameObject;
    }

    public void SetParams(LotteryType state)
    {
        Intail();
        // A LotteryType value not listed below leaves every button as it was.
        switch (state)
        {
            case LotteryType.Daimond:
                GemLotteryButton.SetActive(true);
                OrdinaryLotteryButton.SetActive(false);
                FreeLotteryButton.SetActive(false);
                break;
            case LotteryType.Ordinary:
                GemLotteryButton.SetActive(false);
                OrdinaryLotteryButton.SetActive(true);
                FreeLotteryButton.SetActive(false);
                break;
            case LotteryType.None:
                GemLotteryButton.SetActive(false);
                OrdinaryLotteryButton.SetActive(false);
                FreeLotteryButton.SetActive(false);
                break;
            case LotteryType.Free:
                GemLotteryButton.SetActive(false);
                OrdinaryLotteryButton.SetActive(false);
                FreeLotteryButton.SetActive(true);
                // For example, canFreeLottery = 2 shows the video and 0 hides it; the value is
                // whatever LotteryManager last stored from chip info.
                if (LotteryManager.Instance.canFreeLottery > 0)
                    video.SetActive(true);
                else
                    video.SetActive(false);
                break;
        }
    }

    public void close()
    {
        gameObject.SetActive(false);
    }

}
