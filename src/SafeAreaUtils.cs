/*
 * Reports the full screen in pixels, both as a rectangle at the origin and as a size.
 */
using UnityEngine;

public class SafeAreaUtils
{
    public static Rect Get()
    {
        // The rect always starts at (0,0) and covers Screen.width by Screen.height, so panels
        // using it fill the screen.
        float x = 0;
        float y = 0;
        float width = Screen.width;
        float height = Screen.height;
        return new Rect(x, y, width, height);
    }
    
    public static Vector2 GetSize()
    {
        float width = Screen.width;
        float height = Screen.height;
        return new Vector2(width, height);
    }
}
