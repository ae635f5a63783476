/*
 * Performs the same flow-light swap on the attached Image as UIFlowLight, but uses the
 * UI/Unlit/Flowlight2 shader and always loads the FlowLight texture from resources. Power is its
 * only runtime setter, and Init, Enable and Disable follow the same lazy-build and
 * material-restore order.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


[ExecuteInEditMode]
[RequireComponent(typeof(Image))]
public class UIFlowLight2 : MonoBehaviour
{
    private void Init()
    {
        if (inited) return;

        inited = true;
        image = transform.GetComponent<Image>();
        oldMat = image.material;
        flowMat = new Material(Shader.Find("UI/Unlit/Flowlight2"));
        flowMat.SetColor("_FlowlightColor", color);
        flowMat.SetFloat("_Power", power);
        flowMat.SetFloat("_SpeedX", speed);
        // Both tiling axes use 1 - scale, so scale 0.5 halves tiling on each axis.
        flowMat.SetTextureScale("_FlowlightTex", new Vector2(1f - scale, 1f - scale));
        flowMat.SetTexture("_FlowlightTex", ResourceManager.Instance.Load<Texture2D>("FlowLight"));
    }

    [Range(0f, 0.99f)]
    [SerializeField]
    private float scale;


    private Material flowMat;
    private Material oldMat;
    private Image image;
    [SerializeField]
    private float power = 3;
    [SerializeField]
    private float speed = 10;
    [SerializeField]
    Color color = Color.white;
    private bool inited;

    void Awake()
    {
        Init();
        Enable();
    }

    public void Enable()
    {
        Init();
        image.material = flowMat;
        SetPower(power);
        Reset();
    }


    public void Reset()
    {
        // Time.time follows the time scale and stops while the game is paused, unlike
        // realtimeSinceStartup.
        image.material.SetFloat("_StartTime", Time.time);
    }

    public void Disable()
    {
        Init();
        image.material = oldMat;
    }

    public void SetPower(float power)
    {
        Init();
        this.power = power;
        flowMat.SetFloat("_Power", power);
    }
}
