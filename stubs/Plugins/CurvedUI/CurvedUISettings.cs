// Stand-in for CurvedUI's canvas settings component (CurvedUISettings): keeps the curve angle; nothing is drawn.
using UnityEngine;

public class CurvedUISettings : MonoBehaviour
{
    [SerializeField]
    int angle = 90;

    public int Angle
    {
        get { return angle; }
        set { angle = value; }
    }
}
