/*
 * Defines collider data holders that all implement ICollider with a Name and an IsTrigger flag.
 * Polygon2D stores a flat list of vertex floats plus many position, rotation, scale and point
 * vectors. Sphere, Box and Capsule store their shape parameters. Only Polygon2D has behaviour of
 * its own, hashing and printing its vertex list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class Polygon2D : ICollider
{

	/// <summary>
	/// 矩形顶点数据，顺序为：左下->左上->右上（斜边）->右下
	/// </summary>
	public List<float> rect = new List<float>();
	public Vector3 colliderWorldPos;
	public Matrix4x4 LocalToWorldMatrix;
	public Vector3 colliderLocalPos;
	public Vector3 colliderWorldEluer;
	public Vector3 colliderLocalEluer;
    public Vector3 colldieScale;
	public Vector3 pcenter;
	public Vector3 pPoint1;
	public Vector3 pPoint2;
	public Vector3 pPoint3;
	public Vector3 pPoint4;
    public Vector3 center;
    public Vector3 point1;
    public Vector3 point2;
    public Vector3 point3;
    public Vector3 point4;
	#region ICollider范型
	public string Name {
        get;set;
    }
    public bool IsTrigger {
        get;set;
    }
    #endregion

    /// <summary>
    /// Combines the Name hash with an XOR of every vertex float hash, seeded at 1. Vertex order is
    /// therefore ignored and equal values cancel: rect [2, 2] gives rectSum 1, the same as an empty
    /// list. A trigger adds 1. Name must be non-null or this throws.
    /// </summary>
    public override int GetHashCode() {
        int result = Name.GetHashCode();
        int rectSum = 1;
        foreach (var item in rect)
        {
            rectSum ^= item.GetHashCode();
        }
        result ^= rectSum;
        if (IsTrigger) {
            result += 1;
        }
        return result;
    }

    public override string ToString() {
        StringBuilder s = new StringBuilder();
        s.AppendLine("Collider Name:" + Name);
        s.AppendLine("Vertix info:");
        foreach (var item in rect)
        {
            // Each value is printed with three decimals and a tab, so 1.5 becomes 1.500 followed
            // by a tab, and no newline follows the last one.
            s.Append(item.ToString("f3") + "\t");
        }
        return s.ToString();
    }
}


public class Sphere : ICollider
{
    public Vector3 Center;
    public float Radius;

    public string Name
    {
        get; set;
    }

    public bool IsTrigger {
        get; set;
    }
}

public class Box : ICollider
{
    public Vector3 Center;
    public Quaternion Rotation;
    public Vector3 Extends;

    public string Name
    {
        get; set;
    }

    public bool IsTrigger
    {
        get; set;
    }
}

public class Capsule : ICollider
{
	#region ICollider成员

	public string Name {
		get;
		set;
	}

	public bool IsTrigger {
		get;
		set;
	}

	#endregion

	public float Radius {
		get;
		set;
	}

	public float Height {
		get;
		set;
	}

	public Vector3 Center {
		get;
		set;
	}

	public Quaternion Rotation {
		get;
		set;
	}

	public Vector3 Top {
		get;
		set;
	}

	public Vector3 Bottom {
		get;
		set;
	}
}
