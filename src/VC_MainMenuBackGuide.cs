/*
 * A main-menu guide step that ends as soon as it starts: Intial marks it over, stops the beginner
 * tutorial and hides the object. Its highlight coroutines repeat a click-hint particle every half
 * second while their flag stays true. OnExitHintFans stops the fans loop and starts the
 * leaderboard one. The leaderboard prompt's callback, OnExitHintRaning, clears that flag and ends
 * the guide the same way.
 */
using Pk2Proto;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class VC_MainMenuBackGuide : ViewComponetGuideBase
{
    VC_MainMenu mainMenu;

    bool                highLightFans = false;
    bool                highLightLeaderboard = false;

    ParticleSystem      hintLeaderBoardPar;
    ParticleSystem      hintFansPar;

    public override void Intial(params object[] paras)
    {
        base.Intial(new object[] { });
        GuideOver = true;
        Singleton<Game>.Instance.StopBeginerTutorial();
        gameObject.SetActive(false);
    }

    void OnExitHintFans()
    {
        StartCoroutine(HighLightLeaderboard());

    }

    IEnumerator HighLightLeaderboard()
    {
        highLightFans = false;
        if (hintFansPar != null)
        {
            hintFansPar.Stop();
        }
        yield return null;

        highLightLeaderboard = true;
        Transform rankingButton = CoordinateSysExt.FindChildRecursive(mainMenu.transform, "RankingButton", false);
        PromptBox.Show(Singleton<TextManager>.Instance["TXT_00011"][0], Singleton<TextManager>.Instance["TXT_00012"], OnExitHintRaning);

        // The flag is checked only after each 0.5 s wait, so one more particle can attach after
        // OnExitHintRaning clears it.
        while (highLightLeaderboard)
        {
            yield return new WaitForSeconds(0.5f);
            hintLeaderBoardPar = Effects.Instance.AttachParticle(EffectID.UIClickHint, rankingButton.transform, false, 0.5f);
        }      
    }

    void OnExitHintRaning()
    {
        highLightLeaderboard = false;
        if (hintLeaderBoardPar != null)
        {
            hintLeaderBoardPar.Stop();
        }

		GuideOver = true;
		Singleton<Game>.Instance.StopBeginerTutorial();
		gameObject.SetActive(false);

    }

    IEnumerator HighLightFans()
    {
        highLightFans = true;
        Transform fansBg = CoordinateSysExt.FindChildRecursive(mainMenu.transform, "Fans", false).Find("bg");

        while (highLightFans)
        {
            yield return new WaitForSeconds(0.5f);
            hintFansPar = Effects.Instance.AttachParticle(EffectID.UIClickHint, fansBg.transform, false, 0.5f);
        }
    }

    /// <summary>
    /// Reading this property also reruns base.Intial with no parameters before returning
    /// HavePlayOnce.
    /// </summary>
    public override bool NeedInitial { get { base.Intial(new object[] { }); return Singleton<Game>.Instance.HavePlayOnce; } }

    protected override GuideType GetGuideType()
    {
        return GuideType.MainMenuBackGuide;
    }
}
