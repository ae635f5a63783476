/*
 * String extensions that convert asset paths into '@'-separated names and back.
 */
using UnityEngine;
using System.IO;

public static class PathHelper
{

    public static string GetAssetsPath(this string path)
    {
        // Keeps the part after the last "Assets/" (7 characters), so "Proj/Assets/UI/a.png" gives
        // "UI/a.png".
        return path.Substring(path.LastIndexOf("Assets/") + 7);
    }

    public static string GetResourcesSubPath(this string path)
    {
        return path.Substring(path.LastIndexOf("Assets/Resources/") + 17);
    }

    /// <summary>
    /// Example: "Assets/ArtResources/Models/Player/Textures/skin.png" is remapped, loses its
    /// extension, is collapsed to the Textures file name and becomes
    /// "CharacterCustomization@Player@Textures@skin".
    /// </summary>
    public static string PathToName(this string path)
    {
        path = path.Replace("Assets/ArtResources/Models/Player", "CharacterCustomization/Player");
        if (string.IsNullOrEmpty(Path.GetExtension(path)) == false)
        {
            int p = path.LastIndexOf('.');
            path = path.Substring(0, p);
        }
        if (path.Contains("CharacterCustomization/Player"))
        {
            path = path.Substring(path.IndexOf("CharacterCustomization/Player"));
            if (path.Contains("Textures"))
            {
                path = "CharacterCustomization/Player/Textures/" + Path.GetFileName(path);
            }
        }
        return path.Replace('/', '@');
    }

    public static string NameToPath(this string path)
    {
        // Turns each '@' back into '/', but cannot restore a stripped extension or a collapsed
        // folder.
        return path.Replace('@', '/');
    }

    public static string NameToBundle(this string path)
    {
        return path.Replace('/', '@').Replace('\\', '@');
    }

}
