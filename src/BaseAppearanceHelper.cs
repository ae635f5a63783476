/*
 * An extension method that builds a BaseAppearance icon path by putting the UI/EquipmentIcon/
 * folder in front of its Icon value.
 */
using System;
using Pk2Proto;

public static class BaseAppearanceHelper
{
    public static String GetIconPath(this BaseAppearance baseAppearance)
    {
        return "UI/EquipmentIcon/" + baseAppearance.Icon;
    }
}
