/*
 * Gives the same press feedback as the plain button scaler: the element grows on pointer down and
 * shrinks back to one on pointer up or exit. One shared tween is killed before each new tween
 * starts and again on destroy.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class ButtonAnimationTop : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
	public float magnifyTime = 0.2f;
	public float scale = 1.2f;
	public float shrinkTime = 0.1f;
	private Tweener currentTweerner;

	public void OnPointerDown(PointerEventData eventData)
	{
		if(currentTweerner != null )
			currentTweerner.Kill (false);
		// Moving the element to the last sibling makes it draw over its siblings, so the enlarged
		// element is not hidden behind its neighbours.
		transform.SetAsLastSibling ();
		currentTweerner = transform.DOScale (new Vector3(scale,scale,scale) , magnifyTime);
		PassEvent(eventData, ExecuteEvents.pointerDownHandler);

	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if(currentTweerner != null )
			currentTweerner.Kill(false);
		currentTweerner = transform.DOScale (Vector3.one , shrinkTime);
		PassEvent(eventData, ExecuteEvents.pointerUpHandler);
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if(currentTweerner != null )
			currentTweerner.Kill(false);
		currentTweerner = transform.DOScale (Vector3.one , shrinkTime);
		PassEvent(eventData, ExecuteEvents.pointerExitHandler);
	}
	void OnDestroy()
	{
		if(currentTweerner != null )
		{
			currentTweerner.Kill(false);
			currentTweerner = null;
		}
	}

	public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function)
		where T : IEventSystemHandler
	{
	}



}
