/*
 * Stretches this object's RectTransform to the rectangle returned by SafeAreaUtils, once in Awake.
 */
using UnityEngine;

public class SafeAreaPanel : MonoBehaviour
{
    private RectTransform target;

    private void Awake()
    {
        // A RectTransform is required on the same object; screen changes after Awake are not
        // reapplied.
        this.target = GetComponent<RectTransform>();
        ApplySafeArea();
    }

    private void ApplySafeArea()
    {
        Rect rect = SafeAreaUtils.Get();
        Vector2 size = SafeAreaUtils.GetSize();

        // Pixels become 0..1 anchors by dividing by the screen size; for example, a full-screen
        // rect on 1920x1080 gives min (0,0) and max (1,1).
        Vector2 anchorMin = rect.position;
        Vector2 anchorMax = rect.position + rect.size;
        anchorMin.x /= size.x;
        anchorMin.y /= size.y;
        anchorMax.x /= size.x;
        anchorMax.y /= size.y;

        target.anchorMin = anchorMin;
        target.anchorMax = anchorMax;
    }
}
