/*
 * Watches the chat text's screen position each frame. Start finds ChatContentText and the UI
 * camera. Update converts the text's top-left world corner to a screen point. Once that x falls
 * left of two thirds of the screen width, the component disables itself, which stops further
 * checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLineFit : MonoBehaviour {
    Camera uiCamera;
    RectTransform TextRect;
    ContentSizeFitter ContentFitter;
    bool Inited;
    private Vector3[] corner = new Vector3[4];
  
    void Start()
    {
        uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        TextRect = transform.FindChildRecursive("ChatContentText").GetComponent<RectTransform>();
        ContentFitter = TextRect.GetComponent<ContentSizeFitter>();
    }
    void Update()
    {
            TextRect.GetWorldCorners(corner);
            var worldLeftTop = corner[1];//[1]Left Top,[2]Right top
            var ScreenPosition = uiCamera.WorldToScreenPoint(worldLeftTop);
            // On a screen 1080 wide the threshold is 720.
            if (ScreenPosition.x < 2f * (Screen.width / 3f))
            {
                this.transform.GetComponent<TextLineFit>().enabled = false;
            }
    }
}
