/*
 * Exposes the sibling position as a one-based editable number, even in edit mode. On change, it
 * clamps the number to 1..parent childCount and moves the transform there.
 */
using PK2;
using UnityEngine;
[ExecuteInEditMode]
public class SiblingIndexHelper : MonoBehaviour
{
    public float siblingIndex;
    private float preIndex;

    void Start()
    {
        preIndex = transform.GetSiblingIndex()+1;
        siblingIndex = preIndex;

    }

    void Update()
    {
        if (siblingIndex != preIndex)
        {
            siblingIndex = (int)Mathf.Clamp(siblingIndex, 1, this.transform.parent.childCount);
            preIndex = siblingIndex;
            // Subtracting one returns to the zero-based index, so 3 becomes index 2.
            transform.SetSiblingIndex((int)siblingIndex -1);

        }
    }
}
