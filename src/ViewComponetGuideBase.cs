/*
 * Base for guide overlays. Finished guide types are recorded in one static list, so GuideOver for
 * a type is shared by every instance of that type, and leaving a guide marks it finished. While
 * BlockAll is true the overlay accepts every raycast; otherwise points inside its own rect pass
 * through, and PassEvent forwards an event to the other objects hit.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public abstract class ViewComponetGuideBase : ViewComponetBase, ICanvasRaycastFilter
{
	//设置可形成过渡性依赖的引导
	static List<GuideType> haveGuided = new List<GuideType>();

	protected RectTransform noBlcokRecttransform;

	Camera uiCamra;

	protected bool BlockAll { get; set; }

	protected abstract GuideType GetGuideType();

	public override void Intial(params object[] paras)
	{
		// Calls the base Intial without forwarding paras.
		base.Intial();

		noBlcokRecttransform = GetComponent<RectTransform>();

		BlockAll = true;

		uiCamra = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
	}

	/// <summary>
	/// 默认使用UI情况下,在RemderUpdate中调用
	/// </summary>
	public override bool RenderUpdateToggle
	{
		// Once the guide is over, the render update reports false whatever the stored field holds.
		get { return GuideOver ? false : renderUpdateToggle; }
		set { this.renderUpdateToggle = value; }
	}

    public static void ClearHaveGuided() {
        haveGuided.Clear();
    }

	/// <summary>
	/// 当向导完成时被设置
	/// </summary>
	public virtual bool GuideOver
	{
		set
		{
			// Setting true adds the type only if absent, so the list holds no duplicates. Setting
			// false removes it.
			GuideType guideType = GetGuideType();
			if (value)
			{
				if (!haveGuided.Contains(guideType))
				{
					haveGuided.Add(guideType);
				}
			}
			else
			{
				if (haveGuided.Contains(guideType))
				{
					haveGuided.Remove(guideType);
				}
			}
		}
		get
		{
			GuideType guideType = GetGuideType();
			return haveGuided.Contains(guideType);
		}
	}

	/// <summary>
	/// view在点击到屏幕时，判断是否能穿透，不挡着backGround
	/// </summary>
	/// <param name="sp"></param>
	/// <param name="eventCamera"></param>
	/// <returns></returns>
	public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
	{
		if (BlockAll)
		{
			return true;
		}

		// A point inside the rect returns false, so the click passes through. The check uses the
		// UI camera from Intial, not eventCamera.
		var Contain = RectTransformUtility.RectangleContainsScreenPoint(noBlcokRecttransform, sp, uiCamra);
		return !Contain;
	}

    public override void OnLeave()
    {
        base.OnLeave();
        GuideOver = true;
    }


	/// <summary>
	/// 没有阻挡事件的UI，在点击后可以再把事件传回去
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="data"></param>
	/// <param name="function"></param>
	public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function)
		where T : IEventSystemHandler
	{
		List<RaycastResult> results = new List<RaycastResult>();
		EventSystem.current.RaycastAll(data, results);

		// Skips the object currently under the pointer and executes the function on each other
		// hit.
		GameObject current = data.pointerCurrentRaycast.gameObject;
		for (int i = 0; i < results.Count; i++)
		{
			if (current != results[i].gameObject)
			{
				ExecuteEvents.Execute(results[i].gameObject, data, function);
			}
		}
	}
}
