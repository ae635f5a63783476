using UnityEngine;

/// <summary>
/// Number helpers for values shown to the player.
/// </summary>
public static class CalculationMethods
{
    /// <summary>
    /// Largest integer not above value; a value within 1e-4 below the next integer counts as that
    /// integer, so float error in slider sums does not show one less.
    /// </summary>
    public static int FloorToInt(float value)
    {
        return Mathf.FloorToInt(value + 1e-4f);
    }
}
