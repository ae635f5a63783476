// Stand-in for the engine's art assets (textures, sprites, materials, shaders, meshes, fonts): plain state, nothing drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32, Depth }
    public enum TextAnchor { UpperLeft, MiddleLeft = 3 }

    public class Texture : Object
    {
        protected int m_Width = 4, m_Height = 4;
        public virtual int width { get => m_Width; set => m_Width = value; }
        public virtual int height { get => m_Height; set => m_Height = value; }
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D() : this(4, 4) { }
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }

        public static Texture2D blackTexture => new Texture2D(4, 4) { name = "black" };

        public bool Resize(int w, int h) { m_Width = w; m_Height = h; return true; }

        // reads the size from a PNG or JPEG header; the pixels stay blank
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P')
            {
                Resize(BigEndian(data, 16), BigEndian(data, 20));
                return true;
            }
            for (int i = 2; i + 8 < data.Length && data[0] == 0xFF;)
            {
                if (data[i] != 0xFF) return false;
                int marker = data[i + 1], len = (data[i + 2] << 8) | data[i + 3];
                if (marker >= 0xC0 && marker <= 0xC2) { Resize((data[i + 7] << 8) | data[i + 8], (data[i + 5] << 8) | data[i + 6]); return true; }
                i += 2 + len;
            }
            return false;
        }
        static int BigEndian(byte[] d, int o) => (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3];
        /// <summary>
        /// Always returns an empty array, where Unity returns the encoded PNG bytes of the texture.
        /// </summary>
        public byte[] EncodeToPNG() => new byte[0];
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }

        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public RenderBuffer colorBuffer => new RenderBuffer();
        public RenderBuffer depthBuffer => new RenderBuffer();
        public void Release() { }
        public void DiscardContents() { }
        /// <summary>
        /// Always makes a new texture and ignores the format; Unity reuses pooled textures, and
        /// ReleaseTemporary below does nothing with them.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) => new RenderTexture(width, height, depthBuffer);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public sealed class Sprite : Object
    {
        internal Sprite() { }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;

        internal void InitPlaceholder(string n)
        {
            texture = new Texture2D(4, 4) { name = n };
            rect = new Rect(0, 0, 4, 4);
            pivot = new Vector2(2, 2);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = texture?.name ?? "" };
    }

    public struct RenderBuffer { }

    // nothing is drawn: a blit leaves the target as it is
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
    }

    public static class ColorUtility
    {
        static string Hex(float v) => ((int)System.Math.Round(Mathf.Clamp01(v) * 255f)).ToString("X2");
        public static string ToHtmlStringRGB(Color c) => Hex(c.r) + Hex(c.g) + Hex(c.b);
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        internal Shader() { }

        /// <summary>
        /// Any name, known or not, gives a shader that is made once and cached by name; Unity
        /// returns null when no shader has that name.
        /// </summary>
        public static Shader Find(string name)
        {
            if (!s_Shaders.TryGetValue(name, out var s)) s_Shaders[name] = s = new Shader { name = name };
            return s;
        }

        public static int PropertyToID(string name)
        {
            if (!s_Ids.TryGetValue(name, out int id)) s_Ids[name] = id = s_Ids.Count + 1;
            return id;
        }

        static readonly Dictionary<string, object> s_Globals = new Dictionary<string, object>();
        public static void SetGlobalVector(string n, Vector4 v) => s_Globals[n] = v;
        public static Vector4 GetGlobalVector(string n) => s_Globals.TryGetValue(n, out var v) ? (Vector4)v : Vector4.zero;
        public static void SetGlobalColor(string n, Color v) => s_Globals[n] = v;
        public static void SetGlobalInt(string n, int v) => s_Globals[n] = v;

        internal static string NameOf(int id) { foreach (var kv in s_Ids) if (kv.Value == id) return kv.Key; return "#" + id; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

        internal Material() { }
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value;
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

        T Get<T>(string n, T def) => m_Props.TryGetValue(n, out var v) && v is T t ? t : def;

        /// <summary>
        /// Always true here, while Unity answers whether the material's shader has the property.
        /// </summary>
        public bool HasProperty(string n) => true;
        public void SetFloat(string n, float v) => m_Props[n] = v;
        public void SetFloat(int id, float v) => SetFloat(Shader.NameOf(id), v);
        public float GetFloat(string n) => Get(n, 0f);
        public float GetFloat(int id) => GetFloat(Shader.NameOf(id));
        public void SetColor(string n, Color v) => m_Props[n] = v;
        public void SetColor(int id, Color v) => SetColor(Shader.NameOf(id), v);
        public Color GetColor(string n) => Get(n, Color.white);
        public Color GetColor(int id) => GetColor(Shader.NameOf(id));
        public void SetVector(string n, Vector4 v) => m_Props[n] = v;
        public void SetTexture(string n, Texture v) => m_Props[n] = v;
        public void SetTexture(int id, Texture v) => SetTexture(Shader.NameOf(id), v);
        public Texture GetTexture(string n) => Get<Texture>(n, null);
        public Texture GetTexture(int id) => GetTexture(Shader.NameOf(id));
        public void SetTextureScale(string n, Vector2 v) => m_Props[n + "_ST_scale"] = v;
        public void CopyPropertiesFromMaterial(Material m) { foreach (var kv in m.m_Props) m_Props[kv.Key] = kv.Value; }
    }

    public sealed class MaterialPropertyBlock
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        public void SetFloat(int id, float v) => m_Props[Shader.NameOf(id)] = v;
        public void SetColor(int id, Color v) => m_Props[Shader.NameOf(id)] = v;
        public void SetTexture(string n, Texture v) => m_Props[n] = v;
        public void SetTexture(int id, Texture v) => m_Props[Shader.NameOf(id)] = v;
        public Texture GetTexture(string n) => m_Props.TryGetValue(n, out var v) ? v as Texture : null;
        public void Clear() => m_Props.Clear();
        internal void CopyTo(MaterialPropertyBlock dest) { foreach (var p in m_Props) dest.m_Props[p.Key] = p.Value; }
    }

    public sealed class Mesh : Object
    {
        public Mesh() { }
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Bounds bounds { get; set; }

        // The engine's built-in Quad mesh: one unit square in the local x-y plane, centred on the origin.
        internal static Mesh Builtin(string name) => name == "Quad"
            ? new Mesh { name = name, vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0) } }
            : null;
    }

    [Serializable]
    public class RectOffset
    {
        public int top, bottom;
        public RectOffset() { }
    }
}
