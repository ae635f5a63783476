using Pk2Proto;

/// <summary>
/// Local copy of one row of the appearance config (Pk2Proto.Appearance), with the resource paths
/// of its models, textures and materials. model, texture and material hold names separated by ';';
/// a model name written "male|female" differs by sex.
/// </summary>
public class Appearance
{
    private const string ModelPath = "CharacterCustomization/Player/Models/";
    private const string TexturePath = "CharacterCustomization/Player/Textures/";
    private const string MaterialPath = "CharacterCustomization/Player/Materials/";

    public uint id;
    public Part part;
    public string model;
    public string texture;
    public string material;

    public void CopyFromProto(Pk2Proto.Appearance appearance)
    {
        id = appearance.Id;
        part = appearance.Part;
        model = appearance.Model;
        texture = appearance.Texture;
        material = appearance.Material;
    }

    /// <summary>Model names only (no folder); null when the row has no model.</summary>
    public string[] GetModelResName(bool isMale)
    {
        var names = Split(model);
        if (names == null) return null;
        for (int i = 0; i < names.Length; i++)
        {
            var sexes = names[i].Split('|');
            names[i] = sexes.Length > 1 && !isMale ? sexes[1] : sexes[0];
        }
        return names;
    }

    /// <summary>Texture resource paths; null when the row has no texture.</summary>
    public string[] GetTextureResPath()
    {
        return Prefix(Split(texture), GetTexturePath(part));
    }

    public string[] GetMaterialPath()
    {
        return Prefix(Split(material), MaterialPath);
    }

    public static string GetModelPath(Part part)
    {
        return ModelPath;
    }

    public static string GetTexturePath(Part part)
    {
        return TexturePath;
    }

    /// <summary>Default model names of a part; null for parts with no model of their own.</summary>
    public static string[] GetDefaultModelName(Part part, bool isMale)
    {
        string name = DefaultModelName(part);
        return name == null ? null : new[] { DefaultName(name, part, isMale) };
    }

    public static string[] GetDefaultTexName(Part part, bool isMale)
    {
        return new[] { DefaultName(part.ToString().ToLower(), part, isMale) };
    }

    /// <summary>Name of the skeleton's dummy node that holds the models of a part.</summary>
    public static string GetParentName(Part part)
    {
        switch (part)
        {
            case Part.Jersey: return "Dummy_clothup";
            case Part.Shorts: return "Dummy_clothdown";
            case Part.Boots: return "Dummy_boot";
            case Part.Armband: return "Dummy_captain";
            case Part.SkinColor: return "Dummy_body";
            case Part.HairDecorate: return "Dummy_hair";
            case Part.Eyes:
            case Part.Mouth:
            case Part.FaceTattoo: return "Dummy_head";
            case Part.EyesDecorate: return "Dummy_eyeglasses";
            case Part.Beard: return "Dummy_beard";
            case Part.Ball: return "Dummy_idle_ball";
            case Part.Gloves: return "Dummy_hand";
            default: return string.Empty;
        }
    }

    public static string GetPartStr(Part part)
    {
        switch (part)
        {
            case Part.Jersey:
            case Part.Shorts:
                return JerseyPartHelper.GetPartName(part);
            case Part.SkinColor:
            case Part.HairDecorate:
            case Part.Eyes:
            case Part.EyesDecorate:
            case Part.Mouth:
            case Part.Beard:
            case Part.FaceTattoo:
                return BaseAppearancePartHelper.GetPartName(part);
            default:
                return part.ToString();
        }
    }

    // Eyes, mouth and tattoo are textures of the head model, skin colour of the body model.
    private static string DefaultModelName(Part part)
    {
        switch (part)
        {
            case Part.Costume:
            case Part.JerseyNumber:
            case Part.Count:
                return null;
            case Part.Eyes:
            case Part.Mouth:
            case Part.FaceTattoo:
                return "head";
            case Part.SkinColor:
                return "body";
            default:
                return part.ToString().ToLower();
        }
    }

    // The ball has one model for both sexes: "ball00", the beginner's ball.
    private static string DefaultName(string name, Part part, bool isMale)
    {
        return (part == Part.Ball ? "" : isMale ? "m_" : "f_") + name + "00";
    }

    private static string[] Split(string names)
    {
        return string.IsNullOrEmpty(names) ? null : names.Split(';');
    }

    private static string[] Prefix(string[] names, string folder)
    {
        if (names == null) return null;
        for (int i = 0; i < names.Length; i++) names[i] = folder + names[i];
        return names;
    }
}
