/*
 * A window that closes itself once a millisecond deadline passes, while EscKeyBack returns false.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class GlobalBlock :UIWindowBase
{
    private long _endTime;
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        if (paras != null && paras.Length == 1)
        {
            // The single parameter must be a boxed long holding the delay in milliseconds. Ticks /
            // 10000 turns UTC ticks into milliseconds, and any other parameter count gives ten
            // seconds.
            _endTime =(long)paras[0] + DateTime.UtcNow.Ticks / 10000;
        }
        else
        {
            _endTime = 10 * 1000 + DateTime.UtcNow.Ticks / 10000;
        }
    }

    private void Update()
    {
        var currentTime = (DateTime.UtcNow.Ticks / 10000);
        if (_endTime < currentTime)
        {
            CloseWindow();
        }
    }

    public override bool EscKeyBack { get { return false; } }





}
