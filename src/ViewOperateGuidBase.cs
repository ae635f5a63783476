/*
 * Gives operation guides the same raycast filtering and event forwarding as the guide base, but
 * without completion tracking. It adds a startGuide flag and static round counters.
 */
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// 引导组件的基类
/// BlockAll 设置是否阻碍UIRayCast（操作引导）
/// </summary>
public abstract class ViewOperateGuidBase : ViewComponetBase, ICanvasRaycastFilter
{
	protected RectTransform noBlcokRecttransform;

	Camera uiCamra;

    protected bool startGuide;

    protected bool BlockAll { get; set; }

    /// <summary>
    /// Static, so one value is shared by every instance. Both start at 1 and are not changed here.
    /// </summary>
    public static int guidRound = 1;
    public static int Round = 1;

    public override void Intial(params object[] paras)
	{
		base.Intial();

		noBlcokRecttransform = GetComponent<RectTransform>();

		BlockAll = true;

        uiCamra = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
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

		// Inside the rect the result is false, so touches there reach what lies beneath. The
		// camera comes from Intial.
		var Contain = RectTransformUtility.RectangleContainsScreenPoint(noBlcokRecttransform, sp,uiCamra);

		return !Contain;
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
		System.Collections.Generic.List<RaycastResult> results = new System.Collections.Generic.List<RaycastResult>();
		EventSystem.current.RaycastAll(data, results);

		GameObject current = data.pointerCurrentRaycast.gameObject;
		// Forwards the event to each hit except the object currently under the pointer.
		for (int i = 0; i < results.Count; i++)
		{
			if (current != results[i].gameObject)
			{
				ExecuteEvents.Execute(results[i].gameObject, data, function);
			}
		}
	}
}
