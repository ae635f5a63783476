/*
 * Places a half-size wind arrow in the 3D back view, under the UI marker named WindPos.
 */
using UnityEngine;
/// <summary>
/// 风向系统
/// </summary>
public class WindSystem : Singleton<WindSystem>
{
	public int speedX;
	public int speedZ;

	//初始化箭头
	//箭头初始方向为x轴正方向 角度为45度
	private GameObject arrowObj;

    private GameObject windPos;
    /// <summary>
    /// Each call instantiates another arrow.
    /// </summary>
    public void Fun()
    {
        windPos = GameObject.Find("WindPos").gameObject;
        //初始化箭头物体
        GameObject go = Resources.Load<GameObject>("UIPrefab/MyArrow");
        arrowObj = Object.Instantiate(go);
        arrowObj.transform.localScale = Vector3.one * 0.5f;

        Camera back3DCam = CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera);
        Camera UICamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        arrowObj.transform.forward = new Vector3(2, 0, -2).normalized;
        // The marker is mapped to screen space through the UI camera, given a depth of 3, and
        // mapped back through the Back3D camera, so the arrow sits 3 units in front of that
        // camera, under the marker.
        Vector3 screenPos = RectTransformUtility.WorldToScreenPoint(UICamera, windPos.transform.position);
        screenPos = new Vector3(screenPos.x, screenPos.y, 3);
        Vector3 worldPos = back3DCam.ScreenToWorldPoint(screenPos);
        arrowObj.transform.position = worldPos;
    }
}
