/*
 * Turns the meshes of "col_" child objects into integer 2D polygons. Steup collects the children
 * and their meshes, keeps them active but not rendered, and makes one Polygon2D per child, so the
 * three lists line up by index. CollideCollider re-runs Steup when colliderDirty is set, then
 * rewrites each polygon's rect from the mesh vertices transformed to world space.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuadColliderEntity : Entity
{
	protected List<Polygon2D> polygon2dColliders;


	private List<Mesh> allColliderMesh = new List<Mesh>();
	private List<Transform> allColiderTransform = new List<Transform>();
	private Vector3 tempPos;
    protected bool colliderDirty = true;

    public override void Awake()
    {
        Steup();
    }

    private void Steup()
    {
        // The match is case-sensitive here, unlike the lowercased match in PlayerColliderHelper.
        allColiderTransform = this.transform.GetChilds(t => t.name.StartsWith("col_"));
        allColliderMesh.Clear();
		foreach (Transform t in allColiderTransform)
		{
			allColliderMesh.Add(t.GetComponent<MeshFilter>().mesh);
		}
        allColiderTransform.ForEach(t => t.gameObject.SetActive(true)); 
        // The children stay active so their transforms follow the model, but their renderers are
        // hidden.
        allColiderTransform.ForEach(t => t.GetComponent<Renderer>().enabled = false);

		polygon2dColliders = new List<Polygon2D>(allColiderTransform.Count);
        for (int i = 0; i < allColiderTransform.Count; i++)
		{
			polygon2dColliders.Add(new Polygon2D());
		}

        colliderDirty = false;
    }

    /// <summary>
    /// rect is laid out as the child's rounded world x, then one (-x * COORDINATE_SCALE, y *
    /// COORDINATE_SCALE) pair per vertex, each rounded. With a scale of 100, a world point (0.5,
    /// 1.2) is stored as -50, 120.
    /// </summary>
    protected void CollideCollider()
    {
        // Setting colliderDirty to true makes the next call rebuild all lists from the current
        // children.
        if (colliderDirty)
        {
            Steup();
        }
        for (int i = 0; i < allColiderTransform.Count; i++)
		{
			Transform currentChild = allColiderTransform[i];

			Polygon2D poly2d = polygon2dColliders[i];

			Vector3[] mVertices = allColliderMesh[i].vertices;

			poly2d.Name = allColiderTransform[i].name;

			poly2d.rect.Clear();

			poly2d.rect.Add(Mathf.RoundToInt(currentChild.GetPosition().x));

			for (int j = 0; j < mVertices.Length; j++)
			{
				// Mesh vertices are local to the child, so TransformPoint brings them into world
				// space.
				tempPos = currentChild.TransformPoint(mVertices[j]);

                poly2d.rect.Add(Mathf.RoundToInt(-tempPos.x*Constants.COORDINATE_SCALE));
                poly2d.rect.Add(Mathf.RoundToInt(tempPos.y * Constants.COORDINATE_SCALE));
			}
		}
    }

    public override List<Polygon2D> GetAllPolygonColliders ()
	{
		CollideCollider();
		return polygon2dColliders;
	}

    public override Pk2Proto.Etype GetEntityType()
    {
        return Pk2Proto.Etype.None;
    }
}
