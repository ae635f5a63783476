/*
 * Recolors a Text mesh one character at a time. The triangle stream is read out, each six-vertex
 * group gets colorTop at positions 0, 1 and 5 and colorBottom at positions 2 to 4, and the mesh is
 * rebuilt from the modified stream.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TextVerticalGradientTwoColor : BaseMeshEffect
{

    public Color colorTop = new Color(255f / 255f, 174f / 255f, 0f, 1f);
    public Color colorBottom = new Color(255f / 255f, 228f / 255f, 0f, 1f);

    protected TextVerticalGradientTwoColor()
    {
    }

    static void setColor(List<UIVertex> verts, int index, Color32 c)
    {
        var vt = verts[index];
        vt.color = c;
        verts[index] = vt;
    }

    void ModifyVertices(List<UIVertex> verts)
    {
        for (int i = 0; i < verts.Count; i += 6)
        {
            setColor(verts, i, colorTop);
            setColor(verts, i + 1, colorTop);

            setColor(verts, i + 2, colorBottom);
            setColor(verts, i + 3, colorBottom);
            setColor(verts, i + 4, colorBottom);
            setColor(verts, i + 5, colorTop);
        }

    }

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        var verts = new List<UIVertex>(vh.currentVertCount);

        vh.GetUIVertexStream(verts);

        ModifyVertices(verts);

        // Clearing first keeps the recolored triangles from being appended after the original
        // ones.
        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);

    }
}
