/*
 * Line records one text line's span in a vertex stream with six vertices per character, which
 * TextSpacing uses. RenderLine has no members.
 */
using UnityEngine;

public class RenderLine : MonoBehaviour
{

}

public class Line
{
    private int _startVertexIndex;
    private int _endVertexIndex;
    private int _vertexCount;

    public Line(int startVertexIndex, int length)
    {
        _startVertexIndex = startVertexIndex;
        // Line(18, 2) covers vertices 18 to 29, which is 12 vertices.
        _endVertexIndex = length * 6 - 1 + startVertexIndex;
        _vertexCount = length * 6;
    }

    public int StartVertexIndex
    {
        get { return _startVertexIndex; }
    }

    public int EndVertexIndex
    {
        get { return _endVertexIndex; }
    }

    public int VertexCount
    {
        get { return _vertexCount; }
    }

}
