/*
 * Makes the object pulse without end: each second a coroutine starts a one-second DOTween scale,
 * and DoBig flips so the target alternates between 1.5 and 1 times unit scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class ScaleTween : MonoBehaviour
{
    bool DoBig = true;

    private void Start()
    { 
        StartCoroutine(DoTween());
    }

    IEnumerator DoTween()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            if (DoBig)
            {
                transform.DOScale(Vector3.one * 1.5f, 1);
                DoBig = false;
            }
            else
            {
                transform.DOScale(Vector3.one, 1);
                DoBig = true;
            }
        }
    }
}
