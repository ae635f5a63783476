/*
 * UI graphic that fills its pixel-adjusted rect with one quad in the graphic's color.
 */
using UnityEngine;

namespace UnityEngine.UI
{
	public class Empty4Raycast1 : MaskableGraphic
	{
		protected Empty4Raycast1()
		{
			useLegacyMeshGeneration = false;
		}
		
		protected override void  OnPopulateMesh (VertexHelper toFill)
		{
			Rect pixelAdjustedRect = GetPixelAdjustedRect();
			// Packs the corners as (xMin, yMin, xMax, yMax). For example, a rect at (-50, -25) of
			// size 100×50 gives (-50, -25, 50, 25).
			Vector4 v = new Vector4(pixelAdjustedRect.x, pixelAdjustedRect.y, pixelAdjustedRect.x + pixelAdjustedRect.width, pixelAdjustedRect.y + pixelAdjustedRect.height);
			Color32 color32 = color;
			toFill.Clear();
			Vector3 tangent = new Vector3(1, 0, 0);
			// Vertices go bottom-left, top-left, top-right, bottom-right, with UVs at the matching
			// texture corners.
			toFill.AddVert(new Vector3(v.x, v.y), color32, new Vector2(0f, 0f), new Vector2(1, 0f), new Vector3(1, 0), Vector4.zero);
			toFill.AddVert(new Vector3(v.x, v.w), color32, new Vector2(0f, 1f), new Vector2(1, 0f), new Vector3(1, 0), Vector4.zero);
			toFill.AddVert(new Vector3(v.z, v.w), color32, new Vector2(1f, 1f), new Vector2(1, 0f), new Vector3(1, 0), Vector4.zero);
			toFill.AddVert(new Vector3(v.z, v.y), color32, new Vector2(1f, 0f), new Vector2(1, 0f), new Vector3(1, 0), Vector4.zero);
			// Two triangles sharing the diagonal from vertex 0 to vertex 2 cover the whole quad.
			toFill.AddTriangle(0, 1, 2);
			toFill.AddTriangle(2, 3, 0);
		}
	}
}
