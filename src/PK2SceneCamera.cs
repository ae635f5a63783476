/*
 * Draws planar shadows after this scene camera renders. It borrows a pooled camera, copies this
 * camera's settings into it, and renders the scene again with a replacement shadow shader over the
 * current frame. It then returns that camera to the pool. The shaders are static and found once,
 * and glow selects the second shader.
 */
using PK2;
using UnityEngine;

public class PK2SceneCamera : MonoBehaviour
{
    public static bool CastShadow = true;
    public static bool EnableGlow { get; set; }
    private static Shader planerShader;
    private static Shader planerAndGlowShader;

    private Camera sceneCamera;

    /// <summary>
    /// Runs lazily on the first OnPostRender, since sceneCamera is only set here.
    /// </summary>
    private void Init()
    {
        // EnableGlow is static, so each instance that runs Init turns glow off for every camera.
        EnableGlow = false;

        if(planerShader == null)
        {
            planerShader = Shader.Find("Shadow/PlanerShadow");
            planerAndGlowShader = Shader.Find("Shadow/PlanerAndGlowShadow");
        }
        sceneCamera = GetComponent<Camera>();
    }

    public void OnPostRender()
    {
        if (!CastShadow || !enabled)
        {
            return;
        }

        if(sceneCamera == null)
        {
            Init();
        }

        var cameraObj = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.PlanerShadowCamera);
        if (cameraObj == null)
        {
            return;
        }
        cameraObj.transform.SetParent(null);
        var camera = cameraObj.GetComponent<Camera>();
        if (camera == null)
        {
            return;
        }

        camera.CopyFrom(sceneCamera);
        // Not clearing lets the shadow pass draw over the image this camera just rendered.
        camera.clearFlags = CameraClearFlags.Nothing;
        // With the "RenderType" tag, only objects whose shaders share a matching RenderType
        // subshader in the replacement shader are drawn.
        camera.RenderWithShader(!EnableGlow ? planerShader : planerAndGlowShader, "RenderType");
        // The camera goes back to the pool straight after rendering, so each shadow pass borrows
        // and returns it within one OnPostRender.
        Singleton<PK2.ObjectPool>.Instance.Release(PoolType.PlanerShadowCamera, camera.gameObject);
    }
}
