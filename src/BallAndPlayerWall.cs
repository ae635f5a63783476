/*
 * Keeps, in a static shared by every instance, the contact points of the first collision entered,
 * until any collision exit clears them.
 */
using UnityEngine;

public class BallAndPlayerWall : MonoBehaviour {

    public static ContactPoint[] ContactPoints { get; set; }
    public Vector3 BallPosWhenCollision { get; private set; }

    private void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        {
            // Later collisions leave the stored contacts alone, so the first contact wins while
            // the static is non-null.
            if (ContactPoints != null)
            {
                return;
            }
            ContactPoints = collision.contacts;
        }
    }

    void OnCollisionExit(Collision collision)
    {
        ContactPoints = null;
    }

}
