/*
 * Scrolls two background images diagonally. Each frame, bg_1 and bg_2 move up and right at the
 * same speed until their x passes the "up" marker's x, then jump back to the "down" marker's
 * position, so the pair loops. Start puts bg_1 at the origin and bg_2 ahead of down, so the two
 * stay staggered.
 */
using UnityEngine;

public class LotteryBackGroundControler : MonoBehaviour
{
    Transform[] BgImages = new Transform[3];
    float screenHeight;
    float smallBgHeight;

    /// <summary>
    /// Halved when applied, so each axis moves 450 units per second; at 60 fps that is about 7.5
    /// units a frame.
    /// </summary>
    float MoveSpeed = 900;

    RectTransform Bg1;
    RectTransform Bg2;
    RectTransform Bg3;

    Vector3 downPosition;

    RectTransform up;
    RectTransform down;
    RectTransform Bg_1;
    RectTransform Bg_2;
    void Start()
    {
        screenHeight = transform.GetComponent<RectTransform>().rect.height;
        if (screenHeight != 0)
        {
            smallBgHeight = screenHeight / 2;
        }

        Bg_1 = transform.FindChildRecursive("bg_1").GetComponent<RectTransform>();
        Bg_2 = transform.FindChildRecursive("bg_2").GetComponent<RectTransform>();
        down = transform.FindChildRecursive("down").GetComponent<RectTransform>();
        up = transform.FindChildRecursive("up").GetComponent<RectTransform>();
        Bg_1.localPosition = new Vector3(0, 0, 0);
        // The (150, 150, 15) offset gives bg_2 a head start along the same diagonal as bg_1.
        Bg_2.localPosition = down.localPosition + new Vector3(150, 150, 15);
    }

    void Update()
    {

        // Only x is compared, so the markers' y values do not decide when an image wraps.
        if (Bg_1.localPosition.x <= up.localPosition.x)
        {
            Bg_1.localPosition = new Vector3(Bg_1.localPosition.x + Time.deltaTime * MoveSpeed * 0.5f, Bg_1.localPosition.y + Time.deltaTime * MoveSpeed * 0.5f, Bg_1.localPosition.z);
        }
        else
        {
            // The whole position of down is copied, z included, so any overshoot past up is
            // dropped.
            Bg_1.localPosition = down.localPosition;
        }
        if (Bg_2.localPosition.x <= up.localPosition.x)
        {
            Bg_2.localPosition = new Vector3(Bg_2.localPosition.x + Time.deltaTime * MoveSpeed * 0.5f, Bg_2.localPosition.y + Time.deltaTime * MoveSpeed * 0.5f, Bg_2.localPosition.z);
        }
        else
        {
            Bg_2.localPosition = down.localPosition;
        }
    }
}
