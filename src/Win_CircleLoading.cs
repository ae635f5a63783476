/*
 * Spins the child named Image 10 degrees clockwise each frame as a loading indicator, and reports
 * no input block, no Esc close and no open animation.
 */
using UnityEngine;

public class Win_CircleLoading : UIWindowBase
{
    private Transform loadTf;

	void Start () 
    {
        loadTf = transform.FindChildRecursive("Image");
	}
	
	void Update () 
    {
        loadTf.Rotate(Vector3.forward, -10);
	}

    public override bool EnabledBlock
    {
        get { return false; }
    }

    public override bool EscKeyBack
    {
        get
        {
            return false;
        }
    }

    public override bool NeedAnimation()
    {
        return false;
    }
}
