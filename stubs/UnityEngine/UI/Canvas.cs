// Stand-in for the engine's Canvas, CanvasGroup, ICanvasRaycastFilter and RectTransformUtility (UI space maths; nothing is drawn).
namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();

        // Called before canvases render; HeadSculpture swaps its backing field by reflection.
        public static event WillRenderCanvases willRenderCanvases;

        // Null: screen space overlay (world units are screen pixels); else the camera that shows the canvas.
        public Camera worldCamera { get; set; }

        public Canvas rootCanvas
        {
            get { var p = transform.parent == null ? null : transform.parent.GetComponentInParent<Canvas>(); return p == null ? this : p.rootCanvas; }
        }

        public bool isRootCanvas { get { return rootCanvas == this; } }

        // As the engine does before drawing: willRenderCanvases, then each root canvas's rect covers the screen
        // (in pixels for overlay, else 100 units in front of its camera, filling the view).
        public static void ForceUpdateCanvases()
        {
            if (willRenderCanvases != null) willRenderCanvases();
            // Only horizontal layout groups, and horizontal preferred-size fitters, are laid out
            // here; Unity rebuilds every kind of layout group and fitter.
            foreach (var group in FindObjectsOfType<UI.HorizontalLayoutGroup>())
            {
                float width = group.Place();
                var fitter = group.GetComponent<UI.ContentSizeFitter>();
                if (fitter != null && fitter.horizontalFit == UI.ContentSizeFitter.FitMode.PreferredSize)
                    ((RectTransform)group.transform).SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
            }
            foreach (var canvas in FindObjectsOfType<Canvas>())
            {
                var rt = canvas.transform as RectTransform;
                if (rt == null || !canvas.isRootCanvas) continue;
                float w = Screen.width, h = Screen.height;
                rt.anchorMin = rt.anchorMax = Vector2.zero;
                rt.pivot = new Vector2(0.5f, 0.5f);
                rt.sizeDelta = new Vector2(w, h);
                var cam = canvas.worldCamera;
                if (cam == null)
                {
                    rt.rotation = Quaternion.identity;
                    rt.position = new Vector3(w / 2, h / 2, 0f);
                    rt.localScale = Vector3.one;
                    continue;
                }
                // A fixed distance, where Unity uses the canvas's planeDistance, whose default is
                // also 100.
                const float distance = 100f;
                float viewHeight = cam.orthographic ? 2 * cam.orthographicSize : 2 * distance * Mathf.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2);
                rt.rotation = cam.transform.rotation;
                rt.position = cam.transform.position + cam.transform.forward * distance;
                rt.localScale = Vector3.one * (viewHeight / h);
            }
        }
    }

    public sealed class CanvasGroup : Behaviour, ICanvasRaycastFilter
    {
        [SerializeField] float m_Alpha = 1f;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;

        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) { return blocksRaycasts; }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }

        // Where the ray through the screen point meets the rect's plane.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector2.zero;
            Ray ray = cam == null ? new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward) : cam.ScreenPointToRay(screenPoint);
            Vector3 normal = rect.rotation * Vector3.back;
            float denom = Vector3.Dot(ray.direction, normal);
            if (Mathf.Abs(denom) < 1e-6f) return false;
            float dist = Vector3.Dot(rect.position - ray.origin, normal) / denom;
            if (dist < 0f) return false;
            worldPoint = ray.GetPoint(dist);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
        }
    }
}
