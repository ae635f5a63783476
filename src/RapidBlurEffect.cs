using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Camera image effect: while enabled, the camera's picture is shrunk by DownSampleNum and blurred
/// BlurIterations times with the blur shader. It also renders its camera once into a blurred
/// temporary texture for window backgrounds; the caller releases that texture.
/// </summary>
[RequireComponent(typeof(Camera))]
public class RapidBlurEffect : MonoBehaviour
{
    [SerializeField]
    public Shader blurShader;
    [Range(0, 6)]
    public int DownSampleNum = 2;
    [Range(0.0f, 20.0f)]
    public float BlurSpreadSize = 3.0f;
    [Range(0, 8)]
    public int BlurIterations = 3;

    private Material material;

    private Material BlurMaterial
    {
        get
        {
            if (material == null && blurShader != null)
                material = new Material(blurShader);
            return material;
        }
    }

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        RenderTexture blurred = Blur(source);
        Graphics.Blit(blurred, destination);
        RenderTexture.ReleaseTemporary(blurred);
    }

    /// <summary>
    /// Renders this camera now and returns the blurred picture as a temporary texture.
    /// </summary>
    public RenderTexture GetABlureTexture()
    {
        Camera cam = GetComponent<Camera>();
        RenderTexture shot = RenderTexture.GetTemporary(Screen.width, Screen.height, 16);
        RenderTexture old = cam.targetTexture;
        cam.targetTexture = shot;
        cam.Render();
        cam.targetTexture = old;
        RenderTexture blurred = Blur(shot);
        RenderTexture.ReleaseTemporary(shot);
        return blurred;
    }

    /// <summary>
    /// Waits for the end of the frame, then hands the blurred picture of this camera to rd.
    /// </summary>
    public IEnumerator GetScreenBlurTex(Action<RenderTexture> rd)
    {
        yield return new WaitForEndOfFrame();
        RenderTexture rt = GetABlureTexture();
        if (rd != null)
            rd(rt);
    }

    private RenderTexture Blur(RenderTexture source)
    {
        int width = Math.Max(1, source.width >> DownSampleNum);
        int height = Math.Max(1, source.height >> DownSampleNum);
        RenderTexture result = RenderTexture.GetTemporary(width, height, 0);
        Material mat = BlurMaterial;
        if (mat == null)
        {
            Graphics.Blit(source, result);
            return result;
        }
        float scale = 1.0f / (1 << DownSampleNum);
        mat.SetFloat("_DownSampleValue", BlurSpreadSize * scale);
        Graphics.Blit(source, result, mat, 0);
        for (int i = 0; i < BlurIterations; i++)
        {
            mat.SetFloat("_DownSampleValue", BlurSpreadSize * scale + i);
            RenderTexture temp = RenderTexture.GetTemporary(width, height, 0);
            Graphics.Blit(result, temp, mat, 1);
            RenderTexture.ReleaseTemporary(result);
            result = RenderTexture.GetTemporary(width, height, 0);
            Graphics.Blit(temp, result, mat, 2);
            RenderTexture.ReleaseTemporary(temp);
        }
        return result;
    }
}
