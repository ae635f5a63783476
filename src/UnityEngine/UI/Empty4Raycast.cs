/*
 * UI graphic that draws no geometry but is still a Graphic, so it can take raycasts through its
 * RectTransform.
 */
using UnityEngine;

namespace UnityEngine.UI
{
	public class Empty4Raycast : MaskableGraphic
	{
		protected Empty4Raycast()
		{
			useLegacyMeshGeneration = false;
		}

		protected override void  OnPopulateMesh (VertexHelper toFill)
		{
			toFill.Clear ();
		}
	}
}
