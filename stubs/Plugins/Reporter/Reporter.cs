// Stand-in for the Unity log viewer asset's Reporter component: ReporterGUI hands it OnGUI; there is no screen to draw on.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public void OnGUIDraw()
    {
    }
}
