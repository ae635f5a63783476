/*
 * Extension methods over Appearance arrays that treat null slots as empty: each search skips them,
 * Delete clears a slot to null instead of shrinking the array, and IsAllNull reports whether any
 * slot is still filled.
 */
using System;
using UnityEngine;
using Pk2Proto;

public static class AppearanceHelper
{
    public static int FindIndex(this Appearance[] appearances, Predicate<Appearance> match)
    {
        int i;
        for(i = 0; i < appearances.Length; i++)
        {
            if (appearances[i] == null)
                continue;
            if (match(appearances[i]))
                break;
        }
        // The loop only stops early on a match, so reaching Length means nothing matched; for
        // [null, A, B] with only B matching, i ends at 2.
        if (i == appearances.Length)
            i = -1;
        return i;
    }

    public static Appearance Find(this Appearance[] appearances, Predicate<Appearance> match)
    {
        int i;
        for (i = 0; i < appearances.Length; i++)
        {
            if (appearances[i] == null)
                continue;
            if (match(appearances[i]))
                break;
        }
        if (i == appearances.Length)
            return null;
        return appearances[i];
    }

    public static void Delete(this Appearance[] appearances, Predicate<Appearance> match)
    {
        int i;
        for (i = 0; i < appearances.Length; i++)
        {
            if (appearances[i] == null)
                continue;
            if (match(appearances[i]))
                break;
        }
        if (i == appearances.Length)
            return;
        // Only the first matching slot is cleared, and the array keeps its length.
        appearances[i] = null;
    }

    public static bool IsAllNull(this Appearance[] appearances)
    {
        if (appearances == null)
            return true;
        for (int i = 0; i < appearances.Length; i++)
        {
            if (appearances[i] != null)
                return false;
        }
        return true;
    }
}
