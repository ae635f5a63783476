/*
 * Exposes a static hint-text entry point that takes a string and returns without acting on it.
 */
using UnityEngine;

public class HintText
{
    public static void ShowHintText(string text)
    {
    }


}
