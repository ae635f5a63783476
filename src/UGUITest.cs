/*
 * On a left mouse press this casts a ray from the lottery camera through the cursor and logs an
 * error when the ray hits an object named "buttan". It also prints a message when a UI click
 * reaches it through the event system.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UGUITest : MonoBehaviour ,IPointerClickHandler
{
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
        {
            // Nothing is cast while the lottery camera is off, so clicks outside the lottery view
            // are ignored.
            if (!CameraManager.Instance.LotteryCamera.isActiveAndEnabled)
                return;
            Ray ray = CameraManager.Instance.LotteryCamera.ScreenPointToRay(Input.mousePosition);
            // Draws a one-unit line along the ray direction, seen only in the Scene view.
            Debug.DrawLine(CameraManager.Instance.LotteryCamera.transform.position,
                           CameraManager.Instance.LotteryCamera.transform.position + ray.direction);

            RaycastHit hit;
            bool isCollider = Physics.Raycast(ray, out hit);
            if (isCollider)
            {
                if (hit.collider.gameObject.name == "buttan")
                {
                    Debug.LogError("fffffffffff3D点击事件");
                }
                
                if(Input.GetTouch(0).phase == TouchPhase.Began)
                {

                }
            }
        }
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		MonoBehaviour.print("点到我啦！！！");
	}
}
