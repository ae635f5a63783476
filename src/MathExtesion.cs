/*
 * Geometry helpers: a 2D segment-crossing test, a squared point-to-segment distance, and a
 * sphere–capsule overlap built on that distance.
 */
using System;
using UnityEngine;
public class MathExtesion
{
    public MathExtesion ()
    {
    }

    //floorple 中用于判断 线段相交的函数
    public static Boolean FasterLineSegmentIntersection(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
    {
        // Solves p1 + alpha·a = p3 - beta·b. Both ratios must lie in [0, 1], and the checks
        // compare each numerator to the shared denominator without dividing.
        Vector2 a = p2 - p1;
        Vector2 b = p3 - p4;
        Vector2 c = p1 - p3;

        float alphaNumerator = b.y * c.x - b.x * c.y;
        float alphaDenominator = a.y * b.x - a.x * b.y;
        float betaNumerator = a.x * c.y - a.y * c.x;
        float betaDenominator = alphaDenominator;

        Boolean isRoadsIntersect = true;
        // A zero denominator means the segments are parallel or collinear, and this counts as no
        // intersection.
        if (alphaDenominator == 0 || betaDenominator == 0)
        {
            isRoadsIntersect = false;
        }
        else
        {
            // The sign of the denominator decides which way each range check runs. For example,
            // (0,0)-(2,2) against (0,2)-(2,0) gives numerators -4 and a denominator -8, so both
            // ratios are 0.5 and the segments cross at (1,1).
            if (alphaDenominator > 0)
            {
                if (alphaNumerator < 0 || alphaNumerator > alphaDenominator)
                {
                    isRoadsIntersect = false;
                }
            }
            else
            {
                if (alphaNumerator > 0 || alphaNumerator < alphaDenominator)
                {
                    isRoadsIntersect = false;
                }
            }


            if (isRoadsIntersect && betaDenominator > 0)

            {
                if (betaNumerator < 0 || betaNumerator > betaDenominator)
                {
                    isRoadsIntersect = false;
                }
            }
            else
            {
                if (betaNumerator > 0 || betaNumerator < betaDenominator)
                {
                    isRoadsIntersect = false;
                }
            }
        }
        return isRoadsIntersect;
    }

    /// <summary>
    /// 线段到点的距离的平方
    /// </summary>
    public static float SqDistPointSegment(Vector3 a, Vector3 b, Vector3 c)
    {
        // Projects c onto segment ab. e is the unnormalised projection and f is the squared length
        // of ab.
        Vector3 ab = b - a, ac = c - a, bc = c - b;
        float e = Vector3.Dot(ac, ab);
        // The projection falls before a, so a is the nearest point. A zero-length segment also
        // ends here, since e is then 0.
        if (e <= 0.0f)
        {
            return Vector3.Dot(ac, ac);
        }

        float f = Vector3.Dot(ab, ab);
        if (e >= f)
        {
            return Vector3.Dot(bc, bc);
        }

        // Squared perpendicular distance. For example, a=(0,0,0), b=(4,0,0), c=(2,3,0) gives e=8,
        // f=16 and 13 - 64/16 = 9.
        return Vector3.Dot(ac, ac) - e * e / f;

    }

    public static bool TestSphreCapuse(Sphere s, Capsule capsule)
    {
        // The capsule is treated as its Top–Bottom segment grown by its radius. Squared values are
        // compared, so no square root is needed, and touching counts as overlap.
        float dist2 = SqDistPointSegment(capsule.Top, capsule.Bottom, s.Center);  
        float radius = s.Radius + capsule.Radius;  
        return dist2 <= radius* radius;
    }

}
