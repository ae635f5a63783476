/*
 * Counts load steps up to 18 and reports count/18/0.9, so the result passes 1 after 17 steps.
 */
using UnityEngine;

public class LoadProgress : Singleton<LoadProgress>
{
    static float currentProgrss;
    static float AllProgress = 18;

    public void MoveForward()
    {
        currentProgrss++;
        currentProgrss = Mathf.Clamp(currentProgrss,0,AllProgress);
    }

    public float GetNormalizedProgress()
    {
        return currentProgrss/AllProgress /0.9f;
    }
}
