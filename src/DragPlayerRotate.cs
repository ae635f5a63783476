using UnityEngine;
using UnityEngine.EventSystems;

// Attaching this script to an object allows it to be rotated by dragging it with the mouse
public class DragPlayerRotate : MonoBehaviour, IDragHandler
{
    // The Transform of the object to be rotated
    public Transform target;

    // How fast/significantly the object will rotate

    public float speed = 1f;

    private void Start()
    {
        // Falls back to the opponent player's model when no target was set in the inspector.
        if (target == null)
        {
            target = Player.GetOppPlayer().GetModel().transform;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Dragging right (positive delta.x) turns the model left around Y by half a degree per
        // pixel times speed; the new turn is applied on top of the current rotation.
        target.localRotation = Quaternion.Euler(0, -0.5f * eventData.delta.x * speed, 0) * target.localRotation;
    }
}
