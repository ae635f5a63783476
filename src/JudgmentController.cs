/*
 * Shows a referee model beside the ball and plays one of three random referee clips on it. The
 * model is loaded from GamePlay/Judgment and instantiated the first time the judgment property is
 * read, and that same getter caches its Animator. _judgmentAnimator is therefore usable only after
 * the property has been accessed once. Reset places the referee next to the ball dummy,
 * PlayJudgmentAnimation runs as a coroutine, and in tutorial mode neither one shows the referee.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public sealed class JudgmentController : Singleton<JudgmentController>
{
    Animator _judgmentAnimator;
    
    private GameObject _judgment;

    GameObject judgment
    {
        get
        {
            if (_judgment == null)
            {
                GameObject judgmentObject = ResourceManager.Instance.Load<GameObject>("GamePlay/Judgment");                
                _judgment = GameObject.Instantiate(judgmentObject);
                _judgmentAnimator = _judgment.GetComponent<Animator>();
            }

            return _judgment;
        }
    }

    public IEnumerator PlayJudgmentAnimation()
    {
        if(Singleton<Game>.Instance.IsIingTutorial)
            yield break;
        
        if (!judgment.activeSelf)
        {
            judgment.SetActive(true);
        }
        
        // Range(0, 3) yields 0, 1 or 2 with equal odds. Each branch pairs a clip with a fixed wait
        // in seconds, after which the idle clip restarts from its beginning.
        int rand = UnityEngine.Random.Range(0, 3);
        string animationName = string.Empty;
        float animationLength = 0;

        if (rand == 0)
        {
            animationName = "Referee"; animationLength=6.133f;
        }
        else if(rand == 1)
        {
            animationName = "Referee1"; animationLength=6.133f;
        }
        else
        {
            animationName = "Referee2";animationLength=7.833f;
        }
        
        _judgmentAnimator.Play(animationName,0,0);
        yield return new WaitForSeconds(animationLength);
        _judgmentAnimator.Play("idlemale_1",0,0);
        
    }
    
    public void Reset()
    {
        if (Singleton<Game>.Instance.IsIingTutorial)
        {
            judgment.SetActive(false);
            return;
        }

        Dummys.DummyType ballPos = (Dummys.DummyType)Enum.Parse(typeof (Dummys.DummyType), "DummyBall" + Singleton<Game>.Instance.BallPosIndex);
        
        Transform dummy = Singleton<Dummys>.Instance.GetDummyTransform(ballPos);
        float offSet = 0f;
        // Ball indices 3, 4, 5, 8, 9 and 10 put the referee on the +x side of the ball, at 3.7 for
        // indices 3 and 8 and at 5 for the rest; any other index uses -5. For example, index 8
        // with the ball at x=2 gives x=5.7, with z one unit past the ball.
        if (Singleton<Game>.Instance.BallPosIndex == 4 || 
            Singleton<Game>.Instance.BallPosIndex == 5 || 
            Singleton<Game>.Instance.BallPosIndex == 3 ||
            Singleton<Game>.Instance.BallPosIndex == 8 || 
            Singleton<Game>.Instance.BallPosIndex == 9 ||
            Singleton<Game>.Instance.BallPosIndex == 10)
        {
            offSet = Singleton<Game>.Instance.BallPosIndex == 3 || Singleton<Game>.Instance.BallPosIndex == 8 ? 3.7f : 5f;
        }
        else
        {
            offSet = -5f;
        }
        judgment.transform.position = new Vector3(dummy.position.x + offSet, 0f, dummy.position.z + 1f);
        // Only the horizontal direction to the ball is used, so the referee turns to face it while
        // staying upright.
        var v = dummy.position - judgment.transform.position;
        judgment.transform.forward = new Vector3(v.x, 0, v.z);
    }
    public void Hide()
    {
        
        // Checks the backing field instead of the property so that hiding never instantiates the
        // referee just to deactivate it.
        if (_judgment == null)
        {
            return;
        }
        judgment.SetActive(false);
    }
}
