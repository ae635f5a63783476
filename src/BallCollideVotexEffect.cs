/*
 * Moves the object on a rising, widening spiral around the pivot given to SetPivot, and does
 * nothing while that pivot is still Vector3.zero. On the first active frame Update records the
 * object's height and horizontal distance from the pivot. After that, each frame raises both until
 * the height reaches MAX_HEIGHT and turns the horizontal direction by angle degrees per second.
 */
using UnityEngine;

public class BallCollideVotexEffect : MonoBehaviour {
    private Vector3 pivotPos = Vector3.zero;
    private float angle = 360;
    private float deltaRadius = 0;
    private float heightRiseSpeed = 1;
    private float radisRiseSpeed = 0.5f;
    private Vector3 deltaHegiht = Vector3.zero;
    private Vector3 prePos = Vector3.zero;
    public bool DebugMode = false;
    private const int MAX_HEIGHT = 5;

    public void SetPivot(Vector3 pivot) {
        this.pivotPos = pivot;
    }

    void Update() {
        if (pivotPos == Vector3.zero)
            return;

        // A zero radius means the offsets have not been captured yet.
        if (this.deltaRadius == 0) {
            Vector3 bPos = transform.position - pivotPos;
            this.deltaHegiht = new Vector3(0, bPos.y, 0);
            bPos = new Vector3(bPos.x, 0, bPos.z);
            this.deltaRadius = bPos.magnitude;
        }

        if (deltaHegiht.y < MAX_HEIGHT) {
            deltaHegiht += Vector3.up * heightRiseSpeed * Time.deltaTime;
            this.deltaRadius += radisRiseSpeed * Time.deltaTime;
        }
        Vector3 normalDir = transform.position - pivotPos;
        normalDir = new Vector3(normalDir.x, 0, normalDir.z).normalized;
        // With angle at 360, the direction turns one full circle per second of frames.
        normalDir = Quaternion.Euler(0, Time.deltaTime * angle, 0) * normalDir;

        transform.position = pivotPos + this.deltaHegiht + normalDir * this.deltaRadius;
        if (DebugMode) {
            Debug.DrawLine(prePos, transform.position, Color.red, 9999);
        }
        prePos = transform.position;
    }
}
