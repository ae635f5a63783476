/*
 * Extension helpers for RectTransforms seen through the UI camera. SetNormaizePos places an
 * element at a screen position given as fractions of the screen size. IsOverLap tests whether two
 * elements' screen-space rectangles intersect. When no camera is passed, both methods fetch the UI
 * camera from CameraManager and store it in uiCachedCamera.
 */
using UnityEngine;
public static class UITools
{

 static  Camera uiCachedCamera;
 public static void SetNormaizePos(this RectTransform ui, Vector2 normilzePos, RectTransform parent = null, Camera uiCamera = null)
 {
     if (parent == null)
     {
         parent = GameObject.Find("Canvas").transform.GetComponent<RectTransform>();
     }
      if (uiCamera == null)
     {
         uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
         uiCachedCamera = uiCamera;
     }
    
     Vector3 temp = Vector2.zero;
     // normilzePos (0.5, 0.5) on a 1920x1080 screen gives screen point (960, 540). That point is
     // projected onto the plane of ui itself to get the world position.
     RectTransformUtility.ScreenPointToWorldPointInRectangle(ui, new Vector2(Screen.width * normilzePos.x, Screen.height * normilzePos.y), uiCamera, out temp);
     ui.transform.position = temp;
   
 }
 /// <summary>
 /// 世界坐标系重叠
 /// </summary>
 /// <param name="rec"></param>
 /// <param name="other"></param>
 /// <returns></returns>
    public static bool IsOverLap(this RectTransform rec,RectTransform other, Camera uiCamera = null)
    {
        Vector3[] corners1 = new Vector3[4];
        // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right in order, so
        // indices 0 and 2 are opposite corners.
        rec.GetWorldCorners(corners1);
        Vector3[] corners2 = new Vector3[4];
     
        other.GetWorldCorners(corners2);
        if (uiCamera == null)
        {
            uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
            uiCachedCamera = uiCamera;
        }
  

        Vector3 center1 =  uiCamera.WorldToScreenPoint( rec.transform.position);
        Vector3 b0 = uiCamera.WorldToScreenPoint( corners1[0]);
        Vector3 b1 = uiCamera.WorldToScreenPoint(corners1[1]);
        Vector3 b2 = uiCamera.WorldToScreenPoint(corners1[2]);
        Vector3 b3 = uiCamera.WorldToScreenPoint(corners1[3]);

        // The size is the screen distance from corner 0 to corner 2, and the origin is
        // corner 0 on screen.
        Rect worldRect1 = new Rect(b0, b2 - b0);
        
        Vector3 center2 = uiCamera.WorldToScreenPoint(other.transform.position);
        Vector3 p0 = uiCamera.WorldToScreenPoint(corners2[0]);
        Vector3 p1 = uiCamera.WorldToScreenPoint(corners2[1]);
        Vector3 p2 = uiCamera.WorldToScreenPoint(corners2[2]);
        Vector3 p3 = uiCamera.WorldToScreenPoint(corners2[3]);

        // Overlaps counts touching edges as apart. Without allowInverse it needs positive sizes,
        // which hold while corner 2 lies up and right of corner 0 on screen.
        Rect worldRect2 = new Rect(p0, p2 - p0);

        return worldRect1.Overlaps(worldRect2);
    }
}
