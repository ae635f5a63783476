/*
 * String and UI Text extension helpers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Extesion
{
    public static bool HasPrefix(this string str, string str2)
    {
        // Ordinal prefix test. An empty str2 returns true, since IndexOf then gives 0.
        return str.IndexOf(str2, StringComparison.Ordinal) == 0;
    }

    public static void TruncateText(this UnityEngine.UI.Text text, int textCount = 10) {
        // Hands the text to StringHelper.StringAutoNewline with textCount and writes the result
        // back into the same Text.
        var str = StringHelper.StringAutoNewline(text.text, int.MaxValue, text, textCount);
        text.text = str;
    }
}
