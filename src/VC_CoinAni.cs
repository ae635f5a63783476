/*
 * Plays coin animations on the result and match views, triggered by static flags that other code
 * sets. Start finds the numbered coin icons and text for whichever view is current. Update polls
 * the flags every frame, builds paths from numbered child points, and schedules timers before
 * clearing the flag, so each trigger runs once. ChangeCoinValue counts a Text toward a target
 * while DOTween flies the icons along Catmull-Rom paths. The count state isChangeCoinValue and the
 * coroutine handle Cor are shared across calls on one instance.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VC_CoinAni : MonoBase
{
    private Transform resultView;
    private string coinPath;

    private Image totalCoinIcon;
    private List<Image> totalCoinList = new List<Image>();
    private Text totalCoinText_res;

    private Transform matchView;
    private Text totalCoinText_mat;

    private List<Timer> allTimers = new List<Timer>();

    private List<Image> myCoinIconList = new List<Image>();
    private List<Image> oppCoinIconList = new List<Image>();

    /// <summary>
    /// youWin, youLose and StartCoinAni are consumed by Update only while the matching view is
    /// current. Until then they stay set.
    /// </summary>
    public static bool youWin = false;

    /// <summary>
    /// Set false when a count finishes, and nothing here sets it back, so a later count on the same
    /// instance skips its loop.
    /// </summary>
    private bool isChangeCoinValue = true;
    /// <summary>
    /// Handle of the running count, which the count stops once it has finished.
    /// </summary>
    private Coroutine Cor;

    /// <summary>
    /// Holds only the timer that hides the result view. OnDestroy cancels this one, not the timers
    /// in allTimers.
    /// </summary>
    private Timer timer;

    public static bool youLose = false;

    public static bool StartCoinAni = false;

    private void Start()
    {
        resultView = transform.FindChildRecursive("ResultView");
        matchView = transform.FindChildRecursive("MatchView");
        resultView.gameObject.SetActive(false);
        matchView.gameObject.SetActive(false);

        if (Singleton<ViewManager>.Instance.CurrentViewID == "GameCore/ResultView")
        {
            // Collects the ten result icons TotalCoinIcon1 to TotalCoinIcon10.
            for (int i = 1; i < 11; i++)
            {
                Image coin = transform.FindChildRecursive("TotalCoinIcon" + i).GetComponent<Image>();
                totalCoinList.Add(coin);
            }

            totalCoinText_res = transform.FindChildRecursive("TotalCoinText").GetComponent<Text>();
            totalCoinText_res.text = Singleton<DataCenter>.Instance.awards.ToString();
        }

        if (Singleton<ViewManager>.Instance.CurrentViewID == "GameCore/MatchView")
        {
            // Collects nine icons per side, MyCoinIcon1 to MyCoinIcon9 and OppCoinIcon1 to
            // OppCoinIcon9.
            for (int i = 1; i < 10; i++)
            {
                Image coinIcon = transform.FindChildRecursive("MyCoinIcon" + i).GetComponent<Image>();
                myCoinIconList.Add(coinIcon);
            }

            for (int i = 1; i < 10; i++)
            {
                Image coinIcon = transform.FindChildRecursive("OppCoinIcon" + i).GetComponent<Image>();
                oppCoinIconList.Add(coinIcon);
            }

            totalCoinText_mat = transform.FindChildRecursive("MatchTotalCoinText").GetComponent<Text>();
        }
    }

    void ResultCoinAni(Vector3[] v)
    {
        float timer1 = 1.15f;
        // Counts the award total down to 0 over 1.15 s while the icons fly.
        Cor = StartCoroutine(ChangeCoinValue(Singleton<DataCenter>.Instance.awards, 0, timer1, totalCoinText_res));

        for (int i = 0; i < totalCoinList.Count; i++)
        {
            Image img = totalCoinList[i];
            // Icons start 0.15 s apart, so the tenth leaves at 1.35 s. Each flight lasts 1 s, and
            // on arrival the icon is hidden and the text forced to 0.
            allTimers.Add(Timer.Register(i * 0.15f, () =>
            {
                img.transform.DOPath(v, 1, PathType.CatmullRom, PathMode.Full3D).OnComplete(() =>
                {
                    img.gameObject.gameObject.SetActive(false);
                    totalCoinText_res.text = "0";
                });
            }));
        }
    }

    /// <summary>
    /// Counts text from before toward later in at most 50 steps. Example: 200 over 1.15 s gives
    /// step ceil(200/50) = 4 every 0.023 s. A difference of 0 has no step: the count ends at once.
    /// </summary>
    IEnumerator ChangeCoinValue(int before, int later, float totalTime, Text text, bool add = false)
    {
        int totalValue = Mathf.Abs(before - later);
        float time;
        int changeValue = 1;
        // Up to 50 coins step by 1. For example, a difference of 30 waits 1.15 / 30, about 0.038
        // s, per step.
        if (totalValue <= 50)
        {
            time = totalTime / totalValue;
        }
        else
        {
            time = totalTime / 50;
            changeValue = (int)Mathf.Ceil(totalValue / 50.0f);
        }
        // For a difference of 0 the division above yields an infinite float wait, but the loop
        // never runs, so the wait is never used.
        if (totalValue == 0)
        {
            isChangeCoinValue = false;
        }

        while (isChangeCoinValue)
        {
            yield return new WaitForSeconds(time);
            if (!add)
            {
                before -= changeValue;
                if (before <= later)
                {
                    isChangeCoinValue = false;
                }
            }
            else
            {

                before += changeValue;
                if (before >= later)
                {
                    isChangeCoinValue = false;
                }
            }
            text.text = before.ToString();

        }

        // After the loop, the count stops its own coroutine through Cor and hides the result view
        // 0.5 s later, if the view still exists.
        if (isChangeCoinValue == false)
        {
            if (Cor != null)
            {
                StopCoroutine(Cor);
            }
            timer = Timer.Register(0.5f, () =>
            {
                if (resultView != null)
                {
                    resultView.gameObject.SetActive(false);
                }
            });
        }
    }

    private void Update()
    {
        if (Singleton<ViewManager>.Instance.CurrentViewID == "GameCore/ResultView")
        {
            if (youWin)
            {
                // A win uses path points totalPathPoint1 to totalPathPoint7, and a loss uses
                // totalPathPoint8 to totalPathPoint14.
                Vector3[] v = new Vector3[7];
                for (int i = 0; i < v.Length; i++)
                {
                    coinPath = "totalPathPoint" + (i + 1);
                    v[i] = transform.FindChildRecursive(coinPath).transform.position;
                }

                // A win animates only when no stadium animation is playing and energy is
                // sufficient. Otherwise the flag is still cleared, so the animation is not
                // retried.
                if (VC_Match.isPlayStadiumIdAni == false && Win_Energy.isEnergyNotEnough == false)
                {
                    // The result view appears at 2 s and the coins start flying at 3.5 s.
                    Timer timer = Timer.Register(2f, () =>
                    {
                        resultView.transform.gameObject.SetActive(true);
                    });

                    Timer timer1 = Timer.Register(3.5f, () =>
                    {
                        ResultCoinAni(v);
                    });

                    allTimers.Add(timer);
                    allTimers.Add(timer1);
                }

                youWin = false;
            }

            if (youLose)
            {
                Vector3[] v = new Vector3[7];
                for (int i = 0; i < v.Length; i++)
                {
                    coinPath = "totalPathPoint" + (i + 8);
                    v[i] = transform.FindChildRecursive(coinPath).transform.position;
                }

                // Unlike a win, a loss checks only the stadium animation flag.
                if (VC_Match.isPlayStadiumIdAni == false)
                {
                    Timer timer = Timer.Register(2f, () =>
                     {
                         resultView.transform.gameObject.SetActive(true);
                     });

                    Timer timer1 = Timer.Register(3.5f, () =>
                    {
                        ResultCoinAni(v);
                    });

                    allTimers.Add(timer);
                    allTimers.Add(timer1);
                }

                youLose = false;
            }
        }

        if (Singleton<ViewManager>.Instance.CurrentViewID == "GameCore/MatchView")
        {
            if (StartCoinAni)
            {
                StartCoinAnimation();
                StartCoinAni = false;
            }
        }
    }

    void StartCoinAnimation()
    {
        totalCoinText_mat.text = "0";
        matchView.gameObject.SetActive(true);

        float timer1 = 1.15f;
        // The match pot counts up from 0 to twice the entry fee.
        Cor = StartCoroutine(ChangeCoinValue(0, Singleton<DataCenter>.Instance.enterFee * 2, timer1, totalCoinText_mat, true));

        for (int i = 0; i < myCoinIconList.Count; i++)
        {
            Image img = myCoinIconList[i];
            // The same eight MyPathPoint positions are looked up again for each icon.
            Vector3[] v = new Vector3[8];
            for (int j = 0; j < v.Length; j++)
            {
                string coinPath = "MyPathPoint" + (j + 1);
                v[j] = transform.FindChildRecursive(coinPath).transform.position;
            }

            // Icons start 0.06 s apart, so the ninth leaves at 0.48 s.
            Timer timer = Timer.Register(i * .06f, () =>
            {
                img.transform.DOPath(v, 1, PathType.CatmullRom, PathMode.Full3D);
            });
            allTimers.Add(timer);
        }

        for (int i = 0; i < oppCoinIconList.Count; i++)
        {
            Image img = oppCoinIconList[i];
            Vector3[] v = new Vector3[8];
            for (int j = 0; j < v.Length; j++)
            {
                string coinPath = "OppPathPoint" + (j + 1);
                v[j] = transform.FindChildRecursive(coinPath).transform.position;
            }

            Timer timer = Timer.Register(i * .06f, () =>
            {
                img.transform.DOPath(v, 1, PathType.CatmullRom, PathMode.Full3D).OnComplete(() =>
                {
                    // Every opponent coin that lands sets the exact pot value, so the text ends on
                    // the true total whatever step the count used.
                    totalCoinText_mat.text = (Singleton<DataCenter>.Instance.enterFee * 2).ToString();
                });
            });
            allTimers.Add(timer);
        }
    }

    private void OnDestroy()
    {
        if (timer != null)
        {
            timer.Cancel();
        }
    }
}
