/*
 * Stores the contact points of a collision entered, clears them when a collision exits, and keeps
 * the object at its parent's origin each frame.
 */
using UnityEngine;

/// <summary>
/// 球与玩家碰撞检测
/// </summary>
public class PlayerAndBallCollision : MonoBehaviour {


    public ContactPoint[] ContactPoints {
        get;
        set;
    }

    public Vector3 BallPosWhenCollision {
        get;
        private set;
    }

    private void Update() {
        transform.localPosition = Vector3.zero;
    }

    void OnCollisionEnter(Collision collision) {

        // While contacts are stored, later entries are ignored until OnCollisionExit clears them.
        if (this.ContactPoints != null) {
            return;
        }

        this.ContactPoints = collision.contacts;
    }

    void OnCollisionExit(Collision collision) {

        this.ContactPoints = null;
    }
}
