/*
 * Forwards both end-of-drag and pointer-up events to the one OnEndDragEvent, so subscribers
 * receive a release's PointerEventData even when no drag took place.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class EndDragCallBack : MonoBehaviour, IEndDragHandler, IPointerUpHandler
{
    public event Action<PointerEventData> OnEndDragEvent;

    public void OnEndDrag(PointerEventData data)
    {
        if (OnEndDragEvent != null)
        {
            OnEndDragEvent(data);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (OnEndDragEvent != null)
        {
            OnEndDragEvent(eventData);
        }
    }
}
