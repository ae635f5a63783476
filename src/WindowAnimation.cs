/*
 * Pops an object in when it is enabled and shrinks it to zero when it is disabled or destroyed,
 * using one tween reference that is killed before each new tween starts.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public  class WindowAnimation : MonoBehaviour
{
	public float AniTime = 0.2f;

	private Tweener tweener;

	private float intialScale = 0.5f;

	void Awake ()
	{
		transform.localScale = new Vector3(intialScale,intialScale,intialScale);

	}

	void OnEnable ()
	{
		Clear ();
	

		transform.localScale = new Vector3(intialScale,intialScale,intialScale);
		SGF.Unity.MonoHelper.StartCoroutine(DoScale());

	
	}



	private IEnumerator DoScale() 
	{
		Clear ();
		yield return null;
		transform.localScale = new Vector3(intialScale,intialScale,intialScale);
		// With AniTime 0.2, the scale goes from 0.5 to 1.2 in 0.2 seconds, then settles to 1 in
		// 0.1 seconds.
		tweener = transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), AniTime);
		tweener.onComplete = () =>
		{

			tweener = transform.DOScale (Vector3.one, AniTime / 2);

		};
	}

	private void OnDisable ()
	{	
		Clear ();
		tweener = transform.DOScale (Vector3.zero, AniTime);
		

	}
	void OnDestroy()
	{
		Clear ();
		tweener = transform.DOScale (Vector3.zero, AniTime);
	}
	void Clear()
	{
		if(tweener != null)
		{
			tweener.Kill (false);
		}
	}
}
