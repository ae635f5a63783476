/*
 * A MonoBehaviour with inspector fields for an IK switch and a target; it fetches its Animator on
 * Start and receives Unity's OnAnimatorIK callback.
 */
using UnityEngine;

public class IKTest : MonoBehaviour {

    Animator animator;
    public bool ikActive = false;
    public Transform targetObj = null;

    // Use this for initialization
    void Start()
    {
        
        animator = GetComponent<Animator>();
        
    }

    Transform hub;
    GameObject sphere;

    void OnAnimatorIK(int layerIndex)
    {
        
    }



}
