using UnityEngine;

[ExecuteInEditMode]
public class SetAnimationClip : MonoBehaviour {

	Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator> ();

        // Shows the model in its "showup_4" pose, including in the editor.
        animator.Play("showup_4");
        animator.Update(0);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
