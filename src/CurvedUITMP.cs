/*
 * Empty MonoBehaviour marked to run in edit mode; it has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class CurvedUITMP : MonoBehaviour
{
    public CurvedUITMP()
    {

    }
}
