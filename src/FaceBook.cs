/*
 * An extension on string that tests for '/', optional digits, '/picture', then at least one more
 * character.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public static class FaceBook
{
    private static Regex faceBookId = new Regex(@"/([0-9]+)?/picture.+");

    public static bool IsFaceBook(this string iconName)
    {
        var match = faceBookId.Match(iconName);
        var success = match.Success && match.Groups.Count >= 2;
        return success;
    }
}
