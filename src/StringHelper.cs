using System.Text;
using UnityEngine.UI;

/// <summary>
/// Fits strings to a width in a Text: width is estimated from the Text's font size, a full-width
/// (CJK) character taking the whole size and any other half of it.
/// </summary>
public static class StringHelper
{
    private static float CharWidth(char c, Text text)
    {
        int size = text != null && text.fontSize > 0 ? text.fontSize : 14;
        return c > 0x2E7F ? size : size * 0.5f;
    }

    /// <summary>
    /// Inserts '\n' wherever the next character would pass maxWidth; content longer than
    /// maxLength characters is cut first.
    /// </summary>
    public static string StringAutoNewline(string content, int maxWidth, Text text, int maxLength)
    {
        if (string.IsNullOrEmpty(content))
            return string.Empty;
        if (content.Length > maxLength)
            content = content.Substring(0, maxLength);
        var sb = new StringBuilder();
        float lineWidth = 0f;
        foreach (char c in content)
        {
            if (c == '\n')
            {
                sb.Append(c);
                lineWidth = 0f;
                continue;
            }
            float w = CharWidth(c, text);
            if (lineWidth + w > maxWidth && lineWidth > 0f)
            {
                sb.Append('\n');
                lineWidth = 0f;
            }
            sb.Append(c);
            lineWidth += w;
        }
        return sb.ToString();
    }

    /// <summary>
    /// Cuts the string so that it and the "..." suffix fit in maxWidth; a string that fits is
    /// returned whole.
    /// </summary>
    public static string StripLengthWithSuffix(string content, int maxWidth, Text text)
    {
        const string suffix = "...";
        if (string.IsNullOrEmpty(content))
            return string.Empty;
        float total = 0f;
        foreach (char c in content)
            total += CharWidth(c, text);
        if (total <= maxWidth)
            return content;
        float limit = maxWidth - CharWidth('.', text) * suffix.Length;
        float width = 0f;
        int count = 0;
        while (count < content.Length && width + CharWidth(content[count], text) <= limit)
        {
            width += CharWidth(content[count], text);
            count++;
        }
        return content.Substring(0, count) + suffix;
    }
}
