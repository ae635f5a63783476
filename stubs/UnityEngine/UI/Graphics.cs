// Stand-in for UnityEngine.UI graphics: Graphic, Text, Image, RawImage, mesh helpers and effects. Nothing is drawn; values are kept.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Imitates Unity's graphics. Graphic keeps colour, material and raycast settings and lists
    /// enabled graphics for EventSystem.RaycastAll. Raycast asks every raycast filter up the
    /// parents. The mesh effects rewrite a VertexHelper's triangle list, adding offset copies of
    /// the vertices.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        internal static readonly List<Graphic> s_Active = new List<Graphic>();
        static Material s_DefaultUI;

        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }

        public virtual Material defaultMaterial
        {
            get { return s_DefaultUI != null ? s_DefaultUI : (s_DefaultUI = new Material(Shader.Find("UI/Default"))); }
        }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set { m_Material = value; }
        }

        public virtual Material materialForRendering { get { return material; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
        protected bool useLegacyMeshGeneration { get; set; }

        public virtual void SetNativeSize() { }

        public Rect GetPixelAdjustedRect()
        {
            // Returns the rect unsnapped, whereas Unity rounds it to whole pixels on a
            // pixel-perfect canvas.
            return rectTransform.rect;
        }

        // Nothing is drawn here, so the engine's mesh step never calls this.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }

        // Every ICanvasRaycastFilter on this object and its parents must accept the point.
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return false;
            // Every filter up to the root is asked, whereas Unity stops the walk at a canvas that
            // overrides sorting or at a CanvasGroup that ignores parent groups.
            for (var t = transform; t != null; t = t.parent)
            {
                foreach (var c in t.GetComponents<Component>())
                {
                    var filter = c as ICanvasRaycastFilter;
                    if (filter != null && (!(c is Behaviour) || ((Behaviour)c).enabled) && !filter.IsRaycastLocationValid(sp, eventCamera)) return false;
                }
            }
            return true;
        }

        protected override void OnEnable() { s_Active.Add(this); }
        protected override void OnDisable() { s_Active.Remove(this); }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        [SerializeField] int m_FontSize = 14;
        [SerializeField] TextAnchor m_Alignment = TextAnchor.UpperLeft;

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        /// <summary>
        /// Kept but unused: this Image is no raycast filter, so transparent pixels still take hits,
        /// whereas Unity's Image rejects hits below the threshold.
        /// </summary>
        public float alphaHitTestMinimumThreshold { get; set; }

        // Native size is the sprite's pixel size (sprite and canvas at 100 pixels per unit).
        public override void SetNativeSize()
        {
            if (sprite == null) return;
            var rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;
    }

    public class VertexHelper
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public int currentVertCount { get { return m_Verts.Count; } }
        public int currentIndexCount { get { return m_Indices.Count; } }

        public void Clear()
        {
            m_Verts.Clear();
            m_Indices.Clear();
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0, Vector2 uv1, Vector3 normal, Vector4 tangent)
        {
            m_Verts.Add(new UIVertex { position = position, color = color, uv0 = uv0, uv1 = uv1, normal = normal, tangent = tangent });
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }

        public void SetUIVertex(UIVertex vertex, int i)
        {
            m_Verts[i] = vertex;
        }

        // The triangle list: one vertex per index.
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_Indices) stream.Add(m_Verts[i]);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            foreach (var v in verts)
            {
                m_Indices.Add(m_Verts.Count);
                m_Verts.Add(v);
            }
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        [SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField] protected Vector2 m_EffectDistance = new Vector2(1f, -1f);
        [SerializeField] bool m_UseGraphicAlpha = true;

        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }

        // Copies verts [start, end) shifted by (x, y) in the effect colour, beneath the originals (moved to the end).
        protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            for (int i = start; i < end; i++)
            {
                var vt = verts[i];
                verts.Add(vt);
                vt.position += new Vector3(x, y, 0f);
                var c = color;
                if (m_UseGraphicAlpha) c.a = (byte)(c.a * vt.color.a / 255);
                vt.color = c;
                verts[i] = vt;
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            ApplyShadow(verts, effectColor, 0, verts.Count, m_EffectDistance.x, m_EffectDistance.y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }

    public class Outline : Shadow
    {
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            float x = m_EffectDistance.x, y = m_EffectDistance.y;
            int end = verts.Count;
            ApplyShadow(verts, effectColor, 0, end, x, y);
            ApplyShadow(verts, effectColor, end, end = verts.Count, x, -y);
            ApplyShadow(verts, effectColor, end, end = verts.Count, -x, y);
            ApplyShadow(verts, effectColor, end, end = verts.Count, -x, -y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
