/*
 * Describes a view volume by its eye position, three direction vectors, near and far distances,
 * and width and height factors along the view direction. Equals compares two frustums field by
 * field and treats any difference up to 0.00001 as equal.
 */
using UnityEngine;

public struct Frustum
{
    public Vector3 pos;     // 视点坐标
    public Vector3 forward; // 方向
    public Vector3 right;   // 右边
    public Vector3 up;      // 向上
    public float nearZ;  //  近平面距视点距离
    public float farZ;   //  远平面距视点距离
    public float rFactor; // 宽度对应的视点方向距离
    public float uFactor; // 高度对应的视点方向距离

    /// <summary>
    /// Returns false at the first vector component or scalar whose difference exceeds 0.00001,
    /// checking position first, then the three axes, then the four scalars.
    /// </summary>
    public bool Equals(Frustum frustum)
    {
        Vector3 dif = frustum.pos - pos;
        if (Mathf.Abs(dif.x) > 0.00001f || Mathf.Abs(dif.y) > 0.00001f || Mathf.Abs(dif.z) > 0.00001f) return false;

        dif = frustum.forward - forward;
        if (Mathf.Abs(dif.x) > 0.00001f || Mathf.Abs(dif.y) > 0.00001f || Mathf.Abs(dif.z) > 0.00001f) return false;
        dif = frustum.right - right;
        if (Mathf.Abs(dif.x) > 0.00001f || Mathf.Abs(dif.y) > 0.00001f || Mathf.Abs(dif.z) > 0.00001f) return false;
        dif = frustum.up - up;
        if (Mathf.Abs(dif.x) > 0.00001f || Mathf.Abs(dif.y) > 0.00001f || Mathf.Abs(dif.z) > 0.00001f) return false;

        if (Mathf.Abs(nearZ - frustum.nearZ) > 0.00001f) return false;
        if (Mathf.Abs(farZ - frustum.farZ) > 0.00001f) return false;
        if (Mathf.Abs(rFactor - frustum.rFactor) > 0.00001f) return false;
        if (Mathf.Abs(uFactor - frustum.uFactor) > 0.00001f) return false;
        return true;
    }
}
