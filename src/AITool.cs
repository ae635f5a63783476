using System;
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine;

/// <summary>
/// Shot planning on the ball's own flight model (game axes, cm, ms): velocity v, acceleration
/// (0, -rotSpeed / 1e6, -g), floor bounces keeping FloorReboundDecayZ of the fall speed.
/// </summary>
public static class AITool
{
    /// <summary>
    /// An angle in degrees brought into (-180, 180].
    /// </summary>
    public static float RoundAngle(this float angle)
    {
        angle %= 360f;
        if (angle > 180f)
        {
            angle -= 360f;
        }
        else if (angle <= -180f)
        {
            angle += 360f;
        }
        return angle;
    }

    /// <summary>
    /// A random point of the goal plane: range 0 is the middle of the mouth, 1 its edge (less a
    /// ball radius), more than 1 outside it.
    /// </summary>
    public static Vector3 GenerateGoalInnerPos(float range)
    {
        Goal goal = Goal.GetGoal();
        float r = Ball.GetBall().BallRadius;
        Vector3 min = goal.MinEdge, max = goal.MaxEdge;
        float halfWidth = Mathf.Abs(max.y - min.y) / 2f - r;
        float halfHeight = Mathf.Abs(max.z - min.z) / 2f - r;
        Vector3 center = new Vector3(goal.GetPlaneX(), (min.y + max.y) / 2f, Mathf.Min(min.z, max.z) + r + halfHeight);
        float angle = UnityEngine.Random.Range(0f, 2f * Mathf.PI);
        Vector2 dir = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
        float toEdge = Mathf.Min(halfWidth / Mathf.Max(Mathf.Abs(dir.x), 1e-4f), halfHeight / Mathf.Max(Mathf.Abs(dir.y), 1e-4f));
        return center + new Vector3(0, dir.x, dir.y) * toEdge * range;
    }

    /// <summary>
    /// Like GenerateGoalInnerPos, but never below the floor, for points outside the mouth.
    /// </summary>
    public static Vector3 GenerateGoalOuterPos(float range)
    {
        Vector3 p = GenerateGoalInnerPos(range);
        p.z = Mathf.Max(p.z, Ball.GetBall().BallRadius);
        return p;
    }

    static Vector3 Acceleration(float rotSpeed, float g)
    {
        return new Vector3(0, -rotSpeed / 1000f / 1000f, -g);
    }

    /// <summary>
    /// Every launch velocity of magnitude speed that reaches offset directly: with a = the
    /// acceleration, |offset - a t²/2| = speed t is a quartic in t, solved by MathTool.
    /// </summary>
    public static List<Vector3> CalcSpeedDirection(Vector3 offset, float speed, float rotSpeed, float g)
    {
        Vector3 a = Acceleration(rotSpeed, g);
        double[] z = new double[10];
        z[0] = offset.sqrMagnitude;
        z[4] = -Vector3.Dot(offset, a) - speed * speed;
        z[8] = a.sqrMagnitude / 4f;
        var result = new List<Vector3>();
        double[] roots = MathTool.SolveEquation(z);
        for (int i = 0; roots != null && i < roots.Length; i += 3)
        {
            float t = (float)roots[i];
            if (Math.Abs(roots[i + 1]) < 1e-6 * Math.Max(1.0, Math.Abs(roots[i])) && t > 0)
            {
                result.Add((offset - a * t * t / 2f) / t);
            }
        }
        return result;
    }

    /// <summary>
    /// Launch velocities of magnitude speed that reach offset after one bounce on the floor
    /// (offset.z taken from the launch height, which is on the floor). The flight time is
    /// searched where the height after the bounce meets offset.z.
    /// </summary>
    public static List<Vector3> CalSpeedDirectionWithReboundOnce(Vector3 offset, float speed, float rotSpeed, float g)
    {
        Vector3 a = Acceleration(rotSpeed, g);
        float decay = Player.GetShooterConfig<float>("FloorReboundDecayZ");
        var result = new List<Vector3>();
        Func<float, Vector3?> launch = t =>
        {
            Vector3 v = (offset - a * t * t / 2f) / t;
            float vz2 = speed * speed - v.x * v.x - v.y * v.y;
            if (vz2 <= 0 || g <= 0)
            {
                return null;
            }
            v.z = Mathf.Sqrt(vz2);
            return v;
        };
        Func<float, float> miss = t =>
        {
            Vector3? v = launch(t);
            if (v == null)
            {
                return float.NaN;
            }
            float land = 2f * v.Value.z / g;
            float after = t - land;
            return after < 0 ? float.NaN : decay * v.Value.z * after - g * after * after / 2f - offset.z;
        };
        float step = 10f, last = float.NaN;
        for (float t = step; t < 5000f; t += step)
        {
            float m = miss(t);
            if (!float.IsNaN(m) && !float.IsNaN(last) && Mathf.Sign(m) != Mathf.Sign(last))
            {
                float lo = t - step, hi = t;
                for (int i = 0; i < 30; i++)
                {
                    float mid = (lo + hi) / 2f;
                    if (Mathf.Sign(miss(mid)) == Mathf.Sign(last))
                    {
                        lo = mid;
                    }
                    else
                    {
                        hi = mid;
                    }
                }
                result.Add(launch(hi).Value);
            }
            last = m;
        }
        return result;
    }

    /// <summary>
    /// Height above the start after time t, bouncing on the floor (startHeight above it).
    /// </summary>
    static float HeightAt(float startHeight, float vz, float g, float t, float decay)
    {
        for (int i = 0; i < 20 && g > 0; i++)
        {
            float land = (vz + Mathf.Sqrt(vz * vz + 2f * g * startHeight)) / g;
            if (t <= land)
            {
                break;
            }
            t -= land;
            vz = (g * land - vz) * decay;
            startHeight = 0;
        }
        return Mathf.Max(0, startHeight + vz * t - g * t * t / 2f);
    }

    /// <summary>
    /// Where a shot from the ball's place passes the keeper's plane, in game axes.
    /// </summary>
    public static Vector3 GetBallHitPos(SyncShootingCmdMsg cmd)
    {
        Ball ball = Ball.GetBall();
        SShootingParams p = cmd.BallParams;
        Vector3 v = new Vector3(p.Direction[0], p.Direction[1], p.Direction[2]) * p.Speed;
        float g = Player.GetShooterConfig<float>("BallGravity");
        Vector3 a = Acceleration(p.RotSpeed, g);
        Vector3 start = ball.GetPosition();
        float planeX = Goal.GetGoal().GetKeeperPos().x;
        float t = v.x > 0 ? (planeX - start.x) / v.x : 0;
        Vector3 hit = start + v * t + a * t * t / 2f;
        hit.x = planeX;
        hit.z = ball.BallRadius + HeightAt(start.z - ball.BallRadius, v.z, g, t, Player.GetShooterConfig<float>("FloorReboundDecayZ"));
        return hit;
    }

    /// <summary>
    /// Milliseconds from the ball's place to the goal plane.
    /// </summary>
    public static float GetBallArriveGoalTime(SShootingParams p)
    {
        float vx = p.Direction[0] * p.Speed;
        return vx > 0 ? (Goal.GetGoal().GetPlaneX() - Ball.GetBall().GetPosition().x) / vx : 0;
    }

    /// <summary>
    /// How far the shot rises above its start, v.z² / 2g.
    /// </summary>
    public static float GetBallToMaxHegiht(SShootingParams p)
    {
        float vz = Mathf.Max(0, p.Direction[2] * p.Speed);
        float g = Player.GetShooterConfig<float>("BallGravity");
        return g > 0 ? vz * vz / (2f * g) : 0;
    }

    /// <summary>
    /// A throw covering offset in time, its top height - startHeight above the start: xyz is the
    /// launch velocity, w the vertical acceleration (negative).
    /// </summary>
    public static Vector4 CalSpeedByTimeAndHeight(Vector3 offset, float time, float height, float startHeight)
    {
        float rise = Mathf.Max(height - startHeight, offset.z, 0);
        float k = (Mathf.Sqrt(2f * rise) + Mathf.Sqrt(2f * (rise - offset.z))) / time;
        return new Vector4(offset.x / time, offset.y / time, k * Mathf.Sqrt(2f * rise), -k * k);
    }

    /// <summary>
    /// The start, the first turn and the end of a swipe; multiPoint when it turns, and true
    /// (singlePoint) when it is one straight stroke.
    /// (An extension, as Ball's own overload takes the two flags as out.)
    /// </summary>
    public static bool GetSampledTouchPoints(this Ball ball, List<TouchRecord> touches, ref bool singlePoint, ref bool multiPoint,
        TouchRecord minPosYRec, TouchRecord midPosYRec, TouchRecord maxPosYRec)
    {
        bool timeOut, stationary;
        bool sampled = ball.GetSampledTouchPoints(touches, out timeOut, out stationary, maxPosYRec, minPosYRec, midPosYRec);
        multiPoint = sampled && (midPosYRec.posX != maxPosYRec.posX || midPosYRec.posY != maxPosYRec.posY);
        singlePoint = sampled && !multiPoint;
        return singlePoint;
    }
}
