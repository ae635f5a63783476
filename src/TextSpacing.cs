/*
 * Spreads out the characters of a UI Text by moving each character's vertices right by
 * _textSpacing times its index in its line. Line spans come from splitting the text on '\n'. Moved
 * vertices are then written back into the VertexHelper's layout of four vertices per quad.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect
{
    public float _textSpacing = 1f; 
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }

        Text text = GetComponent<Text>();
        if (text == null)
        {
            Debug.LogError("Missing Text component");
            return;
        }

        List<UIVertex> verts = new List<UIVertex>();
        vh.GetUIVertexStream(verts);
        int vertexCount = vh.currentIndexCount;

        string[] lines = text.text.Split('\n');

        Line[] dataSize = new Line[lines.Length];

        // Every line except the last counts one extra character for its newline, so "ab\ncd" gives
        // Line(0,3) for vertices 0 to 17 and Line(18,2) for vertices 18 to 29.
        for (int i = 0; i < dataSize.Length; i++)
        {
            if (i == 0)
            {
                dataSize[i] = new Line(0, lines[i].Length + 1);
            }
            else if (i > 0 && i < dataSize.Length - 1)
            {
                dataSize[i] = new Line(dataSize[i - 1].EndVertexIndex + 1, lines[i].Length + 1);
            }
            else
            {
                dataSize[i] = new Line(dataSize[i - 1].EndVertexIndex + 1, lines[i].Length);
            }
        }

        for (int i = 0; i < dataSize.Length; i++)
        {
            // Starting at start + 6 leaves each line's first character in place, and the third
            // character moves by 2 × _textSpacing.
            for (int j = dataSize[i].StartVertexIndex + 6; j <= dataSize[i].EndVertexIndex; j++)
            {
                if (j < 0 || j >= verts.Count)
                {
                    continue;
                }

                var uiVertex = verts[j];
                uiVertex.position += new Vector3(_textSpacing * ((j - dataSize[i].StartVertexIndex) / 6), 0, 0);
                verts[j] = uiVertex;

                // Stream positions 0 to 2 map to quad corners 0 to 2, and position 4 maps to
                // corner 3 (for example, j = 10 maps to vertex 7). Positions 3 and 5 repeat
                // corners, so they are skipped.
                if (j % 6 <= 2)
                    vh.SetUIVertex(uiVertex, ((j / 6) * 4) + (j % 6));

                if (j % 6 == 4)
                    vh.SetUIVertex(uiVertex, (((j - 1) / 6) * 4) + ((j - 1) % 6));
            }
        }
    }
}
