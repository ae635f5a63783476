// Stand-in for UnityEngine.Camera: keeps its settings and does the projection maths; nothing is rendered.
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Nothing = 4 }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        public int pixelWidth => (int)(ScreenW * rect.width);
        public int pixelHeight => (int)(ScreenH * rect.height);
        public Rect pixelRect
        {
            get => new Rect(ScreenW * rect.x, ScreenH * rect.y, pixelWidth, pixelHeight);
            set => rect = new Rect(value.x / ScreenW, value.y / ScreenH, value.width / ScreenW, value.height / ScreenH);
        }
        public float aspect => pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight;

        float ScreenW => targetTexture != null ? targetTexture.width : Screen.width;
        float ScreenH => targetTexture != null ? targetTexture.height : Screen.height;

        // half extents of the view at distance 1 (perspective) or in units (orthographic)
        Vector2 HalfView
        {
            get
            {
                float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
                return new Vector2(h * aspect, h);
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            Vector2 hv = HalfView;
            float d = orthographic ? 1f : v.z;
            return new Vector3((v.x / (d * hv.x) + 1f) / 2f, (v.y / (d * hv.y) + 1f) / 2f, v.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector2 hv = HalfView;
            float d = orthographic ? 1f : p.z;
            var local = new Vector3((p.x * 2f - 1f) * hv.x * d, (p.y * 2f - 1f) * hv.y * d, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));

        public Vector3 ViewportToScreenPoint(Vector3 p)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p)
        {
            Rect r = pixelRect;
            return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z);
        }

        public Ray ViewportPointToRay(Vector3 p)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            Vector3 dir = orthographic ? transform.forward : near - transform.position;
            return new Ray(near, dir);
        }

        public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));

        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which renders the camera's view into its
        /// target texture or the screen.
        /// </summary>
        public void Render() { }
        /// <summary>
        /// Draws nothing in this stub and ignores both arguments, unlike Unity, which renders the
        /// view with the given replacement shader.
        /// </summary>
        public void RenderWithShader(Shader shader, string replacementTag) { }
        /// <summary>
        /// Ignores both buffers in this stub; in Unity the camera then renders into them.
        /// </summary>
        public void SetTargetBuffers(RenderBuffer colorBuffer, RenderBuffer depthBuffer) { }
        public void CopyFrom(Camera other)
        {
            fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane;
            orthographic = other.orthographic; orthographicSize = other.orthographicSize; depth = other.depth;
            cullingMask = other.cullingMask; clearFlags = other.clearFlags; backgroundColor = other.backgroundColor;
            targetTexture = other.targetTexture; rect = other.rect;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
        }
    }
}
