/*
 * Serializable client-side mirror of Pk2Proto.UsingBaseAppearance that holds the chosen id for
 * each of the seven base-appearance parts. copyFromProto fills it from a message, ToProto builds a
 * new message from it, and getNum and setNum read or write the one field selected by a Part, so
 * callers can handle parts generically.
 */
using UnityEngine;
using System;

[Serializable]
public class UsingBaseAppearance
{
    /// <summary>
    /// Each field holds an id for one part. hair_num pairs with HairDecorate, beard_num with Beard,
    /// and face_tattoo_num with FaceTattoo.
    /// </summary>
    public uint skinColor_num;
    public uint hair_num;
    public uint eyes_num;
    public uint eyesDecorate_num;
    public uint mouth_num;
    public uint beard_num;
    public uint face_tattoo_num;

    public void copyFromProto(Pk2Proto.UsingBaseAppearance usingBaseAppearance)
    {
        // A null message leaves the current values unchanged rather than resetting them.
        if (usingBaseAppearance == null)
        {
            return;
        }
        skinColor_num = usingBaseAppearance.SkinColor;
        hair_num = usingBaseAppearance.HairDecorate;
        eyes_num = usingBaseAppearance.Eyes;
        eyesDecorate_num = usingBaseAppearance.EyesDecorate;
        mouth_num = usingBaseAppearance.Mouth;
        beard_num = usingBaseAppearance.Beard;
        face_tattoo_num = usingBaseAppearance.FaceTattoo;
    }

    /// <summary>
    /// Only the seven base-appearance parts are mapped. Any other part returns 0, which cannot be
    /// told apart from a stored 0.
    /// </summary>
    public uint getNum(Pk2Proto.Part part)
    {
        switch (part)
        {
            case Pk2Proto.Part.SkinColor:
                return skinColor_num;

            case Pk2Proto.Part.HairDecorate:
                return hair_num;

            case Pk2Proto.Part.Eyes:
                return eyes_num;

            case Pk2Proto.Part.EyesDecorate:
                return eyesDecorate_num;

            case Pk2Proto.Part.Mouth:
                return mouth_num;

            case Pk2Proto.Part.Beard:
                return beard_num;
            case Pk2Proto.Part.FaceTattoo:
                return face_tattoo_num;

        }
        return 0;
    }
    /// <summary>
    /// Writes to a part outside the seven base-appearance parts are ignored without error.
    /// </summary>
    public void setNum(Pk2Proto.Part part, uint replacedId)
    {
        switch (part)
        {
            case Pk2Proto.Part.SkinColor:
                skinColor_num = replacedId;
                break;
            case Pk2Proto.Part.HairDecorate:
                hair_num = replacedId;
                break;
            case Pk2Proto.Part.Eyes:
                eyes_num = replacedId;
                break;
            case Pk2Proto.Part.EyesDecorate:
                eyesDecorate_num = replacedId;
                break;
            case Pk2Proto.Part.Mouth:
                mouth_num = replacedId;
                break;
            case Pk2Proto.Part.Beard:
                beard_num = replacedId;
                break;
            case Pk2Proto.Part.FaceTattoo:
                face_tattoo_num = replacedId;
                break;
        }
    }

    /// <summary>
    /// Builds a new message on each call from the current uint values, so later changes to either
    /// side do not affect the other.
    /// </summary>
    public Pk2Proto.UsingBaseAppearance ToProto()
    {
        return new Pk2Proto.UsingBaseAppearance()
        {
            SkinColor = skinColor_num,
            HairDecorate = hair_num,
            Eyes = eyes_num,
            EyesDecorate = eyesDecorate_num,
            Mouth = mouth_num,
            Beard = beard_num,
            FaceTattoo = face_tattoo_num
        };
    }
}
