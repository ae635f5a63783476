/*
 * Picks a click sound for the Button on this object from the object's name and plays it through
 * the SoundsManger instance on each click. The name rules run one frame after enabling, later
 * rules override earlier ones, and a result of None adds no listener.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ButtonSounds : MonoBehaviour
{
    public SoundID soundId = SoundID.Button_In;

    public void OnEnable()
    {
        StartCoroutine(Enum());
    }

    IEnumerator Enum()
    {
        yield return null;

        string name = this.name.ToLower();
        if (name.Contains("back") || name.Contains("canc") || name.Contains("close") || name.Contains("exit"))
        {
            // The chosen id is stored in the field, so it replaces the inspector value for every
            // later enable and click.
            soundId = SoundID.button_back;
        }
        if (name.Contains("stadiumenterbutton"))
        {
            soundId = SoundID.kick_ball;
        }
        if (name.Contains("skillbutton") || name.Contains("openchestshow") || name.Contains("guidebutton"))
        {
            soundId = SoundID.None;
        }

        if (soundId != SoundID.None)
        {
            // Removing before adding keeps a single listener, because every enable reruns this
            // coroutine.
            this.GetComponent<Button>().onClick.RemoveListener(PlaySounds);
            this.GetComponent<Button>().onClick.AddListener(PlaySounds);
        }
    }

    public void PlaySounds()
    {
        Singleton<SoundsManger>.Instance.Play(soundId,false,false);
    }

    public void OnDisable()
    {
    }
}
