/*
 * Inspector attribute holding a float range; the constructor takes int bounds and stores them as
 * floats.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinMaxAttribute : PropertyAttribute
{
    public float MinLimit = 0;
    public float MaxLimit = 1;
    public bool ShowEditRange;
    public bool ShowDebugValues; // 是否显示出滑块两端的value值
    public MinMaxAttribute(int min, int max)
    {
        MinLimit = min;
        MaxLimit = max;
    }
}
