/*
 * Holds one touch sample as unsigned 16-bit x, y and time values; the parameterless constructor
 * zeroes them through Reset.
 */
using UnityEngine;

public class TouchRecord
{
    public ushort posX;
    public ushort posY;
    public ushort time;

    public TouchRecord()
    {
        Reset();
    }

    public TouchRecord(ushort posX, ushort posY, ushort time)
    {
        this.posX = posX;
        this.posY = posY;
        this.time = time;
    }

    public void Reset()
    {
        posX = 0;
        posY = 0;
        time = 0;
    }
}
