/*
 * Gives a UI element press feedback: pointer down tweens its scale up to a uniform value, and
 * pointer up or pointer exit tweens it back to one. All handlers share one tween reference, so
 * each handler kills the running tween before starting its own, and OnDestroy kills whatever tween
 * is left.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class ButtonAnimation : MonoBehaviour ,IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
	public float magnifyTime = 0.2f;
	public float scale = 1.2f;
	public float shrinkTime = 0.1f;
	private Tweener currentTweerner;

	public void OnEnable()
	{

	}
	public void OnPointerDown(PointerEventData eventData)
	{
		if(currentTweerner != null )
			currentTweerner.Kill (false);
		// With the defaults the element grows to 1.2 over 0.2 seconds, and on release it returns
		// to 1 over 0.1 seconds.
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
